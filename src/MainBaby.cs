/*
 * Controls the baby character. Awake resolves scene objects by name, caches their components,
 * restores a saved sleep state and sets the speed of each animation clip. In each frame, Update
 * first handles a tap through a raycast. It then runs Movement, Sleeping (which also drives
 * Coverlet), Milking, Diaper and Walking in that order. These steps coordinate through the shared
 * flags canMove, goSleep, isSleeping, isMilking, isChangingDiapers and isWalking, and through
 * which camera is active. Progress bars and click effects are indexed with the
 * MainPrefs.PROGRESS_* constants.
 */
using UnityEngine;

public class MainBaby : MonoBehaviour {

	public NavMeshAgent agent;
	public Animation myAnimation;
	public GameObject mainCamera;
	public CameraMovement cameraMovement;
	public GameObject sleepTarget;
	public GameObject wakeupTarget;
	private GameObject coverlet;
	private SkinnedMeshRenderer coverletRenderer;
	private bool isSleeping;
	public bool goSleep;
	public bool canMove;
	private bool setCoverlet;
	/// <summary>
	/// Four bars found as "Progress_0" to "Progress_3". PROGRESS_EXP (4) is valid only for the
	/// five-entry progressEffect array.
	/// </summary>
	private Progress[] progress = new Progress[4];
	/// <summary>
	/// Blend-shape weight of the coverlet, kept between minCoverled (0 by default) and 100.
	/// </summary>
	private float coverled = 100;
	private float maxCoverled = 100;
	private float minCoverled;
	private GameObject sleepingZ;
	public Progress sleepProgress;
	public CoverletHint coverletHint;
	private GameObject milkingCamera;
	private GameObject milkBottle;
	public bool isMilking;
	private GameObject diapersCamera;
	public bool isChangingDiapers;

	private GameObject shadow;
	/// <summary>
	/// Pose applied directly when the game starts in the sleeping state, so the walk to the bed is
	/// skipped.
	/// </summary>
	private Vector3 sleepingPos = new Vector3 (-4.2F, 1.05F, 2.3F);
	private Vector3 sleepingRot = new Vector3 (0, 14, 0);

	/// <summary>
	/// The "Up" values place and stretch the shadow while the baby is lifted, and the "Down" values
	/// do so while it stands on the floor.
	/// </summary>
	private Vector3 shadowUpWalkPos = new Vector3(0, 0.001F, -0.08F);
	private Vector3 shadowDownWalkPos = new Vector3(0, 0.001F, 0);
	private Vector3 shadowUpWalkScale = new Vector3(0.12F, 0.17F, 0.01F);
	private Vector3 shadowDownWalkScale = new Vector3(0.12F, 0.25F, 0.01F);
	public bool isWalking;
	/// <summary>
	/// Seconds the lifted baby may stand still before Walking puts it down.
	/// </summary>
	private float walkTime = 2.5F;
	private float walkTimer;
	private float walkDownSpeed = 0.5F;
	private float walkUpSpeed = 0.2F;
	public ProgressStatusClickEffect[] progressEffect = new ProgressStatusClickEffect[5];

	public Expiriance expiriance;
	private TimeSpanAlgorithm span;
	public GameObject mainObj;
	public Forms forms;
	public Shoping shop;
	public Main mainStats;

	public CirclePoint clickEffect;
	public Connect connect;

	public AudioClip click;
	private AudioSource myAudio;
	public AudioClip[] babyClickAudio = new AudioClip[5];


	/**
	 * Init progress objects 
	 **/
	private void InitProgress(){
		for (var i = 0; i < progress.Length; i++) {
			// The index is appended to the name, for example "Progress_" + 2 gives "Progress_2". A
			// missing object throws at GetComponent.
			progress[i] = GameObject.Find(MainPrefs.GAMEOBJECT_PROGRESS + i).GetComponent<Progress>();
		}
	}

	private void CheckForSleepyStart(){
		// GetInt returns 0 for a missing key, so only a stored 1 restores sleep.
		var pref = PlayerPrefs.GetInt (MainPrefs.PREFS_SLEEP);
		if (pref == 1) {
			goSleep = true;
			agent.SetDestination(sleepTarget.transform.position);
			cameraMovement.swapCamera = true;
			cameraMovement.cameraDirection = true;
			canMove = false;
			// Position and rotation are set directly and isSleeping is set here, so Sleeping's
			// arrival check is bypassed.
			transform.position = sleepingPos;
			transform.eulerAngles = sleepingRot;
			myAnimation.Play(MainPrefs.ANIMATION_SLEEP + 0);
			isSleeping = true;
			sleepingZ.SetActive(true);
			sleepProgress.progressMultiply = true;
		}
	}

	void Awake () 
	{
		InitProgress ();
		canMove = true;
		myAudio = GetComponent<AudioSource> ();
		agent = GetComponent<NavMeshAgent> ();
		myAnimation = GetComponent<Animation> ();
		mainCamera = GameObject.Find (MainPrefs.GAMEOBJECT_MAIN_CAMERA);
		cameraMovement = mainCamera.GetComponent<CameraMovement> ();
		milkingCamera = GameObject.Find (MainPrefs.GAMEOBJECT_MILKING_CAMERA);
		diapersCamera = GameObject.Find (MainPrefs.GAMEOBJECT_DIAPERS_CAMERA);
		milkBottle = GameObject.Find (MainPrefs.GAMEOBJECT_BOTTLE);
		sleepTarget = GameObject.Find (MainPrefs.GAMEOBJECT_SLEEP_TARGET);
		wakeupTarget = GameObject.Find (MainPrefs.GAMEOBJECT_WAKEUP_TARGET);
		coverlet = GameObject.Find (MainPrefs.GAMEOBJECT_COVERLET);
		coverletRenderer = coverlet.GetComponent<SkinnedMeshRenderer> ();
		sleepingZ = GameObject.Find (MainPrefs.GAMEOBJECT_SLEEPING_Z);
		// GameObject.Find only sees active objects, so the Z is looked up before it is hidden, and
		// the cameras are found before SwitchCamera deactivates two of them.
		sleepingZ.SetActive (false);
		shadow = GameObject.Find (MainPrefs.GAMEOBJECT_SHADOW);
		mainObj = GameObject.Find (MainPrefs.GAMEOBJECT_MAIN);
		forms = mainObj.GetComponent<Forms> ();
		shop = mainObj.GetComponent<Shoping> ();
		mainStats = mainObj.GetComponent<Main> ();
		span = mainObj.GetComponent<TimeSpanAlgorithm> ();

		SwitchCamera(mainCamera);
		SwitchShadow (shadowDownWalkPos, shadowDownWalkScale);

		// Runs after sleepingZ is found and hidden, because it may show it again.
		CheckForSleepyStart ();

		// Speed multipliers on the clip states, for example 0.2 plays a clip at one fifth of its
		// normal rate.
		myAnimation [MainPrefs.ANIMATION_IDLE + 0].speed = 0.2F;
		myAnimation [MainPrefs.ANIMATION_IDLE + 1].speed = 0.2F;
		myAnimation [MainPrefs.ANIMATION_IDLE + 2].speed = 0.1F;
		myAnimation [MainPrefs.ANIMATION_IDLE + 3].speed = 0.3F;

		myAnimation [MainPrefs.ANIMATION_SLEEP + 0].speed = 0.3F;
		myAnimation [MainPrefs.ANIMATION_SLEEP + 1].speed = 0.3F;
		myAnimation [MainPrefs.ANIMATION_SLEEP + 2].speed = 0.3F;

		myAnimation [MainPrefs.ANIMATION_MILKING].speed = 0.6F;

		myAnimation [MainPrefs.ANIMATION_CHANGE_DIAPERS + 0].speed = 0.2F;
		myAnimation [MainPrefs.ANIMATION_CHANGE_DIAPERS + 1].speed = 0.3F;
		myAnimation [MainPrefs.ANIMATION_CHANGE_DIAPERS + 2].speed = 0.2F;

		myAnimation [MainPrefs.ANIMATION_WALKING + 0].speed = 0.6F;
		myAnimation [MainPrefs.ANIMATION_WALKING + 1].speed = 0.3F;
		myAnimation [MainPrefs.ANIMATION_WALKING + 2].speed = 0.5F;
		myAnimation [MainPrefs.ANIMATION_WALKING + 3].speed = 0.6F;
	}

	private void SwitchShadow(Vector3 newPos, Vector3 newScale)
	{
		shadow.transform.localPosition = newPos;
		shadow.transform.localScale   = newScale;
	}
	
	public void SwitchCamera(GameObject cameraObj)
	{
		// All three cameras are turned off, then the chosen one is turned on. The bottle is
		// visible only while the milking camera is active.
		mainCamera.SetActive (false);
		milkingCamera.SetActive (false);
		diapersCamera.SetActive (false);
		cameraObj.SetActive (true);
		milkBottle.SetActive (milkingCamera.activeSelf);
	}

	void Update ()
	{
		if (Input.GetButtonDown(MainPrefs.BUTTON_TOUCH_SCREEN_CLICK)){
			TouchScreenClick(); // Check for any click on screen and on objects
		}
		
		Movement (); // Movement checker.. Walking or idle
		
		// The Android back button reports as Escape in Unity.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}

		Sleeping ();
		Milking ();
		Diaper ();
		Walking ();
	}

	public void SaveProgress()
	{
		expiriance.SaveProgress ();
		span.SaveTimeData ();
		for (int i = 0;i < progress.Length;i++){
			progress[i].SaveProgress();
		}
		mainStats.SaveMilkDiaper ();
	}
	
	private void Walking(){
		if (isWalking) {
			// A zero x velocity is treated as standing still. The timer runs only in that case,
			// and phase 1 loops once phase 0 has finished.
			if(agent.velocity.x == 0){
				if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 0) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 1)){
					myAnimation.Play(MainPrefs.ANIMATION_WALKING + 1);
				}
				walkTimer += Time.deltaTime;
				// After 2.5 seconds of standing, the walk ends: speed returns to 0.5, phase 3
				// plays and the shadow goes back down.
				if(walkTimer > walkTime){
					walkTimer = 0;
					isWalking = false;
					agent.speed = walkDownSpeed;
					myAnimation.Play(MainPrefs.ANIMATION_WALKING + 3);
					SwitchShadow (shadowDownWalkPos, shadowDownWalkScale);
				}
			} else {
				if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 2) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_WALKING + 0)){
					myAnimation.Play(MainPrefs.ANIMATION_WALKING + 2);
				}
			}
		}
	}

	private void Milking(){
		if (isMilking) {
			// Milking ends when its clip stops playing, and the view returns to the main camera.
			if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_MILKING)){
				isMilking = false;
				SwitchCamera(mainCamera);
			}
		}
	}

	private void Diaper(){
		if (isChangingDiapers) {
			// Phase 1 loops only while the main camera is off, that is while the diaper camera is
			// in use.
			if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_CHANGE_DIAPERS + 0) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_CHANGE_DIAPERS + 1) 
			   && !myAnimation.IsPlaying(MainPrefs.ANIMATION_CHANGE_DIAPERS + 2) && !mainCamera.activeSelf){
				myAnimation.Play(MainPrefs.ANIMATION_CHANGE_DIAPERS + 1);
			}
			// The flag clears only after the main camera is active again and phase 2 is not
			// playing.
			if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_CHANGE_DIAPERS + 2) && mainCamera.activeSelf){
				isChangingDiapers = false;
			}
		}
	}

	public void StartChangeDiaper()
	{
		// Neither action starts while movement is locked or while one of the two is already
		// running.
		if (canMove && !isMilking && !isChangingDiapers) {
			progressEffect[MainPrefs.PROGRESS_DIAPER].StartAnim();
			progressEffect[MainPrefs.PROGRESS_EXP].StartAnim();
			progress [MainPrefs.PROGRESS_DIAPER].progressMultiply = true;
			myAnimation.Play(MainPrefs.ANIMATION_CHANGE_DIAPERS + 0);
			isChangingDiapers = true;
			// Targeting the current position halts the agent.
			agent.SetDestination (transform.position);
			SwitchCamera(diapersCamera);
		}
	}

	public void StartMilking(){
		if (canMove && !isMilking && !isChangingDiapers) {
			progressEffect [MainPrefs.PROGRESS_MILK].StartAnim ();
			progressEffect [MainPrefs.PROGRESS_EXP].StartAnim ();
			progress [MainPrefs.PROGRESS_MILK].progressMultiply = true;
			myAnimation.Play (MainPrefs.ANIMATION_MILKING);
			agent.SetDestination (transform.position);
			isMilking = true;
			SwitchCamera (milkingCamera);
		}
	}

	private void Sleeping(){
		if (goSleep) {
			// Arrival needs an exact match with agent.destination. On arrival the baby plays phase
			// 0, shows the Z and stores 1 so that a restart resumes sleep.
			if(transform.position == agent.destination && !isSleeping){
				myAnimation.Play(MainPrefs.ANIMATION_SLEEP + 0);
				isSleeping = true;
				sleepingZ.SetActive(true);
				coverletHint.isActivated = true;
				PlayerPrefs.SetInt(MainPrefs.PREFS_SLEEP, 1);
				sleepProgress.progressMultiply = true;
			}
		} else if(isSleeping) {
			myAnimation.Play(MainPrefs.ANIMATION_SLEEP + 2);
			isSleeping = false;
			sleepingZ.SetActive(false);
			PlayerPrefs.SetInt(MainPrefs.PREFS_SLEEP, 0);
			sleepProgress.progressMultiply = false;
		} else if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_SLEEP + 2) && !canMove) {
			agent.SetDestination(wakeupTarget.transform.position);
		}

		if (isSleeping) {
			// Phase 1 loops once phase 0 ends, and the effects pulse on each restart.
			if(!myAnimation.IsPlaying(MainPrefs.ANIMATION_SLEEP + 1) && !myAnimation.IsPlaying(MainPrefs.ANIMATION_SLEEP + 0)){
				myAnimation.Play (MainPrefs.ANIMATION_SLEEP + 1);
				progressEffect[MainPrefs.PROGRESS_SLEEP].StartAnim();
				progressEffect[MainPrefs.PROGRESS_EXP].StartAnim();
			}
		}

		// Reaching the wakeup target's x and z unlocks movement. This check runs every frame,
		// whatever the sleep state.
		if (transform.position.x == wakeupTarget.transform.position.x) {
			if(transform.position.z == wakeupTarget.transform.position.z){
				cameraMovement.cameraDirection = false;
				canMove = true;
			}
		}
		Coverlet ();
	}
	
	private void Movement(){
		if (!isSleeping && !isWalking) {
			if(agent.velocity.x == 0){
				if(!myAnimation.isPlaying){
					// The integer Random.Range excludes its maximum, so the first value is 0 to 7.
					// A 1 in 8 chance picks idle 0 or 1, and otherwise idle 2 or 3 is picked.
					var rand = Random.Range(0, 8);
					if(rand == 0){
						rand = Random.Range(0, 2);
					} else {
						rand = Random.Range(2, 4);
					}
					PlayAnimation(MainPrefs.ANIMATION_IDLE + rand);
					// While idle the fun bar gets 12 and 40 with the multiplier off. While moving
					// it gets 1000 and 1 with the multiplier on.
					progress[MainPrefs.PROGRESS_FUN].expirianceConst = 12;
					progress[MainPrefs.PROGRESS_FUN].secMul = 40;
					progress[MainPrefs.PROGRESS_FUN].progressMultiply = false;
				}
			} else {
				progress[MainPrefs.PROGRESS_FUN].expirianceConst = 1000;
				progress[MainPrefs.PROGRESS_FUN].secMul = 1;
				progress[MainPrefs.PROGRESS_FUN].progressMultiply = true;
				progressEffect[MainPrefs.PROGRESS_FUN].StartAnim();
				progressEffect[MainPrefs.PROGRESS_EXP].StartAnim();
				PlayAnimation(MainPrefs.ANIMATION_MOVEMENT);
			}
		}			
	}
	
	private void PlayAnimation(string animationName)
	{
		// Prevents an already playing clip from restarting every frame.
		if (!myAnimation.IsPlaying(animationName)) {
			myAnimation.Play(animationName);
		}
	}

	private void TouchScreenClick()
	{
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit = new  RaycastHit ();
		if (Physics.Raycast (ray, out hit)) {

			// Only the first branch that matches runs, so a tap on a button never sets a walk
			// destination.
			if(hit.collider.GetComponent<ClickEffectButtonAction>() != null){
				hit.collider.GetComponent<ClickEffectButtonAction>().Resize();
				hit.collider.GetComponent<ClickEffectButtonAction>().isClicked = true;
				myAudio.PlayOneShot(click);
			}else if(!hit.collider.tag.Equals(MainPrefs.TAG_NON_WALKABLE)
			   && canMove 
			   && !isSleeping 
			   && !isMilking 
			   && !isChangingDiapers
			   ) {
				// Clearing goSleep here cancels a pending walk to the bed. This branch cannot run
				// while asleep.
				goSleep = false;
				agent.SetDestination(hit.point);
				clickEffect.ShowPoint(hit.point.x, hit.point.z);
			}
			
			// The coverlet, body and effect checks below run independently of the first branch.
			if(hit.collider.name.Equals(MainPrefs.GAMEOBJECT_COVERLET)){
				setCoverlet = !setCoverlet;
			}

			if(hit.collider.name.Equals(MainPrefs.GAMEOBJECT_BABY_BODY)
			   && !isWalking
			   && !goSleep
			   && !isSleeping
			   && canMove 
			   && !isChangingDiapers
			   && !isMilking){
				// A new clip is chosen only if none is playing. The index runs from 0 to Length -
				// 1.
				if(!myAudio.isPlaying){
					myAudio.clip = babyClickAudio[Random.Range(0, babyClickAudio.Length)];
					myAudio.Play();
				}
				agent.speed = walkUpSpeed;
				isWalking = true;
				myAnimation.Play(MainPrefs.ANIMATION_WALKING + 0);
				SwitchShadow (shadowUpWalkPos, shadowUpWalkScale);
			}

			if(hit.collider.GetComponent<ProgressStatusClickEffect>() != null){
				hit.collider.GetComponent<ProgressStatusClickEffect>().StartAnim();
			}

		}
	}

	private void Coverlet()
	{
		if (isSleeping) {
			if (setCoverlet) {
				// The rate is 100 per second, so the coverlet goes from fully shown to fully
				// pulled in one second and is clamped at minCoverled.
				coverled -= Time.deltaTime * maxCoverled;
				if (coverled < minCoverled) {
					coverled = minCoverled;
				}
				coverletRenderer.SetBlendShapeWeight (0, coverled);
			} else {
				coverled += Time.deltaTime * maxCoverled;
				if (coverled > maxCoverled) {
					coverled = maxCoverled;
				}
				coverletRenderer.SetBlendShapeWeight (0, coverled);
			}
		} else {
			
			// While awake the weight climbs back to 100. setCoverlet resets on reaching the limit,
			// so the next sleep starts uncovered.
			coverled += Time.deltaTime * maxCoverled;
			if (coverled > maxCoverled) {
				coverled = maxCoverled;
				setCoverlet = false;
			}
			coverletRenderer.SetBlendShapeWeight (0, coverled);
		}
	}
}
