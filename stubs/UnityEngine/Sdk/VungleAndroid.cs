// Stand-in for the Vungle video-ad SDK (not the SDK itself): a video is available once the SDK
// was initialised, and playing it prints a line.
using UnityEngine;

public static class VungleAndroid
{
    static bool initialised;

    internal static void Reset() { initialised = false; }

    public static void init(string appId) { initialised = true; }

    public static bool isVideoAvailable() { return initialised; }

    public static void playModalAd() { Host.Print("ad: video"); }
}
