namespace VELVEREN.FSM
{
    // The game play states whose changes reach IGameState listeners.
    public enum GameState
    {
        None = 1,
        Login,
        LevelChanged,
        MuteChanged
    }
}
