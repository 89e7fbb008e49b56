// The scene switch: whether it is open, and whether its next switch is skipped.
public class Switch
{
    public static readonly Switch I = new Switch();

    public bool SkipSwitch;
    public bool open;
}
