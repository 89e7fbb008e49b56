using AW.GameSystem;
using UnityEngine;
using UnityEngine.UI;
using AW.Asset;
using static Global;

public class MateSkillInfo : MonoBehaviour
{
	/// <summary>
	/// SerializeField lets these private references be set in the Inspector and saved with the
	/// prefab.
	/// </summary>
	[SerializeField]
	private Image icon;
	[SerializeField]
	private Image bgText;
	[SerializeField]
	private Text textInfo;
	[SerializeField]
	private Sprite icon_crown;
	[SerializeField]
	private Sprite icon_gold;
	[SerializeField]
	private Sprite icon_Awakewind;
	[SerializeField]
	private Sprite icon_times;
	[SerializeField]
	private Sprite icon_disableWind;
	[SerializeField]
	private Sprite bgText_blue;
	[SerializeField]
	private Sprite bgText_green;
	// Shows the mate's skill: the icon of its skill type and its description, on the green ground
	// for the wind skills and the blue one for the others.
	public void OnInit(int mateId)
	{
		quarolio.GameMateDefine mate = quarolio.DBManager.Instance.GetConfigById<quarolio.GameMateDefine>(mateId);
		Sprite[] icons = { icon_crown, icon_gold, icon_Awakewind, icon_times, icon_disableWind };
		MateSkillType type = (MateSkillType)mate.mateSkillType;
		icon.sprite = icons[(int)type];
		bgText.sprite = type == MateSkillType.AddWindResistance || type == MateSkillType.RemoveWindNextRound ? bgText_green : bgText_blue;
		textInfo.text = mate.skillDescription;
	}
}
