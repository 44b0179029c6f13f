using UnityEngine;

/// <summary>
/// Runs the soccer pause form. Start finds the scene objects by name, and GameObject.Find skips
/// inactive objects, so each object is found before anything is deactivated. ShowForm pauses the
/// ball and refreshes the coin text. HideForm closes the form and unpauses the ball. Before loading
/// a scene, ReloadLevel and Exit add this match's money to the totals saved in PlayerPrefs.
/// </summary>
public class FormOptions : MonoBehaviour {
	
	private GameObject formOptions;
	private GameObject ballObj;
	private AnimationBall ball;
	private GameObject coin;
	private TextMesh coinText;
	public GameObject loading;
	public GameObject optionsButton;

	void Start () {
		loading.SetActive (false);
		ballObj = GameObject.Find (PrefsSoccer.BALL);
		ball = ballObj.GetComponent<AnimationBall> ();
		coin = GameObject.Find (PrefsSoccer.COIN_TEXT);
		coinText = coin.GetComponent<TextMesh> ();
		optionsButton = GameObject.Find (PrefsSoccer.BUTTON_OPTIONS);
		optionsButton.SetActive (false);
		formOptions = GameObject.Find (PrefsSoccer.FORM_OPTIONS);
		// This hides the form and unpauses the ball when the scene starts.
		HideForm ();
	}
	
	public AnimationBall GetBall(){
		return ball;
	}
	
	/* Update Coin Text Mesh */
	private void UpdateMoneyText(){
		coinText.text = ball.money.ToString ();
	}
	
	public void HideForm(){
		formOptions.SetActive (false);
		ball.isPaused = false;
	}
	
	public void ShowForm(){
		formOptions.SetActive (true);
		ball.isPaused = true;
		UpdateMoneyText ();
	}
	
	public void ReloadLevel(){
		SaveStats ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void Exit(){
		SaveStats ();
		loading.SetActive (true);
		// Scene index 0 is loaded. The loading object is shown first so that it appears during the
		// load.
		Application.LoadLevel (0);
	}
	
	/* Save current score and game progress and save in Prefs */
	private void SaveStats(){
		// The cap is checked before adding, so the last addition can take the stored value past
		// 100.
		if (PlayerPrefs.GetFloat (MainPrefs.PREFS_EXPIRIANCE_PROGRESS) < 100f) {
			// If money is an integer type, the division truncates: 12 coins add 2 experience.
			PlayerPrefs.SetFloat (MainPrefs.PREFS_EXPIRIANCE_PROGRESS, PlayerPrefs.GetFloat (MainPrefs.PREFS_EXPIRIANCE_PROGRESS) + ball.money / 5);
		}
		if (PlayerPrefs.GetFloat (MainPrefs.PREFS_FUN_PROGRESS) < 100f) {
			PlayerPrefs.SetFloat (MainPrefs.PREFS_FUN_PROGRESS, PlayerPrefs.GetFloat (MainPrefs.PREFS_FUN_PROGRESS) + ball.money);
		}
		PlayerPrefs.SetInt (MainPrefs.PREFS_MONEY, PlayerPrefs.GetInt (MainPrefs.PREFS_MONEY) + ball.money);
		PlayerPrefs.Save ();
	}
}
