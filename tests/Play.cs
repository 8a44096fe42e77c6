// Test helper: starts a scene of the example with the game's shared state as a fresh run has it, and
// plays it through its buttons, keys and frames.
using UnityEngine;
using UnityHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	static Play() { Example.Scenes.Register(); }

	public static void Start(string scene, int level = 0, bool heavy = false) {
		Host.Start(scene);
		global_variable.sound = true;
		global_variable.level = level;
		global_variable.player = heavy;
		global_variable.is_player_selection_change = false;
		global_variable.bike = global_variable.biker = null;
		cat_handler.second_time = false;
		level_select.showADsOnce = false;
		enemy_movement.total_enemy = 0;
		UnityEngine.Random.seed = 7;
	}

	/// <summary>Starts the level and skips its briefing once the rider reaches the start.</summary>
	public static Bike_rider Level(int level, bool heavy = true) {
		Start("level_" + level, level, heavy);
		Host.Wait(2);
		Click("at_skip");
		return Get<Bike_rider>("Player");
	}

	/// <summary>Loads a scene as the game does, keeping the saved prefs.</summary>
	public static void Load(string scene) {
		Application.LoadLevel(scene);
		Host.Frame();
	}

	public static void Click(params string[] buttons) {
		foreach (string b in buttons) Assert.True(Host.Click(b), "no active button " + b);
	}

	public static void Wait(float seconds) { Host.Wait(seconds); }
	public static void Key(KeyCode key) { Host.Key(key); }
	public static GameObject Find(string path) => GameObject.Find(path);
	public static T Get<T>(string path) where T : class => GameObject.Find(path).GetComponent<T>();
	public static bool Active(string path) => GameObject.Find(path) != null;
	public static int Saved(string key) => PlayerPrefs.GetInt(key, 0);
}
