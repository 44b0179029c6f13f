/*
 * Runs the player ship: input, shooting, spawning, collisions, score, money and the end of a
 * round. Start reads the daily reward multiplier, then Initialize finds scene objects, fires one
 * bullet and asks GameMode to pause, so nothing moves until the start button sets isStarted.
 * Update runs the gameplay steps only while isGamePaused is false, and GameMode sets that flag
 * each frame. A collision fills the game over texts and sets the game over flag, and SaveStats
 * adds earnings to PlayerPrefs before the scene is left.
 */
using UnityEngine;

public class PigPlayer : MonoBehaviour, Initializer {
	
	/// <summary>
	/// Spawn column: objects appear at x 11, with y drawn between the min and max.
	/// </summary>
	public static readonly float ASTEROID_X = 11f;
	public static readonly float ASTEROID_MIN_Y = -4.3f;
	public static readonly float ASTEROID_MAX_Y = 5.4f;

	public static readonly float ANIMATION_SPPED = 12f;
	
	/// <summary>
	/// Starts at the threshold, so the first gameplay frame spawns a wave.
	/// </summary>
	private float generateAsteroid = 12f;
	/// <summary>
	/// How many times per frame GenerateTheGame advances the spawn timer.
	/// </summary>
	private int asteroidNumbers= 7;

	private GameObject ship;
	public GameObject ourBullet;
	public GameObject enemyBullet;
	public GameObject rockets4;
	
	public GameObject explosion;
	public GameObject shipShield;

	private GameObject scoreObj;
	private TextMesh scoreText;

	private GameObject moneyObj;
	private TextMesh moneyText;

	public GameObject[] asteroids;
	public GameObject[] enemies;
	public GameObject[] powerUps;
	public GameObject coin;
	
	private Vector3 shipPositions;

	public GameObject loading;

	private float generateBullet;
	private float generatePowerUps;
	private float generate4Rockets;
	public bool rockets4Boom;

	public bool shipShieldON;
	public float shipShieldTime;

	public int score;
	public int money;

	private float movementNewY;
	private Vector3 movementNewPos;
	
	public bool isGamePaused;

	private MeshRenderer meshRenderer;
	private GameObject mainCamera;
	private GameMode gameModesScript;



	private AsteroidsOrientation mOrientation;
	private GameObject gameOverScoreObj;
	private GameObject gameOverHighScoreObj;
	private GameObject gameOverCoinsObj;
	
	private TextMesh textGameOverScore;
	private TextMesh textGameOverHighScore;
	private TextMesh textGameOverCoins;

	public Texture[] textures = new Texture[8];
	private float frameRate;
	private int currentTexture;
	
	private float movementMaxY = 6f;
	private float movementMinY = -4f;
	
	public AudioClip rocketSound;
	public AudioClip clickSound;
	
	/// <summary>
	/// Done in Awake because Awake precedes every Start, and GameMode.Start deactivates the game
	/// over form, after which Find can no longer reach these texts.
	/// </summary>
	void Awake () {
		gameOverScoreObj = GameObject.Find(AsteroidsValues.TEXT_GAME_OVER_SCORE);
		gameOverHighScoreObj = GameObject.Find(AsteroidsValues.TEXT_GAME_OVER_HIGH_SCORE);
		gameOverCoinsObj = GameObject.Find(AsteroidsValues.TEXT_GAME_OVER_COINS);
		
		textGameOverScore = gameOverScoreObj.GetComponent<TextMesh>();
		textGameOverHighScore = gameOverHighScoreObj.GetComponent<TextMesh>();
		textGameOverCoins = gameOverCoinsObj.GetComponent<TextMesh>();

		StartApp.StartAppWrapper.loadAd();
	}

	public void UpdateScoreGUI(int newScore) {
		score += newScore;
		scoreText.text = score.ToString();
	}

	/// <summary>
	/// Set to 2 or 1 by CheckForDailyReward; with 2, UpdateMoneyGUI(5) adds 10.
	/// </summary>
	int dailyReward; 
	public void UpdateMoneyGUI(int newMoney) {
		money += newMoney * dailyReward;
		moneyText.text = money + AsteroidsValues.DOLLAR;
	}

	private void CheckForDailyReward() {
		if(PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY_GIFT) == DailyReward.GAME_PENGUIN) {
			dailyReward = 2;
		} else {
			dailyReward = 1;
		}
	}

	void Start () {
		CheckForDailyReward();
		Initialize();
	}

	/// <summary>
	/// Keeps the ship's y between -4 and 6 every frame, even while paused.
	/// </summary>
	void CheckForMaxPosition() {
		movementNewY = transform.position.y;
		
		if(movementNewY > movementMaxY) {
			movementNewY = movementMaxY;
		}
		
		if(movementNewY < movementMinY) {
			movementNewY = movementMinY;
		}
		
		movementNewPos.x = transform.position.x;
		movementNewPos.y = movementNewY;
		movementNewPos.z = transform.position.z;
		
		transform.position = movementNewPos;
	}

	
	public void Initialize () {
		ship = GameObject.Find(AsteroidsValues.SHIP);
		shipShield = GameObject.Find(this.gameObject.name + AsteroidsValues.SHIP_SHIELD);
		
		scoreObj = GameObject.Find(AsteroidsValues.SCORE);
		scoreText = scoreObj.GetComponent<TextMesh>();

		moneyObj = GameObject.Find(AsteroidsValues.MONEY);
		moneyText = moneyObj.GetComponent<TextMesh>();
	
		meshRenderer = GetComponent<MeshRenderer>();
		mainCamera = GameObject.Find(AsteroidsValues.MAIN_CAMERA);
		gameModesScript = mainCamera.GetComponent<GameMode>();
		
		loading = GameObject.Find(MainPrefs.GAMEOBJECT_LOADING);
		// Found first and then hidden, since Find skips inactive objects; the exit buttons show it
		// again.
		loading.SetActive(false);
		
		mOrientation = mainCamera.GetComponent<AsteroidsOrientation>();

		// x and z are fixed here; only y later follows touch input, and bullets and spawns use
		// these values.
		shipPositions.x = ship.transform.localPosition.x;
		shipPositions.z = ship.transform.localPosition.z;
		shipShield.SetActive(false);

		Instantiate(ourBullet, new Vector3(shipPositions.x, -0.36f, shipPositions.z), Quaternion.identity);
		// Leaves the player paused until GameMode sees isStarted.
		gameModesScript.StartPauseGame();
	}
	
	void Update () {
		if(!isGamePaused) {
			InputMouseButtonClick();
			GenerateOurBullet();
			Generate4Rockets();
			GenerateShipShield();
			GenerateTheGame();
			PlayerAnimation();
		}
		// These run even while paused, so form buttons, the pause key and the ad still work.
		CheckForMaxPosition();
		InputMouseButtonUpClick();
		ShowStartAppInterstitial();
	}
	
	private void PlayerAnimation() {
		// At 12 frames per second over 8 textures: 7.9 plus 0.2 gives index 8, past the last
		// texture, so the cycle restarts at 0.
		frameRate += Time.deltaTime * ANIMATION_SPPED;
		currentTexture = (int)frameRate;

		if(currentTexture > textures.Length - 1) {
			frameRate = 0;
			currentTexture = 0;
		} 
		
		GetComponent<Renderer>().material.mainTexture = textures[currentTexture];
	}

	
	void InputMouseButtonClick() {
		if(Input.GetMouseButton(AsteroidsValues.CLICK)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				
			if (Physics.Raycast(ray, out hit)) {
				// Holding on the pause, resume or replay colliders doesn't move the ship.
				if(!hit.collider.name.Equals(AsteroidsValues.PAUSE) &&
				   !hit.collider.name.Equals(AsteroidsValues.BUTTON_RESUME) &&
				   !hit.collider.name.Equals(AsteroidsValues.BUTTON_REPLY)) {
				
					shipPositions.y = hit.point.y;			
					transform.position = shipPositions;
				}
			}
		}
	}
	
	void InputMouseButtonUpClick() {
		if(Input.GetMouseButtonUp(AsteroidsValues.CLICK)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Physics.Raycast(ray, out hit)) {
				// Buttons react on release, not hold; each AsteroidsButtons starts its own
				// animation and plays the click.
				if(hit.collider.name.Equals(AsteroidsValues.PAUSE)) {
					gameModesScript.isFormPauseShowed = true;
				}
				
				if(hit.collider.GetComponent<AsteroidsButtons>() != null) {
					hit.collider.GetComponent<AsteroidsButtons>().Click();
					GetComponent<AudioSource>().PlayOneShot(clickSound);
				}
			}
		}

		if(Input.GetKeyDown(KeyCode.Escape)) {
			gameModesScript.isFormPauseShowed = true;
		}
	}

	public void SaveStats() {
		mOrientation.RestoreOrientation();
		
		if(PlayerPrefs.GetFloat(MainPrefs.PREFS_EXPIRIANCE_PROGRESS) < 100) {
			// money/5 is integer division, so 14 coins add 2; each progress value is raised only
			// while under 100, but one step can pass it.
			PlayerPrefs.SetFloat(MainPrefs.PREFS_EXPIRIANCE_PROGRESS, PlayerPrefs.GetFloat(MainPrefs.PREFS_EXPIRIANCE_PROGRESS) + money/5);
		}
		
		if(PlayerPrefs.GetFloat(MainPrefs.PREFS_FUN_PROGRESS) < 100) {
			PlayerPrefs.SetFloat(MainPrefs.PREFS_FUN_PROGRESS, PlayerPrefs.GetFloat(MainPrefs.PREFS_FUN_PROGRESS) + money);
		}
		
		PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY) + money);
		PlayerPrefs.Save();
		
		
	}
	
	void OnTriggerEnter(Collider other) {
		
		if(other.GetComponent<Collider>().name.Equals(AsteroidsValues.ENEMY_BULLET) && !shipShieldON) {
			CollideAndDestroy();
		}
		
		for(int i = 1; i < 5; i++) {
			if(other.GetComponent<Collider>().name.Equals(AsteroidsValues.ASTEROID + i + AsteroidsValues.CLONE) && !shipShieldON) {
				CollideAndDestroy();
			}
		}
	}
	
	void CollideAndDestroy() {
		explosion.transform.localScale = transform.localScale;
		Instantiate(explosion, transform.position, explosion.transform.rotation);
		// The ship is hidden, not destroyed; GameMode pauses it next frame from
		// isFormGameOverShowed.
		meshRenderer.enabled = false;

		gameModesScript.isFormGameOverShowed = true;
		showAd = true;
		
		textGameOverScore.text = score.ToString();
		textGameOverHighScore.text = CallculateHighScore().ToString();
		textGameOverCoins.text = money.ToString() + AsteroidsValues.DOLLAR;
	}
	
	float adTimer;
	bool showAd;
	
	void ShowStartAppInterstitial() {
		if(showAd) {
			adTimer += Time.deltaTime;
			// The ad appears once per collision, after more than one second.
			if(adTimer > 1f) {
				StartApp.StartAppWrapper.showAd();
				showAd = false;
				adTimer = 0;
			}
		}
			
	}
	
	
	void GenerateTheGame() {
		
		generatePowerUps += Time.deltaTime;
		// One random power up every 10 seconds of play.
		if(generatePowerUps > 10f) {
			generatePowerUps = 0;
			GenerateEnemiesObjects(powerUps, 0.2f);
		}
		
		
		// The timer gains deltaTime seven times per frame, so the 12 second threshold passes after
		// about 12/7 ≈ 1.7 s of play; each wave spawns one asteroid, one enemy and one coin at
		// growing z offsets.
		for(int i = 0; i < asteroidNumbers; i++) {
			generateAsteroid += Time.deltaTime;
			if(generateAsteroid > 12f) {
				generateAsteroid = 0;
				GenerateEnemiesObjects(asteroids, 0.4f);
				GenerateEnemiesObjects(enemies, 0.8f);
				GenerateEnemiesObjects(coin, 1.2f);
			}
		}
	}


	private void GenerateEnemiesObjects(GameObject[] items, float z) {
		// The int overload excludes the max, so the index stays within the array; z is
		// shipPositions.z minus the offset.
		int randAst = Random.Range(0, items.Length);		
		float posY = Random.Range(ASTEROID_MIN_Y, ASTEROID_MAX_Y);
		Vector3 pos = new Vector3(ASTEROID_X, posY, shipPositions.z - z);
		Instantiate(items[randAst], pos, Quaternion.identity);
	}
	
	private void GenerateEnemiesObjects(GameObject item, float z) {
		float posY = Random.Range(ASTEROID_MIN_Y, ASTEROID_MAX_Y);
		Vector3 pos = new Vector3(ASTEROID_X, posY, shipPositions.z - z);
		Instantiate(item, pos, Quaternion.identity);
	}

	
	void GenerateOurBullet() {
		generateBullet += Time.deltaTime;
		// A bullet spawns at the ship every 0.8 s.
		if(generateBullet > 0.8f) {
			generateBullet = 0;
			Instantiate(ourBullet, new Vector3(shipPositions.x, shipPositions.y, shipPositions.z), Quaternion.identity);
		}
	}
	
	void Generate4Rockets() {
		// A public flag set from outside; firing clears it, so one trigger launches one volley.
		if(rockets4Boom) {
			GetComponent<AudioSource>().PlayOneShot(rocketSound);
			Instantiate(rockets4, new Vector3(shipPositions.x, shipPositions.y, shipPositions.z - 1.2f), Quaternion.identity);
			rockets4Boom = false;
		}
	}
	
	public void ResetShieldTime() {
		// Restarting the timer gives an active shield a full 7 seconds again.
		shipShieldON = true;
		shipShieldTime = 0;
	}
	
	public void ResetGame() {
		// Reloading the current scene resets all of its state.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void ExitGame() {
	}

	
	void GenerateShipShield() {
		if(shipShieldON) {
			shipShieldTime += Time.deltaTime;
			shipShield.SetActive(true);
			if(shipShieldTime > 7) { //control time for power up
				shipShieldON = false;
				shipShield.SetActive(false);
			}
		}
	}
	
	int CallculateHighScore() {
		// Returns the stored best, replacing it first when this score beats it; a tie leaves it
		// unchanged.
		int highScore = PlayerPrefs.GetInt(AsteroidsValues.PREF_HIGH_SCORE, 0);
		
		if(score > highScore) {
			highScore = score;
			PlayerPrefs.SetInt(AsteroidsValues.PREF_HIGH_SCORE, highScore);
		}
		
		return highScore;
	}
}
