using UnityEngine;

/// <summary>
/// A popup panel that the scene hands in: hidden at the start, shown and hidden by Show, closed by
/// its Close button.
/// </summary>
public class PopupUI : MonoBehaviour
{
    public GameObject panelObj;

    void Start()
    {
        panelObj.SetActive(false);
    }

    public virtual void Show(bool bShow)
    {
        panelObj.SetActive(bShow);
    }

    public void PopupBtnResponse()
    {
        if (BtnClick.btnname == "Close")
            Show(false);
    }
}
