// Stand-in for the first-person controller kit (not this project's code): a weapon. While it is
// the one shown it reloads when the HUD asks (a clip becomes bullets after the gun's RELOAD
// seconds) and, while the fire button is held in play, fires a bullet every FRATES seconds at what
// the camera aims at.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public GameObject weaponMesh;
    public float zoomFOV = 60;
    public int ammo;
    float reloadEnd = -1;
    float nextShot;

    void OnEnable()
    {
        reloadEnd = -1;
    }

    /// <summary>Copies the current gun's clips into ammo.</summary>
    public void SetAmmo()
    {
        ammo = GameR.weaponManager.GetCurSelectWeapon().clips;
    }

    void Update()
    {
        PlayUI hud = PlayUI.playUIScript;
        WeaponR gun = GameR.weaponManager.GetCurSelectWeapon();
        if (hud.bReload)
        {
            if (reloadEnd < 0 && (gun.clips <= 0 || gun.bullets >= gun.bulletsPerClip))
                hud.bReload = false;
            else if (reloadEnd < 0)
                reloadEnd = Time.time + gun.RELOAD;
            else if (Time.time >= reloadEnd)
            {
                reloadEnd = -1;
                gun.bullets = gun.bulletsPerClip;
                gun.setClips(gun.clips - 1);
                SetAmmo();
                hud.bReload = false;
            }
            return;
        }
        if (!FireBtnClick.bPressedFireBtn || GameR.gameState != GameState.GAMEPLAY || gun.bullets <= 0 || Time.time < nextShot)
            return;
        nextShot = Time.time + gun.FRATES;
        gun.bullets--;
        PlayerRManager.player.shootCount++;
        Transform aim = Camera.main.transform;
        RaycastHit hit;
        if (Physics.Raycast(aim.position, aim.forward, out hit))
            hit.transform.gameObject.SendMessage("ApplyDamage", gun.attackPower, SendMessageOptions.DontRequireReceiver);
        if (gun.bSniper)
            hud.ShowWpFromSniper();
    }
}
