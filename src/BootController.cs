/*
 * Loads the scene named in loadLevelName as soon as this object starts.
 */
using UnityEngine;

public class BootController : MonoBehaviour {
	public string loadLevelName;
	
	void Start () {
		Application.LoadLevel(loadLevelName);
	}
}
