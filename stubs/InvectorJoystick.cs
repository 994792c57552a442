// Stand-in for the Invector joystick asset's joystick: only the flag that the gameplay script sets.
using UnityEngine;

public class InvectorJoystick : MonoBehaviour
{
    public bool stopMovement;
}
