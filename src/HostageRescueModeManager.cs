/// <summary>Counters of a hostage-rescue match.</summary>
public static class HostageRescueModeManager
{
    /// <summary>
    /// Starts at level 1, whereas GangsterManagerS uses -1 to mean no level was picked.
    /// </summary>
    public static int curSelectLevel = 1;
    /// <summary>
    /// These counters keep their values until other code sets them.
    /// </summary>
    public static int killedCount;
    public static int gangstersCount;
    public static int headshots;
    public static int hasRescueHostageCount;
    public static int needRescueHostageCount;
    public static float playTime;
    public static float timeLimit;
}
