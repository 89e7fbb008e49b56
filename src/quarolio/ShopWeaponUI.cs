/*
 * Shows shop weapon art in a UI Image by matching ids, as strings, against a serialized sprite
 * table, optionally resizing the image to the sprite, and enabling the image from a shoot-effect
 * state. ChangeWeaponTo remembers the last numeric id it drew so repeated calls skip the lookup
 * unless refresh is set, while CreatModle looks up every time. The other classes hold scene
 * references, ad-weapon counters and an ad panel. AdWeaponView's ad button starts a small rewarded
 * video and hands the watched flag, its weapon type name and 1 to OnPlayAd.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace quarolio
{
	public class ShopWeaponUI : MonoBehaviour
	{
		[Header("Variables")]
		[SerializeField]
		private Image image;

		[Header("Variables")]
		[SerializeField]
		private WeaponSpriteInfo[] weaponSprites;

		[SerializeField]
		private bool nativeSize;

		// Shows the weapon's model.
		public void UpdateView(WeaponModel weapon)
		{
			// The model id is turned into text with ToString and must equal a table entry's id
			// exactly, character for character, to be found.
			CreatModle(weapon.model.id.ToString());
		}

		// Shows the weapon's icon (at its own size when nativeSize is set).
		public void CreatModle(string weaponId)
		{
			image.sprite = FindSprite(weaponId, weaponSprites);
			if (nativeSize)
			{
				// This resizes the image's RectTransform to the pixel size of the sprite just
				// assigned.
				image.SetNativeSize();
			}
		}

		/// <summary>
		/// Only ChangeWeaponTo updates this, and it starts at 0. A first call with id 0 therefore
		/// skips the lookup unless refresh is true. After CreatModle changes the sprite, a call
		/// with the cached id also leaves the sprite alone unless refresh is set.
		/// </summary>
		private uint shownWeapon;

		// Shows weaponId's sprite in the given shoot-effect state; refresh redraws the sprite even
		// when that weapon is shown already.
		public void ChangeWeaponTo(uint weaponId, int state, bool refresh = false)
		{
			if (refresh || shownWeapon != weaponId)
			{
				image.sprite = FindSprite(weaponId.ToString(), weaponSprites);
				shownWeapon = weaponId;
			}
			// This runs on every call, even when the sprite is left alone, so the image's
			// visibility always follows the latest state.
			updateShootEffectUIForSettlementForcedRefresh(state);
		}

		// The settlement shows the weapon's shoot effect unless its state is 0 (none).
		public void updateShootEffectUIForSettlementForcedRefresh(int state)
		{
			// Disabling the Image hides it without clearing its sprite, so a later non-zero state
			// shows the same weapon again.
			image.enabled = state != 0;
		}

		// The weapons the shop offers, in the weapon table's order.
		public List<WeaponDefine> data
		{
			// The table is read on every access rather than cached, so the result reflects
			// whatever DBManager holds at that moment.
			get { return DBManager.Instance.Tables.Weapon; }
		}

		// The fruit props the weapon on show needs.
		public static int curWeaponPropNum;

		// The weapon list's selected entry.
		public class ItemLayout
		{
			public int m_selectIdx;
		}

		public ItemLayout itemLayout = new ItemLayout();

		public Text title;

		// Shows the text of this language id as the title.
		public void SetTitle(int languageId)
		{
			title.text = global::Global.GetLanguage(languageId);
		}

		private Sprite FindSprite(string weaponId, WeaponSpriteInfo[] sprites)
		{
			foreach (WeaponSpriteInfo info in sprites)
			{
				if (info.id == weaponId)
				{
					// Returns at the first match. String == compares ordinally, so "07" does not
					// match "7" and case must agree.
					return info.sprite;
				}
			}
			return null;
		}
	}

	public class OpenRigidBodyOnShoot : MonoBehaviour
	{
		public Rigidbody _rigidbody;

		private bool isOpen;

		private void Start()
		{
		}

		private void OnDestroy()
		{
		}

		private void OnTargetBeHit(TargetObject targetObject, ShootResult sr)
		{
		}
	}

	public class AdWeaponInfo
	{
		private static string PLAYER_PREFAB_KEY;

		private static string TEMP_WEAPON_KEY;

		public int weaponId;

		public int totalCount;

		private string key;

		private int _currentCount;

		public static List<AdWeaponInfo> bowList;

		public static List<AdWeaponInfo> dartsList;

		public int CurrentCount
		{
			get
			{
				return 0;
			}
			set
			{
			}
		}

		public void SaveAdInfo()
		{
		}

		public void SaveTempWeapon()
		{
		}

		public static void ClearTempWeapon()
		{
		}

		public static int GetTempWeapon()
		{
			return 0;
		}

		private string GetKey()
		{
			return null;
		}

		static AdWeaponInfo()
		{
		}
	}

	public class AdWeaponView : MonoBehaviour
	{
		[Header("Variables")]
		[SerializeField]
		private Slider slider;

		[Header("Variables")]
		[SerializeField]
		private GameObject sliderHandle;

		[Header("Variables")]
		[SerializeField]
		private GameObject[] lines;

		[SerializeField]
		private GameObject loading;

		[SerializeField]
		private GameObject play;

		[SerializeField]
		private Button btnAd;

		[SerializeField]
		private Button btnPlay;

		[Header("Variables")]
		[SerializeField]
		private GameObject locked;

		[Header("Variables")]
		[SerializeField]
		private GameObject unlock;

		[Header("Variables")]
		[SerializeField]
		private Text text;

		[Header("Variables")]
		[SerializeField]
		private Text unLockText;

		[Header("Variables")]
		[SerializeField]
		public ShopWeaponUI weaponUIBow;

		[Header("Variables")]
		[SerializeField]
		public ShopWeaponUI weaponUIDarts;

		private EnterViewPanel enterView;

		private AdWeaponInfo info;

		private Coroutine cor;

		private Global.WeaponType weaponType;

		public void Init(EnterViewPanel enterView)
		{
		}

		public void InitSlider(AdWeaponInfo info)
		{
		}

		private void InitText(AdWeaponInfo info)
		{
		}

		private void ShowLock()
		{
		}

		private void ShowUnLock()
		{
		}

		private void Loading()
		{
		}

		private void CancleLoading()
		{
		}

		// Plays a rewarded video toward the ad weapon; OnPlayAd is told how it went.
		public void OnClickAd()
		{
			// The lambda runs when the video reports back. The watched flag becomes OnPlayAd's
			// success argument, the weapon type's enum name its string argument, and 1 its int
			// argument.
			AppInit.Instance.mAppsFlyer.PlayVideo(VideoType.VideoSmall, watched => OnPlayAd(watched, weaponType.ToString(), 1));
		}

		private void OnPlayAd(bool success, string s, int i)
		{
		}

		private void LoadingTimeout()
		{
		}

		private void SaveAdInfo()
		{
		}

		private void CheckObtainWeapon()
		{
		}
	}

	public class TargetInfo : MonoBehaviour
	{
		public Text[] scores;

		public RewardData rewardData = new RewardData();

		public void initScores(StageWrapperData wrapperData)
		{
		}
	}

	public class AdArrow : MonoBehaviour
	{
		[Header("Variables")]
		[SerializeField]
		private GameObject[] stars;

		[Header("Variables")]
		[SerializeField]
		private Button btnWatch;

		[Header("Variables")]
		[SerializeField]
		private Button btnContinue;

		[SerializeField]
		private Text text;

		[SerializeField]
		private GameObject loading;

		[SerializeField]
		private GameObject play;

		public Image image;

		public Sprite arrow;

		public Sprite darts;

		public Action OnQuit;

		public Action OnWatchEnd;

		private GameObject NoEnoughCoin;

		private Coroutine cor;

		public static AdArrow ShowAdPanel(ChallengeDataDefine challenge, int currentScore, Global.WeaponType weaponType)
		{
			return null;
		}

		private void Start()
		{
		}

		private void SetStar(int star)
		{
		}

		private void OnClickWatch()
		{
		}

		private void LoadingTimeout()
		{
		}

		private void WatchCallBack(bool success, string lbl, int amount)
		{
		}

		private void OnClickContinue()
		{
		}

		private void Quit()
		{
		}

		public void TipOfNoAd()
		{
		}

		private void Loading()
		{
		}

		private void CancleLoading()
		{
		}

		private int CalcStar(ChallengeDataDefine challenge, int currentScore)
		{
			return 0;
		}
	}
}
