/*
 * A MonoBehaviour that holds scene references for hit feedback: Inspector-set combo, energon and
 * target-logo GameObjects and a ShootView, plus a camera and width and height values that the
 * Inspector does not set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using quarolio.data;

public class FightFloatingWordContrl : MonoBehaviour
{
	private void Start()
	{
	}

	public void FloatingWords(Currency currency, TargetObject target)
	{
	}

	public void FloatingWordsWithCombo(Vector3 hitPos)
	{
	}

	public void FloatingEnergon(ShootView view, Vector3 hitPos)
	{
	}

	public void FloatingTargetLogo(ShootView view, Vector3 hitPos)
	{
	}

	public Vector3 GetInspectorRotationValueMethod(Transform transform)
	{
		return default(Vector3);
	}

	private IEnumerator PlayFlyAnim(CrownAccessInfo crownAccessInfo, GameObject go, PlayerInfo curPlayer, Vector3 mHitPos, float length)
	{
		return null;
	}

	[SerializeField]
	private GameObject combo;

	[SerializeField]
	private GameObject energon;

	[SerializeField]
	private GameObject targetLogo;

	/// <summary>
	/// This field is not serialized, so it starts null on each instance until code assigns it.
	/// </summary>
	private Camera uiCamera;

	[SerializeField]
	private ShootView view;

	private float width;

	private float height;

	private const string prefabName = "TextItem";

	/// <summary>
	/// HideInInspector keeps this public list out of the Inspector, while other scripts can still
	/// read and fill it.
	/// </summary>
	[HideInInspector]
	public List<ComboItem> comboItemList;
}
