/*
 * Covers the home screen around the baby: the shop, look previews, the name, the daily gift,
 * rating requests, level-ups, info forms, mini-game buttons, video rewards and recording. Every
 * test drives a Play through taps and waits and reads labels back with Text and Number; a link or
 * ad shows up as a line in the output of the command that caused it. Returning seeds money, level
 * and today's daily date, so no daily gift lands on the money a test is checking. Launches after a
 * quit reuse the same prefs file, which is how the tests check what was kept.
 */
using System.IO;
using Xunit;

public class HomeTests
{
    [Fact]
    public void ShopSellsMilkAndDiapersForMoney()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_Shop", "wait 0.3");
            Assert.Contains("Form_Shop", play.Do("show"));
            int money = play.Number("Money_Text");
            play.Do("tap Item_Milk", "wait 0.3");
            // Milk costs 20 and the shop's own money label updates at once; a diaper then costs
            // 45, making 65 in all on the main money label.
            Assert.Equal(money - 20, play.Number("Shop_Money_Text"));
            Assert.Equal(3, play.Number("Milk_Text"));
            play.Do("tap Item_Diaper", "wait 0.3");
            Assert.Equal(money - 65, play.Number("Money_Text"));
            Assert.Equal(3, play.Number("Diaper_Text"));
        }
    }

    [Fact]
    public void ShopWithTooLittleMoneyOnlyHints()
    {
        using (var play = new Play())
        {
            play.Pref('i', "PREFS_FIRST_STRAT", "1");
            play.Pref('i', "Milk_Pref", "2");
            // Ten coins are less than milk's price of 20, so the tap only shows the money hint,
            // and neither money nor milk changes.
            play.Pref('i', "Money_Pref", "10");
            play.Pref('s', "Daily_Date", System.DateTime.Today.ToString());
            play.Start();
            play.Do("tap Button_Shop", "wait 0.3", "tap Item_Milk", "wait 0.3");
            Assert.Contains("Hint texture=hint_money", play.Do("show"));
            Assert.Equal(10, play.Number("Money_Text"));
            Assert.Equal(2, play.Number("Milk_Text"));
        }
    }

    [Fact]
    public void LooksArePreviewedKeptAndRestored()
    {
        using (var play = new Play())
        {
            play.Start();
            // Tapping a look item opens a preview on its own camera with the look already applied.
            play.Do("tap Button_Shop", "wait 0.3", "tap Item_Eye_2", "wait 0.3");
            Assert.StartsWith("scene 0, camera Preview_Camera", play.Do("show"));
            Assert.Contains("texture=eyes_2", play.Do("show Eye_Left"));
            // Closing the preview with X puts the old eyes back and returns to the shop.
            play.Do("tap Preview_Button_X", "wait 0.3");
            Assert.Contains("texture=eyes_0", play.Do("show Eye_Left"));
            Assert.Contains("Form_Shop", play.Do("show"));
            // Ok keeps skin 1, greys the body to 0.74 and moves the skin tick to the chosen item.
            play.Do("tap Item_Skin_1", "wait 0.3", "tap Preview_Button_Ok", "wait 0.3");
            Assert.StartsWith("scene 0, camera Main Camera", play.Do("show"));
            Assert.Contains("color=(0.74, 0.74, 0.74, 1)", play.Do("show Body"));
            Assert.Contains("position=(0.41, 199.34, -0.01)", play.Do("show Tick_Skin"));
            play.Do("quit");
            play.Start();
            // Only the confirmed skin survives a restart; the previewed eyes were never kept.
            Assert.Contains("color=(0.74, 0.74, 0.74, 1)", play.Do("show Body"));
            Assert.Contains("texture=eyes_0", play.Do("show Eye_Left"));
        }
    }

    [Fact]
    public void NameIsCutToSixLettersKeptAndEmptyGivesTheDefault()
    {
        using (var play = new Play())
        {
            play.Start();
            // Typing a ten-letter name keeps only its first six letters, and the cut name is
            // saved; typing nothing gives the default name.
            play.Do("tap Icon_Name", "wait 0.3", "type Alexandra");
            Assert.Equal("Alexan", play.Text("Name_Text"));
            play.Do("quit");
            play.Start();
            Assert.Equal("Alexan", play.Text("Name_Text"));
            play.Do("tap Icon_Name", "wait 0.3", "type");
            Assert.Equal("Baby", play.Text("Name_Text"));
        }
    }

    [Fact]
    public void DailyGiftComesOncePerDay()
    {
        using (var play = new Play())
        {
            play.Start();
            int gift = play.Number("Daily_Gift_Text");
            // The timer shows hours and minutes as two digits each, for example "07h 05m".
            Assert.Matches(@"^\d\dh \d\dm$", play.Text("Daily_Timer_Text"));
            Assert.Matches(@"^\[ \d\d:\d\d \] Until end \.\.\.$", play.Text("Until_End_Text"));
            // The day's mini game is one of three.
            Assert.Matches("Daily_Game texture=game_(penguin|pig|ping_pong)", play.Do("show"));
            play.Do("quit");
            play.Start();
            Assert.Equal(gift, play.Number("Daily_Gift_Text"));
            // A second launch on the same day neither reopens the form nor changes the gift,
            // though the button still opens it.
            Assert.DoesNotContain("Form_Daily", play.Do("show"));
            play.Do("tap Button_Daily", "wait 0.3");
            Assert.Contains("Form_Daily", play.Do("show"));
            int money = play.Number("Money_Text");
            play.Do("quit");
            // A saved date that is not today counts as a new day, so the next launch opens the
            // form and adds the gift to the money.
            play.Pref('s', "Daily_Date", "yesterday");
            play.Start();
            Assert.Contains("Form_Daily", play.Do("show"));
            Assert.Equal(money + play.Number("Daily_Gift_Text"), play.Number("Money_Text"));
        }
    }

    [Fact]
    public void RatingIsAskedEverySecondStartUntilRated()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("quit");
            play.Start();
            // The rating form appears on the second launch; once Rate is tapped, the store page is
            // opened and later launches no longer ask.
            Assert.Contains("Form_Rating", play.Do("show"));
            Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.drasavan.room", play.Do("tap Button_Rate", "wait 0.3"));
            for (int i = 0; i < 2; i++)
            {
                play.Do("quit");
                play.Start();
                Assert.DoesNotContain("Form_Rating", play.Do("show"));
            }
        }
    }

    /// <summary>
    /// Money and level are set as given and Daily_Date to today, so a launch with these prefs gets
    /// no daily gift.
    /// </summary>
    static void Returning(Play play, int money, int level)
    {
        play.Pref('i', "PREFS_FIRST_STRAT", "1");
        play.Pref('i', "Money_Pref", money.ToString());
        play.Pref('i', "Level_Pref", level.ToString());
        play.Pref('s', "Daily_Date", System.DateTime.Today.ToString());
    }

    [Fact]
    public void ExperiencePastTheTopRaisesTheLevelWithAReward()
    {
        using (var play = new Play())
        {
            Returning(play, 1000, 1);
            // 150 experience at level 1 passes the top of the bar, raising the level to 2 with a
            // reward of 100 to 149 coins added to the 1000.
            play.Pref('f', "Expiriance_0", "150");
            play.Start();
            Assert.Equal(2, play.Number("Level_Text"));
            Assert.Contains("Form_LevelUp", play.Do("show"));
            int reward = play.Number("Reward_Text");
            Assert.InRange(reward, 100, 149);
            Assert.Equal(1000 + reward, play.Number("Money_Text"));
            play.Do("quit");
            // The second round is appended to the same file; at level 99 the same experience
            // leaves the level at 99.
            Returning(play, 1000, 99);
            play.Pref('f', "Expiriance_0", "150");
            play.Start();
            Assert.Equal(99, play.Number("Level_Text"));
        }
    }

    [Fact]
    public void FormsOpenCloseAndLinkOut()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_About", "wait 0.3");
            Assert.Contains("Form_About", play.Do("show"));
            // Each link button prints an open url line instead of leaving the game.
            Assert.Contains("open url: http://play.google.com/store/apps/developer?id=Sample+Studio", play.Do("tap Button_About_Games", "wait 0.3"));
            Assert.Contains("open url: https://plus.google.com/", play.Do("tap Button_About_Google", "wait 0.3"));
            // Ok closes the form, leaving no form on screen.
            play.Do("tap Button_Form_Ok", "wait 0.3");
            Assert.DoesNotContain("Form_", play.Do("show"));
            play.Do("tap Button_Fun", "wait 0.3");
            Assert.Contains("Form_Games", play.Do("show"));
            Assert.Contains("open url: http://play.google.com/store/apps/details?id=com.drasavan.playground", play.Do("tap Game_6", "wait 0.3"));
        }
    }

    [Fact]
    public void GameButtonsSaveAndLoadTheMiniGames()
    {
        using (var play = new Play())
        {
            play.Start();
            int money = play.Number("Money_Text");
            // Loading a mini game saves the money first, so the prefs file holds the amount shown
            // before the switch.
            play.Do("tap Button_Fun", "wait 0.3", "tap Game_2", "wait 0.3");
            Assert.StartsWith("scene 2,", play.Do("show"));
            Assert.Contains("Money_Pref\t" + money, File.ReadAllText(play.PrefsFile));
        }
    }

    [Fact]
    public void VideoRewardAddsCoinsAndPlaysTheAd()
    {
        using (var play = new Play())
        {
            play.Start();
            int money = play.Number("Money_Text");
            string output = play.Do("tap Button_Video", "wait 0.3");
            Assert.Contains("ad: video", output);
            int reward = play.Number("Video_Reward_Text");
            // The reward is 20 to 49 coins, added to the money at once; its label goes away within
            // three seconds.
            Assert.InRange(reward, 20, 49);
            Assert.Equal(money + reward, play.Number("Money_Text"));
            Assert.Contains("Video_Reward_Text", play.Do("show"));
            play.Do("wait 3");
            Assert.DoesNotContain("Video_Reward_Text", play.Do("show"));
        }
    }

    [Fact]
    public void RecordingCountsStopsAndShares()
    {
        using (var play = new Play())
        {
            play.Start();
            // The record timer counts whole seconds, so 2.2 seconds shows as 2s.
            play.Do("tap Button_Recording", "wait 2.2");
            Assert.Contains("Icon_Record texture=icon_stop", play.Do("show"));
            Assert.Equal("2s", play.Text("Record_Time_Text"));
            // Stopping prints a share line with the level, the name and a score, and resets the
            // timer to 0s.
            string stopped = play.Do("tap Button_Recording", "wait 0.3");
            Assert.Matches(@"share: level=1 level_name=Baby score=\d+\$", stopped);
            Assert.Equal("0s", play.Text("Record_Time_Text"));
            Assert.Contains("Icon_Record texture=icon_rec", play.Do("show"));
            // A recording left running stops and shares on its own within 21 seconds.
            Assert.Contains("share: level=1", play.Do("tap Button_Recording", "wait 21"));
        }
    }
}
