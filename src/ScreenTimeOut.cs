using UnityEngine;

public class ScreenTimeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// -1 keeps the screen from dimming during play.
		Screen.sleepTimeout = -1;
	}

}
