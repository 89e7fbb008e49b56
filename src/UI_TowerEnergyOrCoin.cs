// The tower's energy or coin award: a crown award pays its coins to the player.
public class UI_TowerEnergyOrCoin
{
    public void OpenCrownAward(string reward)
    {
        MoneySys.Instance.AddMoney(int.Parse(reward));
    }
}
