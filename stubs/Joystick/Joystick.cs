// Stand-in for the Joystick Pack's Joystick component: the game only finds it to toggle the Button beside it.
using UnityEngine;

public class Joystick : MonoBehaviour
{
}
