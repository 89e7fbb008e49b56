using UnityEngine;

// The interface sounds, as clips under Resources/Sound.
public static class SoundType
{
    public static AudioClip Push
    {
        get { return Resources.Load<AudioClip>("Sound/Push"); }
    }

    public static AudioClip Click
    {
        get { return Resources.Load<AudioClip>("Sound/Click"); }
    }
}
