/*
 * Plays a one-shot texture animation at 12 frames per second and destroys the object after the
 * last frame. With 9 textures it lasts about 0.75 s.
 */
using UnityEngine;

public class AnimationExplosion : MonoBehaviour {

	public Texture[] textures = new Texture[9];
	private float frameRate;
	private int currentTexture;
	
	void Update () {
		Explode ();
	}

	private void Explode(){
		frameRate += Time.deltaTime * 12.0f;
		currentTexture = (int) frameRate;	
		if (currentTexture > textures.Length - 1) {
			Destroy (this.gameObject);
		} else {
			GetComponent<Renderer>().material.mainTexture = textures[currentTexture];
		}
	}
}
