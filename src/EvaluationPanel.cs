using System.Collections.Generic;
using Il2CppDummyDll;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

// Token: 0x0200007E RID: 126
[Token(Token = "0x200007E")]
public class EvaluationPanel : MonoBehaviour
{
	// Token: 0x06000432 RID: 1074
	[Token(Token = "0x6000432")]
	[Address(RVA = "0x1852894", Offset = "0x1852894", VA = "0x1852894")]
	private void Awake()
	{
		// Each star button under its node picks its count; the images under the other node light up to it.
		btnStarList = node_star_btn.GetComponentsInChildren<Button>();
		// The image count drives the loop, so node_star_btn needs at least as many buttons as
		// node_star_img has children, paired by order. GetComponentsInChildren skips inactive
		// buttons by default, which would shift that pairing.
		imgStarList = new Transform[node_star_img.childCount];
		for (int i = 0; i < imgStarList.Length; i++)
		{
			// This is copied to a local so each listener keeps its own value; capturing i would
			// give every button the value i holds after the loop. Button 0 selects 1 star.
			int star = i + 1;
			imgStarList[i] = node_star_img.GetChild(i);
			// selectIndex counts from 1, and 0 means no star has been picked yet.
			btnStarList[i].onClick.AddListener(() => { selectIndex = star; OnSelectStar(); });
		}
		btn_rate.onClick.AddListener(OnClickRate);
		btn_RateOnStore.onClick.AddListener(RateOnStore);
		// Tapping the background closes the panel just as choosing later does.
		btn_bg.onClick.AddListener(OnLater);
	}

	// Token: 0x06000433 RID: 1075
	[Token(Token = "0x6000433")]
	[Address(RVA = "0x1852C54", Offset = "0x1852C54", VA = "0x1852C54")]
	private void Start()
	{
	}

	// Token: 0x06000434 RID: 1076
	[Token(Token = "0x6000434")]
	[Address(RVA = "0x1852E98", Offset = "0x1852E98", VA = "0x1852E98")]
	private void RateOnStore()
	{
		// The store is opened before the panel is destroyed, and both happen on the one tap.
		JumpGooglePlay();
		OnLater();
	}

	// Token: 0x06000435 RID: 1077
	[Token(Token = "0x6000435")]
	[Address(RVA = "0x1853330", Offset = "0x1853330", VA = "0x1853330")]
	private void OnLater()
	{
		// Destroy takes effect at the end of the frame and removes the whole panel object with its
		// children.
		Object.Destroy(gameObject);
	}

	// Token: 0x06000436 RID: 1078
	[Token(Token = "0x6000436")]
	[Address(RVA = "0x185356C", Offset = "0x185356C", VA = "0x185356C")]
	private void OnClickRate()
	{
		// Four or five stars ask for the store's rating; fewer show the thanks for the feedback.
		if (selectIndex >= 4)
			SetRateOnStoreInfo();
		else if (selectIndex > 0)
			feedBack.SetActive(true);
	}

	// Token: 0x06000437 RID: 1079
	[Token(Token = "0x6000437")]
	[Address(RVA = "0x1853570", Offset = "0x1853570", VA = "0x1853570")]
	private void SetRateOnStoreInfo()
	{
		// The stars and the rate button are hidden so the pick can no longer change, and the store
		// button takes their place.
		node_star_btn.gameObject.SetActive(false);
		btn_rate.gameObject.SetActive(false);
		btn_RateOnStore.gameObject.SetActive(true);
	}

	// Token: 0x06000438 RID: 1080
	[Token(Token = "0x6000438")]
	[Address(RVA = "0x18537CC", Offset = "0x18537CC", VA = "0x18537CC")]
	private void HintOnClick(bool isHint)
	{
	}

	// Token: 0x06000439 RID: 1081
	[Token(Token = "0x6000439")]
	[Address(RVA = "0x18538AC", Offset = "0x18538AC", VA = "0x18538AC")]
	private void OnClickBtnBg()
	{
	}

	// Token: 0x0600043A RID: 1082
	[Token(Token = "0x600043A")]
	[Address(RVA = "0x1852FE4", Offset = "0x1852FE4", VA = "0x1852FE4")]
	private void JumpGooglePlay()
	{
		Application.OpenURL("market://details?id=" + Application.identifier);
	}

	// Token: 0x0600043B RID: 1083
	[Token(Token = "0x600043B")]
	[Address(RVA = "0x18539F8", Offset = "0x18539F8", VA = "0x18539F8")]
	private void OnSelectStar()
	{
		// Images before selectIndex light up: with 3, images 0 to 2 show, and with 0 all are
		// hidden.
		for (int i = 0; i < imgStarList.Length; i++)
			imgStarList[i].gameObject.SetActive(i < selectIndex);
		// The rate button turns red only once a star is picked, matching OnClickRate, which does
		// nothing while selectIndex is 0.
		btn_rate.image.sprite = selectIndex > 0 ? btn_red : btn_gray;
	}

	// Token: 0x0600043C RID: 1084
	[Token(Token = "0x600043C")]
	[Address(RVA = "0x1852AC4", Offset = "0x1852AC4", VA = "0x1852AC4")]
	public void SetTheLanguage()
	{
	}

	// Token: 0x0600043D RID: 1085
	[Token(Token = "0x600043D")]
	[Address(RVA = "0x185313C", Offset = "0x185313C", VA = "0x185313C")]
	private void OnChoise(int level)
	{
	}

	// Token: 0x0600043E RID: 1086
	[Token(Token = "0x600043E")]
	[Address(RVA = "0x1853BB4", Offset = "0x1853BB4", VA = "0x1853BB4")]
	private void worker(StageWrapperData wraperData)
	{
	}

	// Token: 0x0600043F RID: 1087
	[Token(Token = "0x600043F")]
	[Address(RVA = "0x18532B4", Offset = "0x18532B4", VA = "0x18532B4")]
	private void OnClose()
	{
	}

	// Token: 0x04000392 RID: 914
	[Token(Token = "0x4000392")]
	[SerializeField]
	[FieldOffset(Offset = "0x18")]
	private Button btn_rate;

	// Token: 0x04000393 RID: 915
	[Token(Token = "0x4000393")]
	[FieldOffset(Offset = "0x20")]
	private int selectIndex;

	// Token: 0x04000394 RID: 916
	[Token(Token = "0x4000394")]
	[SerializeField]
	[FieldOffset(Offset = "0x28")]
	private Button btn_bg;

	// Token: 0x04000395 RID: 917
	[Token(Token = "0x4000395")]
	[SerializeField]
	[FieldOffset(Offset = "0x30")]
	private Button btn_RateOnStore;

	// Token: 0x04000396 RID: 918
	[Token(Token = "0x4000396")]
	[FieldOffset(Offset = "0x38")]
	public LanguageInfoNewVersion languageInfo;

	// Token: 0x04000397 RID: 919
	[Token(Token = "0x4000397")]
	[SerializeField]
	[FieldOffset(Offset = "0x40")]
	private Transform node_star_btn;

	// Token: 0x04000398 RID: 920
	[Token(Token = "0x4000398")]
	[SerializeField]
	[FieldOffset(Offset = "0x48")]
	private Transform node_star_img;

	// Token: 0x04000399 RID: 921
	[Token(Token = "0x4000399")]
	[FieldOffset(Offset = "0x50")]
	private Button[] btnStarList;

	// Token: 0x0400039A RID: 922
	[Token(Token = "0x400039A")]
	[FieldOffset(Offset = "0x58")]
	public Transform[] imgStarList;

	// Token: 0x0400039B RID: 923
	[Token(Token = "0x400039B")]
	[FieldOffset(Offset = "0x60")]
	private List<int> popUplevels;

	// Token: 0x0400039C RID: 924
	[Token(Token = "0x400039C")]
	[FieldOffset(Offset = "0x68")]
	[HideInInspector]
	public ChallengeItem item;

	// Token: 0x0400039D RID: 925
	[Token(Token = "0x400039D")]
	[FieldOffset(Offset = "0x70")]
	[HideInInspector]
	public int level;

	// Token: 0x0400039E RID: 926
	[Token(Token = "0x400039E")]
	[SerializeField]
	[FieldOffset(Offset = "0x78")]
	private Text feedback_text;

	// Token: 0x0400039F RID: 927
	[Token(Token = "0x400039F")]
	[SerializeField]
	[FieldOffset(Offset = "0x80")]
	private Text btn_text;

	// Token: 0x040003A0 RID: 928
	[Token(Token = "0x40003A0")]
	[SerializeField]
	[FieldOffset(Offset = "0x88")]
	private Text inviteTxt;

	// Token: 0x040003A1 RID: 929
	[Token(Token = "0x40003A1")]
	[SerializeField]
	[FieldOffset(Offset = "0x90")]
	private Text rateTxt;

	// Token: 0x040003A2 RID: 930
	[Token(Token = "0x40003A2")]
	[SerializeField]
	[FieldOffset(Offset = "0x98")]
	private GameObject text;

	// Token: 0x040003A3 RID: 931
	[Token(Token = "0x40003A3")]
	[SerializeField]
	[FieldOffset(Offset = "0xA0")]
	private GameObject arrow;

	// Token: 0x040003A4 RID: 932
	[Token(Token = "0x40003A4")]
	[SerializeField]
	[FieldOffset(Offset = "0xA8")]
	private Sprite btn_red;

	// Token: 0x040003A5 RID: 933
	[Token(Token = "0x40003A5")]
	[SerializeField]
	[FieldOffset(Offset = "0xB0")]
	private Sprite btn_gray;

	// Token: 0x040003A6 RID: 934
	[Token(Token = "0x40003A6")]
	[SerializeField]
	[FieldOffset(Offset = "0xB8")]
	private Animation ani;

	// Token: 0x040003A7 RID: 935
	[Token(Token = "0x40003A7")]
	[FieldOffset(Offset = "0xC0")]
	public GameObject feedBack;

	// Token: 0x040003A8 RID: 936
	[Token(Token = "0x40003A8")]
	[SerializeField]
	[FieldOffset(Offset = "0xC8")]
	private Animation hintAni;
}
