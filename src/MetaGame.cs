// The meta game a level belongs to, and the kind of gold it pays.
public class MetaGame
{
    public MetaGameType GoldType;
}
