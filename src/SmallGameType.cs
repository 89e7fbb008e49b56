// The small games of the map: the star-exchanged treasure boxes, else the crown ones.
public enum SmallGameType
{
    Normal,
    Treasure
}
