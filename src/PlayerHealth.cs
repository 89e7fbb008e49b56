// The player's health in battle; UnInit, when the battle is left, makes the next one start at full health.
public class PlayerHealth
{
    public static readonly PlayerHealth Intance = new PlayerHealth();

    public float hp = StaticConstants.maxHp;

    public void UnInit()
    {
        hp = StaticConstants.maxHp;
    }
}
