/*
 * Names shared across the scripts, which match scene objects both through GameObject.Find and
 * through checks against a collider's or object's name, so renaming an object in the scene breaks
 * these lookups.
 */
using UnityEngine;

public class AsteroidsValues : MonoBehaviour {
	public static readonly string MAIN_CAMERA = "main_camera";
	public static readonly string SHIP = "ship";
	/// <summary>
	/// The leading slash lets GameObject.Find treat the ship's name plus this string as a hierarchy
	/// path to a child.
	/// </summary>
	public static readonly string SHIP_SHIELD = "/ship_shield";
	
	public static readonly string ESCAPE = "escape";
	
	public static readonly string SCORE = "score";
	public static readonly string MONEY = "money";
	
	public static readonly string PAUSE = "pause";
	
	public static readonly string POWER_ROCKET = "power_rocket";
	public static readonly string POWER_SHIELD = "power_shield";
	
	public static readonly string BUTTON_START = "button_start";
	public static readonly string FORM_PAUSE = "form_pause";
	public static readonly string BUTTON_RESUME = "button_resume";
	public static readonly string BUTTON_PAUSE_EXIT = "button_pause_exit";
	public static readonly string PREF_HIGH_SCORE = "asteroid_high_score";
	
	public static readonly string FORM_GAME_OVER = "form_game_over";
	public static readonly string TEXT_GAME_OVER_SCORE = "game_over_score";
	public static readonly string TEXT_GAME_OVER_HIGH_SCORE = "game_over_high_score";
	public static readonly string TEXT_GAME_OVER_COINS = "game_over_cons_value";
	public static readonly string BUTTON_REPLY = "button_reply";
	public static readonly string BUTTON_GAME_OVER_EXIT = "button_exit";
	
	public static readonly string DOLLAR = "$";
	
	/// <summary>
	/// Instantiate appends (Clone) to copied objects, so spawned bullets are matched by these full
	/// names.
	/// </summary>
	public static readonly string ENEMY_BULLET = "enemy_bullet(Clone)";
	public static readonly string SHIP_BULLET = "ship_bullet(Clone)";
	/// <summary>
	/// Prefix only; PigPlayer appends a digit from 1 to 4 and CLONE.
	/// </summary>
	public static readonly string ASTEROID = "asteroid_0";
	public static readonly string CLONE = "(Clone)";
	public static readonly string ROCKETS4 = "rockets_four";
	
	/// <summary>
	/// Mouse button index 0, the primary button, used with Input.GetMouseButton and
	/// GetMouseButtonUp.
	/// </summary>
	public static readonly int CLICK = 0;

}
