// Stand-in for TalkingData's game-analytics account (TDGAAccount): no analytics here; only held in a field.
public class TDGAAccount
{
}
