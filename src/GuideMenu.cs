/*
 * Runs the store tutorial in the menu. Each step is a child "guideN" of the overlay, and some
 * steps have a sub-highlight chosen by index. The click handler hides the current step and
 * forwards the same button name to the store or level screen so the real action happens. It then
 * shows the next step, in the order Defense, BuyM, Upgrade, Weapon, LW8, BuyClipsButton, TabMap,
 * Map1, Play. Finishing sets a flag that is written to PreviewLabs.PlayerPrefs and flushed at
 * once; Awake reads it back with a default of false.
 */
using UnityEngine;

public class GuideMenu : MonoBehaviour
{
    public static GuideMenu guideMenuScript;
    public GameObject guideMenuObj;

    private GameState preGameState;
    private int curGuide;

    private bool guidedMenu;
    public const string GuidedMenuStr = "GuidedMenuStr";
    public bool GuidedMenu
    {
        get { return guidedMenu; }
        set
        {
            guidedMenu = value;
            PreviewLabs.PlayerPrefs.SetBool(GuidedMenuStr, value);
			PreviewLabs.PlayerPrefs.Flush();
        }
    }

    void Awake()
    {
        // Assigning the field instead of the property avoids writing back and flushing the value
        // that was just read.
        guidedMenu = PreviewLabs.PlayerPrefs.GetBool(GuidedMenuStr, false);
        guideMenuScript = this;
        guideMenuObj.SetActive(false);
    }

    public void Show(bool bShow, int guide, int index = 0)
    {
        if (bShow)
        {
            // Show(false) restores the state saved here.
            preGameState = GameR.gameState;
            curGuide = guide;
            GameR.gameState = GameState.GUIDEMENU;
        }
        else
        {
            GameR.gameState = preGameState;
        }

        guideMenuObj.SetActive(bShow);
        ShowGuide(bShow, guide, index);
    }

    public void ShowGuide(bool bShow, int guide, int index = 0)
    {
        // The guide number selects the child, so guide 4 finds "guide4". Transform.Find returns
        // null for a missing child, and the next line would then throw.
        Transform guideTran = guideMenuObj.transform.Find("guide" + guide);
        guideTran.gameObject.SetActive(bShow);
        switch (guide)
        {
            // Only guides 2 and 4 have two highlights. Index 0 picks the first and 1 the second;
            // any other index shows just the guide frame.
            case 2:
                if (index == 0)
                {
                    guideTran.Find("BuyM").gameObject.SetActive(bShow);
                }
                else if (index == 1)
                {
                    guideTran.Find("Upgrade").gameObject.SetActive(bShow);
                }
                break;
            case 4:
                if (index == 0)
                {
                    guideTran.Find("LW8").gameObject.SetActive(bShow);
                }
                else if (index == 1)
                {
                    guideTran.Find("BuyClipsButton").gameObject.SetActive(bShow);
                }
                break;
            default:
                break;
        }
    }
    public void GuideMenuBtnResponse()
    {
        switch (BtnClick.btnname)
        {
            case "Defense":
                ShowGuide(false, 1);
                Store.storeScript.StoreBtnResponse("Defense");
                Show(true, 2);
                break;
            case "BuyM":
                // The coins granted equal the medical item's price, so the purchase forwarded
                // below costs the player nothing overall. The grant comes before that purchase.
                PlayerRManager.player.addCoins(Store.storeScript.getMedicalPrice());                
                ShowGuide(false, 2);
                Store.storeScript.DefenseBtnResponse("BuyM");
                // Index 1 moves the highlight within guide 2 from BuyM to Upgrade.
                Show(true, 2, 1);
                break;
            case "Upgrade":
                PlayerRManager.player.addCoins(Store.storeScript.getUpgradePrice());
                ShowGuide(false, 2, 1);
                Store.storeScript.DefenseBtnResponse("Upgrade");
                Show(true, 3);
                break;
            case "Weapon":
                ShowGuide(false, 3);
                Store.storeScript.StoreBtnResponse("Weapon");
                Show(true, 4);
                break;
            case "LW8":
                ShowGuide(false, 4);
                Store.storeScript.WeaponBtnResponse("LW8");
                Show(true, 4, 1);
                break;
            case "BuyClipsButton":
                // Grants exactly the price of the clip bundle before the store purchase is
                // forwarded, the same as the medical and upgrade steps.
                PlayerRManager.player.addCoins(Store.storeScript.getClips5Price());                
                ShowGuide(false, 4);
                Store.storeScript.WeaponBtnResponse("BuyClipsButton");
                Show(true, 5);
                break;
            case "TabMap":
                ShowGuide(false, 5);
                Store.storeScript.StoreBtnResponse("TabMap");
                Show(true, 6);
                break;
            case "Map1":
                ShowGuide(false, 6);
                Store.storeScript.MapBtnResponse("Map1");
                Show(true, 7);
                break;
            case "Play":
                // The flag is set and flushed before LevelBtnResponse starts the level.
                GuidedMenu = true;
                Show(false, 7);
                LevelS.levelScript.LevelBtnResponse("Play");
                break;
            default:
                break;
        }
    }
}
