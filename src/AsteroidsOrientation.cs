/*
 * Forces landscape on wake; RestoreOrientation switches back to portrait before SaveStats leaves
 * the scene.
 */
using UnityEngine;

public class AsteroidsOrientation : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	public void RestoreOrientation() {
		Screen.orientation = ScreenOrientation.Portrait;
	}
}
