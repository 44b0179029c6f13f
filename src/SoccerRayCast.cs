using UnityEngine;

public class SoccerRayCast : MonoBehaviour {
	
	public AudioClip clickAudio;
	
	void Update () {
		if (Input.GetButtonDown (PrefsSoccer.CLICK)) {
			/* Create Ray from camera and calc position of button that has been clicked */
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit = new RaycastHit();
			if (Physics.Raycast(ray, out hit)){
				// Only objects carrying the button script react; clicks elsewhere are ignored.
				if (hit.collider.GetComponent<SoccerClickEffectButtonAction>() != null){
					hit.collider.GetComponent<SoccerClickEffectButtonAction>().Resize();
					hit.collider.GetComponent<SoccerClickEffectButtonAction>().isClicked = true;
					/* Make sound when button has been clicked */
					GetComponent<AudioSource>().PlayOneShot(clickAudio);
				}
			}	
		}
		// Escape or back opens the pause form instead of quitting.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			GetComponent<FormOptions> ().ShowForm ();
		}
	}

}
