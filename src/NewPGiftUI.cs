/// <summary>The new player gift popup of the HUD.</summary>
public class NewPGiftUI : PopupUI
{
    public static NewPGiftUI newpGiftUIScript;

    void Awake()
    {
        newpGiftUIScript = this;
    }

    public void ShowNewPGiftUI(bool bShow)
    {
        Show(bShow);
    }
}
