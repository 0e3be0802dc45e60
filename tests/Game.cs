using System.IO;
using System.Linq;
using System.Reflection;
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

	/// <summary>A new launch: no stored stats, the scripts' statics cleared, level 0, then on to the main menu.</summary>
	public static void Launch()
	{
		File.Delete(PlayerPrefs.path);
		Engine.quit = false;
		Engine.keys.Clear();
		Application.LoadLevel(0);
		foreach (FieldInfo field in typeof(Player).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			field.SetValue(null, null);
		Do("wait 5");
	}

	/// <summary>From the main menu into play: Start Game with its intro skipped, or a mode's page and its Start Game.</summary>
	public static void Play(string page = null)
	{
		if (page == null)
			Do("click Start Game", "press A");
		else
			Do("click " + page, "click Start Game");
	}

	/// <summary>Types the commands; one that the example can't carry out, such as a missing button, fails the test.</summary>
	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			StringWriter said = new StringWriter();
			Program.Do(command, said);
			Assert.Equal("", said.ToString());
		}
	}

	public static string[] Drawn(string kind)
	{
		return Engine.drawn.Where(d => d.kind == kind).Select(d => d.text).ToArray();
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static int Count(string name)
	{
		return Engine.Objects.Count(o => o.name == name);
	}
}
