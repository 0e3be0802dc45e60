/*
 * Holds the run's score, power and endurance as statics, loads lifetime stats from PlayerPrefs at
 * start and saves them on game over. A game-play event refills power and endurance to 100. Update
 * then triggers the player's death once endurance falls to 5 or less. The game-over event records
 * distance and the high score for the current mode.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static float endurance;
	public static float power;
	public static float score;
	public static float distance;
	public static float gameMode;
	bool isActive;
	public GameObject player;

	void Start()
	{
		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;

		isActive = false;

		if(PlayerPrefs.HasKey("normHighScore")){StatsManager.normHighScore = PlayerPrefs.GetInt("normHighScore");}
		if(PlayerPrefs.HasKey("arcHighScore")){StatsManager.arcHighScore = PlayerPrefs.GetInt("arcHighScore");}
		if(PlayerPrefs.HasKey("chalHighScore")){StatsManager.chalHighScore = PlayerPrefs.GetInt("chalHighScore");}
		if(PlayerPrefs.HasKey("totalDistance")){StatsManager.totalDistance = PlayerPrefs.GetInt("totalDistance");}
		if(PlayerPrefs.HasKey("totalHits")){StatsManager.totalHits = PlayerPrefs.GetInt("totalHits");}
		if(PlayerPrefs.HasKey("totalOrbs")){StatsManager.totalOrbs = PlayerPrefs.GetInt("totalOrbs");}
		if(PlayerPrefs.HasKey("totalGames")){StatsManager.totalGames = PlayerPrefs.GetInt("totalGames");}

	}

	void OnDestroy()
	{
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
	}

	// Update is called once per frame
	void Update () 
	{
		// isActive makes this fire once per run: it is cleared here and set again only by the next
		// game-play event.
		if(endurance <= 5 && isActive)
		{
			isActive = false;
			power = 0;
			endurance = 0;
			player.GetComponent<Player>().DieT();
		}

		// These keys work only in debug: add 1000 distance, end the game, or grow and shrink the
		// HUD scale on each frame the key is held.
		if(Input.GetKeyDown(KeyCode.Alpha1) && SettingsManager.debug)
		{
			distance += 1000;
		}

		if(Input.GetKeyDown(KeyCode.Alpha2) && SettingsManager.debug)
		{
			EventManager.TGameOver();
		}

		if(Input.GetKey(KeyCode.LeftBracket) && SettingsManager.debug)
		{
			SettingsManager.HUDScale += 0.01f;
		}

		if(Input.GetKey(KeyCode.RightBracket) && SettingsManager.debug)
		{
			SettingsManager.HUDScale -= 0.01f;
		}

	}

	void GamePlay()
	{
		isActive = true;
		power = 100;
		endurance = 100;
	
	}

	void GameOver()
	{
		isActive = false;
		power = 0;
		endurance = 0;

		StatsManager.totalDistance += distance;

		if(gameMode == 0)
		{
			if(score > StatsManager.normHighScore)
			{
				StatsManager.normHighScore = score;
			}
		}

		if(gameMode == 1)
		{
			if(score > StatsManager.arcHighScore)
			{
				StatsManager.arcHighScore = score;
			}
		}

		if(gameMode == 2)
		{
			if(score > StatsManager.chalHighScore)
			{
				StatsManager.chalHighScore = score;
			}
		}

		// The casts drop fractions, so a score of 1234.9 is saved as 1234; Start reads these
		// values back with GetInt.
		PlayerPrefs.SetInt("normHighScore", (int)StatsManager.normHighScore);
		PlayerPrefs.SetInt("arcHighScore", (int)StatsManager.arcHighScore);
		PlayerPrefs.SetInt("chalHighScore", (int)StatsManager.chalHighScore);
		PlayerPrefs.SetInt("totalHits", (int)StatsManager.totalHits);
		PlayerPrefs.SetInt("totalOrbs", (int)StatsManager.totalOrbs);
		PlayerPrefs.SetInt("totalDistance", (int)StatsManager.totalDistance);
		PlayerPrefs.SetInt("totalGames", (int)StatsManager.totalGames);

	}



	/// <summary>
	/// Lowers endurance with no clamp; the check in Update handles values at or below 5.
	/// </summary>
	public static void Damage(float ammount)
	{
		endurance -= ammount;
	}
}
