/*
 * Scrolls an obstacle left until the game ends, scoring once as it passes x = -3 and destroying it
 * beyond x = -5.
 */
using UnityEngine;

public class Pillar : MonoBehaviour {

	public GameManager gameManager;

	public bool ok;
	public float speed = 2f;

	void Start() {
		
	}
	
	void SetOk() {
		ok = true;
		gameManager.AddScore();
	}

	void Update() {
		if (gameManager.isGameOver == true) {
			return;
		}

		Vector3 pos = transform.position;

		// The ok flag makes AddScore run only once per pillar.
		if (ok == false && pos.x < -3f) {
			SetOk();
		}


		if (pos.x < -5f) {
			Destroy (gameObject);
		}
		transform.position += Vector3.left * Time.deltaTime * speed;
	}

}
