/*
 * Checks game rules end to end by driving the real screens: tests set static state on the game's
 * managers, trigger results through the UI helpers inherited from GameTest, and assert on shown
 * objects, labels and saved values. The tests share static fields such as the current mode and the
 * selected levels, so a test that changes them puts them back before it ends.
 */
using System.Linq;
using EasyMobile;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest
{
    /// <summary>Ends a won match of the given mode with the given hits and shots, and counts the
    /// stars shown and saved.</summary>
    int StarsFor(GameMode mode, int hits, int shots)
    {
        // The mode and the hit and shot counts are set before ShowGameOver, so the star count is
        // worked out from them when the game-over screen appears.
        GameR.modeManager.curMode = mode;
        Player.shoothited = hits;
        Player.shootCount = shots;
        GameR.gameManager.bWin = true;
        OverUI.overUIScript.ShowGameOver(0);
        // The wait gives the star objects time to appear before they are counted.
        Do("click OK", "wait 4.1");
        // Each of StarBg/Star1 to Star3 that is shown adds one, giving a result from 0 to 3.
        return Enumerable.Range(1, 3).Count(i => Shown("StarBg/Star" + i) != null);
    }

    [Fact]
    public void StarsFollowAccuracyAndOnlyTheBestIsKept()
    {
        Boot();
        StartMatch();
        Do("wait 1");
        try
        {
            // For hostage rescue, 8 of 10 gives three stars, 6 of 10 two and 5 of 10 one; with no
            // shots fired, the result is three.
            Assert.Equal(3, StarsFor(GameMode.HostageRescue, 8, 10));
            Assert.Equal(2, StarsFor(GameMode.HostageRescue, 6, 10));
            Assert.Equal(1, StarsFor(GameMode.HostageRescue, 5, 10));
            Assert.Equal(3, StarsFor(GameMode.HostageRescue, 0, 0));
            Assert.Equal(1, StarsFor(GameMode.ZombieMode, 0, 0));
            Assert.Equal(3, StarsFor(GameMode.BreakBomb, 3, 3));
            BreakBombModeManager.curSelectLevel = 1;
            // This shows two stars, but the read back below still finds the earlier three, so a
            // worse result does not overwrite a better one.
            Assert.Equal(2, StarsFor(GameMode.BreakBomb, 2, 3));
            Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1));
            // A sniper win shows no stars at all.
            Assert.Equal(0, StarsFor(GameMode.SniperMode, 3, 3));
        }
        finally
        {
            // Runs even after a failed assert, so later tests do not start in another mode or on
            // another level.
            GameR.modeManager.curMode = GameMode.SniperMode;
            HostageRescueModeManager.curSelectLevel = 1;
            BreakBombModeManager.curSelectLevel = 1;
            ZombieQModeManager.curSelectLevel = 1;
        }
    }

    [Fact]
    public void WinningAnOldLevelUnlocksNothing()
    {
        Boot();
        // Progress on map 0 is set to level 5, so level 2 counts as already passed.
        GameR.modeManager.setSniperModeLevel(0, 5);
        Do("click Play", "click Map1", "click Level2", "click Play", "wait 1");
        Assert.Equal(2, GangsterManagerS.curSelectLevel);
        GameR.gameManager.bWin = true;
        OverUI.overUIScript.ShowGameOver(0);
        Do("click OK");
        // Winning a lower level leaves the stored progress at 5.
        Assert.Equal(5, GameR.modeManager.getSniperModeLevel(0));
        Assert.Equal("L2", Text("Over/LevelPanel/Level"));
    }

    [Fact]
    public void AMapOpensOnceTheMapBeforeItReachesItsLevel()
    {
        Boot();
        GameR.modeManager.setSniperModeLevel(0, 9);
        Do("click Play", "click Map2");
        Assert.NotNull(Shown("MapDlgUI/MapDlg"));
        // At level 9 the map is still locked; reaching level 10 on the previous map unlocks it.
        Assert.Equal("Or reach level 10 on the map before", Text("MapDlg/PassedLevel"));
        GameR.modeManager.setSniperModeLevel(0, 10);
        Do("click Close", "click Map2");
        Assert.Equal(GameState.LEVEL, GameR.gameState);
        Assert.Equal("map2", Shown("Level/MapSprite").GetComponent<UISprite>().spriteName);
        Do("click Back", "click Map3");
        Assert.NotNull(Shown("MapDlgUI/MapDlg"));
    }

    [Fact]
    public void PaidPurchasesGrantThroughTheScreenThatAsked()
    {
        Boot();
        // Every purchase request succeeds, so the buttons below grant their items without a real
        // payment.
        InAppPurchasing.store = product => true;
        Do("click Play", "click Weapon", "click LW5", "click UnlockButton");
        Assert.True(Gun(GUNS.AS50).active);
        Assert.Equal((int)GUNS.AS50, GameR.weaponManager.getCurSelectedMainGun());
        Do("click OK", "click WpGift", "click Gun7", "click Buy");
        Assert.True(Gun(GUNS.WA2000).active);
        Assert.NotNull(Shown("GetMsg(Clone)/WA2000"));
        Do("click OK", "click Back");
        StartMatch();
        Do("click GenageBtn");
        GrenadeUI.grenadeUIScript.Show(true);
        Do("click PayItem2");
        // After paying for PayItem2, the grenade clips hold 17 and the HUD shows X18.
        Assert.Equal(17, Gun(GUNS.BOMB).clips);
        Assert.Equal("X18", Text("HUD/GrenadeCount"));
    }

    [Fact]
    public void WhatThePlayerEarnsSurvivesARestart()
    {
        Boot();
        Player.setCoins(5000);
        Do("click Play", "click Weapon", "click LW3", "click UnlockButton", "click BuyClipsButton");
        Do("click Defense", "click BuyM", "click Upgrade");
        GameR.modeManager.setSniperModeLevel(1, 7);
        GameR.modeManager.setStars(GameMode.BreakBomb, 1, 3, 2);
        Do("click TabMap", "click Map1", "click Play", "wait 1");
        // Setting the prefs file path again and building a new Host restarts the game, so the
        // checks below read back saved state rather than what is in memory.
        PreviewLabs.PlayerPrefs.FilePath = PreviewLabs.PlayerPrefs.FilePath;
        host = new Host();
        // The four charges for the purchases and the upgrade leave 2625 coins.
        Assert.Equal(5000 - 2000 - 125 - 50 - 200, Player.coins);
        Assert.True(Gun(GUNS.AK47).active);
        Assert.Equal(8, Gun(GUNS.AK47).clips);
        Assert.Equal((int)GUNS.AK47, GameR.weaponManager.getCurSelectedMainGun());
        Assert.Equal(4, GameR.propManager.getMedical().count);
        Assert.Equal(1, Player.deflevel);
        Assert.Equal(7, GameR.modeManager.getSniperModeLevel(1));
        Assert.Equal(2, GameR.modeManager.getStars(GameMode.BreakBomb, 1, 3));
    }

    [Fact]
    public void DefenceAbsorbsItsShareOfEachHit()
    {
        Boot();
        Player.setDefLevel(10);
        StartMatch();
        // Waits until the first hit lands, so the check below sees one volley.
        Until(() => Player.blood < 100);
        // The three gangsters fire together, each hit losing half its damage to the defence.
        Assert.Equal(100 - 3 * GangsterQ.Damage / 2, Player.blood, 3);
    }
}
