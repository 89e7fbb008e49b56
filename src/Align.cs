// The side a shot or an obstacle area belongs to.
public enum Align
{
    PLAYER,
    ENEMY
}
