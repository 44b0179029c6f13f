/*
 * Tests the ping pong mini game, scene 3, reached either through the home screen's game list or by
 * starting the scene directly with a chosen double-coin game. The tests read and move scene
 * objects in this process through GameObject.Find and the names on PrefsSoccer, and they step time
 * with wait. Score moves the ball past a goal line so a goal can be had without a rally.
 * AnimationBall's money field holds the coins won in the match, and the tests check how goals, the
 * day's game, refresh and home change it and the saved money.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class PingPongTests
{
    static Play Open(bool started = true)
    {
        var play = new Play();
        play.Start();
        play.Do("tap Button_Fun", "wait 0.3", "tap Game_3", "wait 0.3");
        // Without this tap the scene waits on its start button with the ball still.
        if (started) play.Do("tap Button Start", "wait 0.3");
        return play;
    }

    // Starts the scene on its own, with the day's double-coin game given.
    static Play OpenOnDay(int doubleCoinGame)
    {
        var play = new Play();
        // Money_Gift is saved before launch and names the day's double-coin game.
        play.Pref('i', "Money_Gift", doubleCoinGame.ToString());
        play.Start(3);
        play.Do("tap Button Start", "wait 0.3");
        return play;
    }

    /// <summary>
    /// The ball is found by name on each use, so it refers to the ball in the scene now running.
    /// </summary>
    static Transform Ball { get { return GameObject.Find(PrefsSoccer.BALL).transform; } }

    static void Score(Play play, float goalX)
    {
        // An x of 6 is past the right goal and -6 past the left; one short wait lets the goal
        // register.
        Ball.position = new Vector3(goalX, 1, -0.4f);
        play.Do("wait 0.05");
    }

    [Fact]
    public void StartOpensInLandscapeWithTheBallStillUntilButtonStart()
    {
        using (var play = Open(false))
        {
            string still = play.Do("show", "show Ball");
            // The scene turns the screen to landscape, and a second of waiting changes neither the
            // screen nor the ball until Start is tapped.
            Assert.StartsWith("scene 3, camera Main Camera, Landscape", still);
            Assert.DoesNotContain("Button Options", still);
            Assert.Equal(still, play.Do("wait 1", "show", "show Ball"));
            play.Do("tap Button Start", "wait 0.3");
            string running = play.Do("show");
            Assert.Contains("Button Options", running);
            Assert.DoesNotContain("Button Start", running);
            Assert.NotEqual(still, play.Do("show", "show Ball"));
        }
    }

    [Fact]
    public void LeftPlayerFollowsTheTouchAndTheKeysWithinTheField()
    {
        using (var play = Open())
        {
            play.Do("hold Field 0 2 0 0.1");
            Assert.Contains("position=(-4.50, 2.00, 0.00)", play.Do("show Player Left"));
            // A touch at y 9 is clamped to the top of the field at 3.22.
            play.Do("hold Field 0 9 0 0.1");
            Assert.Contains("position=(-4.50, 3.22, 0.00)", play.Do("show Player Left"));
            // From the bottom, one press of the up arrow leaves the player at -1.02, and half a
            // second of the down arrow moves it to about -1.17.
            play.Do("hold Field 0 -9 0 0.1", "key UpArrow");
            Assert.Contains("position=(-4.50, -1.02, 0.00)", play.Do("show Player Left"));
            play.Do("key DownArrow 0.5");
            Assert.InRange(GameObject.Find(PrefsSoccer.PLAYER_LEFT).transform.position.y, -1.23f, -1.11f);
        }
    }

    [Fact]
    public void TheBallBouncesOffWallsAndPlayersWithTheHitEffect()
    {
        using (var play = Open())
        {
            bool hit = false;
            float lastX = Ball.position.x;
            // Each step holds the player at the ball's height so they meet, for at most 600 steps
            // of 0.01 seconds; the ball moving right while still left of -3.5 means it came off
            // the left player.
            for (int i = 0; i < 600 && !hit; i++)
            {
                float y = Ball.position.y;
                play.Do("hold Field 0 " + y.ToString(CultureInfo.InvariantCulture) + " 0 0.01");
                // The walls keep the ball between -1.7 and 3.7 on y.
                Assert.InRange(Ball.position.y, -1.7f, 3.7f);
                hit = Ball.position.x > lastX && Ball.position.x < -3.5f;
                lastX = Ball.position.x;
            }
            Assert.True(hit);
            string screen = play.Do("wait 0.1", "show");
            Assert.Contains("Ball Hit(Clone)", screen);
            Assert.Matches("Player Left texture=player_left_[1-4]", screen);
            Assert.Equal("0", play.Text(PrefsSoccer.TEXT_SCORE_RIGHT));
        }
    }

    [Fact]
    public void LeftPlayerShowsEveryHitTexture()
    {
        using (var play = Open())
        {
            var left = GameObject.Find(PrefsSoccer.PLAYER_LEFT).GetComponent<AnimationPlayerLeft>();
            // Setting hit by hand runs the hit animation, which clears the flag when done; the
            // textures seen along the way must reach frame 4.
            left.hit = true;
            string seen = "";
            while (left.hit) seen += play.Do("wait 0.02", "show Player Left");
            Assert.Contains("player_left_4", seen);
        }
    }

    [Fact]
    public void GoalsScoreHoldTheBallAndRestartFromTheMiddle()
    {
        using (var play = OpenOnDay(DailyReward.GAME_PIG))
        {
            Score(play, 6);
            Assert.Equal("1", play.Text(PrefsSoccer.TEXT_SCORE_LEFT));
            // On the pig day each goal earns 2 coins.
            Assert.Equal(2, GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money);
            Assert.Contains("GOOOAL texture=goal", play.Do("show"));
            string held = play.Do("show Ball");
            // After a goal the ball is held at x 0.22, y 0.97 for more than two seconds and is
            // moving again by three.
            Assert.Contains("position=(0.22, 0.97,", held);
            Assert.Equal(held, play.Do("wait 2", "show Ball"));
            play.Do("wait 1");
            Assert.NotEqual(held, play.Do("show Ball"));
            Score(play, -6);
            Assert.Equal("1", play.Text(PrefsSoccer.TEXT_SCORE_RIGHT));
            Assert.Equal(2, GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money);
        }
    }

    [Fact]
    public void GoalsCountDoubleOnThePingPongDay()
    {
        using (var play = OpenOnDay(DailyReward.GAME_PING_PONG))
        {
            Score(play, 6);
            // On the ping pong day each goal earns double, 4 coins.
            Assert.Equal(4, GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money);
        }
    }

    [Fact]
    public void OptionsPauseWithTheCoinsAndAnAdThenResume()
    {
        using (var play = Open())
        {
            Score(play, 6);
            play.Do("wait 3");
            // Opening options shows an interstitial ad and the match coins, and stops the ball
            // until Resume; Escape opens the form too.
            string output = play.Do("tap Button Options", "wait 0.3");
            Assert.Contains("ad: interstitial", output);
            Assert.Contains("Form Options", play.Do("show"));
            Assert.Equal(GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money.ToString(), play.Text(PrefsSoccer.COIN_TEXT));
            string paused = play.Do("show Ball");
            Assert.Equal(paused, play.Do("wait 1", "show Ball"));
            play.Do("tap Button Resume", "wait 0.3");
            Assert.DoesNotContain("Form Options", play.Do("show"));
            Assert.NotEqual(paused, play.Do("show Ball"));
            play.Do("key Escape", "wait 0.1");
            Assert.Contains("Form Options", play.Do("show"));
        }
    }

    [Fact]
    public void RefreshAndHomeSaveTheCoins()
    {
        using (var play = Open())
        {
            int money = PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY);
            int coins = GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money;
            Score(play, 6);
            coins = GameObject.Find(PrefsSoccer.BALL).GetComponent<AnimationBall>().money - coins;
            // Refresh adds the match coins to the saved money and resets the score for a new
            // start.
            play.Do("tap Button Options", "wait 0.3", "tap Button Refresh", "wait 0.3");
            Assert.Contains("Button Start", play.Do("show"));
            Assert.Equal("0", play.Text(PrefsSoccer.TEXT_SCORE_LEFT));
            Assert.Equal(money + coins, PlayerPrefs.GetInt(MainPrefs.PREFS_MONEY));
            play.Do("tap Button Start", "wait 0.3");
            Score(play, 6);
            play.Do("key Escape", "wait 0.1", "tap Button Home", "wait 0.3");
            Assert.StartsWith("scene 0, camera Main Camera, Portrait", play.Do("show"));
            // Going home adds the second goal's coins too, so the money rises by twice one goal's
            // coins.
            Assert.Equal(money + 2 * coins, play.Number("Money_Text"));
        }
    }
}
