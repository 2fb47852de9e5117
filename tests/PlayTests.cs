/*
 * Starts matches and opens offers from the menu, the HUD, pause and the result screen, then checks
 * screens, game state and the player's stock through scripted steps and timed waits. The waits
 * carry the game's timing: 1.5 s for pause to settle, 0.6 s between medkit or weapon actions and
 * 1.3 s for the scope after a shot. Static values such as PlayCount, RewardBombGeted and popCount
 * are set before StartMatch, because they decide which offer or guide opens as play starts.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 9 to 16 and 19 to 21: the weapon offers, the HUD, the scope, the grenade shop, the
/// play guide, pause, the level briefing, the gangsters and the pain flash.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void WeaponOfferSwitchesGunsSellsForCoinsAndSendsMoneyGunsToBilling()
    {
        Boot();
        // With 3000 coins, the 2000-coin AK47 leaves 1000 once the offer sells it.
        Player.setCoins(3000);
        Do("click Play", "click Weapon", "click LW3", "click WpGift");
        Assert.Equal(GameState.WPRECOMMEND, GameR.gameState);
        // Gun5 is the AS50, sold for money. Buy shows the money price and leaves the gun locked.
        Do("click Gun5", "click Buy");
        Assert.NotNull(Shown("front/AS50"));
        Assert.Equal("Now $4.99", Text("front/Buy/Price"));
        Assert.False(Gun(GUNS.AS50).active);
        Do("click Gun3");
        Assert.Null(Shown("front/AS50"));
        Assert.Equal("AK47", Text("front/GunName"));
        Do("click Buy");
        Assert.True(Gun(GUNS.AK47).active);
        Assert.Equal(1000, Player.coins);
        Assert.Equal((int)GUNS.AK47, GameR.weaponManager.getCurSelectedMainGun());
        Assert.NotNull(Shown("GetMsg(Clone)/AK47"));
        Do("click OK");
        // After OK, the store label shows 1000 and the unlock button is hidden, so clicking it
        // spends nothing.
        Assert.Equal("1000", Text("Store/Coins"));
        Assert.Null(Shown("Weapon/UnlockButton"));
        Do("click UnlockButton");
        Assert.Equal(1000, Player.coins);
        // Offering the owned AWP shows Equipe in place of a price, and Close returns to WEAPON,
        // the screen the offer opened from.
        Do("click WpGift", "click Gun2");
        Assert.NotNull(Shown("front/Equipe"));
        Do("click Equipe");
        Assert.Equal((int)GUNS.AWP, GameR.weaponManager.getCurSelectedMainGun());
        Assert.NotNull(Shown("front/Equiped"));
        Do("click Close");
        Assert.Equal(GameState.WEAPON, GameR.gameState);
    }

    [Fact]
    public void PlayStartOffersTheAK47EveryOtherPlayOnceTheBombIsTaken()
    {
        Boot();
        GameR.gameManager.PlayCount = 2;
        WpRecommend.wpRecommendScript.RewardBombGeted = true;
        // Static fields outlive a single test, so GuidePlay's private popCount is set to 0 by
        // reflection to start from a known value.
        typeof(GuidePlay).GetField("popCount", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        // PlayCount 2 with the bomb taken opens the AK47 offer as play starts. The next match,
        // reached after exiting through pause, opens none.
        StartMatch();
        Do("wait 1");
        Assert.NotNull(Shown("front/AK47"));
        Do("click front/Close");
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        Do("click Pause", "wait 1.5", "click Exit", "wait 1");
        StartMatch();
        Do("wait 1");
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
    }

    [Fact]
    public void WeaponOfferOfAnOwnedGunShowsALockedOneAndUnlocksByAds()
    {
        Boot();
        Do("click Play");
        WpRecommend.wpRecommendScript.Show(true, GUNS.AWP);
        Do("wait 0.1");
        // The label is a display name: Deagle and Grenade are rewritten to the GUNS names deagle
        // and BOMB before Enum.Parse, which throws on any other mismatch. The gun offered in place
        // of the owned AWP must be locked.
        Assert.False(GameR.weaponManager.GetWeapon((int)System.Enum.Parse<GUNS>(Text("front/GunName").Replace("Deagle", "deagle").Replace("Grenade", "BOMB"))).active);
        // Three Watch steps on Gun1 unlock the M16 and close the offer front.
        Do("click Gun1", "click Watch", "click Watch", "click Watch");
        Assert.True(Gun(GUNS.M16).active);
        Assert.Null(Shown("WpRecommend(Clone)/front"));
        Do("click OK", "click WpGift", "click Gun3", "click TryGun");
        Assert.Equal((int)GUNS.AK47, Player.curSelectedGun);
        Assert.False(Gun(GUNS.AK47).active);
    }

    [Fact]
    public void BombOfferCanOnlyBeLeftByTakingTheBombs()
    {
        Boot();
        Do("click Play");
        WpRecommend.wpRecommendScript.Show(true, GUNS.BOMB);
        Do("wait 0.1");
        // The bomb offer has no Close button, so Get is the only way out.
        Assert.Null(Shown("front/Close"));
        Assert.NotNull(Shown("front/Bomb"));
        Do("click Get");
        // Get raises grenade clips to 5, marks the reward taken and shows X3 in the popup; OK
        // returns to MAP.
        Assert.Equal(5, Gun(GUNS.BOMB).clips);
        Assert.True(WpRecommend.wpRecommendScript.RewardBombGeted);
        Assert.Equal("X3", Text("GetMsg(Clone)/Bomb/Count"));
        Do("click OK");
        Assert.Equal(GameState.MAP, GameR.gameState);
    }

    [Fact]
    public void PauseOfferShowsALockedGunAndOpensTheFullOffer()
    {
        Boot();
        StartMatch();
        Do("key Escape", "wait 1.5");
        Assert.Equal(GameState.PAUSE, GameR.gameState);
        // The small pause offer names a gun that is still locked. WpReco opens the full offer for
        // it, and Close goes back to PAUSE.
        string offered = Text("PauseMenu/Offer/front/GunName");
        Assert.Contains(GameR.weaponManager.GetWeapon((int)PauseUI.pauseUIScript.wpRecommend2.curGun).name, offered);
        Assert.False(GameR.weaponManager.GetWeapon((int)PauseUI.pauseUIScript.wpRecommend2.curGun).active);
        Do("click WpReco");
        Assert.Equal(GameState.WPRECOMMEND, GameR.gameState);
        Assert.Equal(offered, Text("WpRecommend(Clone)/front/GunName"));
        Assert.Null(Shown("PauseMenu/Offer"));
        Do("click Close");
        Assert.Equal(GameState.PAUSE, GameR.gameState);
        Assert.NotNull(Shown("PauseMenu/Offer"));
    }

    [Fact]
    public void HudShowsTheMatchAndCountsDown()
    {
        Boot();
        StartMatch();
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        // A new match shows full stock: 5/5, three medkits, two decoys, three grenades, 0 of 3
        // kills, level 1 and 100 blood.
        Assert.Equal("5/5", Text("HUD/GunClip"));
        Assert.Equal("X3", Text("HUD/MedicalCount"));
        Assert.Equal("500", Text("HUD/Coins"));
        Assert.Equal("X2", Text("HUD/DecoyCount"));
        Assert.Equal("X3", Text("HUD/GrenadeCount"));
        Assert.Equal("0/3", Text("HUD/KillCount"));
        Assert.Equal("L1", Text("LevelPanel/Level"));
        Assert.Equal("100/100", Text("HUD/BloodLabel"));
        Do("click Zoom", "wait 1", "click Zoom", "wait 1");
        int left = int.Parse(Text("TimePanel/Time"));
        Do("wait 3");
        // Three seconds must lower the clock by 2 to 4, which allows for whole-second rounding.
        Assert.InRange(int.Parse(Text("TimePanel/Time")), left - 4, left - 2);
        Assert.Null(Shown("HUD/TaskPanel"));
        Assert.Null(Shown("DecoyCoolPanel"));
        // The first hit takes 15 blood, 100 to 85, and the slider shows the same share, 0.85.
        Until(() => Player.blood < 100);
        Assert.Equal("85/100", Text("HUD/BloodLabel"));
        Assert.Equal(0.85f, Shown("HUD/Blood").GetComponent<UISlider>().value, 3);
    }

    [Fact]
    public void TimeUpEndsTheMatchAsALossOnce()
    {
        Boot();
        StartMatch();
        // Crouching for 121 s ends the match by time as a loss.
        Do("click Crouch", "wait 121");
        Assert.True(GameR.gameManager.bGameOver);
        Assert.False(GameR.gameManager.bWin);
        Do("wait 3");
        Assert.Equal("TIME UP", Text("Over/Result"));
        Assert.Equal(Color.red, Shown("Over/Result").GetComponent<UILabel>().color);
        // Buying the M16 from the result offer selects it. After the further wait, PlayCount is
        // still 1 and the state QGAMEOVER.
        Player.setCoins(1000);
        Do("click WpReco", "click Gun1", "click Buy", "click OK", "wait 3");
        Assert.Equal((int)GUNS.M16, Player.curSelectedGun);
        Assert.Equal(1, GameR.gameManager.PlayCount);
        Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
    }

    [Fact]
    public void EmptyStocksBlink()
    {
        Boot();
        GameR.propManager.getMedical().setCount(0);
        StartMatch();
        UISprite icon = Shown("HUD/MedicalIcon").GetComponent<UISprite>();
        UISprite decoy = Shown("HUD/DecoyIcon").GetComponent<UISprite>();
        var seen = new List<Color>();
        // Reads the medkit icon colour once a frame for 45 frames. Two or three changes, one of
        // them to red, make the blink; the stocked decoy icon stays white.
        for (int frame = 0; frame < 45; frame++)
        {
            Do("wait 0");
            seen.Add(icon.color);
        }
        Assert.InRange(Enumerable.Range(1, 44).Count(i => seen[i] != seen[i - 1]), 2, 3);
        Assert.Contains(Color.red, seen);
        Assert.Equal(Color.white, decoy.color);
    }

    [Fact]
    public void ReloadJumpCrouchAndSwitchReachTheKit()
    {
        Boot();
        StartMatch();
        // A shot takes a bullet, 5 to 4. The reload ends between 2 s and 3 s, refilling to 5 and
        // using a clip, so the label reads 5/4.
        Do("aim none", "press FireBtn", "wait 0.1", "release FireBtn");
        Assert.Equal(4, Gun(GUNS.AWP).bullets);
        Do("click ReloadBtn", "wait 2");
        Assert.Equal(4, Gun(GUNS.AWP).bullets);
        Do("wait 1");
        Assert.Equal("5/4", Text("HUD/GunClip"));
        // A jump puts the player at height 1 after 0.1 s and back at 0 a second later.
        Do("click Jump", "wait 0.1");
        Assert.Equal(1, Shown("Player").transform.position.y, 3);
        Do("wait 1");
        Assert.Equal(0, Shown("Player").transform.position.y, 3);
        Do("click Crouch", "wait 0.1");
        Assert.True(Shown("Player").GetComponent<PlayerController>().crouched);
        Assert.True(PlayUI.playUIScript.bHide);
        // SwitchBtn moves to the deagle after 0.6 s. From the grenade, SwitchBtn returns to the
        // deagle.
        Do("click SwitchBtn", "wait 0.6");
        Assert.Equal((int)GUNS.deagle, Player.curSelectedGun);
        Assert.NotNull(Shown("Weapons/Deagle"));
        Assert.Null(Shown("Weapons/AWP"));
        Do("click GenageBtn");
        Assert.NotNull(Shown("Weapons/Grenade"));
        Do("wait 0.6", "click SwitchBtn");
        Assert.Equal((int)GUNS.deagle, Player.curSelectedGun);
    }

    [Fact]
    public void ClipAndMedkitButtonsBuyAndHeal()
    {
        Boot();
        StartMatch();
        // During play, ClipCount buys a clip for 20 coins: 5 to 6 clips, 500 to 480.
        Do("click ClipCount");
        Assert.Equal(6, Gun(GUNS.AWP).clips);
        Assert.Equal(480, Player.coins);
        // At full blood the medkit button opens the shop instead of healing.
        Do("click MedicalBtn");
        Assert.NotNull(Shown("MedicalUI/MedicalShop"));
        Do("click Close");
        // From 75, a medkit heals to 100, capped there, and the stock drops from 3 to 2.
        Player.setBlood(75);
        Do("click MedicalBtn");
        Assert.Equal(100, Player.blood);
        Assert.Equal(2, GameR.propManager.getMedical().count);
        Assert.NotNull(Shown("QDT/AddBlood"));
        // A second medkit at once does nothing. After 0.6 s it heals 30 to 70, so one medkit adds
        // 40.
        Player.setBlood(30);
        Do("click MedicalBtn");
        Assert.Equal(30, Player.blood);
        Do("wait 0.6", "click MedicalBtn");
        Assert.Equal(70, Player.blood);
        GameR.propManager.getMedical().setCount(0);
        Do("wait 0.6", "click MedicalBtn");
        Assert.NotNull(Shown("MedicalUI/MedicalShop"));
    }

    [Fact]
    public void DecoyIsThrownThenCoolsDownAndIsBoughtWhenNoneAreLeft()
    {
        Boot();
        StartMatch();
        // A thrown decoy sets bHasEgg and lowers the stock from 2 to 1; a second throw while it is
        // out shows the cooling message.
        Do("click Decoy");
        Assert.True(Egg.bHasEgg);
        Assert.Equal("X1", Text("HUD/DecoyCount"));
        Do("click Decoy");
        Assert.Equal(GameStringR.eCooling, Text("Message/Text"));
        // After 11 s the decoy is gone. With none in stock, a click buys one for 100 coins, 500 to
        // 400.
        Do("wait 11");
        Assert.False(Egg.bHasEgg);
        GameR.propManager.getDecoy().setCount(0);
        Do("click Decoy");
        Assert.Equal(1, GameR.propManager.getDecoy().count);
        Assert.Equal(400, Player.coins);
    }

    [Fact]
    public void HudOfferButtonsOpenTheOffersAndClosingBringsTheHudBack()
    {
        Boot();
        StartMatch();
        // An offer opened from the HUD hides it; closing returns to GAMEPLAY with the HUD shown.
        Do("click WpBtn");
        Assert.Equal(GameState.WPRECOMMEND, GameR.gameState);
        Assert.Null(Shown("PlayUI/HUD"));
        Do("click Close");
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        Assert.NotNull(Shown("PlayUI/HUD"));
        Do("click RecommandWP");
        Assert.NotNull(Shown("front/M16"));
        Do("click Close", "click NewGift");
        Assert.NotNull(Shown("NewGiftUI/NewGiftPanel"));
        Do("click Close", "click Pause", "wait 1.5");
        Assert.Equal(GameState.PAUSE, GameR.gameState);
    }

    [Fact]
    public void ScopeZoomsWithTheSliderAndCyclesAroundASniperShot()
    {
        Boot();
        StartMatch();
        // Zoom sets the view to 38.5 and shows the sight, and the slider at 0 narrows it to 20.
        Do("click Zoom");
        Assert.Equal(38.5f, Camera.main.fieldOfView, 2);
        Assert.NotNull(Shown("HUD/Sight"));
        Do("slide CameraFov 0");
        Assert.Equal(20, Camera.main.fieldOfView, 2);
        // A sniper shot opens the view to 60, and 1.3 s later it returns to 20.
        Do("aim none", "press FireBtn", "wait 0.1", "release FireBtn");
        Assert.Equal(60, Camera.main.fieldOfView, 2);
        Do("wait 1.3");
        Assert.Equal(20, Camera.main.fieldOfView, 2);
        Do("click Zoom");
        Assert.Equal(60, Camera.main.fieldOfView, 2);
        Assert.Null(Shown("HUD/Sight"));
    }

    [Fact]
    public void GrenadeShopOpensWhenGrenadesRunOut()
    {
        Boot();
        StartMatch();
        Do("click GenageBtn", "aim none");
        // Emptying grenade clips after selecting the grenade makes firing open the grenade shop
        // and hide the radar.
        Gun(GUNS.BOMB).setClips(0);
        Do("press FireBtn", "wait 0.1");
        Assert.Equal(GameState.GRENADESHOP, GameR.gameState);
        Assert.Null(Shown("PlayUI/Radar"));
        // One watched ad gives 3 grenades. The money item fails with payFailed and changes
        // nothing, and Close restores GAMEPLAY and the radar.
        Do("click Watch", "click OK");
        Assert.Equal(3, Gun(GUNS.BOMB).clips);
        Do("click PayItem2");
        Assert.Equal(3, Gun(GUNS.BOMB).clips);
        Assert.Equal(GameStringR.payFailed, Text("Message/Text"));
        Do("click Close");
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        Assert.NotNull(Shown("PlayUI/Radar"));
    }

    [Fact]
    public void PlayGuideTakesTheBombThroughGrenadeFireAndSwitchThenTheHudStillWorks()
    {
        Boot();
        // PlayCount 1 opens the bomb offer with no Equipe, and taking it starts the play guide in
        // GUIDEPLAY.
        GameR.gameManager.PlayCount = 1;
        StartMatch();
        Do("wait 1");
        Assert.NotNull(Shown("front/Bomb"));
        Assert.Null(Shown("front/Equipe"));
        Do("click Get", "click OK");
        Assert.Equal(GameState.GUIDEPLAY, GameR.gameState);
        // The guide's sfy buttons select the grenade, throw it and switch to the deagle. After
        // that, the state is GAMEPLAY and Escape pauses as usual.
        Do("click sfy/GenageBtn");
        Assert.Equal((int)GUNS.GRENADE, Player.curSelectedGun);
        Do("click sfy/FireBtn", "wait 2.1");
        Do("click sfy/SwitchBtn");
        Assert.Equal((int)GUNS.deagle, Player.curSelectedGun);
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        Do("key Escape", "wait 1.5");
        Assert.Equal(GameState.PAUSE, GameR.gameState);
    }

    [Fact]
    public void PlayGuideWalksMoveRotateFireClipAndReload()
    {
        Boot();
        StartMatch();
        // A message to GuidePlayUI starts the move step, and each later step waits for its button
        // to show.
        Do("send GuidePlayUI ShowMoveAroundDelay", "click MoveAround", "wait 2.1");
        Assert.NotNull(Shown("guide2/RotateAround"));
        Do("click RotateAround", "wait 3.3");
        Assert.NotNull(Shown("sfy/FireBtn"));
        Do("click sfy/FireBtn", "wait 3.1");
        Do("click guide1/ClipCount");
        Assert.Equal(6, Gun(GUNS.AWP).clips);
        Assert.Equal(580, Player.coins);
        // Reloading from the guide saves GuidedStep1Str as true and hands back to GAMEPLAY.
        Do("click sfy/ReloadBtn");
        Assert.True(PreviewLabs.PlayerPrefs.GetBool(GuidePlay.GuidedStep1Str));
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
    }

    [Fact]
    public void PauseFreezesTimeAppliesSlidersOnResumeAndExitsToTheMenu()
    {
        Boot();
        StartMatch();
        // The pause ad shows at once; after 1.5 s, timeScale is 0.
        Do("key Escape");
        Assert.NotNull(Shown("Pause/PauseAd"));
        Do("wait 1.5");
        Assert.Equal(0, Time.timeScale);
        string left = Text("TimePanel/Time");
        // While paused, the slider at 0.99 shows 2.00. After Resume, timeScale is 1 and the saved
        // Sensitivity is 2.
        Do("slide Pause/PauseMenu/Sensitivity 0.99", "wait 2");
        Assert.Equal("2.00", Text("PauseMenu/SensitivityValue"));
        Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, PreviewLabs.PlayerPrefs.GetFloat("Sensitivity"), 3);
        Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
        // Free coins in pause add 100, 500 to 600. Printed catches the interstitial ad and both
        // store links.
        string said = Printed("click Pause", "wait 0.1", "click GetFreeCoins", "click OK", "click More", "click Game1");
        Assert.Equal(600, Player.coins);
        Assert.Contains("interstitial ad played", said);
        Assert.Contains("market://search", said);
        Assert.Contains("market://details?id=com.example.shooting.game", said);
        // Exit shows the loading object, loads UI2 within a second and leaves ydcount at 1.
        Do("click Exit");
        Assert.NotNull(Shown("Pause/PauseLoading"));
        Do("wait 1");
        Assert.Equal("UI2", SceneManager.GetActiveScene().name);
        Assert.Equal(1, GameR.gameManager.ydcount);
    }

    [Fact]
    public void LevelBriefingShowsBombGoalsAndGoesBackOrPlays()
    {
        Boot();
        Do("click Play", "click Map1");
        // In BreakBomb mode the briefing lists a bomb goal and a kill goal, and closing it keeps
        // the level list open.
        GameR.modeManager.curMode = GameMode.BreakBomb;
        Do("send LevelInfo ShowLevelInfo true");
        Assert.Equal("Defuse Bombs:1", Text("LevelInfoPanel/Task"));
        Assert.Equal("Kill Gangsters:3", Text("LevelInfoPanel/Task2"));
        Do("click CloseBtn");
        Assert.Equal(GameState.LEVEL, GameR.gameState);
        Assert.NotNull(Shown("LevelUI/Level"));
        GameR.modeManager.curMode = GameMode.SniperMode;
        // With curSelectLevel at -1, the briefing's play still loads map1 and shows L1.
        GangsterManagerS.curSelectLevel = -1;
        Do("send LevelInfo ShowLevelInfo true", "click PlayBtn");
        Assert.NotNull(Shown("LevelInfoPanel/LevelInfoBar"));
        Do("wait 1");
        Assert.Equal("map1", SceneManager.GetActiveScene().name);
        Assert.Equal("L1", Text("LevelPanel/Level"));
    }

    [Fact]
    public void GangstersLoopTheirMovesReloadOnceAndDie()
    {
        Boot();
        StartMatch();
        Animation anim = Shown("Gangster1").GetComponent<Animation>();
        Assert.Equal("idle", anim.playingClip);
        Do("click Crouch");
        // Gangster1 idles until the player crouches, then shoots, and then reloads within a limit
        // of 20, while Gangster2 is reloading too.
        Until(() => anim.playingClip == "shoot");
        Until(() => anim.playingClip == "reload", 20);
        Animation anim2 = Shown("Gangster2").GetComponent<Animation>();
        Assert.Equal("reload", anim2.playingClip);
        // A hit plays death. Then 1.1 s later the survivor is idle again and the dead gangster
        // plays no clip.
        Do("aim Gangster2", "press FireBtn", "wait 0.1", "release FireBtn");
        Assert.Equal("death", anim2.playingClip);
        Do("wait 1.1");
        Assert.Equal("idle", anim.playingClip);
        Assert.Null(anim2.playingClip);
        Do("wait 0.2", "aim Gangster1", "press FireBtn", "wait 0.1", "release FireBtn");
        Assert.Equal("death", anim.playingClip);
        Do("wait 1.1");
        Assert.Null(anim.playingClip);
    }

    [Fact]
    public void APlayerHitFlashesRedThenTheOverlayGoes()
    {
        Boot();
        StartMatch();
        // A hit creates a GUITexture with a red texture. Its alpha falls within 0.2 s, and
        // PainFade is gone 0.4 s later.
        Until(() => Object.FindObjectOfType<GUITexture>() != null);
        GUITexture flash = Object.FindObjectOfType<GUITexture>();
        Assert.Equal(Color.red, flash.texture.GetPixel(0, 0));
        float alpha = flash.color.a;
        Do("wait 0.2");
        Assert.True(flash.color.a < alpha);
        Assert.True(Player.blood < 100);
        Do("wait 0.4");
        Assert.Null(Object.FindObjectOfType<PainFade>());
    }
}
