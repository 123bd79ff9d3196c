// A stand-in for the Unity engine, which can't be had here: written from the calls of Ride01's scripts, not Unity's code.
// It holds only what the scripts, the example and the tests call, and runs the player loop and the 2D contacts as Unity does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		// eases current toward target, so that it is nearly there after smoothTime; it stands still while time does
		public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
		{
			if (Time.deltaTime == 0)
			{
				return current;
			}
			// currentVelocity is only written, never read, unlike Unity, which takes it in to
			// carry the motion between calls.
			float share = 1 - (float)Math.Exp(-4 * Time.deltaTime / smoothTime);
			Vector3 step = new Vector3((target.x - current.x) * share, (target.y - current.y) * share, (target.z - current.z) * share);
			currentVelocity = new Vector3(step.x / Time.deltaTime, step.y / Time.deltaTime, step.z / Time.deltaTime);
			return current + step;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		// a fixed frame of a sixtieth of a second, scaled
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public class GameObject
	{
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();

		public string name;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return live.Find(g => g.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return live.Find(g => g.tag == tag);
		}
	}

	public class Component
	{
		internal GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class Canvas : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class Animator : Behaviour
	{
		public float speed = 1;
	}

	// an orthographic 2D camera, 16 wide and 10 high; z is the depth from it
	public class Camera : Behaviour
	{
		/// <summary>
		/// enabled is not checked here, unlike Unity, which gives the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 offset = position - transform.position;
			return new Vector3(offset.x / 16 + 0.5f, offset.y / 10 + 0.5f, offset.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * 16, (position.y - 0.5f) * 10, position.z);
		}
	}

	// kept in a small text file in the working directory, a key=value a line
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Load()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					string[] pair = line.Split('=');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			Load().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		// read by the host, which ends its run
		public static bool hasQuit;

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	// the host's part: Unity's player loop and the contacts of its 2D physics, driven by the example and the tests
	public static class PlayerLoop
	{
		internal class Contact
		{
			public GameObject a;
			public GameObject b;
			public bool touching;
			public bool parted;
		}

		internal static List<Contact> contacts = new List<Contact>();

		public static void Touch(GameObject a, GameObject b)
		{
			contacts.Add(new Contact { a = a, b = b });
		}

		public static void Part(GameObject a, GameObject b)
		{
			foreach (Contact contact in contacts)
			{
				if ((contact.a == a && contact.b == b) || (contact.a == b && contact.b == a))
				{
					contact.parted = true;
				}
			}
		}

		public static void Frame()
		{
			// Awake and OnEnable are never sent here, unlike Unity, which sends them as a script
			// is added.
			List<MonoBehaviour> scripts = GameObject.live.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
			{
				if (script.enabled && !script.started)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (Contact contact in contacts.ToList())
			{
				Collider2D a = contact.a.GetComponent<Collider2D>();
				Collider2D b = contact.b.GetComponent<Collider2D>();
				if (a.enabled && b.enabled)
				{
					string message = contact.parted ? "OnTriggerExit2D" : contact.touching ? "OnTriggerStay2D" : "OnTriggerEnter2D";
					contact.touching = true;
					// as in Unity, these reach disabled scripts too
					foreach (MonoBehaviour script in contact.a.components.OfType<MonoBehaviour>())
					{
						Send(script, message, b);
					}
					foreach (MonoBehaviour script in contact.b.components.OfType<MonoBehaviour>())
					{
						Send(script, message, a);
					}
				}
				if (contact.parted)
				{
					contacts.Remove(contact);
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (script.enabled && script.started)
				{
					Send(script, "Update");
				}
			}
		}

		// the scripts' messages are private, so they are found by name
		static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(script, args);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// how each scene is built, told by the host
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		public static void LoadScene(string sceneName)
		{
			// The scene is swapped at once, unlike Unity, which completes the load in the next
			// frame.
			GameObject.live.Clear();
			PlayerLoop.contacts.Clear();
			scenes[sceneName]();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
