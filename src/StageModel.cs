// The stage being played: the player's level, and whether it is a fifth level (5, 10...) that
// gives the big reward box.
public class StageModel
{
    public static readonly StageModel I = new StageModel();

    public int GetPlayerLevel()
    {
        return Global.currLevel;
    }

    public bool isReward5or10()
    {
        return GetPlayerLevel() > 0 && GetPlayerLevel() % 5 == 0;
    }
}
