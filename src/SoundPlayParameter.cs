using UnityEngine;
using VELVEREN.Sound;

// One sound to play and where.
public class SoundPlayParameter
{
    public Vector3 position;
    public SoundEnum sound;

    public SoundPlayParameter(Vector3 position, SoundEnum sound)
    {
        this.position = position;
        this.sound = sound;
    }
}
