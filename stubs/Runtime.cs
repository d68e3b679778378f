// Stand-in for the game engine (no registry serves it): time, saved values, input, the screen, the
// application and the web request that src/ calls. The host sets the input through Engine.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine {

	public static class Time {
		/// <summary>
		/// The frame's seconds times timeScale.
		/// </summary>
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>
	/// Whole numbers kept under a key for the run; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs {
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key) {
			int value;
			return values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input {
		internal static HashSet<string> held = new HashSet<string> (), down = new HashSet<string> (), up = new HashSet<string> ();
		internal static List<Touch> touches = new List<Touch> ();

		public static bool GetKey (string name) {
			return held.Contains (name);
		}

		/// <summary>
		/// True only in the frame the key went down.
		/// </summary>
		public static bool GetKeyDown (string name) {
			return down.Contains (name);
		}

		public static bool GetKeyUp (string name) {
			return up.Contains (name);
		}

		public static int touchCount {
			get { return touches.Count; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Application {
		/// <summary>
		/// The load happens at the end of the frame; the lines after this call still run.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.pendingScene = name;
		}

		public static void OpenURL (string url) {
			Engine.Print ("URL opened: " + url);
		}

		public static void Quit () {
			Engine.quit = true;
			Engine.Print ("quit");
		}
	}

	/// <summary>
	/// A real HTTP GET through the proxy that http_proxy names, if any. error is null on success
	/// and says why otherwise.
	/// </summary>
	public class WWW {
		readonly Task<string> request;

		public WWW (string url) {
			request = Get (url);
		}

		static async Task<string> Get (string url) {
			string proxy = Environment.GetEnvironmentVariable ("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty (proxy) };
			if (handler.UseProxy) {
				handler.Proxy = new WebProxy (proxy);
			}
			try {
				using (HttpClient client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (10) }) {
					HttpResponseMessage response = await client.GetAsync (url);
					return response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				return e.Message;
			}
		}

		public string error {
			get { return request.IsCompleted ? request.Result : null; }
		}

		/// <summary>
		/// The frame that resumes a coroutine waiting on this request waits for its answer.
		/// </summary>
		internal void Finish () {
			request.Wait ();
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Application.LoadLevel (sceneName);
		}
	}
}
