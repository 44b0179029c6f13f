/*
 * Runs a recording session that is capped by a timer, using the Everyplay plugin. Start finds the
 * record icon and the record button, hides the button and subscribes to three Everyplay events.
 * The ready event shows the button with the record icon. The start event sets timerStart so that
 * Update accumulates recTime and shows it, and it swaps the icon to stop. If recTime passes 20
 * seconds, Update stops the recording itself. The stop event resets the timer text, attaches
 * metadata taken from Main, restores the record icon and opens the sharing dialog.
 */
using UnityEngine;

public class EveryPlayRec : MonoBehaviour {
	private Material recordMaterial;
	private GameObject recordButtonObj;
	private GameObject recordIconObj;
	public Texture[] recordIcons = new Texture[2];
	/// <summary>
	/// Has no initializer, so it is 0 and selects recordIcons[0], while ICON_STOP selects
	/// recordIcons[1].
	/// </summary>
	public readonly int ICON_REC;
	public readonly int ICON_STOP = 1;
	public TextMesh[] timeText = new TextMesh[5];

	private Main main;
	private float recTime;
	private readonly float maxRecTime = 20;
	private bool timerStart;
	private readonly string seconds = "s";

	void Start () {
		InitScene ();
		InitEveryPlay ();
	}

	void Update () {
		if (timerStart) {
			// Counting stops in the first frame where the total exceeds 20, for example at 20.01
			// seconds.
			recTime += Time.deltaTime;
			if(recTime > maxRecTime)
			{
				timerStart = false;
				Everyplay.StopRecording();
			}
			UpdateRecTimeText();
		}
	}

	private void UpdateRecTimeText()
	{
		// The cast truncates, so 19.9 seconds shows as "19s". Every TextMesh in timeText gets the
		// same string.
		var time = (int)recTime;
		for(var i = 0; i < timeText.Length; i++)
		{
			timeText[i].text = time.ToString() + seconds;
		}
	}

	private void InitScene()
	{
		main = gameObject.GetComponent<Main>();
		recordIconObj = GameObject.Find (MainPrefs.GAMEOBJECT_RECORD_ICON);
		recordMaterial = recordIconObj.GetComponent<Renderer>().material;
		recordButtonObj = GameObject.Find (MainPrefs.BUTTON_RECORDING);
		// The button stays hidden until OnReadyForRecording receives true.
		recordButtonObj.SetActive(false);
	}

	private void InitEveryPlay()
	{
		Everyplay.ReadyForRecording += OnReadyForRecording;
		Everyplay.RecordingStarted += RecordingStartedDelegate;
		Everyplay.RecordingStopped += RecordingStoppedDelegate;
	}

	public void ChangeRecordIcon(int icon)
	{
		recordMaterial.mainTexture = recordIcons[icon];
	}

	public void OnReadyForRecording(bool enabled) 
	{
		if (enabled) {
			print ("Everyplay is READY!");
			recordButtonObj.SetActive(true);
			ChangeRecordIcon (ICON_REC);
		}
	}

	private void AddMetaData()
	{
		Everyplay.SetMetadata ("level", main.level.ToString());
		Everyplay.SetMetadata ("level_name", main.babyName);
		Everyplay.SetMetadata ("score", main.money + "$");
	}

	/**
	 * Called when video recording has started
	 */
	public void RecordingStartedDelegate()
	{
		Debug.Log("Recording was started");
		timerStart = true;
		ChangeRecordIcon(ICON_STOP);
	}
	
	/**
	 * Called when the video has stopped recording and is now processing and available for preview.
	 */
	public void RecordingStoppedDelegate()
	{
		Debug.Log("Recording ended");
		timerStart = false;
		// Zeroing before UpdateRecTimeText makes every label read "0s" after a recording.
		recTime = 0;
		UpdateRecTimeText ();
		AddMetaData ();
		ChangeRecordIcon (ICON_REC);
		Everyplay.ShowSharingModal();

	}
}
