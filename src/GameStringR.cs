/// <summary>Messages shown to the player.</summary>
public static class GameStringR
{
    public const string cantBuyBullet = "Unlock the gun before buying clips";
    public const string eCooling = "The decoy is cooling down";
    public const string noCoins = "Not enough coins";
    /// <summary>
    /// GameManager shows this through ShowMessage whenever the billing SDK reports a failed
    /// purchase.
    /// </summary>
    public const string payFailed = "Payment not completed";
    /// <summary>
    /// The text GameManager.ShareOther hands to the platform's share sheet.
    /// </summary>
    public const string shareText = "I am playing a sniper game. Can you beat my score?";
}
