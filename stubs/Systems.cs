// Stand-in for Unity's player services (Time, Input, Screen, Handheld, Application, AsyncOperation,
// PlayerPrefs): plain own code; the host (Host.cs) sets the device's keys, tilt and touches.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled time since the start; Invoke delays count in it.</summary>
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input {
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration { get; internal set; }
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		internal static void EndFrame() { down.Clear(); up.Clear(); touches.Clear(); }
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout = -2;
	}

	/// <summary>No device here: a vibration does nothing.</summary>
	public static class Handheld {
		public static void Vibrate() { }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>Loads the level at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.pending_load = name; }
		public static AsyncOperation LoadLevelAsync(string name) {
			var op = new AsyncOperation { level = name };
			Engine.loads.Add(op);
			return op;
		}
		/// <summary>Tells the host to stop.</summary>
		public static void Quit() { UnityHost.Host.quit = true; }
	}

	/// <summary>A level loading in the background: progress climbs to 0.9 over 1.8 s, then the level is
	/// activated once allowSceneActivation is set.</summary>
	public class AsyncOperation {
		internal string level;
		public float progress { get; private set; }
		public bool allowSceneActivation;

		internal void Step(float dt) {
			if (progress < 0.9f) progress = System.Math.Min(0.9f, progress + dt / 2f);
			else if (allowSceneActivation && progress < 1) {
				progress = 1;
				Application.LoadLevel(level);
			}
		}
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
		public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}
}
