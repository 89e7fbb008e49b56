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
	public void OnPurchaseSuccess()
	{
	}
	/// <summary>
	/// The sku string names the store product to buy.
	/// </summary>
	public void OnClickPurchase(string sku)
	{
	}
	private void OnIOSClickPurchase(string sku)
	{
	}
}
