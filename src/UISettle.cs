/*
 * Shows a settlement reward and credits currency. OnSettleRewardCurrency should be called first,
 * since it stores the amounts that PalyEnterAni uses to pick the box sprite and that PlayfigureAni
 * counts up to. PalyEnterAni calls ReceiveCurrency, which fills the labels and, when givingWeapon
 * is set, credits currency through SetCurrency, whose coroutine reveals the receive button after
 * one GainGold clip length.
 */
using DG.Tweening;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class UISettle : MonoBehaviour
{
	public Transform rectTrans;

	[SerializeField]
	private Animation ani;

	public Transform parents;

	[HideInInspector]
	public int dollars;

	[HideInInspector]
	public int diamonds;

	[SerializeField]
	private Text dollarText;

	[SerializeField]
	private Text diamondText;

	[SerializeField]
	private Image Box;

	public GameObject cn_Get;

	public GameObject en_Get;

	[SerializeField]
	private Button clickToReceive;

	[HideInInspector]
	public GivingWeaponsPanel givingWeapon;

	private void Awake()
	{
		dollars = 0;
		diamonds = 0;
	}

	public void OnSettleRewardCurrency(int dollars, int diamonds)
	{
		this.dollars = dollars;
		this.diamonds = diamonds;
		ani.transform.Find("mask/Container/Text").GetComponent<Text>().text =
			Contents.instance.GetContents(7);
		clickToReceive.transform.Find("Text").GetComponent<Text>().text =
			Contents.instance.GetContents(8);
	}

	public float PalyEnterAni()
	{
		// Both amounts zero picks the diamond box; both nonzero leaves Box's sprite unchanged.
		if (dollars == 0)
		{
			Box.sprite = parents.Find("boxBg_diamond").GetComponent<Image>().sprite;
		}
		else if (diamonds == 0)
		{
			Box.sprite = parents.Find("boxBg_gold").GetComponent<Image>().sprite;
		}
		ReceiveCurrency();
		// Speed is one over the clip length, so real play time is the length squared: a 2 s clip
		// runs at speed 0.5 for 4 s.
		ani["bgmask"].speed = 1f / ani["bgmask"].length;
		ani.Play("bgmask");
		// The fade time and return value are 60% of the GainGold length, e.g. 2 s gives 1.2 s.
		float num = ani["GainGold"].length * 0.6f;
		ani["GainGold"].speed = 1f / ani["GainGold"].length;
		ani.transform.Find("table/GameObject/GainGold").gameObject.SetActive(value: true);
		float endAlpha = 0f;
		ani["GainGold"].normalizedTime = 0.1f;
		ani.Play("GainGold");
		ani.transform.Find("table/GameObject/GainGold/bg")
			.GetComponent<Image>().DOKill();
		ani.transform.Find("table/GameObject/GainGold/bg")
			.GetComponent<Image>().DOFade(endAlpha, num);
		return num;
	}

	public void PlayfigureAni(float length)
	{
		// Each count runs for 40% of length, e.g. 1.2 gives 0.48 s; (int)t truncates, so the text
		// steps from 0 up to dollars.
		DOTween.To(delegate (float t)
		{
			ani.transform.Find("table/GameObject/GainGold/Container/Text")
				.GetComponent<Text>().text = Contents.instance.GetContents(148) + (int)t;
		}, 0f, (float)dollars, length * 0.4f);
		if (diamonds > 0)
		{
			// The diamond count writes the same Text as the dollar count, with its own prefix, at
			// the same time.
			DOTween.To(delegate (float t)
			{
				ani.transform.Find("table/GameObject/GainGold/Container/Text")
					.GetComponent<Text>().text = Contents.instance.GetContents(200) + (int)t;
			}, 0f, (float)diamonds, length * 0.4f);
		}
	}

	private void ReceiveCurrency()
	{
		RectTransform component = en_Get.transform.GetChild(0).GetComponent<RectTransform>();
		RectTransform component2 = cn_Get.transform.GetChild(0).GetComponent<RectTransform>();
		RectTransform component3 = en_Get.transform.GetChild(1).GetComponent<RectTransform>();
		RectTransform component4 = cn_Get.transform.GetChild(1).GetComponent<RectTransform>();
		// Child 0 and child 1 of en_Get receive Contents entries 5 and 6; child 0 and child 1 of
		// cn_Get receive 9 and 10.
		Text[] array = new Text[]
		{
			component.GetComponent<Text>(),
			component3.GetComponent<Text>(),
			component2.GetComponent<Text>(),
			component4.GetComponent<Text>()
		};
		for (int i = 0; i < array.Length; i++)
		{
			array[0].text = Contents.instance.GetContents(5);
			array[1].text = Contents.instance.GetContents(6);
			array[2].text = Contents.instance.GetContents(9);
			array[3].text = Contents.instance.GetContents(10);
		}
		if (parents.Find("neon(Clone)/UI/UINewSettle/parent/InviteReward"))
		{
			parents.Find("neon(Clone)/UI/UINewSettle/parent/InviteReward").
				gameObject.SetActive(value: false);
		}
		// Reading weaponList[0] needs a non-empty list; a first weapon id above zero doubles the
		// award. With no givingWeapon nothing is credited and delayMethod is not started.
		if (givingWeapon != null)
		{
			if (givingWeapon.weaponList[0].weaponId > 0)
			{
				SetCurrency(2);
				return;
			}
			SetCurrency();
		}
	}

	private void SetCurrency(int multiple = 1)
	{
		int count = 0;
		int count2 = 0;
		// Tutorial credits a random 4000 to 5999 dollars and ignores multiple; the other listed
		// modes scale their award by multiple, e.g. an event gold award of 300 with multiple 2
		// credits 600. Unlisted modes credit nothing but still start delayMethod.
		switch (Singleton<LocalDataManager>.Instance.mLevelMode)
		{
		case Global.GameLevelType.tutorial:
			count = UnityEngine.Random.Range(4000, 6000);
			Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Dollars, count);
			break;
		case Global.GameLevelType.events:
			count = Singleton<EventMgr>.Instance.AwardGoldNum * multiple;
			count2 = Singleton<EventMgr>.Instance.AwardDiamondNum * multiple;
			Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Dollars, count);
			Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Diamond, count2);
			break;
		case Global.GameLevelType.dailyChallenge:
			count2 = Singleton<DailyChallenge>.Instance.AwardDiamondNum * multiple;
			Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Diamond, count2);
			break;
		case Global.GameLevelType.fightGold:
			count = Singleton<DataManager>.Instance.mAwardNum * multiple;
			Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Dollars, count);
			break;
		}
		StartCoroutine(delayMethod());
	}

	// Shows the receive button once the gain animation has played.
	private IEnumerator delayMethod()
	{
		yield return new WaitForSeconds(ani["GainGold"].length);
		clickToReceive.gameObject.SetActive(true);
	}
}
