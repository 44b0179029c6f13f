using UnityEngine;

public class AnimationPowerUp : MonoBehaviour, Initializer  {

	public static readonly float TRANSLATE_SPEED = 2f;
	/// <summary>
	/// At speed 2, power-ups move 28 units left before removal.
	/// </summary>
	public static readonly float DESTROY_TIME    = 14f;
	private float rotationSpeed;                                        
	private Vector3 newPosition;
	private float newX;  
	private Vector3 direction;
	public GameObject explosion;                                    
	private GameObject playerObject;  
	private PigPlayer player;
	private float destoyTime;
	
	void Start () {
		Initialize();
		InitDirection ();
		newX = this.transform.position.x;
		newPosition.y = this.transform.position.y;		
		newPosition.z = this.transform.position.z;		
	}
	
	/* Power up Init */
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (player.isGamePaused == false) {
			DestroyCurrentObj ();
			TranslatePowerUps ();
		}
	}
	
	/* Explosion when violate with our bullet */
	void OnTriggerEnter(Collider other) {
		// Only ship bullets destroy power-ups; the bullet grants the effect.
		if (other.GetComponent<Collider> ().name.Equals (AsteroidsValues.SHIP_BULLET)) {
			Explosion ();
			Destroy (other.gameObject);
		}
	}
	
	/* Explosion effect */
	private void Explosion(){
		explosion.transform.localScale = this.transform.localScale;
		Instantiate (explosion, this.transform.position, explosion.transform.rotation);
		Destroy (this.gameObject);
	}
	
	/* Translate current obj (power up) to the left while player ship turn to left */
	private void TranslatePowerUps(){
		newX -= Time.deltaTime * TRANSLATE_SPEED;
		newPosition.x = newX;
		transform.position = newPosition;
		transform.Rotate(direction * Time.deltaTime * rotationSpeed);
	}
	
	/* Init random direction for power ups */
	private void InitDirection(){
		int rand = Random.Range (0, 2);
		rotationSpeed = Random.Range (10.0f, 25.0f);
		if (rand == 0) {
			direction = Vector3.forward;
		} else {
			direction = Vector3.back;
		}
	}
	
	/* Destroy Current Power Up when it goes behind player ship in order to optimazate game*/
	private void DestroyCurrentObj(){
		destoyTime += Time.deltaTime;
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}		
	}
}
