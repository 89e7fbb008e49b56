// How the popup mask looks: the plain dark one, or the one behind settlement panels.
public enum MaskType
{
    Normal,
    TypeB
}
