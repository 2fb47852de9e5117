/// <summary>The defence gift popup. result is the last match's: 0 won, 1 lost.</summary>
public class DefenseUI : PopupUI
{
    public static DefenseUI defenseUIScript;
    public static int result;

    void Awake()
    {
        defenseUIScript = this;
    }
}
