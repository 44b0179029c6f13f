/*
 * Turns the pause and game over flags into PigPlayer's pause state each frame. Buttons and input
 * set isFormPauseShowed, isStarted and isFormGameOverShowed. Update reads them, then pauses the
 * player and shows the matching form.
 */
using UnityEngine;

public class GameMode : MonoBehaviour, Initializer {
	private GameObject formPause;
	private GameObject formGameOver;

	public bool isFormPauseShowed;
	public bool isFormGameOverShowed;

	public bool isStarted;

	private GameObject playerObject;
	private PigPlayer player;

	// Use this for initialization
	void Start () {
		Initialize();
	}

	public void Initialize() {
		playerObject = GameObject.Find(AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer>();
		
		formPause = GameObject.Find(AsteroidsValues.FORM_PAUSE);
		formGameOver = GameObject.Find(AsteroidsValues.FORM_GAME_OVER);
		isFormPauseShowed = false;
		// GameObject.Find skips inactive objects, so the form is looked up before it is hidden.
		formGameOver.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		ShowFormPause();
		// Runs after ShowFormPause, so a game over re-pauses the player even though that call
		// unpaused it.
		ShowFormGameOver();
	}
	
	public void StartPauseGame() {
		player.isGamePaused = true;
	}
	
	void ShowFormPause() {
		if(isFormPauseShowed && !isFormGameOverShowed && isStarted) {
			player.isGamePaused = true;
			formPause.SetActive(true);
		} else {
			// Before start, the player stays paused as StartPauseGame left it.
			if(isStarted) {
				player.isGamePaused = false;
			}
			formPause.SetActive(false);
		}
	}
	
	void ShowFormGameOver() {
		if(isFormGameOverShowed) {
			player.isGamePaused = true;
			formGameOver.SetActive (true);
		}
	}
}
