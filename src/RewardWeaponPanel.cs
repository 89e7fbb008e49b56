/*
 * Drives the weapon reward panel: it shows a won or bought weapon's name and model, sets up the
 * next, get and buy buttons, and runs the buy flow. There are three entries.
 * OnInitDirectWithTreasure wraps OnInitDirect, which sets giveWeaponDirect and then calls OnInit,
 * while OnInit alone serves the reward-box path. giveWeaponDirect splits OnInit into a short
 * direct-reward path that returns early and a longer path. The longer path compares the weapon
 * with the current one and wires the get or buy button by unlock state. Start must run before any
 * path that plays the smoke effects, because it creates them.
 */
using DarkTonic.MasterAudio;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using quaroLio.TaskMgr;
using quarolio;

public class RewardWeaponPanel : MonoBehaviour {
    [SerializeField]private Text weaponName;
    [SerializeField]private Text weaponNameModel;
    [SerializeField]private Text fragmentCount;
    [SerializeField]private Button btn;
    public Text price;
    //获得下一个获得武器的按钮
    public GameObject go_Next;
    //获得购买者
    public GameObject go_Buy;
    //武器id
    private int weaponId;
    //卡片
    public GameObject point_Card;
    //模型展示
    public GameObject point_Model;
    //当前武器位置
    private GameObject goWeapon;
    //来源界面
    [HideInInspector]
    public RewardBoxViwe rewardBoxView;
    //动画事件
    public Animation mAni;
    //视口播放
    private LTDescr ltdescr;
    //隐藏获得按钮
    public Button btnGet;
    //卡片视角
    public Transform cardPoint;
    //碎片列表
    public List<Image> mImageList;
    //左右烟圈
    private GameObject go_fx_left;
    private GameObject go_fx_right;
    //左右烟圈
    [SerializeField]
    private GameObject goFx;
    //获得玩家当前武器模型
    [HideInInspector]
    public GameObject curWeapon;
    //是否直接获得武器
    private bool giveWeaponDirect;
    //宝箱控制武器
    private TreasureAwardController mTreasureCtrl;

    [HideInInspector]
    public quarolio.ShopWeaponUI weaponUI;

    void Start () {
        // The two smoke copies sit mirrored at x = 53 and -53; the left one uses no rotation and
        // the right one keeps the prefab's rotation.
        go_fx_left = UnityEngine.Object.Instantiate ( goFx , new Vector3 ( 53f , 0f , 57.94f ) , Quaternion.identity ) as GameObject;
        //右烟圈
        go_fx_right = UnityEngine.Object.Instantiate ( goFx , new Vector3 ( -53f , 0f , 57.94f ) , goFx.transform.rotation ) as GameObject;

    }
    //UI入口 宝箱获得武器
    public void OnInitDirectWithTreasure (int weaponId , TreasureAwardController tac ) {
        // OnInitDirect, called next, shows btnGet and hides go_Buy again, and those later values
        // are the ones that remain.
        if (weaponUI != null)
        {
            weaponUI.SetTitle(3300);
            weaponUI.itemLayout.m_selectIdx = weaponId - 1;
        }
        btnGet.gameObject.SetActive ( false );
        go_Buy.gameObject.SetActive ( true );
        OnInitDirect ( weaponId );

        mTreasureCtrl = tac;
    }
    //直接获得武器 
    public void OnInitDirect ( int weaponId ) {
        btnGet.gameObject.SetActive ( true );
        go_Buy.gameObject.SetActive ( false );

        Global.Instance.TaskMgr.SetViewOpenStatus ( true );

        // Set before OnInit so that OnInit takes its direct-reward path.
        giveWeaponDirect = true;
        OnInit ( weaponId );

        //只能是villas模式
        GameObject humanPanel = (GameObject)Resources.Load ( "prefebs/UI/ItemFragment/ItemFragment" );
        GameObject go_for = Instantiate ( humanPanel );
        go_for.name = "ItemFragment";

        //位置坐标
        switch ( weaponId ) {
            // Ids 1001 to 1005 get their own spots; any other id keeps the prefab's position, and
            // all get 0.1 scale.
            case 1001:
                go_for.transform.position = new Vector3 ( 0.1f , -0.1f , 1f );
                break;
            case 1002:
                go_for.transform.position = new Vector3 ( -0.25f , -0.1f , 0 );
                break;
            case 1003:
                go_for.transform.position = new Vector3 ( 0.3f , -0.15f , 0 );
                break;
            case 1004:
                go_for.transform.position = new Vector3 ( -0.21f , -0.1f , 0 );
                break;
            case 1005:
                go_for.transform.position = new Vector3 ( 0.15f , -0.15f , 0 );
                break;
        }
        go_for.transform.localScale = new Vector3 ( 0.1f , 0.1f , 0.1f );

    }

    /// <summary>
    /// rewardBoxView is optional; OnInitDirect omits it, so the stored view is replaced with the
    /// parameter's default on that path.
    /// </summary>
    public void OnInit (int weaponId , [System.Runtime.InteropServices.Optional] RewardBoxViwe  rewardBoxView ) {
        this.rewardBoxView = rewardBoxView;
        this.weaponId = weaponId;
        var rank = Global.Instance.RankLogic;

        // The cast requires the current rank logic to be a VillasLevelRankLogic; any other type
        // throws here.
        var tableList = ((VillasLevelRankLogic)rank).WeaponTable;

        RankWeaponInfoItem rankWeaponInfoItem = Global.Instance.GameTables.RankWeaponInfoTable.Get ( weaponId );

        weaponName.text = Global.Instance.TextTable.GetContent ( rankWeaponInfoItem.Name );
        weaponNameModel.text = Global.Instance.TextTable.GetContent ( rankWeaponInfoItem.Name );

        var curWeaponScort = tableList[weaponId].Score;

        //获得下一个等级武器选择按钮
        if ( go_Next != null ) {

            var go_Select = go_Next.transform.Find ( "Weapons_Switch" ).gameObject;
            for ( int i = 0 ; i < go_Select.transform.childCount ; i++ ) {
                // Only the child whose index equals weaponId keeps its marker image; with weaponId
                // 2 the third child is marked.
                if ( i == weaponId ) {
                    go_Select.transform.GetChild ( i ).GetChild ( 0 ).GetComponent<Image> ().enabled = true;
                } else {
                    go_Select.transform.GetChild ( i ).GetChild ( 0 ).GetComponent<Image> ().enabled = false;
                }
            }
            //点击下一个按钮
            go_Next.transform.Find ( "BtnNext" ).GetComponent<Button> ().onClick.RemoveAllListeners ();
            // Listeners are cleared first so that calling OnInit again does not stack handlers on
            // BtnNext.
            go_Next.transform.Find ( "BtnNext" ).GetComponent<Button> ().onClick.AddListener ( delegate {
                //播放动画
                curWeapon.SetActive ( false );
                go_Next.SetActive ( false );
                go_Buy.SetActive ( false );

                // The model point turns 359 degrees about the up axis in 0.35 s; the model made by
                // CreatWeaponModel is its child, so it turns too.
                ltdescr = LeanTween.rotateAround ( point_Model , Vector3.up , 359 , 0.35f );
            } );

        }

        //直接从获得武器界面进武器
        if ( giveWeaponDirect == true ) {
            // BtnNext is disabled when the reward is weapon 1.
            if ( weaponId == 1 ) {
                if ( go_Next != null ) {
                    go_Next.transform.Find ( "BtnNext" ).GetComponent<Button> ().enabled = false;
                }
            } else {
                if ( go_Next != null ) {
                    go_Next.transform.Find ( "BtnNext" ).GetComponent<Button> ().enabled = true;
                }
            }
            curWeapon.SetActive ( false );
            if ( go_Next != null ) {
                go_Next.SetActive ( false );
            }
            if ( go_Buy != null ) {
                go_Buy.SetActive ( false );
            }
            ReloadMap ();
            CreatWeaponModel ();

            PlaySettleFx ();

            //设置锁住状态
            if ( false == rank.CheckRankWeaponUnlocked ( weaponId ) ) {
                //First Step
                var _task = Global.Instance.TaskMgr.FindTask("502001");
                // For a locked weapon, the two tasks are only looked up and printed, and any open
                // TaskScenesPanel clone is destroyed.
                var _task2 = Global.Instance.TaskMgr.FindTask("505001");

                print ( "weaponId _task:" + _task );
                print ( "weaponId _task2:" + _task2 );

                //销毁引导
                GameObject go_GidIndex = GameObject.Find ( "TaskScenesPanel(Clone)" );
                if ( go_GidIndex != null ) {
                    Destroy ( go_GidIndex );
                }


            }

            //是否完成新手教程
            if ( Global.Instance.NoviceGuidelinesData.UICtrl.JQC_GetWeapon.IsCompleted == false ) {
                // The main button appears only once the JQC_GetWeapon guide step is done; either
                // way the direct path returns here.
                btn.gameObject.SetActive ( false );
                return;
            }
            btn.gameObject.SetActive ( true );
            return;
        }

        // The won weapon's model is made first. If the id exceeds every table key but the score is
        // lower, neither model's visibility changes.
        CreatWeaponModel ();
        if ( rankWeaponInfoItem.ID > tableList.Keys.Max () ) {
            if ( curWeaponScort >= rankWeaponInfoItem.Score ) {
                goWeapon.SetActive ( true );
                curWeapon.SetActive ( false );
            } 
        } else {
            // When the row's ID is not above the largest table key, the won model is hidden and
            // the current weapon is shown.
            goWeapon.SetActive ( false );
            curWeapon.SetActive ( true );
        }

        //判定当前是哪一件武器
        if ( tableList[weaponId].Gain == 2 ) {
            // For Gain 2, btn is hidden only for weapon 2 while task 506001 is absent; otherwise
            // its state stays as it was.
            if ( Global.Instance.TaskMgr.FindTask ( "506001" ) == null && weaponId == 2 ) {
                btn.gameObject.SetActive ( false );
            }
        }
        else {
            btn.gameObject.SetActive ( true );
        }

        if ( go_Buy != null ) {
            if ( false == rank.CheckRankWeaponUnlocked ( weaponId ) ) {

                // For a locked weapon, btnGet is relabelled and its click consumes fruit for the
                // current chapter and goods ids, then hides the model point and the next, buy and
                // get controls.
                TextMeshProUGUI _sure = btnGet.transform.GetChild ( 0 ).GetComponent<TextMeshProUGUI> (); ;
                _sure.text = "committing";

                //取消互动状态
                VillasUIController.Instance.SetStatus ( true );

                btnGet.onClick.RemoveAllListeners ();
                btnGet.onClick.AddListener ( delegate {
                    price.text = "";
                    Global.Instance.PropManager.ConsumeFruit ( Global.Instance.RankLogic.CurChapterID , Global.Instance.RankLogic.CurGoodID , GainMeansType.FIRST_LEVEL_WEAPON_GET );

                    //去除模型展示
                    point_Model.SetActive ( false );
                    go_Next.SetActive ( false );
                    go_Buy.SetActive ( false );
                    btnGet.gameObject.SetActive ( false );
                } );

                //购买后显示金额
                TextMeshProUGUI _txtPrice = btn.transform.GetChild ( 0 ).GetComponent<TextMeshProUGUI> (); ;
                // The price text comes from the static RankWeaponInfoItem.price, not from the row
                // looked up above.
                _txtPrice.text = RankWeaponInfoItem.price.ToString ();
            } else {

                TextMeshProUGUI _sure = btn.transform.GetChild ( 0 ).GetComponent<TextMeshProUGUI> (); ;
                _sure.text = "purchase";

                PlaySettleFx ();

                btn.onClick.RemoveAllListeners ();
                btn.onClick.AddListener ( delegate {
                    //判断是否可以购买
                    int num = Global.Instance.PropManager.GetPropInfoCtrl ().GetPropNums ( PropConst.FruitIds.first ) -
                                quarolio.ShopWeaponUI.curWeaponPropNum;
                    var _buyCost = 15;
                    // num is the first fruit count minus ShopWeaponUI.curWeaponPropNum; a negative
                    // num sends the player to the gold purchase first.
                    if ( num < 0 ) {
                        // The gold shop is passed the shortfall up to 15, so with 10 money it gets
                        // 5; its callback rechecks money and does nothing if it is still below 15.
                        Global.Instance.ShopMgr.OpenGoldBuy ( delegate {
                            if ( Global.Instance.RankLogic.GetOneMoney () >= 15 ) {
                                //需要立即指改变bg钱的数值就只能这样子处理了
                                btn.onClick.RemoveAllListeners ();
                                Global.Instance.RankLogic.GetOneMoney ( -15 );
                                this.OnClickBuy ();
                            }
                        } , _buyCost - Global.Instance.RankLogic.GetOneMoney () );
                    } else {
                        // Listeners are removed before GetOneMoney is passed -15, so a second tap
                        // on btn has no handler to charge and unlock again.
                        if ( Global.Instance.RankLogic.GetOneMoney () >= 15 ) {
                            //需要立即指改变bg钱的数值就只能这样子处理了
                            btn.onClick.RemoveAllListeners ();
                            Global.Instance.RankLogic.GetOneMoney ( -15 );
                            this.OnClickBuy ();
                        }
                    }
                } );
            }
        }

    }

    // The purchase went through: the weapon is the player's, so the buy buttons go and the model
    // shows.
    public void OnClickBuy () {
        Singleton<WeaponCenter>.Instance.UnlockWeapon ( weaponId );
        go_Buy.SetActive ( false );
        btn.gameObject.SetActive ( false );
        CreatWeaponModel ();
    }

    private void SetCardInfo () {
    }

    public void OnClickClose () {
    }

    private void ReloadMap () {
        // Only sets a global flag; no map work happens here.
        GlobalData.RefreshMap = true;
    }

    // Shows the weapon's model at the model point, in place of the one shown before.
    private void CreatWeaponModel () {
        if ( goWeapon != null ) {
            Destroy ( goWeapon );
        }
        WeaponResDefine res = DBManager.Instance.Tables.GetWeaponResByid ( weaponId );
        // The prefab path comes from the weapon resource table, or "weapon/" plus the id when
        // there is no entry, so id 3 then loads weapon/3. Parenting to point_Model keeps the model
        // under the rotation tween.
        goWeapon = Instantiate ( Resources.Load<GameObject> ( res != null ? res.prefabName : "weapon/" + weaponId ) , point_Model.transform );
    }

    private void PlaySettleFx () {
        // go_fx_left and go_fx_right exist only after Start, so calling this earlier throws.
        go_fx_left.SetActive ( true );
        go_fx_right.SetActive ( true );
    }

    private void OnDestroy () {
    }

    public void AnimtionEvent ( VELVEREN.Sound.SoundEnum sound ) {
    }
}
