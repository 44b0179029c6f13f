using UnityEngine;

public class AnimationCoin : MonoBehaviour {
 
	public readonly int SCORE = 1;                                      // earned score
	public static readonly float TRANSLATE_SPEED = 1;
	/// <summary>
	/// At speed 1, a coin moves 25 units left before removal.
	/// </summary>
	public static readonly float DESTROY_TIME    = 25f;		
	private float rotationSpeed; 
	private Vector3 newPosition;
	private float newX;                                                
	private Vector3 direction; 
	public GameObject explosion;                                    
	private GameObject playerObject;                                   	// main player ship
	private PigPlayer player;											// main player script
	public AudioClip pickCoin;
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
			TranslateCoin();
		}
	}
	
	/* Make explosion animation after contact with ship bullet & 4 rockets power up */
	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Collider> ().name.Equals (AsteroidsValues.SHIP_BULLET)) {
			Explosion ();
			Destroy (other.gameObject);		
		}
		if (other.GetComponent<Collider> ().name.Equals((AsteroidsValues.ROCKETS4 + AsteroidsValues.CLONE))) {
			Explosion ();
		}
	}
	
	/* Update money, init explosion & destroy current obj */
	private void Explosion(){
		// Sound plays on the ship, since this object is destroyed right after.
		playerObject.GetComponent<AudioSource>().PlayOneShot (pickCoin);
		player.UpdateMoneyGUI (SCORE);
		explosion.transform.localScale = this.transform.localScale;
		Instantiate (explosion, this.transform.position, explosion.transform.rotation);
		Destroy (this.gameObject);
	}
	
	/* Coin Init */
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP); 
		player = playerObject.GetComponent<PigPlayer> ();
	}
	
	/* Translate current obj (coins) to the left while player turn left */
	private void TranslateCoin(){
		newX -= Time.deltaTime * TRANSLATE_SPEED;
		newPosition.x = newX;
		transform.position = newPosition;
		transform.Rotate(direction * Time.deltaTime * rotationSpeed);
	}
	
	/* Init random direction for coins */
	private void InitDirection(){
		int rand = Random.Range (0, 2);
		rotationSpeed = Random.Range (10.0f, 25.0f);
		if (rand == 0) {
			direction = Vector3.forward;
		} else {
			direction = Vector3.back;
		}
	}
	
	/* Destroy Current Coin when it goes behind player ship in order to optimazate game*/
	private void DestroyCurrentObj(){
		destoyTime += Time.deltaTime;
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}		
	}
}
