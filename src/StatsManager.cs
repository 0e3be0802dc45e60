/*
 * Per-game and lifetime statistics; ScoreManager loads lifetime values from PlayerPrefs and saves
 * them, truncated to integers, at game over.
 */
using UnityEngine;

public static class StatsManager 
{
	public static float gameOrbs;
	public static float gameHits;
	public static float totalDistance;
	public static float totalOrbs;
	public static float totalHits;
	public static float normHighScore;
	public static float arcHighScore;
	public static float chalHighScore;
	public static float totalGames;

}
