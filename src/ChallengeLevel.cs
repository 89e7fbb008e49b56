// A challenge level as the settlement pays it: the base gold of the level.
public class ChallengeLevel
{
    public int BasicGoldCoin;
}
