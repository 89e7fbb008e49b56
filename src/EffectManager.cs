using System;
using UnityEngine;

// Plays effects from their prefabs: a plain effect, or a timeline that runs onDone after its
// frames (sixty a second).
public class EffectManager : Singleton<EffectManager>
{
    public GameObject PlayEffect(string path)
    {
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>(path));
    }

    public void PlayTimelineEffect(string path, Action onDone, int frames)
    {
        PlayEffect(path);
        LeanTween.delayedCall(frames / 60f, onDone);
    }
}
