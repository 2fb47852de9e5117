/*
 * Plays whole matches to their end and checks the result screens, rewards, level unlocks, the
 * return of trial guns and the rate prompt. WinMatch finishes a level: it closes any opening
 * offer, then kills each gangster with head shots from the AWP. The tests that call it therefore
 * crouch and buy a clip first.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 17 and 18: the end of a match and the rate prompt.</summary>
public class OverTests : GameTest
{
    /// <summary>Shoots every gangster of the level through the scope, once any offer at the start
    /// of play is closed.</summary>
    void WinMatch()
    {
        Do("wait 1.1");
        if (GameR.gameState == GameState.WPRECOMMEND)
            Do("click front/Close");
        // Gangsters are named Gangster1 to GangsterN, where N is the level's count. An empty
        // magazine is reloaded first, with 2.6 s allowed for it.
        for (int i = 1; i <= GangsterManagerS.gCountOneLevel_DefaultMode; i++)
        {
            if (Gun(GUNS.AWP).bullets == 0)
                Do("click ReloadBtn", "wait 2.6");
            // The 1.3 s after each shot lets the scope come back after a sniper shot before the
            // next aim.
            Do("aim Gangster" + i + "/Head", "press FireBtn", "wait 0.1", "release FireBtn", "wait 1.3");
        }
    }

    [Fact]
    public void WinningPaysOnceUnlocksTheNextLevelAndNextPlaysIt()
    {
        Boot();
        Do("click Play", "click Weapon", "click LW10", "click TryGun", "click OK");
        host = new Host();
        Assert.Equal((int)GUNS.AWP, Player.curSelectedGun);
        StartMatch();
        // The bought clip costs 20, so 500 - 20 + 120 reward gives the 600 checked below.
        Do("click Crouch", "click ClipCount");
        WinMatch();
        Assert.Equal("MISSION COMPLETE", Text("OverResult/Result"));
        Do("click OK");
        Assert.Equal("YOU WIN!", Text("Over/Result"));
        Assert.Equal("3", Text("Over/Kills"));
        Assert.Equal("3", Text("Over/Headshots"));
        Assert.Equal("120", Text("Over/Reward"));
        Assert.Equal(600, Player.coins);
        // Five more seconds leave coins at 600, so the reward is paid once; level 2 is now open in
        // mode 0.
        Do("wait 5");
        Assert.Equal(600, Player.coins);
        Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));
        // The free-coins step on the result screen adds 600 here, taking 600 to 1200.
        Do("click GetFreeCoins", "click OK");
        Assert.Equal(1200, Player.coins);
        Do("click NextLevelBtn", "wait 0.1");
        Assert.Equal(2, GangsterManagerS.curSelectLevel);
        Assert.Equal(4, GangsterManagerS.gCountOneLevel_DefaultMode);
        Assert.Equal("0/4", Text("HUD/KillCount"));
    }

    [Fact]
    public void RestartAfterAWinReplaysTheSameLevelAndUnlocksNothingMore()
    {
        Boot();
        StartMatch();
        Do("click Crouch", "click ClipCount");
        WinMatch();
        // Restart replays level 1, and a second win leaves the reached level at 2.
        Do("click OK", "click RestartBtn", "wait 0.1");
        Assert.Equal(1, GangsterManagerS.curSelectLevel);
        Do("click Crouch", "click ClipCount");
        WinMatch();
        Do("click OK");
        Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));
    }

    [Fact]
    public void LosingAllBloodFailsTheMatchAndReturnsTrialGunsAndWearsArmour()
    {
        Boot();
        // One armour with damage 1 is put on so that the end of the match can show it used up
        // (count 0).
        PropR armor = GameR.propManager.getCurSelectedArmor();
        armor.setCount(1);
        armor.setDamage(1);
        Do("click Play", "click Weapon", "click LW3", "click TryGun", "click OK", "click Back");
        Assert.Equal((int)GUNS.AK47, GameR.weaponManager.getCurSelectedMainGun());
        StartMatch();
        Until(() => GameR.gameManager.bGameOver, 60);
        Assert.Equal(0, Player.blood);
        Assert.Equal("MISSION FAILED", Text("OverResult/Result"));
        Do("wait 2.1");
        Assert.Equal("YOU FAIL", Text("Over/Result"));
        Assert.Null(Shown("Over/NextLevelBtn"));
        Assert.Null(Shown("Over/StarBg"));
        // After the loss, the trial AK47 is gone and AWP is both main and selected gun again; the
        // reached level stays 1.
        Assert.Equal((int)GUNS.AWP, GameR.weaponManager.getCurSelectedMainGun());
        Assert.Equal((int)GUNS.AWP, Player.curSelectedGun);
        Assert.Equal(0, armor.count);
        Assert.Equal(1, GameR.modeManager.getSniperModeLevel(0));
        Assert.Equal(1, DefenseUI.result);
        Do("click MenuBtn");
        Assert.NotNull(Shown("Over/OverLoading"));
        Do("wait 1");
        Assert.Equal("UI2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ResultsButtonsReachRateShareRankAndMoreGames()
    {
        Boot();
        StartMatch();
        Do("click Crouch", "click ClipCount");
        WinMatch();
        Do("click OK");
        string offered = Text("Over/Offer/front/GunName");
        Assert.False(GameR.weaponManager.GetWeapon((int)OverUI.overUIScript.wpRecommend2.curGun).active);
        Assert.NotNull(Shown("Over/Offer/front/" + offered));
        string said = Printed("click RateBtn", "click ShareBtn", "click RankBtn", "click MoreBtn", "click WpReco");
        Assert.Equal(offered, Text("WpRecommend(Clone)/front/GunName"));
        Assert.Contains("rating asked", said);
        Assert.Contains("[sharing]", said);
        Assert.Contains("score 2 to YOUR_LEADERBOARD_ID_1", said);
        Assert.Contains("market://search", said);
        Assert.Equal(GameState.WPRECOMMEND, GameR.gameState);
        Do("click Close");
        Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
        Assert.NotNull(Shown("Over/Offer"));
    }

    [Fact]
    public void RatePromptComesAfterTheThirdAndSixthMatch()
    {
        Boot();
        // PlayCount 2 with the bomb reward taken makes this the third match, and the prompt
        // follows its win.
        GameR.gameManager.PlayCount = 2;
        WpRecommend.wpRecommendScript.RewardBombGeted = true;
        StartMatch();
        Do("click Crouch", "click ClipCount");
        WinMatch();
        Do("click OK");
        Assert.NotNull(Shown("RateUI/Rate"));
        Assert.Equal(GameState.RATE, GameR.gameState);
        Do("click RateUI/Rate/Close");
        Assert.Null(Shown("RateUI/Rate"));
        Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
        // PlayCount 4 makes the next match the fifth, which shows no prompt, and the one after it
        // the sixth, which does; rateCount then reads 2.
        GameR.gameManager.PlayCount = 4;
        Do("click RestartBtn", "wait 0.1", "click Crouch", "click ClipCount");
        WinMatch();
        Do("click OK");
        Assert.Null(Shown("RateUI/Rate"));
        Do("click RestartBtn", "wait 0.1", "click Crouch", "click ClipCount");
        WinMatch();
        Do("click OK");
        Assert.NotNull(Shown("RateUI/Rate"));
        Assert.Equal(2, Player.rateCount);
    }
}
