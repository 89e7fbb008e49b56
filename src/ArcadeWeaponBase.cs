using System;
using System.Collections;
using UnityEngine;

// The arcade weapon in the player's hands: draws from the touch point, then reports it is drawn.
public class ArcadeWeaponBase : MonoBehaviour
{
    public int iWeaponID;
    public float drawTime = 0.3f;
    public Vector3 drawStartPos;

    public void PJaka(Vector3 startPos, Action onDrawn)
    {
        drawStartPos = startPos;
        StartCoroutine(Draw(onDrawn));
    }

    private IEnumerator Draw(Action onDrawn)
    {
        yield return new WaitForSeconds(drawTime);
        if (onDrawn != null)
        {
            onDrawn();
        }
    }
}
