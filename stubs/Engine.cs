// Stand-in for the Unity engine: the frame loop and scenes that a host drives, with time, input,
// random numbers, settings (PlayerPrefs) and the application's scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>The engine's own part, driven by the host: scenes by name in build order, and frames.</summary>
	public static class Engine
	{
		internal class Routine : Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			int frame;
			float until;

			public bool Ready { get { return Time.frameCount > frame && Time.time >= until; } }

			public bool Step ()
			{
				if (!steps.MoveNext ())
					return false;
				frame = Time.frameCount;
				until = steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
				return true;
			}
		}

		/// <summary>The objects of the loaded scene, children included.</summary>
		public static List<GameObject> objects = new List<GameObject> ();
		/// <summary>The key that the host released for the coming frame.</summary>
		public static KeyCode released;
		public static bool quit;
		internal static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<(GameObject obj, float due)> destroys = new List<(GameObject, float)> ();
		internal static bool building, inFrame;
		internal static int pending = -1;
		internal static AsyncOperation loading;

		public static void AddScene (string name, Action build)
		{
			scenes.Add ((name, build));
		}

		/// <summary>Takes the object and its children out of the scene: a prefab, never updated.</summary>
		public static GameObject Prefab (GameObject obj)
		{
			foreach (Transform t in obj.transform.Walk ())
				objects.Remove (t.gameObject);
			return obj;
		}

		/// <summary>Starts the game as a new run: time, settings and the first scene loaded anew.</summary>
		public static void Boot (string scene)
		{
			Time.time = 0;
			Time.timeScale = 1;
			quit = false;
			PlayerPrefs.prefs = null;
			Application.LoadLevel (scene);
		}

		internal static void Load (int index)
		{
			objects = new List<GameObject> ();
			routines.Clear ();
			destroys.Clear ();
			pending = -1;
			loading = null;
			building = true;
			scenes [index].build ();
			building = false;
			Application.loadedLevel = index;
			foreach (MonoBehaviour b in Behaviours ())
				b.Call ("Awake");
			Starts ();
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Starts ()
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
		}

		/// <summary>One frame of dt real seconds: Start, Update, coroutines, destroys, then scene loads.</summary>
		public static void Frame (float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtime += dt;
			inFrame = true;
			Starts ();
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					b.Call ("Update");
			foreach (Routine r in routines.ToList ())
				if (!r.owner.gameObject.activeInHierarchy || r.Ready && !r.Step ())
					routines.Remove (r);
			foreach (var d in destroys.Where (d => d.due <= Time.time).ToList ()) {
				destroys.Remove (d);
				d.obj.transform.parent = null;
				foreach (Transform t in d.obj.transform.Walk ()) {
					t.gameObject.destroyed = true;
					objects.Remove (t.gameObject);
				}
			}
			released = KeyCode.None;
			inFrame = false;
			if (loading != null && --loading.frames == 0) {
				loading.isDone = true;
				pending = loading.level;
			}
			if (pending >= 0)
				Load (pending);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		internal static float realtime;
		internal static int frameCount;
	}

	/// <summary>A running coroutine, as StartCoroutine hands it out for StopCoroutine.</summary>
	public class Coroutine
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
		internal int level;
		/// <summary>The load ends after two frames' ends, so a loading screen shows for a frame.</summary>
		internal int frames = 2;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get { return Engine.scenes [loadedLevel].name; } }

		/// <summary>RUNNER_DATA, else the user's local data folder.</summary>
		public static string persistentDataPath {
			get {
				string path = Environment.GetEnvironmentVariable ("RUNNER_DATA") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "runner");
				Directory.CreateDirectory (path);
				return path;
			}
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Engine.scenes.FindIndex (s => s.name == name));
		}

		/// <summary>At once outside a frame, at the frame's end inside one.</summary>
		public static void LoadLevel (int index)
		{
			if (Engine.inFrame)
				Engine.pending = index;
			else
				Engine.Load (index);
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			return Engine.loading = new AsyncOperation { level = Engine.scenes.FindIndex (s => s.name == name) };
		}

		public static void Quit ()
		{
			PlayerPrefs.Save ();
			Engine.quit = true;
		}
	}

	/// <summary>Settings kept as KEY=VALUE lines in prefs.txt under Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> prefs;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> All {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath)) {
							int i = line.IndexOf ('=');
							prefs [line.Substring (0, i)] = line.Substring (i + 1);
						}
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return All.TryGetValue (key, out string v) && int.TryParse (v, out int n) ? n : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "")
		{
			return All.TryGetValue (key, out string v) ? v : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			All [key] = value.ToString ();
		}

		public static void Save ()
		{
			File.WriteAllLines (FilePath, All.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		/// <summary>Both ends included.</summary>
		public static float Range (float min, float max)
		{
			return min + (max - min) * (random.Next (int.MaxValue) / (float)(int.MaxValue - 1));
		}

		/// <summary>max excluded.</summary>
		public static int Range (int min, int max)
		{
			return max > min ? random.Next (min, max) : min;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>True in the frame in which the host released the key.</summary>
		public static bool GetKeyUp (KeyCode key)
		{
			return key == Engine.released && key != KeyCode.None;
		}
	}
}
