// Stand-in for the Unity engine, which cannot run here: only the members that the game's scripts
// call, and Engine, the player loop that the host program drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object; true in a condition until it is destroyed.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Destroys the object with its children and components, sending them OnDestroy.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			foreach (var child in obj.transform.children.ToArray())
				Destroy(child.gameObject);
			obj.SendMessage("OnDestroy");
			GameObject.all.Remove(obj);
			obj.destroyed = true;
			obj.components.ForEach(component => component.destroyed = true);
		}

		/// <summary>
		/// The first component of type T on an active object.
		/// </summary>
		public static T FindObjectOfType<T>() where T : Component
		{
			return GameObject.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// The first active object of that name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// The component on this object or, failing that, the first found down its children.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// Sends OnEnable or OnDisable to the components when the state changes.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			SendMessage(value ? "OnEnable" : "OnDisable");
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every component that has one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var component in components.ToArray())
				component.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void Call(string methodName, object value = null)
		{
			var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Runs the routine up to its first yield; Engine resumes it when its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Collider : Component
	{
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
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

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public override string ToString()
		{
			return string.Format("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static float Floor(float f)
		{
			return (float)Math.Floor(f);
		}
	}

	/// <summary>
	/// Scaled game time: each frame's deltaTime is its step times timeScale.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	/// <summary>
	/// The tilt sensor's stand-in: the host sets acceleration.
	/// </summary>
	public static class Input
	{
		public static Vector3 acceleration;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets()
		{
		}
	}

	public static class Application
	{
		/// <summary>
		/// No browser here: prints the address.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("Open URL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Saved values, kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}
	}

	/// <summary>
	/// The player loop, for the host program; not part of the engine's scripting API.
	/// </summary>
	public static class Engine
	{
		private static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				var wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		/// <summary>
		/// One frame on the active objects: Start once before a component's first Update, then
		/// Update, the coroutines whose wait has run out in scaled time, then LateUpdate.
		/// </summary>
		public static void Frame(float step)
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var behaviour in Running().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (var behaviour in Running())
				behaviour.Call("Update");
			foreach (var due in routines.Where(r => r.wake <= Time.time).ToList())
			{
				routines.Remove(due);
				if (due.owner)
					Resume(due.owner, due.routine);
			}
			foreach (var behaviour in Running())
				behaviour.Call("LateUpdate");
		}

		/// <summary>
		/// Destroys every object, as loading another scene does.
		/// </summary>
		public static void Unload()
		{
			foreach (var gameObject in GameObject.all.ToArray())
				if (gameObject)
					Object.Destroy(gameObject);
		}

		private static List<MonoBehaviour> Running()
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
		}
	}
}
