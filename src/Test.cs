using UnityEngine;

public class Test : MonoBehaviour {
	
	private static readonly float SPEED = 2.0f; 
	
	// Update is called once per frame
	void Update () {
		// Bounces y between 0 and 3 at 2 units per second, ignoring the starting height.
		transform.position = new Vector3(transform.position.x, Mathf.PingPong(Time.time * SPEED, 3), transform.position.z);
	}
}
