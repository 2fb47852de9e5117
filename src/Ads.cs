public static class Ads
{
    /// <summary>Set once a match has been played.</summary>
    public static bool HasPlayedGame;
}
