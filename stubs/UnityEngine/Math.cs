// Stand-in for the Unity engine's math types: vectors, rect, color, Mathf and Random.
namespace UnityEngine {
	public record struct Vector2(float x, float y);

	/// <summary>
	/// As a record struct, == here compares exactly, while Unity's Vector3 == treats vectors a tiny
	/// distance apart as equal.
	/// </summary>
	public record struct Vector3(float x, float y, float z) {
		static public Vector3 zero {
			get { return new Vector3(); }
		}

		static public Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		static public Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		static public Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		static public Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * t;
		}

		public override string ToString() {
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		/// <summary>
		/// All fields are zero here, while Unity's identity has w = 1.
		/// </summary>
		static public Quaternion identity {
			get { return new Quaternion(); }
		}
	}

	public record struct Rect(float x, float y, float width, float height);

	public record struct Color(float r, float g, float b, float a) {
		static public Color green {
			get { return new Color(0f, 1f, 0f, 1f); }
		}

		static public Color white {
			get { return new Color(1f, 1f, 1f, 1f); }
		}

		static public Color clear {
			get { return new Color(); }
		}
	}

	static public class Mathf {
		public const float Rad2Deg = 57.29578f;

		static public float Abs(float f) {
			return System.Math.Abs(f);
		}

		static public float Min(float a, float b) {
			return System.Math.Min(a, b);
		}

		static public float Sqrt(float f) {
			return (float)System.Math.Sqrt(f);
		}

		static public float Atan2(float y, float x) {
			return (float)System.Math.Atan2(y, x);
		}

		static public float Clamp(float value, float min, float max) {
			return System.Math.Clamp(value, min, max);
		}

		static public float MoveTowards(float current, float target, float maxDelta) {
			if(Abs(target - current) <= maxDelta)
				return target;
			return current + System.Math.Sign(target - current) * maxDelta;
		}
	}

	static public class Random {
		static private System.Random random = new System.Random();

		/// <summary>
		/// The max is excluded.
		/// </summary>
		static public int Range(int min, int max) {
			return random.Next(min, max);
		}

		/// <summary>
		/// The max is included.
		/// </summary>
		static public float Range(float min, float max) {
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
