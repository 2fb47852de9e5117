using UnityEngine;

/// <summary>The decoy the player throws: bHasEgg while one is out; it is gone after liveTime
/// seconds.</summary>
public class Egg : MonoBehaviour
{
    public static bool bHasEgg;
    public static float liveTime = 10;
    float bornTime;

    void Awake()
    {
        bHasEgg = true;
        bornTime = Time.time;
    }

    void Update()
    {
        if (Time.time - bornTime >= liveTime)
        {
            bHasEgg = false;
            Destroy(gameObject);
        }
    }
}
