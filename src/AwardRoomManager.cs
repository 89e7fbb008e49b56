using UnityEngine;

// The rooms of the practice level: the battle rooms of the view's scene, read when the UI loads.
public class AwardRoomManager : MonoBehaviour
{
    public void InitRoomList()
    {
        BattleRoomManager.Instance.LoadRooms(FindObjectOfType<BaseShootView>().ab_sceneFileName);
    }
}
