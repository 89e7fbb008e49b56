/*
 * Shows the reward screen that follows the slot machine. OnShow stores the reward list and grants
 * each reward at once through InitItem. It then plays the settle effect found in Start and, on a
 * timed sequence, reveals the item objects, fades in the Get button and tears down the effects.
 * Closing destroys the listed item objects and this screen's own GameObject. OnPurchaseSuccess
 * credits one listed weapon with its full count before closing. Start has to run before OnShow,
 * because PlaySettleFx uses the effect objects that Start looks up.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UI_Common;

/// <summary>
/// 老虎机奖励界面
/// </summary>
public class SlotMachineReward : MonoBehaviour
{
    [SerializeField]
    private GameObject Container;
    [SerializeField]
    private Button BtnGet;

    [SerializeField]
    private GameObject goFx; //speedup

    private List<GameObject> ItemList = new List<GameObject>();
    private List<RewardItemData> Datas = new List<RewardItemData>();
    private List<int> MaxRewardWeapon = new List<int>();

    private GameObject go_fx_left;
    private GameObject go_fx_right;


    /// <summary>
    /// Handle of the Get button's fade, kept so CancelTween can pause it.
    /// </summary>
    private LTDescr TweenLTD = null;

    private void Start()
    {
        //fx查找隐藏
        go_fx_left= goFx.transform.Find("fx_clips_start/R/1").gameObject;
        go_fx_right= goFx.transform.Find("fx_clips_start/L/1").gameObject;
        go_fx_left.SetActive(false);
        go_fx_right.SetActive(false);

        //加载彩片
        goFx=FilePool.SpawnGameObject("ResEffect/fx_restore_clips");
    }

    //重载打开界面
    public void OnShow(List<RewardItemData> datas)
    {
        MonoBehaviour mono = this;

        // An empty list keeps the previous Datas, so the earlier rewards are shown and granted
        // again.
        if (datas.Count > 0)
        {
            Datas = datas;
        }

        //限制练习按钮多次点击
        BtnGet.image.raycastTarget = false;
        PlaySettleFx();

        //创建物品
        InitItem();

        // Timeline with delay 3.5 s: items appear at 3.5, the button fade starts at 4.0 and runs
        // 0.5 s, goFx hides at 4.3, and the effects are destroyed when the fade completes at 4.5.
        float delay = 0;
        delay = 3.5f;

        //图标显示延时
        mono.DelayCoroutine(delegate
        {
            foreach (GameObject item in ItemList)
                item.SetActive(true);
        }, delay);
        //按钮显示延时
        mono.DelayCoroutine(delegate
        {
            TweenLTD = LeanTween.alphaCanvas(BtnGet.GetComponent<CanvasGroup>(), 1f, 0.5f)
                .setOnStart(()=> 
                {
                    BtnGet.interactable = true;
                    BtnGet.image.raycastTarget = true;
                })
                .setOnComplete(() =>DestroyEffect());
        }, delay+0.5f);

        //speedupt关闭延时
        mono.DelayCoroutine(delegate
        {
            goFx.SetActive(false);
        }, delay + 0.8f);

    }

    private void OnGetClick()
    {
        OnPurchaseClose();
    }

    //此处开始处理拿到道具后奖励的逻辑 
    private void InitItem()
    {
        // Rewards are granted once per call, and OnShow calls this every time, so showing the same
        // list twice grants it twice.
        foreach (RewardItemData data in Datas)
        {
            // Coins, dollars, jewels and keys are paid by their count; an item is credited with a
            // count of 1 here, not data.count.
            if (data.Type == RewardItemType.Rewarditem_Coin)
                ModelManager.manager.UpdateGoldMoney(data.count);
            else if (data.Type == RewardItemType.Rewarditem_Jewel)
                ModeInfoCtrl.ctrl.AddItem(BagItemEnum.Item_Jewel, data.count);
            else if (data.Type == RewardItemType.Dollars)
                Singleton<LocalDataManager>.Instance.SetCurrency(Currency.Dollars, data.count);
            else if (data.Type == RewardItemType.Rewarditem_Key)
                ModeInfoCtrl.ctrl.AddItem(BagItemEnum.Item_TreasureKey, data.count);
            else
                ItemManager.Instance.InItProp(
                    data.itemType,
                    data.itemid,
                    1,
                    true);
        }
    }

    private void OnPurchaseSuccess(int weaponId)
    {
        bool flag = false;
        int i = 0; int j = 0; GameObject item1 = null;
        // The last entry whose itemid matches wins: for itemids 5, 7, 5 and weaponId 5, j ends at
        // 2. A matching entry with an object at that index in ItemList is required, because item1
        // and ItemList[j] are read from it.
        foreach (RewardItemData item in Datas)
        {
            if (weaponId.Equals(item.itemid))
            {
                flag = true;
                j = i;
                item1 = ItemList[j];
            }
            i++;
        }

        // Unlike InitItem, this grants the entry's full count rather than 1.
        ItemManager.Instance.InItProp(
                    Datas[j].itemType,
                    Datas[j].itemid,
                    Datas[j].count,
                    true);
        item1.transform.FindDeep("StateTxt").gameObject.SetActive(false);

        OnPurchaseClose();
    }
    
    private void OnPurchaseClose()
    {
        // Destroys each listed item, empties the list, then destroys this screen's object.
        if(ItemList.Count>0)
            foreach(GameObject item in ItemList)
            {
                Destroy(item);
            }
        ItemList.Clear();

        Destroy(this.gameObject);
    }

    //结算文字雨爆炸特效
    private void PlaySettleFx()
    {
        go_fx_left.SetActive(true);
        go_fx_right.SetActive(true);
    }

    //要点击才能显示，或有触发动画一次
    private void CancelTween()
    {
        // Drops the handle after pausing, so a second call does nothing.
        if (null!=TweenLTD)
        {
            TweenLTD.pause();
            TweenLTD = null;
        }
  
    }

    private void DestroyEffect()
    {
        // Destroys the two effects under the original goFx, then the pooled goFx itself.
        Destroy(go_fx_left);
        Destroy(go_fx_right);
        Destroy(goFx);

    }

}
