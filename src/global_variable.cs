using UnityEngine;

/// <summary>
/// State shared across scenes: the sound flag, the chosen level, rider, bike and rider textures.
/// </summary>
public class global_variable {

	// Sound stays on until a menu reads the saved "Sound".
	public static bool sound = true;
	public static int level;
	// true is the heavy rider, false the harlay rider.
	public static bool player;
	public static bool is_player_selection_change;
	public static Texture bike;
	public static Texture biker;
}
