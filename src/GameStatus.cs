// The screens of the practice game.
public enum GameStatus
{
    PracticeMain,
    PracticeFight
}
