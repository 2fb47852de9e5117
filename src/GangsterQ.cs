using UnityEngine;

/// <summary>
/// A gangster. Alive and in play, it shoots at the player every few seconds unless the player
/// hides, and reloads after a few shots until its animation reports ReloadComplete. Each hit counts
/// for the player's accuracy; a kill by a hit on the head is a headshot.
/// </summary>
public class GangsterQ : MonoBehaviour
{
    public const float ShootInterval = 5;
    public const float Damage = 5;
    public const int ShotsPerClip = 3;
    public System.Action<string> callback;
    public int health = 100;
    float nextShot;
    int shots;
    bool reloading;
    bool dead;

    void Start()
    {
        nextShot = Time.time + ShootInterval;
        callback("idle");
    }

    void Update()
    {
        if (dead || reloading || GameR.gameState != GameState.GAMEPLAY || Time.time < nextShot)
            return;
        nextShot = Time.time + ShootInterval;
        if (shots == ShotsPerClip)
        {
            shots = 0;
            reloading = true;
            callback("reload");
            return;
        }
        shots++;
        callback("shoot");
        if (PlayUI.playUIScript.bHide)
            return;
        GameObject painFadeObj = new GameObject("PainFade");
        PainFade painFade = painFadeObj.AddComponent<PainFade>();
        painFade.painFadeObj = painFadeObj;
        painFade.FadeIn(Color.red, 0.5f);
        PlayerR player = PlayerRManager.player;
        player.setBlood(player.blood - Damage * (1 - player.defensePower));
        PlayUI.playUIScript.updatePlayData();
    }

    void ReloadComplete()
    {
        reloading = false;
        if (!dead)
            callback("idle");
    }

    void ApplyDamage(int power)
    {
        Hit(power, false);
    }

    public void Hit(int power, bool bHeadshot)
    {
        if (dead)
            return;
        PlayerRManager.player.shoothited++;
        health -= power;
        if (health > 0)
            return;
        dead = true;
        callback("death");
        GangsterManagerS.Killed(bHeadshot);
    }
}
