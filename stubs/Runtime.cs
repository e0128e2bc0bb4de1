// Stand-in for Unity's runtime services (Time, Application, PlayerPrefs, Resources, Debug, Input,
// TouchScreenKeyboard, Screen, GUI), written from what the game's scripts call. The host sets the
// device's side (platform, input, screen size); what the player would see or hear is printed.
using System.Buffers.Binary;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		/// <summary>The frame's time, 1/30 s, scaled by timeScale.</summary>
		public static float deltaTime => Engine.frameTime * timeScale;
	}

	/// <summary>Unity's numbers: Rotation casts the platform to int.</summary>
	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static int loadedLevel { get; private set; }

		/// <summary>The scene is swapped before the next frame.</summary>
		public static void LoadLevel(int index) {
			loadedLevel = index;
			Engine.pending = index;
		}

		public static void Quit() {
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> stored = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt(string key, int defaultValue = 0) => stored.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => stored.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) { stored[key] = value; }
		public static void SetString(string key, string value) { stored[key] = value; }
	}

	/// <summary>Reads the placeholders in Resources/ beside the program: sounds as .wav, images as .png.</summary>
	public static class Resources {
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

		public static Object Load(string path, Type systemTypeInstance) {
			bool sound = systemTypeInstance == typeof(AudioClip);
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + (sound ? ".wav" : ".png"));
			if (!File.Exists(file)) return null;
			string name = Path.GetFileName(path);
			if (sound) return new AudioClip { name = name };
			if (systemTypeInstance == typeof(Sprite)) return new Sprite { name = name };
			byte[] png = File.ReadAllBytes(file);
			return new Texture2D { name = name, width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine("Log: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	/// <summary>The left mouse button, one finger, the axes and the accelerometer, as the host sets them.</summary>
	public static class Input {
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition, acceleration;
		public static bool mouseDown, mouseHeld, mouseUp;

		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		/// <summary>A press or release lasts one frame; a finger that began or moved then stands still.</summary>
		internal static void EndFrame() {
			mouseDown = mouseUp = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			foreach (Touch touch in touches) touch.phase = TouchPhase.Stationary;
		}
	}

	public class Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TouchScreenKeyboardType { ASCIICapable, NumberPad }

	public class TouchScreenKeyboard {
		/// <summary>The keyboard last opened: the host types into it.</summary>
		public static TouchScreenKeyboard current;
		public string text;

		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType) => current = new TouchScreenKeyboard { text = text };
	}

	/// <summary>Keeps what OnGUI drew in the last frame, with its rotation.</summary>
	public static class GUI {
		public static Color color = Color.white;
		public static int depth;
		public static readonly List<string> drawn = new List<string>();
		internal static float angle;
		internal static Vector2 pivot;

		public static void DrawTexture(Rect position, Texture2D image) {
			drawn.Add(image?.name + " at " + position + (angle == 0 ? "" : FormattableString.Invariant($" turned {angle:0.#} about {pivot}")));
		}
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			GUI.angle += angle;
			GUI.pivot = pivotPoint;
		}
	}
}
