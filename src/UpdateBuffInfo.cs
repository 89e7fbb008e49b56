// A buff of the battle, by its type.
public class UpdateBuffInfo
{
    public int type;
}
