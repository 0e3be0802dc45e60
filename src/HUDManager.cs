/*
 * Draws the in-game HUD with immediate-mode GUI: score, distance, and power and endurance bars
 * that ease toward the ScoreManager values. In game mode 1 it also shows a two-minute countdown.
 * EventManager events switch the HUD and timer on and off, and ApplySettings rescales the fonts
 * from SettingsManager.HUDScale. The countdown runs in FixedUpdate and raises GameOver itself when
 * time runs out.
 */
using UnityEngine;

public class HUDManager : MonoBehaviour
{
	public GUISkin skin;
	public GUIStyle s;
	public GUIStyle sScore;
	public GUIStyle sDistance;
	public GUIStyle sTime;
	public Texture2D powerBar;
	public Texture2D powerBar2;
	public Texture2D gui1;
	public Texture2D guiLine;
	public bool showHud;
	public bool showTimer;

	float width;
	float height;
	/// <summary>
	/// This scale factor is set only in ApplySettings; until then it is 0 and every scaled rect has
	/// zero size.
	/// </summary>
	float S;
	/// <summary>
	/// These displayed bar values are eased toward the real ones on each GUI call.
	/// </summary>
	float lPower;
	float lEndurance;
	float lScore;
	float minutes;
	float seconds;

    void Start()
    {
		showHud = false;
		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;
		EventManager.ApplySettings += ApplySettings;

    }

	void OnDestroy()
    {
		// Removing works because delegates compare equal by target and method.
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
		EventManager.ApplySettings -= ApplySettings;
	}

	void GamePlay()
    {
		showHud = true;
        // Modes other than 0, 1 and 2 leave showTimer as it was.
        if (ScoreManager.gameMode == 0 || ScoreManager.gameMode == 2)
        {
			showTimer = false;
		}

		if (ScoreManager.gameMode == 1)
        {
			showTimer = true;
			seconds = 0;
			minutes = 2;
		}
	}

	void GameOver()
    {
		showHud = false;
		showTimer = false;
	}

	void ApplySettings()
    {
		S = SettingsManager.HUDScale;
		sScore.fontSize = (int)(S * 35);
		sDistance.fontSize = (int)(S * 20);
		sTime.fontSize = (int)(S * 40);
		s.fontSize = (int)(S * 25);
	}

    void FixedUpdate()
    {
        if (showTimer)
        {
			// Only seconds is fractional; minutes changes in whole steps when seconds drops below
			// zero.
			seconds = seconds - 1 * Time.deltaTime;
			if (seconds < 0)
            {
				minutes--;
				// Starting from 2:00 with seconds at 0, the first step already shows 1:59, and the
				// game ends when minutes reaches -1, just over 118 seconds later.
				seconds = 59;
			}
			if (minutes < 0)
            {
				showTimer = false;
				EventManager.TGameOver();
			}
        }
    }

    void Update()
    {
	
	}

	void OnGUI()
    {

		width = Screen.width;
		height = Screen.height;
        

		GUI.skin = skin;

		if (SettingsManager.debug == true)
        {
			GUI.Label(new Rect(10 * S, 10 * S, 10 * S, 10 * S), "debug mode", s);
		}

		if (showHud)
        {
			// A Lerp by 0.1 moves a tenth of the remaining gap, so the easing speed depends on how
			// often OnGUI is called.
			lPower = Mathf.Lerp(lPower, ScoreManager.power, 0.1f);
			lEndurance = Mathf.Lerp(lEndurance, ScoreManager.endurance, 0.1f);

			GUI.Label(new Rect(width/2 - 10 * S, height - 45 * S, 10 * S, 10 * S), "" + (int)ScoreManager.score, sScore);
			GUI.Label(new Rect(width / 2 - 10 * S, height - 68 * S, 10 * S, 10 * S), "" + (int)ScoreManager.distance, sDistance);
			GUI.DrawTexture(new Rect(width / 2 - 50 * S, height-45*S, 100 * S, 4*S), guiLine);

			GUI.DrawTexture(new Rect(width / 2 - 100 * S, height - 6 * S, 200 * S, 6 * S), guiLine);

            // The bar is shifted left by (100 - lPower) × 2 scaled units: at power 100 it starts
            // at x 0 and fills 200 units, while at 50 it starts at -100, half off screen.
            GUI.DrawTexture(new Rect((lPower * 2-200)*S, height - 20*S, 200*S, 20*S), powerBar);
			GUI.DrawTexture(new Rect(40 * S, height - 20 * S, 200 * S, 20 * S), powerBar2);
			// Negative widths run these rects leftward from x, mirroring the left-side bars at the
			// right edge.
			GUI.DrawTexture(new Rect(width - (lEndurance * 2 - 200) * S, height - 20 * S, -200*S, 20*S), powerBar);
			GUI.DrawTexture(new Rect(width - 40*S, height - 20*S, -200 * S, 20 * S), powerBar2);
		}

		if (showTimer)
        {


			// The custom format gives output such as 1:05, with seconds padded to two digits.
			string time = string.Format("{0:0}:{1:00}", minutes, seconds);
			GUI.Label(new Rect(width / 2 - 10 * S, 0 * S, 10 * S, 10 * S), time, sTime);
			GUI.DrawTexture(new Rect(width / 2 - 50 * S, 46 * S, 100 * S, 4 * S), guiLine);

			GUI.DrawTexture(new Rect(width / 2 - 100 * S, 0 * S, 200 * S, 6 * S), guiLine);

		}

	}
}
