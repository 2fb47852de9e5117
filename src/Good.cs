/// <summary>What the received-item popup can show; the guns share the GUNS indexes.</summary>
public enum Good
{
    M16 = 0, AWP, AK47, SL8G, AS50, M400, WA2000, deagle, P90, M249, MG3, Gatling,
    BOMB = 12, Coin, Medical, Coin1, Coin2, Coin3, Coin4, StartGift
}
