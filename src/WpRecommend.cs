/*
 * Runs the weapon recommendation popup. Awake builds the panel from a prefab. Show opens it for a
 * gun that is not yet owned, or for the bomb, and the button handler and the Reward, TryGun and
 * Pay methods unlock, trial-equip or equip that gun before closing. Opening saves the current
 * GameR.gameState and switches it to WPRECOMMEND; closing restores it and, when it came from PAUSE
 * or QGAMEOVER, reopens that screen's WpRecommend2 preview. The unlock paths call ResetGun on that
 * preview before Show(false), so the reopened preview picks a gun that is still locked.
 */
using PreviewLabs;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class WpRecommend : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance, assigned in Start, so callers that run before this
    /// component's Start see null.
    /// </summary>
    public static WpRecommend wpRecommendScript;
    public GameObject wpRecommendObj;
    /// <summary>
    /// Game state captured when the popup opens; Show(false) restores it, and the unlock paths
    /// check it to decide whether to refresh the PAUSE or QGAMEOVER preview.
    /// </summary>
    GameState preGameState;
    /// <summary>
    /// Gun currently displayed; set by Show and changed by the Gun1..Gun12 buttons, and every
    /// button, ad and pay action acts on it.
    /// </summary>
    GUNS curGun;
    /// <summary>
    /// Owned main gun that was selected before TryGun equipped a trial gun; NULL until then. Being
    /// static, it is shared by all instances and outlives this one.
    /// </summary>
    public static GUNS preMainGun = GUNS.NULL;
    public static GUNS preSubGun = GUNS.NULL;
    /// <summary>
    /// The gun the popup was opened with; unlike curGun, the Gun buttons do not change it.
    /// </summary>
    GUNS recoGun;
    /// <summary>
    /// Stat and name labels found in Start and filled by UpdateData.
    /// </summary>
    UILabel force, frate, reload, capacity, wpName;

    bool rewardBombGeted;
    const string RewardBombGetedStr = "RewardBombGetedStr";
    /// <summary>
    /// The setter writes through to PreviewLabs.PlayerPrefs and flushes at once, so the flag is
    /// persisted as soon as it is set; Start reads it back with false as the default.
    /// </summary>
    public bool RewardBombGeted { set {
            rewardBombGeted = value;
            PreviewLabs.PlayerPrefs.SetBool(RewardBombGetedStr, value);
            PreviewLabs.PlayerPrefs.Flush();
        } get {
            return rewardBombGeted;
        } }

    Transform bg1;
    /// <summary>
    /// Scratch list reused by ShowRandowGun and cleared on each call.
    /// </summary>
    ArrayList al = new ArrayList();
    UITweener ts;

	// Use this for initialization
	void Awake ()
    {
        // Builds the popup from the prefab under Resources and parents it to the shared panel;
        // this has to happen in Awake because Start looks up the prefab's children.
        wpRecommendObj = Instantiate(Resources.Load("UIPrefs/WpRecommend")) as GameObject;
        wpRecommendObj.transform.parent = PanelAll.GetPanelAll();
        wpRecommendObj.transform.localPosition = Vector3.zero;
    }

    void Start ()
    {
        ts = wpRecommendObj.GetComponent<UITweener>();
        bg1 = wpRecommendObj.transform.Find("Bg1");
        // Loads the persisted bomb flag into the backing field directly, bypassing the setter so
        // no write or flush happens.
        rewardBombGeted = PreviewLabs.PlayerPrefs.GetBool(RewardBombGetedStr, false);
        wpRecommendScript = this;
        // The panel starts hidden until Show(true).
        wpRecommendObj.SetActive(false);
        force = wpRecommendObj.transform.Find("front/Property/line1/value").GetComponent<UILabel>();
        frate = wpRecommendObj.transform.Find("front/Property/line2/value").GetComponent<UILabel>();
        reload = wpRecommendObj.transform.Find("front/Property/line3/value").GetComponent<UILabel>();
        capacity = wpRecommendObj.transform.Find("front/Property/line4/value").GetComponent<UILabel>();
        wpName = wpRecommendObj.transform.Find("front/GunName").GetComponent<UILabel>();
    }

    static Dictionary<string, int> oa;
    /// <summary>
    /// Opens or closes the popup. When opening, a gun that has no weapon entry or is already owned
    /// is swapped for a random locked one; the bomb is exempt and may be shown even when owned.
    /// </summary>
    public void Show(bool bShow, GUNS gun = GUNS.NULL)
    {
        if (bShow)
        {
            WeaponR weapon = GameR.weaponManager.GetWeapon((int)gun);
            // Redirect case: ShowRandowGun returns only indices whose weapon is inactive, so the
            // recursive call passes this check and recursion stops after one level; when no locked
            // gun is left, nothing opens.
            if (weapon == null || (weapon.active == true && gun != GUNS.BOMB))
            {
                Debug.Log("wp:"+ weapon);
                Debug.Log("gun:" + gun);
                int ret = ShowRandowGun();
                if (ret != -1)
                {
                    Debug.Log("ret:" + ret);
                    Show(true, (GUNS)ret);
                }

                return;
            }

            // Restarts the open tween from its first frame so that every opening animates the same
            // way.
            ts.ResetToBeginning();
            ts.PlayForward();

            AdsManager.HideBanner();
            AudioManager.Instance.PlayWeapons();

            // The state is saved before gameState becomes WPRECOMMEND, and ShowWeapon runs while
            // the old state is still set. That is what lets it turn on the background on this
            // first display.
            preGameState = GameR.gameState;
            curGun = gun;
            recoGun = gun;
            // ShowWeapon sets the Buy button by gun, then UpdateData sets it again by ownership,
            // so this order decides the final buttons.
            ShowWeapon(bShow);
            UpdateData();
            GameR.gameState = GameState.WPRECOMMEND;
        }
        else
        {
            // Closing over play or a guide state goes back to the play UI with no banner. Any other state
            // gets the banner and menu music back.
            if (preGameState == GameState.GUIDEBREAK || preGameState == GameState.GUIDEPLAY || preGameState == GameState.GAMEPLAY)
            {
                PlayUI.playUIScript.ShowPlay(true);
                AdsManager.HideBanner();
            }
            else
                AdsManager.ShowBanner();
            if (preGameState != GameState.GUIDEBREAK && preGameState != GameState.GUIDEPLAY && preGameState != GameState.GAMEPLAY)
                AudioManager.Instance.PlayMenu();
            // Reopens the PAUSE or QGAMEOVER preview with its stored gun; WpRecommend2.Show swaps
            // it for another locked gun if that one has since been unlocked.
            if (preGameState == GameState.PAUSE)
                PauseUI.pauseUIScript.wpRecommend2.Show(true, PauseUI.pauseUIScript.wpRecommend2.curGun);
            if (preGameState == GameState.QGAMEOVER)
                OverUI.overUIScript.wpRecommend2.Show(true, OverUI.overUIScript.wpRecommend2.curGun);
            AudioManager.Instance.StopWeapons();
            // Hides the current gun's picture while gameState is still WPRECOMMEND, so ShowWeapon
            // does not touch the background here.
            ShowWeapon(false);
            GameR.gameState = preGameState;
        }

        // Panel visibility is set last, after both branches; the redirect path returns earlier and
        // leaves it to the recursive call.
        wpRecommendObj.SetActive(bShow);
    }

    /// <summary>
    /// Picks a random locked gun from weapon indices 0 to 11 and returns its index, or -1 when all
    /// of them are owned. Random.Range with int arguments excludes the upper bound, so every entry
    /// in al can be chosen. Example: if only 2, 5 and 9 are locked, al holds three entries and one
    /// of those indices comes back.
    /// </summary>
    public int ShowRandowGun()
    {
        al.Clear();
        for(int i = 0; i < 12; i++)
        {
            if (GameR.weaponManager.GetWeapon(i).active == false)
                al.Add(i);
        }

        int ret = -1;
        if (al.Count > 0) ret = (int)al[Random.Range(0, al.Count)];
        return ret;
    }

    /// <summary>
    /// Shows or hides the picture for curGun and sets the Buy, Get and BuyCoin buttons for it; the
    /// buttons are set the same way whether bShow is true or false. The background is turned on
    /// only while the state is not yet WPRECOMMEND, that is on the opening call from Show and not
    /// on Gun button switches.
    /// </summary>
    void ShowWeapon(bool bShow)
    {
        // Close is turned back on first because only the bomb case hides it, which leaves Get as
        // the one way out of the bomb offer.
        wpRecommendObj.transform.Find("front/Close").gameObject.SetActive(true);
        switch (curGun)
        {
            case GUNS.M16:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(3);
                wpRecommendObj.transform.Find("front/M16").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.AWP:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(1);
                wpRecommendObj.transform.Find("front/AWP").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.AK47:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(3);
                wpRecommendObj.transform.Find("front/AK47").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.SL8G:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(3);
                wpRecommendObj.transform.Find("front/SL8G").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.AS50:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/AS50").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.M400:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(2);
                wpRecommendObj.transform.Find("front/M400").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.WA2000:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/WA2000").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.deagle:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(2);
                wpRecommendObj.transform.Find("front/Deagle").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.P90:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/P90").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.M249:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/M249").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.MG3:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/" + GUNS.MG3).gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            case GUNS.Gatling:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(Random.Range(1, 4));
                wpRecommendObj.transform.Find("front/" + GUNS.Gatling).gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                break;
            // The bomb is claimed with Get rather than bought, so this case hides Buy and shows
            // Get.
            case GUNS.BOMB:
                if (GameR.gameState != GameState.WPRECOMMEND)
                    ShowBg(1);
                wpRecommendObj.transform.Find("front/Bomb").gameObject.SetActive(bShow);
                wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/Get").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/BuyCoin").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/Close").gameObject.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// Turns on the Bg1 background found in Start; nothing in this class turns it off again.
    /// </summary>
    void ShowBg(int i)
    {
        bg1.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the buttons and stat labels for curGun from its WeaponR entry. An owned gun shows
    /// Equiped when it is already equipped, otherwise Mask and Equipe. A locked gun shows Mask,
    /// TryGun and Buy, with the ad texts and a price. This runs after ShowWeapon, so its Buy
    /// setting is the one that stays.
    /// </summary>
    void UpdateData()
    {
        WeaponR cur = GameR.weaponManager.GetWeapon((int)curGun);
        if (cur.active)
        {
            wpRecommendObj.transform.Find("front/TryGun").gameObject.SetActive(false);
            wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(false);
            if (GameR.weaponManager.CheckCurGunEquiped((int)curGun))
            {
                wpRecommendObj.transform.Find("front/Equipe").gameObject.SetActive(false);
                wpRecommendObj.transform.Find("front/Equiped").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Mask").gameObject.SetActive(false);
            }
            else
            {
                wpRecommendObj.transform.Find("front/Mask").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Equipe").gameObject.SetActive(true);
                wpRecommendObj.transform.Find("front/Equiped").gameObject.SetActive(false);
            }
        }
        else
        {
            wpRecommendObj.transform.Find("front/Equiped").gameObject.SetActive(false);
            wpRecommendObj.transform.Find("front/Mask").gameObject.SetActive(true);
            wpRecommendObj.transform.Find("front/TryGun").gameObject.SetActive(true);
            wpRecommendObj.transform.Find("front/Buy").gameObject.SetActive(true);
            wpRecommendObj.transform.Find("front/Equipe").gameObject.SetActive(false);
            wpRecommendObj.transform.Find("front/TryGun/WatchCount").GetComponent<UILabel>().text =
                string.Format(StringLc.PlayGunOnce,"" + curGun);
            wpRecommendObj.transform.Find("front/TryGun/WatchedCount").GetComponent<UILabel>().text =
                string.Format(StringLc.WatchVideo, "" + 1);

            // A coin price of 0 marks a gun sold for money: the label shows payPrice, and the Buy
            // button then goes to GameManager.OpenPay instead of Shop.Buy.
            if (cur.price == 0)
            {
                wpRecommendObj.transform.Find("front/Buy/Price").GetComponent<UILabel>().text =
                    string.Format(StringLc.NowPrice, cur.payPrice);
            }
            else
            {
                wpRecommendObj.transform.Find("front/Buy/Price").GetComponent<UILabel>().text =
                    string.Format(StringLc.Coins, cur.price);
            }

        }
        // Snipers show Max instead of a number for attack power.
        if (cur.bSniper)
            force.text = "Max";
        else
            force.text = "" + cur.attackPower;
        frate.text = "" + cur.FRATES;
        reload.text = "" + cur.RELOAD;
        capacity.text = "" + cur.bulletsPerClip;
        wpName.text = cur.name;
    }

    /// <summary>
    /// Dispatches on the name that the clicked button stored in BtnClick.btnname. Watch and TryGun
    /// only request a reward ad tagged with the gun name; nothing is unlocked in those cases.
    /// </summary>
    public void WpRecommendBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "Close":
                Show(false);
                break;
            case "Watch":
                AdsManager.ShowRewardAds(6, "" + curGun);
                break;
            case "TryGun":
                AdsManager.ShowRewardAds(12, "" + curGun);
                break;
            case "Buy":
                WeaponR weapon = GameR.weaponManager.GetWeapon((int)curGun);
                // Zero coin price hands off to the payment flow with the lower-cased enum name;
                // for example, GUNS.AK47 becomes "ak47".
                if (weapon.price == 0)
                    GameManager.OpenPay(("" + curGun).ToLower());
                else
                {
                    // A result above 0 counts as a completed purchase; otherwise the popup stays
                    // open and nothing changes.
                    int ret = Shop.Buy(1, weapon.price);
                    if (ret > 0)
                    {
                        // Unlocked before ResetGun so the PAUSE or QGAMEOVER preview picks a
                        // different locked gun, and before Show(false) so that preview reopens
                        // with the new pick.
                        weapon.setActive();
                        if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU) //菜单界面
                        {
                            GameR.weaponManager.EquipeGun((int)curGun);
                        }
                        else
                        {
                            // Outside the menu scene, the new gun is switched in through the play
                            // UI instead of being equipped in the weapon manager.
                            PlayUI.playUIScript.SwitchWp(curGun);
                            PlayUI.playUIScript.SetRecoWp();
                            if (preGameState == GameState.PAUSE)
                                PauseUI.pauseUIScript.wpRecommend2.ResetGun();
                            if (preGameState == GameState.QGAMEOVER)
                                OverUI.overUIScript.wpRecommend2.ResetGun();
                        }

                        Show(false);
                        GetMsg.getMsgScript.Show(true, (Good)curGun);
                    }
                }
                break;
            case "Get":
                switch (curGun)
                {
                    case GUNS.BOMB:
                        // Closes first, so gameState is restored before the guide and message
                        // panels open.
                        Show(false);
                        WeaponR weaponBomb = GameR.weaponManager.GetWeapon((int)GUNS.BOMB);
                        // Adds 3 bomb clips to the current count, so 2 clips become 5, and
                        // persists the claimed flag.
                        weaponBomb.setClips(weaponBomb.getClips() + 3);
                        RewardBombGeted = true;
                        if (SceneManager.GetActiveScene().buildIndex != (int)SCENENAME.MENU)
                            GuidePlay.guidePlayScript.Show(true, 1, GUIDEINDEX.GenageBtn);
                        GetMsg.getMsgScript.Show(true,Good.BOMB,3);
                        break;
                }
                break;
            case "Equipe":
                // In the menu the popup stays open and UpdateData turns Equipe into Equiped; in a
                // level the gun is switched in and the popup closes.
                if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU) //菜单界面
                {
                    GameR.weaponManager.EquipeGun((int)curGun);
                    UpdateData();
                }
                else
                {
                    PlayUI.playUIScript.SwitchWp(curGun);
                    PlayUI.playUIScript.SetRecoWp();
                    Show(false);
                }    
                break;
            case "Gun1":
            case "Gun2":
            case "Gun3":
            case "Gun4":
            case "Gun5":
            case "Gun6":
            case "Gun7":
            case "Gun8":
            case "Gun9":
            case "Gun10":
            case "Gun11":
            case "Gun12":
                ShowWeapon(false);
                // Button names Gun1..Gun12 map to GUNS values 0..11; for example, Gun3 gives index
                // 3 and curGun (GUNS)2. The old picture is hidden before curGun changes, so only
                // one gun image stays on.
                int index = int.Parse(BtnClick.btnname.Replace("Gun", string.Empty));
                curGun = (GUNS)(index - 1);
                ShowWeapon(true);
                UpdateData();
                break;
        }
    }

    /// <summary>
    /// Counts one watched trial ad, then equips curGun for a trial without calling setActive.
    /// Before switching, the owned main or sub gun being replaced is kept in preMainGun or
    /// preSubGun; a current selection that is not owned is not recorded.
    /// </summary>
    public void TryGun()
    {
        WeaponR weapon = GameR.weaponManager.GetWeapon((int)curGun);
        weapon.tryGunWatchedAds++;
        if (GameR.weaponManager.CheckBMainGun((int)curGun)) //主动
        {
            if (GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedMainGun()).active)
                preMainGun = (GUNS)GameR.weaponManager.getCurSelectedMainGun();
        }
        else
        {
            if (GameR.weaponManager.GetWeapon(GameR.weaponManager.getCurSelectedSubGun()).active)
                preSubGun = (GUNS)GameR.weaponManager.getCurSelectedSubGun();
        }
        
        // Same split as the unlock paths: the menu equips the gun and selects it on the player,
        // while a level switches it in the play UI and refreshes the PAUSE or QGAMEOVER preview.
        if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU) //菜单界面
        {
            GameR.weaponManager.EquipeGun((int)curGun);
            PlayerRManager.player.setCurSelectedGun((int)curGun);
        }
        else
        {
            PlayUI.playUIScript.SwitchWp(curGun);
            PlayUI.playUIScript.SetRecoWp();
            if (preGameState == GameState.PAUSE)
                PauseUI.pauseUIScript.wpRecommend2.ResetGun();
            if (preGameState == GameState.QGAMEOVER)
                OverUI.overUIScript.wpRecommend2.ResetGun();
        }
        Show(false);
        GetMsg.getMsgScript.Show(true, (Good)curGun);
    }

    /// <summary>
    /// Counts one watched ad toward unlocking curGun. Example: with watchAds at 3, the first two
    /// calls only refresh the panel so the count updates, and the third unlocks and equips the gun
    /// and closes the popup.
    /// </summary>
    public void Reward()
    {
        WeaponR weapon = GameR.weaponManager.GetWeapon((int)curGun);
        weapon.WatchedAds++;
        if (weapon.WatchedAds >= weapon.watchAds)
        {
            weapon.setActive();
            if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU) //菜单界面
            {
                GameR.weaponManager.EquipeGun((int)curGun);
                PlayerRManager.player.setCurSelectedGun((int)curGun);
            }
            else
            {
                PlayUI.playUIScript.SwitchWp(curGun);
                PlayUI.playUIScript.SetRecoWp();
                if (preGameState == GameState.PAUSE)
                    PauseUI.pauseUIScript.wpRecommend2.ResetGun();
                if (preGameState == GameState.QGAMEOVER)
                    OverUI.overUIScript.wpRecommend2.ResetGun();
            }
            Show(false);
            GetMsg.getMsgScript.Show(true, (Good)curGun);
        }
        else
        {
            UpdateData();
        }
    }

    /// <summary>
    /// Unlocks curGun with no price check or ad counter, then equips it the same way Reward does
    /// and closes the popup.
    /// </summary>
    public void Pay()
    {
        WeaponR weapon = GameR.weaponManager.GetWeapon((int)curGun);
        weapon.setActive();
        if (SceneManager.GetActiveScene().buildIndex == (int)SCENENAME.MENU) //菜单界面
        {
            GameR.weaponManager.EquipeGun((int)curGun);
            PlayerRManager.player.setCurSelectedGun((int)curGun);
        }
        else
        {
            PlayUI.playUIScript.SwitchWp(curGun);
            PlayUI.playUIScript.SetRecoWp();
            if (preGameState == GameState.PAUSE)
                PauseUI.pauseUIScript.wpRecommend2.ResetGun();
            if (preGameState == GameState.QGAMEOVER)
                OverUI.overUIScript.wpRecommend2.ResetGun();
        }
        Show(false);
        GetMsg.getMsgScript.Show(true, (Good)curGun);
    }
}
