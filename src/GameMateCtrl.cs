using System.Collections.Generic;
using AW;
using quarolio;
using UnityEngine;

public class GameMateCtrl : MonoBehaviour
{
	private void Awake()
	{
	}

	// The model shows the mate of this id; its data is correct once the mate is in the table.
	public void OnInit(int mateId)
	{
		id = mateId;
		curGameMate = DBManager.Instance.GetConfigById<GameMateDefine>(mateId);
		isDataCorrect = curGameMate != null;
	}

	public void SetMateEquipmentInfo(int id, bool isComplete)
	{
	}

	/// <summary>
	/// Unity calls this when the object or its scene is destroyed.
	/// </summary>
	private void OnDestroy()
	{
	}

	private int id;

	public List<GameObject> goEquipments;

	private GameMateDefine curGameMate;

	/// <summary>
	/// Both materials come from the Inspector; each stays null until assigned there.
	/// </summary>
	[SerializeField]
	private Material matCartoon;

	[SerializeField]
	private Material matStandard;

	private bool isDataCorrect;

	public float lineRange;

	public float offsetW;
}
