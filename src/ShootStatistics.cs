// The statistics of the level played: the stars won.
public class ShootStatistics
{
    public int star;
}
