/*
 * Static settings shared between components without an instance; Player writes spawnRateChange,
 * and MusicManager reads music to mute itself.
 */
using UnityEngine;

public static class SettingsManager 
{
	public static bool paused;
	public static float HUDScale;
	public static float particleQuality;
	public static float cloudOpacity;
	public static float spawnRateChange;

	public static bool sound;

	public static bool music;

	public static bool canPause;
	public static float maxHudScale;

	public static bool debug = false;

}
