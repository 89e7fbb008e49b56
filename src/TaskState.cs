// The new player's tasks: still going, or all done.
public enum TaskState
{
    Doing,
    FinishAll
}
