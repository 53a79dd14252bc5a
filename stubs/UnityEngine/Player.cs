// Stand-in for the Unity player, the host side of the engine: scenes built by name, frames of 1/30 s, touch, taps, pause, prefabs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	static public class Player {
		const float STEP = 1f / 30f;
		const BindingFlags MESSAGE = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static private Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static private List<GameObject> built;
		static internal List<GameObject> objects = new List<GameObject>();
		static internal List<KeyValuePair<string, bool>> loads = new List<KeyValuePair<string, bool>>();
		static internal List<GameObject> doomed = new List<GameObject>();
		static internal int frameCount;

		static internal bool building {
			get { return built != null; }
		}

		/// <summary>
		/// The scene builder makes the scene's objects with new GameObject; Awake comes after the whole
		/// build.
		/// </summary>
		static public void Register(string scene, Action build) {
			builders[scene] = build;
		}

		/// <summary>
		/// Loads the scene now, in place of all but the objects kept by DontDestroyOnLoad.
		/// </summary>
		static public void Load(string scene) {
			loads.Clear();
			Application.LoadLevel(scene);
			LoadScenes();
		}

		/// <summary>
		/// The object and all under it stay out of the scene until instantiated.
		/// </summary>
		static public void Prefab(GameObject prefab) {
			prefab.live = false;
			objects.Remove(prefab);
			built.Remove(prefab);
			for(int i = 0; i < prefab.transform.childCount; i++)
				Prefab(prefab.transform.GetChild(i).gameObject);
		}

		static public List<GameObject> roots {
			get { return objects.FindAll(o => o.transform.parent == null); }
		}

		/// <summary>
		/// A touch moved sideways by deltaX pixels, for the next frame.
		/// </summary>
		static public void Touch(float deltaX) {
			Touch touch = new Touch();
			touch.phase = TouchPhase.Moved;
			touch.deltaPosition = new Vector2(deltaX, 0f);
			Input.touch = touch;
		}

		/// <summary>
		/// Calls the public handler on each active behaviour that has it, as an NGUI button does; returns
		/// how many were called.
		/// </summary>
		static public int Tap(string handler) {
			int count = 0;
			foreach(Behaviour behaviour in Live<Behaviour>()) {
				MethodInfo method = behaviour.GetType().GetMethod(handler, Type.EmptyTypes);
				if(method != null) {
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					count++;
				}
			}
			return count;
		}

		static public void Pause(bool paused) {
			foreach(Behaviour behaviour in Live<Behaviour>())
				Send(behaviour, "OnApplicationPause", paused);
		}

		/// <summary>
		/// The scene loads asked for, in order, then Start for new behaviours, physics, Update,
		/// coroutines, LateUpdate and destroys.
		/// </summary>
		static public void Frame() {
			LoadScenes();
			frameCount++;
			Time.deltaTime = STEP * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(Behaviour behaviour in Live<Behaviour>()) {
				if(!behaviour.started) {
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			foreach(Rigidbody2D body in Live<Rigidbody2D>())
				body.Fall(Time.deltaTime);
			Each("Update");
			foreach(MonoBehaviour behaviour in Live<MonoBehaviour>())
				behaviour.RunCoroutines();
			Each("LateUpdate");
			Input.touch = null;
			foreach(GameObject gameObject in doomed.ToArray())
				Remove(gameObject);
			doomed.Clear();
		}

		static private void Each(string message) {
			foreach(Behaviour behaviour in Live<Behaviour>()) {
				if(behaviour.started && behaviour.enabled && behaviour.gameObject.activeInHierarchy)
					Send(behaviour, message);
			}
		}

		static private void LoadScenes() {
			while(loads.Count > 0) {
				KeyValuePair<string, bool> load = loads[0];
				loads.RemoveAt(0);
				if(!load.Value) {
					foreach(GameObject gameObject in roots) {
						if(!gameObject.keep)
							Remove(gameObject);
					}
				}
				built = new List<GameObject>();
				builders[load.Key]();
				List<GameObject> made = built;
				built = null;
				foreach(GameObject gameObject in made) {
					if(gameObject.transform.parent == null)
						WakeTree(gameObject);
				}
			}
		}

		/// <summary>
		/// The components of type T on active objects of the scene; behaviours only while enabled.
		/// </summary>
		static internal List<T> Live<T>() where T : Component {
			List<T> list = new List<T>();
			foreach(GameObject gameObject in objects) {
				if(!gameObject.activeInHierarchy)
					continue;
				foreach(Component component in gameObject.components) {
					Behaviour behaviour = component as Behaviour;
					if(component is T && (behaviour == null || behaviour.enabled))
						list.Add((T)component);
				}
			}
			return list;
		}

		static internal void Join(GameObject gameObject) {
			gameObject.live = true;
			objects.Add(gameObject);
			if(building)
				built.Add(gameObject);
		}

		static private void Remove(GameObject gameObject) {
			if(!gameObject.live)
				return;
			for(int i = gameObject.transform.childCount - 1; i >= 0; i--)
				Remove(gameObject.transform.GetChild(i).gameObject);
			foreach(Component component in gameObject.components) {
				Behaviour behaviour = component as Behaviour;
				if(behaviour != null && behaviour.awake)
					Send(behaviour, "OnDestroy");
			}
			gameObject.live = false;
			objects.Remove(gameObject);
			gameObject.transform.parent = null;
		}

		static internal void Wake(Behaviour behaviour) {
			if(!behaviour.awake) {
				behaviour.awake = true;
				Send(behaviour, "Awake");
			}
			if(behaviour.enabled)
				Send(behaviour, "OnEnable");
		}

		static internal void WakeTree(GameObject gameObject) {
			if(building || !gameObject.live || !gameObject.activeInHierarchy)
				return;
			foreach(Component component in gameObject.components.ToArray()) {
				if(component is Behaviour)
					Wake((Behaviour)component);
			}
			for(int i = 0; i < gameObject.transform.childCount; i++)
				WakeTree(gameObject.transform.GetChild(i).gameObject);
		}

		/// <summary>
		/// Copies the object with its children and components; public fields are copied, and one that
		/// points inside the original points at the clone's counterpart. The clone wakes at once.
		/// </summary>
		static internal GameObject Clone(GameObject original, Vector3 position) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Copy(original, null, map);
			foreach(KeyValuePair<Object, Object> pair in map) {
				foreach(FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					object value = field.GetValue(pair.Key);
					Object inside = value as Object;
					field.SetValue(pair.Value, inside != null && map.ContainsKey(inside) ? map[inside] : value);
				}
			}
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			WakeTree(clone);
			return clone;
		}

		static private GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name);
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach(Component component in original.components) {
				if(component is Transform)
					continue;
				Component twin = (Component)Activator.CreateInstance(component.GetType());
				twin.gameObject = copy;
				copy.components.Add(twin);
				if(twin is Behaviour)
					((Behaviour)twin).isEnabled = ((Behaviour)component).isEnabled;
				map[component] = twin;
			}
			for(int i = 0; i < original.transform.childCount; i++)
				Copy(original.transform.GetChild(i).gameObject, copy.transform, map);
			return copy;
		}

		static internal void Collide(GameObject gameObject, GameObject other) {
			Collision2D collision = new Collision2D();
			collision.gameObject = other;
			foreach(Component component in gameObject.components.ToArray())
				Send(component, "OnCollisionEnter2D", collision);
		}

		/// <summary>
		/// Calls the message by name, found on the class or its base classes, private ones too.
		/// </summary>
		static internal void Send(Component component, string message, object argument = null) {
			for(Type type = component.GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, MESSAGE);
				if(method != null) {
					object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { argument };
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, arguments, null);
					return;
				}
			}
		}
	}
}
