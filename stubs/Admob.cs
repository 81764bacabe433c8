// Stand-in for the AdMob plug-in, not the real ad service: it serves no ads. It keeps whether it was
// initialised and whether an interstitial is loaded, and writes a line to the console for each ad shown.
using System;

namespace admob
{
    public sealed class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition
    {
        BOTTOM_CENTER
    }

    public sealed class Admob
    {
        static readonly Admob instance = new Admob();
        bool initialised;
        bool interstitialLoaded;

        public static Admob Instance()
        {
            return instance;
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            initialised = true;
        }

        public void loadInterstitial()
        {
            interstitialLoaded = initialised;
        }

        public bool isInterstitialReady()
        {
            return interstitialLoaded;
        }

        public void showInterstitial()
        {
            if (!interstitialLoaded) return;
            interstitialLoaded = false;
            Console.WriteLine("[ad] interstitial shown");
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY)
        {
            if (initialised) Console.WriteLine("[ad] banner shown at " + position);
        }
    }
}
