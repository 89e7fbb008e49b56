// Records the unlocks: an index of the unlock list (WeaponCenter.WeaponC2WUnlockIndex) makes that
// weapon the player's, saved at once.
public class WebUnlockMgr
{
    public void SubmitChange(int unlockIndex)
    {
        WeaponCenter center = Singleton<WeaponCenter>.Instance;
        center.UnlockWeapon(center.weaponList[unlockIndex].id);
    }
}
