// A stand-in for the Unity engine: time, input, screen, levels, saved settings, the log and the
// immediate-mode GUI, as the game's scripts call them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>The fixed step inside FixedUpdate; elsewhere the frame scaled by timeScale.</summary>
		public static float deltaTime => Engine.inFixed ? Engine.step : Engine.step * timeScale;
	}

	public enum KeyCode
	{
		A, D, S, W, Alpha1, Alpha2, LeftBracket, RightBracket, Escape, LeftShift,
		UpArrow, DownArrow, LeftArrow, RightArrow
	}

	public static class Input
	{
		public static bool anyKey => Engine.keys.Count > 0;
		public static bool anyKeyDown => Engine.down.Count > 0;

		public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);

		/// <summary>"Horizontal" is Left/Right or A/D, "Vertical" Up/Down or W/S: -1, 0 or 1.</summary>
		public static float GetAxis(string axis)
		{
			switch (axis)
			{
				case "Horizontal": return Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A);
				case "Vertical": return Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);
			}
			throw new ArgumentException("Input Axis " + axis + " is not setup");
		}

		public static bool GetButtonDown(string button) => Engine.down.Contains(Button(button));
		public static bool GetButtonUp(string button) => Engine.up.Contains(Button(button));

		static float Axis(KeyCode key, KeyCode other) => GetKey(key) || GetKey(other) ? 1 : 0;

		static KeyCode Button(string button)
		{
			if (button == "boost")
				return KeyCode.LeftShift;
			throw new ArgumentException("Input Button " + button + " is not setup");
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>At the end of the frame every object of the scene goes and the level is built.</summary>
		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static void LoadLevel(string name)
		{
			Engine.Load(Engine.levelNames.IndexOf(name));
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	/// <summary>Kept in a plain text file, key=value a line, so they last from one launch to the next.</summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		public static bool HasKey(string key) => Read().ContainsKey(key);

		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int i = line.IndexOf('=');
					if (i > 0)
						prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
				}
			}
			return prefs;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public sealed class GUIStyle
	{
		public int fontSize;
	}

	public sealed class GUISkin
	{
	}

	/// <summary>Each call records what it draws this frame; a click goes to the first control that holds it.</summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Label(Rect position, string text)
		{
			Label(position, text, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("Label", position, text, style);
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.Draw("Texture", position, image?.name, null);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Engine.Draw("Button", position, text, style);
			return Engine.Clicked(position, out _);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			if (Engine.Clicked(position, out _))
				value = !value;
			Engine.Draw("Toggle", position, value ? "on" : "off", null);
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			if (Engine.Clicked(position, out float x))
				value = leftValue + Mathf.Clamp01((x - position.x) / position.width) * (rightValue - leftValue);
			Engine.Draw("Slider", position, value.ToString("0.00"), null);
			return value;
		}
	}
}
