/*
 * Runs a rate-the-app prompt. Awake puts a portrait or landscape prompt prefab under the scene's
 * Canvas. DoEvaluate then finds a controller, and Show stores the yes and no callbacks and wires
 * the two buttons. Both buttons end in CloseUI, which plays the closing animation, runs the no
 * callback if it is still set, and destroys the object. IsEvaluateLv tells callers which levels
 * should trigger the prompt.
 */
using ixdato;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EvaluateController : MonoBehaviour
{
	[SerializeField]
	private Text inviteLanguage;
	[SerializeField]
	private Text later;
	[SerializeField]
	private Text rateIt;
	[SerializeField]
	private Button btn_go;
	[SerializeField]
	private Button btn_later;
	public Animation mAni;
	private OnClicked clickYes;
	private OnClicked clickNo;
	private const int mEvaluateLanguageID = 20000;
	static private int[] mPopUplevels = new int[] { 6, 51};

	private static string mPrefabName = "EvaluateController";
	private static string mPrefabName_h = "EvaluateController_h";

	public delegate void OnClicked();

	private void Awake()
	{
		bool isH = LanguageManager.GetInstance().IsHorizontal();
		bool isHAndPad = LanguageManager.GetInstance().IsPAD_H();
		// Landscape phones get the _h layout. Landscape tablets and every portrait device fall
		// through to the default prefab.
		if (isH && !isHAndPad)
		{
			GameObject prefab = Resources.Load<GameObject>(mPrefabName_h);
			GameObject gameObject = Instantiate(prefab);
			gameObject.transform.SetParent(GameObject.Find("Canvas").transform);
			// SetParent keeps the world transform by default, so scale and position are reset to
			// sit centred at the Canvas origin.
			gameObject.transform.localScale = Vector3.one;
			gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
			return;
		}
		GameObject prefab2 = Resources.Load<GameObject>(mPrefabName);
		GameObject gameObject2 = Instantiate(prefab2);
		gameObject2.transform.SetParent(GameObject.Find("Canvas").transform);
		gameObject2.transform.localScale = Vector3.one;
		gameObject2.transform.localPosition = new Vector3(0f, 0f, 0f);
	}

	public void Show(OnClicked cbYes, OnClicked cbNo)
	{
		clickYes = cbYes;
		clickNo = cbNo;
		btn_go.onClick.AddListener(OnClickGo);
		btn_later.onClick.AddListener(OnClickLater);
	}

	private void OnClickGo()
	{
		string appPackage = Application.identifier;
		string value = "market://details?id=" + appPackage;
		Application.OpenURL(value);
		if (clickYes != null)
			clickYes();
		// The player said yes, so the no callback is not run on closing.
		clickNo = null;
		CloseUI();
	}

	private void OnClickLater()
	{
		CloseUI();
	}

	private void CloseUI()
	{
		// Closing always animates first. The callback and the destroy follow on timers so the
		// animation can play.
		mAni.Play();
		if (clickNo != null)
		{
			// The 0.5 s delay is shorter than the 0.6 s destroy, so the no callback runs before
			// the object and its coroutines go away.
			StartCoroutine(InvokeClick_No(0.5f));
		}
		StartCoroutine(DestroyGameObject_Coroutine(0.6f));
	}
	private IEnumerator InvokeClick_No(float sec)
	{
		yield return new WaitForSeconds(sec);
		clickNo();
	}
	IEnumerator DestroyGameObject_Coroutine(float sec)
	{
		yield return new WaitForSeconds(sec);
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// Shows the prompt that the scene holds (its Awake built the panel); false when there is none.
	/// </summary>
	public static bool DoEvaluate(OnClicked cbYes, OnClicked cbNo)
	{
		EvaluateController controller = FindObjectOfType<EvaluateController>();
		if (controller == null)
			return false;
		controller.Show(cbYes, cbNo);
		return true;
	}

	public static bool IsEvaluateLv(int curLv)
	{
		for (int i = 0; i < mPopUplevels.Length; i++)
		{
			// Only the listed levels match. For example, 6 or 51 returns true and 7 returns false.
			if (mPopUplevels[i] == curLv)
			{
				return true;
			}
		}
		return false;
	}

}
