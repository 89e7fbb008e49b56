/*
 * Drives one slot of the prize wheel. InitState fills the slot from a RewardItemData and picks
 * which icon frame and owned label to show. SelectIn, SelectOut and SelectOver switch the
 * highlight, completed frame and mask as the turning light passes and stops. ClearState and
 * ResetScale return the slot to its idle look, and Init runs both. The slot's look lives only in
 * the active flags of its serialized child objects and in the transform's scale, so these calls
 * can come in any order and the last one decides what shows.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using DG.Tweening;
using UI_Common;

/// <summary>
/// 单个奖励Item
/// </summary>
public class SlotMachineItem : MonoBehaviour
{
    /// <summary>
    /// Set together by InitState from the reward entry and the id passed with it.
    /// </summary>
    [HideInInspector]
    public int Id = 0;
    [HideInInspector]
    public RewardItemData Data = default;

    [SerializeField]
    private GameObject IconB;//默认白色底图
    [SerializeField]
    private GameObject IconA;//渐出白色底图糖果格子、礼盒格子
    [SerializeField]
    private GameObject IconS;//渐出白底金边图切块
    
    [SerializeField]
    private GameObject SelectImg;//可转动状态底图
    [SerializeField]
    private GameObject CompleteImg;//转动完毕状态底图
    [SerializeField]
    private GameObject CompleteMask;//转动完毕状态底图遮罩

    [SerializeField]
    private GameObject Icon;//Icon渲染显示
    
    [SerializeField]
    private GameObject IconWeapon;//圆形底+武器显示
    [SerializeField]
    private GameObject IconEquipment;//方形底+装备显示

    //上下排列：已解锁+过级/已获得，带描边显示
    [SerializeField]
    private GameObject StateTxt;//StateTxt自定义字号与字体，带描边
    [SerializeField]
    private Text StateTxt_Txt;

    //上下排列：图片+未解锁+过级/文字+已获得
    [SerializeField]
    private GameObject StateImgTxt;
    //获得文字背景图——白底金框圆角矩形：可能适用于不是单一方案的
    [SerializeField]
    private GameObject StateImgTxt_Img;//StateImgTxt_Txt字号固定，2行，无描边
    [SerializeField]
    private Text StateImgTxt_Txt;

    SpriteAtlas m_spriteAtlas;

    // The prize of this slot (its kind and amount) and how fast the machine stops on it.
    public RewardItemType RewardType;
    public int Index;
    public float Velocity = 1f;

    public void Init(SlotMachineView view)
    {
        ClearState();
        ResetScale();
    }

    // The turning light reaches this slot; the target slot shows a little larger.
    public void SelectIn(bool isTarget)
    {
        UpdateSelect(true);
        // A target slot grows to 1.1 times its size and any other slot is set back to 1, so moving
        // onto a non-target slot also undoes an earlier enlargement.
        transform.localScale = isTarget ? Vector3.one * 1.1f : Vector3.one;
    }

    public void SelectOut()
    {
        UpdateSelect(false);
        ResetScale();
    }

    // The machine stopped on this slot.
    public void SelectOver()
    {
        // Scale is not reset here, so a target enlarged by SelectIn stays at 1.1 while the
        // completed frame and mask show; ClearState keeps the scale too, and only ResetScale or
        // SelectOut set it back to 1.
        UpdateSelect(false);
        UpdateComplete(true);
        CompleteMask.SetActive(true);
    }

    public void ClearState()
    {
        // Hides the highlight, completed frame and mask, but keeps the scale and the icons chosen
        // by InitState.
        UpdateSelect(false);
        UpdateComplete(false);
        CompleteMask.SetActive(false);
    }

    public void ResetScale()
    {
        transform.localScale = Vector3.one;
    }

    //物品属性初始化
    public void InitState(RewardItemData data, int id)
    {
        Data = data;
        Id = id;

        WeaponDataConfig meta = WeaponData.getDataById(Data.itemid);
        //上方图标显示
        if (Data.itemType == (int)Global.ItemType.Weapon)
        {
            IconWeapon.SetActive(true);
            IconEquipment.SetActive(false);
            SetWeaponIconBg(Data.count);

            //眼睛图标需要隐藏
            if (Data.itemType == (int)Global.ItemType.Weapon)
            {
                // With an id of -1 the eye icon on RewardWinUI is left as it is; otherwise it is
                // hidden, which changes that shared singleton and not just this slot.
                if (Data.itemid != -1)
                    RewardWinUI.Instance.ui_WeaponIcon.SetActive(false);
            }
        }
        else if (Data.itemType == (int)Global.ItemType.Equipment)
        {
            IconWeapon.SetActive(false);
            IconEquipment.SetActive(true);
            SetDollarIconBg(Data.count);

            // Ownership is checked only for an id other than -1; with -1 the label keeps whatever
            // state the prefab or an earlier call gave it.
            if (Data.itemid != -1)
            {
                //显示状态为"已获得"
                if (PlayerData.Instance.EquipmentState.Contains(Data.itemid))
                {
                    EquipmentModel model = EquipmentModel.Instance;
                    // equipState values 0 and 1 both show the 已获得 label; any other value leaves
                    // StateImgTxt unchanged even though the item is owned.
                    if (model.equipState.Equals(0))
                    {
                        //两种状态都可以显示
                        StateImgTxt.gameObject.SetActive(true);
                        StateImgTxt_Txt.text = "已获得";
                    }
                    else if (model.equipState.Equals(1))
                    {
                        //不显示 显示状态为"已获得"
                        StateImgTxt.gameObject.SetActive(true);
                        StateImgTxt_Txt.text = "已获得";
                    }
                }
                else
                {
                    StateImgTxt.gameObject.SetActive(false);
                }

            }

        }

    }

    /// <summary>
    /// Every count range ends with only IconB shown: counts of 50, 300 and 900 all hide IconA and
    /// IconS.
    /// </summary>
    private void SetDollarIconBg(int count)
    {
        if (count <= 100)
        {
            IconB.SetActive(true);
            IconA.SetActive(false);
            IconS.SetActive(false);
        }
        else if (count > 100 && count <= 500)
        {
            IconB.SetActive(true);
            IconA.SetActive(false);
            IconS.SetActive(false);
        }
        else if (count > 500)
        {
            IconB.SetActive(true);
            IconA.SetActive(false);
            IconS.SetActive(false);
        }
    }

    public void SetWeaponIconBg(int count)
    {
        IconB.SetActive(false);
        IconA.SetActive(false);
        IconS.SetActive(true);
    }

    //选择抽奖条下方时选中特效
    public void UpdateSelect(bool able)
    {
        SelectImg.SetActive(able);
    }
    //抽奖条抽取完毕
    public void UpdateComplete(bool able)
    {
        CompleteImg.SetActive(able);
    }

    private void OnDestroy()
    {
    }



}
