// Stand-in for the EasyMobile SDK (not this project's code): ads, billing, game services, store
// review and sharing. No network is reached: an ad "plays" at once and reports completed, a banner
// is a shown/hidden flag, every purchase answers not paid, and the rest prints what was asked.
using System;

namespace EasyMobile
{
    public static class RuntimeManager
    {
        static bool initialized;

        public static bool IsInitialized() { return initialized; }

        public static void Init()
        {
            initialized = true;
            Console.WriteLine("[sdk] initialised");
        }
    }

    public enum BannerAdPosition { Top, Bottom }

    public static class Advertising
    {
        public static event Action InterstitialAdCompleted;
        public static event Action RewardedAdCompleted;
        public static bool IsShowingBanner { get; private set; }

        public static void ShowBannerAd(BannerAdPosition position) { IsShowingBanner = true; }
        public static void HideBannerAd() { IsShowingBanner = false; }

        public static void ShowInterstitialAd()
        {
            Console.WriteLine("[ads] interstitial ad played");
            InterstitialAdCompleted?.Invoke();
        }

        public static void ShowRewardedAd()
        {
            Console.WriteLine("[ads] rewarded ad played");
            RewardedAdCompleted?.Invoke();
        }
    }

    public static class InAppPurchasing
    {
        public static event Action<string> PurchaseCompleted;
        public static event Action<string, string> PurchaseFailed;

        /// <summary>The store's answer to a purchase: here always not paid.</summary>
        public static Func<string, bool> store = product => false;

        public static void Purchase(string productName)
        {
            Console.WriteLine("[billing] purchase " + productName);
            if (store(productName)) PurchaseCompleted?.Invoke(productName);
            else PurchaseFailed?.Invoke(productName, "not paid");
        }
    }

    public static class GameServices
    {
        public static void ReportScore(long score, string leaderboardName) { Console.WriteLine("[game services] score " + score + " to " + leaderboardName); }
        public static void ShowLeaderboardUI() { Console.WriteLine("[game services] leaderboards"); }
        public static void UnlockAchievement(string achievementName) { Console.WriteLine("[game services] achievement " + achievementName); }
        public static void ShowAchievementsUI() { Console.WriteLine("[game services] achievements"); }
    }

    public static class StoreReview
    {
        public static void RequestRating() { Console.WriteLine("[store review] rating asked"); }
    }

    public static class Sharing
    {
        public static void ShareText(string text) { Console.WriteLine("[sharing] " + text); }
    }
}
