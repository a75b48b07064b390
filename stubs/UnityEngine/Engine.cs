// Stand-in for the Unity 4 engine: the host's side that Unity itself plays (the frame loop that calls
// the scripts, scenes, time, the screen) and the lines that stand for what a player sees or hears.
using System;
using System.Collections.Generic;
using System.Linq;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour script;
			public string method;
			public float time;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static string levelToLoad;
		static int frames;

		/// <summary>The lines printed so far: levels loaded, clips and sounds started, URLs opened, quitting.</summary>
		public static readonly List<string> output = new List<string>();

		internal static void Print(string line)
		{
			output.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Runs one frame as Unity's loop does.</summary>
		public static void Frame()
		{
			Time.time = ++frames * Time.deltaTime;
			foreach (MonoBehaviour script in Scripts().Where(script => !script.started))
			{
				script.started = true;
				script.Call("Start");
			}
			foreach (string method in new[] { "FixedUpdate", "Update", "OnGUI" })
			{
				if (method == "OnGUI") GUI.labels.Clear();
				foreach (MonoBehaviour script in Scripts().Where(script => script.started)) script.Call(method);
			}
			foreach (Pending due in invokes.Where(pending => pending.time <= Time.time).OrderBy(pending => pending.time).ToList())
			{
				invokes.Remove(due);
				due.script.Call(due.method);
			}
			foreach (GameObject gameObject in destroying.ToList()) Remove(gameObject);
			destroying.Clear();
			if (levelToLoad != null)
			{
				foreach (GameObject gameObject in scene.Where(gameObject => !gameObject.keep).ToList()) Remove(gameObject);
				if (!Application.levels.Contains(levelToLoad)) Application.levels.Add(levelToLoad);
				Application.loadedLevelName = levelToLoad;
				Application.loadedLevel = Application.levels.IndexOf(levelToLoad);
				levelToLoad = null;
				Print("load " + Application.loadedLevelName);
			}
			Input.EndFrame();
		}

		public static void Run(float seconds)
		{
			for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++) Frame();
		}

		/// <summary>A finger on the object's place: a touch that begins, then ends, a frame each.</summary>
		public static void Tap(GameObject target)
		{
			Vector2 point = new Vector2(target.transform.position.x, target.transform.position.y);
			Input.AddTouch(new Touch { phase = TouchPhase.Began, position = point });
			Frame();
			Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = point });
			Frame();
		}

		/// <summary>Starts afresh, as a new run of the game: no objects, no time, no level, no input.</summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in scene.ToList()) Remove(gameObject);
			destroying.Clear();
			levelToLoad = null;
			frames = 0;
			Time.time = 0;
			output.Clear();
			GUI.labels.Clear();
			Application.levels.Clear();
			Application.loadedLevelName = "";
			AudioListener.volume = 1f;
			Screen.width = 800;
			Input.EndFrame();
			Input.ReleaseKeys();
		}

		static void Remove(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (Component component in gameObject.components) component.destroyed = true;
			scene.Remove(gameObject);
			invokes.RemoveAll(pending => pending.script.destroyed);
		}

		static List<MonoBehaviour> Scripts()
		{
			return scene.SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		/// <summary>Set by the host.</summary>
		public static int width = 800;
		public static int sleepTimeout;
	}

	public static class Application
	{
		internal static readonly List<string> levels = new List<string>();

		public static string loadedLevelName { get; internal set; } = "";
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		/// <summary>Levels are numbered in the order they were first loaded.</summary>
		public static void LoadLevel(int index) { Engine.levelToLoad = levels[index]; }

		public static void OpenURL(string url) { Engine.Print("url " + url); }

		public static void Quit() { Engine.Print("quit"); }
	}
}
