// The event being played: the gold and diamonds it awards.
public class EventMgr
{
    public int AwardGoldNum;
    public int AwardDiamondNum;
}
