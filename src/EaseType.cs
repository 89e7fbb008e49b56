// How a move eases from its start to its end.
public enum EaseType
{
    Linear,
    Sine,
    SineOut
}
