/// <summary>Format strings of the store and the weapon offer.</summary>
public static class StringLc
{
    /// <summary>
    /// Each string has a single {0} slot, to be filled by a composite format call such as
    /// string.Format.
    /// </summary>
    public const string WatchVideoAds = "Watch {0} more videos";
    public const string PassedLevel = "Or reach level {0} on the map before";
    public const string PlayGunOnce = "Play the {0} for one match";
    public const string WatchVideo = "Watch {0} video";
    public const string NowPrice = "Now ${0}";
    public const string Coins = "{0} Coins";
    /// <summary>
    /// The slot takes a number that is printed just before a literal % sign.
    /// </summary>
    public const string AvoidAd = "Damage taken: {0}%";
}
