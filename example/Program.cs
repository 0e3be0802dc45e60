using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: loads level 0 and reads commands from standard input, one a line, stepping frames
/// as they say. End of input or the game's Quit ends the run.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		Application.LoadLevel(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line, Console.Out);
	}

	/// <summary>wait S, press KEY, hold KEY, release KEY, click TEXT, click X Y, show, quit.</summary>
	public static void Do(string line, TextWriter output)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key = KeyCode.A;
		if (words.Length == 0)
			return;
		if (words[0] is "press" or "hold" or "release" && !Enum.TryParse(arg, true, out key))
		{
			output.WriteLine("unknown key: " + arg);
			return;
		}
		switch (words[0])
		{
			case "wait":
				if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
					Frames((int)Math.Round(seconds / Engine.step));
				else
					output.WriteLine("wait takes seconds: " + arg);
				break;
			case "press":
				Engine.keys.Add(key);
				Frames(1);
				Engine.keys.Remove(key);
				Frames(1);
				break;
			case "hold":
				Engine.keys.Add(key);
				break;
			case "release":
				Engine.keys.Remove(key);
				break;
			case "click":
				Click(arg, output);
				break;
			case "show":
				Show(output);
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				output.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
			Engine.Step();
	}

	/// <summary>Clicks the button with that text drawn last frame, or a screen point.</summary>
	static void Click(string arg, TextWriter output)
	{
		string[] point = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (point.Length == 2 && float.TryParse(point[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(point[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
			Engine.Click(x, y);
		else
		{
			Drawn button = Engine.drawn.LastOrDefault(d => d.kind == "Button" && d.text == arg);
			if (button == null)
			{
				output.WriteLine("no button: " + arg);
				return;
			}
			Engine.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
		}
		Frames(2);
	}

	/// <summary>Prints the screen: cameras, GUI textures, what OnGUI drew, the music and sounds that play, and the scene's objects.</summary>
	static void Show(TextWriter output)
	{
		foreach (GameObject o in Engine.Objects)
		{
			Camera camera = o.GetComponent<Camera>();
			if (camera != null && camera.enabled)
				output.WriteLine("camera " + o.name + " fov " + F(camera.fieldOfView));
			GUITexture texture = o.GetComponent<GUITexture>();
			if (texture != null)
				output.WriteLine("guitexture " + o.name + " alpha " + F(texture.color.a));
		}
		foreach (Drawn d in Engine.drawn)
			output.WriteLine(d.kind + " [" + string.Join(",", new[] { d.rect.x, d.rect.y, d.rect.width, d.rect.height }.Select(v => (int)Math.Round(v))) + "] "
				+ d.text + (d.size > 0 ? " (size " + d.size + ")" : ""));
		foreach (GameObject o in Engine.Objects)
		{
			AudioSource audio = o.GetComponent<AudioSource>();
			if (audio != null && audio.isPlaying)
				output.WriteLine("audio " + o.name + " plays " + audio.clip?.name + " volume " + F(audio.volume));
		}
		foreach (IGrouping<string, GameObject> named in Engine.Objects.GroupBy(o => o.name))
		{
			GameObject o = named.First();
			Texture2D texture = o.GetComponent<Renderer>()?.material.mainTexture;
			output.WriteLine("object " + named.Key + " x" + named.Count()
				+ (named.Count() == 1 ? " at (" + F(o.transform.position.x) + ", " + F(o.transform.position.y) + ", " + F(o.transform.position.z) + ")" : "")
				+ (texture != null ? " texture " + texture.name : ""));
		}
	}

	static string F(float value)
	{
		return value.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
