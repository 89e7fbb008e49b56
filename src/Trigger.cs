// The places of the game that trigger client events.
public enum Trigger
{
    Main
}
