using System.Collections.Generic;
using UnityEngine;

public class SoundController : MonoBehaviour {

    [SerializeField]
    public AudioSource bgm;
    /// <summary>
    /// Unity does not serialize a Dictionary, so it cannot be set in the Inspector and has to be
    /// filled in code.
    /// </summary>
    public Dictionary<string, AudioSource> sounds;
    private static SoundController _instance;

    void Awake() { }

    void Start() { }

    void Update() { }

    public void Play(string soundName) { }

    public void Play(string soundName, float delaySecs) { }

    public void Stop(string soundName) { }

    public bool IsSoundOn()
    {
        bool result = false;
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
