// Stand-in for the Unity engine, which is not here and is not rebuilt: only the types and members
// that the scripts use. The frame loop (Engine) is the one thing it adds, for the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object { public string name; }
	public class Texture2D : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool started;
		public Transform transform;
		public bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only the flag is set here, unlike Unity, which also sends OnEnable or OnDisable and
		/// makes the children inactive in the hierarchy.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake and Start wait here for the next Engine.Frame, unlike Unity, which calls Awake at
		/// once on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component GetComponent(string type) { return components.Find(c => c.GetType().Name == type); }

		// Calls the method of that name on each component, with the argument when it takes one.
		public void SendMessage(string method, object arg = null)
		{
			foreach (Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m != null) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent("AudioSource"); } }
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine, -1); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Collider : Component { }
	public class Collision { public GameObject gameObject; }
	public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }

	// Children keep their offset from the parent and turn with it, about the vertical axis only.
	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public float yaw;
		public Transform root { get { return parent == null ? this : parent.root; } }
		float worldYaw { get { return parent == null ? yaw : parent.worldYaw + yaw; } }
		public Vector3 position { get { return parent == null ? localPosition : parent.position + Turn(parent.worldYaw, localPosition); } }
		public void Translate(float x, float y, float z) { localPosition = localPosition + Turn(yaw, new Vector3(x, y, z)); }
		/// <summary>
		/// Only y is used here, unlike Unity, which also turns about x and z.
		/// </summary>
		public void Rotate(float x, float y, float z) { yaw += y; }

		static Vector3 Turn(float degrees, Vector3 v)
		{
			double r = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) + v.z * Math.Sin(r)), v.y, (float)(v.z * Math.Cos(r) - v.x * Math.Sin(r)));
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }

		public static float Angle(Vector2 from, Vector2 to)
		{
			double d = Distance(from, zero) * Distance(to, zero);
			return d < 1e-15 ? 0 : (float)(Math.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / d, -1, 1)) * 180 / Math.PI);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Mathf
	{
		/// <summary>
		/// A fixed tolerance here, unlike Unity, which scales it with the size of the values.
		/// </summary>
		public static bool Approximately(float a, float b) { return Math.Abs(a - b) < 1e-6f; }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape }
	public struct Touch { public int fingerId; public Vector2 position; public TouchPhase phase; }

	// The host sets the touches, and the keys pressed in this frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public static class Screen
	{
		public static int width = 1280, height = 800, sleepTimeout;
		public static ScreenOrientation orientation;
	}

	// Scenes are not written: loading one records its name, and the frame loop drops the scene.
	public static class Application
	{
		public static string loadedLevelName = "", levelToLoad;
		public static bool quitAsked;
		static List<string> levels = new List<string>();

		/// <summary>
		/// Gives scenes indices in the order their names are first asked for, unlike Unity, which
		/// gives the index in the build settings.
		/// </summary>
		public static int loadedLevel
		{
			get { if (!levels.Contains(loadedLevelName)) levels.Add(loadedLevelName); return levels.IndexOf(loadedLevelName); }
		}

		public static void LoadLevel(string name) { levelToLoad = name; }
		public static void LoadLevel(int index) { LoadLevel(levels[index]); }
		public static void Quit() { quitAsked = true; }
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public struct Color { public float r, g, b, a; public static Color red = new Color { r = 1, a = 1 }; }
	public enum FontStyle { BoldAndItalic }
	public class GUIStyleState { public Color textColor; }
	public class GUIStyle { public GUIStyleState normal = new GUIStyleState(); public int fontSize; public FontStyle fontStyle; public Font font; }
	public class GUISkin { public GUIStyle box = new GUIStyle(); }

	// The GUI's turn, in degrees: the only part of the matrix that the scripts change.
	public struct Matrix4x4 { public float angle; }

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot) { GUI.matrix.angle += angle; }
	}

	// What the frame draws is kept in drawn; the host names the button it clicks in this frame.
	public static class GUI
	{
		public static Color color;
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin();
		public static List<string> drawn = new List<string>();
		public static string clicked;

		public static void Label(Rect position, string text) { drawn.Add(text); }
		public static void Box(Rect position, string text, GUIStyle style) { drawn.Add(text); }
		public static bool Button(Rect position, string text) { drawn.Add(text); return text == clicked; }
		public static void DrawTexture(Rect position, Texture2D image) { drawn.Add(image.name + " turned " + matrix.angle); }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		/// <summary>
		/// Only the clip's name is logged here; Unity plays the sound.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log("plays " + clip.name); }
	}

	// The frame loop, added for the host: Unity runs it itself.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		// Runs the routine on to its next wait, at its place in the list (index), or as a new one (-1).
		internal static bool Resume(IEnumerator routine, int index)
		{
			bool goesOn = routine.MoveNext();
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			var next = (routine, Time.time + (wait == null ? 0 : wait.seconds));
			if (index < 0) { if (goesOn) routines.Add(next); }
			else if (goesOn) routines[index] = next;
			else routines.RemoveAt(index);
			return goesOn;
		}

		static void Each(string method)
		{
			foreach (GameObject o in objects.FindAll(o => o.activeSelf)) o.SendMessage(method);
		}

		// One frame of the scene: Awake and Start once, Update, the coroutines that are due, then OnGUI.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.drawn.Clear();
			foreach (GameObject o in objects.FindAll(o => o.activeSelf && !o.started))
			{
				o.started = true;
				o.SendMessage("Awake");
				o.SendMessage("Start");
			}
			Each("Update");
			for (int i = 0; i < routines.Count; i++)
				if (routines[i].at <= Time.time && !Resume(routines[i].routine, i)) i--;
			Each("OnGUI");
			Input.keysDown.Clear();
			GUI.clicked = null;
			if (Application.levelToLoad == null) return;
			objects.Clear();
			routines.Clear();
			Application.loadedLevelName = Application.levelToLoad;
			Application.levelToLoad = null;
		}
	}
}
