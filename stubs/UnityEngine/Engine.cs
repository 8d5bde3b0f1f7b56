// A stand-in for the Unity engine: the frame loop and scene loading, with the host's side of them, and the
// engine's static services (Application, Time, Screen, Input, Handheld, Debug).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// The host's side: it registers a builder for each scene, loads one and runs frames.
	public static class Engine
	{
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> drawn = new List<string>();
		public static int loadedLevel;
		internal static int levelToLoad = -1;
		public static bool quit;
		public static bool loaded;

		public static void Load(int level)
		{
			Action build;
			if (!scenes.TryGetValue(level, out build))
			{
				Console.WriteLine("no builder for level " + level);
				return;
			}
			objects.Clear();
			drawn.Clear();
			GUI.hot = -1;
			loadedLevel = level;
			loaded = true;
			build();
			// Awake goes to every behaviour, even one on an inactive object, unlike Unity, which
			// calls it only once the object is active.
			foreach (MonoBehaviour behaviour in Behaviours())
				Send(behaviour, "Awake");
		}

		public static void Frame()
		{
			drawn.Clear();
			GUI.buttons = 0;
			if (!Input.mouseWentUp)
				GUI.hot = -1;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && behaviour.gameObject.activeSelf)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			foreach (string message in new string[] { "Update", "OnGUI" })
				foreach (MonoBehaviour behaviour in behaviours)
					if (behaviour.started && behaviour.gameObject.activeSelf)
						Send(behaviour, message);
			Input.Clear();
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects)
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour)
						behaviours.Add((MonoBehaviour)component);
			return behaviours;
		}

		// Messages are found by name, public or not, as Unity finds them.
		private static void Send(MonoBehaviour behaviour, string message)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null)
				method.Invoke(behaviour, null);
		}
	}

	public enum RuntimePlatform
	{
		WindowsEditor,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// Carried out after the frame ends.
		public static void LoadLevel(int index)
		{
			Console.WriteLine("load level " + index);
			Engine.levelToLoad = index;
		}

		public static void OpenURL(string url)
		{
			// The URL is only printed here, where Unity opens it.
			Console.WriteLine("open URL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		/// <summary>
		/// Always 1/60 s here, unlike Unity, where it is the measured length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480 here, where Unity reports the real display size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode
	{
		None,
		Return,
		Escape,
		Space
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// The host sets this frame's input; the frame clears it when it ends.
	public static class Input
	{
		public static KeyCode keyWentDown;
		public static bool mouseWentDown;
		public static bool mouseWentUp;
		public static Vector2 mousePointInGUI;
		private static Touch[] touches = new Touch[0];
		private static Dictionary<int, Vector2> lastPositions = new Dictionary<int, Vector2>();

		public static bool anyKeyDown { get { return keyWentDown != KeyCode.None || mouseWentDown; } }
		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyWentDown;
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		// Each touch's deltaPosition is its movement since that finger's last position.
		public static void SetTouches(Touch[] frameTouches)
		{
			touches = frameTouches;
			for (int i = 0; i < touches.Length; i++)
			{
				Vector2 last;
				if (touches[i].phase != TouchPhase.Began && lastPositions.TryGetValue(touches[i].fingerId, out last))
					touches[i].deltaPosition = touches[i].position - last;
				lastPositions[touches[i].fingerId] = touches[i].position;
			}
		}

		internal static void Clear()
		{
			keyWentDown = KeyCode.None;
			mouseWentDown = false;
			mouseWentUp = false;
			touches = new Touch[0];
		}
	}

	public enum AndroidActivityIndicatorStyle
	{
		InversedSmall
	}

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			Console.WriteLine("activity indicator style " + style);
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("activity indicator started");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
