/*
 * Plays a grow-back animation on a clicked button and then runs the action tied to the button's
 * name. A click handler calls Resize and then sets isClicked. Update grows the scale by
 * mScaleSpeed per second until both axes reach their start size. After that it clears isClicked
 * and calls ButtonAction once.
 */
using UnityEngine;

public class SoccerClickEffectButtonAction : MonoBehaviour {
	
	public float mScaleSpeed = 1.0f;
	private float mNewX;
	private float mNewY;
	private float mMaxX;
	private float mMaxY;
	private float mMin;
	public bool isClicked;
	
	private GameObject mainCamera;
	private FormOptions formOptions;
		
	void Awake () {
		InitScene ();
		/* StartApp ad */
		StartApp.StartAppWrapper.loadAd();
	}
	
	/* Scene Init */
	private void InitScene(){
		// The scale at wake is the full size that the animation grows back to.
		mMaxX = this.transform.localScale.x;
		mMaxY = this.transform.localScale.y;
		mNewX = mMaxX;
		mNewY = mMaxY;
		mainCamera = GameObject.Find (PrefsSoccer.MAIN_CAMERA);
		formOptions = mainCamera.GetComponent<FormOptions> ();
	}
	
	void Update () {
		// If isClicked is set without calling Resize first, the values are already at their
		// maximum, so the action fires on the next frame with no animation.
		if (isClicked == true) {
			mNewX = mNewX + Time.deltaTime * mScaleSpeed;
			mNewY = mNewY + Time.deltaTime * mScaleSpeed;
			if (mNewX > mMaxX){ 
				mNewX = mMaxX;
			}
			if (mNewY > mMaxY){
				mNewY = mMaxY;
			}
			/* button finish resize action */
			if (mNewX == mMaxX && mNewY == mMaxY){ 
				isClicked = false;
				ButtonAction ();
			}
			transform.localScale = new Vector3 (mNewX, mNewY, transform.localScale.z);
		}
	}
	
	/* minumum size button */
	public void Resize(){
		mNewX = mMin;
		mNewY = mMin;
	}
	
	/* Button effect settings */
	private void ButtonAction(){
		// The start button unpauses the ball, shows the options button and hides itself. Because
		// GameObject.Find searches only active objects, the start button must still be active when
		// it is looked up.
		if (name.Equals (PrefsSoccer.BUTTON_START)) {
			formOptions.GetBall().isPaused = false;
			formOptions.optionsButton.SetActive(true);
			GameObject.Find (PrefsSoccer.BUTTON_START).SetActive (false);
		}
		if (name.Equals (PrefsSoccer.BUTTON_OPTIONS)) {
			formOptions.ShowForm ();
			/* StartApp ads */
			StartApp.StartAppWrapper.showAd();
		}
		if (name.Equals (PrefsSoccer.BUTTON_RESUME)) {
			formOptions.HideForm ();
		}
		if (name.Equals (PrefsSoccer.BUTTON_REFRESH)) {
			formOptions.ReloadLevel ();
		}
		if (name.Equals (PrefsSoccer.BUTTON_HOME)) {
			formOptions.Exit();
		}
	}
}
