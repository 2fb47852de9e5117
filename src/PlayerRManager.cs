/// <summary>
/// Holds the one shared PlayerR, which Shop.Buy and WeaponManager read through this static field.
/// </summary>
public static class PlayerRManager
{
    public static PlayerR player;
}
