// The start: does the engine's part for the game's scripts. It registers the scenes, loads "menu" (or
// the scene named) and runs one command a line from standard input until it ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityHost;

namespace Example {
	public static class Scenes {
		public static void Register() {
			Host.Register("menu", Menus.Menu);
			Host.Register("menu_canvas", Menus.Canvas);
			for (int n = 1; n <= 3; n++) {
				// A for loop's variable is shared by every iteration, so each lambda captures its
				// own copy. Without it, all three scenes would build with the final value 4.
				int level = n;
				Host.Register("level_" + level, () => Levels.Level(level));
			}
		}
	}

	static class Program {
		const string Usage = "commands: click BUTTON, key Escape, tilt X, drag DX, wait SECONDS, show";

		static void Main(string[] args) {
			// With no argument, the menu scene starts.
			string scene = args.Length > 0 ? args[0] : "menu";
			Scenes.Register();
			// Reports each scene as the host loads it, including ones the game switches to later.
			Host.Loaded = name => Console.WriteLine("level loaded: " + name);
			// A level started directly plays as if it had been chosen in the menu.
			if (scene.StartsWith("level_")) int.TryParse(scene.Substring(6), out global_variable.level);
			Host.Start(scene);
			Console.WriteLine(Usage);
			string line;
			while (!Host.quit && (line = Console.ReadLine()) != null) Run(line.Trim());
			// The loop stops either at end of input, when ReadLine returns null, or once Host.quit
			// is set; only the second case prints this line.
			if (Host.quit) Console.WriteLine("the game quit");
		}

		static void Run(string line) {
			// The line is split at most once, so "click boss arrow" keeps "boss arrow" as one
			// argument.
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			string arg = words.Length > 1 ? words[1].Trim() : "";
			// The number is parsed once for every command, in the invariant culture. "wait 2.5"
			// gives 2.5, while "wait 2,5" or a missing number leaves number false.
			bool number = float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
			switch (words[0]) {
				case "click":
					if (!Host.Click(arg)) Console.WriteLine("no active button named '" + arg + "'");
					break;
				// A case whose guard fails falls through to default, so "key Foo", "key None" or
				// "tilt up" prints the usage line.
				case "key" when Enum.TryParse(arg, out KeyCode key) && key != KeyCode.None:
					Host.Key(key);
					break;
				case "tilt" when number:
					Host.Tilt(value);
					break;
				case "drag" when number:
					Host.Drag(value);
					break;
				case "wait" when number:
					Host.Wait(value);
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine("unknown command '" + line + "'; " + Usage);
					break;
			}
		}

		/// <summary>
		/// Joins names from the root down, for example Canvas/play_mode/kick.
		/// </summary>
		static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

		static void Show() {
			Console.WriteLine("level: " + Application.loadedLevelName + ", time scale: " + Time.timeScale.ToString("0.##", CultureInfo.InvariantCulture));
			foreach (GameObject o in Host.ActiveObjects()) {
				var parts = new List<string>();
				if (o.GetComponent<Text>() is Text text) parts.Add("text \"" + text.text + "\"");
				Image image = o.GetComponent<Image>();
				if (image != null) parts.Add("fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
				// Alpha comes from the Image if there is one, otherwise from the renderer's
				// material, otherwise it is 1, and it is printed only when below 1.
				float alpha = image?.color.a ?? o.renderer?.material.color.a ?? 1;
				if (alpha < 1) parts.Add("alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture));
				if (o.transform.localEulerAngles.magnitude > 0) parts.Add("turned " + o.transform.localEulerAngles);
				// The player is skipped here and reported on its own line below, together with its
				// health.
				if (o.rigidbody != null && o.tag != "Player")
					parts.Add("position " + o.transform.position + ", speed " + o.rigidbody.velocity.magnitude.ToString("0.0", CultureInfo.InvariantCulture));
				if (o.GetComponent<EffectManager>() is EffectManager effect && effect.Text != null) parts.Add("effect \"" + effect.Text.Replace("\n", " ") + "\"");
				if (o.animation?.playing != null) parts.Add("animation " + o.animation.playing);
				if (o.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) parts.Add("sound " + audio.clip.name);
				if (o.renderer?.material.mainTexture != null) parts.Add("texture " + o.renderer.material.mainTexture.name);
				string path = Path(o.transform);
				// Objects under the canvas are listed even with nothing to report, while other
				// objects are listed only when some detail applies.
				if (parts.Count > 0 || path.StartsWith("Canvas/")) Console.WriteLine("  " + path + (parts.Count > 0 ? ": " + string.Join(", ", parts) : ""));
			}
			if (GameObject.FindWithTag("Player") is GameObject player)
				Console.WriteLine("Player: position " + player.transform.position + ", speed " + player.rigidbody.velocity.magnitude.ToString("0.0", CultureInfo.InvariantCulture)
					+ ", health " + player.GetComponent<Bike_rider>().health);
			// Lists every saved preference as key=value.
			Console.WriteLine("saved: " + string.Join(", ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
