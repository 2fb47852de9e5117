/// <summary>Counters of an elite match.</summary>
public static class EliteQModeManager
{
    public static int killedCount;
    public static int headshots;
    public static float playTime;
}
