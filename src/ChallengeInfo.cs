// The player's progress in one challenge mode: the chapter reached, the chapter the unlock shows at,
// the star, silver and gold marks, and whether the mode is newly unlocked.
public class ChallengeInfo
{
    public int Mode;
    public int Charpterid;
    public int Unlocklevel;
    public bool IsUnLockNewMode;
    public int Starlevel;
    public int Computelevel;
    public int Silver;
    public int Goldlevel;
}
