/*
 * Moves an enemy bullet left at SPEED units per second and destroys it after DESTROY_TIME seconds
 * of unpaused play. When the bullet spawns, it sometimes plays a shot sound. The ship's PigPlayer
 * script supplies the pause flag.
 */
using UnityEngine;

public class AnimationEnemyBullet : MonoBehaviour, Initializer {
	
	private static readonly float SPEED = 8.0f; 
	public static readonly float DESTROY_TIME = 3f;	
	private Vector3 position;
	private GameObject playerObject;
	private PigPlayer player;
	public AudioClip audioShoot;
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
	
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
		PlayRandomShoot ();
	}
	
	private void PlayRandomShoot(){
		// Random.Range with ints excludes the upper bound, so rand is 0, 1 or 2 and the sound
		// plays on one spawn in three.
		int rand = Random.Range (0, 3);
		if (rand == 1) {
			GetComponent<AudioSource> ().PlayOneShot (audioShoot);
		}
	}
	
	/* Translate bullet to the left */
	private void TranslateBullet (){
		transform.Translate (Vector3.left * Time.deltaTime * SPEED);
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
