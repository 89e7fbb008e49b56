// Carries out the mates page's requests on the player's data.
using quarolio;

public static class MessageCtrl
{
    // The mate takes off (sets out) with its finished equipment: it becomes the mate the player fights beside.
    public static void TakeOff(int mateId, MateEquipmentDefine equipment)
    {
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = mateId;
    }
}
