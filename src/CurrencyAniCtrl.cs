using System.Collections;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200007B RID: 123
[Token(Token = "0x200007B")]
public class CurrencyAniCtrl : MonoBehaviour
{
	// Token: 0x06000424 RID: 1060
	[Token(Token = "0x6000424")]
	[Address(RVA = "0x1A127FC", Offset = "0x1A127FC", VA = "0x1A127FC")]
	private void Start()
	{
	}

	// Token: 0x06000425 RID: 1061
	[Token(Token = "0x6000425")]
	[Address(RVA = "0x1A12800", Offset = "0x1A12800", VA = "0x1A12800")]
	private IEnumerator OnFly(List<GameObject> mImage, Vector3 endPos, int currencyCount, Global.CurrencyType type)
	{
		// Each icon flies to the counter a tenth of a second after the one before and hides there;
		// once the last has landed the counter shows the new amount.
		foreach (GameObject image in mImage)
		{
			// The icon is switched on before its tween so it is seen for the whole flight; only
			// the tween's callback switches it off again.
			image.SetActive(true);
			// Each tween lasts 0.5 s. The foreach variable is fresh on each pass, so each callback
			// hides its own icon.
			LeanTween.move(image, endPos, 0.5f).setOnComplete(() => image.SetActive(false));
			// Icons leave 0.1 s apart: with five icons, the last leaves at 0.4 s and lands at 0.9
			// s.
			yield return new WaitForSeconds(0.1f);
		}
		// This wait matches the 0.5 s tween length, so the counter changes 0.1 s after the last
		// icon lands (1.0 s with five). Change the two together. With an empty list the counter
		// changes after this 0.5 s alone.
		yield return new WaitForSeconds(0.5f);
		// Any type other than Diamond writes to the coin text.
		Text counter = type == Global.CurrencyType.Diamond ? diamondsTxt : coinsTxt;
		// currencyCount replaces the shown text, so it has to be the new total rather than the
		// amount gained.
		counter.text = currencyCount.ToString();
	}

	// Token: 0x06000426 RID: 1062
	[Token(Token = "0x6000426")]
	[Address(RVA = "0x1A128F4", Offset = "0x1A128F4", VA = "0x1A128F4")]
	public void PlayCurrencyAni(int level, ChallengeItem item)
	{
	}

	// Token: 0x06000427 RID: 1063
	[Token(Token = "0x6000427")]
	[Address(RVA = "0x1A12C68", Offset = "0x1A12C68", VA = "0x1A12C68")]
	public void OnFlyCurrency(ChallengeItem item, int coins, int diamonds)
	{
	}

	// Token: 0x06000428 RID: 1064
	[Token(Token = "0x6000428")]
	[Address(RVA = "0x1A12D24", Offset = "0x1A12D24", VA = "0x1A12D24")]
	public ChallengeItem getCurrItem(int level)
	{
		return null;
	}

	// Token: 0x06000429 RID: 1065
	[Token(Token = "0x6000429")]
	[Address(RVA = "0x1A12E28", Offset = "0x1A12E28", VA = "0x1A12E28")]
	public float GetAniLength()
	{
		return 0f;
	}

	// Token: 0x04000377 RID: 887
	[Token(Token = "0x4000377")]
	[SerializeField]
	[FieldOffset(Offset = "0x18")]
	private List<GameObject> mCoins;

	// Token: 0x04000378 RID: 888
	[Token(Token = "0x4000378")]
	[SerializeField]
	[FieldOffset(Offset = "0x20")]
	private List<GameObject> mDiamonds;

	// Token: 0x04000379 RID: 889
	[Token(Token = "0x4000379")]
	[SerializeField]
	[FieldOffset(Offset = "0x28")]
	private Transform mTransCoin;

	// Token: 0x0400037A RID: 890
	[Token(Token = "0x400037A")]
	[SerializeField]
	[FieldOffset(Offset = "0x30")]
	private Transform mTransDiamond;

	// Token: 0x0400037B RID: 891
	[Token(Token = "0x400037B")]
	[SerializeField]
	[FieldOffset(Offset = "0x38")]
	private GameObject go;

	// Token: 0x0400037C RID: 892
	[Token(Token = "0x400037C")]
	[SerializeField]
	[FieldOffset(Offset = "0x40")]
	private Transform parent;

	// Token: 0x0400037D RID: 893
	[Token(Token = "0x400037D")]
	[SerializeField]
	[FieldOffset(Offset = "0x48")]
	private Transform trans_Coin;

	// Token: 0x0400037E RID: 894
	[Token(Token = "0x400037E")]
	[SerializeField]
	[FieldOffset(Offset = "0x50")]
	private Transform trans_Diamond;

	// Token: 0x0400037F RID: 895
	[Token(Token = "0x400037F")]
	[SerializeField]
	[FieldOffset(Offset = "0x58")]
	private Animation ani;

	// Token: 0x04000380 RID: 896
	[Token(Token = "0x4000380")]
	[SerializeField]
	[FieldOffset(Offset = "0x60")]
	private Text coinsTxt;

	// Token: 0x04000381 RID: 897
	[Token(Token = "0x4000381")]
	[SerializeField]
	[FieldOffset(Offset = "0x68")]
	private Text diamondsTxt;

	// Token: 0x04000382 RID: 898
	[Token(Token = "0x4000382")]
	[SerializeField]
	[FieldOffset(Offset = "0x70")]
	private Animation aniRoot;

	// Plays the light over the challenge items when a new mode unlocks.
	public void ShowLight()
	{
		aniRoot.Play();
	}
}
