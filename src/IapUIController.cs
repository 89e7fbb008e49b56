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

	private void Start() {}
	public void Show(PracticeMainPanel panel) {}
	public void OnClickBack() {}
	public void SetCoinText(int coins) {}
	/// <summary>
	/// Android success is private, while the iOS one is public; both take a list of purchased bag
	/// names.
	/// </summary>
	private void OnPurchaseSuccessAndroid(List<string> bagNames) 
	{
	}

	public void OnPurchaseSuccessIOS(List<string> bagNames)
	{
	}

	public void OnInChinese()
	{
	}
}
