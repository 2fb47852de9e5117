/// <summary>Gun indexes as WeaponR and the store's LWn buttons count them; the grenade is the
/// bomb weapon.</summary>
public enum GUNS
{
    NULL = -1,
    M16 = 0, AWP, AK47, SL8G, AS50, M400, WA2000, deagle, P90, M249, MG3, Gatling,
    BOMB = 12,
    GRENADE = BOMB
}
