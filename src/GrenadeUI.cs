/*
 * Drives the grenade shop panel. Show switches the panel and the radar in opposite directions and
 * plays or stops the weapon audio. On opening it also restarts the panel tween and sets the game
 * state to GRENADESHOP. The button handler reads the clicked button's name and then closes the
 * panel, requests a reward ad, or opens one of three purchases.
 */
using UnityEngine;

public class GrenadeUI : MonoBehaviour
{
    public GameObject panelObj;
    public static GrenadeUI grenadeUIScript;

    private UITweener ts;

    void Start()
    {
        grenadeUIScript = this;
        ts = panelObj.GetComponent<UITweener>();
    }

    public void Show(bool bShow)
    {
        if (bShow)
        {
            AudioManager.Instance.PlayWeapons();
            ts.ResetToBeginning();
            ts.PlayForward();
            GameR.gameState = GameState.GRENADESHOP;
            panelObj.SetActive(bShow);
            PlayUI.playUIScript.rader.SetActive(false);
        }
        else
        {
            // Closing does not set GameR.gameState back. The Close button follows the hide with
            // PlayUI.playUIScript.ShowPlay(true).
            AudioManager.Instance.StopWeapons();
            panelObj.SetActive(bShow);
            PlayUI.playUIScript.rader.SetActive(true);
        }
    }

    public void GrenadeBtnResponse()
    {
        string str = BtnClick.btnname;
        Debug.Log("GrenadeBtnResponse:" + str);
        switch (str)
        {
            case "Close":
                Show(false);
                PlayUI.playUIScript.ShowPlay(true);                
                break;
            case "Watch":
                // The enum value concatenates to its member name, so the ad request carries
                // "Grenade".
                AdsManager.ShowRewardAds(4, string.Empty + RewardItem.Grenade);
                break;
            case "PayItem1":
                // Each pay button maps to its own product name, grenades1 to grenades3.
                GameManager.OpenPay("grenades1", null, true);
                break;
            case "PayItem2":
                GameManager.OpenPay("grenades2", null, true);
                break;
            case "PayItem3":
                GameManager.OpenPay("grenades3", null, true);
                break;
            default:
                break;
        }
    }
}
