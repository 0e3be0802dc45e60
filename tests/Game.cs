using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with its own PlayerPrefs file, and types its commands.</summary>
static class Game
{
	static Game()
	{
		Scenes.Register();
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "flying-game-tests-prefs.txt");
	}

	/// <summary>A new launch: no stored stats, level 0, then on to the main menu.</summary>
	public static void Launch()
	{
		File.Delete(PlayerPrefs.path);
		Engine.quit = false;
		Engine.keys.Clear();
		Application.LoadLevel(0);
		Do("wait 5");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Program.Do(command, TextWriter.Null);
	}

	public static string[] Drawn(string kind)
	{
		return Engine.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();
	}
}
