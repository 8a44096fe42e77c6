// The host side of the Unity stand-in (not Unity API): what the engine does for a game, driven by the
// example and the tests: scene builders, loading, frames, and the device's keys, tilt and touches.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UnityHost {
	public static class Host {
		public const float FrameTime = 1 / 60f;
		/// <summary>Exceptions that scripts threw during messages, Invokes and clicks.</summary>
		public static readonly List<string> errors = new List<string>();
		public static bool quit;
		public static Action<string> Loaded;

		public static void Register(string scene, Action build) { Engine.scenes[scene] = build; }

		/// <summary>Clears the saved prefs, time scale, volume, input and errors, then loads the scene.</summary>
		public static void Start(string scene) {
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.acceleration = Vector3.zero;
			Input.EndFrame();
			errors.Clear();
			quit = false;
			Engine.Load(scene);
		}

		public static void Frame() { Engine.Frame(FrameTime); }

		/// <summary>Frames at 60 a second; stops early once the game quits.</summary>
		public static void Wait(float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++) Frame();
		}

		/// <summary>Presses the key in one frame and releases it in the next.</summary>
		public static void Key(KeyCode key) {
			Input.down.Add(key);
			Frame();
			Input.up.Add(key);
			Frame();
		}

		/// <summary>Sets the device's tilt (acceleration.x) from now on.</summary>
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

		/// <summary>One frame of a finger moving dx pixels.</summary>
		public static void Drag(float dx) {
			Input.touches.Add(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, 0) });
			Frame();
		}

		/// <summary>Presses the active button of that name and runs one frame; false if there is none. A
		/// listener's exception is reported and the next listener runs, as in Unity.</summary>
		public static bool Click(string name) {
			Button button = Engine.Active<Button>().FirstOrDefault(b => b.name == name);
			if (button == null) return false;
			foreach (Action call in button.onClick.listeners.ToList()) {
				try { call(); }
				catch (Exception e) { Engine.Report(name + ".onClick", e); }
			}
			Frame();
			return true;
		}

		public static IEnumerable<GameObject> ActiveObjects() => Engine.objects.Where(o => o.activeInHierarchy).ToList();
		public static IDictionary<string, int> Prefs => PlayerPrefs.ints;
	}
}
