/// <summary>Counters of a bomb-defusing match.</summary>
public static class BreakBombModeManager
{
    /// <summary>
    /// Starts at level 1, unlike GangsterManagerS, where -1 means no level was picked.
    /// </summary>
    public static int curSelectLevel = 1;
    public static int killedCount;
    public static int gangstersCount;
    public static int headshots;
    /// <summary>
    /// This class never resets these counters between matches.
    /// </summary>
    public static int hasBreakedBombCount;
    public static int needBreakBombCount;
    public static float playTime;
    public static float timeLimit;
}
