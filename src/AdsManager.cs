using System;
using EasyMobile;
using UnityEngine;

/// <summary>
/// Banner, interstitial and rewarded ads. A completed rewarded ad pays by its id: -1 free coins,
/// 4 grenades, 5 a medkit, 6 and 12 the weapon offer's unlock and trial, 7 a watched video towards
/// the locked map in MapDlg, 8, 9 and 13 the store's gun unlock, defence level and trial, 11 five
/// times the match's coins on the results (free coins elsewhere).
/// </summary>
public static class AdsManager
{
    public const int FreeCoins = 100;
    const string MoreGamesUrl = "market://search?q=sniper%20games";

    static Action fullAdsCallback;
    static int rewardId;

    static AdsManager()
    {
        Advertising.InterstitialAdCompleted += () =>
        {
            Action callback = fullAdsCallback;
            fullAdsCallback = null;
            if (callback != null)
                callback();
        };
        Advertising.RewardedAdCompleted += Reward;
    }

    public static void ShowBanner()
    {
        Advertising.ShowBannerAd(BannerAdPosition.Bottom);
    }

    public static void HideBanner()
    {
        Advertising.HideBannerAd();
    }

    /// <summary>Runs the callback when the interstitial ends.</summary>
    public static void ShowFullAds(Action callback, bool bMore)
    {
        fullAdsCallback = callback;
        Advertising.ShowInterstitialAd();
    }

    /// <summary>More games.</summary>
    public static void ShowAdsLc()
    {
        Application.OpenURL(MoreGamesUrl);
    }

    public static void ShowRewardAds(int id, string item = "")
    {
        Debug.Log("reward ad " + id + " for " + item);
        rewardId = id;
        Advertising.ShowRewardedAd();
    }

    static void Reward()
    {
        switch (rewardId)
        {
            case 4:
                GameManager.AddGrenades(3);
                break;
            case 5:
                PropR medical = GameR.propManager.getMedical();
                medical.setCount(medical.getCount() + 1);
                GetMsg.getMsgScript.Show(true, Good.Medical, 1);
                break;
            case 6:
                WpRecommend.wpRecommendScript.Reward();
                break;
            case 7:
                GameR.mapManager.curUnlockMap.HasWatchedAdCount++;
                MapDlg.mapDlgScript.Show(true);
                Store.storeScript.ShowMap(true);
                break;
            case 8:
                Store.storeScript.RewardWp();
                break;
            case 9:
                Store.storeScript.RewardDefense();
                break;
            case 11 when GameR.gameState == GameState.QGAMEOVER:
                OverUI.overUIScript.Reward();
                break;
            case 12:
                WpRecommend.wpRecommendScript.TryGun();
                break;
            case 13:
                Store.storeScript.TryGun();
                break;
            default:
                PlayerRManager.player.addCoins(FreeCoins);
                GameR.UpdateHUD(true);
                GetMsg.getMsgScript.Show(true, Good.Coin, FreeCoins);
                break;
        }
    }
}
