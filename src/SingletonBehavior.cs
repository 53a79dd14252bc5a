using UnityEngine;

/// <summary>
/// Base of the global services: the one instance is reachable through instance, and its object is
/// kept across scene loads.
/// </summary>
public class SingletonBehavior<T> : MonoBehaviour where T : SingletonBehavior<T> {
	static public T instance{get;private set;}
	
	void Awake(){
		instance = (T)this;
		DontDestroyOnLoad(gameObject);
	}
}
