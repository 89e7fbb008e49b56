using UnityEngine;

// Loads the game's sound clips by their sound id.
public class AudioLoader
{
    public static readonly AudioLoader inst = new AudioLoader();

    public AudioClip LoadCTAClip(int id)
    {
        return Resources.Load<AudioClip>("Audio/" + id);
    }
}
