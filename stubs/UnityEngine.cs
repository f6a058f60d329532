// Stand-in for the Unity engine, a host that is not rebuilt here: the members that the scripts call,
// and the engine's part of running them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Destruction happens at once and sends no OnDisable or OnDestroy, unlike Unity, which
		/// calls those and destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				Engine.objects.Remove(g);
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			else
				((Component)o).gameObject.components.Remove((Component)o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}

	public class GameObject : Object
	{
		public bool activeSelf = true;
		public Transform transform;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Awake and OnEnable are sent even when the object is inactive; Unity holds both back
		/// until the object becomes active.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			c.Send("Awake");
			c.Send("OnEnable");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Deactivating sends no OnDisable, unlike Unity, which calls it on the object's enabled
		/// scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeSelf;
			activeSelf = value;
			if (value && !was)
				SendMessage("OnEnable");
		}

		public void SendMessage(string method, object value = null)
		{
			foreach (Component c in components.ToArray())
				c.Send(method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal object Send(string method, object value = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || destroyed)
				return null;
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal Dictionary<string, IEnumerator> routines = new Dictionary<string, IEnumerator>();

		// Runs to the first yield; Engine.Frame steps it after that.
		public void StartCoroutine(string method)
		{
			IEnumerator e = (IEnumerator)Send(method);
			if (e.MoveNext())
				routines[method] = e;
		}

		public void StopCoroutine(string method)
		{
			routines.Remove(method);
		}
	}

	// The player loop, driven by the host (example/ and the tests).
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();

		static List<MonoBehaviour> live()
		{
			return objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}

		public static void Frame()
		{
			foreach (MonoBehaviour b in live().Where(b => !b.started))
			{
				b.started = true;
				b.Send("Start");
			}
			foreach (MonoBehaviour b in live())
				b.Send("Update");
			foreach (MonoBehaviour b in live())
				foreach (KeyValuePair<string, IEnumerator> r in b.routines.ToList())
					if (!r.Value.MoveNext())
						b.routines.Remove(r.Key);
			Time.time += Time.deltaTime;
		}

		// A new start: the scene is emptied and the clock set back.
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList())
				Object.Destroy(g);
			Time.time = 0f;
			Application.isPlaying = true;
		}
	}

	public static class Application
	{
		public static string installerName; // set by the host: the store that installed the app
		public static bool isPlaying = true;
		public static string[] levels = { "Home", "Game" }; // the build's scene list

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			isPlaying = false;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			foreach (GameObject g in Engine.objects.Where(g => !g.kept).ToList())
				Object.Destroy(g);
			foreach (GameObject g in Engine.objects.ToList())
				g.SendMessage("OnLevelWasLoaded", Array.IndexOf(levels, name));
		}
	}

	// Kept in a file, written at each SetInt.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.dat";

		static Dictionary<string, int> load()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return load().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = load();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>
		/// Empty, as SetInt already writes the file; in Unity, Save is what writes pending changes
		/// to disk.
		/// </summary>
		public static void Save() { }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion localRotation;
	}

	public class BoxCollider : Behaviour { }

	public class Sprite : Object { }

	// Clips are blank placeholders: playing one prints its name.
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Debug.Log("play " + clip.name + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("stop " + clip.name);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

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
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Degrees, turned about z, then x, then y, as Unity does.
		public static Quaternion Euler(float x, float y, float z)
		{
			float d = Mathf.PI / 180f;
			System.Numerics.Quaternion q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * d, x * d, z * d);
			return new Quaternion { x = q.X, y = q.Y, z = q.Z, w = q.W };
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Time
	{
		/// <summary>
		/// A fixed 0.02 s per frame; in Unity, deltaTime is the measured length of the last frame.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, while Unity's Random.value can return both 0 and 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
	}
}
