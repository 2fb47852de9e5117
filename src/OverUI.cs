/*
 * Drives the end-of-round screen. ShowGameOver marks the round as over and opens the result popup.
 * ShowOverWait puts back guns whose active flag is off, saves level progress, wears down armor and
 * gloves, then fills the stats panel through ShowQOver and shows it. ShowQOver pays coins, rates
 * wins with stars from hit accuracy, saves the best star count and advances the mode's static
 * curSelectLevel, which the restart button steps back. Button presses arrive in ResponseQOverBtn,
 * keyed on BtnClick.btnname, and returning to the menu loads a scene in the background that OnGUI
 * polls through GameR.async until it lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OverUI : MonoBehaviour
{
    /// <summary>
    /// Root object of the stats panel; Start hides it and ShowOverPanel shows it again.
    /// </summary>
    public GameObject qOver;
    public UILabel kills;
    public UILabel headShots;
    public UILabel time;
    public UILabel reward;
    public GameObject levelObj;
    public UILabel level;
    public GameObject nextLevelBtn;

    bool btnEnable = false;


    public UILabel result;
    public UILabel mode;

    /// <summary>
    /// Scene that loadScene starts loading in the background when the menu button is pressed.
    /// </summary>
    public static string LScene = "UI2";
    public WpRecommend2 wpRecommend2;

    /// <summary>
    /// Cause of the round's end as passed to ShowGameOver; it stays -1 until then, and a value of 1
    /// on a loss makes ShowOverWait show TIME UP instead of YOU FAIL.
    /// </summary>
    int reason = -1;

    /// <summary>
    /// Set in Start so other scripts can reach the panel without a reference; each new instance's
    /// Start replaces it.
    /// </summary>
    public static OverUI overUIScript;

    GameObject go1, go2, go3;
   
    public GameObject[] starsParent;
    /// <summary>
    /// Three star icons indexed 0 to 2. star1, star2 and star3 turn them on one at a time through
    /// delayed Invoke calls, and ClearAllStars hides all three again.
    /// </summary>
    public GameObject[] stars;

    public GameObject starBg;

    public UISlider slider;


    /// <summary>
    /// Hides the panel and publishes the instance before any round can end.
    /// </summary>
    void Start()
    {
        qOver.SetActive(false);
        overUIScript = this;
    }

    void ClearAllStars()
    {
        stars[0].SetActive(false);
        stars[1].SetActive(false);
        stars[2].SetActive(false);
    }

    /// <summary>
    /// Called by name through Invoke in ShowQOver, so its name must match the strings passed there;
    /// the same holds for star2 and star3.
    /// </summary>
    public void star1()
    {
        stars[0].SetActive(true);
    }

    public void star2()
    {
        stars[1].SetActive(true);
    }

    public void star3()
    {
        stars[2].SetActive(true);
    }

    /// <summary>
    /// Starts loading LScene but holds back activation. The operation is kept in GameR.async so
    /// OnGUI can poll its progress and CompleteSlider can later allow activation. StartCoroutine
    /// runs this up to the yield at once, so GameR.async is already set when the caller's next line
    /// runs.
    /// </summary>
    IEnumerator loadScene()
    {
        GameR.async = Application.LoadLevelAsync(OverUI.LScene);
        GameR.async.allowSceneActivation = false;
        yield return GameR.async;
    }

    void Update()
    {
    }

    public void ResponseQOverBtn()
    {
        // Presses are ignored while the menu scene loads, so no reload or second load can start on
        // top of it.
        if (GameR.gameState == GameState.PROGRESS)
        {
            return;
        }

        // Every button on the panel shares this handler, which chooses its action from the name
        // stored in BtnClick.btnname; each branch matches one name exactly.
        string BtnName = BtnClick.btnname;
        if ("RestartBtn".Equals(BtnName))
        {
            AdsManager.HideBanner();
            // Restores full health before reloading; the next-level branch sets the same value.
            PlayerRManager.player.blood = 100;
            qOver.SetActive(false);
            // ShowQOver already advanced curSelectLevel after a win, so a restart steps it back
            // one to replay the same level.
            if (GameR.gameManager.bWin)
            {
                switch (GameR.modeManager.curMode)
                {
                    case GameMode.ZombieMode:
                        ZombieQModeManager.curSelectLevel--;
                        break;
                    case GameMode.BreakBomb:
                        BreakBombModeManager.curSelectLevel--;
                        break;
                    case GameMode.HostageRescue:
                        HostageRescueModeManager.curSelectLevel--;
                        break;
                    case GameMode.SniperMode:
                        GangsterManagerS.curSelectLevel--;
                        break;
                }
            }
            // Reloads the current scene by build index, with curSelectLevel as adjusted above.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if ("MenuBtn".Equals(BtnName))
        {
            AdsManager.ShowBanner();
            // Stars are cleared first. The coroutine then sets GameR.async before ShowProgressUI
            // switches to PROGRESS, so OnGUI never polls before the load exists.
            ClearAllStars();
            StartCoroutine(loadScene());
            ShowProgressUI();
        }
        else if ("NextLevelBtn".Equals(BtnName))
        {
            AdsManager.HideBanner();
            PlayerRManager.player.blood = 100;
            qOver.SetActive(false);
            // Same reload as the restart branch, but curSelectLevel is not stepped back, so the
            // level advanced by ShowQOver after a win is the one in effect.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if ("RateBtn".Equals(BtnName))
        {
            GameManager.RateGame();
        }
        else if ("ShareBtn".Equals(BtnName))
        {
            GameManager.ShareOther();
        }
        else if ("RankBtn".Equals(BtnName))
        {
            // Map indexes 1 to 4 each pick a leaderboard key, and any other index leaves it null.
            // The score sent is the stored sniper level for the zero-based map index, so map 2
            // submits getSniperModeLevel(1).
            string leaderboardKey = null;
            switch (GameR.mapManager.curMapIndex)
            {
                case 1:
                    leaderboardKey = "YOUR_LEADERBOARD_ID_1";
                    break;
                case 2:
                    leaderboardKey = "YOUR_LEADERBOARD_ID_2";
                    break;
                case 3:
                    leaderboardKey = "YOUR_LEADERBOARD_ID_3";
                    break;
                case 4:
                    leaderboardKey = "YOUR_LEADERBOARD_ID_4";
                    break;
            }
            GameManager.submitScore(leaderboardKey, GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1));
            GameManager.ShowLeaderboardsRequested();
        }
        else if ("MoreBtn".Equals(BtnName))
        {
            // ShowMore is passed as the callback for the full-screen ad.
            AdsManager.ShowFullAds(ShowMore, true);
        }
        else if ("GetFreeCoins".Equals(BtnName))
        {
            AdsManager.ShowRewardAds(11, RewardItem.RewardX10Coins.ToString());
        }
        else if ("WpReco".Equals(BtnName))
        {
            // Acts only when the small recommendation panel holds a gun. It then hides that panel
            // and opens the full recommendation with the same gun.
            if (wpRecommend2.curGun != GUNS.NULL)
            {
                wpRecommend2.Show(false, GUNS.NULL);
                WpRecommend.wpRecommendScript.Show(true, wpRecommend2.curGun);
            }
        }
    }

    void ShowMore()
    {
        AdsManager.ShowAdsLc();
    }

    /// <summary>
    /// Opens the stats panel, shows the recommendation panel with no preset gun, and may show the
    /// rating prompt.
    /// </summary>
    public void ShowOverPanel()
    {
        qOver.SetActive(true);
        wpRecommend2.Show(true, GUNS.NULL);
        ShowRateDelay();
    }

    /// <summary>
    /// Fills the stats panel for the finished round. ShowOverWait calls it after saving level
    /// progress, so the progress checks there still see the level just played before this method
    /// advances it.
    /// </summary>
    void ShowQOver()
    {
        GameR.gameManager.AddYDCount();

        QDT.qdt.ShowResult(false, false);

        btnEnable = false;

        ClearAllStars();

        GameR.gameManager.ClearEffect();

        // Hides the loading bar, which only ShowProgressUI turns on.
        slider.gameObject.SetActive(false);

        if (GameR.gameManager.bWin)
        {
            starBg.SetActive(true);
        }
        else
        {
            GamePlayR.gameSoundResPlay.PlayLost();
            starBg.SetActive(false);
        }
        // The kill count from GangsterManagerS is added to the player's total in every mode, not
        // only sniper.
        PlayerRManager.player.addKillCount(GangsterManagerS.gCountKilled_DefaultMode);
        switch (GameR.modeManager.curMode)
        {
            case GameMode.CompetitiveMode:
            case GameMode.KnifeMode:
                // Stats come from GangsterQModeManager. Time is whole seconds since playTime,
                // truncated, so 125.9 shows 125.
                kills.text = "" + GangsterQModeManager.killedCount;
                headShots.text = "" + GangsterQModeManager.headshots;
                time.text = "" + (int)(Time.time - GangsterQModeManager.playTime);

                // The round's reward coins are shown and added to the balance, and the result goes
                // to the per-mode stats setter; these modes save no stars and show no level.
                int pcCoins1 = GameManagerR.rewardCoins;
                if (GameR.modeManager.curMode == GameMode.CompetitiveMode)
                {
                    reward.text = "" + pcCoins1;

                    PlayerRManager.player.setCTJ(GameR.gameManager.bWin,
                        GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }
                else if (GameR.modeManager.curMode == GameMode.SniperMode)
                {
                    reward.text = "" + pcCoins1;

                    PlayerRManager.player.setSTJ(GameR.gameManager.bWin,
                        GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }
                else if (GameR.modeManager.curMode == GameMode.KnifeMode)
                {
                    reward.text = "" + pcCoins1;

                    PlayerRManager.player.setKTJ(GameR.gameManager.bWin,
                        GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
                }
                levelObj.SetActive(false);
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + pcCoins1);

                if (GameR.gameManager.bWin)
                {
                    PlayerR player1 = PlayerRManager.player;
                    // Stars follow accuracy: above 0.7 gives three, above 0.5 up to 0.7 gives two,
                    // and anything else gives one. For example 8 hits of 10 is 0.8 and gives
                    // three, 6 of 10 gives two, and 5 of 10 is exactly 0.5 and gives one. Each
                    // star appears a second after the last, and ShowCBtn is invoked one second
                    // after the final star; these delays use scaled time.
                    float playScore = (float)player1.shoothited / (float)player1.shootCount;
                    if (playScore > 0.7f)
                    {
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (playScore <= 0.7f && playScore > 0.5f)
                    {
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }
                }
                else
                {
                    // A loss shows no stars.
                    Invoke("ShowCBtn", 1);
                }
                break;
            case GameMode.ZombieMode:
                kills.text = "" + ZombieQModeManager.killedCount;
                headShots.text = "" + ZombieQModeManager.headshots;
                time.text = "" + (int)(Time.time - ZombieQModeManager.playTime);
                reward.text = "" + GameManagerR.rewardCoins;
                levelObj.SetActive(true);
                PlayerR player = PlayerRManager.player;
                player.setCoins(player.coins + GameManagerR.rewardCoins);
                // The label shows the level just played, read before the increment further down.
                level.text = "L:" + ZombieQModeManager.curSelectLevel;
                if (GameR.gameManager.bWin)
                {
                    float playScore = (float)player.shoothited / (float)player.shootCount;
                    Debug.Log(player.shoothited);
                    Debug.Log(player.shootCount);
                    Debug.Log("score:" + playScore);
                    int curStarCout;
                    if (playScore > 0.7f)
                    {
                        curStarCout = 3;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (playScore <= 0.7f && playScore > 0.5f)
                    {
                        curStarCout = 2;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        curStarCout = 1;
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }

                    // Saved stars are keyed by mode, zero-based map index and level, and are
                    // overwritten only by a higher count, so replaying a three-star level for one
                    // star keeps three.
                    int preStarCount = GameR.modeManager.getStars(GameR.modeManager.curMode,
                        GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel);
                    if (curStarCout > preStarCount)
                    {
                        GameR.modeManager.setStars(GameR.modeManager.curMode,
                         GameR.mapManager.curMapIndex - 1, ZombieQModeManager.curSelectLevel, curStarCout);
                    }

                    // Moves to the next level after a win; the restart button on this panel steps
                    // it back.
                    ZombieQModeManager.curSelectLevel++;
                }
                else
                {
                    Invoke("ShowCBtn", 1);
                }
                break;
            case GameMode.EliteMode:
                kills.text = "" + EliteQModeManager.killedCount;
                headShots.text = "" + EliteQModeManager.headshots;
                time.text = "" + (int)(Time.time - EliteQModeManager.playTime);
                reward.text = "" + GameManagerR.rewardCoins;
                levelObj.SetActive(false);
                PlayerRManager.player.setCoins(PlayerRManager.player.coins + GameManagerR.rewardCoins);

                // Elite rounds record stats but earn no stars and show no level.
                PlayerRManager.player.setETJ(GameR.gameManager.bWin,
                        EliteQModeManager.killedCount, EliteQModeManager.headshots);

                Invoke("ShowCBtn", 1);
                break;
            case GameMode.SniperMode:
                kills.text = "" + GangsterManagerS.gCountKilled_DefaultMode;
                headShots.text = "" + GangsterManagerS.headshots;
                time.text = "" + (int)(Time.time - GangsterManagerS.playTime);
                reward.text = "" + GameManagerR.rewardCoins;
                levelObj.SetActive(true);
                PlayerR player4 = PlayerRManager.player;
                player4.setCoins(player4.coins + GameManagerR.rewardCoins);

                // Sniper wins advance the level here but earn no stars.
                level.text = "L" + GangsterManagerS.curSelectLevel;

                if (GameR.gameManager.bWin)
                {
                    GangsterManagerS.curSelectLevel++;
                }
                break;
            case GameMode.HostageRescue:
                kills.text = "" + HostageRescueModeManager.killedCount;
                headShots.text = "" + HostageRescueModeManager.headshots;
                time.text = "" + (int)(Time.time - HostageRescueModeManager.playTime);
                reward.text = "" + GameManagerR.rewardCoins;
                levelObj.SetActive(true);
                PlayerR player2 = PlayerRManager.player;
                player2.setCoins(player2.coins + GameManagerR.rewardCoins);
                level.text = "L" + HostageRescueModeManager.curSelectLevel;
                if (GameR.gameManager.bWin)
                {
                    float playScore = (float)player2.shoothited / (float)player2.shootCount;
                    Debug.Log(player2.shoothited);
                    Debug.Log(player2.shootCount);
                    Debug.Log("score:" + playScore);
                    int curStarCout;
                    // A win without any shots fired earns 3 stars here, which avoids the 0/0
                    // accuracy case.
                    if (playScore > 0.7f || player2.shootCount == 0)
                    {
                        curStarCout = 3;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (playScore <= 0.7f && playScore > 0.5f)
                    {
                        curStarCout = 2;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        curStarCout = 1;
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }

                    int preStarCount = GameR.modeManager.getStars(GameR.modeManager.curMode,
                        GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel);
                    if (curStarCout > preStarCount)
                    {
                        GameR.modeManager.setStars(GameR.modeManager.curMode,
                         GameR.mapManager.curMapIndex - 1, HostageRescueModeManager.curSelectLevel, curStarCout);
                    }

                    // Same star saving and level advance as zombie mode, keyed on
                    // HostageRescueModeManager.curSelectLevel.
                    HostageRescueModeManager.curSelectLevel++;
                }
                else
                {
                    Invoke("ShowCBtn", 1);
                }
                break;
            case GameMode.BreakBomb:
                kills.text = "" + BreakBombModeManager.killedCount;
                headShots.text = "" + BreakBombModeManager.headshots;
                time.text = "" + (int)(Time.time - BreakBombModeManager.playTime);
                reward.text = "" + GameManagerR.rewardCoins;
                levelObj.SetActive(true);
                PlayerR player3 = PlayerRManager.player;
                player3.setCoins(player3.coins + GameManagerR.rewardCoins);
                level.text = "L" + BreakBombModeManager.curSelectLevel;
                if (GameR.gameManager.bWin)
                {
                    float playScore = (float)player3.shoothited / (float)player3.shootCount;
                    Debug.Log(player3.shoothited);
                    Debug.Log(player3.shootCount);
                    Debug.Log("score:" + playScore);
                    int curStarCout;
                    // Break-bomb follows the same rules, including three stars when no shot was
                    // fired.
                    if (playScore > 0.7f || player3.shootCount == 0)
                    {
                        curStarCout = 3;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("star3", 3);
                        Invoke("ShowCBtn", 4);
                    }
                    else if (playScore <= 0.7f && playScore > 0.5f)
                    {
                        curStarCout = 2;
                        Invoke("star1", 1);
                        Invoke("star2", 2);
                        Invoke("ShowCBtn", 3);
                    }
                    else
                    {
                        curStarCout = 1;
                        Invoke("star1", 1);
                        Invoke("ShowCBtn", 2);
                    }

                    int preStarCount = GameR.modeManager.getStars(GameR.modeManager.curMode,
                        GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel);
                    if (curStarCout > preStarCount)
                    {
                        GameR.modeManager.setStars(GameR.modeManager.curMode,
                         GameR.mapManager.curMapIndex - 1, BreakBombModeManager.curSelectLevel, curStarCout);
                    }

                    BreakBombModeManager.curSelectLevel++;
                }
                else
                {
                    Invoke("ShowCBtn", 1);
                }
                break;
        }
        // Hides the in-game HUD once the panel is filled.
        PlayUI.playUIScript.ShowPlay(false);
    }

    void EnableBtn()
    {
        btnEnable = true;
    }

    /// <summary>
    /// Shows the rating prompt at most twice: once when rateCount is 0 and at least 3 rounds have
    /// ended, and again when rateCount is 1 and at least 6 have. AddRateCount moves rateCount on,
    /// so the same branch never matches twice. PlayCount is raised in ShowGameOver.
    /// </summary>
    void ShowRateDelay()
    {
        if (PlayerRManager.player.rateCount == 0 && GameR.gameManager.PlayCount >= 3)
        {
            PlayRateFps1.playRateScript.ShowPlayRate();
            PlayerRManager.player.AddRateCount();
        }
        else if (PlayerRManager.player.rateCount == 1 && GameR.gameManager.PlayCount >= 6)
        {
            PlayRateFps1.playRateScript.ShowPlayRate();
            PlayerRManager.player.AddRateCount();
        }
    }

    /// <summary>
    /// Marks the round as over. It counts the round, stores the reason that ShowOverWait reads,
    /// enters QGAMEOVER and hands the result popup the win flag. DefenseUI.result gets 0 for a win
    /// and 1 for a loss.
    /// </summary>
    public void ShowGameOver(int rs)
    {
        AudioManager.Instance.PlayMenu();
        GameR.gameManager.PlayCount++;
        reason = rs;
        GameR.SetGameState(GameState.QGAMEOVER);
        PlayUI.playUIScript.ShowPlay(false);
        int result;
        if (GameR.gameManager.bWin)
        {
            result = 0;
        }
        else
        {
            result = 1;   
        }
        DefenseUI.result = result;

        OverResultUI.overResultUIScript.Show(true, GameR.gameManager.bWin, reason);
    }

    public void ShowContinue()
    {
        ContinueUI.continueUIScript.ShowContinue(true);
    }

    /// <summary>
    /// Builds the final result. Level progress must be saved here before ShowQOver runs, because
    /// ShowQOver increments curSelectLevel after a win.
    /// </summary>
    public void ShowOverWait()
    {
        // A sub or main gun whose active flag is false has its tryGunWatchedAds reset to 0 and is
        // replaced by the gun stored in WpRecommend, both in the weapon manager and on the player.
        if (!GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedSubGun()).active)
        {
            GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedSubGun()).tryGunWatchedAds = 0;
            GameR.weaponManager.EquipeGun((int)WpRecommend.preSubGun);
            PlayerRManager.player.setCurSelectedGun((int)WpRecommend.preSubGun);
        }

        if (!GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedMainGun()).active)
        {
            GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedMainGun()).tryGunWatchedAds = 0;
            GameR.weaponManager.EquipeGun((int)WpRecommend.preMainGun);
            PlayerRManager.player.setCurSelectedGun((int)WpRecommend.preMainGun);
        }

        GameR.SetGameState(GameState.QGAMEOVER);

        if (GameR.gameManager.bWin)
        {
            result.text = "YOU WIN!";
            result.color = Color.green;
            switch (GameR.modeManager.curMode)
            {
                case GameMode.CompetitiveMode:
                    levelObj.SetActive(false);
                    nextLevelBtn.SetActive(false);
                    break;
                case GameMode.ZombieMode:
                    // Unlocks the next zombie level when the won level is at or beyond the stored
                    // one. A stored 3 with level 3 won becomes 4; winning level 2 again changes
                    // nothing.
                    if (ZombieQModeManager.curSelectLevel >= GameR.modeManager.zombieModeLevel)
                    {
                        GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel + 1);
                    }
                    break;
                case GameMode.SniperMode:
                    // Sniper, hostage and bomb progress is kept per zero-based map index. It rises
                    // by one from the stored value when the won level is at or beyond it, so a
                    // stored 5 with level 5 won becomes 6.
                    int preMode = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);

                    if (GangsterManagerS.curSelectLevel >= preMode)
                    {
                        GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex - 1,
                            preMode + 1);
                    }

                    levelObj.SetActive(true);
                    level.text = "L" + GangsterManagerS.curSelectLevel;
                    nextLevelBtn.SetActive(true);
                    break;
                case GameMode.HostageRescue:
                    int preMode3 = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1);
                    if (HostageRescueModeManager.curSelectLevel >= preMode3)
                    {
                        GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex - 1, preMode3 + 1);
                    }

                    levelObj.SetActive(true);
                    level.text = "L" + HostageRescueModeManager.curSelectLevel;
                    nextLevelBtn.SetActive(true);
                    break;
                case GameMode.BreakBomb:
                    int preMode2 = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex - 1);
                    if (BreakBombModeManager.curSelectLevel >= preMode2)
                    {
                        GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex - 1, preMode2 + 1);
                    }

                    levelObj.SetActive(true);
                    level.text = "L" + BreakBombModeManager.curSelectLevel;
                    nextLevelBtn.SetActive(true);
                    break;
                default:
                    levelObj.SetActive(false);
                    nextLevelBtn.SetActive(false);
                    break;
            }
        }
        else
        {
            // Reason 1 shows the timeout text; any other losing reason shows the generic failure
            // text.
            if (reason == 1)
            {
                result.text = "TIME UP";
                result.color = Color.red;
            }
            else
            {
                result.text = "YOU FAIL";
                result.color = Color.gray;
            }
            nextLevelBtn.SetActive(false);
        }

        
        // Each finished round wears down the selected armor by one damage point while its count is
        // above zero, and reaching zero damage uses up one item. For example damage 1 and count 2
        // become damage 0 and count 1.
        PropR armor = GameR.propManager.getCurSelectedArmor();
        if (armor.getCount() > 0)
        {
            armor.setDamage(armor.getDamage() - 1, false);
            if (armor.getDamage() <= 0)
            {
                armor.setCount(armor.getCount() - 1, false);
            }
            Debug.Log("armor.getDamage():" + armor.getDamage());
        }

        // Gloves wear down the same way as armor.
        PropR gloves = GameR.propManager.getCurSelectedGloves();
        if (gloves.getCount() > 0)
        {
            gloves.setDamage(gloves.getDamage() - 1, false);
            if (gloves.getDamage() <= 0)
            {
                gloves.setCount(gloves.getCount() - 1, false);
            }
            Debug.Log("gloves.getDamage():" + gloves.getDamage());
        }


       
        // Runs after the progress checks above, which read curSelectLevel before ShowQOver
        // increases it.
        ShowQOver();
        if (GameR.gameManager.bWin)
        {
            ShowOverPanel();
        }
        else
        {
            ShowOverPanel();
        }
        AdsManager.ShowBanner();
    }

    void ShowCBtn()
    {
    }

    /// <summary>
    /// While the menu scene loads, the slider mirrors GameR.async.progress. Unity holds progress at
    /// 0.9 while activation is held back, so reaching 0.9 counts as loaded: the bar is filled and
    /// CompleteSlider is scheduled 0.1 s later to let the scene activate.
    /// </summary>
    void OnGUI()
    {
        if (GameR.gameState == GameState.PROGRESS)
        {
            slider.value = GameR.async.progress;
            if (GameR.async.progress >= 0.9f || GameR.async.isDone)
            {
                Invoke("CompleteSlider", 0.1f);
                slider.value = 1;
            }
        }
    }

    public void CompleteSlider()
    {
        GameR.async.allowSceneActivation = true;
    }

    /// <summary>
    /// Entering PROGRESS starts the polling in OnGUI and makes ResponseQOverBtn ignore further
    /// presses.
    /// </summary>
    public void ShowProgressUI()
    {
        GameR.SetGameState(GameState.PROGRESS);
        slider.gameObject.SetActive(true);
    }

    /// <summary>
    /// Grants five times the round's reward coins and shows the amount, so 20 reward coins gives
    /// 100.
    /// </summary>
    public void Reward()
    {
        PlayerRManager.player.setCoins(PlayerRManager.player.coins + GameManagerR.rewardCoins * 5);
        GetMsg.getMsgScript.Show(true, Good.Coin, GameManagerR.rewardCoins * 5);
    }
}
