/// <summary>
/// Flags and counters shared by the level scripts; static, so they outlive scene loads.
/// </summary>
public class Global {

	public static bool isSucess;        // level cleared
	public static bool isPause;         // pause window open
	public static bool attack;          // game over: the health bar is empty
	public static bool attackOnPlayer;  // an enemy has reached the player
	public static bool selectGuns;      // gun select open
	public static bool perachute;       // paratroopers dropped
	public static bool ads;

	public static int enemyCounter;     // enemies spawned this level
	public static int deadCount;        // enemies killed this level
}
