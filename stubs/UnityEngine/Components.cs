// A stand-in for the Unity engine: the plain components the game's objects carry, and its assets.
// Sound and art are missing: clips and textures are blank placeholders with a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		Vector3 force;

		public Vector3 velocity;
		public float drag;

		public void AddForce(Vector3 f)
		{
			force = force + f;
		}

		/// <summary>One physics step: the summed force turns into velocity (mass 1), drag slows it, and the body moves.</summary>
		internal void Step()
		{
			velocity = (velocity + force * Engine.step) * Math.Max(0, 1 - drag * Engine.step);
			force = new Vector3(0, 0, 0);
			transform.position = transform.position + velocity * Engine.step;
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public sealed class Halo : Behaviour
	{
	}

	public sealed class GUITexture : Component
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class Texture2D : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public float emissionRate;

		/// <summary>Nothing is rendered, so the particles go nowhere.</summary>
		public void Emit(int count)
		{
		}
	}

	public sealed class Renderer : Component
	{
		public Material material = new Material();

		/// <summary>Each copy gets its own material.</summary>
		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material { color = material.color, mainTexture = material.mainTexture };
			return copy;
		}
	}

	public sealed class Material
	{
		public Color color = Color.white;
		public Texture2D mainTexture;

		public void SetColor(string property, Color value)
		{
			if (property == "_Color")
				color = value;
		}

		public void SetTexture(string property, Texture2D value)
		{
			if (property == "_MainTex")
				mainTexture = value;
		}
	}

	public sealed class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>The clip of the last CrossFade.</summary>
		public string playing;

		public AnimationState this[string clip]
		{
			get
			{
				if (!states.ContainsKey(clip))
					states[clip] = new AnimationState();
				return states[clip];
			}
		}

		public void CrossFade(string clip, float fadeLength)
		{
			playing = clip;
		}
	}

	public sealed class AnimationState
	{
		public int layer;
	}
}
