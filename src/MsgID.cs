// The messages sent by id alone.
public static class MsgID
{
    // The player enters the stage set in its data.
    public class StageEnterC_S_
    {
    }
}
