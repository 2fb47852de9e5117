/// <summary>The starter gift popup of the store.</summary>
public class StartGift : PopupUI
{
    public static StartGift startGiftScript;

    void Awake()
    {
        startGiftScript = this;
    }
}
