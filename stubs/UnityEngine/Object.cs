// A stand-in for the Unity engine: objects, components and the scripts' base class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Copies a template with all its components and their field values into the scene.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The rotation is ignored and the original must be a GameObject, unlike Unity, which
			// applies the rotation and copies any Object.
			GameObject template = (GameObject)original;
			GameObject copy = new GameObject(template.name + "(Clone)");
			copy.transform.localScale = template.transform.localScale;
			copy.transform.position = position;
			foreach (Component c in template.components)
			{
				if (!(c is Transform))
					copy.Attach(c.Clone());
			}
			return copy;
		}

		/// <summary>Removes the object at the end of the frame, after OnDestroy.</summary>
		public static void Destroy(Object obj)
		{
			// Only whole GameObjects are taken: a component throws on this cast, unlike Unity,
			// which removes just that component.
			Engine.Destroy((GameObject)obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			Attach(new Transform());
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform => (Transform)components[0];
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			// Only the flag changes; no OnEnable or OnDisable is sent, unlike Unity.
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b && Engine.objects.Contains(this))
				Engine.behaviours.Add(b);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Clone()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Engine.Send never reads this, so a disabled script still gets Update, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Runs the routine up to its first yield, then resumes it after each WaitForSeconds.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Start(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.Stop(this);
		}

		/// <summary>Calls the script's method of that name, if it has one.</summary>
		internal void Send(string message)
		{
			Type type = GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
				messages[(type, message)] = method;
			}
			method?.Invoke(this, null);
		}
	}

	public sealed class Transform : Component
	{
		Vector3 forward = Vector3.forward;

		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			// The parent's rotation and scale are ignored, unlike Unity, which applies both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>Turns the forward axis to the target.</summary>
		public void LookAt(Transform target)
		{
			Vector3 to = target.position - position;
			if (to.magnitude > 0)
				forward = to / to.magnitude;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 v)
		{
			Vector3 right = Vector3.Cross(Vector3.up, forward);
			right = right.magnitude > 1e-6f ? right / right.magnitude : Vector3.right;
			Vector3 up = Vector3.Cross(forward, right);
			position = position + right * v.x + up * v.y + forward * v.z;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
