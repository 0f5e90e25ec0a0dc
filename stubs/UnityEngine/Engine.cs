// Stand-in for the Unity engine's player loop and static services (time, scene loading, player
// prefs, random numbers, log, device input). Engine is the stand-in's own driver: the example and
// the tests load a scene with it and run frames, 60 a second.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static int pendingLevel = -1;
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();

		// The current scene's objects go and scene `level` is built and started; statics and
		// Time.timeScale stay.
		public static void Load (int level)
		{
			objects.Clear ();
			invokes.Clear ();
			Physics.contacts.Clear ();
			pendingLevel = -1;
			Application.loadedLevel = level;
			Scenes.Build (level);
			Lifecycle ();
		}

		// Awake for every behaviour, then Start for the enabled ones, again while these activate more.
		static void Lifecycle ()
		{
			bool again = true;
			while (again) {
				again = false;
				foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
					if (!b.awoken) {
						b.awoken = again = true;
						Send (b, "Awake");
					}
				}
				foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
					if (!b.started && b.enabled) {
						b.started = again = true;
						Send (b, "Start");
					}
				}
			}
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds * 60); i++) {
				Frame ();
			}
		}

		public static void Frame ()
		{
			Time.frameCount++;
			Time.now += Time.deltaTime;
			Lifecycle ();
			if (Time.deltaTime > 0) {
				Physics.Step ();
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) {
					Send (b, "Update");
				}
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour> ()) {
				foreach (Coroutine c in b.coroutines.ToArray ()) {
					if (c.due) {
						c.Step ();
					}
				}
				b.coroutines.RemoveAll (c => c.done);
			}
			foreach (Invocation i in invokes.ToArray ()) {
				if (Time.now >= i.due - 1e-6 && invokes.Remove (i)) {
					Send (i.target, i.method);
				}
			}
			if (pendingLevel >= 0) {
				Load (pendingLevel);
			}
		}

		// The components of type T on the scene's objects that are active in the hierarchy, in creation order.
		internal static List<T> Active<T> ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		// Calls a message method by name, private ones included; an exception is logged, as the engine does.
		internal static void Send (MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo m;
			if (!messages.TryGetValue ((b.GetType (), name), out m)) {
				Type[] types = args.Select (a => a.GetType ()).ToArray ();
				m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
				messages [(b.GetType (), name)] = m;
			}
			try {
				m?.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Debug.Log ("Exception in " + b.GetType ().Name + "." + name + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		// Any object of the scene by name, hidden ones included (the example's and the tests' look-up).
		public static GameObject Object (string name)
		{
			return objects.Find (o => o.name == name);
		}

		public static IEnumerable<GameObject> Roots ()
		{
			return objects.Where (o => o.transform.parent == null).ToList ();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static int frameCount;
		internal static double now;

		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static bool quitRequested;

		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit ()
		{
			quitRequested = true;
		}
	}

	// Kept in memory; Open makes a file keep them across runs.
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		static string file;

		public static void Open (string path)
		{
			file = path;
			values.Clear ();
			if (File.Exists (path)) {
				foreach (string line in File.ReadAllLines (path)) {
					string[] parts = line.Split (' ');
					values [parts [0]] = int.Parse (parts [1]);
				}
			}
		}

		public static string Show ()
		{
			return string.Join ("\n", values.Select (v => v.Key + " " + v.Value));
		}

		public static bool HasKey (string key)
		{
			return values.ContainsKey (key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			int value;
			return values.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
			if (file != null) {
				File.WriteAllText (file, Show () + "\n");
			}
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Input
	{
		// The device tilt; the example's "tilt" command sets x.
		public static Vector3 acceleration;
	}
}
