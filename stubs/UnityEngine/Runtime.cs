// Stand-in for the Unity engine's runtime services, which cannot run here: time, saved preferences
// (in memory for the run), input fed by the host for one frame, the application, the screen, the
// log and scene loading. A scene is built by whoever handles SceneManager.sceneLoaded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;

		public static float time => (float)now;
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime => 1 / 60f;
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get; internal set; }
	}

	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> (StringComparer.Ordinal);

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out var v) && v is int i ? i : defaultValue;

		public static void SetInt (string key, int value) => values [key] = value;

		public static string GetString (string key, string defaultValue = "") => values.TryGetValue (key, out var v) && v is string s ? s : defaultValue;

		public static void SetString (string key, string value) => values [key] = value;

		public static bool HasKey (string key) => values.ContainsKey (key);

		public static void Save ()
		{
		}

		public static void DeleteAll () => values.Clear ();
	}

	public enum KeyCode
	{
		None, LeftArrow, RightArrow, UpArrow, DownArrow, Escape, A, B, F
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// What the host holds down for the next frame.
	public static class Input
	{
		public static KeyCode pressed;
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static bool GetKeyDown (KeyCode key) => key == pressed;

		public static Touch GetTouch (int index) => touches [index];
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		[Obsolete ("Use SceneManager.GetActiveScene")]
		public static int loadedLevel => SceneManagement.SceneManager.levels.IndexOf (SceneManagement.SceneManager.GetActiveScene ().name);

		[Obsolete ("Use SceneManager.LoadScene")]
		public static void LoadLevel (int index) => SceneManagement.SceneManager.LoadSceneAsync (SceneManagement.SceneManager.levels [index]);

		public static void OpenURL (string url) => Console.WriteLine ("open URL " + url);

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Engine.quit = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
		public static int sleepTimeout { get; set; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static string active;
		internal static string pending;
		// The scenes in the order they were first loaded, for Application.loadedLevel.
		internal static readonly List<string> levels = new List<string> ();

		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () => new Scene { name = active };

		// Loads at the end of the frame.
		public static void LoadSceneAsync (string sceneName) => pending = sceneName;

		// Destroys the current scene's objects and has the named scene built; its objects then awake.
		public static void LoadScene (string sceneName)
		{
			pending = null;
			foreach (var obj in Engine.objects.ToArray ())
				Engine.Kill (obj);
			active = sceneName;
			if (!levels.Contains (sceneName))
				levels.Add (sceneName);
			Engine.loading = true;
			try {
				sceneLoaded?.Invoke (GetActiveScene ());
			} finally {
				Engine.loading = false;
			}
			foreach (var obj in Engine.objects.ToArray ())
				Engine.Refresh (obj);
		}

		internal static void Reset ()
		{
			active = pending = null;
			sceneLoaded = null;
		}
	}
}
