/*
 * Runs the level-select screen for the current map. Levels are shown in pages of twelve button
 * slots, each marked unlocked, locked or selected from the map's unlock count. LevelBtnResponse
 * routes button names to paging, selection, Back, Play or the store. Play passes the chosen level
 * to GangsterManagerS and opens the loading screen for the map's scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class LevelS : MonoBehaviour
{
    /// <summary>
    /// Level highlighted by ShowLevel and handed to GangsterManagerS on Play. It starts at -1 and
    /// is first set when ShowLevel runs.
    /// </summary>
    public static int curSelectLevel = -1;
    public static string LScene = "map";
    public static LevelS levelScript;
    public GameObject levelObj;
    /// <summary>
    /// Game state saved on opening, so Back can return the store to the state it was in.
    /// </summary>
    public GameState preState;
    public UISprite map;
    public GameObject loading;
    public UILabel mapName;
    public Transform level;
    private int curPage = 0;
    private int levelCount = 12;
    private int selectedLevel = 1;
    // Use this for initialization
    void Start()
    {
        LevelS.levelScript = this;
        ShowLevelS(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ShowLevelS(bool bShow)
    {
        if (bShow)
        {
            this.loading.SetActive(false);
            Store.storeScript.ShowWeapon(false, true);
            Store.storeScript.ShowMap(false);
            Store.storeScript.ShowShop(false);
            Store.storeScript.ShowDefense(false);
            Store.storeScript.ShowSet(false);
            this.preState = GameR.gameState;
            GameR.SetGameState(GameState.LEVEL);
            // The map list is looked up with the current map index minus one, while the sprite
            // name below uses the index as it is.
            this.mapName.text = string.Empty + GameR.mapManager.GetMapByIndex(GameR.mapManager.curMapIndex - 1).name;

            // Reopening always returns to the first page and highlights the highest unlocked
            // level.
            curPage = 0;
            this.map.spriteName = "map" + GameR.mapManager.curMapIndex;
            this.ShowLevel(false);
            this.levelObj.SetActive(true);
        }
        else
        {
            this.levelObj.SetActive(false);
        }
    }
    /// <summary>
    /// 商店按钮响应事件
    /// </summary>
    /// <param name="btnname"></param>
    public void LevelBtnResponse(string btnname)
    {
        if ("Pre".Equals(btnname))
        {
            if (curPage <= 0)
            {
                return;
            }
            curPage--;
            this.ShowLevel(false);
        }
        else if ("Next".Equals(btnname))
        {
            curPage++;
            this.ShowLevel(false);
        }
        else if (btnname.StartsWith("Level"))
        {
            // The slot number comes from BtnClick.btnname and is offset by the page. On page 1,
            // "Level3" gives 3 + 12 = 15.
            int currentLevel = int.Parse(BtnClick.btnname.Replace("Level", string.Empty)) + levelCount * curPage;
            int unlockLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
           
            Debug.Log("selectedLevel:" + currentLevel);
            // Locked levels are ignored, so the selection never goes past the unlock count.
            if (currentLevel <= unlockLevel)
            {
                Debug.Log("selectedLevel:" + this.selectedLevel);
                this.selectedLevel = currentLevel;
                this.ShowLevel(true);
            }
        }
        else if ("Back".Equals(btnname))
        {
            this.ShowLevelS(false);
            Store.storeScript.ShowStore(true, this.preState);
        }
        else if ("Play".Equals(btnname))
        {
            GangsterManagerS.curSelectLevel = curSelectLevel;
           
            this.ShowLoading();

        }
        else
        {
            // Any other button name is passed to the store. This screen closes only if the store
            // reports it handled the button.
            if (Store.storeScript.StoreBtnResponse(null))
            {
                this.ShowLevelS(false);
            }
        }
    }
    private void ShowLoading()
    {
        GameR.nextSceneName = "map"+GameR.mapManager.curMapIndex;
        LoadingToPlay.loadingToPlay.Show(true);
    }

    private void ShowLevel(bool bSelectedLevel)
    {
        for (int i = 0; i < levelCount; i++)
        {
            // Slot i on page p shows level p*12+i+1. With p = 0 and unlock count 5, slots 1–5 get
            // "box5", the rest get "6", and level 5 is then overridden with "box6".
            int showCurLevel = curPage * levelCount + i + 1;
            UILabel l = level.Find("Level" + (i + 1)).Find("Label").GetComponent<UILabel>();
            l.text = string.Empty + showCurLevel;
            UISprite s = level.Find("Level" + (i + 1)).GetComponent<UISprite>();

           int unlockLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);


            if (unlockLevel >= showCurLevel)
            {
                s.spriteName = "box5";
            }
            else
            {
                s.spriteName = "6";
            }
           
            if (!bSelectedLevel)
            {
                // Without an explicit choice, the highlight defaults to the highest unlocked
                // level.
                curSelectLevel = unlockLevel;
               

            }
            else
            {
                curSelectLevel = this.selectedLevel;
            }
            if (curSelectLevel == showCurLevel)
            {
                s.spriteName = "box6";
            }
        }
    }

    IEnumerator loadScene()
    {
        LScene = "map"+GameR.mapManager.curMapIndex;
        
        GameR.async = SceneManager.LoadSceneAsync(LScene);

        // Activation is held back, so the loaded scene does not replace the current one until
        // allowSceneActivation is set to true.
        GameR.async.allowSceneActivation = false;

        yield return GameR.async;
    }
}
