using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// The fields item, level, isWeapon and isPureFree are public but hidden from the Inspector, so
/// they can only be set from code, not in the scene.
/// </summary>
public class GivingWeaponsPanel : MonoBehaviour {

    private void Awake()
    {
        btn.onClick.AddListener(OnClickGift);
    }

    private void Start()
    {
       
    }

    public void OnGiveCurrency()
    {
    }

    // Offers the weapon as a gift: given at once when free, else for watching a video.
    public void OnGiveWeapon(int weaponID, bool isFree)
    {
        this.weaponID = weaponID;
        isWeapon = true;
        isPureFree = isFree;
        gun.sprite = weaponID == 16 ? weapon_16 : weapon_2;
        img_weapon.SetActive(true);
        img_box.SetActive(false);
        go_panel.SetActive(true);
    }

   public void SetTheLanguage()
    {
    }

    // Gives the gift (a free one at once, another once its video is watched): the weapon is the
    // player's, saved, and the panel closes.
    private void OnClickGift()
    {
        System.Action<bool> give = watched =>
        {
            if (watched)
            {
                Singleton<WeaponCenter>.Instance.UnlockWeapon(weaponID);
                go_panel.SetActive(false);
            }
        };
        if (isPureFree)
        {
            give(true);
            return;
        }
        AppInit.Instance.mAppsFlyer.PlayVideo(VideoType.VideoSmall, give);
    }

    public void DoJob()
    {
    }

    private void OnClickWeapon()
    {
    }

    private void OnClickOnIOS()
    {
    }

    private void OnChoise(int level)
    {
    }
    private void worker(StageWrapperData wrapperData)
    {
    }

    private void UseWeapon(int id)
    {
    }

    public Text mText;

    private LanguageInfo languageInfo;

    [SerializeField]
    private Button btn;

    private int weaponID;

    [HideInInspector]
    public ChallengeItem item;

    [HideInInspector]
    public int level;

    public Animation ani;

    public Text rewardName;

    public GameObject currlevel;

    [SerializeField]
    private GameObject img_box;

    [SerializeField]
    private GameObject img_weapon;

    /// <summary>
    /// Defaults to false, and so does isPureFree.
    /// </summary>
    [HideInInspector]
    public bool isWeapon = false;

    [SerializeField]
    private GameObject go_panel;

    [SerializeField]
    private UISettle settle;

    [SerializeField]
    private Image gun;

    [SerializeField]
    private Sprite weapon_16;

    [SerializeField]
    private Sprite weapon_2;

    [HideInInspector]
    public bool isPureFree = false;

    // The weapons this panel gives; the settlement reads the first.
    [HideInInspector]
    public List<quarolio.AdWeaponInfo> weaponList = new List<quarolio.AdWeaponInfo>();
}
