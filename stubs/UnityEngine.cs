// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// and the example call, Unity 4 style, with no physics, rendering or sound. Engine is its own part
// that the example drives: the scene registry, the frame, the host's click and what the last frame drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<string> drawn = new List<string> ();
		public static Rect? click;
		internal static string nextScene;

		public static void Reset ()
		{
			objects.Clear ();
			drawn.Clear ();
			click = null;
			nextScene = null;
			Application.loadedLevelName = null;
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1));
			Time.timeScale = 1;
		}

		public static void Click (float x, float y)
		{
			click = new Rect (x, y, 0, 0);
		}

		/// <summary>
		/// Runs one frame: coroutines, Start once, Update, OnGUI twice; then swaps in a scene that was
		/// asked for. Returns true when it did.
		/// </summary>
		public static bool Frame ()
		{
			foreach (MonoBehaviour s in Scripts (true)) Step (s);
			foreach (MonoBehaviour s in Scripts (false)) {
				s.started = true;
				IEnumerator routine = Call (s, "Start", null) as IEnumerator;
				if (routine != null) {
					s.routine = routine;
					Step (s);
				}
			}
			foreach (MonoBehaviour s in Scripts (true)) Call (s, "Update", null);
			// Unity calls OnGUI once per event: here the click's event, then the repaint.
			for (int pass = 0; pass < 2; pass++) {
				drawn.Clear ();
				foreach (MonoBehaviour s in Scripts (true)) Call (s, "OnGUI", null);
				click = null;
			}
			if (nextScene == null) return false;
			string name = nextScene;
			nextScene = null;
			objects.RemoveAll (o => !o.kept);
			Application.loadedLevelName = name;
			scenes [name] ();
			return true;
		}

		static List<MonoBehaviour> Scripts (bool started)
		{
			List<MonoBehaviour> found = new List<MonoBehaviour> ();
			foreach (GameObject o in objects.ToArray ())
				foreach (Component c in o.components)
					if (o.activeSelf && c is MonoBehaviour && ((MonoBehaviour)c).started == started) found.Add ((MonoBehaviour)c);
			return found;
		}

		internal static MethodInfo Find (Component s, string method)
		{
			return s.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}

		internal static object Call (Component s, string method, object value)
		{
			MethodInfo m = Find (s, method);
			if (m == null || !s.gameObject.activeSelf) return null;
			try {
				return m.Invoke (s, m.GetParameters ().Length == 1 ? new object[] { value } : null);
			} catch (TargetInvocationException e) {
				Log (e.InnerException);
				return null;
			}
		}

		static void Step (MonoBehaviour s)
		{
			if (s.routine == null || !s.gameObject.activeSelf) return;
			try {
				if (!s.routine.MoveNext ()) s.routine = null;
			} catch (Exception e) {
				s.routine = null;
				Log (e);
			}
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		static void Log (Exception e)
		{
			Debug.Log (e.GetType ().Name + ": " + e.Message);
		}
	}

	public class Object
	{
		public string name;

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components)
					if (o.activeSelf && type.IsInstanceOfType (c)) return c;
			return null;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject o = target as GameObject ?? ((Component)target).gameObject;
			o.kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public bool activeSelf = true;

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.activeSelf && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody> (); } }
		public Collider collider { get { return gameObject.collider; } }

		public void SendMessage (string methodName, object value = null)
		{
			bool heard = false;
			foreach (Component c in gameObject.components.ToArray ())
				if (c is MonoBehaviour && Engine.Find (c, methodName) != null) {
					heard = true;
					Engine.Call (c, methodName, value);
				}
			if (!heard) Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		internal IEnumerator routine;
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Collider
	{
		/// <summary>
		/// rpm stays whatever is assigned, unlike Unity, where the physics engine sets it from the
		/// wheel's spin.
		/// </summary>
		public float rpm;
		public float motorTorque;
	}

	/// <summary>
	/// Fields only: nothing here moves the body or reads drag, constraints or centerOfMass, unlike
	/// Unity, whose physics applies them each step.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public float drag;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64
	}

	public class Collision
	{
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
	}

	public struct Quaternion
	{
		public static Quaternion identity = new Quaternion ();
	}

	/// <summary>Only translation and scale: the scripts' GUI matrices use no rotation.</summary>
	public struct Matrix4x4
	{
		public Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			return new Matrix4x4 { position = pos, scale = s };
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString ()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle label = new GUIStyle { name = "label" };
	}

	public static class GUI
	{
		static GUISkin current = new GUISkin ();
		public static Matrix4x4 matrix;

		public static GUISkin skin {
			get { return current; }
			set { current = value ?? new GUISkin (); }
		}

		static Rect Draw (string kind, string what, Rect r)
		{
			Rect s = new Rect (r.x * matrix.scale.x + matrix.position.x, r.y * matrix.scale.y + matrix.position.y,
				r.width * matrix.scale.x, r.height * matrix.scale.y);
			Engine.drawn.Add (kind + " " + what + " " + s);
			return s;
		}

		public static bool Button (Rect position, string text)
		{
			return Button (position, text, skin.button);
		}

		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect s = Draw ("button", text != "" ? text : style.name, position);
			Rect? c = Engine.click;
			if (c == null || c.Value.x < s.x || c.Value.x >= s.x + s.width || c.Value.y < s.y || c.Value.y >= s.y + s.height)
				return false;
			Engine.click = null;
			return true;
		}

		public static void Box (Rect position, string text, GUIStyle style)
		{
			Draw ("box", text != "" ? text : style.name, position);
		}

		public static void DrawTexture (Rect position, Texture image)
		{
			Draw ("texture", image.name, position);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Writable fields here, unlike Unity, where Screen.width and Screen.height are read-only
		/// and follow the window.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Only ints, kept in memory for this process, unlike Unity, which also stores floats and
		/// strings and writes them to disk.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static bool HasKey (string key) { return ints.ContainsKey (key); }
		public static int GetInt (string key) { return HasKey (key) ? ints [key] : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	public class AsyncOperation
	{
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			if (name != null && Engine.scenes.ContainsKey (name)) Engine.nextScene = name;
			else Debug.Log ("Scene '" + name + "' couldn't be loaded: it is not registered");
		}

		public static AsyncOperation LoadLevelAsync (string name)
		{
			LoadLevel (name);
			return new AsyncOperation ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public float volume = 1;
		public AudioClip clip;

		public void Play ()
		{
			// Only logs the clip's name and ignores volume, unlike Unity, which plays the clip
			// through the audio device.
			Debug.Log ("AudioSource plays " + clip.name);
		}
	}
}
