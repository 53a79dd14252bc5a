// Stand-in for the Unity engine's built-in components: the orthographic camera, audio (state only), 2D physics and Texture2D.
namespace UnityEngine {
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>
		/// The active camera tagged "MainCamera".
		/// </summary>
		static public Camera main {
			get {
				foreach(Camera camera in Player.Live<Camera>()) {
					if(camera.gameObject.tag == "MainCamera")
						return camera;
				}
				return null;
			}
		}

		public float aspect {
			get { return rect.width * Screen.width / (rect.height * Screen.height); }
		}

		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 eye = transform.position;
			float x = (position.x - eye.x) / (2f * orthographicSize * aspect) + 0.5f;
			float y = (position.y - eye.y) / (2f * orthographicSize) + 0.5f;
			return new Vector3((rect.x + rect.width * x) * Screen.width, (rect.y + rect.height * y) * Screen.height, position.z - eye.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return ViewportToWorldPoint(new Vector3((position.x / Screen.width - rect.x) / rect.width, (position.y / Screen.height - rect.y) / rect.height, position.z));
		}

		public Vector3 ViewportToWorldPoint(Vector3 position) {
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - 0.5f) * 2f * orthographicSize * aspect, eye.y + (position.y - 0.5f) * 2f * orthographicSize, eye.z + position.z);
		}
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f;
		public bool ignoreListenerVolume;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only sets isPlaying; no sound is made, unlike Unity's AudioSource, which plays its clip.
		/// </summary>
		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	static public class AudioListener {
		static public float volume = 1f;
	}

	public class BoxCollider2D : Behaviour {
		public Vector2 size = new Vector2(1f, 1f);

		internal float top {
			get { return transform.position.y + size.y / 2f; }
		}

		internal float bottom {
			get { return top - size.y; }
		}

		/// <summary>
		/// Tests only sideways overlap of the centres; Unity's 2D colliders test both axes and take
		/// offset, rotation and scale into account.
		/// </summary>
		internal bool Overlaps(BoxCollider2D other) {
			return Mathf.Abs(transform.position.x - other.transform.position.x) < (size.x + other.size.x) / 2f;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	/// <summary>
	/// Falls under gravity until its bottom passes the top of a collider that it overlaps sideways,
	/// then rests on it; both objects get OnCollisionEnter2D once for that contact.
	/// </summary>
	public class Rigidbody2D : Component {
		private Vector2 velocity;
		private BoxCollider2D restingOn;

		internal void Fall(float deltaTime) {
			if(restingOn != null && restingOn.gameObject.live)
				return;
			BoxCollider2D own = GetComponent<BoxCollider2D>();
			float bottom = own.bottom;
			velocity.y -= 9.81f * deltaTime;
			transform.position += new Vector3(velocity.x * deltaTime, velocity.y * deltaTime, 0f);
			foreach(BoxCollider2D other in Player.Live<BoxCollider2D>()) {
				if(other != own && own.Overlaps(other) && bottom >= other.top && own.bottom < other.top) {
					transform.position += new Vector3(0f, other.top - own.bottom, 0f);
					velocity = new Vector2();
					restingOn = other;
					Player.Collide(gameObject, other.gameObject);
					Player.Collide(other.gameObject, gameObject);
					return;
				}
			}
		}
	}

	public class Texture2D {
		private Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public int width { get; private set; }
		public int height { get; private set; }

		public void SetPixel(int x, int y, Color color) {
			pixels[y * width + x] = color;
		}

		public Color GetPixel(int x, int y) {
			return pixels[y * width + x];
		}

		/// <summary>
		/// Uploads the pixels to the graphics card on a device; nothing to do here.
		/// </summary>
		public void Apply() {
		}
	}
}
