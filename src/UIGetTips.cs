/*
 * Spawns hidden reward icons and flies them to given end points. InitPos must run first: it clones
 * goPos into a column of markers under mTransContent, and OnInIt picks start points among those
 * children by index, using indices 0 to 8 and the last three, so it needs at least nine markers.
 * OnInIt adds one reveal-and-fly step per reward to the shared OnComplete delegate, then starts
 * the Action coroutine if any step is queued.
 */
using DG.Tweening;
using neocfg;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.U2D;

public partial class UIGetTips : MonoBehaviour
{
	public enum GetItemType
	{
		AddBullet,
		AddMateEquipment,
		AddWeaponEquipment,
		Other
	}

	[SerializeField]
	private Image Icon;

	[SerializeField]
	private Sprite icon_bullet;

	[SerializeField]
	private Sprite icon_equipment;

	[SerializeField]
	private Sprite bullet_bg;

	[SerializeField]
	private Sprite equipment_bg;

	[SerializeField]
	private Image bg;

	private LTDescr ltd;

	[SerializeField]
	private GameObject goBulletItem;

	[SerializeField]
	private GameObject goWeaponItem;

	[SerializeField]
	private GameObject goMateItem;

	[SerializeField]
	private GameObject goWeapon;

	[HideInInspector]
	public int maxCount;

	private int curindex;

	[SerializeField]
	private Transform mTransContent;

	[SerializeField]
	private GameObject goPos;

	public Action OnComplete;

	public Transform weaponEndPos;

	private int tempIndex;

	private float heightY;

	private float spacingX;

	private float itemWidth;

	private float spacingY;

	private int columnCount;

	private SpriteAtlas mSpriteAtlas;

	/// <summary>
	/// GetWeaponIcon reads the atlas loaded here, so it depends on Awake having run.
	/// </summary>
	private void Awake()
	{
		mSpriteAtlas = neotodo.ResMgr.Load("sprite/ui_theme/atlas_theme1/uiatlas_theme1").ToObject<SpriteAtlas>();

	}

	/// <summary>
	/// Marker i sits at weaponEndPos.x, z 100, and y equal to the end y minus i times (end y minus
	/// heightY) divided by count, so the column starts at the end point and steps toward heightY.
	/// Example: end y 10, heightY 0 and count 5 give a step of 2 and markers at 10, 8, 6, 4, 2.
	/// </summary>
	public void InitPos(int count)
	{
		float num = 0f;
		float num2 = weaponEndPos.position.y - heightY;
		float num3 = num2 / (float)count;
		for (int i = 0; i < count; i++)
		{
			num = weaponEndPos.position.x;
			GameObject obj = UnityEngine.Object.Instantiate(goPos);
			obj.SetActive(value: true);
			obj.name = "GetItemPos_" + i;
			obj.transform.SetParent(mTransContent.transform);
			obj.transform.position = new Vector3(num, weaponEndPos.position.y - num3 * (float)i, 100f);
		}
	}

	/// <summary>
	/// Routes each entry by iTemId: 1 is a bullet, 2 to 8 and 11 to 16 fly to endPos_Weapon, 9 and
	/// 10 fly to endPos_Mate, and other ids are skipped. Handlers are only added to OnComplete
	/// here, never removed.
	/// </summary>
	public void OnInIt(UIGetItem item, Vector3 endPos_bullet, Vector3 endPos_Weapon, Vector3 endPos_Mate)
	{
		int num = 0;
		for (int i = 0; i < item.Items.Count; i++)
		{
			num = item.Items[i].iTemId;
			switch (num)
			{
				case 1:
					{
						GameObject mItem = UnityEngine.Object.Instantiate(goBulletItem);
						mItem.SetActive(false);
						SpriteAtlas icon = Singleton<SpriteAtlasManager>.Instance.GetIcon(UIDefine.IconType.item1);
						// An amount of 10 looks up the sprite "10_bluebullets" in the item1 atlas.
						mItem.GetComponent<Image>().sprite = icon.GetSprite(item.Items[i].amount.ToString() + "_bluebullets");
						mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(0, 9)).transform.position;
						OnComplete += delegate
						{
							mItem.SetActive(value: true);
							// Integer Random.Range excludes its upper bound, so the roll is 1 to
							// 99 and 3 of those values move the bullet to one of the last three
							// markers.
							if (UnityEngine.Random.Range(1, 100) <= 3)
							{
								mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(mTransContent.childCount - 3, mTransContent.childCount)).transform.position;
							}
							SoundMgr.Instance.PlayFillInBulletSound();
							mItem.transform.DOLocalMove(endPos_bullet, 0.3f).OnComplete(delegate
							{
								SoundMgr.Instance.PlayBulletGoSound();
								mItem.SetActive(value: false);
							});
						};
						break;
					}
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
					{
						GameObject mItem = UnityEngine.Object.Instantiate(goWeaponItem);
						mItem.SetActive(false);
						mItem.GetComponent<Image>().sprite = GetWeaponEquipmentOIcon(item.Items[i]);
						// The Vector2 drops the end point's z, so the tween ends at local z 0.
						Vector2 endPostion = endPos_Weapon;
						// Quality 2 starts at one of the last three markers, anything else at one
						// of the first nine.
						if (2 == GetWeaponEquipmentOItem(item.Items[i]).quality)
						{
							mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(mTransContent.childCount - 3, mTransContent.childCount)).transform.position;
						}
						else
						{
							mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(0, 9)).transform.position;
						}
						OnComplete += delegate
						{
							mItem.SetActive(value: true);
							// 40 of the 99 possible rolls move the item to one of the last three
							// markers before it flies.
							if (UnityEngine.Random.Range(1, 100) <= 40)
							{
								mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(mTransContent.childCount - 3, mTransContent.childCount)).transform.position;
							}
							mItem.transform.DOLocalMove(endPostion, 0.2f).OnComplete(delegate
							{
								StartCoroutine(SetPosition(mItem, mItem.GetComponent<RectTransform>().anchoredPosition));
								SoundMgr.Instance.PlayUIWingSound();
							});
						};
						break;
					}
				case 9:
				case 10:
					{
						GameObject mItem = UnityEngine.Object.Instantiate(goWeaponItem);
						mItem.SetActive(value: false);
						mItem.GetComponent<Image>().sprite = GetWeaponEquipmentOIcon(item.Items[i]);
						Vector2 endPostion = endPos_Mate;
						if (2 == GetWeaponEquipmentOItem(item.Items[i]).quality)
						{
							mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(mTransContent.childCount - 3, mTransContent.childCount)).transform.position;
						}
						else
						{
							mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(0, 9)).transform.position;
						}
						OnComplete += delegate
						{
							mItem.SetActive(value: true);
							if (UnityEngine.Random.Range(1, 100) <= 40)
							{
								mItem.transform.position = mTransContent.GetChild(UnityEngine.Random.Range(mTransContent.childCount - 3, mTransContent.childCount)).transform.position;
							}
							mItem.transform.DOLocalMove(endPostion, 0.2f).OnComplete(delegate
							{
								StartCoroutine(SetPosition(mItem, mItem.GetComponent<RectTransform>().anchoredPosition));
								SoundMgr.Instance.PlayUIWingSound();
							});
						};
						break;
					}
			}
		}
		if (OnComplete != null)
		{
			StartCoroutine(Action());
		}
	}

	public void OnInitWeapon(UIGetItem item)
	{
		float delta = 0.3f;
		StartCoroutine(delayMethod(delta, item));
	}

	private void Update()
	{
	}

	private Sprite GetWeaponIcon(int id)
	{
		return mSpriteAtlas.GetSprite(id.ToString());
	}

	private Sprite GetMateEquipmentOIcon(int id)
	{
		return null;
	}

	private void OnDestroy()
	{
	}
}
