using Http.Proto;

public partial class DungonOwnWeaponItemCtrl
{
    // Shows a weapon kit the player carries, with its bullets.
    public void Init(ItemRet kit)
    {
        InitData(kit.Id);
        ResetBullets();
    }
}
