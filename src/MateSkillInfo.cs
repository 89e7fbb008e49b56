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
	public void OnInit(int mateId)
	{		
	}
}
