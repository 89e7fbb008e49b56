// The game's state machine: the state being played (a board, a cleared board...).
public class GameManager : Singleton<GameManager>
{
    public object CurState;

    public object GetCurState()
    {
        return CurState;
    }
}
