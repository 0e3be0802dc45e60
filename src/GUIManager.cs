/*
 * Drives the game's main menu, pause and options panels and end-of-game summary with Unity's
 * immediate-mode GUI, and picks which of three cameras renders. Start applies first-run defaults
 * and subscribes to EventManager's GamePlay, GameOver and ApplySettings events, and OnDestroy
 * removes those subscriptions. The flags showMenu, paused and showEndGame, together with menuStage
 * and pauseStage, decide what OnGUI draws on each call, and button clicks either change those
 * fields or raise events. GameOver starts a coroutine that raises endGameStage once a second so
 * the summary reveals its lines in turn, while FixedUpdate fades a white overlay toward newFade.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {

	public GUITexture fadeScreen;
	/// <summary>
	/// Target colour the overlay eases toward. Start makes it transparent white, so every reset of
	/// the overlay to alpha 0.5 fades back out.
	/// </summary>
	public Color newFade;
	public Camera playerCam;
	public Camera menuCam;
	public Camera introCam;
	public Texture2D pauseTex1;
	public Texture2D endGameTex1;
	public Texture2D titleTex;
	public Texture2D creditsTex;
	
	bool showMenu;
	bool showEndGame;
	bool paused;
	float width, height;
	/// <summary>
	/// HUD scale multiplier copied from SettingsManager.HUDScale in ApplySettings. Every GUI rect
	/// and font size is multiplied by it.
	/// </summary>
	float S;
	/// <summary>
	/// lScore and lDist are the displayed values that ease toward the final score and distance.
	/// endGameStage counts the seconds since game over and is raised by EndGame.
	/// </summary>
	float lScore,lDist,endGameStage;
	
	public GUISkin skin;
	
	public GUIStyle s;
	public GUIStyle m;
	public GUIStyle l;
	public GUIStyle b;
	public GUIStyle sHelp;
	public GUIStyle sMenu;
	
	/// <summary>
	/// menuStage selects the main-menu page: 1 is the button list, 2 arcade, 3 challenge, 4 stats,
	/// 5 help, 6 options opened from the menu and 7 credits. pauseStage 1 is the pause buttons and
	/// 2 is options.
	/// </summary>
	int menuStage,pauseStage;
	
	
	
	// Use this for initialization
	void Start () 
	{
		newFade = new Color(1,1,1,0);
		// Starts the overlay half-opaque so the scene fades in.
		fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
		
		// Handlers are removed in OnDestroy, because a level reload destroys this object while
		// EventManager's static events would otherwise still reference it.
		EventManager.GamePlay += GamePlay;
		EventManager.GameOver += GameOver;
		EventManager.ApplySettings += ApplySettings;
		
		// The menu camera is active first. The intro or player camera is enabled only once a mode
		// starts.
		playerCam.enabled = false;
		menuCam.enabled = true;
		introCam.enabled = false;
		
		paused = false;
		// Time.timeScale is global and survives a level reload, so a Restart from the pause panel
		// (timeScale 0) would otherwise stay frozen.
		Time.timeScale = 1;
		Screen.lockCursor = false;
		
		menuStage = 1;
		showMenu = true;
		
		// Escape is ignored until the GamePlay handler sets canPause.
		SettingsManager.canPause = false;
		
		SettingsManager.cloudOpacity = 0.45f;
		
		// First-run defaults run only while the "newGame" key is 1. Setting it to 0 keeps them
		// from running again.
		if(PlayerPrefs.GetInt("newGame") == 1)
		{
			SettingsManager.particleQuality = 1;
			
			PlayerPrefs.SetInt("newGame",0);
			print ("new game trig");
			
			
			// Picks the HUD scale by screen height. For example, 768 px falls under 850, which
			// gives 1.2 and a maxHudScale of 1.5.
			if(Screen.height < 500)
			{
				SettingsManager.HUDScale = 0.8f;
			}
			
			else if(Screen.height < 700)
			{
				SettingsManager.HUDScale = 1f;
			}
			
			else if(Screen.height < 850)
			{
				SettingsManager.HUDScale = 1.2f;
			}
			
			else if(Screen.height < 1000)
			{
				SettingsManager.HUDScale = 1.6f;
			}
			
			else 
				SettingsManager.HUDScale = 1.8f;
			
			
			// The options slider can go at most 0.3 above the starting scale.
			SettingsManager.maxHudScale =  SettingsManager.HUDScale+0.3f;
		SettingsManager.spawnRateChange = 1;
		
		
		SettingsManager.sound = true;
		SettingsManager.music = true;
		}
		
		// Fallback for when HUDScale was never set. Without it S would be 0 and every scaled rect
		// would have zero size.
		if(SettingsManager.HUDScale == 0)
		{
		SettingsManager.HUDScale = 1;
		SettingsManager.maxHudScale =  SettingsManager.HUDScale+0.3f;
		SettingsManager.spawnRateChange = 1;
		
		SettingsManager.sound = true;
		SettingsManager.music = true;
			
			SettingsManager.particleQuality = 1;
		}
		
		// Raising ApplySettings runs this object's handler, which copies the scale into S and the
		// font sizes.
		EventManager.TApplySettings();
	}
	
	void OnDestroy() 
	{
		EventManager.GamePlay -= GamePlay;
		EventManager.GameOver -= GameOver;
		EventManager.ApplySettings -= ApplySettings;
	}
	
	/// <summary>
	/// Font sizes scale linearly and are truncated. At a scale of 1.2, s gets 24, m 36, l 54 and
	/// sHelp (int)19.2 = 19.
	/// </summary>
	void ApplySettings()
	{
		S = SettingsManager.HUDScale;
		s.fontSize = (int)(S * 20);
		m.fontSize = (int)(S * 30);
		l.fontSize = (int)(S * 45);
		b.fontSize = (int)(S * 20);
		sHelp.fontSize = (int)(S * 16);
		sMenu.fontSize = (int)(S * 20);
	}
	
	void Update()
	{
		// Pausing sets timeScale to 0, which stops FixedUpdate and scaled waits, and frees the
		// cursor so buttons can be clicked. pauseStage is reset to 1 so a pause always opens on
		// the button panel.
		if(Input.GetKeyDown(KeyCode.Escape) && SettingsManager.canPause)
		{
			if(paused)
			{
			paused = false;
			SettingsManager.paused = false;
			Time.timeScale = 1;
			Screen.lockCursor = true;
			}
			
			else
			{
			paused = true;
				pauseStage = 1;
			SettingsManager.paused = true;
			Time.timeScale = 0;
			Screen.lockCursor = false;
			}
		}
	}
	
	/// <summary>
	/// Runs on every game start, including Play Again, so totalGames counts each run. It also
	/// clears the per-game counters, switches to the player camera and locks the cursor.
	/// </summary>
	void GamePlay()
	{
		SettingsManager.canPause = true;
		StatsManager.totalGames++;
		fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
		
		SettingsManager.paused = false;
		playerCam.enabled = true;
		menuCam.enabled = false;
		introCam.enabled = false;
		showMenu = false;
		showEndGame = false;
		paused = false;
		Time.timeScale = 1;
		Screen.lockCursor = true;
		
		StatsManager.gameHits = 0;
		StatsManager.gameOrbs = 0;
		
		ScoreManager.distance = 0;
		ScoreManager.score = 0;
	}
	
	/// <summary>
	/// StartCoroutine runs EndGame up to its first yield at once, so endGameStage becomes 1 and is
	/// then reset to 0 below. Over the next eight seconds it climbs to a final value of 8.
	/// </summary>
	void GameOver()
	{
		SettingsManager.canPause = false;
		Screen.lockCursor = false;
		fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
		
		SettingsManager.paused = false;
		playerCam.enabled = false;
		menuCam.enabled = true;
		showEndGame = true;
		
		StartCoroutine(EndGame());
		
		lScore = 0;
		lDist = 0;
		endGameStage = 0;
	}
	
	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime is the fixed step. At the default of 0.02, each step
	/// closes about 2% of the gap to newFade. While paused, FixedUpdate does not run, so the fade
	/// stops.
	/// </summary>
	void FixedUpdate () 
	{
		fadeScreen.guiTexture.color = Color.Lerp(fadeScreen.guiTexture.color,newFade,1*Time.deltaTime);
	}
	
	/// <summary>
	/// The pause/options panel is drawn first. When Options is opened from the main menu (paused
	/// with menuStage 6), the menu switch has no matching case, so only that panel shows.
	/// </summary>
	void OnGUI()
	{
		width = Screen.width;
		height = Screen.height;
		
		GUI.skin = skin;
		
		if(paused)
		{
			// o is the row pitch. Button n sits at (n*o+50)*S, so with S = 1 the Restart button (n
			// = 2) is at y 130.
			int o = 40;
			switch (pauseStage)
			{
				case 1:
			GUI.DrawTexture(new Rect(0*S,0*S,350*S,360*S),pauseTex1);		
			GUI.Label(new Rect(-5*S,20*S,250*S,50*S), "Paused",l);
					
					//button 1, continue
			if(GUI.Button(new Rect(20*S,(1*o+50)*S,250*S,40*S),"Resume",b))
			{
				paused = false;
				SettingsManager.paused = false;
				Time.timeScale = 1;
				Screen.lockCursor = true;
				
			}
					
					//button 2, restart
			if(GUI.Button(new Rect(20*S,(2*o+50)*S,250*S,40*S),"Restart",b))
			{
				// Reloading the scene runs Start again, which resets timeScale and shows the main
				// menu.
				Application.LoadLevel(Application.loadedLevelName);
			}
					
					//button 3, options
			if(GUI.Button(new Rect(20*S,(3*o+50)*S,250*S,40*S),"Options",b))
			{
				pauseStage = 2;
				
			}
					
					//button 4, quit game
			if(GUI.Button(new Rect(20*S,(4*o+50)*S,250*S,40*S),"Quit Game",b))
			{
				Application.Quit();
			}
			
					break;
					
				case 2:
			GUI.DrawTexture(new Rect(0*S,0*S,540*S,480*S),pauseTex1);		
			GUI.Label(new Rect(-5*S,20*S,250*S,50*S), "Options",l);	
			GUI.Label(new Rect(40*S,(1*o+50)*S,100*S,40*S), "Sound:",sMenu);	
			// Toggles and sliders write directly into SettingsManager. S and the font sizes change
			// only when Apply raises ApplySettings.
			SettingsManager.sound = GUI.Toggle(new Rect(250*S,(1*o+50)*S,24*S,24*S), SettingsManager.sound, string.Empty);
			GUI.Label(new Rect(40*S,(2*o+50)*S,100*S,40*S), "Music:",sMenu);	
			SettingsManager.music = GUI.Toggle(new Rect(250*S,(2*o+50)*S,24*S,24*S), SettingsManager.music, string.Empty);
			GUI.Label(new Rect(40*S,(3*o+50)*S,100*S,40*S), "Particle Density:",sMenu);	
			SettingsManager.particleQuality = GUI.HorizontalSlider(new Rect(250*S,(3*o+60)*S,100*S,40*S), SettingsManager.particleQuality,0.3f,2);
			// Shows the slider value as a percentage, so 0.75 displays as "75%".
			string tS = string.Format("{000:N0}%", SettingsManager.particleQuality*100);
			GUI.Label(new Rect(370*S,(3*o+50)*S,100*S,40*S),tS,sMenu);	
					GUI.Label(new Rect(40*S,(4*o+50)*S,100*S,40*S), "HUD Scale:",sMenu);	
			SettingsManager.HUDScale = GUI.HorizontalSlider(new Rect(250*S,(4*o+60)*S,100*S,40*S), SettingsManager.HUDScale,0.5f,SettingsManager.maxHudScale);
					string tS2 = string.Format("{000:N0}%", SettingsManager.HUDScale*100);
					GUI.Label(new Rect(370*S,(4*o+50)*S,100*S,40*S),tS2,sMenu);	
					
					if(GUI.Button(new Rect(20*S,(5*o+50)*S,100*S,40*S),"Back",b))
					{
						
						// menuStage 6 means options was opened from the main menu. Back returns to
						// the button list and clears paused, which on that path only served to
						// show this panel.
						if(menuStage == 6)
						{
							menuStage = 1;
							paused = false;
							fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
						}
						
						else
							pauseStage = 1;
					}
					
					if(GUI.Button(new Rect(130*S,(5*o+50)*S,100*S,40*S),"Apply",b))
					{
					EventManager.TApplySettings();
					}
					
					
					break;
			}
					
		}
		
		
			if(showMenu)
			{
				switch (menuStage)
				{
					case 1:
				// Main-menu rows stack up from the bottom: row k is at height-(k*o+30)*S. With S =
				// 1, Quit (k = 1) is 65 px above the bottom edge.
				int o = 35;
						GUI.DrawTexture(new Rect(30*S,height-(9*o+80)*S,450*S,90*S),titleTex);
						
					if(GUI.Button(new Rect(30*S,height-(8*o+30)*S,200*S,35*S),"Start Game",b))
					{
						// Mode 0 plays the intro on the intro camera. Arcade and challenge show a
						// description page first and start through TGamePlay without the intro.
						ScoreManager.gameMode = 0;
					EventManager.TPlayIntro();
					playerCam.enabled = false;
					menuCam.enabled = false;
					introCam.enabled = true;
					showMenu = false;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(7*o+30)*S,200*S,35*S),"Play Arcade",b))
					{
						ScoreManager.gameMode = 1;
					menuStage = 2;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(6*o+30)*S,200*S,35*S),"Play Challenge",b))
					{
						ScoreManager.gameMode = 2;
					menuStage = 3;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(5*o+30)*S,200*S,35*S),"Stats",b))
					{
						menuStage = 4;
						
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(4*o+30)*S,200*S,35*S),"Help",b))
					{
						menuStage = 5;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(3*o+30)*S,200*S,35*S),"Options",b))
					{
						paused = true;
						pauseStage = 2;
						menuStage = 6;
						
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(2*o+30)*S,200*S,35*S),"Credits",b))
					{
					menuStage = 7;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					if(GUI.Button(new Rect(30*S,height-(1*o+30)*S,200*S,35*S),"Quit Game",b))
					{
					Application.Quit();
					}
					
					
						GUI.Label(new Rect(60*S,10*S,10*S,10*S), "Build #3",s);
					
						break;
					
					
					
					case 2:
						
						
						
						o = 35;
						
						GUI.Label(new Rect(width/2-10*S,50*S,10*S,10*S), "Arcade Mode",l);
						
						GUI.Label(new Rect(width/2-300*S,120*S,600*S,400*S), "Arcade mode lets you simply play for points. there are no enemies, twice as many bonuses and infinite boosting. Your goal is to get the highest score possible before the timer runs out.  Power and endurance orbs are now worth large amounts of points instead of increasing your stats. Your high score in arcade is separate to your high score in the main game.",sHelp);
						
						GUI.Label(new Rect(width/2-10*S,250*S,10*S,10*S), "Arcade High score:",s);
						GUI.Label(new Rect(width/2-10*S,280*S,10*S,10*S), ""+(int)StatsManager.arcHighScore,m);
						
					if(GUI.Button(new Rect(30*S,height-(2*o+30)*S,250*S,35*S),"Start Game",b))
					{
					// The GamePlay handler then switches cameras, hides the menu and resets the
					// score.
					EventManager.TGamePlay();
					}
					
					if(GUI.Button(new Rect(30*S,height-(1*o+30)*S,250*S,35*S),"Back",b))
					{
					menuStage = 1;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
						break;
						
						case 3:
						
						
						
						o = 35;
						
						GUI.Label(new Rect(width/2-10*S,50*S,10*S,10*S), "Challenge Mode",l);
						
						GUI.Label(new Rect(width/2-300*S,120*S,600*S,400*S), "In challenge mode there are considerably more enemies and they will spawn much faster. There are also no points or endurance bonus orbs but there are twice as many boost bonus orbs. Your goal is simply to travel as far as possible. Your score in challenge mode is separate from your high score in the main game.",sHelp);
						
						GUI.Label(new Rect(width/2-10*S,250*S,10*S,10*S), "Challenge High score:",s);
						GUI.Label(new Rect(width/2-10*S,280*S,10*S,10*S), ""+(int)StatsManager.chalHighScore,m);
						
					if(GUI.Button(new Rect(30*S,height-(2*o+30)*S,250*S,35*S),"Start Game",b))
					{
					EventManager.TGamePlay();
					}
					
					if(GUI.Button(new Rect(30*S,height-(1*o+30)*S,250*S,35*S),"Back",b))
					{
					menuStage = 1;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
						break;
						
						
						
						
					case 4:
					
						// A tighter pitch fits fourteen rows. Captions use n*o+50 and values use
						// the next n with +44, so at S = 1 a caption at 76 has its value at 96.
						o = 26;
						
						GUI.Label(new Rect(width/2-10*S,(1*o+50)*S,10*S,10*S), "High score:",s);
						GUI.Label(new Rect(width/2-10*S,(2*o+44)*S,10*S,10*S), ""+(int)StatsManager.normHighScore,m);
						
						GUI.Label(new Rect(width/2-10*S,(3*o+50)*S,10*S,10*S), "Arcade High score:",s);
						GUI.Label(new Rect(width/2-10*S,(4*o+44)*S,10*S,10*S), ""+(int)StatsManager.arcHighScore,m);
						
						GUI.Label(new Rect(width/2-10*S,(5*o+50)*S,10*S,10*S), "Challenge High score:",s);
						GUI.Label(new Rect(width/2-10*S,(6*o+44)*S,10*S,10*S), ""+(int)StatsManager.chalHighScore,m);
						
						GUI.Label(new Rect(width/2-10*S,(7*o+50)*S,10*S,10*S), "Total distance traveled:",s);
						GUI.Label(new Rect(width/2-10*S,(8*o+44)*S,10*S,10*S), ""+(int)StatsManager.totalDistance,m);
						
						GUI.Label(new Rect(width/2-10*S,(9*o+50)*S,10*S,10*S), "Total orbs collected:",s);
						GUI.Label(new Rect(width/2-10*S,(10*o+44)*S,10*S,10*S), ""+(int)StatsManager.totalOrbs,m);
						
						GUI.Label(new Rect(width/2-10*S,(11*o+50)*S,10*S,10*S), "Total times hit:",s);
						GUI.Label(new Rect(width/2-10*S,(12*o+44)*S,10*S,10*S), ""+(int)StatsManager.totalHits,m);
						
						GUI.Label(new Rect(width/2-10*S,(13*o+50)*S,10*S,10*S), "Total games played:",s);
						GUI.Label(new Rect(width/2-10*S,(14*o+44)*S,10*S,10*S), ""+(int)StatsManager.totalGames,m);
						
					if(GUI.Button(new Rect(width/2-100*S,height-80*S,100*S,35*S),"Back",b))
					{
					menuStage = 1;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
					// Clears both the StatsManager values and their PlayerPrefs keys, so the reset
					// also holds after a restart.
					if(GUI.Button(new Rect(width/2+0*S,height-80*S,100*S,35*S),"Reset",b))
					{
						fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					StatsManager.totalHits = 0;
					StatsManager.totalOrbs = 0;
					StatsManager.totalDistance = 0;
					StatsManager.totalGames = 0;
					StatsManager.normHighScore = 0;
					
						StatsManager.arcHighScore = 0;
						StatsManager.chalHighScore = 0;
						
					PlayerPrefs.SetInt("normHighScore",0);
					PlayerPrefs.SetInt("arcHighScore",0);
					PlayerPrefs.SetInt("chalHighScore",0);
					PlayerPrefs.SetInt("totalHits",0);
					PlayerPrefs.SetInt("totalOrbs",0);
					PlayerPrefs.SetInt("totalDistance",0);
					PlayerPrefs.SetInt("totalGames",0);
					}
					
					break;
					
					case 5:
					
						o = 35;
						GUI.Label(new Rect(width/2-10*S,50*S,10*S,10*S), "Help",l);
						
					GUI.Label(new Rect(width/2-350*S,120*S,700*S,400*S), "Your goal is to get the highest score possible by both distance travelled and by picking up score bonus orbs. On your HUD you have two meters, power (to the left) and endurance (to the right). You can boost by pressing SHIFT and this will use up your power. When your power is empty you can no longer boost. If you get hit by projectiles you will lose endurance. If you run out of endurance you will fall out of the sky and its game over.",sHelp);
					
					GUI.Label(new Rect(width/2-350*S,250*S,700*S,400*S), "There are three types of bonus orbs: blue (increases your score), purple (refills your power) and green (refills your endurance). There's also a rare star that you can pick up which will give you an extra powerful boost.",sHelp);
					
					if(GUI.Button(new Rect(30*S,height-(1*o+30)*S,250*S,40*S),"Back",b))
					{
					menuStage = 1;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
						break;
						
					case 7:
					
						o = 35;
						
						GUI.DrawTexture(new Rect(0,0,width,height),creditsTex);
						
					if(GUI.Button(new Rect(30*S,height-(1*o+30)*S,250*S,40*S),"Back",b))
					{
					menuStage = 1;
					fadeScreen.guiTexture.color = new Color(1,1,1,0.5f);
					}
					
						break;
				}
		
		
			}
		
		if(showEndGame)
		{
			
			int o = 50;
			GUI.DrawTexture(new Rect(width/2-200*S,0*S,400*S,height),endGameTex1);	
			
			// Lines appear at staggered thresholds. The score counts up after 1, the banner shows
			// after 2, the distance line after 3 and counts up after 4, orbs after 5 and hits
			// after 6.
			if(endGameStage > 1) 
			{
			// Eases toward the final value by a fraction of 2*deltaTime on each OnGUI call, so the
			// number counts up rather than jumping.
			lScore = Mathf.Lerp(lScore,ScoreManager.score,2*Time.deltaTime);
			}
			
			if(endGameStage > 4) 
			{
			lDist = Mathf.Lerp(lDist,ScoreManager.distance,2*Time.deltaTime);
			}
			GUI.Label(new Rect(width/2-10*S,50*S,10*S,10*S), "Game over",l);
			
			
			GUI.Label(new Rect(width/2-10*S,115*S,10*S,10*S), "Score:",s);
			GUI.Label(new Rect(width/2-10*S,140*S,10*S,10*S), ""+(int)lScore,m);
			
			
			if(endGameStage > 3) 
			{
			GUI.Label(new Rect(width/2-10*S,180*S,10*S,10*S), "Distance Traveled:",s);
			GUI.Label(new Rect(width/2-10*S,205*S,10*S,10*S), ""+(int)lDist+" m",m);
			}
			
			if(endGameStage > 5) 
			{
			GUI.Label(new Rect(width/2-10*S,245*S,10*S,10*S), "Orbs Collected:",s);
			GUI.Label(new Rect(width/2-10*S,270*S,10*S,10*S), ""+(int)StatsManager.gameOrbs,m);
			}
			
			if(endGameStage > 6) 
			{
			GUI.Label(new Rect(width/2-10*S,300*S,10*S,10*S), "Times Hit:",s);
			GUI.Label(new Rect(width/2-10*S,325*S,10*S,10*S), ""+(int)StatsManager.gameHits,m);
			}
			
			
			// The banner shows when the stored high score for the current mode equals this game's
			// score.
			if(endGameStage > 2 && ((ScoreManager.gameMode == 0 && StatsManager.normHighScore == ScoreManager.score) || (ScoreManager.gameMode == 1 && StatsManager.arcHighScore == ScoreManager.score) || (ScoreManager.gameMode == 2 && StatsManager.chalHighScore == ScoreManager.score) ))
			{
				GUI.Label(new Rect(width/2-10*S,380*S,10*S,10*S), "High score!",l);
			}
			
			
			if(GUI.Button(new Rect(20*S,height-(3*o+30)*S,250*S,50*S),"Play Again",b))
			{
				EventManager.TGamePlay();
			}
			
			if(GUI.Button(new Rect(20*S,height-(2*o+30)*S,250*S,50*S),"Back To Main Menu",b))
			{
			// Reloading the scene runs Start, which returns to the main menu.
			Application.LoadLevel(Application.loadedLevelName);
			}
			
			if(GUI.Button(new Rect(20*S,height-(1*o+30)*S,250*S,50*S),"Quit Game",b))
			{
				Application.Quit();
			}
			
		}
		
	}
	
	/// <summary>
	/// Increments nine times, one second apart in scaled time. GameOver has already set canPause to
	/// false, so a pause cannot freeze the reveal.
	/// </summary>
	IEnumerator EndGame()
	{
		int i = 0;
		while(i < 9)
		{
		endGameStage++;
			yield return new WaitForSeconds (1);
			i++;
		}
	}
}
