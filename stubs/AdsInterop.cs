// Stand-in for the ad network's side: the events through which each network reports whether an ad
// of a kind is ready, and the calls by which it reports (the start's `ad` command uses them).
using System;

namespace FenveFen.AdsInterop
{
    public enum AdPosition
    {
        Bottom_Left,
        Top_Right
    }

    public enum AdSize
    {
        Standard_banner_320x50
    }

    public static class AdsInterop
    {
        /// <summary>The arguments are the network's name and whether an ad is available.</summary>
        public static event Action<string, bool> OnBannerEvent, OnInterstitialEvent, OnNativeEvent, OnRewardedEvent;

        public static void ReportBanner(string network, bool available) => OnBannerEvent?.Invoke(network, available);

        public static void ReportInterstitial(string network, bool available) => OnInterstitialEvent?.Invoke(network, available);

        public static void ReportNative(string network, bool available) => OnNativeEvent?.Invoke(network, available);

        public static void ReportRewarded(string network, bool available) => OnRewardedEvent?.Invoke(network, available);

        /// <summary>A new run of the game: no one is subscribed yet.</summary>
        public static void Reset() => OnBannerEvent = OnInterstitialEvent = OnNativeEvent = OnRewardedEvent = null;
    }
}
