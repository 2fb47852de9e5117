/// <summary>The continue popup of the results.</summary>
public class ContinueUI : PopupUI
{
    public static ContinueUI continueUIScript;

    void Awake()
    {
        continueUIScript = this;
    }

    public void ShowContinue(bool bShow)
    {
        Show(bShow);
    }
}
