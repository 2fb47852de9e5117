using UnityEngine;

/// <summary>
/// The game's shared state: the current screen, the managers of what the player has, the scene
/// being loaded and the aim settings. Filled from the save by GameManagerR when the Game object is
/// spawned.
/// </summary>
public static class GameR
{
    public static GameState gameState;
    public static WeaponManager weaponManager;
    public static PropManager propManager;
    public static ModeManager modeManager;
    public static MapManager mapManager;
    public static GameManager gameManager;
    public static GameSoundResR gameSoundRes;
    public static AsyncOperation async;
    public static string nextSceneName;
    public static GameState playBackMenuFrom;
    public static float sensitivityValue;
    public static float smoothSpeed;
    public static float fov = 60;
    public static float fovmin = 20;
    public static float fovmax = 100;

    const string SensitivityStr = "Sensitivity";
    const string SmoothSpeedStr = "SmoothSpeed";

    public static void Load()
    {
        PlayerRManager.player = new PlayerR();
        weaponManager = new WeaponManager();
        propManager = new PropManager();
        modeManager = new ModeManager();
        mapManager = new MapManager();
        gameManager = new GameManager();
        sensitivityValue = PreviewLabs.PlayerPrefs.GetFloat(SensitivityStr, 1);
        smoothSpeed = PreviewLabs.PlayerPrefs.GetFloat(SmoothSpeedStr, 1);
    }

    public static void SetGameState(GameState state)
    {
        gameState = state;
    }

    public static void SetSensitivityValue(float value)
    {
        sensitivityValue = value;
        Save(SensitivityStr, value);
    }

    public static void SetSmoothSpeed(float value)
    {
        smoothSpeed = value;
        Save(SmoothSpeedStr, value);
    }

    public static void Save(string key, int value)
    {
        PreviewLabs.PlayerPrefs.SetInt(key, value);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public static void Save(string key, float value)
    {
        PreviewLabs.PlayerPrefs.SetFloat(key, value);
        PreviewLabs.PlayerPrefs.Flush();
    }

    /// <summary>Refreshes, when asked, the HUD's labels in play, or in the menu the store's labels
    /// and its weapon tab when that tab is showing.</summary>
    public static void UpdateHUD(bool bUpdateUI)
    {
        if (bUpdateUI && PlayUI.playUIScript != null)
            PlayUI.playUIScript.updatePlayData();
        if (bUpdateUI && Store.storeScript != null)
        {
            Store.storeScript.UpdateStore();
            if (Store.storeScript.weapon.activeSelf)
                Store.storeScript.ShowWeapon(true, false);
        }
    }
}
