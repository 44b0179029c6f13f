/*
 * Moves this rocket object right at SPEED units per second and destroys it after DESTROY_TIME
 * seconds. Both steps stop while the ship's PigPlayer reports the game paused. Update reads the
 * player that Initialize finds, so Start must run Initialize first.
 */
using UnityEngine;

public class Animation4Rockts : MonoBehaviour, Initializer {
	
	private static readonly float SPEED = 5f;
	public static readonly float DESTROY_TIME = 5.0f;	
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
			Translate4Rocks ();
		}
	}
	
	public void Initialize(){
		playerObject = GameObject.Find (AsteroidsValues.SHIP);
		player = playerObject.GetComponent<PigPlayer> ();
	}

	// Shot translate
	private void Translate4Rocks (){
		transform.Translate (Vector3.right * Time.deltaTime * SPEED);
	}
	
	// Destroy obj after time, make more cool gameplay
	private void DestroyCurrentObj(){
		// Only unpaused frames add time, so a pause pushes the 5-second removal back.
		destoyTime += Time.deltaTime;
		if (destoyTime > DESTROY_TIME) {
			destoyTime = 0.0f;
			Destroy (this.gameObject);
		}
	}
}
