// Stand-in for the first-person controller kit (not this project's code): on the main camera, it
// holds the weapons object and sets the camera's field of view, zoomed while the HUD is scoped.
using UnityEngine;

public class CameraKick : MonoBehaviour
{
    public GameObject weaponObj;

    void Update()
    {
        PlayerWeapons weapons = weaponObj.GetComponent<PlayerWeapons>();
        WeaponBehavior weapon = weapons.weaponOrder[weapons.currentWeapon].GetComponent<WeaponBehavior>();
        bool scoped = PlayUI.playUIScript != null && PlayUI.playUIScript.bSight && weapon != null;
        GetComponent<Camera>().fieldOfView = scoped ? weapon.zoomFOV : GameR.fov;
    }
}
