// Stand-in for the Unity engine, which is not rebuilt here: only the members that src/ and the example call,
// with a simulated clock (Engine.PlayFrames) in place of the engine's frames.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		/// <summary>
		/// Takes effect at once and calls only OnDisable, unlike Unity, which also calls OnDestroy
		/// and finishes destruction after the current frame; here a component argument throws on
		/// the cast, whereas Unity destroys just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			foreach (MonoBehaviour component in ((GameObject)obj).components) {
				component.Call ("OnDisable");
				Engine.scene.Remove (component);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
		}
	}

	public class GameObject : Object {

		internal readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();

		public T AddComponent<T> () where T : MonoBehaviour, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			Engine.scene.Add (component);
			component.Call ("Awake");
			if (Engine.scene.Contains (component)) {
				component.Call ("OnEnable");
			}
			return component;
		}
	}

	public class MonoBehaviour : Object {

		internal bool started;

		public GameObject gameObject { get; internal set; }

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((Engine.time + time, this, methodName));
		}

		public static void print (object message) {
			Debug.Log (message);
		}

		internal void Call (string methodName) {
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, null);
		}
	}

	// The host's part: plays frames on a simulated clock, with no real waiting.
	public static class Engine {

		internal static readonly List<MonoBehaviour> scene = new List<MonoBehaviour> ();
		internal static readonly List<(float time, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal static float time;

		public static void PlayFrames (float seconds) {
			float end = time + seconds;
			foreach (MonoBehaviour behaviour in scene.ToArray ()) {
				if (!behaviour.started && scene.Contains (behaviour)) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			}
			while (invokes.Count > 0) {
				var next = invokes.OrderBy (invoke => invoke.time).First ();
				if (next.time > end) {
					break;
				}
				invokes.Remove (next);
				time = next.time;
				if (scene.Contains (next.target)) {
					next.target.Call (next.methodName);
				}
			}
			time = end;
		}
	}

	public static class Debug {

		public static void Log (object message) {
			System.Console.WriteLine (message);
		}
	}

	public static class PlayerPrefs {

		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) {
			return ints.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Application {

		public static string loadedLevelName;
		public static int loadedLevel;

		/// <summary>
		/// Only logs and sets loadedLevel; unlike Unity, no scene is loaded and no object is
		/// destroyed.
		/// </summary>
		public static void LoadLevel (int index) {
			Debug.Log ("LoadLevel: " + index);
			loadedLevel = index;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {

		public string text;
	}
}
