/*
 * Shows the result screen after a dungeon battle. OnDungonSettle sends an analytics event, records
 * the result through DungonManager.FailureStatistics (a win also finishes the entered cell), fills
 * the coin text and pays those coins on a win only. Both paths set doJob to go back to the matrix
 * level or exit the scene, then call OnSettle. The private FailureStatistics turns a pending
 * ReThink into a win the same way and then clears the flag. Awake loads the common sprite atlas
 * and OnDestroy recycles it.
 */
using System;
using ProtoDefine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.U2D;
using quarolio;
using VELVEREN.Data;
using quarolio.data;

public partial class DungonSettlePanel : MonoBehaviour
{
    /// <summary>
    /// 领取当前解锁奖励
    /// </summary>
    [SerializeField]
    private GameObject goRewardItem;

    [SerializeField]
    private Sprite goldIcon;

    /// <summary>
    /// 领取当前解锁天赋
    /// </summary>

    [SerializeField]
    private Text score;

    ///<summary>
    /// 领取当前已获得奖励
    ///</summary>
    [SerializeField]
    private Sprite talentIcon;

    [SerializeField]
    private Transform transWin;

    [SerializeField]
    private Transform tranFail;

    private Action doJob;

    [SerializeField]
    private Button btnFailQuit;

    private LTDescr ltd;

    [SerializeField]
    private Button mButton;

    private PlayerProxy pProxy;

    private SpriteAtlas m_spriteAtlas;

    private void Awake()
    {
        m_spriteAtlas = ResourceManager.Instance.load<SpriteAtlas>("Assets/GameAssets/UI/picture/Common.spriteatlas");
    }

    /// <summary>
    /// 地牢结算面板显示
    /// </summary>
    /// <param name="CurPlayer"></param>
    /// <param name="isWin"></param>
    /// <param name="callBack"></param>
    public void OnDungonSettle(PlayerInfo CurPlayer, bool isWin, Action callBack)
    {
        pProxy = DataManager.Manager<PlayerProxy>();
        GameCenter.fcAnalysisMang.sendEvent(isWin ? "dungeongold" : "dungeonfailure", kv =>
        {
            DungonKindsDefine dungonKind = GameTools.GetDungonKindDefineByMapID(CurPlayer.PlayerDungon.MapID);
            kv.set("Dungeon_id", dungonKind.Num);
        });
        // 地牢通关 计算奖励: the level played in the entered cell
        LevelDefine level = LevelSys.Instance().GetLevelDefineById(DungonLevelManager.Instance.mPrepareLevelId);
        if (isWin)
        {
            // 通关记录和分数
            DungonManager.Instance.FailureStatistics(true);
            // The retry button is hidden on a win and shown on a loss.
            mButton.gameObject.SetActive(false);
            transWin.gameObject.SetActive(true);
            doJob = () =>
            {
                if (MatrixManager.Instance.IsMatrixHome())
                {
                    MatrixManager.Instance.BackToMatrixLevel();
                }
                else
                {
                    MSHandler.exitScene();
                }
            };

            // The result is recorded before OnSettle, so the map already holds the finished cell
            // when the callback runs.
            OnSettle(callBack);

            HandleRewardData(level);
            // The coins shown are paid.
            if (level != null)
            {
                DataMgr.Purse.AddCoin(GameTools.GetGold(level));
            }
        }
        else
        {
            // A loss fills the same coin text but pays nothing.
            HandleRewardData(level);
            DungonManager.Instance.FailureStatistics(false);
            mButton.gameObject.SetActive(true);
            transWin.gameObject.SetActive(false);
            doJob = () =>
            {
                if (MatrixManager.Instance.IsMatrixHome())
                {
                    MatrixManager.Instance.BackToMatrixLevel();
                }
                else
                {
                    MSHandler.exitScene();
                }
            };
            OnSettle(callBack);
        }
    }
    // 物品奖励 
    private void HandleRewardData(LevelDefine level)
    {
        // With no level, the text and reward item keep their previous state.
        if (level == null)
        {
            return;
        }

        int coin = GameTools.GetGold(level);
        // The suffix's config key follows bgHeight, the map kind id. Kind 1 and any id outside 1
        // to 5 use shop_gold.
        switch (DungonManager.Instance.bgHeight)
        {
            case 1:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_gold").value;
                break;
            case 2:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_purple").value;
                break;
            case 3:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_black").value;
                break;
            case 4:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_orange").value;
                break;
            case 5:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_ax").value;
                break;
            default:
                score.text = coin.ToString() + "  " + GameTools.GetConfig<LocalConfigDefine>("shop_gold").value;
                break;
        }

        // The reward item shows only for a positive coin value.
        goRewardItem.SetActive(coin > 0);
    }

    /// <summary>
    /// 通关统计
    /// </summary>
    private void FailureStatistics()
    {
        // pProxy is set in OnDungonSettle, which must run first. A ReThink counts as a win but
        // pays no level coins. ReThink is cleared last so a second call does not record again.
        if (pProxy.ReThink)
        {
            DungonManager.Instance.FailureStatistics(true);

            AdSpManager.sendReThinkEvent();
            GameCenter.fcAnalysisMang.sendEvent("rethink", kv => kv.set("map_id", DungonManager.Instance.bgHeight).set("type", 3));
            mButton.gameObject.SetActive(false);
            transWin.gameObject.SetActive(true);
            doJob = () =>
            {
                if (MatrixManager.Instance.IsMatrixHome())
                {
                    MatrixManager.Instance.BackToMatrixLevel();
                }
                else
                {
                    MSHandler.exitScene();
                }
            };
            OnSettle(null);
            pProxy.ReThink = false;
        }
    }

    private void OnDestroy()
    {
        ResourceManager.Instance.Recycle(m_spriteAtlas);
    }
}
