using System.Collections.Generic;
using UnityEngine;

// The scene's camera targets: what the camera may turn to; a destroyed target is taken off.
public class SwitchScene
{
    public static readonly SwitchScene Instance = new SwitchScene();
    public readonly List<Transform> targets = new List<Transform>();

    public void OnDestroyTarget(Transform target)
    {
        targets.Remove(target);
    }
}
