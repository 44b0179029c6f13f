using UnityEngine;

/// <summary>
/// Runs the side-scroller: keeps the score and, while the game runs, sends in a pillar from the
/// right every few seconds at a random height.
/// </summary>
public class GameManager : MonoBehaviour {

	public bool isGameOver;
	public int score;
	public TextMesh scoreText;
	public GameObject pillar;

	public float spawnTime = 3f;
	public float spawnX = 6f;
	public float minY = -0.6f;
	public float maxY = -0.2f;
	private float spawnTimer;

	void Start() {
		scoreText.text = score.ToString();
	}

	void Update() {
		if (isGameOver == true) {
			return;
		}

		spawnTimer += Time.deltaTime;
		if (spawnTimer > spawnTime) {
			spawnTimer = 0;
			Vector3 pos = new Vector3(spawnX, Random.Range(minY, maxY), pillar.transform.position.z);
			GameObject copy = (GameObject)Instantiate(pillar, pos, Quaternion.identity);
			copy.GetComponent<Pillar>().gameManager = this;
		}
	}

	public void AddScore() {
		score++;
		scoreText.text = score.ToString();
	}
}
