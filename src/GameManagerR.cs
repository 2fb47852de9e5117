using UnityEngine;

/// <summary>
/// On the Game object that LoadGame spawns once: keeps it across scenes and loads the saved state
/// into GameR. rewardCoins is the coin reward of the match just ended.
/// </summary>
public class GameManagerR : MonoBehaviour
{
    public static int rewardCoins;
    public GameObject decoyPref;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GameR.Load();
        GameR.propManager.getDecoy().pref = decoyPref;
    }
}
