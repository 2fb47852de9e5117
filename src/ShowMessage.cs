/*
 * Awake publishes the instance as msg, which Shop.Buy calls; Start hides the panel until a message
 * arrives.
 */
using UnityEngine;

/// <summary>Shows a message to the player for a few seconds.</summary>
public class ShowMessage : MonoBehaviour
{
    public static ShowMessage msg;
    public GameObject msgObj;
    public UILabel msgLabel;

    void Awake()
    {
        msg = this;
    }

    void Start()
    {
        msgObj.SetActive(false);
    }

    public void showMsg(string text)
    {
        msgLabel.text = text;
        msgObj.SetActive(true);
        // Restarting the timer keeps a newer message from being hidden early by an older message's
        // pending hide.
        CancelInvoke("HideMsg");
        Invoke("HideMsg", 2);
    }

    void HideMsg()
    {
        msgObj.SetActive(false);
    }
}
