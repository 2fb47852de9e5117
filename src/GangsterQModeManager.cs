/// <summary>Counters of a competitive or knife match.</summary>
public static class GangsterQModeManager
{
    public static int killedCount;
    public static int gangstersCount;
    public static int headshots;
    public static float playTime;
}
