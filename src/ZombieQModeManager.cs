/// <summary>Counters of a zombie match.</summary>
public static class ZombieQModeManager
{
    /// <summary>
    /// Levels count from 1 here, while every other counter starts at the language default of zero.
    /// </summary>
    public static int curSelectLevel = 1;
    public static int killedCount;
    public static int zombiesCount;
    public static int bossCount;
    public static int mediumBossCount;
    public static int headshots;
    public static float playTime;
}
