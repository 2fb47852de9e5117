using UnityEngine;

/// <summary>
/// Sniper mode. When the map starts: the level picked in the level list, its gangsters spawned,
/// the counters cleared, the countdown and the play guide started. Counts kills and headshots; all
/// gangsters down wins the match.
/// </summary>
public class GangsterManagerS : MonoBehaviour
{
    /// <summary>-1 when no level was picked: the map's saved level is played.</summary>
    public static int curSelectLevel = -1;
    public static int gCountOneLevel_DefaultMode;
    public static int gCountKilled_DefaultMode;
    public static int headshots;
    public static float playTime;
    public static float timeLimit = 120;
    public const int MaxGangsters = 10;
    public GameObject gangsterPref;

    void Awake()
    {
        PlayerRManager.player.playerController = FindObjectOfType<PlayerController>();
    }

    void Start()
    {
        GameR.gameManager.bGameOver = false;
        GameR.gameManager.bWin = false;
        GameManagerR.rewardCoins = 0;
        Egg.bHasEgg = false;
        PlayerR player = PlayerRManager.player;
        player.blood = 100;
        player.shootCount = 0;
        player.shoothited = 0;
        gCountKilled_DefaultMode = 0;
        headshots = 0;
        if (curSelectLevel == -1)
            curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
        gCountOneLevel_DefaultMode = System.Math.Min(2 + curSelectLevel, MaxGangsters);
        for (int i = 0; i < gCountOneLevel_DefaultMode; i++)
        {
            Object gangster = Instantiate(gangsterPref, new Vector3(10 * i - 20, 0, 60), Quaternion.Euler(0, 180, 0));
            gangster.name = "Gangster" + (i + 1);
        }
        playTime = Time.time;
        PlayUI.playUIScript.SelectWp();
        PlayUI.playUIScript.ShowPlay(true);
        PlayUI.playUIScript.StartShowTime();
        GuidePlay guidePlay = FindObjectOfType<GuidePlay>();
        guidePlay.Invoke("ShowWpRecoDelay", 1);
        if (!guidePlay.GuidedStep1)
            guidePlay.Invoke("ShowMoveAroundDelay", 2);
    }

    /// <summary>A gangster died; the last one wins the match.</summary>
    public static void Killed(bool bHeadshot)
    {
        gCountKilled_DefaultMode++;
        if (bHeadshot)
            headshots++;
        PlayUI.playUIScript.updatePlayData();
        if (gCountKilled_DefaultMode < gCountOneLevel_DefaultMode || GameR.gameManager.bGameOver)
            return;
        GameR.gameManager.bGameOver = true;
        GameR.gameManager.bWin = true;
        GameManagerR.rewardCoins = 50 + 10 * curSelectLevel + 20 * headshots;
        OverUI.overUIScript.ShowGameOver(0);
    }
}
