// A weapon of the rank mode: its name, score and how it is gained (1 given, 2 bought); every
// weapon there costs the same price.
public class RankWeaponInfoItem
{
    public static int price = 15;

    public int ID;
    public string Name;
    public int Score;
    public int Gain;
}
