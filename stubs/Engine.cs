// Stand-in for the Unity engine's object model and player loop, written from what the game's
// scripts call: a scene of GameObjects, the frame (Start, Update, LateUpdate, OnGUI, Invoke,
// coroutines), messages sent by name and level loading. It is not Unity's code.
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, as the cast shows; Unity's Instantiate also
			// copies other objects such as components.
			GameObject copy = ((GameObject)original).Clone(null, "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Animation animation => GetComponent<Animation>();
		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes: OnEnable runs at the next Frame and OnDisable never, whereas
		/// Unity calls both at once.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>Finds an active object by name; inactive ones and their children are not seen.</summary>
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		/// <summary>Calls the named method, public or not, on each script of an active object.</summary>
		public void SendMessage(string methodName, object value = null) {
			// A method that no script has is skipped silently here, whereas Unity's SendMessage by
			// default logs an error for a missing receiver.
			if (activeInHierarchy)
				foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
					Engine.Call(script, methodName, value);
		}

		internal GameObject Clone(Transform parent, string suffix) {
			GameObject copy = new GameObject(name + suffix) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Component component in components)
				copy.components.Add(component.CopyTo(copy));
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(copy.transform, "");
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public string tag => gameObject.tag;
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.gameObject.GetComponent<T>();
				if (component != null) return component;
			}
			return default;
		}

		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		internal Component CopyTo(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour script) script.started = script.wasEnabled = false;
			return copy;
		}
	}

	/// <summary>Position and rotation, local to the parent; scale is not kept.</summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set {
				// Setting the parent keeps localPosition, so the object moves with its new parent;
				// Unity's parent setter keeps the world position instead.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started, wasEnabled;

		public void StartCoroutine(IEnumerator routine) { Engine.StartRoutine(this, routine); }
		public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, false).Invoke(this, null)); }
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Later { owner = this, method = methodName, left = time, frame = Engine.frame }); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }

	/// <summary>The player loop. The host lays out each scene through loader and runs Frame.</summary>
	public static class Engine {
		public const float frameTime = 1f / 30;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<int> loader;
		public static bool quit;
		internal static int pending = -1, frame;
		internal static float time;
		internal static readonly List<Later> invokes = new List<Later>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		internal class Later { public MonoBehaviour owner; public string method; public float left; public int frame; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; public int frame; }

		/// <summary>A new start: an empty scene, no stored preferences, the default device.</summary>
		public static void Reset() {
			objects.Clear(); invokes.Clear(); routines.Clear(); PlayerPrefs.stored.Clear(); Input.axes.Clear(); Input.touches.Clear();
			pending = -1; quit = false; Time.timeScale = 1; Application.platform = RuntimePlatform.WindowsEditor;
			Input.mouseHeld = Input.mouseDown = Input.mouseUp = false; TouchScreenKeyboard.current = null;
			Advertisements.Advertisement.gameId = null; global::AdColony.zones = new string[0];
		}

		public static void Frame() {
			if (pending >= 0) {
				objects.Clear(); invokes.Clear(); routines.Clear();
				Console.WriteLine("Scene " + pending + " loaded");
				int level = pending;
				pending = -1;
				loader(level);
			}
			frame++;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts) {
				bool on = script.isActiveAndEnabled;
				if (on && !script.wasEnabled) Call(script, "OnEnable");
				script.wasEnabled = on;
				if (on && !script.started) {
					script.started = true;
					// Awake is never called here, unlike Unity; Start comes on the first frame a
					// script is active and enabled.
					Call(script, "Start");
				}
			}
			// Unlike Unity, no FixedUpdate is sent.
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" }) {
				if (message == "OnGUI") GUI.drawn.Clear();
				foreach (MonoBehaviour script in scripts)
					if (script.started && script.isActiveAndEnabled) {
						GUI.angle = 0;
						Call(script, message);
					}
			}
			float step = Time.deltaTime;
			time += step;
			foreach (Later later in invokes.Where(i => i.frame < frame).ToList()) {
				later.left -= step;
				if (later.left > 1e-4f) continue;
				invokes.Remove(later);
				Call(later.owner, later.method);
			}
			// Coroutine waits fall by frameTime each frame whatever Time.timeScale is, whereas
			// Unity's WaitForSeconds counts scaled time.
			foreach (Routine routine in routines.ToList()) {
				if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
				else if (routine.frame < frame && (routine.wait -= frameTime) <= 1e-4f) Step(routine);
			}
			Input.EndFrame();
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) {
			Routine routine = new Routine { owner = owner, body = body, frame = frame };
			routines.Add(routine);
			Step(routine);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds real time.</summary>
		static void Step(Routine routine) {
			try {
				if (routine.body.MoveNext()) routine.wait = (routine.body.Current as WaitForSeconds)?.seconds ?? 0;
				else routines.Remove(routine);
			}
			catch (Exception e) {
				routines.Remove(routine);
				Report(e, routine.owner, "coroutine");
			}
		}

		internal static MethodInfo Method(Type type, string name, bool withArgument) {
			if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (withArgument ? 1 : 0));
			return methods[(type, name, withArgument)] = found;
		}

		/// <summary>Calls a script's method by name, the argument converted to the parameter's type.</summary>
		internal static void Call(MonoBehaviour script, string name, object value = null) {
			MethodInfo method = value == null ? null : Method(script.GetType(), name, true);
			try {
				if (method != null) {
					Type type = method.GetParameters()[0].ParameterType;
					method.Invoke(script, new[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture) });
				}
				else Method(script.GetType(), name, false)?.Invoke(script, null);
			}
			catch (TargetInvocationException e) { Report(e.InnerException, script, name); }
		}

		static void Report(Exception e, MonoBehaviour script, string where) {
			Console.WriteLine($"{e.GetType().Name} in {script.GetType().Name}.{where} on {script.name}: {e.Message}");
		}
	}
}
