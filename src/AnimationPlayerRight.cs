using UnityEngine;

public class AnimationPlayerRight : MonoBehaviour {
	
	private GameObject ballObj;
	private AnimationBall ballScript;
	/// <summary>
	/// Target height is accumulated, not reset, so it drifts with the ball each frame until
	/// clamped.
	/// </summary>
	public float nextY;
	public Vector3 nextPosition;
	private float frameRate;
	private int currentTexture;
	public bool hit;
	public Texture[] textures = new Texture[5];
	
	void Start () {
		ballObj = GameObject.Find (PrefsSoccer.BALL);
		ballScript = ballObj.GetComponent<AnimationBall> ();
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
		hitAnimation ();
		if (ballScript.isPlayerLeftTurn == true && ballScript.isPaused == false) {
			// Follows the ball only while it is the left player's turn; factor 1.55 exaggerates
			// the ball's height, e.g. ball at y 1 adds 1.55.
			nextY = nextY + (ballObj.transform.position.y *1.55f);
			if (nextY > AnimationPlayerLeft.MAX_Y){
				nextY = AnimationPlayerLeft.MAX_Y;
			}
			if (nextY < AnimationPlayerLeft.MIN_Y){
				nextY = AnimationPlayerLeft.MIN_Y;
			}			
			if (ballScript.goooooooal == true){
				// After a goal the computer player parks at y 1.
				nextY = 1.0f;
			}
			nextPosition.x = transform.position.x;
			nextPosition.y = nextY;
			nextPosition.z = transform.position.z;
			transform.position = nextPosition;
		}
	}
}
