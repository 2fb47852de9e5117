using UnityEngine;

/// <summary>A gangster's head: a hit here is a head hit.</summary>
public class GangsterHead : MonoBehaviour
{
    void ApplyDamage(int power)
    {
        transform.parent.GetComponent<GangsterQ>().Hit(power, true);
    }
}
