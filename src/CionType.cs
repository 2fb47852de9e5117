/// <summary>The HUD passes GOLD as the count to buy.</summary>
public enum CionType
{
    GOLD = 1
}
