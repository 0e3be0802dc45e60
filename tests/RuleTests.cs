/*
 * Checks rules that depend on the mode: which orb kinds spawn, how high scores are kept per mode,
 * and how soon enemies appear. Spawner chances and statics are set after Launch. Some are set
 * before Play and some after, and the assertions need both to hold once play starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// These are the names of the orb clones that the theory looks for among the engine's objects.
	/// </summary>
	static readonly string[] Orbs = { "orb(Clone)", "powerOrb(Clone)", "enduranceOrb(Clone)", "star(Clone)" };

	/// <summary>
	/// Each row forces the chances to 0 or 100 and names the one orb kind expected, or none. A null
	/// page means Start Game, which is mode 0 in PlayTests.
	/// </summary>
	[Theory]
	[InlineData("Play Challenge", 100, 100, 100, "powerOrb(Clone)")]
	[InlineData("Play Challenge", 0, 100, 100, null)]
	[InlineData("Play Arcade", 0, 100, 100, "enduranceOrb(Clone)")]
	[InlineData("Play Arcade", 0, 0, 100, "orb(Clone)")]
	[InlineData(null, 0, 100, 0, "enduranceOrb(Clone)")]
	[InlineData(null, 0, 0, 100, "star(Clone)")]
	[InlineData(null, 0, 0, 0, "orb(Clone)")]
	public void EachModeChoosesItsOrbs(string page, float power, float endurance, float boost, string orb)
	{
		Game.Launch();
		CloudSpawn spawner = Game.Find<CloudSpawn>("CloudSpawn");
		spawner.powerBonusChance = power;
		spawner.enduranceBonusChance = endurance;
		spawner.bonusBoostChance = boost;

		Game.Play(page);
		Game.Do("wait 2.5");

		// Distinct compares kinds, not counts, so several orbs of the right kind still pass.
		Assert.Equal(orb == null ? new string[0] : new[] { orb }, Engine.Objects.Select(o => o.name).Where(Orbs.Contains).Distinct());
	}

	[Fact]
	public void HighScoresAreKeptPerModeAsWholeNumbers()
	{
		Game.Launch();
		// An arcade game over must leave this normal high score alone, both stored and in memory.
		StatsManager.normHighScore = 2000;
		Game.Play("Play Arcade");
		ScoreManager.score = 1234.9f;
		EventManager.TGameOver();

		Assert.Equal(1234.9f, StatsManager.arcHighScore);
		// The static keeps 1234.9, while the stored value is the whole number 1234.
		Assert.Equal(1234, PlayerPrefs.GetInt("arcHighScore"));
		Assert.Equal(2000, PlayerPrefs.GetInt("normHighScore"));
		Assert.Equal(0, PlayerPrefs.GetInt("chalHighScore"));

		Game.Do("wait 0.1", "click Play Again");
		Assert.True(Player.p.canMove);
		ScoreManager.score = 1000;
		// A lower score leaves the high score as it was and shows no High score label.
		EventManager.TGameOver();
		Game.Do("wait 4");
		Assert.Equal(1234.9f, StatsManager.arcHighScore);
		Assert.DoesNotContain("High score!", Game.Drawn("Label"));
	}

	[Theory]
	[InlineData("Play Challenge", 1)]
	[InlineData(null, 0)]
	public void ChallengeEnemiesStartSoonerAndFaster(string page, int enemies)
	{
		Game.Launch();
		EnemySpawn spawner = Game.Find<EnemySpawn>("EnemySpawn");
		spawner.specialSpawnChance = spawner.specialSpawnChance2 = 0;
		Game.Play(page);
		// Distance 25 is enough for an enemy in challenge but not in normal mode.
		ScoreManager.distance = 25;

		Game.Do("wait 1.1");

		Assert.Equal(enemies, Game.Count("enemy1(Clone)"));
		if (enemies > 0)
			Assert.InRange(spawner.spawnRate, 0.7f * 305 * spawner.chalSpawnRate, 1.3f * 307 * spawner.chalSpawnRate);
	}
}
