// One settlement's rewards: the player, the dollars, diamonds and items won, the multiple they are
// paid at, and the item and level they came from.
public class MutiRewardDatas
{
    public int PlayerID;
    public int DollarChange;
    public int DiamondChange;
    public int ItemChange;
    public int Multiple;
    public int ItemID;
    public int Level;

    public MutiRewardDatas(int playerId, int dollarChange, int diamondChange, int itemChange, int multiple, int itemId, int level)
    {
        PlayerID = playerId;
        DollarChange = dollarChange;
        DiamondChange = diamondChange;
        ItemChange = itemChange;
        Multiple = multiple;
        ItemID = itemId;
        Level = level;
    }
}
