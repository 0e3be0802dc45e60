// A stand-in for the Unity engine: the host's side. It keeps the loaded scene, steps frames,
// runs the scripts' messages and coroutines, loads levels and takes the keys and clicks fed to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds a frame; FixedUpdate gets one physics step of it.</summary>
		public const float step = 0.02f;

		/// <summary>Keys held now; the host adds and removes them between frames.</summary>
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<Drawn> drawn = new List<Drawn>();
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool inFixed;
		internal static readonly List<string> levelNames = new List<string>();

		static readonly List<Action> levels = new List<Action>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static int pendingLevel = -1;
		static bool inFrame;
		static double clock;
		static float clickX, clickY;
		static bool click;

		/// <summary>The active objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> Objects => objects.Where(o => o.activeSelf);

		/// <summary>Registers the next level index under a name, with what builds its scene.</summary>
		public static void AddLevel(string name, Action build)
		{
			levelNames.Add(name);
			levels.Add(build);
		}

		/// <summary>Takes an object out of the scene, as a template that Instantiate copies.</summary>
		public static GameObject Prefab(GameObject template)
		{
			objects.Remove(template);
			behaviours.RemoveAll(b => b.gameObject == template);
			return template;
		}

		/// <summary>A click at a screen point, for the first control of the next frame that holds it.</summary>
		public static void Click(float x, float y)
		{
			click = true;
			clickX = x;
			clickY = y;
		}

		public static void Step()
		{
			inFrame = true;
			down = new HashSet<KeyCode>(keys.Except(held));
			up = new HashSet<KeyCode>(held.Except(keys));
			clock += step * Time.timeScale;

			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.gameObject.activeSelf && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			}
			if (Time.timeScale > 0)
			{
				inFixed = true;
				Send("FixedUpdate");
				foreach (GameObject o in objects.ToArray())
				{
					if (o.activeSelf)
						o.GetComponent<Rigidbody>()?.Step();
				}
				inFixed = false;
			}
			Send("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (clock >= r.wake - 1e-6 && !Advance(r))
					routines.Remove(r);
			}
			drawn.Clear();
			Send("OnGUI");
			click = false;

			foreach (GameObject o in doomed.ToArray())
				Remove(o);
			doomed.Clear();
			if (pendingLevel >= 0)
				LoadNow();
			held = new HashSet<KeyCode>(keys);
			inFrame = false;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started && b.gameObject.activeSelf)
					b.Send(message);
			}
		}

		internal static void Load(int index)
		{
			pendingLevel = index;
			if (!inFrame)
				LoadNow();
		}

		static void LoadNow()
		{
			foreach (GameObject o in objects.ToArray())
				Remove(o);
			int index = pendingLevel;
			pendingLevel = -1;
			Application.loadedLevelName = levelNames[index];
			levels[index]();
		}

		internal static void Destroy(GameObject o)
		{
			doomed.Add(o);
		}

		static void Remove(GameObject o)
		{
			if (!objects.Remove(o))
				return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>())
				b.Send("OnDestroy");
			behaviours.RemoveAll(b => b.gameObject == o);
			routines.RemoveAll(r => r.owner.gameObject == o);
		}

		internal static void Start(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, routine = routine };
			if (Advance(r))
				routines.Add(r);
		}

		internal static void Stop(MonoBehaviour owner)
		{
			routines.RemoveAll(r => r.owner == owner);
		}

		/// <summary>Runs the routine to its next yield and sets when it wakes; false once it has ended.</summary>
		static bool Advance(Routine r)
		{
			if (!r.routine.MoveNext())
				return false;
			r.wake = clock + ((WaitForSeconds)r.routine.Current).seconds;
			return true;
		}

		internal static void Draw(string kind, Rect rect, string text, GUIStyle style)
		{
			drawn.Add(new Drawn(kind, rect, text, style == null ? 0 : style.fontSize));
		}

		/// <summary>Whether this frame's click falls in the rect; the first control that holds it takes it.</summary>
		internal static bool Clicked(Rect rect, out float x)
		{
			x = clickX;
			if (!click || clickX < rect.x || clickX >= rect.x + rect.width || clickY < rect.y || clickY >= rect.y + rect.height)
				return false;
			click = false;
			return true;
		}

		sealed class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public double wake;
		}
	}

	/// <summary>One thing OnGUI drew: its kind, rect, text (a texture's name, a toggle's or slider's value) and font size.</summary>
	public record Drawn(string kind, Rect rect, string text, int size);
}
