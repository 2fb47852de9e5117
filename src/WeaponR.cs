/// <summary>
/// One gun, or the grenade: its stats and prices, and what the player has of it. Ownership, clips
/// and watched ads are saved. The flag on the setters refreshes the HUD; callers that refresh it
/// themselves pass false.
/// </summary>
public class WeaponR
{
    public int index;
    public string name;
    public string spriteName;
    public bool bSniper;
    /// <summary>Main-slot gun; the others go in the sub slot.</summary>
    public bool bMain;
    public int attackPower;
    public float FRATES;
    public float RELOAD;
    public int bullets;
    public int clips;
    public int bulletsPerClip;
    /// <summary>Coins; 0 means the gun is bought with money, at payPrice.</summary>
    public int price;
    public float payPrice;
    public int clipPrice;
    /// <summary>Ads that unlock the gun.</summary>
    public int watchAds;
    public int tryGunWatchedAds;
    public bool active;
    int watchedAds;

    public WeaponR(int index, string name, bool bSniper, bool bMain, int attackPower, float frates, float reload,
        int bulletsPerClip, int clips, int price, float payPrice, int clipPrice, int watchAds, bool ownedAtStart)
    {
        this.index = index;
        this.name = name;
        spriteName = name;
        this.bSniper = bSniper;
        this.bMain = bMain;
        this.attackPower = attackPower;
        FRATES = frates;
        RELOAD = reload;
        this.bulletsPerClip = bulletsPerClip;
        bullets = bulletsPerClip;
        this.clips = PreviewLabs.PlayerPrefs.GetInt(Key("Clips"), clips);
        this.price = price;
        this.payPrice = payPrice;
        this.clipPrice = clipPrice;
        this.watchAds = watchAds;
        active = PreviewLabs.PlayerPrefs.GetBool(Key("Active"), ownedAtStart);
        watchedAds = PreviewLabs.PlayerPrefs.GetInt(Key("WatchedAds"), 0);
    }

    string Key(string what)
    {
        return "Weapon" + index + what;
    }

    public int WatchedAds
    {
        get { return watchedAds; }
        set
        {
            watchedAds = value;
            GameR.Save(Key("WatchedAds"), value);
        }
    }

    public int getClipPrice()
    {
        return clipPrice;
    }

    public int getClips()
    {
        return clips;
    }

    public void setClips(int value, bool bUpdateUI = true)
    {
        clips = value;
        GameR.Save(Key("Clips"), value);
        GameR.UpdateHUD(bUpdateUI);
    }

    public void setActive(bool value = true, bool bUpdateUI = true)
    {
        active = value;
        PreviewLabs.PlayerPrefs.SetBool(Key("Active"), value);
        PreviewLabs.PlayerPrefs.Flush();
        GameR.UpdateHUD(bUpdateUI);
    }
}
