/*
 * Plays the normal, arcade and challenge modes with typed keys and waits, then checks the player,
 * the score and the spawners. Each test relaunches first. Many then set ScoreManager or spawner
 * fields after Play to reach a state quickly, such as distance 100 so enemies spawn, or endurance
 * 5 so the player dies. The checks depend on order: a value is read, game time passes, then it is
 * compared.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
	[Fact]
	public void IntroPlaysFiveScenesThenNormalPlay()
	{
		Game.Launch();

		// At 12 seconds the intro is on scene index 2, slide2 shows intro3b, and the player can't
		// move yet.
		Game.Do("click Start Game", "wait 12");
		Assert.True(Game.Find<Camera>("introCam").enabled);
		Assert.Equal(2, Game.Find<IntroManager>("IntroManager").currentScene);
		Assert.Equal("intro3b", GameObject.Find("slide2").renderer.material.mainTexture.name);
		Assert.False(Player.p.canMove);

		// At 24 seconds it reaches scene 4. Two seconds later play starts in mode 0 with the
		// player camera.
		Game.Do("wait 12");
		Assert.Equal(4, Game.Find<IntroManager>("IntroManager").currentScene);
		Assert.False(Player.p.canMove);
		Game.Do("wait 2");
		Assert.True(Player.p.canMove);
		Assert.Equal(0, ScoreManager.gameMode);
		Assert.True(Game.Find<Camera>("playerCam").enabled);
	}

	[Fact]
	public void AKeySkipsTheIntro()
	{
		Game.Launch();

		// Pressing D one second into the intro ends it at once.
		Game.Do("click Start Game", "wait 1", "press D");

		Assert.True(Player.p.canMove);
		Assert.False(Game.Find<Camera>("introCam").enabled);
	}

	[Fact]
	public void FlightGainsSteersAndBoosts()
	{
		Game.Launch();
		Game.Play();
		float score = ScoreManager.score, distance = ScoreManager.distance;

		// One second holding right and W lifts the player past 1 on both x and y, and score and
		// distance grow.
		Game.Do("hold RightArrow", "hold W", "wait 1", "release RightArrow", "release W");
		Assert.True(ScoreManager.score > score && ScoreManager.distance > distance);
		Assert.True(Player.p.transform.position.x > 1 && Player.p.transform.position.y > 1);

		// After one second of boost, power sits between 89 and 91 and the field of view widens
		// past 63.
		Game.Do("hold LeftShift", "wait 1");
		Assert.True(Player.p.boost);
		Assert.InRange(ScoreManager.power, 89, 91);
		Assert.True(Game.Find<Camera>("playerCam").fieldOfView > 63);

		Game.Do("release LeftShift", "wait 0.1");
		// The short release ends the earlier boost. At power 9, a held boost doesn't start.
		ScoreManager.power = 9;
		Game.Do("hold LeftShift", "wait 0.5");
		Assert.False(Player.p.boost);
	}

	[Fact]
	public void ArcadeBoostCostsNoPower()
	{
		Game.Launch();
		Game.Play("Play Arcade");

		Game.Do("hold LeftShift", "wait 1");

		Assert.True(Player.p.boost);
		Assert.Equal(100, ScoreManager.power);
	}

	[Fact]
	public void EnemiesSpawnPastTheStartAndHit()
	{
		Game.Launch();
		Game.Play();
		EnemySpawn spawner = Game.Find<EnemySpawn>("EnemySpawn");
		// With special spawns and endurance orbs off, only enemy1 appears and endurance changes
		// only through hits. Distance 100 is far enough for spawning.
		spawner.specialSpawnChance = spawner.specialSpawnChance2 = 0;
		Game.Find<CloudSpawn>("CloudSpawn").enduranceBonusChance = 0;
		ScoreManager.distance = 100;

		Game.Do("wait 1.1");
		Assert.Equal(1, Game.Count("enemy1(Clone)"));
		Game.Do("wait 5");

		Assert.True(StatsManager.gameHits > 0);
		// Each hit takes 10 from 100; for example, 3 hits leave 70.
		Assert.Equal(100 - 10 * StatsManager.gameHits, ScoreManager.endurance);
	}

	[Fact]
	public void ArcadeHasNoEnemies()
	{
		Game.Launch();
		Game.Play("Play Arcade");
		ScoreManager.distance = 100;

		Game.Do("wait 5");

		Assert.Equal(0, Game.Count("enemy1(Clone)") + Game.Count("enemy2(Clone)"));
	}

	[Fact]
	public void LowEnduranceKillsThePlayerThenTheGameIsOver()
	{
		Game.Launch();
		Game.Play();
		int gameOvers = 0;
		// The handler is added after Launch, so it counts only this test's game overs.
		EventManager.GameOver += () => gameOvers++;
		ScoreManager.endurance = 5;

		// At endurance 5 the die animation has started by 2.5 seconds, but GameOver fires only
		// about 0.2 seconds later.
		Game.Do("wait 2.5");
		Assert.Equal("die", Player.p.playerMesh.animation.playing);
		Assert.False(Player.p.canMove);
		Assert.Equal(0, gameOvers);

		Game.Do("wait 0.2");
		Assert.Equal(1, gameOvers);
		Assert.Contains("Game over", Game.Drawn("Label"));
		Assert.Null(GameObject.Find("luna"));
	}

	/// <summary>Puts a copy of the spawner's orb just ahead of the player.</summary>
	static void Orb(string template)
	{
		// The field is read by name through reflection, so template must match a CloudSpawn field
		// holding a GameObject.
		GameObject orb = (GameObject)typeof(CloudSpawn).GetField(template).GetValue(Game.Find<CloudSpawn>("CloudSpawn"));
		Object.Instantiate(orb, Player.p.transform.position + new Vector3(0, 0, 20), Quaternion.identity);
	}

	[Fact]
	public void OrbsArePickedUpOnce()
	{
		Game.Launch();
		Game.Play();
		ScoreManager.power = 95;

		// 95 plus the orb caps at 100, and gameOrbs of 1 shows the orb was counted once.
		Orb("bonus2");
		Game.Do("wait 4");

		Assert.Equal(100, ScoreManager.power);
		Assert.Equal(1, StatsManager.gameOrbs);

		ScoreManager.power = 5;
		// At power 5, the boost orb still starts a boost and leaves canBoost false.
		Orb("bonusBoost");
		Game.Do("wait 2");
		Assert.True(Player.p.boost);
		Assert.False(Player.p.canBoost);
	}

	[Fact]
	public void ArcadePowerOrbsGivePoints()
	{
		Game.Launch();
		Game.Play("Play Arcade");
		float score = ScoreManager.score;

		Orb("bonus2");
		Game.Do("wait 2");

		// The orb adds about 5000 points, with up to 300 more from two seconds of flight, while
		// power stays 100.
		Assert.InRange(ScoreManager.score - score, 5000, 5300);
		Assert.Equal(100, ScoreManager.power);
	}

	[Fact]
	public void ArcadeCountdownEndsTheGame()
	{
		Game.Launch();
		Game.Play("Play Arcade");

		// The clock reads 0:01 at 117 seconds, and the game is over by 119.
		Game.Do("wait 117");
		Assert.Contains("0:01", Game.Drawn("Label"));
		Assert.True(Player.p.canMove);

		Game.Do("wait 2");
		Assert.False(Player.p.canMove);
		Assert.Contains("Game over", Game.Drawn("Label"));

		// A game over that comes first stops the countdown.
		int gameOvers = 0;
		EventManager.GameOver += () => gameOvers++;
		Game.Do("click Play Again", "wait 1");
		// A game over raised early is counted once, and the next 120 seconds add none.
		EventManager.TGameOver();
		Game.Do("wait 120");
		Assert.Equal(1, gameOvers);
	}

	[Fact]
	public void EscapePausesAndResumes()
	{
		Game.Launch();
		Game.Play();

		Game.Do("press Escape");
		float score = ScoreManager.score, distance = ScoreManager.distance;
		Game.Do("wait 2");
		// While paused, score and distance don't move.
		Assert.Equal(score, ScoreManager.score);
		Assert.Equal(distance, ScoreManager.distance);
		Assert.Contains("Resume", Game.Drawn("Button"));

		Game.Do("click Resume", "wait 1");
		Assert.True(ScoreManager.score > score && ScoreManager.distance > distance);
	}

	[Fact]
	public void GameOverSummaryAndPlayAgain()
	{
		Game.Launch();
		Game.Play("Play Challenge");
		ScoreManager.endurance = 0;
		Game.Do("wait 0.1");
		// The score is set after the game over begins. It is shown as 12345, a high score because
		// Launch cleared the old ones.
		ScoreManager.score = 12345.5f;

		Game.Do("wait 12");
		Assert.Contains("12345", Game.Drawn("Label"));
		Assert.Contains("High score!", Game.Drawn("Label"));

		Game.Do("click Play Again");
		Assert.True(Player.p.canMove);
		// Play Again stays in challenge, which is mode 2.
		Assert.Equal(2, ScoreManager.gameMode);
		Assert.DoesNotContain("Game over", Game.Drawn("Label"));
	}
}
