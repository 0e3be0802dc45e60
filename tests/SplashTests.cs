using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void SplashLoadsTheGameAndItsMainMenu()
	{
		Game.Launch();

		Assert.Equal("game", Application.loadedLevelName);
		Assert.Equal(new[] { "Start Game", "Play Arcade", "Play Challenge", "Stats", "Help", "Options", "Credits", "Quit Game" }, Game.Drawn("Button"));
		Assert.Contains("Build #3", Game.Drawn("Label"));
	}
}
