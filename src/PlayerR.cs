using UnityEngine;

/// <summary>
/// The player: coins, defence level, the gun in hand and lifetime stats, all saved; blood and the
/// shot counts belong to the match being played.
/// </summary>
public class PlayerR
{
    public int coins;
    public float blood = 100;
    public int curSelectedGun;
    public int shootCount;
    public int shoothited;
    public int rateCount;
    public int deflevel;
    public int killCount;
    public bool bStartedGame;
    public Component playerController;

    public PlayerR()
    {
        coins = PreviewLabs.PlayerPrefs.GetInt("Coins", 500);
        curSelectedGun = PreviewLabs.PlayerPrefs.GetInt("CurSelectedGun", (int)GUNS.AWP);
        rateCount = PreviewLabs.PlayerPrefs.GetInt("RateCount", 0);
        deflevel = PreviewLabs.PlayerPrefs.GetInt("DefLevel", 0);
        killCount = PreviewLabs.PlayerPrefs.GetInt("KillCount", 0);
    }

    /// <summary>Share of a hit's damage that the defence absorbs: 0 at level 0, a half at
    /// level 10, never 1.</summary>
    public float defensePower
    {
        get { return deflevel / (deflevel + 10f); }
    }

    public void addCoins(int count)
    {
        setCoins(coins + count);
    }

    public void setCoins(int value)
    {
        coins = value;
        GameR.Save("Coins", value);
    }

    /// <summary>Blood stays in 0..100; reaching 0 in a match ends it as a loss.</summary>
    public void setBlood(float value)
    {
        blood = Mathf.Max(0, Mathf.Min(100, value));
        if (blood <= 0 && !GameR.gameManager.bGameOver)
        {
            GameR.gameManager.bGameOver = true;
            GameR.gameManager.bWin = false;
            OverUI.overUIScript.ShowGameOver(0);
        }
    }

    public void setCurSelectedGun(int gun)
    {
        curSelectedGun = gun;
        GameR.Save("CurSelectedGun", gun);
    }

    public void setDefLevel(int level)
    {
        deflevel = level;
        GameR.Save("DefLevel", level);
    }

    public void AddRateCount()
    {
        rateCount++;
        GameR.Save("RateCount", rateCount);
    }

    public void addKillCount(int count)
    {
        killCount += count;
        GameR.Save("KillCount", killCount);
    }

    /// <summary>Competitive mode totals: wins, kills, headshots.</summary>
    public void setCTJ(bool bWin, int kills, int headshots)
    {
        AddModeStats("C", bWin, kills, headshots);
    }

    /// <summary>Sniper mode totals.</summary>
    public void setSTJ(bool bWin, int kills, int headshots)
    {
        AddModeStats("S", bWin, kills, headshots);
    }

    /// <summary>Knife mode totals.</summary>
    public void setKTJ(bool bWin, int kills, int headshots)
    {
        AddModeStats("K", bWin, kills, headshots);
    }

    /// <summary>Elite mode totals.</summary>
    public void setETJ(bool bWin, int kills, int headshots)
    {
        AddModeStats("E", bWin, kills, headshots);
    }

    void AddModeStats(string mode, bool bWin, int kills, int headshots)
    {
        GameR.Save(mode + "Wins", PreviewLabs.PlayerPrefs.GetInt(mode + "Wins", 0) + (bWin ? 1 : 0));
        GameR.Save(mode + "Kills", PreviewLabs.PlayerPrefs.GetInt(mode + "Kills", 0) + kills);
        GameR.Save(mode + "Headshots", PreviewLabs.PlayerPrefs.GetInt(mode + "Headshots", 0) + headshots);
    }
}
