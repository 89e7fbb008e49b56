using System;
using System.Collections;
using UnityEngine;

// The shot at an interactive target under the crosshair: no flight is simulated, the shot object
// reaches the target after a fixed time.
public class Act_ShootInteracitveTarget : MonoBehaviour
{
    // The action kept on a shot object, added the first time.
    public static Act_ShootInteracitveTarget ShareOne(GameObject roleShot)
    {
        Act_ShootInteracitveTarget act = roleShot.GetComponent<Act_ShootInteracitveTarget>();
        return act != null ? act : roleShot.AddComponent<Act_ShootInteracitveTarget>();
    }

    public void ShootInteractiveTarget(TargetObject target, float hitTime, VELVEREN.Sound.SoundManager soundMgr, Action onHit)
    {
        StartCoroutine(Hit(target, hitTime, onHit));
    }

    private IEnumerator Hit(TargetObject target, float hitTime, Action onHit)
    {
        yield return new WaitForSeconds(hitTime);
        transform.position = target.transform.position;
        if (onHit != null)
        {
            onHit();
        }
    }
}
