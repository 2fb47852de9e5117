/*
 * Runs the in-game pause menu. If more than 10 seconds have passed since it last did so,
 * ShowQPause goes through GameManager.GamePause first; ShowPauseDelay then freezes time and loads
 * the sensitivity and smooth-speed sliders from GameR. The slider callbacks write the values back
 * to GameR, and Resume applies them and unfreezes time. Exit loads the menu scene in the
 * background and polls GameR.async in OnGUI until it allows activation.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using System;
using ControlFreak2;
using GATracking;

public class PauseUI : MonoBehaviour
{
    public GameObject qPause;
    GameState preState;
    public UISlider sensitivity;
    public UISlider smoothSpeedSlider;
    public UILabel sensitivityValue;
    public UILabel smoothSpeedLabel;

    public TweenScale ts;

    public WpRecommend2 wpRecommend2;
    public static PauseUI pauseUIScript;

    public GameObject pauseUi;
    public GameObject pauseObj;

    void Start()
    {
        pauseUIScript = this;
        qPause.SetActive(false);
    }

    void Update()
    {
    }

    public UISlider slider;

    /// <summary>
    /// Static, so the 10-second spacing holds across scene reloads. Starting at -10000 makes the
    /// first pause always take the GamePause path.
    /// </summary>
    static float preShowAdTime = -10000;
    void ShowPauseDelay()
    {
        AdsManager.ShowBanner();
        ts.ResetToBeginning();
        ts.PlayForward();
        wpRecommend2.Show(true, GUNS.NULL);
        preState = GameR.gameState;
        GameR.SetGameState(GameState.PAUSE);
        // Slider position is value * 0.5 - 0.01, the inverse of SensitivityChange: sensitivity 1.0
        // sits at 0.49, and slider positions 0 to 1 cover 0.02 to 2.02.
        sensitivity.value = GameR.sensitivityValue*0.5f - 0.01f;
        sensitivityValue.text = "" + GameR.sensitivityValue;
        smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.01f;
        smoothSpeedLabel.text = "" + GameR.smoothSpeed;

        qPause.SetActive(true);
        pauseUi.SetActive(false);
        pauseObj.SetActive(true);
        slider.gameObject.SetActive(false);

        // A time scale of 0 also halts Invoke timers until Resume or Exit set it back to 1.
        Time.timeScale = 0;
    }

    public void ShowQPause()
    {
        AudioManager.Instance.PlayMenu();
        // Meanwhile pauseUi is shown, and GamePause is called one second later with ShowPauseDelay
        // as its callback; timeScale is still 1 here, so the Invoke fires.
        if (Time.time - preShowAdTime > 10)
        {
            qPause.SetActive(true);
            pauseUi.SetActive(true);
            pauseObj.SetActive(false);
            preShowAdTime = Time.time;
            Invoke("ShowGamePauseAdDelay", 1);
        }
        else
        {
            ShowPauseDelay();
        }
       
    }

    void ShowGamePauseAdDelay()
    {
        GameManager.GamePause(ShowPauseDelay);
    }

    public void SensitivityChange()
    {
        // Inverse of the mapping in ShowPauseDelay: slider 0.49 gives (0.49 + 0.01) * 2 = 1.0.
        GameR.sensitivityValue = (sensitivity.value + 0.01f) * 2;
        sensitivityValue.text = "" + GameR.sensitivityValue.ToString("0.00"); ;
    }
    
    public void SmoothSpeedChange()
    {
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.01f) * 2;
        smoothSpeedLabel.text = "" + GameR.smoothSpeed.ToString("0.00"); ;
    }

    void MoreGames()
    {
        AdsManager.ShowAdsLc();    
    }

    public void PauseBtnResponse()
    {
        if (GameR.gameState == GameState.PROGRESS)
        {
            return;
        }

        string BtnName = BtnClick.btnname;
        if ("Resume".Equals(BtnName))
        {
            AdsManager.HideBanner();
            Time.timeScale = 1;
            qPause.SetActive(false);
            // Passes the already stored values to the GameR setters so they take effect on resume.
            GameR.SetSensitivityValue(GameR.sensitivityValue);
            GameR.SetSmoothSpeed(GameR.smoothSpeed);
            PlayUI.playUIScript.ShowPlay(true);
        }
        else if ("Exit".Equals(BtnName))
        {
            // Records that the return to the menu came from the pause screen. timeScale goes back
            // to 1 so the CompleteSlider Invoke scheduled in OnGUI can fire.
            GameR.playBackMenuFrom = GameState.PAUSE;
            AdsManager.ShowBanner();
            StartCoroutine(loadScene());
            ShowProgressUI();
            Time.timeScale = 1;
            GameR.gameManager.AddYDCount();
        }
        else if ("More".Equals(BtnName))
        {
            AdsManager.ShowFullAds(MoreGames, true);
        }
        else if ("GetFreeCoins".Equals(BtnName))
        {
            AdsManager.ShowRewardAds(11, RewardItem.RewardX10Coins.ToString());
        }
        else if ("WpReco".Equals(BtnName))
        {
            if (wpRecommend2.curGun != GUNS.NULL)
            {
                wpRecommend2.Show(false, GUNS.NULL);
                WpRecommend.wpRecommendScript.Show(true, wpRecommend2.curGun);
            }
        }
        else if ("Game1".Equals(BtnName))
        {
            GameManager.OpenDownload("com.example.shooting.game");
        }
    }

    public static string LScene = "UI2";

    IEnumerator loadScene()
    {
        GameR.async = Application.LoadLevelAsync(PauseUI.LScene);
        GameR.async.allowSceneActivation = false;
        yield return GameR.async;
    }

    /// <summary>
    /// Same load polling as in OverUI: 0.9 progress means loaded but held back, so activation is
    /// allowed 0.1 s later.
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

    public void ShowProgressUI()
    {
        GameR.SetGameState(GameState.PROGRESS);
        slider.gameObject.SetActive(true);
    }
}
