/*
 * Shows an item description panel. The static ShowItemTips looks the item up in the config,
 * instantiates the panel prefab under the given parent, puts its background just below the
 * requested position, and fills the text with the localized description. When the panel closes
 * itself, it clears the linked ItemBuffController's isShowTips flag.
 */
using Config;
using UnityEngine;
using UnityEngine.UI;

public class ItemTipsController : MonoBehaviour
{
    public Button maskBtn;
    public RectTransform bg;
    public Text message;

    private ItemBuffController mItemBuff;

    private void Start()
    {
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the flag is still cleared after it.
    /// </summary>
    private void OnclickClose()
    {
        GameObject.Destroy(transform.gameObject);
        if (null != mItemBuff)
        {
            mItemBuff.isShowTips = false;
        }
    }

    public void SetItemDesc(int languageID, ItemBuffController itemBuff)
    {
        message.text = I2.Loc.LocalizationManager.GetTranslationEx("props", languageID);
        mItemBuff = itemBuff;
    }

    public static void ShowItemTips(int itemID, Transform parentTrans, Vector3 pos, ItemBuffController itemBuff)
    {
        if (mConfigManager.GetConfig<ItemConfig>().GetDataById(itemID, out Config.ItemData item))
        {
            GameObject obj = Object.Instantiate(Resources.Load("prefabs/ui/panels/ab_ShowItemTips")) as GameObject;
            ItemTipsController itemTips = obj.GetComponent<ItemTipsController>();
            itemTips.transform.SetParentNormal(parentTrans);
            // The background sits half a unit below pos, and its z is 0.
            itemTips.bg.localPosition = new Vector3(pos.x, pos.y - 0.5f);
            itemTips.SetItemDesc(item.content, itemBuff);
        }
        else
        {
            // An unknown item id only logs an error, and no panel is created.
            VELVEREN.Util.DebugEx.LogError("sh==You need to configure a neonatal item key to display this string content=itemID=" + itemID);
        }
    }

}
