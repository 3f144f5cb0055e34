using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one game at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A new run of the game in the host, driven by the host's commands, with nothing saved yet.
/// </summary>
class Game
{
	readonly StringWriter output = new StringWriter ();
	readonly Host host;
	int read;

	public Game ()
	{
		PlayerPrefs.DeleteAll ();
		death.bound = death.coinboost = coinrotate.magnet = false;
		host = new Host (output);
	}

	/// <summary>A game past its Loading scene, in the Menu.</summary>
	public static Game Menu ()
	{
		var game = new Game ();
		game.Run ("wait 5");
		return game;
	}

	/// <summary>A run started from the Menu, with the player's horsecontroller on.</summary>
	public static Game Ride ()
	{
		Game game = Menu ();
		game.Run ("click MenuManager.Play", "wait 0.5");
		return game;
	}

	/// <summary>Runs the commands and returns what was printed since the last call.</summary>
	public string Run (params string[] lines)
	{
		foreach (string line in lines)
			host.Run (line);
		string text = output.ToString ().Substring (read);
		read += text.Length;
		return text;
	}

	public static GameObject Find (string name) => Host.Find (name);

	public static bool Active (string name) => Find (name).activeSelf;

	public static int Count (string name) => Engine.objects.Count (o => o.name == name);

	public static int Prefs (string key) => PlayerPrefs.GetInt (key);
}
