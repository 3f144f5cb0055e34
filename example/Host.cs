/*
 * Drives the game from text commands. The constructor sets the invariant culture, sends console
 * output to the given writer, resets the engine, attaches Scenes.Build to scene loading and loads
 * Loading. Run splits a line into words and picks a case by the first word and the word count.
 * Most cases set input or call a script, then advance time through Engine.Frame. Argument and
 * format errors become "error:" lines. Find resolves object names for several commands, and Show,
 * Describe, Vector and Number format the state that is printed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the scenes that Scenes builds, starting at Loading, runs frames of
/// 1/60 s and turns commands (see README) into key presses, swipes, button clicks and contacts.
/// What the game and the host print goes to the given writer.
/// </summary>
public class Host
{
	public Host (TextWriter output)
	{
		// The invariant culture makes float.Parse in commands and the printed numbers use "." on
		// any machine; under a comma-decimal locale "wait 0.5" would otherwise fail.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Console.SetOut (output);
		// Reset comes first so that a new Host starts with no objects, frame zero and timeScale 1.
		Engine.Reset ();
		SceneManager.sceneLoaded += Scenes.Build;
		SceneManager.LoadScene ("Loading");
	}

	/// <summary>Runs one command; false once the game has quit or the command was quit.</summary>
	public bool Run (string line)
	{
		// RemoveEmptyEntries lets runs of spaces separate words, and a blank line gives no words,
		// which the "" case ignores.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "":
				break;
			// Seconds times 60, rounded to even: "wait 0.5" runs 30 frames, "wait 0.01" runs 1
			// (0.6), and "wait 0.0083" runs none (0.498); a negative time runs none. The loop
			// stops early once the game quits.
			case "wait" when words.Length == 2:
				for (int frames = (int)Math.Round (float.Parse (words [1]) * 60); frames > 0 && !Engine.quit; frames--)
					Engine.Frame ();
				break;
			case "key" when words.Length == 2:
				// An unknown key name makes Enum.Parse throw ArgumentException, which is caught
				// below; Frame clears pressed at its end, so the key is held for this one frame
				// only.
				Input.pressed = Enum.Parse<KeyCode> (words [1]);
				Engine.Frame ();
				break;
			case "swipe" when words.Length == 5:
				Swipe (words.Skip (1).Select (float.Parse).ToArray ());
				break;
			case "click" when words.Length == 2 || words.Length == 3:
				Click (words [1], words.Length == 3 ? words [2] : null);
				break;
			case "hit" when words.Length == 3:
				Contact (words [1], words [2], true);
				break;
			case "bump" when words.Length == 3:
				Contact (words [1], words [2], false);
				break;
			case "scene" when words.Length == 2:
				// Unknown names are rejected here so they become an error line rather than
				// reaching SceneManager.
				if (!Scenes.names.Contains (words [1]))
					throw new ArgumentException ("no scene named " + words [1]);
				SceneManager.LoadScene (words [1]);
				break;
			case "show" when words.Length <= 2:
				Show (words.Length == 2 ? words [1] : null);
				break;
			case "prefs" when words.Length == 1:
				foreach (var pair in PlayerPrefs.values)
					Console.WriteLine (pair.Key + "=" + pair.Value);
				break;
			case "quit" when words.Length == 1:
				return false;
			default:
				throw new ArgumentException ("unknown command: " + line);
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException) {
			Console.WriteLine ("error: " + e.Message);
		}
		// A command that succeeded still returns false if it made the game quit.
		return !Engine.quit;
	}

	/// <summary>The first loaded object of that name.</summary>
	public static GameObject Find (string name) =>
		Engine.objects.FirstOrDefault (o => o.name == name) ?? throw new ArgumentException ("no object named " + name);

	// A touch begins at the first point and ends at the second 0.1 s later.
	static void Swipe (float[] points)
	{
		// Seven frames at t = 0, 1/6 … 1, with the point moving linearly; "swipe 0 0 60 0" visits
		// x 0, 10 … 60, as Began, five Moved, then Ended.
		for (int frame = 0; frame <= 6 && !Engine.quit; frame++) {
			float t = frame / 6f;
			var position = new Vector2 (points [0] + (points [2] - points [0]) * t, points [1] + (points [3] - points [1]) * t);
			var phase = frame == 0 ? TouchPhase.Began : frame == 6 ? TouchPhase.Ended : TouchPhase.Moved;
			Input.touches = new [] { new Touch { position = position, phase = phase } };
			Engine.Frame ();
		}
	}

	// As a UI button or an animation event: a public method of the scene's script, then a frame.
	static void Click (string target, string argument)
	{
		string[] parts = target.Split ('.');
		if (parts.Length != 2)
			throw new ArgumentException ("click takes Type.method");
		// Scripts are matched by class name without namespace, in object creation order, so the
		// first object holding that script wins.
		MonoBehaviour script = Engine.objects.SelectMany (o => o.GetComponents<MonoBehaviour> ())
			.FirstOrDefault (s => s.GetType ().Name == parts [0]) ?? throw new ArgumentException ("no script " + parts [0] + " in this scene");
		// Overloads are told apart only by parameter count: none without an argument, one with.
		MethodInfo method = script.GetType ().GetMethods ()
			.FirstOrDefault (m => m.Name == parts [1] && m.GetParameters ().Length == (argument == null ? 0 : 1))
			?? throw new ArgumentException ("no method " + target + (argument == null ? "()" : "(ARG)"));
		Engine.Call (script, method, method.GetParameters ().Select (p => Argument (p.ParameterType, argument)).ToArray ());
		Engine.Frame ();
	}

	/// <summary>
	/// The single argument is parsed for int, float or string parameters; for any other type it
	/// names an object, whose first component assignable to that type is passed.
	/// </summary>
	static object Argument (Type type, string argument)
	{
		if (type == typeof (int))
			return int.Parse (argument);
		if (type == typeof (float))
			return float.Parse (argument);
		if (type == typeof (string))
			return argument;
		return Find (argument).GetComponents<Component> ().FirstOrDefault (type.IsInstanceOfType)
			?? throw new ArgumentException (argument + " has no " + type.Name);
	}

	// A new object named and tagged tag touches the target: a trigger, or else a collision.
	static void Contact (string target, string tag, bool trigger)
	{
		GameObject obj = Find (target);
		// The new object carries the given word as both name and tag, so a script that checks
		// either one recognises it.
		var other = new GameObject (tag) { tag = tag };
		var collider = other.AddComponent<Collider> ();
		other.AddComponent<MeshRenderer> ();
		// A trigger receives the new Collider, and a collision receives a Collision that wraps the
		// new object.
		obj.SendMessage (trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? collider : new Collision (other));
		Engine.Frame ();
	}

	static void Show (string name)
	{
		if (name == null) {
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name);
			Console.WriteLine ("timeScale=" + Number (Time.timeScale) + " volume=" + Number (AudioListener.volume) + " skybox=" + RenderSettings.skybox?.name);
			foreach (string label in GUI.labels)
				Console.WriteLine ("label " + label);
			return;
		}
		// Find is called only for its exception, so an unknown name gives an error line; then
		// every object of that name is described, not just the first.
		Find (name);
		foreach (GameObject obj in Engine.objects.Where (o => o.name == name))
			Console.WriteLine (Describe (obj));
	}

	static string Describe (GameObject obj)
	{
		var line = new StringBuilder ($"{obj.name}: active={obj.activeSelf} pos={Vector (obj.transform.position)} rot={Vector (obj.transform.eulerAngles)}");
		// Cases are tried in order, so the general MonoBehaviour case only catches scripts that no
		// earlier case matched; unmatched components add nothing.
		foreach (Component component in obj.GetComponents<Component> ())
			line.Append (component switch {
				Text text => $" text=\"{text.text}\"",
				Image image => $" fill={Number (image.fillAmount)} sprite={image.sprite?.name}",
				Slider slider => $" slider={Number (slider.value)}",
				Button button => $" interactable={button.interactable}",
				Animator animator => " animator[" + string.Join (" ", animator.bools.Select (b => b.Key + "=" + b.Value)) + "]",
				AudioSource audio => $" audio[enabled={audio.enabled} playing={audio.isPlaying} oneshot={audio.lastOneShot?.name}]",
				Renderer renderer => $" renderer[enabled={renderer.enabled} texture={renderer.material.mainTexture?.name}]",
				MonoBehaviour script => $" {script.GetType ().Name}.enabled={script.enabled}",
				_ => ""
			});
		return line.ToString ();
	}

	static string Vector (Vector3 v) => $"({Number (v.x)}, {Number (v.y)}, {Number (v.z)})";

	/// <summary>
	/// Rounds to three places; adding 0.0 turns a rounded negative zero into 0, so -0.0001 prints
	/// "0" and not "-0", and 2.0 prints "2".
	/// </summary>
	static string Number (float value) => (Math.Round (value, 3) + 0.0).ToString ("0.###");
}
