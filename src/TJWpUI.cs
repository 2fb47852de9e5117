using UnityEngine;

/// <summary>The HUD's recommended weapon: opens the weapon offer on it.</summary>
public class TJWpUI : MonoBehaviour
{
    public static TJWpUI tJWpUIScript;

    void Awake()
    {
        tJWpUIScript = this;
    }

    public void ShowRecommandWp(int index)
    {
        WpRecommend.wpRecommendScript.Show(true, (GUNS)index);
    }
}
