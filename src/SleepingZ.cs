/*
 * Animates a floating "Z". Each frame it drifts upward and its x and y scale moves between 0 and
 * 0.5, with alpha at twice the scale. Each time the scale hits zero, the Z snaps back to its local
 * origin and picks a new random pulse speed.
 */
using UnityEngine;

public class SleepingZ : MonoBehaviour {
	
	private Vector3 defaultPos = new Vector3(0, 0, 0);
	private float speed = 0.1F;
	private Vector3 defaultScale = new Vector3 (0.5F, 0.5F, 1F);
	private Vector3 minimumScale = new Vector3 (0f, 0f, 1f);
	private float newScale;
	private float maxScale = 0.5F;
	private float minScale = 0F;
	private float scaleSpeed = 0.3F;
	/// <summary>
	/// Starts in the shrinking state with scale 0, so the first frame resets it at once.
	/// </summary>
	private bool scaleUp = false;

	void Start(){
		scaleSpeed = Random.Range (0.1F, 0.5F);
	}

	void Update () {
		transform.Translate(Vector3.up * Time.deltaTime * speed);

		if (scaleUp) {
			newScale += Time.deltaTime * scaleSpeed;
			if(newScale > maxScale){
				newScale = maxScale;
				scaleUp = false;
			}
		} else {
			newScale -= Time.deltaTime * scaleSpeed;
			if(newScale < minScale){
				newScale = minScale;
				ResetTransform();
				scaleUp = true;
			}
		}
		defaultScale.x = newScale;
		defaultScale.y = newScale;
		transform.localScale = defaultScale;
		// Alpha is twice the scale: 0.5 gives full opacity and 0 gives invisible.
		GetComponent<Renderer>().material.color = new Color (1f, 1f, 1f, newScale * 2);
	}

	void ResetTransform(){
		transform.localPosition = defaultPos;
		transform.localScale = minimumScale;
		scaleSpeed = Random.Range (0.1F, 0.5F);
	}
}
