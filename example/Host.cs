// The host: plays the engine's part for the game. It loads Splash, then reads one command a line
// from standard input and runs the frames they ask for, at 30 frames a second of game time. See
// README.md for the commands.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host {
	/// <summary>
	/// Game seconds per frame; each command that moves time runs whole frames of this length.
	/// </summary>
	public const float FrameTime = 1f / 30;
	// Contacts begun by trigger or collide, so that stay and leave go on in the same kind.
	static Dictionary<string, bool> collisions = new Dictionary<string, bool> ();

	/// <summary>
	/// Runs until a script sets Engine.quit or input ends, when ReadLine gives null.
	/// </summary>
	public static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Run (line);
		}
	}

	/// <summary>
	/// Loads Splash and runs its first frame.
	/// </summary>
	public static void Start () {
		// BuildScene must be set before LoadScene, which calls it; clearing collisions drops
		// contact kinds left from an earlier run.
		Engine.BuildScene = Scenes.Build;
		collisions.Clear ();
		Engine.LoadScene ("Splash");
		Engine.Frame (FrameTime);
	}

	public static void Run (string line) {
		// Words are split by spaces; a name with spaces goes in double quotes: "Main Camera".
		string[] w = Regex.Matches (line, "\"[^\"]*\"|\\S+").Select (m => m.Value.Trim ('"')).ToArray ();
		// Blank lines and lines whose first word starts with # do nothing.
		if (w.Length == 0 || w [0].StartsWith ("#")) {
			return;
		}
		// A HostError prints its own message; a missing word or a value that fails to parse prints
		// cannot read with the whole line. Other exceptions are not caught here.
		try {
			Command (w);
		} catch (HostError e) {
			Engine.Print (e.Message);
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException || e is ArgumentException) {
			Engine.Print ("cannot read: " + line);
		}
	}

	/// <summary>
	/// click, key, touch, wait and the contact kinds run frames; set, pref, prefs, show and scene
	/// only change or print state, which the game sees from the next frame on.
	/// </summary>
	static void Command (string[] w) {
		switch (w [0]) {
		case "click":
			Click (Object (w [1], true), w [2], w.Skip (3).ToArray ());
			break;
		case "key":
			Engine.Key (w [1], w [2] == "press");
			Engine.Frame (FrameTime);
			break;
		case "touch":
			Engine.Touch (Number (w [1]), Number (w [2]), Number (w [3]), Number (w [4]));
			Engine.Frame (FrameTime);
			break;
		case "wait":
			// Seconds round to whole frames: wait 1 gives 30 frames, wait 0.05 gives
			// Math.Round(1.5) = 2, and a wait under half a frame runs none.
			for (int i = (int)Math.Round (Number (w [1]) / FrameTime); i > 0 && !Engine.quit; i--) {
				Engine.Frame (FrameTime);
			}
			break;
		case "trigger":
		case "collide":
		case "stay":
		case "leave":
			// Contacts reach only active objects; click, set and show find inactive ones too.
			Contact (w [0], Object (w [1], false), Object (w [2], false));
			break;
		case "set":
			SetMember (Object (w [1], true), w [2], string.Join (" ", w.Skip (3)));
			break;
		case "pref":
			PlayerPrefs.SetInt (w [1], int.Parse (w [2]));
			break;
		case "prefs":
			foreach (KeyValuePair<string, int> p in Engine.SavedValues) {
				Engine.Print (p.Key + " = " + p.Value);
			}
			break;
		case "show":
			Show (Object (w [1], true));
			break;
		case "scene":
			Engine.Print ("scene " + Engine.scene + ": " + string.Join (", ", Engine.Roots.Select (r => r.name + (r.activeSelf ? "" : " (inactive)"))));
			break;
		default:
			Engine.Print ("unknown command: " + w [0]);
			break;
		}
	}

	static GameObject Object (string path, bool inactive) {
		GameObject go = Engine.Find (path, inactive);
		if (go == null) {
			throw new HostError ("no " + (inactive ? "" : "active ") + "object " + path);
		}
		return go;
	}

	/// <summary>
	/// Matches the short type name, without namespace, and takes the first such component on the
	/// object itself.
	/// </summary>
	static Component Script (GameObject go, string type) {
		Component c = Components (go).FirstOrDefault (k => k.GetType ().Name == type);
		if (c == null) {
			throw new HostError (go.name + " has no " + type);
		}
		return c;
	}

	static IEnumerable<Component> Components (GameObject go) {
		return go.transform.GetComponentsInChildren<Component> ().Where (c => c.gameObject == go);
	}

	/// <summary>
	/// A button press: Script.method, with the value the button passes if any.
	/// </summary>
	static void Click (GameObject go, string call, string[] value) {
		string[] parts = call.Split ('.');
		Component script = Script (go, parts [0]);
		MethodInfo method = script.GetType ().GetMethod (parts [1], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (method == null) {
			throw new HostError (parts [0] + " has no method " + parts [1]);
		}
		ParameterInfo[] p = method.GetParameters ();
		// Only the first parameter is filled, from the first value word; a method with a parameter
		// but no value word prints cannot read. Engine.Call picks the overload by argument count.
		Engine.Call (script, parts [1], p.Length == 0 ? new object[0] : new[] { Parse (p [0].ParameterType, value [0]) });
		Engine.Frame (FrameTime);
	}

	/// <summary>
	/// A contact delivered to the scripts of both objects, each told of the other; both need an
	/// enabled collider.
	/// </summary>
	static void Contact (string kind, GameObject a, GameObject b) {
		Collider ca = Components (a).OfType<Collider> ().FirstOrDefault (c => c.enabled);
		Collider cb = Components (b).OfType<Collider> ().FirstOrDefault (c => c.enabled);
		if (ca == null || cb == null) {
			throw new HostError ("no contact: " + (ca == null ? a : b).name + " has no enabled collider");
		}
		// The key puts the smaller hash code first, so trigger a b and stay b a share one entry.
		string pair = Math.Min (a.GetHashCode (), b.GetHashCode ()) + " " + Math.Max (a.GetHashCode (), b.GetHashCode ());
		bool collision = kind == "collide";
		// trigger and collide record the kind of the pair; stay and leave reuse the recorded kind,
		// and with none recorded they fall back to trigger.
		if (kind == "trigger" || collision) {
			collisions [pair] = collision;
		} else if (collisions.ContainsKey (pair)) {
			collision = collisions [pair];
		}
		if (kind == "leave") {
			// Leave ends the contact, so a later stay on the pair without a new trigger or collide
			// is taken as a trigger again.
			collisions.Remove (pair);
		}
		// E.g. collide, then stay, then leave on one pair sends OnCollisionEnter, OnCollisionStay,
		// OnCollisionExit; a leave with nothing recorded sends OnTriggerExit.
		string message = (collision ? "OnCollision" : "OnTrigger") + (kind == "stay" ? "Stay" : kind == "leave" ? "Exit" : "Enter");
		// Collision messages carry a Collision naming the other object; trigger messages carry the
		// other's collider found above.
		a.SendMessage (message, collision ? (object)new Collision (b) : cb);
		b.SendMessage (message, collision ? (object)new Collision (a) : ca);
		Engine.Frame (FrameTime);
	}

	/// <summary>
	/// What physics or the inspector would set: Component.member value.
	/// </summary>
	static void SetMember (GameObject go, string member, string value) {
		string[] parts = member.Split ('.');
		Component c = parts [0] == "Transform" ? go.transform : Script (go, parts [0]);
		// Only public members are looked up, a field winning over a property of the same name; a
		// property needs a public setter.
		FieldInfo f = c.GetType ().GetField (parts [1]);
		PropertyInfo p = c.GetType ().GetProperty (parts [1]);
		if (f != null) {
			f.SetValue (f.IsStatic ? null : c, Parse (f.FieldType, value));
		} else if (p != null && p.CanWrite && p.GetSetMethod () != null) {
			p.SetValue (c, Parse (p.PropertyType, value));
		} else {
			throw new HostError (parts [0] + " has no member " + parts [1] + " to set");
		}
	}

	/// <summary>
	/// A Vector3 takes three numbers split at commas or spaces, so 1,2,3 and "1 2 3" both give (1,
	/// 2, 3); enums parse by member name; the rest go through Convert in invariant culture.
	/// </summary>
	static object Parse (Type type, string value) {
		if (type == typeof(Vector3)) {
			float[] v = value.Split (',', ' ').Where (s => s.Length > 0).Select (Number).ToArray ();
			return new Vector3 (v [0], v [1], v [2]);
		}
		if (type == typeof(string)) {
			return value;
		}
		if (type.IsEnum) {
			return Enum.Parse (type, value);
		}
		return Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	static float Number (string s) {
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Active or not, position, and each component's public state.
	/// </summary>
	static void Show (GameObject go) {
		Engine.Print (go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position + " facing " + go.transform.eulerAngles);
		foreach (Component c in Components (go)) {
			if (c is Transform) {
				continue;
			}
			Type t = c.GetType ();
			bool script = c is MonoBehaviour;
			// For scripts, inherited public fields are listed too, except those declared on
			// Behaviour, and properties are left out; for built-in components only fields and
			// non-indexed instance properties of their own class are listed.
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | (script ? 0 : BindingFlags.DeclaredOnly);
			List<string> state = new List<string> ();
			if (c is Behaviour) {
				state.Add ("enabled=" + Format (((Behaviour)c).enabled));
			}
			foreach (FieldInfo f in t.GetFields (flags)) {
				if (!script || f.DeclaringType != typeof(Behaviour)) {
					state.Add (f.Name + "=" + Format (f.GetValue (f.IsStatic ? null : c)));
				}
			}
			foreach (PropertyInfo p in t.GetProperties (flags & ~BindingFlags.Static)) {
				if (!script && p.GetIndexParameters ().Length == 0) {
					state.Add (p.Name + "=" + Format (p.GetValue (c)));
				}
			}
			Engine.Print ("  " + t.Name + ": " + string.Join (", ", state));
		}
	}

	/// <summary>
	/// Unity objects print their name, or none when they test false; floats keep up to three
	/// decimals, so 0.33333 prints 0.333. Strings are checked before IEnumerable so they print
	/// quoted, not as characters.
	/// </summary>
	static string Format (object v) {
		if (v is UnityEngine.Object) {
			return (UnityEngine.Object)v ? ((UnityEngine.Object)v).name : "none";
		}
		if (v is float) {
			return ((float)v).ToString ("0.###", CultureInfo.InvariantCulture);
		}
		if (v is bool) {
			return (bool)v ? "true" : "false";
		}
		if (v is string || v == null) {
			return v == null ? "none" : "\"" + v + "\"";
		}
		if (v is IEnumerable) {
			return "[" + string.Join (", ", ((IEnumerable)v).Cast<object> ().Select (Format)) + "]";
		}
		return v.ToString ();
	}

	class HostError : Exception {
		public HostError (string message) : base (message) {
		}
	}
}
