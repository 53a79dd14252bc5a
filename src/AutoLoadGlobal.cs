/*
 * Calls GlobalController.LoadGlobal once per run, however many scenes with this component wake.
 */
using UnityEngine;

public class AutoLoadGlobal : MonoBehaviour {
	static public bool isGlobalLoaded{get;private set;}
	
	void Awake(){
		if(isGlobalLoaded)
			return;
		
		GlobalController.LoadGlobal();
		
		isGlobalLoaded = true;
	}
}
