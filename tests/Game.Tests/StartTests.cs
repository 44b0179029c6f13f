/*
 * Checks the first-start and restart flows of the home scene with fresh Play sessions, reading the
 * startup output, the screen readout and the saved prefs file. A first start shows default values
 * and a daily gift added to 100 starting money, and quitting saves that sum. Starting again in the
 * same session keeps the money and shows the rating form in place of the daily gift.
 */
using System.IO;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartShowsDefaultsWithTheDailyGiftAndSchedulesAReminder()
    {
        using (var play = new Play())
        {
            string started = play.Start();
            // 7200000 ms is two hours.
            Assert.Matches(@"notification in 7200000 ms, id 971150: My Baby 3: .+", started);
            string screen = play.Do("show");
            Assert.StartsWith("scene 0, camera Main Camera, Portrait", screen);
            Assert.Contains("Name_Text \"Baby\"", screen);
            Assert.Contains("Level_Text \"1\"", screen);
            Assert.Contains("Milk_Text \"2\"", screen);
            Assert.Contains("Diaper_Text \"2\"", screen);
            Assert.Contains("Progress_0_Text \"0%\"", screen);
            Assert.Contains("Form_Daily", screen);
            int gift = play.Number("Daily_Gift_Text");
            Assert.InRange(gift, 100, 149);
            // The gift adds to a base of 100: a gift of 120 means Money_Text reads 220.
            Assert.Equal(100 + gift, play.Number("Money_Text"));
            play.Do("quit");
            // Each saved pref appears in the file as its name, a tab and its value.
            Assert.Contains("Money_Pref\t" + (100 + gift), File.ReadAllText(play.PrefsFile));
        }
    }

    [Fact]
    public void RestartKeepsTheValuesAndAsksForARating()
    {
        using (var play = new Play())
        {
            play.Start();
            int money = play.Number("Money_Text");
            play.Do("quit");
            // The second Start reuses the prefs that the quit above wrote.
            play.Start();
            string screen = play.Do("show");
            Assert.Contains("Money_Text \"" + money + "\"", screen);
            Assert.Contains("Level_Text \"1\"", screen);
            Assert.Contains("Milk_Text \"2\"", screen);
            Assert.DoesNotContain("Form_Daily", screen);
            Assert.Contains("Form_Rating", screen);
        }
    }
}
