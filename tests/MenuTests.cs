/*
 * Drives the menu scene and its store through scripted steps, then checks what the screens show,
 * the static game state and the player's saved numbers. Each test calls Boot. Most then open the
 * store with a Play step and move between tabs by object name, so renaming a button or a path
 * breaks the matching step or check. Coin checks start from 500, the balance a refused unlock
 * leaves untouched.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 1 to 8: start-up, the store's tabs and extras, the store guide, the item popup.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Counts only root objects of the active scene tagged GamePlay; tagged children are not
    /// counted.
    /// </summary>
    static int GameObjects()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().Count(go => go.tag == "GamePlay");
    }

    [Fact]
    public void StartUpShowsTheMenuWithOneGameObjectAndTheAdSdk()
    {
        // The private static initialized flag is cleared by reflection, so IsInitialized can only
        // be true below if this start-up sets it again. Static values otherwise carry over from
        // earlier tests in the same run.
        typeof(RuntimeManager).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        Boot();
        Assert.Equal("UI2", SceneManager.GetActiveScene().name);
        Assert.Equal(GameState.MENU, GameR.gameState);
        Assert.NotNull(Shown("MenuUI/Menu/Play"));
        Assert.True(RuntimeManager.IsInitialized());
        Assert.Equal(1, GameObjects());
        SceneManager.LoadScene(0);
        Do("wait 0.1");
        Assert.Equal(1, GameObjects());
    }

    [Fact]
    public void WeaponTabShowsAGunUnlocksItWithCoinsAndEquipsIt()
    {
        Boot();
        Do("click Play", "click Weapon", "click LW3");
        // Slot LW3 holds the AK47 at 2000 coins against a balance of 500, so the first unlock must
        // fail with the no-coins message.
        Assert.Equal("AK47", Text("Weapon/WpName"));
        Assert.Equal("35", Text("Weapon/Force"));
        Assert.Equal("2000 Coins", Text("UnlockButton/Price"));
        Do("click UnlockButton");
        Assert.False(Gun(GUNS.AK47).active);
        Assert.Equal(500, Player.coins);
        Assert.Equal(GameStringR.noCoins, Text("Message/Text"));
        // The message from the second refused unlock is still up 0.6 s after the click and gone by
        // 2.1 s (0.6 + 1.5).
        Do("wait 1.6", "click UnlockButton", "wait 0.6");
        Assert.NotNull(Shown("Message/Text"));
        Do("wait 1.5");
        Assert.Null(Shown("Message/Text"));
        // With 2500 coins, the 2000-coin unlock leaves 500, and the bought gun becomes the main
        // gun at once.
        Player.setCoins(2500);
        Do("click UnlockButton");
        Assert.True(Gun(GUNS.AK47).active);
        Assert.Equal(500, Player.coins);
        Assert.Equal((int)GUNS.AK47, GameR.weaponManager.getCurSelectedMainGun());
        Assert.NotNull(Shown("Weapon/Equiped"));
        Assert.Null(Shown("Weapon/UnlockButton"));
        Do("click LW2", "click EquipButton");
        Assert.Equal((int)GUNS.AWP, GameR.weaponManager.getCurSelectedMainGun());
        Assert.NotNull(Shown("Weapon/Equiped"));
    }

    [Fact]
    public void WeaponTabSendsMoneyGunsToBillingAndRefusesClipsForLockedGuns()
    {
        Boot();
        // Slot LW5 holds the AS50, which is sold for money. The billing attempt ends in payFailed,
        // the gun stays locked and its price reads as a money amount.
        Do("click Play", "click Weapon", "click LW5", "click UnlockButton");
        Assert.False(Gun(GUNS.AS50).active);
        Assert.Equal(GameStringR.payFailed, Text("Message/Text"));
        Assert.Equal("Now $4.99", Text("UnlockButton/Price"));
        Assert.Null(Shown("Weapon/BuyClipsButton"));
        // The clip button is hidden for a locked gun, so its handler is called directly to show
        // that the refusal comes from the handler itself.
        Store.storeScript.WeaponBtnResponse("BuyClipsButton");
        Assert.Equal(GameStringR.cantBuyBullet, Text("Message/Text"));
        Do("click LW2", "click BuyClipsButton");
        // Clips for the owned AWP cost 100 coins: 500 becomes 400 and the clip label reads 10.
        Assert.Equal(10, Gun(GUNS.AWP).clips);
        Assert.Equal(400, Player.coins);
        Assert.Equal("10", Text("Weapon/Clips"));
    }

    [Fact]
    public void WeaponTabUnlocksByWatchedAdsAndLendsATrialGun()
    {
        Boot();
        Do("click Play", "click Weapon", "click LW1");
        Do("click Watch", "click OK", "click Watch", "click OK");
        Assert.False(Gun(GUNS.M16).active);
        Do("click Watch", "click OK");
        Assert.True(Gun(GUNS.M16).active);
        // The trial selects the AK47 without unlocking it and records M16, the main gun just
        // before, in preMainGun.
        Do("click LW3", "click TryGun");
        Assert.NotNull(Shown("GetMsg(Clone)/AK47"));
        Assert.False(Gun(GUNS.AK47).active);
        Assert.Equal((int)GUNS.AK47, Player.curSelectedGun);
        Assert.Equal(GUNS.M16, WpRecommend.preMainGun);
    }

    [Fact]
    public void DefenceTabCountsBuysAndUpgrades()
    {
        Boot();
        // One Add raises the count to 2 and the price to 100, so a medkit costs 50. Two Reduce
        // steps from 2 stop at 1, not 0.
        Do("click Play", "click Defense", "click Add");
        Assert.Equal("2", Text("Defense/MedicalCount"));
        Assert.Equal("100", Text("Defense/MedicalPrice"));
        Do("click Reduce", "click Reduce");
        Assert.Equal("1", Text("Defense/MedicalCount"));
        // One medkit takes the stock from 3 to 4 and coins from 500 to 450. The upgrade that
        // follows costs 200 (450 to 250).
        Do("click BuyM");
        Assert.Equal(4, GameR.propManager.getMedical().count);
        Assert.Equal(450, Player.coins);
        Do("click Upgrade");
        Assert.Equal(1, Player.deflevel);
        Assert.Equal(250, Player.coins);
        Assert.Equal("Defense:1", Text("Defense/DefensePoint"));
        Do("click FreeM", "click OK", "click FreeD");
        Assert.Equal(5, GameR.propManager.getMedical().count);
        Assert.Equal(2, Player.deflevel);
        Assert.Equal("Damage taken: 83.33%", Text("Defense/AvoidAd"));
        // Once the earlier messages clear, an Upgrade at level 2 with 250 coins changes neither
        // level nor coins and shows no message.
        Do("click OK", "wait 2.1", "click Upgrade");
        Assert.Equal(2, Player.deflevel);
        Assert.Equal(250, Player.coins);
        Assert.Null(Shown("Message/Text"));
    }

    [Fact]
    public void MapTabOpensLevelsAndPlayLoadsTheMapWithItsBar()
    {
        Boot();
        Do("click Play", "click Map2", "click Watch");
        Assert.Equal("Harbor", Text("MapDlg/MapName"));
        Assert.Equal("Watch 2 more videos", Text("MapDlg/WatchAd"));
        Assert.Equal("Watch 2 more videos", Text("Map2/Unlock/WatchAd"));
        Do("click Watch", "click Watch", "click Close");
        host = new Host();
        Do("click Play", "click Map2");
        Assert.Equal("Harbor", Text("Level/MapName"));
        Do("click Back", "click Map1");
        Assert.Equal("Downtown", Text("Level/MapName"));
        // box6 marks a level that can be picked and 6 one that cannot. With only level 1 reached,
        // Level1 shows box6 and Level2 shows 6.
        Assert.Equal("box6", Shown("Levels/Level1").GetComponent<UISprite>().spriteName);
        Assert.Equal("6", Shown("Levels/Level2").GetComponent<UISprite>().spriteName);
        Do("click Play");
        Assert.NotNull(Shown("Loading/LoadingBar"));
        Assert.Equal(GameState.PROGRESS, GameR.gameState);
        Do("wait 1");
        Assert.Equal("map1", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GangsterManagerS.curSelectLevel);
    }

    [Fact]
    public void LevelPagesPickOnlyUnlockedLevels()
    {
        Boot();
        // The reached level in mode 0 becomes 15. Page two starts at 13, so a page holds 12
        // levels, and Level3 there is level 15, the last one open.
        GameR.modeManager.setSniperModeLevel(0, 15);
        Do("click Play", "click Map1", "click Next");
        Assert.Equal("13", Text("Levels/Level1/Label"));
        Assert.Equal("box6", Shown("Levels/Level3").GetComponent<UISprite>().spriteName);
        // Level2 on page two is level 14 and is taken. Level4 would be 16, past 15, so the
        // selection stays 14.
        Do("click Level2");
        Assert.Equal(14, LevelS.curSelectLevel);
        Do("click Level4");
        Assert.Equal(14, LevelS.curSelectLevel);
        Do("click Pre", "click Pre");
        Assert.Equal("1", Text("Levels/Level1/Label"));
        Do("click Back");
        Assert.Equal(GameState.MAP, GameR.gameState);
    }

    [Fact]
    public void SettingsSlidersShowAndChangeTheValues()
    {
        Boot();
        Do("click Play", "click Set");
        Assert.Equal(0.49f, Shown("Set/Sensitivity").GetComponent<UISlider>().value, 3);
        Assert.Equal("1", Text("Set/SensitivityValue"));
        Do("slide Sensitivity 0.7", "slide SmoothSpeed 0.24");
        Assert.Equal("1.42", Text("Set/SensitivityValue"));
        Assert.Equal("0.50", Text("Set/SmoothSpeedValue"));
        Assert.Equal(1.42f, GameR.sensitivityValue, 3);
    }

    [Fact]
    public void EscapeWalksBackFromLevelsToStoreToMenuToQuit()
    {
        Boot();
        Do("click Play", "click Map1", "key Escape");
        Assert.Equal(GameState.MAP, GameR.gameState);
        Assert.Null(Shown("LevelUI/Level"));
        Do("key Escape");
        Assert.Equal(GameState.MENU, GameR.gameState);
        Do("key Escape");
        Assert.True(host.Quit);
    }

    [Fact]
    public void StoreExtrasReachTheirScreensAndServices()
    {
        Boot();
        // Level 30 in mode 2 is what the achievement and the LEADERBOARD_ID_MAP_3 score in the
        // printed output report; the free coins add 100, giving 600.
        GameR.modeManager.setSniperModeLevel(2, 30);
        string said = Printed("click Play", "click ACHV", "click Rate", "click Game1", "click Rank3");
        Do("click GetFreeCoins", "click OK", "click Shop");
        Assert.NotNull(Shown("ShopUI/Shop"));
        Do("click Close", "click StartGift");
        Assert.NotNull(Shown("StartGiftUI/StartGiftPanel"));
        Do("click Close", "click DefenseGift");
        Assert.NotNull(Shown("DefenseGiftUI/DefenseGiftPanel"));
        Do("click Close", "click WpGift");
        Assert.Equal(GameState.WPRECOMMEND, GameR.gameState);
        Assert.Contains("achievement ACHIEVEMENT_ID_LEVEL_30", said);
        Assert.Contains("achievements", said);
        Assert.Contains("rating asked", said);
        Assert.Contains("market://details?id=com.example.othergame", said);
        Assert.Contains("score 30 to LEADERBOARD_ID_MAP_3", said);
        Assert.Equal(600, Player.coins);
    }

    [Fact]
    public void StoreGuideStepsThroughTheStoreOnceWithoutSpendingCoins()
    {
        Boot(false);
        Do("click Play");
        foreach (string step in new[] { "guide1/Defense", "guide2/BuyM", "guide2/Upgrade", "guide3/Weapon", "guide4/LW8",
            "guide4/BuyClipsButton", "guide5/TabMap", "guide6/Map1", "guide7/Play" })
        {
            Assert.NotNull(Shown(step));
            Do("click " + step);
        }
        // The guide buys a medkit, a defence level and deagle clips, then starts map1, yet coins
        // stay 500. A later Play opens the map screen with no guide.
        Do("wait 1");
        Assert.Equal("map1", SceneManager.GetActiveScene().name);
        Assert.Equal(500, Player.coins);
        Assert.Equal(4, GameR.propManager.getMedical().count);
        Assert.Equal(1, Player.deflevel);
        Assert.Equal(10, Gun(GUNS.deagle).clips);
        host = new Host();
        Do("click Play");
        Assert.Null(Shown("GuideMenu"));
        Assert.Equal(GameState.MAP, GameR.gameState);
    }

    [Fact]
    public void ItemPopupShowsTheGoodWithItsCountAndRestoresTheState()
    {
        Boot();
        Do("click Play", "click Defense", "click FreeM");
        Assert.Equal(GameState.GETMSG, GameR.gameState);
        Assert.Equal("X1", Text("GetMsg(Clone)/Medical/Count"));
        Assert.Null(Shown("GetMsg(Clone)/Coins"));
        Do("click OK");
        Assert.Null(Shown("GetMsg(Clone)"));
        Assert.Equal(GameState.DEFENSE, GameR.gameState);
    }
}
