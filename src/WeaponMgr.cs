// The arcade weapons: whether an arrow is ready on the bow.
public class WeaponMgr
{
    public static readonly WeaponMgr Instance = new WeaponMgr();

    public bool arrowReady;

    public void ArrowStatus(bool ready)
    {
        arrowReady = ready;
    }
}
