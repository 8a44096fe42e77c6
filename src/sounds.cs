/// <summary>
/// The player's action sounds: 0 kick, 1 punch, 2 axe, 3 crash death, 4 fight death, 5 shock,
/// 6 wobble. They play the same way as an enemy's.
/// </summary>
public class sounds : sound_enemy {
}
