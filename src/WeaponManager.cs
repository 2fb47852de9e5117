/// <summary>
/// The guns, indexed as GUNS, and the player's two slots: a main gun and a sub gun. The AWP and
/// the deagle are owned from the start. The slots are saved.
/// </summary>
public class WeaponManager
{
    readonly WeaponR[] weapons =
    {
        //          index            name      sniper main  power frates reload per clips price  pay    clip ads owned
        new WeaponR((int)GUNS.M16,    "M16",    false, true,  30, 0.1f,  2f,   30,  3, 1000,  0,     20,  3, false),
        new WeaponR((int)GUNS.AWP,    "AWP",    true,  true, 100, 1.2f,  2.5f, 5,   5, 0,     0.99f, 20,  3, true),
        new WeaponR((int)GUNS.AK47,   "AK47",   false, true,  35, 0.1f,  2f,   30,  3, 2000,  0,     25,  3, false),
        new WeaponR((int)GUNS.SL8G,   "SL8G",   true,  true, 100, 1f,    2.5f, 10,  3, 3000,  0,     30,  4, false),
        new WeaponR((int)GUNS.AS50,   "AS50",   true,  true, 100, 0.8f,  2.5f, 5,   3, 0,     4.99f, 40,  5, false),
        new WeaponR((int)GUNS.M400,   "M400",   true,  true, 100, 1f,    3f,   10,  3, 5000,  0,     40,  5, false),
        new WeaponR((int)GUNS.WA2000, "WA2000", true,  true, 100, 0.9f,  2.5f, 6,   3, 0,     2.99f, 40,  5, false),
        new WeaponR((int)GUNS.deagle, "Deagle", false, false, 40, 0.4f,  1.5f, 7,   5, 0,     0.99f, 10,  3, true),
        new WeaponR((int)GUNS.P90,    "P90",    false, false, 25, 0.07f, 2f,   50,  3, 1500,  0,     25,  3, false),
        new WeaponR((int)GUNS.M249,   "M249",   false, true,  30, 0.08f, 4f,   100, 2, 0,     1.99f, 50,  4, false),
        new WeaponR((int)GUNS.MG3,    "MG3",    false, true,  35, 0.06f, 4f,   100, 2, 6000,  0,     50,  5, false),
        new WeaponR((int)GUNS.Gatling,"Gatling",false, true,  30, 0.04f, 5f,   200, 2, 0,     9.99f, 80,  6, false),
        new WeaponR((int)GUNS.BOMB,   "Grenade",false, false, 200, 1f,   1f,   1,   2, 0,     0,     50,  0, true),
    };

    int mainGun = PreviewLabs.PlayerPrefs.GetInt("MainGun", (int)GUNS.AWP);
    int subGun = PreviewLabs.PlayerPrefs.GetInt("SubGun", (int)GUNS.deagle);

    /// <summary>A trial gun saved in a slot is not kept over a restart, where nothing would give
    /// back the gun it replaced: the slot gets its starting gun again.</summary>
    public WeaponManager()
    {
        if (!weapons[subGun].active)
            EquipeGun((int)GUNS.deagle);
        if (!weapons[mainGun].active)
            EquipeGun((int)GUNS.AWP);
    }

    /// <summary>Null outside 0..12.</summary>
    public WeaponR GetWeapon(int index)
    {
        return index >= 0 && index < weapons.Length ? weapons[index] : null;
    }

    public int getCurSelectedGun()
    {
        return PlayerRManager.player.curSelectedGun;
    }

    public WeaponR GetCurSelectWeapon()
    {
        return GetWeapon(getCurSelectedGun());
    }

    public int getCurSelectedMainGun()
    {
        return mainGun;
    }

    public int getCurSelectedSubGun()
    {
        return subGun;
    }

    public bool CheckBMainGun(int gun)
    {
        return GetWeapon(gun).bMain;
    }

    /// <summary>The grenade is always at hand (GenageBtn), so it counts as equipped.</summary>
    public bool CheckCurGunEquiped(int gun)
    {
        return gun == mainGun || gun == subGun || gun == (int)GUNS.BOMB;
    }

    /// <summary>Puts the gun in its own slot and in the player's hand.</summary>
    public void EquipeGun(int gun)
    {
        if (CheckBMainGun(gun))
        {
            mainGun = gun;
            GameR.Save("MainGun", gun);
        }
        else
        {
            subGun = gun;
            GameR.Save("SubGun", gun);
        }
        PlayerRManager.player.setCurSelectedGun(gun);
    }

    public void SwitchWeapon(int gun)
    {
        EquipeGun(gun);
    }

    public bool isSniper(int gun)
    {
        return GetWeapon(gun).bSniper;
    }

    public bool isSniperCurSelectGun()
    {
        return isSniper(getCurSelectedGun());
    }
}
