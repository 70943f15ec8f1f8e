// Stand-ins for the ad networks and analytics that the game calls: Unity Analytics and Unity Ads, the
// Admob, Heyzap, AppLovin and StartApp plug-ins. None of them reaches a network: a network has an ad
// ready once it was started or loaded, showing one uses it up, and each ad shown, banner shown or
// removed and analytics event prints one line.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine
{
    static class Ads
    {
        internal static readonly HashSet<string> ready = new HashSet<string>();

        internal static bool Show(string network)
        {
            if (!ready.Remove(network))
                return false;
            Engine.Print($"[{network}] interstitial shown");
            return true;
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// Here the event data is ignored and nothing is returned, while Unity Analytics returns an
        /// AnalyticsResult.
        /// </summary>
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Engine.Print("[Analytics] " + customEventName);
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>
        /// Here the network is ready at once. In Unity Ads, initialization is asynchronous and
        /// IsReady stays false until an ad has loaded.
        /// </summary>
        public static void Initialize(string gameId) => Ads.ready.Add("Unity Ads");

        public static bool IsReady() => Ads.ready.Contains("Unity Ads");

        public static void Show() => Ads.Show("Unity Ads");
    }
}

namespace admob
{
    public delegate void AdmobEventHandler(string eventName, string msg);

    public enum AdSize { Banner, MediumRectangle }

    public enum AdPosition { TOP_LEFT, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_RIGHT }

    public static class AdmobEvent
    {
        public const string onAdClosed = "onAdClosed";
    }

    public class Admob
    {
        internal static Admob instance;
        readonly HashSet<string> banners = new HashSet<string>();
        bool showing;

        public event AdmobEventHandler interstitialEventHandler;

        public static Admob Instance() => instance ??= new Admob();

        public void initAdmob(string bannerId, string interstitialId) { }

        public void loadInterstitial() => Ads.ready.Add("Admob");

        public bool isInterstitialReady() => Ads.ready.Contains("Admob");

        public void showInterstitial() => showing |= Ads.Show("Admob");

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            banners.Add(instanceName);
            Engine.Print($"[Admob] banner {instanceName} shown ({size}, {position})");
        }

        public void removeBanner(string instanceName)
        {
            if (banners.Remove(instanceName))
                Engine.Print($"[Admob] banner {instanceName} removed");
        }

        public void removeNativeBanner(string instanceName) => removeBanner(instanceName);

        /// <summary>
        /// Host side: the user closes the interstitial that is showing.
        /// </summary>
        public void closeInterstitial()
        {
            if (!showing)
                return;
            showing = false;
            interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) => Ads.ready.Add("Heyzap");
    }

    public static class HZInterstitialAd
    {
        public static void Fetch() => Ads.ready.Add("Heyzap");

        public static bool isAvailable() => Ads.ready.Contains("Heyzap");

        public static void show() => Ads.Show("Heyzap");
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init() => Ads.ready.Add("StartApp");

        public static void loadAd() => Ads.ready.Add("StartApp");

        public static void showAd() => Ads.Show("StartApp");

        public static void showSplash() => Engine.Print("[StartApp] splash shown");
    }
}

public static class AppLovin
{
    public static void SetSdkKey(string sdkKey) { }

    public static void InitializeSdk() => Ads.ready.Add("AppLovin");

    public static void PreloadInterstitial() => Ads.ready.Add("AppLovin");

    public static bool HasPreloadedInterstitial() => Ads.ready.Contains("AppLovin");

    public static void ShowInterstitial() => Ads.Show("AppLovin");
}
