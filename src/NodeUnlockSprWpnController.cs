using UnityEngine;
using UnityEngine.UI;

// The unlock node of a super weapon: the unlock ads watched for it out of the two it needs.
public class NodeUnlockSprWpnController : MonoBehaviour
{
	public int weaponId;

	public Text countText;

	private int watched;

	public void Init()
	{
		watched = WeaponUnlockManager.get(weaponId);
	}

	public void ShowView(bool updateText)
	{
		gameObject.SetActive(watched < 2);
		if (updateText)
		{
			countText.text = watched + "/2";
		}
	}
}
