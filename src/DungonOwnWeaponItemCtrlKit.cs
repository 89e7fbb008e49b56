using System;
using System.Collections;
using Http.Proto;

public partial class DungonOwnWeaponItemCtrl
{
    // Shows a weapon kit the player carries, with its bullets.
    public void Init(ItemRet kit)
    {
        InitData(kit.Id);
        ResetBullets();
    }

    // Keeps the ad mark up for a while after the ad, then runs the rest.
    private IEnumerator AdHide(float seconds, Action done)
    {
        return _Util.DelayCallback(seconds, done);
    }
}
