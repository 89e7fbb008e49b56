// Carries out the mates page's requests on the player's data.
using quarolio;

public static class MessageCtrl
{
    // Takes the mate's equipment off: the mate no longer goes out beside the player.
    public static void TakeOff(int mateId, MateEquipmentDefine equipment)
    {
        DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = 0;
    }

    // Puts a mate's finished equipment on, when the player has the mate: it becomes the mate the player fights beside.
    public static void PutOn(int mateId)
    {
        if (neo.MessageRecorder.Instance.GetMateIsHave(mateId) && neo.MessageRecorder.Instance.GetEquipCount(mateId) > 0)
        {
            DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect = mateId;
        }
    }
}
