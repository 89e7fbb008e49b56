// The arena of the battle being played: its level, and which settlement button was clicked last.
public class GameArena : Singleton<GameArena>
{
    public enum BtnClickednNum
    {
        None,
        Douclick
    }

    public static BtnClickednNum BtnClickStatus;

    public int Level;
}
