using UnityEngine;

/// <summary>Sounds of a match: medkit, scope switch, lost. Blank placeholder clip.</summary>
public class GameSoundResPlayR : MonoBehaviour
{
    public static GameSoundResPlayR gameSoundResPlayR;
    AudioSource effect;

    void Awake()
    {
        gameSoundResPlayR = this;
        GamePlayR.gameSoundResPlay = this;
        effect = AudioManager.AddSource(gameObject);
    }

    public void DrinkMedkitSound()
    {
        effect.Play();
    }

    public void SwitchShotSound()
    {
        effect.Play();
    }

    public void PlayLost()
    {
        effect.Play();
    }
}
