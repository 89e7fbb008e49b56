// The game's events.
public enum GameEventType
{
    PlayAnimationByName
}
