// Stand-in for the Unity engine: only the members that src/ and example/ call. No rendering,
// physics or sound. Engine does Unity's player loop: it holds the loaded scene and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Marks the object destroyed at once, so it tests false straight away. Unity delays
		/// destruction until after the current Update loop.
		/// </summary>
		public static void Destroy (GameObject obj) { obj.destroyed = true; }

		public static void Destroy (GameObject obj, float t) { Engine.After (t, () => Destroy (obj)); }

		public static void DestroyObject (GameObject obj) { Destroy (obj); }

		public static GameObject Instantiate (GameObject original)
		{
			// Only name and tag are copied. Unity's Instantiate clones every component and child
			// of the original.
			GameObject clone = new GameObject (original.name + "(Clone)");
			clone.tag = original.tag;
			Console.WriteLine ("instantiate " + clone.name);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes here. Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		/// <summary>Calls the method of that name on each script of this object, as Unity does.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Call (methodName, value);
		}

		public static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name && o.activeInHierarchy); }

		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.Find (o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { Engine.After (time, () => Call (methodName, null)); }

		public static void print (object message) { Console.WriteLine (message); }

		internal void Call (string methodName, object value)
		{
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, value == null ? null : new [] { value });
		}
	}

	public class Transform : Component
	{
		Transform p;
		List<Transform> children = new List<Transform> ();
		Vector3 e;

		public Transform parent
		{
			get { return p; }
			set
			{
				if (p != null) p.children.Remove (this);
				p = value;
				if (p != null) p.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		/// <summary>Each angle is kept within 0 to 360 degrees.</summary>
		public Vector3 eulerAngles
		{
			get { return e; }
			set { e = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z)); }
		}

		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }

		public void Rotate (float x, float y, float z) { eulerAngles = new Vector3 (e.x + x, e.y + y, e.z + z); }
	}

	public struct Vector2
	{
		public float x, y;

		public static implicit operator Vector2 (Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }

		public static float Distance (Vector2 a, Vector2 b) { return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return Math.Min (Math.Max (value, min), max); }

		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
	}

	public static class Time
	{
		public static float deltaTime, time, unscaledTime, timeScale = 1;
	}

	public enum KeyCode { None, Escape, Space, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>The example sets these for one frame; Engine.Frame clears them.</summary>
	public static class Input
	{
		public static KeyCode keyDown, keyUp;
		public static bool mouseDown, mouseUp;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) { return touches [index]; }

		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }

		public static bool GetKeyUp (KeyCode key) { return key == keyUp; }

		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
	}

	/// <summary>Kept in memory: a key never set reads 0.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) { values [key] = value; }

		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static int loadedLevel;
		/// <summary>Set by Quit; the example then stops.</summary>
		public static bool quit;
		internal static int next = -1;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) { next = index; }

		public static void Quit () { quit = true; }

		public static void OpenURL (string url) { Console.WriteLine ("open " + url); }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		float until;

		public bool isPlaying { get { return Time.unscaledTime < until; } }

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			// volumeScale is ignored here, while Unity scales the clip's volume by it.
			if (!enabled)
				return;
			until = Math.Max (until, Time.unscaledTime + clip.length);
			Console.WriteLine ("sound " + clip.name);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Animator : Behaviour { }

	public static class Debug
	{
		public static void LogError (object message) { Console.WriteLine (message); }
	}

	/// <summary>Unity's player loop: the loaded scene's objects, the frames and the timers.</summary>
	public static class Engine
	{
		/// <summary>Builds the objects of the scene with that build index.</summary>
		public static Action<int> buildScene;
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>> ();

		/// <summary>Starts the program anew, with nothing saved, and loads the scene.</summary>
		public static void Start (int level)
		{
			PlayerPrefs.DeleteAll ();
			Time.timeScale = AudioListener.volume = 1;
			Application.quit = false;
			Load (level);
		}

		static void Load (int level)
		{
			objects.Clear ();
			timers.Clear ();
			Application.loadedLevel = level;
			Application.next = -1;
			buildScene (level);
			Frame (0);
		}

		/// <summary>Awake, Start, Update, the timers that are due, then a level asked for, whose first
		/// frame takes no time.</summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.unscaledTime += seconds;
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.awoken) { b.awoken = true; b.Call ("Awake", null); }
			foreach (MonoBehaviour b in Behaviours ())
				if (b.enabled && !b.started) { b.started = true; b.Call ("Start", null); }
			foreach (MonoBehaviour b in Behaviours ())
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) b.Call ("Update", null);
			foreach (KeyValuePair<float, Action> t in timers.FindAll (t => t.Key <= Time.time + 0.0001f)) {
				timers.Remove (t);
				t.Value ();
			}
			Input.keyDown = Input.keyUp = KeyCode.None;
			Input.mouseDown = Input.mouseUp = false;
			Input.touches = new Touch[0];
			if (Application.next >= 0)
				Load (Application.next);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				if (o.activeInHierarchy)
					list.AddRange (o.components.OfType<MonoBehaviour> ());
			return list;
		}

		internal static void After (float seconds, Action action) { timers.Add (new KeyValuePair<float, Action> (Time.time + seconds, action)); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement { }
