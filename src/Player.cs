using UnityEngine;

/// <summary>
/// The runner of the side-scroller: pos is the distance run, which Scroll draws the background
/// from. OnClickDown (forwarded by Button) makes it jump; touching a pillar ends the game.
/// </summary>
public class Player : MonoBehaviour {

	public GameManager gameManager;

	public float pos;
	public float speed = 2f;
	public float jumpSpeed = 6f;
	public float gravity = 15f;
	public float groundY;
	private float velocityY;

	void Update() {
		if (gameManager.isGameOver == true) {
			return;
		}

		pos += Time.deltaTime * speed;

		Vector3 position = transform.position;
		velocityY -= gravity * Time.deltaTime;
		position.y += velocityY * Time.deltaTime;
		if (position.y < groundY) {
			position.y = groundY;
			velocityY = 0;
		}
		transform.position = position;
	}

	void OnClickDown() {
		// Jumps only from the ground.
		if (gameManager.isGameOver == false && transform.position.y <= groundY) {
			velocityY = jumpSpeed;
		}
	}

	void OnTriggerEnter(Collider other) {
		if (other.GetComponent<Pillar>() != null) {
			gameManager.isGameOver = true;
		}
	}
}
