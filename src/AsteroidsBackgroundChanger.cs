/*
 * Picks a random texture from textures once, at start.
 */
using UnityEngine;

public class AsteroidsBackgroundChanger : MonoBehaviour {

	public Texture[] textures;
	
	void Start () {
		// The int overload excludes the maximum, so every index is valid.
		int rand = Random.Range (0, textures.Length);
		GetComponent<Renderer>().material.mainTexture = textures [rand];
	}
}
