// The new player's tasks: click buttons, get gold, change gold.
public enum TaskType
{
    AddClickBtn,
    GetGold,
    ChangeGold
}
