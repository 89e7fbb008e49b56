using UnityEngine;

// The game's music player: one looping source for the background music, paused while the app is away.
public class AudioManager : MonoSingleton<AudioManager>
{
    private AudioSource music;

    public static AudioManager getInstance()
    {
        return Instance;
    }

    public static AudioManager instance
    {
        get { return Instance; }
    }

    // Plays a sound effect clip once, by its name.
    public void PlaySound(string name)
    {
        music.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
    }

    // The UI's sounds: a button's click, and an effect by name.
    public static void OnClickButton()
    {
        Instance.PlaySound("click");
    }

    public static void PlayBtnSound()
    {
        OnClickButton();
    }

    public static void OnPlayFx(string name)
    {
        Instance.PlaySound(name);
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

    // Plays a sound effect once where the object is.
    public void Play3dSe(string name, Transform at)
    {
        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sound/" + name), at.position);
    }

    // The clip of a sound id of the sound table.
    private AudioClip SoundClip(int id)
    {
        return Resources.Load<AudioClip>("Sound/" + quarolio.DBManager.Instance.Tables.GetSoundByID(id).name);
    }

    // Plays a sound id once, as an effect.
    public void PlaySfx(int id)
    {
        music.PlayOneShot(SoundClip(id));
    }

    // Plays a sound id as the background music.
    public void PlayMusic(int id)
    {
        music.clip = SoundClip(id);
        music.Play();
    }

    // Plays a sound id once where the listener is.
    public void PlayClipAtPoint(int id)
    {
        AudioSource.PlayClipAtPoint(SoundClip(id), transform.position);
    }
}
