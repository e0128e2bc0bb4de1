// The host's part of the engine: it lays out the game's scenes (Scenes.cs), runs frames of 1/30 s
// and takes the typed commands listed in README.md, one a line, from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class Host {
	/// <summary>
	/// Commands are read one line at a time until input ends or Command returns false, which
	/// happens only after the game has set Engine.quit.
	/// </summary>
	public static void Main() {
		Host host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null && host.Command(line)) { }
	}

	/// <summary>A fresh start at scene 1, laid out before the first frame.</summary>
	public Host() {
		// Invariant culture makes the float.Parse calls in Do take a point as the decimal mark,
		// and printed numbers use it too, whatever the machine's locale.
		CultureInfo.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		// The loader is set before the first level is asked for, so Layout is in place when the
		// frame loads that scene.
		Engine.loader = Layout;
		Application.LoadLevel(1);
	}

	/// <summary>Carries out one command; false once the game has quit.</summary>
	public bool Command(string line) {
		List<string> w = Words(line);
		try {
			if (w.Count > 0) Do(w);
		}
		catch (Exception e) {
			// A method called through reflection wraps its error in an inner exception, so that
			// one's message is shown; a failed command is reported and the loop goes on.
			Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
		}
		return !Engine.quit;
	}

	void Do(List<string> w) {
		switch (w[0]) {
		case "frames":
			// Frames stop early once the game quits; otherwise "frames 90" runs exactly 90 frames.
			for (int i = int.Parse(w[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
			break;
		case "click":
			// The optional argument goes through Value, so "click Level 3" sends the int 3, which
			// Engine.Call converts to the method's parameter type.
			Active(w[1]).SendMessage(w[2], w.Count > 3 ? Value(w[3]) : null);
			break;
		case "tap":
			foreach (IPointerClickHandler handler in Active(w[1]).GetComponents<IPointerClickHandler>()) handler.OnPointerClick(new PointerEventData());
			break;
		case "on":
		case "off":
			// Any also finds inactive objects, so "on" can show a hidden panel that Active could
			// not reach.
			Any(w[1]).SetActive(w[0] == "on");
			break;
		case "type":
			if (TouchScreenKeyboard.current == null) throw new InvalidOperationException("no keyboard is open");
			TouchScreenKeyboard.current.text += w[1];
			break;
		case "axis":
			Input.axes[w[1]] = float.Parse(w[2]);
			break;
		case "mouse":
			Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			// "down" sets both down and held, "up" sets only up, and any other word, such as
			// "held", sets only held.
			Input.mouseDown = w[3] == "down";
			Input.mouseHeld = w[3] != "up";
			Input.mouseUp = w[3] == "up";
			break;
		case "touch":
			Input.touches.Clear();
			Input.touches.Add(new Touch { position = new Vector2(float.Parse(w[1]), float.Parse(w[2])), phase = w[3] == "began" ? TouchPhase.Began : w[3] == "moved" ? TouchPhase.Moved : TouchPhase.Ended });
			break;
		case "tilt":
			Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0);
			break;
		case "platform":
			Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
			break;
		case "move":
			Any(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			break;
		case "hit":
			GameObject body = Active(w[1]);
			// The first object with the second word's name inside the body's hierarchy gives the
			// body's own collider, so a child such as the van's floor can be named; First throws
			// when none matches.
			Collider mine = Engine.objects.First(o => o.name == w[2] && Within(o.transform, body.transform)).GetComponent<Collider>();
			Collider other = ColliderOf(w[3]);
			Collision collision = new Collision { contacts = new[] { new ContactPoint { thisCollider = mine, otherCollider = other, point = other.transform.position, normal = Vector3.up } } };
			body.SendMessage("OnCollisionEnter", collision);
			body.SendMessage("OnCollisionStay", collision);
			break;
		case "enter":
		case "leave":
			Active(w[1]).SendMessage(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", ColliderOf(w[2]));
			break;
		case "call":
			typeof(GameController).Assembly.GetType(w[1]).GetMethod(w[2]).Invoke(null, null);
			break;
		case "show":
			Show(Any(w[1]));
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> pref in PlayerPrefs.stored) Console.WriteLine(pref.Key + " = " + pref.Value);
			break;
		case "gui":
			foreach (string drawn in GUI.drawn) Console.WriteLine("GUI: " + drawn);
			break;
		default:
			throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>
	/// A quoted run becomes one word without its quotes: type "Max 7" gives type and Max 7.
	/// </summary>
	static List<string> Words(string line) =>
		Regex.Matches(line, "\"([^\"]*)\"|\\S+").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToList();

	/// <summary>
	/// Int is tried before float: "3" gives int 3, "2.5" gives 2.5f, and "yes" stays a string.
	/// </summary>
	static object Value(string text) =>
		int.TryParse(text, out int i) ? i : float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : text;

	static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
	static GameObject Any(string name) => Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	static Collider ColliderOf(string name) => Active(name).GetComponent<Collider>() ?? throw new ArgumentException(name + " has no collider");
	static bool Within(Transform t, Transform root) => t != null && (t == root || Within(t.parent, root));

	static void Show(GameObject o) {
		Console.WriteLine($"{o.name}: {(o.activeSelf ? "active" : "inactive")}, at {o.transform.position}, rotation {o.transform.rotation.eulerAngles}");
		foreach (Component c in o.GetComponents<Component>()) {
			List<string> fields = new List<string>();
			// Fields are listed from the component's own type up to Component, each level's
			// declared fields once, with MonoBehaviour's internal flags left out.
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
				if (t != typeof(MonoBehaviour))
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						fields.Add(f.Name + "=" + Text(f.GetValue(c)));
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(" ", fields));
		}
	}

	/// <summary>
	/// Case order matters: a string is also IEnumerable, so it must match first, and a clip
	/// dictionary falls through to IEnumerable and prints each entry by the KeyValuePair case.
	/// </summary>
	static string Text(object v) => v switch {
		null => "null",
		string s => "\"" + s + "\"",
		float f => f.ToString("0.###"),
		UnityEngine.Object o => o.name,
		Material m => m.color.ToString(),
		KeyValuePair<string, AnimationState> clip => clip.Key + " " + clip.Value.length + " s",
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
		_ => v.ToString()
	};
}
