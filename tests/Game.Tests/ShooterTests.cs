/*
 * Plays the first home-screen game, a landscape shooter, through scripted Play sessions, checking
 * the screen readout, text fields, saved prefs and spawned objects. Open sets UNITY_SEED before
 * creating the session, then taps from home into Game_1 and by default presses start. Put forces a
 * collision by spawning one of the ship's prefabs just ahead of a flying bullet or right on the
 * ship, so tests need not wait for random spawns. The tests cover starting, steering, scoring,
 * coins, power-ups, game over, pause, leaving, orientation, replay and repeatable seeded play.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ShooterTests
{
    // Opens the shooter from the home scene, as a player would.
    static Play Open(bool started = true, string seed = "7")
    {
        // The seed is set before the session is created; AFixedSeedGivesTheSameGame depends on one
        // seed producing one game.
        Environment.SetEnvironmentVariable("UNITY_SEED", seed);
        var play = new Play();
        play.Start();
        play.Do("tap Button_Fun", "wait 0.3", "tap Game_1", "wait 0.3");
        if (started) play.Do("tap button_start", "wait 0.2");
        return play;
    }

    /// <summary>
    /// Looked up on each read, so it returns the live ship of the current scene, even after a
    /// restart or replay.
    /// </summary>
    static PigPlayer Ship { get { return GameObject.Find("ship").GetComponent<PigPlayer>(); } }

    // Puts a prefab of the scene just ahead of a flying bullet (once one flies), or on the ship.
    static void Put(Play play, GameObject prefab, bool onShip = false)
    {
        // Waits at most 60 × 0.05 = 3 s for a bullet, and not at all when onShip; if none appears,
        // Find returns null and the next line throws.
        for (int i = 0; i < 60 && !onShip && GameObject.Find("ship_bullet(Clone)") == null; i++) play.Do("wait 0.05");
        GameObject at = onShip ? GameObject.Find("ship") : GameObject.Find("ship_bullet(Clone)");
        // A 0.3 offset along x puts the prefab in the bullet's path, while an offset of 0 overlaps
        // the ship at once.
        UnityEngine.Object.Instantiate(prefab, at.transform.position + new Vector3(onShip ? 0 : 0.3f, 0, 0), Quaternion.identity);
    }

    [Fact]
    public void StartOpensPausedInLandscapeAndTheStartButtonRunsTheGame()
    {
        using (var play = Open(false))
        {
            // The start form is visible and no asteroid has appeared after 2 s, so the game waits
            // for the start button.
            string screen = play.Do("wait 2", "show");
            Assert.StartsWith("scene 1, camera main_camera, LandscapeLeft", screen);
            Assert.Contains("form_start", screen);
            Assert.DoesNotContain("asteroid", screen);
            play.Do("tap button_start", "wait 4");
            screen = play.Do("show");
            Assert.DoesNotContain("form_start", screen);
            Assert.Contains("asteroid_0", screen);
            Assert.Contains("enemy_ship(Clone)", screen);
            Assert.Contains("coin(Clone)", screen);
            // Splitting on the name yields one more piece than the number of matches, so more than
            // 3 pieces means at least three bullets.
            Assert.True(screen.Split("ship_bullet(Clone)").Length > 3);
        }
    }

    [Fact]
    public void HoldingTheBackgroundSteersTheShipWithinItsRange()
    {
        using (var play = Open())
        {
            play.Do("hold background 0 2 0 0.3");
            Assert.Contains("position=(-7.00, 2.00, 0.00)", play.Do("show ship"));
            // A drag of -9 would leave the range; the ship stops at y -4 while x stays fixed at
            // -7.
            play.Do("hold background 0 -9 0 0.3");
            Assert.Contains("position=(-7.00, -4.00, 0.00)", play.Do("show ship"));
        }
    }

    [Fact]
    public void BulletsScoreOnAsteroidsAndEnemiesAndCollectCoins()
    {
        using (var play = Open())
        {
            // The baseline lets the asserts count only the forced hits: asteroids[2] adds 5 and
            // enemies[0] adds 7 more, for a total of +12.
            int score = play.Number("score");
            Put(play, Ship.asteroids[2]);
            play.Do("wait 0.05");
            Assert.Equal(score + 5, play.Number("score"));
            Assert.Contains("explosion(Clone)", play.Do("show"));
            Put(play, Ship.enemies[0]);
            play.Do("wait 0.05");
            Assert.Equal(score + 12, play.Number("score"));
            Put(play, Ship.coin);
            play.Do("wait 0.05");
            // A coin is worth 1$, or 2$ when the Money_Gift pref equals DailyReward.GAME_PENGUIN.
            Assert.Equal(PlayerPrefs.GetInt("Money_Gift") == DailyReward.GAME_PENGUIN ? "2$" : "1$", play.Text("money"));
        }
    }

    [Fact]
    public void CoinsCountDoubleOnThePenguinDay()
    {
        using (var play = new Play())
        {
            // Money_Gift is written as an int 0 before starting; the expected 2$ shows that this
            // value doubles coins.
            play.Pref('i', "Money_Gift", "0");
            // Starting with 1 and then tapping start directly replaces the home-screen taps that
            // Open performs.
            play.Start(1);
            play.Do("tap button_start", "wait 0.2");
            Put(play, Ship.coin);
            play.Do("wait 0.05");
            Assert.Equal("2$", play.Text("money"));
        }
    }

    [Fact]
    public void PowerUpsSendRocketsAndShieldTheShip()
    {
        using (var play = Open())
        {
            Put(play, Ship.powerUps[0]);
            play.Do("wait 0.1");
            Assert.Contains("rockets_four(Clone)", play.Do("show"));
            Put(play, Ship.powerUps[1]);
            play.Do("wait 0.1");
            Assert.Contains("ship_shield", play.Do("show"));
            // An asteroid placed on the shielded ship; the absence of a game-over form a second
            // later shows that the shield took the hit.
            Put(play, Ship.asteroids[0], true);
            play.Do("wait 1");
            Assert.DoesNotContain("form_game_over", play.Do("show"));
            // 7.5 s after the shield appeared, it has worn off.
            play.Do("wait 6.5");
            Assert.DoesNotContain("ship_shield", play.Do("show"));
        }
    }

    [Fact]
    public void AHitOnTheShipEndsTheGameWithTheScoresAndAnAd()
    {
        using (var play = Open())
        {
            // The high score is set to 30 before the game ends; the score lands between 5 and 29,
            // so the high score shown stays 30.
            PlayerPrefs.SetInt(AsteroidsValues.PREF_HIGH_SCORE, 30);
            Put(play, Ship.asteroids[0]);
            play.Do("wait 0.05");
            Put(play, Ship.asteroids[1], true);
            // This wait's output is kept to prove that no interstitial ad is logged in the first
            // 0.5 s; the ad appears during the following 0.6 s.
            string output = play.Do("wait 0.5");
            Assert.Contains("form_game_over", play.Do("show"));
            Assert.Contains("explosion(Clone)", play.Do("show"));
            Assert.Equal(play.Number("score"), play.Number("game_over_score"));
            Assert.InRange(play.Number("score"), 5, 29);
            Assert.Equal(30, play.Number("game_over_high_score"));
            Assert.Equal(play.Text("money"), play.Text("game_over_cons_value"));
            Assert.DoesNotContain("ad: interstitial", output);
            Assert.Contains("ad: interstitial", play.Do("wait 0.6"));
        }
    }

    [Fact]
    public void PauseStopsEverythingUntilResumed()
    {
        using (var play = Open())
        {
            play.Do("tap pause", "wait 0.1");
            string paused = play.Do("show");
            Assert.Contains("form_pause", paused);
            // Identical readouts taken 1 s apart show that nothing moves while paused.
            Assert.Equal(paused, play.Do("wait 1", "show"));
            play.Do("tap button_resume", "wait 0.1");
            Assert.DoesNotContain("form_pause", play.Do("show"));
            // Escape opens the same pause form as the pause button.
            play.Do("key Escape", "wait 0.1");
            Assert.Contains("form_pause", play.Do("show"));
        }
    }

    [Fact]
    public void LeavingSavesTheCoinsAndGoesHome()
    {
        using (var play = Open())
        {
            play.Do("quit");
            // Expiriance_0 is saved as a float of 10 before restarting, so the home screen later
            // shows 11% after one game.
            play.Pref('f', "Expiriance_0", "10");
            play.Start(1);
            play.Do("tap button_start", "wait 0.2");
            // Read before collecting, so leaving must add exactly the 5 coins picked up below.
            int money = PlayerPrefs.GetInt("Money_Pref");
            for (int i = 0; i < 5; i++)
            {
                Put(play, Ship.coin);
                play.Do("wait 0.05");
            }
            Assert.Equal("5$", play.Text("money"));
            play.Do("tap pause", "wait 0.1", "tap button_pause_exit", "wait 0.3");
            string home = play.Do("show");
            Assert.StartsWith("scene 0, camera Main Camera, Portrait", home);
            Assert.Equal(money + 5, play.Number("Money_Text"));
            Assert.Equal("11%", play.Text("Expiriance_0_Text"));
        }
    }

    [Fact]
    public void RestoringTheOrientationGoesBackToPortrait()
    {
        using (var play = Open())
        {
            GameObject.Find(AsteroidsValues.MAIN_CAMERA).GetComponent<AsteroidsOrientation>().RestoreOrientation();
            Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        }
    }

    [Fact]
    public void ReplayStartsTheSceneAgain()
    {
        using (var play = Open())
        {
            // An asteroid on the unshielded ship ends the game, which brings up the replay button.
            Put(play, Ship.asteroids[1], true);
            play.Do("wait 0.2", "tap button_reply", "wait 0.3");
            string screen = play.Do("show");
            Assert.StartsWith("scene 1,", screen);
            Assert.Contains("form_start", screen);
            Assert.DoesNotContain("form_game_over", screen);
        }
    }

    [Fact]
    public void AFixedSeedGivesTheSameGame()
    {
        // Seed 62 (a penguin day, rockets from 10 s) plays through hits on objects in the frame they are sent in.
        string[] runs = new string[2];
        for (int i = 0; i < 2; i++)
        {
            using (var play = Open(seed: "62"))
            {
                runs[i] = play.Do("wait 14", "show");
                Assert.Equal(53, play.Number("score"));
            }
        }
        // The two seeded runs, each in its own session, must give identical readouts.
        Assert.Equal(runs[0], runs[1]);
    }
}
