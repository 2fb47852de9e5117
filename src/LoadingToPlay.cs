/*
 * Shows a loading bar while GameR.nextSceneName loads. Show(true) starts an async load with scene
 * activation held back and sets the PROGRESS state. OnGUI then copies the load's progress to the
 * slider. Once progress reaches 0.9, where Unity pauses a held-back load, OnGUI fills the bar, and
 * CompleteSlider lets the scene activate 0.1 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>Loads GameR.nextSceneName behind a progress bar, as PauseUI does.</summary>
public class LoadingToPlay : MonoBehaviour
{
    public static LoadingToPlay loadingToPlay;
    public GameObject loadingObj;
    public UISlider slider;

    void Awake()
    {
        loadingToPlay = this;
    }

    void Start()
    {
        loadingObj.SetActive(false);
    }

    public void Show(bool bShow)
    {
        loadingObj.SetActive(bShow);
        if (bShow)
        {
            StartCoroutine(loadScene());
            // This is set after StartCoroutine, which runs loadScene at once up to its yield, so
            // GameR.async already exists when OnGUI sees PROGRESS.
            GameR.SetGameState(GameState.PROGRESS);
        }
    }

    IEnumerator loadScene()
    {
        GameR.async = SceneManager.LoadSceneAsync(GameR.nextSceneName);
        GameR.async.allowSceneActivation = false;
        yield return GameR.async;
    }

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
}
