// The channels S_AudioCenter plays on: one source each.
public enum AudioID
{
    Ui,
    Sfx
}
