namespace VELVEREN.Sound
{
    // The layer bits of a sound table row: background music or sound effect.
    public enum LayerType
    {
        Music = 1 << 0,
        SoundFx = 1 << 1,
    }
}
