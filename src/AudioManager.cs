using UnityEngine;

/// <summary>Menu music, the weapon-offer music and the get and upgrade sounds. On the Game object,
/// so it plays in every scene. The clips are blank placeholders.</summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    AudioSource menu;
    AudioSource weapons;
    AudioSource effect;

    void Awake()
    {
        Instance = this;
        menu = AddSource(gameObject);
        weapons = AddSource(gameObject);
        effect = AddSource(gameObject);
    }

    public static AudioSource AddSource(GameObject owner)
    {
        AudioSource source = owner.AddComponent<AudioSource>();
        source.clip = new AudioClip();
        return source;
    }

    public void PlayMenu()
    {
        menu.Play();
    }

    public void StopMenu()
    {
        menu.Stop();
    }

    public void PlayWeapons()
    {
        weapons.Play();
    }

    public void StopWeapons()
    {
        weapons.Stop();
    }

    public void PlayGet()
    {
        effect.Play();
    }

    public void PlayUpgrade()
    {
        effect.Play();
    }
}
