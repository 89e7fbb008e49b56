/*
 * Plays named sound effects from the AudioSources under this object, but only when the sound
 * manager reports sound as on.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundController : MonoBehaviour {

    [SerializeField]
    public AudioSource bgm;
    public Dictionary<string, AudioSource> sounds;
    private static SoundController _instance;

    void Awake()
    {
        sounds = new Dictionary<string, AudioSource>();
        // Inactive children are skipped by default. The bgm source and sources without a clip are
        // left out, and when two clips share a name the later source overwrites the earlier one.
        foreach (AudioSource source in GetComponentsInChildren<AudioSource>())
            if (source != bgm && source.clip != null)
                sounds[source.clip.name] = source;
    }

    void Start() { }

    void Update() { }

    public void Play(string soundName)
    {
        // An unknown name throws KeyNotFoundException from the dictionary lookup.
        if (IsSoundOn())
            sounds[soundName].Play();
    }

    public void Play(string soundName, float delaySecs)
    {
        // The sound-on check happens when the delayed call runs, not when it is scheduled.
        StartCoroutine(_Util.DelayCallback(delaySecs, () => Play(soundName)));
    }

    public void Stop(string soundName) { }

    public bool IsSoundOn()
    {
        bool result = VELVEREN.Sound.SoundManager.GetInstance().IsSoundOn();
        return result;
    }

    public static SoundController instance
    {
        get
        {
            return null;
        }
    }
}
