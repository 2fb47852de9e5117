using UnityEngine;

/// <summary>
/// On every button. A click stores the button object's name in btnname, then runs the button's
/// response. While enableClick is false a click does nothing; it comes back on half a second later.
/// </summary>
public class BtnClick : MonoBehaviour
{
    public static string btnname;
    public static bool enableClick = true;
    const float DisabledTime = 0.5f;
    static float disabledAt = -1;

    void OnClick()
    {
        if (!enableClick)
            return;
        btnname = gameObject.name;
        UIButton button = GetComponent<UIButton>();
        UIButton.current = button;
        EventDelegate.Execute(button.onClick);
    }

    void Update()
    {
        if (enableClick)
            disabledAt = -1;
        else if (disabledAt < 0)
            disabledAt = Time.unscaledTime;
        else if (Time.unscaledTime - disabledAt >= DisabledTime)
            enableClick = true;
    }
}
