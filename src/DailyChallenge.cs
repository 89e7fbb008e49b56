// The daily challenge: the diamonds it awards.
public class DailyChallenge
{
    public int AwardDiamondNum;
}
