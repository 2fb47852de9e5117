/// <summary>
/// A map. The first is always open; another opens once the map before it reaches passedLevel, or
/// once watchAdCount ads have been watched for it.
/// </summary>
public class MapR
{
    public int index;
    public string name;
    public int passedLevel;
    public int watchAdCount;

    public MapR(int index, string name, int passedLevel, int watchAdCount)
    {
        this.index = index;
        this.name = name;
        this.passedLevel = passedLevel;
        this.watchAdCount = watchAdCount;
    }

    /// <summary>Ads watched for this map, saved.</summary>
    public int HasWatchedAdCount
    {
        get { return PreviewLabs.PlayerPrefs.GetInt("Map" + index + "WatchedAds", 0); }
        set { GameR.Save("Map" + index + "WatchedAds", value); }
    }

    public bool Active
    {
        get
        {
            return index == 0 || GameR.modeManager.getSniperModeLevel(index - 1) >= passedLevel
                || HasWatchedAdCount >= watchAdCount;
        }
    }
}
