// The kinds of stage a level can be.
public enum StageType
{
    Normal,
    RedGreen
}
