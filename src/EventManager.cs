/*
 * Static events that separate game-state changes from the components that react to them; callers
 * use the T methods to raise GamePlay, GameOver, ApplySettings or PlayIntro to the subscribed
 * handlers.
 */
using UnityEngine;

public static class EventManager
{
    public delegate void GameEvent();
    public static event GameEvent GamePlay;
	public static event GameEvent GameOver;
	public static event GameEvent ApplySettings;
	public static event GameEvent PlayIntro;
	
	    public static void TGameOver()
    {
        // The null check skips raising, and logging, when nothing has subscribed.
        if (GameOver != null)
        {
            GameOver();
		Debug.Log ("game over triggered");
        }
    }
    
	public static void TGamePlay()
    {
        if (GamePlay != null)
        {
            GamePlay();
		Debug.Log ("game play triggered");
        }
    }
	
	public static void TApplySettings()
    {
        if (ApplySettings != null)
        {
			ApplySettings();
		Debug.Log ("settings applied");
        }
    }

	public static void TPlayIntro()
    {
        if (PlayIntro != null)
        {
			PlayIntro();
		Debug.Log ("play intro");
        }
    }

}
