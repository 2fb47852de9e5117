using UnityEngine;

/// <summary>Button, equip and clip-purchase sounds; on the Game object. Blank placeholder clip.</summary>
public class GameSoundResR : MonoBehaviour
{
    public static GameSoundResR gameSoundRes;
    AudioSource effect;

    void Awake()
    {
        gameSoundRes = this;
        GameR.gameSoundRes = this;
        effect = AudioManager.AddSource(gameObject);
    }

    public void ButtonClick()
    {
        effect.Play();
    }

    public void PlayEquip()
    {
        effect.Play();
    }

    public void PlayBuyBullet()
    {
        effect.Play();
    }
}
