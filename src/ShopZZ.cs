/// <summary>The coin shop popup of the store.</summary>
public class ShopZZ : PopupUI
{
    public static ShopZZ shopZZScript;

    void Awake()
    {
        shopZZScript = this;
    }

    public void ShowShop(bool bShow)
    {
        Show(bShow);
    }
}
