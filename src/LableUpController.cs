/*
 * Destroys this label's object when OnTweenFinished is called, so each floating score label is
 * removed after use.
 */
using UnityEngine;

public class LableUpController : MonoBehaviour {
	
	public void OnTweenFinished(){
		Destroy(gameObject);
	}
}
