// Stand-in for the Unity engine's runtime services: time, screen, touch input, levels, URLs and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;

namespace UnityEngine {
	static public class Time {
		static public float timeScale = 1f;
		static public float time { get; internal set; }
		static public float deltaTime { get; internal set; }
	}

	/// <summary>
	/// The device's screen, an iPhone held upright.
	/// </summary>
	static public class Screen {
		static public int width {
			get { return 640; }
		}

		static public int height {
			get { return 960; }
		}
	}

	public enum TouchPhase {
		Moved
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	static public class Input {
		static internal Touch? touch;

		static public int touchCount {
			get { return touch.HasValue ? 1 : 0; }
		}

		static public Touch GetTouch(int index) {
			return touch.Value;
		}
	}

	public enum RuntimePlatform {
		OSXEditor,
		WindowsEditor,
		IPhonePlayer
	}

	static public class Application {
		static public RuntimePlatform platform {
			get { return RuntimePlatform.IPhonePlayer; }
		}

		static public void LoadLevel(string name) {
			Player.loads.Add(new KeyValuePair<string, bool>(name, false));
		}

		static public void LoadLevelAdditive(string name) {
			Player.loads.Add(new KeyValuePair<string, bool>(name, true));
		}

		/// <summary>
		/// The device's browser: the URL is printed.
		/// </summary>
		static public void OpenURL(string url) {
			Console.WriteLine("Open URL: " + url);
		}
	}

	public class WWW {
		static public string EscapeURL(string s) {
			return WebUtility.UrlEncode(s);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working folder, one Key=value a line, as a device keeps them
	/// between launches.
	/// </summary>
	static public class PlayerPrefs {
		const string FILE = "PlayerPrefs.txt";
		static private Dictionary<string, int> prefs;

		static private Dictionary<string, int> Prefs() {
			if(prefs == null) {
				prefs = new Dictionary<string, int>();
				if(File.Exists(FILE)) {
					foreach(string line in File.ReadAllLines(FILE)) {
						int i = line.IndexOf('=');
						prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
					}
				}
			}
			return prefs;
		}

		static public int GetInt(string key, int defaultValue) {
			int value;
			return Prefs().TryGetValue(key, out value) ? value : defaultValue;
		}

		static public void SetInt(string key, int value) {
			Prefs()[key] = value;
			Save();
		}

		static public void DeleteAll() {
			Prefs().Clear();
			Save();
		}

		static private void Save() {
			File.WriteAllLines(FILE, prefs.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// Gizmos are drawn in the editor only; here they draw nothing.
	/// </summary>
	static public class Gizmos {
		static public Color color;

		static public void DrawWireCube(Vector3 center, Vector3 size) {
		}
	}
}
