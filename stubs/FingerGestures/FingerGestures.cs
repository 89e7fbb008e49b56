// Stand-in for the FingerGestures input asset: a finger's position read from the engine's touches, or the mouse for finger 0.
using UnityEngine;

public static class FingerGestures
{
    public static Vector2 GetFingerPosition(int finger)
    {
        Touch[] touches = Input.touches;
        if (finger < touches.Length)
        {
            return touches[finger].position;
        }
        return finger == 0 ? (Vector2)Input.mousePosition : Vector2.zero;
    }
}
