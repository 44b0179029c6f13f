/*
 * Drives the care screens through Play, which sends text commands to the host, captures what it
 * prints and fails on any script error. Each test starts a game, taps objects or buttons, lets
 * game time pass with wait, and reads positions, textures and label text back from the show
 * output. Meter turns a percent label into a number so the care meters can be compared after an
 * action. Some tests write prefs before Start to seed saved values, and several restart the same
 * Play so a later launch reads what an earlier one saved.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class CareTests
{
    static float Meter(Play play, string name)
    {
        // Strips the trailing percent sign and parses with the invariant culture, so a label of
        // "42.5%" gives 42.5 whatever the machine's locale.
        return float.Parse(play.Text(name + "_Text").TrimEnd('%'), CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TapOnTheFloorWalksTheBabyThereAndTheCameraFollows()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Floor 1 0 1", "wait 0.5");
            // The click marker lands at the tapped x and z but below the floor surface, at y
            // -0.42.
            Assert.Contains("position=(1.00, -0.42, 1.00)", play.Do("show Click_Point"));
            play.Do("wait 3");
            // Three more seconds are enough for the walk to reach the tapped point.
            Assert.Contains("position=(1.00, 0.00, 1.00)", play.Do("show Baby_Main"));
            // The camera keeps a fixed offset from the baby: (-2.10, 3.00, 1.10) minus (1.00,
            // 0.00, 1.00) is (-3.10, 3.00, 0.10).
            Assert.Contains("position=(-2.10, 3.00, 1.10)", play.Do("show Main Camera"));
            // Walking raises meter 2 by at least one point.
            Assert.True(Meter(play, "Progress_2") >= 1);
            // A tap on the bed while awake leaves the baby where it stood.
            play.Do("tap Bed", "wait 1");
            Assert.Contains("position=(1.00, 0.00, 1.00)", play.Do("show Baby_Main"));
        }
    }

    [Fact]
    public void TapOnTheBabyCarriesItUntilItStandsStill()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap GlobalMove", "wait 0.5");
            // While the baby is carried, its shadow is pulled 0.08 back on z, and it returns to
            // the origin once the baby is set down.
            Assert.Contains("position=(0.00, 0.00, -0.08)", play.Do("show Shadow"));
            play.Do("wait 2.5");
            Assert.Contains("position=(0.00, 0.00, 0.00)", play.Do("show Shadow"));
        }
    }

    [Fact]
    public void SleepTucksInWakesAndResumesFromASavedSleep()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_Sleep", "wait 12");
            // Captures the y of the floating Z above the bed's x and z; after 12 seconds it has
            // risen above the sleeping baby's height of 1.05.
            Match z = Regex.Match(play.Do("show Sleeping_Z"), @"Sleeping_Z active=true position=\(-4\.20, ([0-9.]+), 2\.30\)");
            Assert.True(z.Success && float.Parse(z.Groups[1].Value, CultureInfo.InvariantCulture) > 1.05f);
            Assert.True(Meter(play, "Progress_3") > 50);
            string screen = play.Do("show");
            Assert.Contains("Coverlet_Hint", screen);
            // The hint line must be present with an alpha other than exactly 0, so the hint is
            // visible.
            Assert.DoesNotContain("hint_coverlet alpha=0" + Environment.NewLine, screen);
            // The first tap on the coverlet folds it to blend 0, and the second spreads it back to
            // 100.
            play.Do("tap Coverlet", "wait 1.5");
            Assert.Contains("blend=0", play.Do("show Coverlet"));
            play.Do("tap Coverlet", "wait 1.5");
            Assert.Contains("blend=100", play.Do("show Coverlet"));
            // Pause writes the prefs file, which records the baby as asleep.
            play.Do("pause");
            Assert.Contains("Sleep_Pref\t1", File.ReadAllText(play.PrefsFile));

            // Tapping sleep again wakes the baby, which leaves the bed and stops at (-3, 0, 1.5)
            // with the Z hidden.
            play.Do("tap Button_Sleep", "wait 9");
            Assert.Contains("position=(-3.00, 0.00, 1.50)", play.Do("show Baby_Main"));
            Assert.Contains("Sleeping_Z active=false", play.Do("show Sleeping_Z"));
            play.Do("tap Floor 0 0 0", "wait 7");
            Assert.Contains("position=(0.00, 0.00, 0.00)", play.Do("show Baby_Main"));
            play.Do("quit");
            // Quitting saves the baby as awake.
            Assert.Contains("Sleep_Pref\t0", File.ReadAllText(play.PrefsFile));

            // Appended after the saved 0, so the test depends on this last line taking effect when
            // the next launch reads the file.
            play.Pref('i', "Sleep_Pref", "1");
            play.Start();
            Assert.Contains("Sleeping_Z active=true position", play.Do("show Sleeping_Z"));
            // A launch that finds the baby asleep puts it straight back in bed at the sleeping
            // height.
            Assert.Contains("position=(-4.20, 1.05, 2.30)", play.Do("show Baby_Main"));
        }
    }

    [Fact]
    public void MilkPlaysTheMilkingSceneOrHintsThatThereIsNone()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_Milk", "wait 0.5");
            string screen = play.Do("show");
            Assert.StartsWith("scene 0, camera Milking_Camera", screen);
            Assert.Contains("Scene_Object_1 texture=bottle", screen);
            // One feed leaves one milk; the second feed below uses the last, and the third finds
            // none and shows the milk hint instead of the scene.
            Assert.Equal(1, play.Number("Milk_Text"));
            Assert.True(Meter(play, "Progress_0") > 0);
            // After four seconds in all, the milking camera has handed back to the main camera.
            play.Do("wait 3.5");
            Assert.StartsWith("scene 0, camera Main Camera", play.Do("show"));
            play.Do("tap Button_Milk", "wait 4", "tap Button_Milk", "wait 0.5");
            Assert.Equal(0, play.Number("Milk_Text"));
            Assert.Contains("Hint texture=hint_milk", play.Do("show"));
        }
    }

    [Fact]
    public void DiaperIsChangedOnlyWhenDroppedOnTheBaby()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_Diaper", "wait 0.5");
            Assert.StartsWith("scene 0, camera Diapers_Camera", play.Do("show"));
            // Dragging the diaper upward does not reach the baby, so the count stays at 2;
            // dragging it down onto the baby uses one and plays the magic effect.
            play.Do("drag 0 -30 0.5", "wait 0.2");
            Assert.Equal(2, play.Number("Diaper_Text"));
            play.Do("drag 0 30 0.5", "wait 0.2");
            string screen = play.Do("show");
            Assert.StartsWith("scene 0, camera Main Camera", screen);
            Assert.Contains("Magic_Effect texture=magic", screen);
            Assert.Equal(1, play.Number("Diaper_Text"));
            Assert.True(Meter(play, "Progress_1") > 0);
        }
    }

    [Fact]
    public void WithoutDiapersTheHintShows()
    {
        using (var play = new Play())
        {
            play.Pref('i', "PREFS_FIRST_STRAT", "1");
            // A saved diaper count of zero means the diaper button finds none to use.
            play.Pref('i', "Diaper_Pref", "0");
            play.Start();
            play.Do("tap Button_Diaper", "wait 0.5");
            Assert.Contains("Hint texture=hint_diaper", play.Do("show"));
        }
    }

    [Fact]
    public void MetersDrainForTheTimeTheGameWasClosed()
    {
        using (var play = new Play())
        {
            // The close time is set half an hour in the past and stored split into second, minute,
            // hour, day, month and year fields.
            DateTime closed = DateTime.Now.AddSeconds(-1800);
            play.Pref('i', "Game_First_Start", "1");
            play.Pref('f', "Progress_0", "50");
            play.Pref('f', "Progress_3", "50");
            play.Pref('i', "Sleep_Pref", "1");
            foreach (var part in new[] { Tuple.Create("Sec", closed.Second), Tuple.Create("Min", closed.Minute), Tuple.Create("Hour", closed.Hour),
                Tuple.Create("Day", closed.Day), Tuple.Create("Month", closed.Month), Tuple.Create("Year", closed.Year) })
            {
                play.Pref('i', "Time_Parse_" + part.Item1, part.Item2.ToString(CultureInfo.InvariantCulture));
            }
            play.Start();
            // Over those 1800 seconds meter 0 drops from 50 to between 24 and 25, while meter 3,
            // with the baby saved asleep, climbs to at least 75.
            Assert.InRange(Meter(play, "Progress_0"), 24, 25);
            Assert.True(Meter(play, "Progress_3") >= 75);
        }
    }

    [Fact]
    public void TappingAMeterReplaysItsStatusEffect()
    {
        using (var play = new Play())
        {
            play.Start();
            // After eight idle seconds the meter labels have hidden themselves.
            play.Do("wait 8");
            Assert.Contains("hidden", play.Do("show Progress_0_Text"));
            play.Do("tap Progress_0_Text");
            Assert.DoesNotContain("hidden", play.Do("show Progress_0_Text"));
            // The tap on the label is taken by the meter and does not send the baby walking.
            Assert.Contains("position=(0.00, 0.00, 0.00)", play.Do("show Baby_Main"));
        }
    }

    [Fact]
    public void PauseAndEscapeSaveTheProgress()
    {
        using (var play = new Play())
        {
            play.Start();
            play.Do("tap Button_Milk", "wait 0.5", "pause");
            string saved = File.ReadAllText(play.PrefsFile);
            Assert.Contains("Milk_Pref\t1", saved);
            // The saved meter 0 must start with a nonzero digit, so feeding raised it above zero;
            // the close time is saved with it.
            Assert.Matches("f\tProgress_0\t[1-9]", saved);
            Assert.Contains("Time_Parse_Year", saved);
            // Escape quits the game and saves the count left after the second feed.
            play.Do("tap Button_Milk", "wait 0.5", "key Escape");
            Assert.True(UnityEngine.Host.HasQuit);
            Assert.Contains("Milk_Pref\t0", File.ReadAllText(play.PrefsFile));
        }
    }

    [Fact]
    public void HintsShowOnTheFirstTwoLaunchesOnly()
    {
        using (var play = new Play())
        {
            // The same prefs file is kept across three launches, so each start sees how many times
            // the game has been opened.
            for (int launch = 1; launch <= 3; launch++)
            {
                play.Start();
                play.Do("tap Button_Diaper", "wait 2.5");
                string screen = play.Do("show");
                Assert.Equal(launch <= 2, screen.Contains("Diaper_Hint"));
                Assert.Equal(launch <= 2, screen.Contains("Coverlet_Hint"));
                play.Do("quit");
            }
        }
    }
}
