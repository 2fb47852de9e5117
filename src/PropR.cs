using UnityEngine;

/// <summary>
/// A prop the player stocks: medkits, decoys, grenades, armour or gloves. power is a cooldown in
/// seconds, damage the durability left. Count and durability are saved; the flag on the setters
/// refreshes the HUD, as on WeaponR.
/// </summary>
public class PropR
{
    readonly string key;
    public int count;
    public int price;
    readonly float power;
    int damage;
    public GameObject pref;

    public PropR(string key, int count, int price, float power, int damage)
    {
        this.key = key;
        this.count = PreviewLabs.PlayerPrefs.GetInt(key + "Count", count);
        this.price = price;
        this.power = power;
        this.damage = PreviewLabs.PlayerPrefs.GetInt(key + "Damage", damage);
    }

    public int getCount()
    {
        return count;
    }

    public void setCount(int value, bool bUpdateUI = true)
    {
        count = value;
        GameR.Save(key + "Count", value);
        GameR.UpdateHUD(bUpdateUI);
    }

    public int getPrice()
    {
        return price;
    }

    public float getPower()
    {
        return power;
    }

    public int getDamage()
    {
        return damage;
    }

    public void setDamage(int value, bool bUpdateUI = true)
    {
        damage = value;
        GameR.Save(key + "Damage", value);
        GameR.UpdateHUD(bUpdateUI);
    }
}
