/// <summary>Build indexes of the scenes.</summary>
public enum SCENENAME
{
    MENU = 0
}
