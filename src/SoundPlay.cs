using System;
using UnityEngine;

// Plays a one-shot sound (Resources/Sound/<name>) at its position, then calls done.
public static class SoundPlay
{
    public static void Shoot(SoundPlayParameter param, Action done)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + param.sound);
        if (clip != null)
            AudioSource.PlayClipAtPoint(clip, param.position);
        done?.Invoke();
    }
}
