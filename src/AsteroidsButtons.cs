/*
 * Animates a tappable scene button and runs its action when the animation ends. Click is called
 * from PigPlayer when the mouse is released over the button, and it collapses the button's scale.
 * Update then regrows both axes at animSpeed per second until they reach the size captured in
 * InitScene. Only then does ButtonAction choose an effect from this object's name, either changing
 * GameMode flags or calling PigPlayer.
 */
using UnityEngine;

public class AsteroidsButtons : MonoBehaviour {
	private float maxX;
	private float maxY;

	/// <summary>
	/// Never assigned, so Click collapses the button to scale 0; at scale 1 and speed 10 the regrow
	/// takes 0.1 s.
	/// </summary>
	private float min;

	private float newX;
	private float newY;

	private float animSpeed = 10f;

	private bool isClicked;

	private GameObject playerObj;
	private PigPlayer player;
	private GameObject mainCamera;
	private GameMode gameModesScript;

	
	void Start() {
		InitScene();
	}
	
	private void InitScene() {
		mainCamera = GameObject.Find(AsteroidsValues.MAIN_CAMERA);
		gameModesScript = mainCamera.GetComponent<GameMode>();
		
		playerObj = GameObject.Find(AsteroidsValues.SHIP);
		player = playerObj.GetComponent<PigPlayer>();
		
		maxX = transform.localScale.x;
		maxY = transform.localScale.y;
		
		newX = maxX;
		newY = maxY;
	}
	
	void Update () {
		if(isClicked) {
			newX += Time.deltaTime * animSpeed;
			newY += Time.deltaTime * animSpeed; 
			
			if(newX > maxX) {
				newX = maxX;
			}
			
			if(newY > maxY) {
				newY = maxY;
			}
			
			// Exact equality holds because the clamps above assign maxX and maxY exactly; with a
			// scale of 2 by 1, y waits at 1 until x arrives after 0.2 s.
			if(newX == maxX && newY == maxY) {
				isClicked = false;
				ButtonAction ();
			}
			
			UpdateScaleInfo(newX, newY);
		}
	}
	
	public void Click() {
		newX = min;
		newY = min;
		
		UpdateScaleInfo(newX, newY);
		isClicked = true;
	}
	
	void UpdateScaleInfo(float newScaleX, float newScaleY) {
		transform.localScale = new Vector3(newScaleX, newScaleY, transform.localScale.z);	
	}

	void ButtonAction() {
		if(name.Equals(AsteroidsValues.BUTTON_RESUME)) {
			gameModesScript.isFormPauseShowed = false;
		} 
		
		if(name.Equals(AsteroidsValues.BUTTON_START)) {
			gameModesScript.isFormPauseShowed = false;
			gameModesScript.isStarted = true;
			// The start button's parent is removed once the game begins.
			Destroy(transform.parent.gameObject);
		}
		
		if(name.Equals(AsteroidsValues.BUTTON_REPLY)) {
			player.ResetGame();
		}
		
		if(name.Equals(AsteroidsValues.BUTTON_PAUSE_EXIT)) {

			player.loading.SetActive(true);
			player.SaveStats();
			// Exit shows the loading object, saves earnings, then returns to scene 0.
			Application.LoadLevel(0);
		}
		
		if(name.Equals(AsteroidsValues.BUTTON_GAME_OVER_EXIT)) {

			player.loading.SetActive(true);
			player.SaveStats();
			Application.LoadLevel(0);
		}
		
	}
	
}
