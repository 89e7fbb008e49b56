using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IapUIController : MonoBehaviour
{
	public Button btn_Back;
	/// <summary>
	/// Exactly three coin packs are wired here in the inspector.
	/// </summary>
	public IapUIItemController packCtrl_1;
	public IapUIItemController packCtrl_2;
	public IapUIItemController packCtrl_3;
	/// <summary>
	/// Restore-purchases panel for iOS.
	/// </summary>
	public RestorePanelForIOS restorePanel;
	public Animation nonOpenAni;
	private PracticeMainPanel mMainPanel;

	private void Start()
	{
		btn_Back.onClick.AddListener(OnClickBack);
	}
	public void Show(PracticeMainPanel panel)
	{
		mMainPanel = panel;
		gameObject.SetActive(true);
	}

	public void OnClickBack()
	{
		gameObject.SetActive(false);
	}
	public void SetCoinText(int coins) {}
	/// <summary>
	/// Android success (called by the packs when the store answers paid) and the iOS one both take
	/// a list of purchased bag names.
	/// </summary>
	public void OnPurchaseSuccessAndroid(List<string> bagNames) 
	{
		// Each pack named (by its reward id) is given.
		foreach (IapUIItemController pack in new[] { packCtrl_1, packCtrl_2, packCtrl_3 })
		{
			if (bagNames.Contains(pack.rewardID.ToString()))
			{
				pack.OnPurchaseSuccess();
			}
		}
	}

	public void OnPurchaseSuccessIOS(List<string> bagNames)
	{
		OnPurchaseSuccessAndroid(bagNames);
	}

	public void OnInChinese()
	{
	}
}
