using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One game on this device, driven through the host's commands unpaced, with a prefs file of its
/// own. Every command must run without a script error.
/// </summary>
public sealed class Play : IDisposable
{
    public readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid() + ".txt");

    public Play() { Program.RegisterScenes(); }

    /// <summary>Starts the app at a scene and returns what it printed.</summary>
    public string Start(int scene = 0)
    {
        return Capture(() => Host.Start(scene, PrefsFile));
    }

    public string Do(params string[] commands)
    {
        return Capture(() => { foreach (string c in commands) Host.Command(c); });
    }

    /// <summary>The quoted text of a label as `show` prints it.</summary>
    public string Text(string name)
    {
        return Regex.Match(Do("show " + name), "text=\"(.*)\"").Groups[1].Value;
    }

    public int Number(string name) { return int.Parse(Text(name), CultureInfo.InvariantCulture); }

    /// <summary>Sets a saved value before the next start, as an earlier game would have.</summary>
    public void Pref(char kind, string key, string value)
    {
        File.AppendAllText(PrefsFile, kind + "\t" + key + "\t" + value + "\n");
    }

    static string Capture(Action action)
    {
        var output = new StringWriter();
        Host.Out = output;
        action();
        Assert.Empty(Host.Errors);
        return output.ToString();
    }

    public void Dispose()
    {
        if (!Host.HasQuit) Host.Command("quit");
        File.Delete(PrefsFile);
    }
}
