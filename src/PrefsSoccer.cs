/*
 * Holds the names of scene objects and input settings for the soccer game. These names are
 * compared against object and collider names through GameObject.Find and string Equals, so each
 * must match the scene object's name exactly, including spaces and case.
 */
using UnityEngine;

// Class with const variables for soccer game
public class PrefsSoccer : MonoBehaviour {
	
	/* Const Object Names */
	public static readonly string BALL = "Ball";
	public static readonly string COLLIDER_LEFT_GOAL = "Collider Left Goal";
	public static readonly string COLLIDER_LEFT_UP_GOAL = "Collider Left Up Goal";
	public static readonly string COLLIDER_LEFT_DOWN_GOAL = "Collider Left Down Goal";
	public static readonly string COLLIDER_RIGHT_GOAL = "Collider Right Goal";
	public static readonly string COLLIDER_RIGHT_UP_GOAL = "Collider Right Up Goal";
	public static readonly string COLLIDER_RIGHT_DOWN_GOAL = "Collider Right Down Goal";
	public static readonly string TEXT_SCORE_LEFT = "Text Score Left";
	public static readonly string TEXT_SCORE_RIGHT = "Text Score Right";
	public static readonly string PLAYER_LEFT = "Player Left";
	public static readonly string PLAYER_RIGHT = "Player Right";
	public static readonly string COIN_TEXT = "Coin Text";
	public static readonly string MAIN_CAMERA = "Main Camera";
	/// <summary>
	/// This is an Input Manager button name, read by Input.GetButtonDown, not a scene object.
	/// </summary>
	public static readonly string CLICK = "Fire1";
			
	public static readonly string FORM_OPTIONS = "Form Options";
	public static readonly string BUTTON_START = "Button Start";
	/// <summary>
	/// AnimationPlayerLeft also uses this name to ignore clicks on the button.
	/// </summary>
	public static readonly string BUTTON_OPTIONS = "Button Options";
	public static readonly string COLLIDER_RIGHT = "Collider Right";
	public static readonly string BUTTON_RESUME = "Button Resume";
	public static readonly string BUTTON_REFRESH = "Button Refresh";
	public static readonly string BUTTON_HOME = "Button Home";
	
	/// <summary>
	/// This is the mouse button index passed to Input.GetMouseButton, where 0 is the primary
	/// button.
	/// </summary>
	public static readonly int CLICK_BUTTON = 0;
}
