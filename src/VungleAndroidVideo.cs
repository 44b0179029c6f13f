/*
 * Wraps a rewarded video ad. Start initialises the ad SDK and hides the child reward popup.
 * ShowVideo, when a video is ready, credits 20–49 coins, plays a sound, shows the popup and plays
 * the ad. Otherwise it shows a no-video hint.
 */
using UnityEngine;

public class VungleAndroidVideo : MonoBehaviour {

    private readonly string videoId = "YOUR_VUNGLE_APP_ID";

    public AudioClip winSound;

    private GameObject mainHint;

    public Hint hint;

    private VideoReward reward;

    private GameObject mainObj;

    private Main mainGUI;

    void Start()
    {
        mainObj = GameObject.Find(MainPrefs.GAMEOBJECT_MAIN);
        mainGUI = mainObj.GetComponent<Main>();
        // The popup is found while still active and then hidden, so VideoReward's Awake has
        // already cached its text field.
        reward = GetComponentInChildren<VideoReward>();
        reward.gameObject.SetActive(false);
        VungleAndroid.init(videoId);
    }

    public void ShowVideo() 
    {
        if (VungleAndroid.isVideoAvailable())
        {
            // Integer Range gives 20 to 49 coins.
            int rewardCount = UnityEngine.Random.Range(20, 50);
            mainGUI.money += rewardCount;
            // The reward is added to the stored PlayerPrefs total separately from the in-memory
            // money, so both grow by the same amount.
            PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY, PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY) + rewardCount);
            mainGUI.UpdateMoneyInfo();
            GetComponent<AudioSource>().PlayOneShot(winSound, 1.0f);
            ShowReward(rewardCount);
            // The coins and popup are granted before the ad plays.
            VungleAndroid.playModalAd();
        }
        else
        {
            hint.ShowHint(hint.HINT_TYPE_NO_VIDEO);
        }
 
    }

    private void ShowReward(int rewardCount)
    {
        reward.gameObject.SetActive(true);
        reward.UpdateRewardInfo(rewardCount); 
    }
}
