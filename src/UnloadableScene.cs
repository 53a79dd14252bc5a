using UnityEngine;

/// <summary>
/// On the root of an additively loaded scene, which bears the scene's name; unloading removes the
/// root and all under it.
/// </summary>
public class UnloadableScene : MonoBehaviour {
	public void Unload(){
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Does nothing when no scene of that name is loaded.
	/// </summary>
	static public void UnloadScene(string sceneName){
		GameObject root = GameObject.Find(sceneName);
		if(root != null && root.GetComponent<UnloadableScene>() != null)
			root.GetComponent<UnloadableScene>().Unload();
	}
}
