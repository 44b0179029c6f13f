/*
 * Moves the player's bullet right and removes it after DESTROY_TIME seconds of unpaused play. When
 * the bullet touches a power-up clone, it turns on that power-up in PigPlayer. Hitting a rocket
 * power-up sets rockets4Boom, and hitting a shield power-up restarts the shield timer.
 */
using UnityEngine;

public class AnimationOurBullet : MonoBehaviour, Initializer {

	private static readonly float SPEED = 8.0f;
	public static readonly float DESTROY_TIME = 3f;
	private Vector3 position;
	private GameObject playerObject;
	private PigPlayer player;
	private float destoyTime;

	void Start () {
		Initialize ();
	}
		
	void Update () {
		if (player.isGamePaused == false) {
			DestroyCurrentObj ();
			TranslateBullet ();
		}
	}
	
	/* If bullet has contact with power up - set power up on */
	void OnTriggerEnter(Collider other) {
		// This handler does not destroy the bullet. The power-up's own trigger handler destroys it
		// when the two collide.
		if (other.GetComponent<Collider> ().name.Equals ((AsteroidsValues.POWER_ROCKET + AsteroidsValues.CLONE))) {
			player.rockets4Boom = true;
		}
		if (other.GetComponent<Collider> ().name.Equals ((AsteroidsValues.POWER_SHIELD + AsteroidsValues.CLONE))) {
			player.ResetShieldTime();
		}		
	}

	/* Init */
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
	}
		
	/* Translate bullet to the right */
	private void TranslateBullet (){
		transform.Translate (Vector3.right * Time.deltaTime * SPEED);
	}
	
	/* Destroy bullet after shoot, that big cool */
	private void DestroyCurrentObj(){
		destoyTime += Time.deltaTime;
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}
	}
}
