/*
 * Sets a landscape screen orientation on wake. RestoreOrientation switches the orientation back to
 * portrait.
 */
using UnityEngine;

public class SoccerOrientation : MonoBehaviour {
	
	void Awake () {
		Screen.orientation = ScreenOrientation.Landscape;
	}
	
	public void RestoreOrientation(){
		Screen.orientation = ScreenOrientation.Portrait;
	}
}
