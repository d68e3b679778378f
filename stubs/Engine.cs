// Stand-in for the game engine (no registry serves it): the part that runs the game. It holds the
// scene's objects and runs the frame loop (Awake, Start, Update, coroutines, LateUpdate, then the
// destroys and scene load that are due); the host builds the scenes and feeds the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		/// <summary>
		/// Where the stand-ins print what they were asked to do (a URL, an ad, a notification).
		/// </summary>
		public static Action<string> Print = Console.WriteLine;

		/// <summary>
		/// Builds the named scene's objects; set by the host.
		/// </summary>
		public static Action<string> BuildScene;

		public static string scene { get; private set; }
		public static bool quit;
		public static int frameCount { get; private set; }
		internal static double time, realtime;
		internal static string pendingScene;
		internal static List<GameObject> roots = new List<GameObject> ();
		internal static List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>
		/// Destroys every root object not kept by DontDestroyOnLoad, then builds the scene and
		/// starts its scripts, so that no input reaches it before Start.
		/// </summary>
		public static void LoadScene (string name) {
			Print ("scene loaded: " + name);
			pendingScene = null;
			foreach (GameObject root in roots.ToArray ()) {
				if (!root.kept) {
					Remove (root);
				}
			}
			scene = name;
			BuildScene (name);
			StartScripts ();
		}

		/// <summary>
		/// Forgets every object, saved value and input, for a new run in the same process.
		/// </summary>
		public static void Reset () {
			foreach (GameObject root in roots.ToArray ()) {
				Remove (root);
			}
			destroys.Clear ();
			PlayerPrefs.values.Clear ();
			Input.held.Clear ();
			EndInput ();
			Time.timeScale = 1f;
			time = realtime = 0;
			frameCount = 0;
			pendingScene = scene = null;
			quit = false;
		}

		/// <summary>
		/// Takes an object out of the scene to serve as a prefab: it is found by nothing and runs
		/// nothing, and Instantiate copies it into the scene.
		/// </summary>
		public static GameObject Prefab (GameObject go) {
			roots.Remove (go);
			go.asset = true;
			return go;
		}

		public static IEnumerable<GameObject> Roots {
			get { return roots; }
		}

		public static IEnumerable<KeyValuePair<string, int>> SavedValues {
			get { return PlayerPrefs.values; }
		}

		public static void Key (string name, bool pressed) {
			if (pressed) {
				Input.held.Add (name);
				Input.down.Add (name);
			} else {
				Input.held.Remove (name);
				Input.up.Add (name);
			}
		}

		/// <summary>
		/// One finger dragging at (x, y) by (dx, dy) during the next frame; y is taken down from the
		/// top, and the touch's position is in screen space, up from the bottom, as in the engine.
		/// </summary>
		public static void Touch (float x, float y, float dx, float dy) {
			Input.touches.Add (new Touch { phase = TouchPhase.Moved, position = new Vector2 (x, Screen.height - y), deltaPosition = new Vector2 (dx, dy) });
		}

		public static void Frame (float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			realtime += seconds;
			StartScripts ();
			foreach (MonoBehaviour m in Scripts ()) {
				if (Live (m) && m.started) {
					Call (m, "Update");
				}
			}
			foreach (MonoBehaviour m in Scripts ()) {
				foreach (Coroutine c in m.routines.ToArray ()) {
					if (!c.done && m.gameObject.activeInHierarchy && c.Ready) {
						c.Step ();
					}
				}
				m.routines.RemoveAll (c => c.done);
			}
			foreach (MonoBehaviour m in Scripts ()) {
				if (Live (m) && m.started) {
					Call (m, "LateUpdate");
				}
			}
			EndInput ();
			foreach (KeyValuePair<Object, double> d in destroys.ToArray ()) {
				if (d.Value <= time + 1e-6) {
					destroys.Remove (d);
					Remove (d.Key);
				}
			}
			if (pendingScene != null) {
				LoadScene (pendingScene);
			}
		}

		static void StartScripts () {
			foreach (MonoBehaviour m in Scripts ()) {
				if (Live (m) && !m.started) {
					m.started = true;
					Call (m, "Start");
				}
			}
		}

		static void EndInput () {
			Input.down.Clear ();
			Input.up.Clear ();
			Input.touches.Clear ();
		}

		static bool Live (MonoBehaviour m) {
			return m.enabled && !m.destroyed && m.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts () {
			return All ().SelectMany (go => go.components.OfType<MonoBehaviour> ()).ToList ();
		}

		/// <summary>
		/// Every object of the scene, parents before children.
		/// </summary>
		public static IEnumerable<GameObject> All () {
			foreach (GameObject root in roots.ToArray ()) {
				foreach (Transform t in root.transform.GetComponentsInChildren<Transform> ()) {
					yield return t.gameObject;
				}
			}
		}

		/// <summary>
		/// The first object whose path ends with the given one ("a/b"), or starts at a root
		/// ("/a/b").
		/// </summary>
		public static GameObject Find (string path, bool inactive) {
			string[] parts = path.Trim ('/').Split ('/');
			foreach (GameObject go in All ()) {
				Transform t = go.transform;
				for (int i = parts.Length - 1; i >= 0 && t && t.name == parts [i]; i--) {
					t = t.parent;
					if (i == 0 && (t == null || !path.StartsWith ("/")) && (inactive || go.activeInHierarchy)) {
						return go;
					}
				}
			}
			return null;
		}

		static void Remove (Object o) {
			Component c = o as Component;
			if (c != null) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject go = (GameObject)o;
			if (go.destroyed) {
				return;
			}
			foreach (Component k in go.transform.GetComponentsInChildren<Component> ()) {
				k.destroyed = k.gameObject.destroyed = true;
			}
			if (go.transform.parent) {
				go.transform.parent.children.Remove (go.transform);
			} else {
				roots.Remove (go);
			}
		}

		/// <summary>
		/// Calls the method, public or not, with the value when it takes one; as the engine does,
		/// an exception is printed and the game goes on.
		/// </summary>
		public static object Call (object target, string name, params object[] args) {
			MethodInfo m = Method (target.GetType (), name, args.Length);
			if (m == null) {
				return null;
			}
			try {
				return m.Invoke (target, m.GetParameters ().Length == 0 ? null : args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
				return null;
			}
		}

		static MethodInfo Method (Type type, string name, int count) {
			string key = type.FullName + "." + name + "/" + count;
			MethodInfo found;
			if (!methods.TryGetValue (key, out found)) {
				for (Type t = type; t != null && (found == null || found.GetParameters ().Length != count); t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						int n = m.GetParameters ().Length;
						if (m.Name == name && (n == count || n == 0 && found == null)) {
							found = m;
						}
					}
				}
				methods [key] = found;
			}
			return found;
		}

		internal static void Report (Exception e) {
			MethodBase at = e.TargetSite;
			Print (e.GetType ().Name + ": " + e.Message + (at == null ? "" : " (" + at.DeclaringType.Name + "." + at.Name + ")"));
		}
	}
}
