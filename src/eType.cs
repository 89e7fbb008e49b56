// How a charged shot ends for the player: the charge succeeds or fails.
public enum eType
{
    Success,
    Fail
}
