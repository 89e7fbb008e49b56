// Where an ad is shown from, as the ad reports tell it.
public class AdParam
{
    public string Pos;
}
