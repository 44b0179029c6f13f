using UnityEngine;

public class AnimationAsteroid : MonoBehaviour, Initializer {
 
	public static readonly float TRANSLATE_SPEED = 2f;
	public static readonly float DESTROY_TIME    = 14f;		
	public readonly int SCORE = 5;                                      // earned score
	private float rotationSpeed;                                        // random speed for rotate asteroids
	private Vector3 newPosition;										// new position after translation
	private float newX;                                                 	// new x of current asteroid     
	private Vector3 direction;                                          // direction of rotation
	public GameObject explosion;                                    	// asteroid explosion effect
	private GameObject playerObject;                                   	// main player ship
	private PigPlayer player;											// main player script
	private float destoyTime;
		
	void Start () {
		Initialize ();
		InitDirection ();
		newX = this.transform.position.x;
		newPosition.y = this.transform.position.y;							// init Y
		newPosition.z = this.transform.position.z;							// init Z
	}
	
	void Update () {
		if (player.isGamePaused == false) {
			DestroyCurrentObj();
			TranslateAsteroid();
		}
	}
	
	/* Make explosion animation after contact with ship bullet or 4 rockets power up */
	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider> ().name.Equals (AsteroidsValues.SHIP_BULLET)) {
			Explosion ();
			Destroy (other.gameObject);
		}
		// Spawned objects get the clone suffix, so the full name is compared.
		if (other.GetComponent<Collider> ().name.Equals((AsteroidsValues.ROCKETS4 + AsteroidsValues.CLONE))) {
			Explosion ();
		}
	}
	
	/* Update score, init explosion and destroy this object */
	private void Explosion(){
		player.UpdateScoreGUI (SCORE);
		// Explosion copies this object's scale by changing the prefab itself.
		explosion.transform.localScale = this.transform.localScale;
		Instantiate (explosion, this.transform.position, explosion.transform.rotation);
		Destroy (this.gameObject);
	}
	
	/* Asteroid Init */
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
	}
	
	/* Translate current obj (asteroids) to the left while player turn to left */
	private void TranslateAsteroid(){
		// x is tracked separately so rotation does not bend the path left.
		newX -= Time.deltaTime * TRANSLATE_SPEED;
		newPosition.x = newX;
		transform.position = newPosition;
		// Rotates about z at 10 to 25 degrees per second.
		transform.Rotate(direction * Time.deltaTime * rotationSpeed);
	}
	
	/* Init random direction for asteroids */
	private void InitDirection(){
		// Integer Range excludes the top, so 0 or 1 picks the spin direction.
		int rand = Random.Range (0, 2);
		rotationSpeed = Random.Range (10.0f, 25.0f);
		if (rand == 0) {
			direction = Vector3.forward;
		} else {
			direction = Vector3.back;
		}
	}
	
	/* Destroy Current Asteroid when it goes behind player ship */
	private void DestroyCurrentObj(){
		destoyTime += Time.deltaTime;
		// At speed 2, an asteroid moves 28 units left in its 14-second life.
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}		                  	
	}
}
