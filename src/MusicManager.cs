/*
 * Plays looping background music: the menu track from start, then after a game-play event it fades
 * for three seconds into one of three random tracks, or after an intro event it fades for 1.5
 * seconds into the intro track. The coroutines raise the fade flag and reset nVolume. FixedUpdate
 * does the lowering and otherwise holds the volume at 0.7, or at 0 when music is off.
 */
using UnityEngine;
using System.Collections;

public class MusicManager : MonoBehaviour 
{
	public AudioClip music1;
	public AudioClip music2;
	public AudioClip music3;
	public AudioClip menuMusic;
	public AudioClip introMusic;
	public int musicStage;
	float nVolume;
	public float fadeSpeed;
	bool fade;

	void Start()
	{
		EventManager.GamePlay += GamePlay;
		EventManager.PlayIntro += PlayIntro;

		audio.clip = menuMusic;
		audio.loop = true;

		if(!SettingsManager.music)
		{
			audio.volume = 0;
		}

		audio.Play();
	}

	void OnDestroy()
	{
		EventManager.GamePlay -= GamePlay;
		EventManager.PlayIntro -= PlayIntro;

	}
	
	void FixedUpdate () 
	{
		if(fade == true && SettingsManager.music == true)
		{
			// This lowers the volume every physics step; with fadeSpeed 0.2, three seconds take it
			// from 0.7 to about 0.1.
			nVolume -= fadeSpeed * Time.deltaTime;
			audio.volume = nVolume;
		}
		else
		{
			if(!SettingsManager.music)
			{
				audio.volume = 0;
			}
			else
			{
				audio.volume = 0.7f;
			}
		}
	}

	void GamePlay()
	{
		// A skipped intro's fade must not switch to the intro music during play.
		StopAllCoroutines();
		StartCoroutine(FadeOut());
	}

	void PlayIntro()
	{
		StartCoroutine(IntroFadeOut());
	}

	IEnumerator FadeOut()
	{
		fade = true;
		nVolume = 0.7f;
		yield return new WaitForSeconds(3);
		fade = false;
		// The int overload excludes the upper bound, so musicStage is 1, 2 or 3.
		musicStage = Random.Range(1,4);

		switch(musicStage)
		{
		case 1:
			audio.clip = music1;
			break;

		case 2:
			audio.clip = music2;
			break;

		case 3:
			audio.clip = music3;
			break;
		}

		audio.volume = 0.7f;

		if(!SettingsManager.music)
		{
			audio.volume = 0;
		}

		audio.Play();
	}
	
	IEnumerator IntroFadeOut()
	{
		fade = true;
		nVolume = 0.7f;
		yield return new WaitForSeconds(1.5f);
		fade = false;

		audio.clip = introMusic;

		audio.volume = 0.7f;

		if(!SettingsManager.music)
		{
			audio.volume = 0;
		}

		audio.Play();
	}
}
