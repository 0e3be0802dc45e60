/*
 * Drives the options page, the stats page and the music by clicking through the menus, then checks
 * the managers' fields and the stored PlayerPrefs after each step. Every test begins with
 * Game.Launch, which deletes the prefs file and clears every static. So settings and stats always
 * start empty. ClickOn aims at sliders and toggles by the rectangles drawn in the last frame,
 * because they have no caption to click by name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>Clicks a point of the nth control of that kind drawn last frame, a fraction of its width along.</summary>
	static void ClickOn(string kind, int n, float along)
	{
		// n counts from zero among the controls of that kind, in the order they were drawn, so 1
		// is the second one. ElementAt throws if fewer were drawn.
		Rect r = Engine.drawn.Where(d => d.kind == kind).ElementAt(n).rect;
		// Invariant formatting keeps a dot as the decimal point, so the command parses in any
		// culture. For example, a rect at x 100 with width 200, clicked at 0.5, gives x 200 at its
		// vertical middle.
		Game.Do(FormattableString.Invariant($"click {r.x + r.width * along} {r.y + r.height / 2}"));
	}

	[Fact]
	public void OptionsChangeFontsAndMusicAndGoBack()
	{
		Game.Launch();
		GUIManager gui = Game.Find<GUIManager>("GUIManager");
		HUDManager hud = Game.Find<HUDManager>("HUDManager");

		Game.Do("click Options");
		// Before Apply the style already reads 24. After Apply the HUD scale is about 1, and the
		// sizes are 20 for the GUI and 35 for the score.
		ClickOn("Slider", 1, 0.5f);
		Assert.Equal(24, gui.s.fontSize);
		Game.Do("click Apply");
		Assert.Equal(1, SettingsManager.HUDScale, 0.05f);
		Assert.Equal(20, gui.s.fontSize);
		Assert.Equal(35, hud.sScore.fontSize);

		ClickOn("Toggle", 1, 0.5f);
		Assert.Equal(0, Game.Find<AudioSource>("music").volume);
		Game.Do("click Back");
		Assert.Contains("Play Arcade", Game.Drawn("Button"));

		// Options opened from the pause menu goes back to the pause menu, which the Resume button
		// shows.
		Game.Play();
		Game.Do("press Escape", "click Options", "click Back");
		Assert.Contains("Resume", Game.Drawn("Button"));
	}

	[Fact]
	public void StatsAreSavedAtGameOverAndComeBack()
	{
		Game.Launch();
		Game.Play();
		Game.Do("wait 2");
		// The game over is raised directly, not played out. The cast keeps the whole part of the
		// score, as it is stored.
		EventManager.TGameOver();
		int score = (int)ScoreManager.score;
		Assert.Equal(score, PlayerPrefs.GetInt("normHighScore"));
		Assert.Equal(1, PlayerPrefs.GetInt("totalGames"));

		// Zeroing the statics proves that opening Stats reads them back from PlayerPrefs.
		StatsManager.normHighScore = StatsManager.totalGames = 0;
		Game.Do("wait 0.1", "click Back To Main Menu", "click Stats");
		Assert.Equal(score, StatsManager.normHighScore);
		Assert.Equal(1, StatsManager.totalGames);
		Assert.Contains(score.ToString(), Game.Drawn("Label"));

		Game.Do("click Reset");
		Assert.Equal(0, StatsManager.normHighScore);
		Assert.Equal(0, PlayerPrefs.GetInt("normHighScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalGames"));
	}

	[Fact]
	public void MusicFollowsMenuIntroAndPlay()
	{
		Game.Launch();
		AudioSource music = Game.Find<AudioSource>("music");
		Assert.True(music.isPlaying);
		Assert.Equal("menuMusic", music.clip.name);

		Game.Do("click Start Game", "wait 2");
		Assert.Equal("introMusic", music.clip.name);

		// Once the intro is skipped and 3.1 seconds pass, one of the three play tracks is on at
		// volume 0.7.
		Game.Do("press A", "wait 3.1");
		Assert.Contains(music.clip.name, new[] { "music1", "music2", "music3" });
		Assert.Equal(0.7f, music.volume);
	}
}
