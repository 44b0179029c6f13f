// Stand-in for the StartApp interstitial-ad SDK (not the SDK itself): no ads, only a line that
// says one would be shown.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        static bool loaded;

        internal static void Reset() { loaded = false; }

        public static void loadAd() { loaded = true; }

        public static void showAd()
        {
            if (loaded) Host.Print("ad: interstitial");
        }
    }
}
