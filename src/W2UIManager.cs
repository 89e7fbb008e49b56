// The battle screen's state as the enemies read it: a multi-player battle, the super mode, and
// the gatling invitation that a dropped bomb fills.
public class W2UIManager
{
    public static readonly W2UIManager instance = new W2UIManager();
    public static bool isSupperMode;
    public bool isMultiple;
    public GatlingInvate gatlingInvate;

    // The invitation to the gatling gun: it is armed once a bomb reaches the player's hand.
    public class GatlingInvate
    {
        public bool handGunHadBoom;

        public void SetHandGunHadBoom()
        {
            handGunHadBoom = true;
        }
    }
}
