using UnityEngine;

/// <summary>
/// The main menu. Play opens the store on its map tab and, on the first run, starts the store
/// guide; Exit quits.
/// </summary>
public class Menu : MonoBehaviour
{
    public static Menu menuScript;
    public GameObject menuObj;

    void Awake()
    {
        menuScript = this;
    }

    void Start()
    {
        ShowMenu(true);
    }

    public void ShowMenu(bool bShow)
    {
        if (bShow)
            GameR.SetGameState(GameState.MENU);
        menuObj.SetActive(bShow);
    }

    public void MenuBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "Play":
                ShowMenu(false);
                Store.storeScript.ShowStore(true, GameState.MAP);
                if (!GuideMenu.guideMenuScript.GuidedMenu)
                    GuideMenu.guideMenuScript.Show(true, 1);
                break;
            case "Exit":
                Application.Quit();
                break;
        }
    }
}
