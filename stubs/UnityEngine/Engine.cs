// Stand-in for the Unity engine: values and the engine's static services, as src/ calls them; time,
// keys, clicks and scenes come from the host side.
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 up { get { return new Vector2(0, 1); } }

		public static Vector2 operator *(Vector2 v, float d) {
			return new Vector2(v.x * d, v.y * d);
		}
	}

	public struct Quaternion {
	}

	/// <summary>
	/// Pixels from the top left.
	/// </summary>
	public struct Rect {
		float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		internal bool holds(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public enum KeyCode { K, R, S }

	/// <summary>
	/// Time moves 1/60 s a frame.
	/// </summary>
	public static class Time {
		public static float time { get { return Host.frames / 60.0f; } }
		public static float deltaTime { get { return 1 / 60.0f; } }
	}

	public static class Input {
		public static bool GetKey(string name) {
			return Host.held.Contains(name);
		}

		public static bool GetKeyDown(string name) {
			return Host.down.Contains(name);
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(key.ToString().ToLower());
		}
	}

	public static class Application {
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Host.next = name;
		}

		public static void Quit() {
			Host.quit = true;
		}
	}

	public static class Screen {
		public static int width = 800;
	}

	public static class GUI {
		public static void Label(Rect position, string text) {
			Host.labels.Add(text);
		}

		/// <summary>
		/// True when this frame's click falls inside.
		/// </summary>
		public static bool Button(Rect position, string text) {
			return Host.point.HasValue && position.holds(Host.point.Value);
		}

		public static bool Button(Rect position, Texture image) {
			return Button(position, string.Empty);
		}
	}

	public static class Resources {
		public static T[] LoadAll<T>(string path) where T : Object {
			return Host.assets.TryGetValue(path, out Object[] found) ? found.OfType<T>().ToArray() : new T[0];
		}
	}

	public static class Random {
		static System.Random dice = new System.Random();

		/// <summary>
		/// The upper bound is exclusive.
		/// </summary>
		public static int Range(int min, int max) {
			return dice.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.log("" + message);
		}
	}
}
