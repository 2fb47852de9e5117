// Stand-in for the first-person controller kit (not this project's code): the player's weapon
// objects; slot n holds gun n-1, slot 0 is empty hands.
using System.Collections;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int currentWeapon;

    /// <summary>Shows the weapon in the slot and hides the others.</summary>
    public IEnumerator SelectWeapon(int slot)
    {
        for (int i = 0; i < weaponOrder.Length; i++)
            weaponOrder[i].SetActive(i == slot);
        currentWeapon = slot;
        yield break;
    }
}
