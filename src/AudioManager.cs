using UnityEngine;

// The game's music player: one looping source for the background music, paused while the app is away.
public class AudioManager : MonoSingleton<AudioManager>
{
    private AudioSource music;

    public static AudioManager getInstance()
    {
        return Instance;
    }

    protected override void OnAwake()
    {
        music = gameObject.AddComponent<AudioSource>();
        music.loop = true;
    }

    public void PlayGameMusic(string name)
    {
        music.clip = Resources.Load<AudioClip>("Sound/" + name);
        music.Play();
    }

    public void Pause()
    {
        music.Pause();
    }

    public void ReplayAudio()
    {
        music.UnPause();
    }
}
