// Stand-in for the Unity engine's player loop, which cannot run here: it sends the scripts their
// messages (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDestroy), runs their
// Invokes and coroutines in scaled time, and destroys objects and loads scenes at the end of a frame.
// Frame, Prefab and Reset are for the host that plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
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
			public float repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
			public int frame;
		}

		// The loaded scene's objects, in the order they were made.
		public static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<(GameObject obj, double due)> destroys = new List<(GameObject, double)> ();
		static readonly List<Component> scripts = new List<Component> ();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo> ();
		// While a scene is built its objects get no messages; Awake and OnEnable follow once it is whole.
		internal static bool loading;
		public static bool quit;

		public static void Frame ()
		{
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.now += Time.deltaTime;
			foreach (var script in scripts.ToArray ())
				if (script.live && !script.started && !script.destroyed) {
					script.started = true;
					Send (script, "Start");
				}
			Phase ("FixedUpdate");
			Phase ("Update");
			foreach (var call in invokes.ToArray ())
				if (call.target.destroyed)
					invokes.Remove (call);
				else if (call.due <= Time.now + 1e-6) {
					if (call.repeat > 0)
						call.due += call.repeat;
					else
						invokes.Remove (call);
					Send (call.target, call.method);
				}
			foreach (var routine in routines.ToArray ())
				if (routine.due <= Time.now + 1e-6 && routine.frame < Time.frameCount) {
					routines.Remove (routine);
					Step (routine);
				}
			Phase ("LateUpdate");
			GUI.labels.Clear ();
			Phase ("OnGUI");
			Input.pressed = KeyCode.None;
			Input.touches = new Touch[0];
			foreach (var (obj, due) in destroys.ToArray ())
				if (due <= Time.now + 1e-6) {
					destroys.Remove ((obj, due));
					Kill (obj);
				}
			if (SceneManager.pending != null)
				SceneManager.LoadScene (SceneManager.pending);
		}

		static void Phase (string message)
		{
			foreach (var script in scripts.ToArray ())
				if (script.live && script.started && !script.destroyed)
					Send (script, message);
		}

		// Runs a coroutine up to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
		internal static void Step (Routine routine)
		{
			if (routine.owner.destroyed || !routine.owner.gameObject.activeInHierarchy)
				return;
			try {
				if (!routine.steps.MoveNext ())
					return;
			} catch (Exception e) {
				Console.WriteLine (e);
				return;
			}
			routine.due = Time.now + (routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
			routine.frame = Time.frameCount;
			routines.Add (routine);
		}

		// Awake and OnEnable as the component's object and its enabled switch now allow.
		internal static void Refresh (Component component)
		{
			if (loading || component.destroyed || component.gameObject.asset)
				return;
			bool active = component.gameObject.activeInHierarchy;
			if (active && !component.awoken) {
				component.awoken = true;
				Send (component, "Awake");
			}
			bool live = active && component.on;
			if (live && !component.live)
				Send (component, "OnEnable");
			component.live = live;
		}

		internal static void Refresh (GameObject obj)
		{
			foreach (var component in obj.components.ToArray ())
				Refresh (component);
			foreach (var child in obj.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		// A copy of the object, its children and each component's field values.
		internal static GameObject Clone (GameObject original, Transform parent)
		{
			var clone = new GameObject (parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, active = original.active };
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localRotation = original.transform.localRotation;
			foreach (var component in original.components.Skip (1)) {
				var copy = (Component)component.Copy ();
				copy.gameObject = clone;
				copy.awoken = copy.started = copy.live = false;
				clone.components.Add (copy);
				Register (copy);
			}
			foreach (var child in original.transform.children)
				Clone (child.gameObject, clone.transform);
			return clone;
		}

		internal static void Destroy (GameObject obj, float t) => destroys.Add ((obj, Time.now + t));

		internal static void Kill (GameObject obj)
		{
			if (obj.destroyed)
				return;
			foreach (var child in obj.transform.children.ToArray ())
				Kill (child.gameObject);
			foreach (var component in obj.components) {
				if (component.awoken)
					Send (component, "OnDestroy");
				component.destroyed = true;
				scripts.Remove (component);
			}
			obj.destroyed = true;
			obj.transform.parent = null;
			objects.Remove (obj);
		}

		internal static void Register (Component component)
		{
			if (component is MonoBehaviour)
				scripts.Add (component);
		}

		// Sends a message: calls the component's method of that name, public or not, if it has one.
		internal static object Send (Component component, string message, params object[] args)
		{
			var key = (component.GetType (), message, args.Length);
			if (!methods.TryGetValue (key, out var method)) {
				for (var type = key.Item1; type != null && method == null; type = type.BaseType)
					method = type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == message && m.GetParameters ().Length == args.Length);
				methods [key] = method;
			}
			return method == null ? null : Call (component, method, args);
		}

		// An exception in a script is printed with its stack, and the frame goes on.
		public static object Call (object target, MethodInfo method, params object[] args)
		{
			try {
				return method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
				return null;
			}
		}

		// A prefab: an object outside the scene, whose scripts run only in its clones.
		public static GameObject Prefab (string name)
		{
			var prefab = new GameObject (name) { asset = true };
			objects.Remove (prefab);
			return prefab;
		}

		// A fresh start, as a new run of the game.
		public static void Reset ()
		{
			foreach (var obj in objects.ToArray ())
				Kill (obj);
			invokes.Clear ();
			routines.Clear ();
			destroys.Clear ();
			quit = false;
			Time.now = Time.frameCount = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			RenderSettings.skybox = null;
			GUI.labels.Clear ();
			SceneManager.Reset ();
			admob.Admob.instance = null;
			Advertisements.Advertisement.isInitialized = false;
		}
	}
}
