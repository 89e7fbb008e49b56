// What an arrow does at a target: stick in it, pass into a receiver, or go underground.
public enum GameObjectType
{
    NORMAL,
    RECEIVE,
    UNDERGROUND
}
