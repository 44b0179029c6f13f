/*
 * Displays the coin amount from a rewarded video, then hides itself after three seconds of being
 * active.
 */
using UnityEngine;

public class VideoReward : MonoBehaviour {

    private TextMesh hintReward;

    private float hintTimer, hintMinTime, hintEnabledTime = 3;

    void Awake()
    {
        // Cached in Awake so UpdateRewardInfo can set the text as soon as the owner enables the
        // object.
        hintReward = GetComponentInChildren<TextMesh>();
    } 

    void Update()
    {
        HintEnabled();
    }

    public void UpdateRewardInfo(int rewardCount)
    {
        hintReward.text = rewardCount.ToString();
    }

    private void HintEnabled()
    {
        hintTimer += Time.deltaTime; 
        if (hintTimer > hintEnabledTime)
        {
            // Resetting the timer before disabling means each later activation shows for a full
            // three seconds.
            hintTimer = hintMinTime;             
            gameObject.SetActive(false); 
        }
    }
}
