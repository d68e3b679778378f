// Stand-in for the game engine (no registry serves it): the object model that src/ calls. Objects
// live in one scene tree; nothing of the engine's renderer, physics or audio is here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;
		string objectName;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// False for null and for a destroyed object, as in `if (Gob)`.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		/// <summary>
		/// A destroyed object equals null, as in `instance != null`.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			if (ReferenceEquals (a, null) || ReferenceEquals (b, null)) {
				return !a && !b;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return ReferenceEquals (this, other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		/// <summary>
		/// Takes effect at the end of the frame, or after that many seconds of scaled time.
		/// </summary>
		public static void Destroy (Object obj, float t = 0f) {
			if (obj != null) {
				Engine.destroys.Add (new KeyValuePair<Object, double> (obj, Engine.time + t));
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.kept = true;
		}

		/// <summary>
		/// Clones the object with its children, tags, active flags and components; references
		/// inside the copy to parts of the original point at the copy's own parts.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = Clone (source, map);
			foreach (Object o in map.Values) {
				if (o is MonoBehaviour) {
					Remap (o, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.roots.Add (copy);
			copy.Awaken ();
			return (T)map [original];
		}

		static GameObject Clone (GameObject source, Dictionary<Object, Object> map) {
			GameObject go = new GameObject (source.name, null);
			go.tag = source.tag;
			go.activeSelf = source.activeSelf;
			map [source] = go;
			foreach (Component c in source.components) {
				Component k = go.transform;
				if (c is Transform) {
					go.transform.position = c.transform.position;
					go.transform.rotation = c.transform.rotation;
				} else {
					k = (Component)c.MemberwiseClone ();
					k.gameObject = go;
					MonoBehaviour m = k as MonoBehaviour;
					if (m != null) {
						m.routines = new List<Coroutine> ();
						m.awoken = m.started = false;
					}
					go.components.Add (k);
				}
				map [c] = k;
			}
			foreach (Transform child in source.transform.children) {
				Clone (child.gameObject, map).transform.SetParent (go.transform);
			}
			return go;
		}

		static void Remap (Object o, Dictionary<Object, Object> map) {
			for (Type t = o.GetType (); t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (o);
					Object r = v as Object;
					Array a = v as Array;
					if (r != null && map.ContainsKey (r)) {
						f.SetValue (o, map [r]);
					} else if (a != null && typeof(Object).IsAssignableFrom (a.GetType ().GetElementType ())) {
						Array b = (Array)a.Clone ();
						for (int i = 0; i < b.Length; i++) {
							Object e = (Object)b.GetValue (i);
							if (e != null && map.ContainsKey (e)) {
								b.SetValue (map [e], i);
							}
						}
						f.SetValue (o, b);
					}
				}
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		internal bool asset;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; }

		public GameObject () : this ("New Game Object") {
		}

		public GameObject (string name) : this (name, null) {
			Engine.roots.Add (this);
		}

		internal GameObject (string name, object unregistered) {
			this.name = name;
			activeSelf = true;
			components.Add (new Transform { gameObject = this });
		}

		public Transform transform {
			get { return (Transform)components [0]; }
		}

		public bool activeInHierarchy {
			get {
				if (destroyed || !activeSelf) {
					return false;
				}
				Transform p = transform.parent;
				return p ? p.gameObject.activeInHierarchy : !asset;
			}
		}

		public bool active {
			get { return activeInHierarchy; }
		}

		/// <summary>
		/// Deactivating stops for good the coroutines of the scripts on this object and under it.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			if (!value) {
				foreach (MonoBehaviour m in transform.GetComponentsInChildren<MonoBehaviour> ()) {
					m.StopAllCoroutines ();
				}
			}
			Awaken ();
		}

		/// <summary>
		/// Calls Awake on each script below this object that is now active and has not had it.
		/// </summary>
		internal void Awaken () {
			if (!activeInHierarchy) {
				return;
			}
			foreach (Component c in components.ToArray ()) {
				MonoBehaviour m = c as MonoBehaviour;
				if (m != null && !m.awoken) {
					m.awoken = true;
					Engine.Call (m, "Awake");
				}
			}
			foreach (Transform child in transform.children.ToArray ()) {
				child.gameObject.Awaken ();
			}
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			Awaken ();
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) {
				if (c is T) {
					return (T)(object)c;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Calls the method, public or not, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				if (c is MonoBehaviour && !c.destroyed) {
					Engine.Call (c, methodName, value);
				}
			}
		}

		/// <summary>
		/// A plain name, a path ending "a/b" or an absolute path "/a/b"; active objects only.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Find (name, false);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			List<GameObject> found = new List<GameObject> ();
			foreach (GameObject go in Engine.All ()) {
				if (go.tag == tag && go.activeInHierarchy) {
					found.Add (go);
				}
			}
			return found.ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		/// <summary>
		/// This object's components first, then those of its descendants.
		/// </summary>
		public T[] GetComponentsInChildren<T> () {
			List<T> found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) {
			foreach (Component c in t.gameObject.components) {
				if (c is T) {
					found.Add ((T)(object)c);
				}
			}
			foreach (Transform child in t.children) {
				Collect (child, found);
			}
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal List<Coroutine> routines = new List<Coroutine> ();
		internal bool awoken, started;

		public void StartCoroutine (string methodName) {
			if (Inactive (methodName)) {
				return;
			}
			IEnumerator routine = (IEnumerator)Engine.Call (this, methodName);
			Run (new Coroutine { routine = routine, name = methodName });
		}

		public void StartCoroutine (IEnumerator routine) {
			if (!Inactive (routine.GetType ().Name)) {
				Run (new Coroutine { routine = routine });
			}
		}

		/// <summary>
		/// As in the engine, a coroutine does not start on an inactive object: it says so instead.
		/// </summary>
		bool Inactive (string routine) {
			if (gameObject.activeInHierarchy) {
				return false;
			}
			Engine.Print ("coroutine " + routine + " not started: " + name + " is inactive");
			return true;
		}

		/// <summary>
		/// Stops every coroutine started under that name on this script.
		/// </summary>
		public void StopCoroutine (string methodName) {
			foreach (Coroutine c in routines) {
				if (c.name == methodName) {
					c.done = true;
				}
			}
		}

		public void StopAllCoroutines () {
			foreach (Coroutine c in routines) {
				c.done = true;
			}
		}

		/// <summary>
		/// Runs the coroutine at once up to its first yield.
		/// </summary>
		void Run (Coroutine c) {
			if (c.routine != null) {
				routines.Add (c);
				c.Step ();
			}
		}
	}

	/// <summary>
	/// A running coroutine and what it waits for: a frame, scaled or real seconds or a request.
	/// </summary>
	public class Coroutine {
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		object wait;
		int frame;
		double until;

		internal bool Ready {
			get {
				WWW www = wait as WWW;
				if (www != null) {
					www.Finish ();
					return true;
				}
				if (wait is WaitForSecondsRealtime) {
					return Engine.realtime >= until - 1e-6;
				}
				return wait is WaitForSeconds ? Engine.time >= until - 1e-6 : Engine.frameCount > frame;
			}
		}

		internal void Step () {
			try {
				// The routine may have stopped itself by deactivating its object.
				if (!routine.MoveNext ()) {
					done = true;
				}
			} catch (Exception e) {
				Engine.Report (e);
				done = true;
			}
			if (!done) {
				wait = routine.Current;
				frame = Engine.frameCount;
				WaitForSeconds w = wait as WaitForSeconds;
				WaitForSecondsRealtime r = wait as WaitForSecondsRealtime;
				until = w != null ? Engine.time + w.seconds : r != null ? Engine.realtime + r.seconds : 0;
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Seconds of unscaled time: the frames' own seconds, whatever Time.timeScale is.
	/// </summary>
	public class WaitForSecondsRealtime {
		internal float seconds;

		public WaitForSecondsRealtime (float time) {
			seconds = time;
		}
	}

	/// <summary>
	/// Position and rotation are the object's own, in world space.
	/// </summary>
	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent (value); }
		}

		internal void SetParent (Transform value) {
			if (parentTransform != null) {
				parentTransform.children.Remove (this);
			} else {
				Engine.roots.Remove (gameObject);
			}
			parentTransform = value;
			if (value != null) {
				value.children.Add (this);
			} else {
				Engine.roots.Add (gameObject);
			}
		}

		internal Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		/// <summary>
		/// A child path "a/b"; a leading "/" looks from the scene's root objects. Inactive objects
		/// are found too.
		/// </summary>
		public Transform Find (string path) {
			if (path.StartsWith ("/")) {
				GameObject go = Engine.Find (path, true);
				return go ? go.transform : null;
			}
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t ? t.children.Find (c => c.name == part) : null;
			}
			return t;
		}

		/// <summary>
		/// Degrees about the object's own axes.
		/// </summary>
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		public void LookAt (Vector3 worldPosition) {
			rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public Vector3 InverseTransformPoint (float x, float y, float z) {
			return Quaternion.Inverse (rotation) * (new Vector3 (x, y, z) - position);
		}
	}
}
