/// <summary>
/// The player's props. Grenades are the grenade weapon's rounds, so their count is read from it.
/// </summary>
public class PropManager
{
    //                                       key        count price power damage
    readonly PropR medical = new PropR("Medical",  3, 50,  0,  0);
    readonly PropR decoy = new PropR("Decoy",      2, 100, 60, 0);
    readonly PropR grenades = new PropR("Grenades", 0, 50, 10, 0);
    readonly PropR armor = new PropR("Armor",      0, 500, 0,  5);
    readonly PropR gloves = new PropR("Gloves",    0, 300, 0,  5);

    public PropR getMedical()
    {
        return medical;
    }

    public PropR getDecoy()
    {
        return decoy;
    }

    public PropR getCurSelectedGrenades()
    {
        WeaponR bomb = GameR.weaponManager.GetWeapon((int)GUNS.GRENADE);
        grenades.count = bomb.clips * bomb.bulletsPerClip + bomb.bullets;
        return grenades;
    }

    public PropR getCurSelectedArmor()
    {
        return armor;
    }

    public PropR getCurSelectedGloves()
    {
        return gloves;
    }
}
