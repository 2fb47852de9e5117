/// <summary>
/// The four maps. curMapIndex counts from 1, as the scene names do; GetMapByIndex from 0.
/// </summary>
public class MapManager
{
    readonly MapR[] maps =
    {
        new MapR(0, "Downtown", 0, 0),
        new MapR(1, "Harbor", 10, 3),
        new MapR(2, "Desert", 10, 5),
        new MapR(3, "Snowfield", 10, 8),
    };

    public int curMapIndex = 1;
    /// <summary>The locked map that MapDlg shows.</summary>
    public MapR curUnlockMap;

    public MapR GetMapByIndex(int index)
    {
        return maps[index];
    }

    public void SetCurMapIndex(int index)
    {
        curMapIndex = index;
    }

    public void SetCurUnlockMap(MapR map)
    {
        curUnlockMap = map;
    }
}
