/*
 * Drives the second home-screen game through a Play session with scripted taps, key presses and
 * timed waits, then checks scene objects found by name. Every test reaches the game through Open,
 * and its using block disposes the session when the test ends. The tests cover a jump that clears
 * a pillar and scores, a pillar collision that freezes the game, and Escape quitting.
 */
using UnityEngine;
using Xunit;

public class ScrollerTests
{
    static Play Open()
    {
        var play = new Play();
        play.Start();
        // Each wait gives the scene time to change before the next tap reaches for an object in
        // it.
        play.Do("tap Button_Fun", "wait 0.3", "tap Game_2", "wait 0.2");
        return play;
    }

    /// <summary>
    /// The property is looked up anew on each read, so it is null before a pillar clone spawns and
    /// again once that clone is destroyed.
    /// </summary>
    static GameObject Pillar { get { return GameObject.Find("Pillar(Clone)"); } }

    [Fact]
    public void AJumpClearsAPillarWhichScoresAndIsGone()
    {
        using (var play = Open())
        {
            while (Pillar == null) play.Do("wait 0.05");
            GameObject pillar = Pillar;
            Assert.InRange(pillar.transform.position.x, 5.8f, 6f);
            while (pillar.transform.position.x > -2.2f) play.Do("wait 0.02");
            play.Do("tap Tap_Area", "wait 0.3");
            Assert.True(GameObject.Find("Player").transform.position.y > 0.5f);
            play.Do("wait 0.5");
            Assert.Equal("1", play.Text("Score_Text"));
            play.Do("wait 1");
            // Unity's overloaded == treats a destroyed object as null, so this checks that the
            // pillar was destroyed.
            Assert.True(pillar == null);
            float pos = GameObject.Find("Player").GetComponent<Player>().pos;
            // The background offset wraps every 32 units of the player's pos: pos 40 gives 40 % 32
            // = 8, so x should be -8, compared to 2 decimals.
            Assert.Equal(-(pos % 32), GameObject.Find("Background").transform.position.x, 2);
            Assert.False(GameObject.Find("GameManager").GetComponent<GameManager>().isGameOver);
        }
    }

    [Fact]
    public void TouchingAPillarEndsTheGameAndStopsEverything()
    {
        using (var play = Open())
        {
            // With no taps, 8 seconds is long enough for a pillar to reach the player.
            play.Do("wait 8");
            Assert.True(GameObject.Find("GameManager").GetComponent<GameManager>().isGameOver);
            string screen = play.Do("show Pillar(Clone)", "show Background", "show Score_Text");
            // Equal readouts taken 2 seconds apart show that pillars, background and score no
            // longer change after game over.
            Assert.Equal(screen, play.Do("wait 2", "show Pillar(Clone)", "show Background", "show Score_Text"));
            Assert.Equal("0", play.Text("Score_Text"));
        }
    }

    [Fact]
    public void EscapeQuits()
    {
        using (var play = Open())
        {
            play.Do("key Escape");
            Assert.True(Host.HasQuit);
        }
    }
}
