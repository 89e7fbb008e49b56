using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class IapUIItemController : MonoBehaviour
{
	public Button btnPurchase;
	/// <summary>
	/// Coins and reward ID are set per pack in the inspector.
	/// </summary>
	public int rewardCoins;
	public IapUIController mIapCtrl;
	public int rewardID;
	[SerializeField]
	private Animation tipAni;
	public GameObject getIt;
	public GameObject purchaseText;

	private void Start()
	{
		btnPurchase.onClick.AddListener(OnPurchase);
	}
	// The pack is bought in the store by its reward id.
	private void OnPurchase()
	{
		OnClickPurchase(rewardID.ToString());
	}
	// The pack is paid: its coins are the player's (saved) and it shows as got.
	public void OnPurchaseSuccess()
	{
		LocalSaveModule.CurrentGlod += rewardCoins;
		getIt.SetActive(true);
		purchaseText.SetActive(false);
	}
	/// <summary>
	/// The sku string names the store product to buy.
	/// </summary>
	public void OnClickPurchase(string sku)
	{
		// Bought in the store through the game's purchase path: paid, the store panel gives the
		// pack bought; unpaid, the tip plays and nothing is given.
		OnBuy buy = new OnBuy();
		buy.iap_name = sku;
		buy.quantity = rewardCoins;
		buy.payCallback = () => mIapCtrl.OnPurchaseSuccessAndroid(new List<string> { sku });
		buy.payfailCallback = () => tipAni.Play();
		Singleton<OnBuy>.Instance.BuyThingsForProps(buy);
	}
	private void OnIOSClickPurchase(string sku)
	{
		OnClickPurchase(sku);
	}
}
