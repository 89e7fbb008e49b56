// The game's models as the slot machine changes them: gold goes to the player's coins.
public class ModelManager
{
    public static readonly ModelManager manager = new ModelManager();

    public void UpdateGoldMoney(int gold)
    {
        MoneySys.Instance.AddMoney(gold);
    }
}
