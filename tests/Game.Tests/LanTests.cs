/*
 * Runs the game on a LAN made of a shared temp folder, with a second game started as a child
 * process of the test assembly when two must play. The UNITY_IP and UNITY_LAN environment
 * variables give each game its address and folder, and the child also gets a prefs file inside
 * that folder. Other sends commands to the child over standard input and reads its output up to a
 * sentinel, and Until steps both games in small waits until a condition holds in this process.
 * Join starts the child, types its address into the invitation form and waits for the guest baby
 * to appear.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// LAN play: this test's game and, where two play, a second game run as a child process, both on
/// one stand-in LAN folder.
/// </summary>
public sealed class LanTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets a fresh folder.
    /// </summary>
    readonly string lan = Path.Combine(Path.GetTempPath(), "game-lan-" + Guid.NewGuid());
    Process other;

    public LanTests()
    {
        Environment.SetEnvironmentVariable("UNITY_LAN", lan);
    }

    public void Dispose()
    {
        // Kills a child still running so no game outlives the test, then clears the variables and
        // removes the folder with everything the games left in it.
        if (other != null && !other.HasExited)
        {
            other.Kill();
            other.WaitForExit();
        }
        Environment.SetEnvironmentVariable("UNITY_LAN", null);
        Environment.SetEnvironmentVariable("UNITY_IP", null);
        if (Directory.Exists(lan)) Directory.Delete(lan, true);
    }

    static Play Here(string ip, string name = null)
    {
        // Set before the Play is built and started, so this game serves or connects at the given
        // address.
        Environment.SetEnvironmentVariable("UNITY_IP", ip);
        var play = new Play();
        if (name != null)
        {
            // A named player gets its name and eyes 2 seeded, so the other game can be checked for
            // both.
            play.Pref('i', "PREFS_FIRST_STRAT", "1");
            play.Pref('s', "Name_Pref", name);
            play.Pref('i', "Eyes_Pref", "2");
        }
        play.Start();
        return play;
    }

    // The other game, serving at 192.168.0.10, with its prefs in the LAN folder.
    void StartOther()
    {
        // Runs the test assembly itself under dotnet as a game, with input and output redirected
        // so Other can talk to it.
        var start = new ProcessStartInfo("dotnet", "\"" + typeof(Program).Assembly.Location + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            UseShellExecute = false,
            StandardOutputEncoding = Encoding.UTF8,
        };
        start.Environment["UNITY_IP"] = "192.168.0.10";
        start.Environment["UNITY_LAN"] = lan;
        start.Environment["UNITY_PREFS"] = Path.Combine(lan, "other-prefs.txt");
        other = Process.Start(start);
        // Blocks until the child has answered once, so it is running before any join.
        Other("wait 0.1");
    }

    // Runs commands in the other game and returns what it printed.
    string Other(params string[] commands)
    {
        // "show ~end~" asks for an object that does not exist, and the child's "~end~ not found"
        // reply marks the end of this batch; reading also stops if the child closes its output.
        foreach (string c in commands.Concat(new[] { "show ~end~" })) other.StandardInput.WriteLine(c);
        var output = new StringBuilder();
        string line;
        while ((line = other.StandardOutput.ReadLine()) != null && line != "~end~ not found") output.AppendLine(line);
        return output.ToString();
    }

    // Lets both games run until the condition holds here.
    void Until(Play play, Func<bool> condition)
    {
        // At most 100 rounds of 0.05 seconds, five seconds of game time in each game, before the
        // final check fails the test.
        for (int i = 0; i < 100 && !condition(); i++)
        {
            if (other != null && !other.HasExited) Other("wait 0.05");
            play.Do("wait 0.05");
        }
        Assert.True(condition());
    }

    /// <summary>
    /// GameObject.Find looks only in this process's game; the child's objects are checked through
    /// its show output.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    void Join(Play play, bool startOther = true)
    {
        if (startOther) StartOther();
        play.Do("tap Button_Invitation", "wait 0.3", "tap Connect_Adress", "wait 0.3", "type 0.10", "tap Button_Invite_Ok", "wait 0.3");
        Until(play, () => Shown(MainPrefs.GAMEOBJECT_BABY_GUEST));
    }

    [Fact]
    public void OnALanTheHomeServesAndShowsTheInvitation()
    {
        using (var play = Here("192.168.0.10"))
        {
            Assert.Contains("Button_Invitation", play.Do("show"));
            Assert.Equal("0.10", play.Text("Private_Address_Text"));
            // The serving game leaves a file named for its address and port in the LAN folder, and
            // quitting removes it.
            Assert.True(File.Exists(Path.Combine(lan, "192.168.0.10_25000")));
            play.Do("quit");
            Assert.False(File.Exists(Path.Combine(lan, "192.168.0.10_25000")));
        }
        using (var play = Here("172.20.0.3"))
        {
            Assert.DoesNotContain("Button_Invitation", play.Do("show"));
            Assert.Empty(Directory.GetFiles(lan));
        }
    }

    [Fact]
    public void TheAddressIsTypedAndAFailedConnectionIsShown()
    {
        using (var play = Here("10.0.0.11"))
        {
            play.Do("tap Button_Invitation", "wait 0.3");
            Assert.Contains("Form_Invite", play.Do("show"));
            play.Do("tap Connect_Adress", "wait 0.3", "type 0.99");
            Assert.Equal("0.99", play.Text("Address_Text"));
            Assert.Contains("Button_Invite_Ok", play.Do("show"));
            play.Do("tap Connect_Adress", "wait 0.3", "type");
            // Clearing the address brings back the example text and hides Ok until an address is
            // typed.
            Assert.Equal("ex. 0.123", play.Text("Address_Text"));
            Assert.DoesNotContain("Button_Invite_Ok", play.Do("show"));
            play.Do("tap Connect_Adress", "wait 0.3", "type 0.99", "tap Button_Invite_Ok", "wait 0.2");
            // No game serves at the typed address, so the connection fails; the error hint clears
            // itself within three seconds.
            Assert.Equal("ConnectionFailed", play.Text("Error_Text"));
            string screen = play.Do("show");
            Assert.Contains("Error_Hint", screen);
            Assert.Contains("Button_Invitation", screen);
            play.Do("wait 3");
            Assert.DoesNotContain("Error_Hint", play.Do("show"));
        }
    }

    [Fact]
    public void TwoPlayersSeeBothBabiesMoveTogether()
    {
        using (var play = Here("192.168.0.11", "Guest"))
        {
            Join(play);
            // After joining, this game shows the guest baby instead of its own, and each game's
            // camera follows its own baby.
            Assert.False(Shown(MainPrefs.GAMEOBJECT_BABY));
            Until(play, () => play.Text("Host_Name_Text") == "Baby" && Other("show").Contains("Guest_Name_Text \"Guest\""));
            Assert.StartsWith("scene 0, camera Baby_Host_Camera", Other("show"));
            Assert.Contains("texture=eyes_2", Other("show Eye_Left_Baby_Guest"));
            Assert.StartsWith("scene 0, camera Baby_Guest_Camera", play.Do("show"));

            play.Do("tap Floor 1 0 1");
            Until(play, () => Other("show Baby_Guest").Contains("position=(1.00, 0.00, 1.00)"));
            Assert.Contains("position=(1.00, 0.00, 1.00)", play.Do("show Baby_Guest"));
            play.Do("tap Baby_Guest_Body");
            // Picking the baby up pulls its shadow back by 0.08, from z 1.00 to 0.92, and the
            // other game sees it.
            Until(play, () => Other("show Baby_Guest_Shadow").Contains("position=(1.00, 0.00, 0.92)"));
        }
    }

    [Fact]
    public void DisconnectTakesBothHomeAndTheOtherIsTold()
    {
        using (var play = Here("192.168.0.11", "Guest"))
        {
            Join(play);
            play.Do("tap Button_Disconnect", "wait 0.3");
            Assert.Contains("Form_Disconnect", play.Do("show"));
            play.Do("tap Button_Disconnect_Cancel", "wait 0.3");
            Assert.DoesNotContain("Form_Disconnect", play.Do("show"));
            // Escape opens the disconnect form here instead of quitting, and Ok takes this game
            // home while the other hears of it.
            play.Do("key Escape", "tap Button_Disconnect_Ok", "wait 0.3");
            Assert.True(Shown(MainPrefs.GAMEOBJECT_BABY));
            Until(play, () => Other("show").Contains("Error_Text \"Other player disconnected.\""));
            Assert.DoesNotContain("Baby_Host_Shadow", Other("show"));
            Assert.DoesNotContain("Other player disconnected.", play.Do("show"));

            // Both serve afresh: the guest joins again, the host leaves, and its leaving is not
            // heard again by the next join.
            Join(play, false);
            Other("key Escape", "tap Button_Disconnect_Ok", "wait 0.3");
            Until(play, () => play.Text("Error_Text") == "Other player disconnected.");
            Join(play, false);
            Until(play, () => play.Text("Host_Name_Text") == "Baby");
            // A short wait in both games gives a stale disconnect message the chance to arrive
            // before it is ruled out.
            Other("wait 0.2");
            play.Do("wait 0.2");
            Assert.True(Shown(MainPrefs.GAMEOBJECT_BABY_GUEST));
            Assert.NotEqual("Other player disconnected.", play.Text("Error_Text"));
        }
    }

    [Fact]
    public void WhenTheOtherGameQuitsThisOneGoesHomeAlone()
    {
        using (var play = Here("192.168.0.11", "Guest"))
        {
            Join(play);
            Other("quit");
            // Waits for the child to exit, so the lost connection is what this game reacts to.
            other.WaitForExit();
            Until(play, () => Shown(MainPrefs.GAMEOBJECT_BABY));
            Assert.False(Shown(MainPrefs.GAMEOBJECT_BABY_GUEST));
            Assert.Equal("Other player disconnected.", play.Text("Error_Text"));
        }
    }
}
