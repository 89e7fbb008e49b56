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
	}

	void Start()
	{
	}
	private void OnDestroy()
	{
	}
	private void HandleMateSkill()
	{
	}
	
	/// <summary>
	/// Yields false whenever reached, since default(bool) is false.
	/// </summary>
	private bool IsCollected(int mateId)
	{
		return default(bool);
	}
	private void ShowRemoveWindBtn()
	{
	}
	
	private void OnClickRemoveWind()
	{
	}
	void OnShowSkillInfo()
	{
	}
}
