// Stand-in for the Unity engine, the host program that loads the game's scripts. It holds only the
// members that the scripts and the example call, and the little that the engine does itself so that
// the scripts run: the scene's objects and their messages, the frames, coroutines and scene loads.
// Nothing is drawn; what the engine would show or do on the phone is written to standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660, 661
	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject go in GameObject.scene)
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}

		// Takes the object and everything under it in the transform hierarchy out of the scene.
		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			if (go.destroyed)
				return;
			foreach (GameObject child in GameObject.scene.ToArray())
				if (child.transform.parent == go.transform)
					Destroy(child);
			if (go.activeSelf)
				go.Send("OnDisable");
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			GameObject.scene.Remove(go);
		}

		public static void DontDestroyOnLoad (Object obj) {
			((GameObject)obj).kept = true;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject (string name = "New Game Object") {
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			scene.Add(this);
		}

		public void SetActive (bool value) {
			if (value == activeSelf)
				return;
			activeSelf = value;
			if (value)
				foreach (Component c in components.ToArray())
					Wake(c);
			else
				Send("OnDisable");
		}

		// Awake comes once, when the object is first active; OnEnable each time it becomes active.
		void Wake (Component c) {
			if (!c.awake) {
				c.awake = true;
				c.Call("Awake");
			}
			c.Call("OnEnable");
		}

		public T AddComponent<T> () where T : Component {
			T c = (T)Activator.CreateInstance(typeof(T), true);
			c.gameObject = this;
			components.Add(c);
			if (activeSelf)
				Wake(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		// Calls the method, private ones too, on each component of the object.
		public void SendMessage (string method, object value) {
			Send(method, value);
		}

		internal void Send (string method, params object[] args) {
			foreach (Component c in components.ToArray())
				c.Call(method, args);
		}

		// Sends a message to every active object in the scene; Start goes once to each component.
		internal static void Broadcast (string method, params object[] args) {
			foreach (GameObject go in scene.ToArray()) {
				if (go.destroyed || !go.activeSelf)
					continue;
				foreach (Component c in go.components.ToArray()) {
					if (method == "Start") {
						if (c.started)
							continue;
						c.started = true;
					}
					c.Call(method, args);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awake, started;

		public string tag {
			get { return gameObject.tag; }
		}

		internal void Call (string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 eulerAngles;
	}

	public class Collider : Component {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class MonoBehaviour : Component {
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float due;
		}
		static List<Routine> routines = new List<Routine>();

		public void StartCoroutine (IEnumerator steps) {
			Routine r = new Routine();
			r.owner = this;
			r.steps = steps;
			Step(r);
		}

		static void Step (Routine r) {
			routines.Remove(r);
			if (!r.steps.MoveNext())
				return;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(r);
		}

		// A coroutine stops with its object.
		internal static void RunRoutines () {
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.activeSelf)
					routines.Remove(r);
				else if (r.due <= Time.time && routines.Contains(r))
					Step(r);
			}
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time;
		public static float timeScale = 1;
		const double Frame = 0.02;
		static double clock;

		// Stand-in: runs the engine's frames for the given seconds, one frame at the least.
		public static void Run (float seconds) {
			int frames = Math.Max(1, (int)Math.Round(seconds / Frame));
			for (int i = 0; i < frames; i++) {
				clock += Frame * timeScale;
				time = (float)clock;
				GameObject.Broadcast("Start");
				GameObject.Broadcast("FixedUpdate");
				GameObject.Broadcast("Update");
				MonoBehaviour.RunRoutines();
			}
		}
	}

	public static class Application {
		public static string loadedLevelName = "";
		static List<string> levels = new List<string>();
		static List<Action> builders = new List<Action>();

		// Stand-in: adds a scene to the build with what builds its objects, which Unity's scene file holds.
		public static void AddLevel (string name, Action build) {
			levels.Add(name);
			builders.Add(build);
		}

		public static bool CanStreamedLevelBeLoaded (string name) {
			return levels.Contains(name);
		}

		public static void LoadLevel (string name) {
			int index = levels.IndexOf(name);
			if (index < 0) {
				Debug.Log("Error: level '" + name + "' is not in the build");
				return;
			}
			foreach (GameObject go in GameObject.scene.ToArray())
				if (!go.kept)
					Object.Destroy(go);
			loadedLevelName = name;
			builders[index]();
			GameObject.Broadcast("OnLevelWasLoaded", index);
		}

		public static void OpenURL (string url) {
			Debug.Log("Opens " + url);
		}

		public static void Quit () {
			GameObject.Broadcast("OnApplicationQuit");
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Set(key, value);
		}

		public static string GetString (string key) {
			object value;
			prefs.TryGetValue(key, out value);
			return value as string ?? "";
		}

		public static void SetString (string key, string value) {
			Set(key, value);
		}

		static void Set (string key, object value) {
			prefs[key] = value;
			Debug.Log("PlayerPrefs " + key + " = " + value);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Handheld {
		public static void Vibrate () {
			Debug.Log("The phone vibrates");
		}
	}
}
