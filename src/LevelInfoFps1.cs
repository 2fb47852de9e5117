/*
 * Runs the level briefing panel and the scene load that follows it. ShowLevelInfo fills two task
 * labels from the current game mode's level counts. The Play button starts an async load of the
 * current map with activation held back and switches the game state to PROGRESS. While in that
 * state, OnGUI mirrors load progress on the slider and, once loading nears completion, lets the
 * scene activate through CompleteSlider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelInfoFps1 : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance set in Start, so other scripts can call ShowLevelInfo without
    /// a reference.
    /// </summary>
    public static LevelInfoFps1 levelInfoFps1;
    public GameObject levelInfo;
    public UILabel task;
    public UILabel task2;
    public UISlider slider;


    public static string LScene = "map";
    // Use this for initialization
    void Start()
    {
        LevelInfoFps1.levelInfoFps1 = this;

        levelInfo.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowLevelInfo(bool bShow)
    {
        if (bShow)
        {
            slider.gameObject.SetActive(false);
            // The game state is set to LEVELINFO before the panel appears. Modes other than
            // BreakBomb and HostageRescue leave the task labels holding their previous text.
            GameR.SetGameState(GameState.LEVELINFO);
            levelInfo.SetActive(true);
            switch (GameR.modeManager.curMode)
            {
                case GameMode.BreakBomb:
                    task.text = string.Concat("Defuse Bombs:" ,NumericalBreakBombModeManager.getNeedBreakBombCount(BreakBombModeManager.curSelectLevel));
                    task2.text = string.Concat("Kill Gangsters:",NumericalBreakBombModeManager.getGangstersCount(BreakBombModeManager.curSelectLevel));
                    break;
                case GameMode.HostageRescue:
                    task.text = string.Concat("Rescue Hostages:",NumericalHostageRescueModeManager.getNeedRescueHostageCount(HostageRescueModeManager.curSelectLevel));
                    task2.text = string.Concat("Kill Gangsters:",NumericalHostageRescueModeManager.getGangstersCount(HostageRescueModeManager.curSelectLevel));
                    break;
            }
        }
        else
        {
            levelInfo.SetActive(false);
        }
    }

    IEnumerator loadScene()
    {
        // The scene name is "map" plus the current map index, so index 2 loads "map2".
        LScene = "map" + GameR.mapManager.curMapIndex;
        Debug.Log(LScene);
        GameR.async = SceneManager.LoadSceneAsync(LScene);
        // With activation disabled, Unity stops reporting progress at 0.9 and waits, which is why
        // OnGUI also treats 0.9 as finished.
        GameR.async.allowSceneActivation = false;
        yield return GameR.async;
    }

   
    public void OnClick()
    {
        // Clicks are ignored while a load is in progress, so Play cannot start a second load.
        if (GameR.gameState == GameState.PROGRESS)
            return;
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            case "PlayBtn":
                GameR.SetSensitivityValue(GameR.sensitivityValue);
                GameR.SetSmoothSpeed(GameR.smoothSpeed);
                // The coroutine runs up to its yield at once, so GameR.async is assigned before
                // ShowProgressUI switches to PROGRESS and OnGUI starts reading it.
                StartCoroutine(loadScene());
                ShowProgressUI();
                break;
            case "CloseBtn":
                ShowLevelInfo(false);
                LevelS.levelScript.ShowLevelS(true);
                break;
            default:
                break;
        }
        GameSoundResR.gameSoundRes.ButtonClick();
    }
    void OnGUI()
    {
        if(GameR.gameState==GameState.PROGRESS)
        {
           
            slider.value = GameR.async.progress;
            if (GameR.async.progress >= 0.9f||GameR.async.isDone)
            {
                // The 0.1 second delay lets the slider draw at full before the new scene is
                // activated.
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
    /// 显示Loading界面
    /// </summary>
    public void ShowProgressUI()
    {
        GameR.SetGameState(GameState.PROGRESS);
        slider.gameObject.SetActive(true);

    }

}
