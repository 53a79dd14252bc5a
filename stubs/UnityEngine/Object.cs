// Stand-in for the Unity engine's objects: GameObject, its components and behaviours, and their messages. Renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;

		static public Object Instantiate(Object original) {
			// Only GameObjects can be cloned here; Unity also clones a lone component or asset.
			GameObject gameObject = (GameObject)original;
			return Player.Clone(gameObject, gameObject.transform.position);
		}

		static public Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The rotation is ignored here, while Unity gives the clone that rotation.
			return Player.Clone((GameObject)original, position);
		}

		/// <summary>
		/// The object and its children go at the end of the frame.
		/// </summary>
		static public void Destroy(Object obj) {
			// The cast takes only GameObjects, so a component cannot be destroyed alone here;
			// Unity removes just that component.
			Player.doomed.Add((GameObject)obj);
		}

		static public void DontDestroyOnLoad(Object obj) {
			((GameObject)obj).keep = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool live, keep;

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Player.Join(this);
		}

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Behaviour behaviour = component as Behaviour;
			if(behaviour != null && live && activeInHierarchy && !Player.building)
				Player.Wake(behaviour);
			return component;
		}

		public T GetComponent<T>() where T : Component {
			foreach(Component component in components) {
				if(component is T)
					return (T)component;
			}
			return null;
		}

		public void SetActive(bool value) {
			if(activeSelf == value)
				return;
			// Turning an object off sends no OnDisable here, unlike Unity.
			activeSelf = value;
			if(value)
				Player.WakeTree(this);
		}

		public void SendMessage(string methodName) {
			foreach(Component component in components.ToArray())
				Player.Send(component, methodName);
		}

		static public GameObject Find(string name) {
			foreach(GameObject gameObject in Player.objects) {
				if(gameObject.name == name && gameObject.activeInHierarchy)
					return gameObject;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Camera camera {
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>
	/// Position is the parent's position plus localPosition; rotation and scale take no part in it.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		private Vector3 localEulerAngles;
		private Transform _parent;
		private List<Transform> children = new List<Transform>();

		internal Transform() {
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		/// <summary>
		/// Keeps the world position, as the engine does.
		/// </summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 world = position;
				if(_parent != null)
					_parent.children.Remove(this);
				_parent = value;
				if(value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild(int index) {
			return children[index];
		}

		public void Rotate(Vector3 eulerAngles) {
			localEulerAngles += eulerAngles;
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}
	}

	public class Behaviour : Component {
		internal bool isEnabled = true, awake, started;

		/// <summary>
		/// Enabling an awake behaviour on an active object sends OnEnable.
		/// </summary>
		public bool enabled {
			get { return isEnabled; }
			set {
				if(isEnabled == value)
					return;
				// Disabling sends no OnDisable here, unlike Unity.
				isEnabled = value;
				if(value && awake && gameObject.live && gameObject.activeInHierarchy)
					Player.Send(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		private class Routine {
			public IEnumerator body;
			public float until;
			public int frame;
		}

		private List<Routine> routines = new List<Routine>();

		static public void print(object message) {
			Console.WriteLine(message);
		}

		/// <summary>
		/// Runs the routine up to its first yield; it goes on after its WaitForSeconds in scaled time,
		/// or in the next frame after a null.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) {
			Routine r = new Routine();
			r.body = routine;
			if(Step(r))
				routines.Add(r);
		}

		private bool Step(Routine r) {
			if(!r.body.MoveNext())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.until = Time.time + (wait == null ? 0f : wait.seconds);
			r.frame = Player.frameCount;
			return true;
		}

		internal void RunCoroutines() {
			foreach(Routine r in routines.ToArray()) {
				if(Player.frameCount > r.frame && Time.time >= r.until && !Step(r))
					routines.Remove(r);
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		/// <summary>
		/// The argument is ignored, so AddComponent adds no required component here, while Unity
		/// adds it automatically.
		/// </summary>
		public RequireComponent(Type requiredComponent) {
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public class ExecuteInEditMode : Attribute {
	}
}
