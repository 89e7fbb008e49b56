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
	}
	private void OnPurchase()
	{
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
		// Bought in the store through the game's purchase path: paid, the pack is given; unpaid,
		// the tip plays and nothing is given.
		OnBuy buy = new OnBuy();
		buy.iap_name = sku;
		buy.quantity = rewardCoins;
		buy.payCallback = OnPurchaseSuccess;
		buy.payfailCallback = () => tipAni.Play();
		Singleton<OnBuy>.Instance.BuyThingsForProps(buy);
	}
	private void OnIOSClickPurchase(string sku)
	{
		OnClickPurchase(sku);
	}
}
