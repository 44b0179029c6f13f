/*
 * Drives an enemy ship on each unpaused frame. It moves left, fires a bullet every 0.8 seconds,
 * cycles its textures as an animation, and destroys itself after DESTROY_TIME seconds. A hit from
 * a ship bullet or a rocket clone adds SCORE to the player's score, spawns an explosion scaled to
 * this ship, and removes the ship. Update reads the player that Initialize finds on the ship
 * object.
 */
using UnityEngine;

public class AnimationEnemyShip : MonoBehaviour, Initializer {
 
	public readonly int SCORE = 7;                                      // earned score
	private static readonly float SPEED = 3.0f;
	public static readonly float DESTROY_TIME = 10.0f;
	public static readonly float ANIMATION_SPPED = 12.0f;
	private float generateEnemyBullet;
	public GameObject enemyBullet;
	public GameObject explosion;	
	private GameObject playerObject;
	private PigPlayer player;
	private float destoyTime;
	private float frameRate;
	private int currentTexture;
	public Texture[] textures = new Texture[8];	
	public AudioClip deathSound;
	
	void Start () {
		Initialize ();
	}

	void Update () {
		if (player.isGamePaused == false) {
			DestroyCurrentObj();
			TranslateShip ();
			Shoot ();
			EnemyAnimation();
		}
	}
	
	/* Make explosion animation after contact with ship bullet & 4 rockets power up */
	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider> ().name.Equals (AsteroidsValues.SHIP_BULLET)) {
			Explosion ();
			// The sound plays on the ship's AudioSource because Explosion has just queued this
			// object for destruction.
			playerObject.GetComponent<AudioSource> ().PlayOneShot (deathSound);
			// Only the ship bullet is consumed. A rocket that hits the ship keeps flying.
			Destroy (other.gameObject);
		}
		if (other.GetComponent<Collider> ().name.Equals((AsteroidsValues.ROCKETS4 + AsteroidsValues.CLONE))) {
			Explosion ();
		}
	}

	/* Enemy animation frame & speed */
	private void EnemyAnimation(){
		// At 12 frames per second, 8 textures cycle in about 0.67 s. Once the index passes the
		// last texture, it wraps to 0 before any lookup, so the array is never read out of range.
		frameRate += Time.deltaTime * ANIMATION_SPPED;
		currentTexture = (int) frameRate;	
		if (currentTexture > textures.Length - 1) {
			frameRate = 0.0f;
			currentTexture = 0;
		}
		GetComponent<Renderer>().material.mainTexture = textures[currentTexture];
	}

	/* Update score, init explosion & destroy current obj */
	private void Explosion(){
		player.UpdateScoreGUI (SCORE);
		explosion.transform.localScale = this.transform.localScale;
		Instantiate (explosion, this.transform.position, explosion.transform.rotation);
		Destroy (this.gameObject);
	}
	
	/* Enemy ship Init */
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
	}

	/* Translate ship to the left */
	private void TranslateShip (){
		transform.Translate (Vector3.left * Time.deltaTime * SPEED);
	}
	
	/* Shooting */
	private void Shoot(){
		generateEnemyBullet += Time.deltaTime;
		// The timer counts only unpaused frames. Each bullet spawns at the ship's position with no
		// rotation, so its leftward Translate is in world axes.
		if (generateEnemyBullet > 0.8f) {
			generateEnemyBullet = 0.0f;
			Instantiate (enemyBullet, transform.position, Quaternion.identity);					
		}
	}
	
	/* Destroy obj after time, make more cool gameplay */
	private void DestroyCurrentObj(){
		destoyTime += Time.deltaTime;
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}
	}
}
