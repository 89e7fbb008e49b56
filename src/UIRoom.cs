using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200019E RID: 414
public class UIRoom : MonoBehaviour
{
	// Token: 0x04000EC6 RID: 3782
	[SerializeField]
	private GameObject inRoom;

	// Token: 0x04000EC7 RID: 3783
	[SerializeField]
	private Sprite commRoom;

	// Token: 0x04000EC8 RID: 3784
	[SerializeField]
	private Sprite bossRoom;

	// Token: 0x04000EC9 RID: 3785
	[SerializeField]
	private Sprite awardRoom;

	// Token: 0x04000ECA RID: 3786
	[SerializeField]
	private Sprite angleRoom;

	// Token: 0x04000ECB RID: 3787
	[SerializeField]
	private Sprite demonRoom;

	// Token: 0x04000ECC RID: 3788
	[SerializeField]
	private Image roomTypeImg;

	// Token: 0x06000D94 RID: 3476 RVA: 0x001896268 File Offset: 0x001896268
	// The player is out of the room: the mark goes and the next room's kind is shown.
	public void LeaveRoom()
	{
		inRoom.SetActive(false);
		SetRoomTypeInfo();
	}

	// Token: 0x06000D95 RID: 3477 RVA: 0x00189626C File Offset: 0x00189626C
	// The last room of the level holds the boss; the others are common rooms.
	private void SetRoomTypeInfo()
	{
		roomTypeImg.sprite = BattleRoomManager.Instance.isFinishAllRoom() ? bossRoom : commRoom;
	}
}
