// Stand-in for the engine maker's mobile joystick asset: an empty behaviour; the game only turns it on and off.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
