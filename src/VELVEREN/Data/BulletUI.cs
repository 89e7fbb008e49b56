namespace VELVEREN.Data
{
    // The shells shown in the shooting UI: a full clip of the player's weapon.
    public class BulletUI : Singleton<BulletUI>
    {
        public int shells;

        public void initShell()
        {
            shells = PlayerProxy.Instance.param.Arm.clip;
        }
    }
}
