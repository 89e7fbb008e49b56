using UnityEngine;
using UnityEngine.UI;
using AW.Game.Gui;
using static Global;

public class MateSkillContrl : MonoBehaviour
{
	private VELVEREN.Data.PlayerProxy PlayerProxy
	{
		get
		{
			return default(VELVEREN.Data.PlayerProxy);
		}
	}
	
	[SerializeField]
	private GameObject goPrefab; //原物件
	[SerializeField]
	private Transform content; //滚动轴
	[SerializeField]
	private Transform mTransPoint; //点位预设置
	private const string BTN_NAME = "BtnSkillInfo";
	public Button btn_removeWind;
	private bool hasSkill = false;
	[SerializeField]
	private Button btnClose;

	private bool isInit = false;
	/// <summary>
	/// Not serialized, so the Inspector never fills it; it stays null until code assigns it.
	/// </summary>
	private VELVEREN.Data.PlayerProxy _playerProxy = null;

	void Awake()
	{
		btn_removeWind.onClick.AddListener(OnClickRemoveWind);
	}

	void Start()
	{
		HandleMateSkill();
	}
	private void OnDestroy()
	{
	}
	// The skill of the mate the player fights beside, once that mate is collected: its info item
	// in the list, and the remove-wind button when that is its skill.
	private void HandleMateSkill()
	{
		int mateId = DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect;
		hasSkill = IsCollected(mateId);
		if (!hasSkill)
		{
			return;
		}
		GameObject item = Instantiate(goPrefab, content);
		item.name = BTN_NAME;
		item.GetComponent<MateSkillInfo>().OnInit(mateId);
		ShowRemoveWindBtn();
	}
	
	/// <summary>
	/// Whether the player has the mate (all its fragments collected and claimed).
	/// </summary>
	private bool IsCollected(int mateId)
	{
		return neo.MessageRecorder.Instance.GetMateIsHave(mateId);
	}
	private void ShowRemoveWindBtn()
	{
		quarolio.GameMateDefine mate = quarolio.DBManager.Instance.GetConfigById<quarolio.GameMateDefine>(DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect);
		btn_removeWind.gameObject.SetActive(mate.mateSkillType == (int)MateSkillType.RemoveWindNextRound);
	}
	
	// The skill is spent: the next round has no wind.
	private void OnClickRemoveWind()
	{
		WindManager.Instance.OnOpenOrCloseWind(true);
		btn_removeWind.gameObject.SetActive(false);
	}
	void OnShowSkillInfo()
	{
	}
}
