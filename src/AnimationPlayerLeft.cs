/*
 * Positions the left soccer player while the ball is unpaused. A held mouse button moves the
 * player to the raycast hit height, clamped to MIN_Y..MAX_Y. The up and down arrow keys step the
 * player 0.1 per frame. A hit animation plays whenever hit is set.
 */
using UnityEngine;

public class AnimationPlayerLeft : MonoBehaviour {

	private GameObject ballObj;
	private AnimationBall ball;
	private Vector3 playerLeft;
	/// <summary>
	/// AnimationPlayerRight clamps to these same limits.
	/// </summary>
	public static readonly float MAX_Y =  3.22f;
	public static readonly float MIN_Y = -1.12f;
	private float frameRate;
	private int currentTexture;
	public bool hit;
	public Texture[] textures = new Texture[5];
	private float speed = 0.1f;
	
	void Start () {
		ballObj = GameObject.Find (PrefsSoccer.BALL);
		ball = ballObj.GetComponent<AnimationBall> ();
		// X and z are captured once, so the mouse path changes only the height.
		playerLeft.x = transform.localPosition.x;
		playerLeft.z = transform.localPosition.z;
	}
	
	/* Hit animation after head balloon between player & ball */
	void hitAnimation()	{
		if (hit == true){
			frameRate += Time.deltaTime * 22.0f;
			currentTexture = (int) frameRate;	
			// Resets only after passing the last index, so every texture is shown once per hit; a
			// slow frame may step more than one past it.
			if (currentTexture >= textures.Length){
				hit = false;
				frameRate = 0.0f;
				currentTexture = 0;
			}
			GetComponent<Renderer>().material.mainTexture = textures[currentTexture];
		} 
	}

	void Update () {
		if (ball.isPaused == false) {
			hitAnimation();
			if (Input.GetMouseButton (PrefsSoccer.CLICK_BUTTON)) {
				Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
				// This local hides the hit field inside this block, so the click path never
				// touches the animation flag.
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) {
					// Clicks on the options button or the right-hand collider are ignored, so
					// pressing the button never moves the player.
					if (!hit.collider.name.Equals (PrefsSoccer.BUTTON_OPTIONS) && !hit.collider.name.Equals(PrefsSoccer.COLLIDER_RIGHT)) {
						playerLeft.y = hit.point.y;
						if (playerLeft.y < MIN_Y){
							playerLeft.y = MIN_Y;
						}
						if (playerLeft.y > MAX_Y){
							playerLeft.y = MAX_Y;
						}
						transform.position = playerLeft;											
					}
				}
			}
			/* Key Up */
			if (Input.GetKey (KeyCode.UpArrow)) {
				// The limit is checked before the step, so the player can overshoot by up to 0.1:
				// from y 3.2 it moves to 3.3.
				if (transform.position.y < MAX_Y){
					transform.position = transform.position + Vector3.up * speed;
				}
			}
			/* Key Down */
			if (Input.GetKey (KeyCode.DownArrow)) {
				if (transform.position.y > MIN_Y){
					transform.position = transform.position + Vector3.down * speed;
				}
			}
		}
	}
}
