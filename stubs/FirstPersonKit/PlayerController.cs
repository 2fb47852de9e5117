// Stand-in for the first-person controller kit (not this project's code): the player's body. It
// takes the HUD's jump (a short hop) and crouch (a toggle) requests.
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public const float JumpHeight = 1;
    public bool crouched;
    float landTime = -1;

    void Update()
    {
        PlayUI hud = PlayUI.playUIScript;
        if (hud.bJump)
        {
            hud.bJump = false;
            if (landTime < 0)
            {
                transform.localPosition += Vector3.up * JumpHeight;
                landTime = Time.time + 0.5f;
            }
        }
        if (landTime >= 0 && Time.time >= landTime)
        {
            transform.localPosition -= Vector3.up * JumpHeight;
            landTime = -1;
        }
        if (hud.bCrouch)
        {
            hud.bCrouch = false;
            crouched = !crouched;
        }
    }
}
