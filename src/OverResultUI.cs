using UnityEngine;

/// <summary>
/// The win or lose banner at the end of a match. Its OK button, or two seconds, go on to the
/// results.
/// </summary>
public class OverResultUI : MonoBehaviour
{
    public static OverResultUI overResultUIScript;
    public GameObject resultObj;
    public UILabel result;

    void Awake()
    {
        overResultUIScript = this;
    }

    void Start()
    {
        resultObj.SetActive(false);
    }

    /// <summary>reason 1 is the time running out.</summary>
    public void Show(bool bShow, bool bWin, int reason)
    {
        resultObj.SetActive(bShow);
        if (bShow)
        {
            result.text = bWin ? "MISSION COMPLETE" : reason == 1 ? "TIME UP" : "MISSION FAILED";
            Invoke("ShowOverWait", 2);
        }
    }

    public void OverResultBtnResponse()
    {
        ShowOverWait();
    }

    void ShowOverWait()
    {
        if (!resultObj.activeSelf)
            return;
        Show(false, false, 0);
        OverUI.overUIScript.ShowOverWait();
    }
}
