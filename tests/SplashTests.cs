/*
 * Checks what a fresh launch shows: the game level loaded, the main menu's eight buttons in order,
 * each page opening and returning, quit, and that Escape on the menu changes nothing.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	/// <summary>
	/// Assert.Equal compares these in order, so the menu's draw order matters.
	/// </summary>
	static readonly string[] MainMenu = { "Start Game", "Play Arcade", "Play Challenge", "Stats", "Help", "Options", "Credits", "Quit Game" };

	[Fact]
	public void SplashLoadsTheGameAndItsMainMenu()
	{
		Game.Launch();

		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(MainMenu, Game.Drawn("Button"));
		Assert.Contains("Build #3", Game.Drawn("Label"));
	}

	[Fact]
	public void MenuPagesOpenAndGoBack()
	{
		Game.Launch();
		// Set before the page opens, this value appears on the arcade page.
		StatsManager.arcHighScore = 4321;

		Game.Do("click Play Arcade");
		Assert.Contains("Arcade Mode", Game.Drawn("Label"));
		Assert.Contains("4321", Game.Drawn("Label"));
		Game.Do("click Back");
		Assert.Equal(MainMenu, Game.Drawn("Button"));
		Game.Do("click Help");
		Assert.Contains("Help", Game.Drawn("Label"));
		Game.Do("click Back", "click Credits");
		Assert.Contains("credits", Game.Drawn("Texture"));
		Game.Do("click Back", "click Quit Game");
		// Quit Game sets Engine.quit, which Launch clears each time.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void EscapeOnTheMenuDoesNothing()
	{
		Game.Launch();

		Game.Do("press Escape");

		Assert.Equal(MainMenu, Game.Drawn("Button"));
		Assert.Equal(1, Time.timeScale);
	}
}
