using System;
using EasyMobile;
using UnityEngine;

/// <summary>
/// The match and play counters (GameR.gameManager), and the store, billing and game-service calls
/// the screens make. Billing answers through the SDK's purchase events: a paid gun unlocks through
/// the weapon offer or the store, whichever is open; a paid consumable is a grenade pack.
/// </summary>
public class GameManager
{
    public bool bGameOver;
    public bool bWin;
    int playCount = PreviewLabs.PlayerPrefs.GetInt("PlayCount", 0);
    public int ydcount = PreviewLabs.PlayerPrefs.GetInt("YDCount", 0);

    static Action payCallback;
    static bool payConsumable;

    static GameManager()
    {
        InAppPurchasing.PurchaseCompleted += OnPaid;
        InAppPurchasing.PurchaseFailed += (product, reason) => ShowMessage.msg.showMsg(GameStringR.payFailed);
    }

    public int PlayCount
    {
        get { return playCount; }
        set
        {
            playCount = value;
            GameR.Save("PlayCount", value);
        }
    }

    public void AddYDCount()
    {
        ydcount++;
        GameR.Save("YDCount", ydcount);
    }

    /// <summary>Removes the match's screen effects.</summary>
    public void ClearEffect()
    {
        foreach (PainFade pain in UnityEngine.Object.FindObjectsOfType<PainFade>())
            UnityEngine.Object.Destroy(pain.gameObject);
    }

    public static void OpenPay(string product, Action callback = null, bool bConsumable = false)
    {
        payCallback = callback;
        payConsumable = bConsumable;
        InAppPurchasing.Purchase(product);
    }

    static void OnPaid(string product)
    {
        if (payConsumable)
        {
            AddGrenades(product == "grenades1" ? 5 : product == "grenades2" ? 15 : 40);
        }
        else if (GameR.gameState == GameState.WPRECOMMEND)
        {
            WpRecommend.wpRecommendScript.Pay();
        }
        else
        {
            Store.storeScript.Pay();
        }
        if (payCallback != null)
            payCallback();
    }

    /// <summary>Grenades received: clips of the grenade weapon, shown in the item popup.</summary>
    public static void AddGrenades(int count)
    {
        WeaponR grenade = GameR.weaponManager.GetWeapon((int)GUNS.GRENADE);
        grenade.setClips(grenade.getClips() + count);
        GetMsg.getMsgScript.Show(true, Good.BOMB, count);
    }

    /// <summary>Runs the callback when the interstitial ad ends.</summary>
    public static void GamePause(Action callback)
    {
        AdsManager.ShowFullAds(callback, false);
    }

    public static void RateGame()
    {
        StoreReview.RequestRating();
    }

    public static void ShareOther()
    {
        Sharing.ShareText(GameStringR.shareText);
    }

    public static void OpenDownload(string package)
    {
        Application.OpenURL("market://details?id=" + package);
    }

    public static void submitScore(string leaderboardName, int score)
    {
        GameServices.ReportScore(score, leaderboardName);
    }

    public static void ShowLeaderboardsRequested()
    {
        GameServices.ShowLeaderboardUI();
    }

    public static void unlockAchievement(string achievementName)
    {
        GameServices.UnlockAchievement(achievementName);
    }

    public static void ShowAchievementsRequested()
    {
        GameServices.ShowAchievementsUI();
    }
}
