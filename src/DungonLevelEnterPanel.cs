/**
 * level enter panel of game. panel show up after player click cell above the level map
 */
using UnityEngine;
using UnityEngine.UI;
using quarolio;
using Cfg;
using Framework.Notice;
using Framework.Audio;
using UnityEngine.Assertions;
using System.Linq;

public partial class DungonLevelEnterPanel : MonoBehaviour
{
    public Text textTargetScore;
    public Button btnEnter;
    private int levelId;
    public Button btnClose;
    public Image weaponShow;
    public Sprite weapon_rifle;
    public Sprite weapon_shotgun;

    [SerializeField]
    private GameObject goRewardItem;  // 奖励显示的PREFAB
    [SerializeField]
    private Sprite goldIcon;  // 金币的图标
    [SerializeField]
    private Sprite talentIcon;

    /// <summary>
    /// Cell index written to EnterCellID when the level is entered.
    /// </summary>
    private int mCellIndex;
    [SerializeField]
	private Animation mAni;
    /// <summary>
    /// Length of the entry animation, reused as the duration of the close tween.
    /// </summary>
    private float aniLength;
    /// <summary>
    /// Pending close tween; it is cancelled before a new close starts and when the panel is
    /// destroyed.
    /// </summary>
    private LTDescr ltd;

    private UnityEngine.U2D.SpriteAtlas m_spriteAtlas;

    void Start()
    {
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="levelId">关卡ID</param>
    public void OnInit(int levelId, int cellIndex)
    {
        mCellIndex = cellIndex;
        this.levelId = levelId;
        textTargetScore.text = LevelSys.Instance().GetLevelDefineById(levelId).TargetScore.ToString();
        btnEnter.onClick.AddListener(OnClickEnter);
        btnClose.onClick.AddListener(() => {  // jump to upper cell panel
            gameObject.transform.localScale = Vector3.one;
			if (ltd != null) {
				ltd.cancel ();
			}
			mAni.Play ("dungon_out_ani");
			// The 0-to-1 tween only serves as a timer: after aniLength seconds the panel destroys
			// itself.
			ltd = LeanTween.value (gameObject, 0f, 1f, aniLength);
			ltd.setOnComplete (() => {
				GameObject.Destroy (this.gameObject);
			});
        });

        // Picks the weapon image from the level's atlas name; when neither name matches, the
        // sprite is left unchanged.
        if (LevelSys.Instance().GetLevelDefineById(levelId).LevelAtlas.Contains("dun0021"))
        {
            weaponShow.sprite = weapon_shotgun;
        }
        else if (LevelSys.Instance().GetLevelDefineById(levelId).LevelAtlas.Contains("dun0022"))
        {
            weaponShow.sprite = weapon_rifle;
        }

        HandleRewardData(LevelSys.Instance().GetLevelDefineById(levelId));

		aniLength = mAni.GetClip ("dungon_in_ani").length;
		mAni.Play ();
    }



    /// <summary>
    /// Removes every child of the panel's own transform, because the reward items are parented
    /// directly to it; iterating from the end keeps the indices valid.
    /// </summary>
    private void HandleRewardData(quarolio.LevelDefine level)
    {
        // 清除原有奖励物
        for (int i = transform.childCount; i > 0; --i)
        {
            GameObject.Destroy(this.transform.GetChild(i - 1).gameObject);
        }
        // 备份一份当前关卡的奖励
        var awards = level.Award.ToList();

        // 如果是boss关卡，除此之外还需要显示boss的奖励(该奖励不需要显示在面板上)
        if (level.LevelType / 100 == 4) // 4 is boss
        {
            var bossAwards = SceneRoot.Instance.DB.GetDungonLevel().DungonInfo.BossAward;
            awards.Add(bossAwards);
        }

        // The x offset uses the index in awards, so skipped zero amounts leave gaps: amounts of 0,
        // 5 and 3 place items at 100 and 200.
        for (int i = 0; i < awards.Count; i++)
        {
            // 如果奖励为0，不显示
            if (awards[i].Amount <= 0)
            {
                continue;
            }

            // 创建子物体并计算其坐标
            GameObject obj = GameObject.Instantiate(goRewardItem);
            obj.transform.SetParent(this.transform);
            obj.transform.localScale = Vector3.one;
            (obj.transform as RectTransform).anchoredPosition = new Vector2(0 + 100 * i, 0);

            int type = awards[i].CurrencyType;

            // 只支持两种奖励
            if (type == 1)
            {
                obj.GetComponent<Image>().sprite = goldIcon;
                obj.name = obj.name.Replace("type", "1");
            }
            else
            {
                obj.GetComponent<Image>().sprite = talentIcon;
                obj.name = obj.name.Replace("type", "2");
            }
            // 更新文本显示
            obj.transform.GetChild(0).GetComponent<Text>().text = "x" + awards[i].Amount;
        }
    }

    /// <summary>
    /// Clears the cell lock except on level 100101, stores the level and cell to be entered, and
    /// resets the bullet count from the equipped kit's gun entry before starting play.
    /// </summary>
    private void OnClickEnter()
    {
        AudioManager.Instance.PlayMusic(301);

        // cancel current level lock state
        if (levelId != 100101)  // ignore lock cell in tutorial level
        {
            SceneRoot.Instance.DB.GetDungonLevel().LockCellID = -1;
        }
        //change current level to be enter state;
        SceneRoot.Instance.DB.GetDungonLevel().mPrepareLevelId = levelId;
        SceneRoot.Instance.DB.GetDungonLevel().EnterCellID = mCellIndex;

        //reset bullet
        ButtonController.recordbullet = PlayerController.playerProperty.bullet = GamePlayManager.Instance.global.gunSprites[(int)PlayerController.playerProperty.kit.Id].bullet;

        // go to gaming
        GoToGaming(levelId);
    }

    /// <summary>
    /// Cancels the close tween so its completion does not run after the panel is gone.
    /// </summary>
    void OnDestroy()
    {
        if (ltd != null) {
            ltd.cancel();
        }
    }
}
