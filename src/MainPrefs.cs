/*
 * Shared static constants for the other scripts. They include scene object names for
 * GameObject.Find, animation clip prefixes that get a digit appended, PlayerPrefs keys, tags, shop
 * prices, skin tint colors and index constants for progress bars and forms. Nothing here is
 * computed. Each string must match the scene, the Animation component or earlier saved data
 * exactly, because every lookup is a plain string match.
 */
using UnityEngine;

public class MainPrefs : MonoBehaviour {

	/// <summary>
	/// An Input Manager button name passed to Input.GetButtonDown, not a scene object.
	/// </summary>
	public static readonly string BUTTON_TOUCH_SCREEN_CLICK = "Fire1";
	public static readonly string BUTTON_CAMERA_SWAP = "Camera_Swap_Button";
	public static readonly string BUTTON_INVITATION = "Button_Invitation";
	public static readonly string BUTTON_SLEEP = "Button_Sleep";
	public static readonly string BUTTON_MILK = "Button_Milk";
	public static readonly string BUTTON_DIAPER = "Button_Diaper";
	public static readonly string BUTTON_FUN = "Button_Fun";
	public static readonly string BUTTON_ABOUT = "Button_About";
	public static readonly string BUTTON_ABOUT_GAMES = "Button_About_Games";
	public static readonly string BUTTON_ABOUT_GOOGLE_PLUS = "Button_About_Google";
	public static readonly string BUTTON_FORM_OK = "Button_Form_Ok";
	public static readonly string BUTTON_SHOP = "Button_Shop";
	public static readonly string BUTTON_NAME = "Icon_Name";
	public static readonly string BUTTON_PREVIEW_OK = "Preview_Button_Ok";
	public static readonly string BUTTON_PREVIEW_X = "Preview_Button_X";
	public static readonly string BUTTON_GAMES = "Game_";
	public static readonly string BUTTON_ENTER_ADRESS = "Connect_Adress";
	public static readonly string BUTTON_INVITE_OK = "Button_Invite_Ok";
	public static readonly string BUTTON_RECORDING = "Button_Recording";
	public static readonly string BUTTON_DAILY = "Button_Daily";
	public static readonly string BUTTON_RATE = "Button_Rate";
	public static readonly string BUTTON_DISCONNECT = "Button_Disconnect";
	public static readonly string BUTTON_DISCONNECT_OK = "Button_Disconnect_Ok";
	public static readonly string BUTTON_DISCONNECT_CANCEL = "Button_Disconnect_Cancel";
	public static readonly string BUTTON_VIDEO = "Button_Video";


	/// <summary>
	/// Prefixes that take a digit, for example ANIMATION_IDLE + 3 gives "Idle_3". Clips with those
	/// exact names must exist on the Animation component.
	/// </summary>
	public static readonly string ANIMATION_IDLE = "Idle_";
	public static readonly string ANIMATION_SLEEP = "Sleep_Phase_";
	public static readonly string ANIMATION_MOVEMENT = "Movement";
	public static readonly string ANIMATION_MILKING = "Milking";
	public static readonly string ANIMATION_WALKING = "Walking_Phase_";
	public static readonly string ANIMATION_CHANGE_DIAPERS = "Change_Diapers_Phase_";

	/// <summary>
	/// PlayerPrefs keys. Renaming one makes earlier saved values unreachable, because reads fall
	/// back to the default.
	/// </summary>
	public static readonly string PREFS_LEVEL = "Level_Pref";
	public static readonly string PREFS_MONEY = "Money_Pref";
	/// <summary>
	/// Same text as GAMEOBJECT_PROGRESS + PROGRESS_FUN. Likewise, PREFS_EXPIRIANCE_PROGRESS equals
	/// GAMEOBJECT_EXPIRIANCE.
	/// </summary>
	public static readonly string PREFS_FUN_PROGRESS = "Progress_2";
	public static readonly string PREFS_EXPIRIANCE_PROGRESS = "Expiriance_0";
	public static readonly string PREFS_DIAPER = "Diaper_Pref";
	public static readonly string PREFS_MILK = "Milk_Pref";
	public static readonly string PREFS_EYES = "Eyes_Pref";
	public static readonly string PREFS_HAIR = "Hair_Pref";
	public static readonly string PREFS_SKIN = "Skin_Pref";
	public static readonly string PREFS_NAME = "Name_Pref";
	public static readonly string PREFS_RATE = "Rate_Pref";
	/// <summary>
	/// MainBaby stores 1 on falling asleep and 0 on waking, and reads it in Awake to restore the
	/// sleep pose.
	/// </summary>
	public static readonly string PREFS_SLEEP = "Sleep_Pref";
	public static readonly string PREFS_FIRST_STRAT = "PREFS_FIRST_STRAT";
	public static readonly string PREFS_DIAPER_HINT = "Diaper_Hint";
	public static readonly string PREFS_COVERLET_HINT = "Coverlet_Hint";
	public static readonly string PREFS_MONEY_GIFT = "Money_Gift";
	public static readonly string PREFS_MONEY_REWARD_AMOUT = "Money_Reward_Amout";
	public static readonly string PREFS_DAILY_DATE = "Daily_Date";
	public static readonly string PREFS_PLAYER_DISCONNECTED = "Player_Disconnected";

	public static readonly int DEFAULT_MONEY_VALUE = 100;
	public static readonly int DEFAULT_MILK_VALUE = 2;
	public static readonly int DEFAULT_DIAPER_VALUE = 2;
	public static readonly string DEFAULT_NAME = "Baby";

	public static readonly string PROGRESS_PERCENT = "%";
	public static readonly char HELPER_DOTS = ':';
	public static readonly char HELPER_DOT = '.';
	public static readonly char HELPER_DASH = '-';
	public static readonly string DIAPER_POSITION_TRIGGER = "DiaperPositionTrigger";
	/// <summary>
	/// Inclusive level range, from 1 to 99.
	/// </summary>
	public static readonly int BABY_LEVEL_MAX = 99;
	public static readonly int BABY_LEVEL_MIN = 1;
	public static readonly int BABY_MAX_PLAYERS = 1;
	public static readonly int BABY_DEFAULT_PORT = 25000;

	public static readonly string GAMEOBJECT_MAIN = "Main";
	public static readonly string GAMEOBJECT_BABY = "Baby_Main";
	public static readonly string GAMEOBJECT_BABY_HOST = "Baby_Host";
	public static readonly string GAMEOBJECT_BABY_GUEST = "Baby_Guest";
	public static readonly string GAMEOBJECT_BABY_HOST_CAMERA = "Baby_Host_Camera";
	public static readonly string GAMEOBJECT_BABY_GUEST_CAMERA = "Baby_Guest_Camera";
	/// <summary>
	/// MainBaby compares a tapped collider's name with this to lift the baby.
	/// </summary>
	public static readonly string GAMEOBJECT_BABY_BODY = "GlobalMove";
	public static readonly string GAMEOBJECT_MAIN_CAMERA = "Main Camera";
	public static readonly string GAMEOBJECT_SLEEP_TARGET = "Sleep_Target";
	public static readonly string GAMEOBJECT_WAKEUP_TARGET = "Wakeup_Target";
	/// <summary>
	/// Used both to find the coverlet and to detect taps on it by collider name.
	/// </summary>
	public static readonly string GAMEOBJECT_COVERLET = "Coverlet";
	public static readonly string GAMEOBJECT_SLEEPING_Z = "Sleeping_Z";
	public static readonly string GAMEOBJECT_MILKING_CAMERA = "Milking_Camera";
	/// <summary>
	/// The milk bottle is looked up under this object name, so renaming it in the scene breaks
	/// SwitchCamera.
	/// </summary>
	public static readonly string GAMEOBJECT_BOTTLE = "Scene_Object_1";
	public static readonly string GAMEOBJECT_DIAPERS_CAMERA = "Diapers_Camera";
	public static readonly string GAMEOBJECT_DIAPER_MAIN = "Diapers1";
	public static readonly string GAMEOBJECT_SHADOW = "Shadow";
	public static readonly string GAMEOBJECT_LOADING = "Loading";
	public static readonly string GAMEOBJECT_EXPIRIANCE = "Expiriance_0";
	/// <summary>
	/// Prefix that gets a bar index, giving "Progress_0" to "Progress_3".
	/// </summary>
	public static readonly string GAMEOBJECT_PROGRESS = "Progress_";
	public static readonly string GAMEOBJECT_PROGRESS_TEXT = "_Text";
	public static readonly string GAMEOBJECT_PROGRESS_TEXT_CONTOUR = "_Contour_";
	public static readonly string GAMEOBJECT_FORM = "Forms";
	public static readonly string GAMEOBJECT_RECORD_ICON = "Icon_Record";
	public static readonly string GAMEOBJECT_ADS = "Ads";

	public static readonly string SHOP_ITEM_MILK = "Item_Milk";
	public static readonly string SHOP_ITEM_DIAPER = "Item_Diaper";
	public static readonly string SHOP_ITEM_EYES = "Item_Eye_";
	public static readonly string SHOP_ITEM_HAIR = "Item_Hair_";
	public static readonly string SHOP_ITEM_SKIN = "Item_Skin_";
	public static readonly int SHOP_MILK_COST = 20;
	public static readonly int SHOP_DIAPER_COST = 45;

	/// <summary>
	/// Tints for the skin material, indexed by SKINS_WHITE (0) to SKINS_BLACK (2). Each is an
	/// equal-channel grey: 1, 0.74 or 0.54.
	/// </summary>
	public static readonly Color[] SKINS_COLOR = { new Color(1.0F, 1.0F, 1.0F, 1.0F),
												  new Color(0.74F, 0.74F, 0.74F, 1.0F),
												  new Color(0.54F, 0.54F, 0.54F, 1.0F)};
	public static readonly int SKINS_WHITE = 0;
	public static readonly int SKINS_MULAT = 1;
	public static readonly int SKINS_BLACK = 2;

	public static readonly int PART_BODY = 0;
	public static readonly int PART_HAIR = 1;
	public static readonly int PART_EYE_LEFT = 2;
	public static readonly int PART_EYE_RIGHT = 3;

	/// <summary>
	/// Indexes shared by the four-entry progress array and the five-entry progressEffect array.
	/// PROGRESS_EXP (4) fits only the latter.
	/// </summary>
	public static readonly int PROGRESS_MILK = 0;
	public static readonly int PROGRESS_DIAPER = 1;
	public static readonly int PROGRESS_FUN = 2;
	public static readonly int PROGRESS_SLEEP = 3;
	public static readonly int PROGRESS_EXP = 4;

	public static readonly string[] GAMES_LINK = { "http://play.google.com/store/apps/details?id=com.drasavan.baby",
												   "http://play.google.com/store/apps/details?id=com.drasavan.ladybaby",
												   "http://play.google.com/store/apps/details?id=com.drasavan.playground" };

	public static readonly string LINK_RATE = "http://play.google.com/store/apps/details?id=com.drasavan.room";
	public static readonly string LINK_MORE_GAMES = "http://play.google.com/store/apps/developer?id=Sample+Studio";
	public static readonly string LINK_GOOGLE_PLUS = "https://plus.google.com/u/0/000000000000000000000/posts";

	/// <summary>
	/// Taps on colliders with this tag never set a walk destination.
	/// </summary>
	public static readonly string TAG_NON_WALKABLE = "NonWalkable";
	public static readonly string TAG_NETWORK_BABY = "NetworkBaby";

	public static readonly int PREVIEW_CAMERA_MAIN = 0;
	public static readonly int PREVIEW_CAMERA_PREVIEW = 1;

	/// <summary>
	/// Form indexes run from 0 to 7 with no gaps.
	/// </summary>
	public static readonly int FORM_ABOUT = 0;
	public static readonly int FORM_SHOP = 1;
	public static readonly int FORM_RATING = 2;
	public static readonly int FORM_LEVELUP = 3;
	public static readonly int FORM_GAMES = 4;
	public static readonly int FORM_CHAT = 5;
	public static readonly int FORM_INVITE = 6;
	public static readonly int FORM_DAILY = 7;
}
