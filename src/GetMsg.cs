/*
 * Shows a pop-up announcing an item the player received. A prefab is loaded and placed under the
 * shared UI panel when the component is enabled, hidden in Start, then revealed by Show with the
 * child and count that match the item. While the pop-up is shown, the global game state is
 * switched to GETMSG and the previous state is kept so the OK button can restore it. The item
 * passed to Show is remembered so that closing hides the same child it revealed.
 */
using UnityEngine;

public class GetMsg : MonoBehaviour
{
    public static GetMsg getMsgScript;
    public GameObject getMsgObj;
    private GameState preGameState;

    private Good curGood;

    private UITweener ts;

    void OnEnable()
    {
        // OnEnable runs before Start, so getMsgObj already exists when Start hides it and reads
        // its tweener.
        getMsgObj = Instantiate(Resources.Load("UIPrefs/GetMsg")) as GameObject;
        getMsgObj.transform.parent = PanelAll.GetPanelAll();
        getMsgObj.transform.localPosition = Vector3.zero;
    }

    void Start()
    {
        getMsgScript = this;
        getMsgObj.SetActive(false);
        ts = getMsgObj.GetComponent<UITweener>();
    }

    public void Show(bool bShow, Good good, int count = 0)
    {
        if (bShow)
        {
            // Rewinding before PlayForward makes the tween replay from its start on every show
            // instead of staying at its end after the first one.
            ts.ResetToBeginning();
            ts.PlayForward();
            // Show(false) puts back the state saved here, so show and hide calls have to come in
            // pairs.
            preGameState = GameR.gameState;
            GameR.gameState = GameState.GETMSG;
            curGood = good;
            AudioManager.Instance.PlayGet();
        }
        else
        {
            GameR.gameState = preGameState;
        }
        getMsgObj.SetActive(bShow);

        ShowProp(bShow, good, count);
    }

    /// <summary>
    /// Toggles the child of the pop-up that matches the item. For items with a quantity it also
    /// writes the count label, so Good.Coin with count 25 shows "X25". Items not listed here change
    /// only the outer object.
    /// </summary>
    void ShowProp(bool bShow, Good good, int count)
    {
        switch (good)
        {
            case Good.M16:
            case Good.AWP:
            case Good.AK47:
            case Good.SL8G:
            case Good.AS50:
            case Good.M400:
            case Good.WA2000:
            case Good.deagle:
            case Good.P90:
            case Good.M249:
            case Good.MG3:
            case Good.Gatling:
                // Concatenating with an empty string yields the enum member name, so Good.AK47
                // looks up a child named "AK47". The prefab's child names must match these enum
                // names.
                getMsgObj.transform.Find(string.Empty + good).gameObject.SetActive(bShow);
                break;
            case Good.BOMB:
                getMsgObj.transform.Find("Bomb").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Bomb").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;

            case Good.Coin:
                getMsgObj.transform.Find("Coins").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Coins").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.Medical:
                getMsgObj.transform.Find("Medical").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Medical").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.Coin1:
                getMsgObj.transform.Find("Coins1").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Coins1").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.Coin2:
                getMsgObj.transform.Find("Coins2").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Coins2").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.Coin3:
                getMsgObj.transform.Find("Coins3").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Coins3").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.Coin4:
                getMsgObj.transform.Find("Coins4").gameObject.SetActive(bShow);
                getMsgObj.transform.Find("Coins4").Find("Count").GetComponent<UILabel>().text = "X" + count;
                break;
            case Good.StartGift:
                getMsgObj.transform.Find("StartGift").gameObject.SetActive(bShow);
                break;
            default: break;
        }
        Debug.Log("Good:" + good);
    }

    public void GetMsgBtnResponse()
    {
        string str = BtnClick.btnname;
        switch (str)
        {
            case "OK":
                // Passing curGood hides the child that the last Show opened. Count 0 only rewrites
                // the now hidden label to "X0".
                Show(false, curGood, 0);
                break;
            default: break;
        }
    }
}
