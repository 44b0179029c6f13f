/*
 * Grants a once-per-calendar-day coin reward and displays a countdown to midnight.
 * CheckForDailyReward compares today's date text with the saved one. On a new day it adds 100–149
 * coins, picks a featured game and opens the daily form. On the same day it restores the stored
 * amount and game. Update refreshes the countdown every 20 seconds.
 */
using UnityEngine;
using System;

public class DailyReward : MonoBehaviour {

    public Texture[] doubleCoinGameTexture = new Texture[3]; 
 
    public static readonly int GAME_PENGUIN = 0;

    public static readonly int GAME_PIG = 1;

    public static readonly int GAME_PING_PONG = 2;

    public GameObject doubleCoinGame;

    public TextMesh[] dailyMoneyGift = new TextMesh[5];

    public TextMesh[] timeUntilEnd = new TextMesh[5];

    public Forms forms;

    public Main main;

    public TextMesh[] dailyTimer = new TextMesh[5];

    public string timeLeft;

    private readonly int maxHour = 24;

    private readonly int maxMin = 60;

    private float dailyTiming;

    void Start()
    {
        CalculateTimeLeft(); 
        CheckForDailyReward();
    }

    void Update()
    {
        DailyTimerUpdate();
    }

    private void RandomRewardCount()
    {
        // The integer Range excludes its upper bound, so the reward is 100 to 149.
        int moneyCount = UnityEngine.Random.Range(100, 150);
        main.money += moneyCount;
        main.UpdateMoneyInfo();
        PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY_REWARD_AMOUT, moneyCount);
        ShowMoneyCount(moneyCount);

        // Gives values 0 to 7. Penguin and pig each take one of eight values, and ping pong takes
        // the other six.
        int gameReward = UnityEngine.Random.Range(0, 8);
 
        if (gameReward == 0)
        {
            SetDailyGame(GAME_PENGUIN);
        }
        else if (gameReward == 1)
        {
             SetDailyGame(GAME_PIG);
        }
        else
        {
             SetDailyGame(GAME_PING_PONG);
        }
    }

    private void ShowMoneyCount(int money)
    {
        for (int i = 0; i < dailyMoneyGift.Length; i++)
        {
            dailyMoneyGift[i].text = money.ToString();
        }
    }

    private void SetDailyGame(int dailyGameIndex)
    {
		// The game index is used directly as an index into doubleCoinGameTexture and is also
		// saved, so it must stay below that array's length.
		doubleCoinGame.GetComponent<Renderer>().material.mainTexture = doubleCoinGameTexture[dailyGameIndex];
        PlayerPrefs.SetInt(MainPrefs.PREFS_MONEY_GIFT, dailyGameIndex);
        PlayerPrefs.Save();
    }

    public void CheckForDailyReward()
    {
        DateTime today = DateTime.Today;
        
        // The date is compared as formatted text, so any difference from the saved string counts
        // as a new day.
        string todayDate = today.ToString();
        string oldDate = PlayerPrefs.GetString(MainPrefs.PREFS_DAILY_DATE);

        if (!todayDate.Equals(oldDate))
        {
            // The date is saved before the reward is granted, so a reload on the same day falls
            // into the else branch.
            PlayerPrefs.SetString(MainPrefs.PREFS_DAILY_DATE, todayDate);
            PlayerPrefs.Save();
            CalculateTimeLeft();
            RandomRewardCount();
            forms.ShowForm(MainPrefs.FORM_DAILY);
        }
        else
        {
            ShowMoneyCount(PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY_REWARD_AMOUT));
            SetDailyGame(PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY_GIFT));
        }
    }

    private void ShowDailyTimerInfo(int hour, int min)
    {
        for (int i = 0; i < dailyTimer.Length; i++)
        {
            dailyTimer[i].text = DailyTimer(Zeros(hour), Zeros(min));
        }
    }

    private void DailyTimerUpdate()
    {
        dailyTiming += Time.deltaTime;

        // The countdown is recomputed about every 20 seconds rather than every frame.
        if (dailyTiming > 20f)
        {
            dailyTiming = 0;
            CalculateTimeLeft();
        }
    }

    private void CalculateTimeLeft()
    {
        // Hours and minutes left until midnight. At 14:35 this gives 23 − 14 = 9 and 59 − 35 = 24,
        // shown as "09:24" and "09h 24m". The values stay within 0–23 and 0–59.
        int currentHour = maxHour - 1 - System.DateTime.Now.Hour;
        int currentMin = maxMin - 1 - System.DateTime.Now.Minute;

        for (int i = 0; i < timeUntilEnd.Length; i ++)
        {
            timeUntilEnd[i].text = UntilEnd(Zeros(currentHour), Zeros(currentMin));
        }

        ShowDailyTimerInfo(currentHour, currentMin);
    }

    private string DailyTimer(string hour, string minutes)
    { 
        return hour  +  "h " +  minutes  + "m";
    }

    private string UntilEnd(string hour, string minutes)
    {
        return "[ " + hour + ":" + minutes + " ] Until end ...";
    }

    private string Zeros(int value)
    {
        // Pads a single digit, so 9 becomes "09" and 24 stays "24".
        if (value < 10)
        {
            return "0" + value;
        }
        return value.ToString();
    }
}
