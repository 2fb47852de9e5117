/// <summary>
/// The game mode being played (sniper mode is the one a player starts), the level reached on each
/// of the four maps per mode, starting at 1, and the best stars per level. Saved.
/// </summary>
public class ModeManager
{
    public GameMode curMode = GameMode.SniperMode;
    public int zombieModeLevel = PreviewLabs.PlayerPrefs.GetInt("ZombieModeLevel", 1);

    int GetLevel(string mode, int map)
    {
        return PreviewLabs.PlayerPrefs.GetInt(mode + "Level" + map, 1);
    }

    public int getSniperModeLevel(int map)
    {
        return GetLevel("Sniper", map);
    }

    public void setSniperModeLevel(int map, int level)
    {
        GameR.Save("SniperLevel" + map, level);
    }

    public int getHostageRescueModeLevel(int map)
    {
        return GetLevel("Hostage", map);
    }

    public void setHostageRescueModeLevel(int map, int level)
    {
        GameR.Save("HostageLevel" + map, level);
    }

    public int getBombBreakModeLevel(int map)
    {
        return GetLevel("Bomb", map);
    }

    public void setBombBreakModeLevel(int map, int level)
    {
        GameR.Save("BombLevel" + map, level);
    }

    public void SetZombieModeLevel(int level)
    {
        zombieModeLevel = level;
        GameR.Save("ZombieModeLevel", level);
    }

    public int getStars(GameMode mode, int map, int level)
    {
        return PreviewLabs.PlayerPrefs.GetInt("Stars" + mode + map + "_" + level, 0);
    }

    public void setStars(GameMode mode, int map, int level, int stars)
    {
        GameR.Save("Stars" + mode + map + "_" + level, stars);
    }
}
