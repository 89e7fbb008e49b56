// The size an effect is shown at.
public enum ObjectSize
{
    Tiny,
    Small,
    Normal,
    Big
}
