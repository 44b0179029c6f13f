/*
 * Runs an experience bar tied to the shared Main. Start locates the percent text and its four
 * outline texts by names derived from this object's name, then loads progress saved under that
 * name. Each frame it checks for a level-up, picks the bar texture and writes the percent.
 * SaveProgress stores money, level and progress, and it runs on quit and on pause.
 */
using UnityEngine;
using System;

public class Expiriance : MonoBehaviour
{
    public float progress;

    public Texture[] progressBar = new Texture[21];

    /// <summary>
    /// With progress capped at 100.9, the integer part reaches 100 and selects texture 100 / 5 =
    /// 20, the last of 21 entries.
    /// </summary>
    private float maxProgress = 100.9f;

    private float minProgress;

    private TextMesh progressText;

    private TextMesh[] progressTextContour = new TextMesh[4];

    private GameObject mainObj;

    private Main main;

    public TextMesh[] rewardText = new TextMesh[5];

    public Forms form;
	
	void Start () {
        InitProgress();
	}

    private void InitProgressText()
    {
        progressText = GameObject.Find(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT).GetComponent<TextMesh>();
        for (int i = 0; i < progressTextContour.Length; i++)
        {
            progressTextContour[i] = GameObject.Find(name + MainPrefs.GAMEOBJECT_PROGRESS_TEXT + MainPrefs.GAMEOBJECT_PROGRESS_TEXT_CONTOUR + i).GetComponent<TextMesh>();
        }
    }

    private void InitProgress()
    {
        InitProgressText();
        mainObj = GameObject.Find(MainPrefs.GAMEOBJECT_MAIN);
        main = mainObj.GetComponent<Main>();
        LoadProgress();
    }

	void Update () {
        CheckForMaxProgress();
        int intProgress = (int)progress;
        // Integer division maps each 5% band to one texture, so 37 selects index 7.
        GetComponent<Renderer>().material.mainTexture = progressBar[intProgress / 5]; 
        UpdateProgressInfo(intProgress);
	}

    private void UpdateProgressInfo(int intProgress)
    {
        progressText.text = intProgress.ToString() + MainPrefs.PROGRESS_PERCENT;
        for (int i = 0; i < progressTextContour.Length; i++)
        {
            progressTextContour[i].text = intProgress.ToString() + MainPrefs.PROGRESS_PERCENT;
        }
    }

    private void CheckForMaxProgress()
    {
        // Passing the cap at a level below the maximum resets progress to 0 and adds a level. At
        // the maximum level progress is pinned to exactly 100.9, which no longer exceeds the cap,
        // so this branch will not fire again until progress is raised above 100.9.
        if (progress > maxProgress)
        {
            if (main.level < MainPrefs.BABY_LEVEL_MAX)
            {
                progress = minProgress;
                main.level++;
                main.UpdateLevelInfo();
            }
            else
            {
                progress = maxProgress;
                main.level = MainPrefs.BABY_LEVEL_MAX;
                main.UpdateLevelInfo();
            }

            // Each level-up opens the level-up form and grants a reward, including the one that
            // reaches the maximum level.
            form.ShowForm(MainPrefs.FORM_LEVELUP);
            CalculateReward();
        }
    }

    private void CalculateReward()
    {
        // Adds 100 to 149 coins and writes the amount to every reward label.
        int rewardCount = UnityEngine.Random.Range(100, 150);
        main.money += rewardCount;
        main.UpdateMoneyInfo();

        for (int i = 0; i < rewardText.Length; i++)
        {
             rewardText[i].text = rewardCount.ToString();
        }
    }

    private void LoadProgress()
    {
		// Progress is stored under a key equal to this object's name, so renaming the object loses
		// the saved value.
		progress = PlayerPrefs.GetFloat(name);
    }

    public void SaveProgress()
    {
        PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, main.money);
        PlayerPrefs.SetInt(MainPrefs.PREFS_LEVEL, main.level);
		PlayerPrefs.SetFloat(name, progress);
        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
        SaveProgress();
    }

    void OnApplicationPause(bool pauseStatus)
    {
        // Saves only when the app goes into the background, not when it resumes.
        if (pauseStatus)
        {
            SaveProgress();
        }
    }
}
