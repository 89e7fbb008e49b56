/*
 * A missing clip plays nothing; otherwise a temporary object holding an AudioSource sits at the
 * position and is destroyed after the clip's length.
 */
using System;
using UnityEngine;

// Plays a one-shot sound (Resources/Sound/<name>) at its position, then calls done.
public static class SoundPlay
{
    public static void Shoot(SoundPlayParameter param, Action done)
    {
        AudioClip clip = Resources.Load<AudioClip>("Sound/" + param.sound);
        if (clip != null)
        {
            GameObject go = new GameObject("OneShot_" + param.sound);
            go.transform.position = param.position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            UnityEngine.Object.Destroy(go, clip.length);
        }
        // done runs at once, not when the sound ends.
        done?.Invoke();
    }
}
