/*
 * Fills one fragment item for a mate. OnInit takes the fragment definition, the mate's equipped
 * count and the panel whose atlas supplies every sprite. It computes the collected count from
 * MessageRecorder.fragmentDefine, shows it against NumMax and decides whether the completion
 * picture appears. OnReceiveFragment then rewrites the current-count text from that list.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using quarolio;
using neo;

/// <summary>
/// 碎片Item
/// </summary>
public class MateEquipmentItem : MonoBehaviour
{
    /// <summary>
    /// 碎片图标
    /// </summary>
    [SerializeField]
    private Image icon;
    /// <summary>
    /// 碎片文本
    /// </summary>
    [SerializeField]
    private Transform textTrans;
    /// <summary>
    /// 当前拥有碎片数目（文本）
    /// </summary>
    [SerializeField]
    private Text textCur;
    /// <summary>
    /// 碎片总数目（文本）
    /// </summary>
    [SerializeField]
    private Text textAll;

    [SerializeField]
    private Slider mSlider;

    [SerializeField]
    private Image imgCollectComplete;

    /// <summary>
    /// 伙伴界面
    /// </summary>
    private GameMatePanel gameMatePanel;
    /// <summary>
    /// 伙伴碎片
    /// </summary>
    private MateEquipmentDefine mateEquipment;
    private LTDescr ltd;
    /// <summary>
    /// 碎片数目
    /// </summary>
    private int curCount;
    /// <summary>
    /// 初始化
    /// </summary>
    public void OnInit(MateEquipmentDefine equipment, int equipedCount, GameMateDefine gameMate, GameMatePanel gameMatePanel)
    {
        // The panel's atlas must be loaded first. The completion picture uses the head icon name
        // plus _1, and the optional backIcon beside the slider uses the name plus _0.
        imgCollectComplete.sprite = gameMatePanel.LoadSprite(gameMate.HeadIcon_CN + "_1");
        Transform backIconTrans = mSlider.transform.parent.Find("backIcon");
        if (backIconTrans != null)
        {
            backIconTrans.GetComponent<Image>().sprite = gameMatePanel.LoadSprite(gameMate.HeadIcon_CN + "_0");
        }
        //图标 
        this.mateEquipment = equipment;
        this.gameMatePanel = gameMatePanel;
        textCur.gameObject.SetActive(false);
        icon.sprite = gameMatePanel.LoadSprite(equipment.Icon);

        int count = equipment.NumMax;
        int curEquipCount = 0;
        // If the mate has fragment rows but none for this equipment, the count is 0. Otherwise it
        // is the sum over all rows with this equipment id, capped at NumMax: rows of 3 and 4 with
        // NumMax 5 give 5.
        List<EquipFragment> byMateList = MessageRecorder.Instance.fragmentDefine.FindAll(x => x.MateId == mateEquipment.MateId);
        List<EquipFragment> byEquipmengtId = byMateList.FindAll(x => x.EquipmentId == mateEquipment.Id);
        if(byMateList.Count > 0 && byEquipmengtId.Count == 0)
        {
            curCount = 0;
            curEquipCount = 0;
        }
        else
        {
            curCount = Mathf.Min(MessageRecorder.Instance.fragmentDefine.FindAll(x => x.EquipmentId == mateEquipment.Id).Sum(x => x.Num), mateEquipment.NumMax); ;
            curEquipCount = curCount;
        }
        textCur.text = "" + curCount;
        textAll.text = "/" + count;
        // The image is active only when the count reaches NumMax and equipedCount is 0. It is
        // enabled only when equipedCount is 0.
        if (curEquipCount >= mateEquipment.NumMax)
        {
            if (equipedCount != 0)
            {
                imgCollectComplete.gameObject.SetActive(false);
            }
            else
            {
                imgCollectComplete.gameObject.SetActive(true);
            }
        }
        else
        {
            imgCollectComplete.gameObject.SetActive(false);
        }

        if (equipedCount != 0)
        {
            imgCollectComplete.enabled = false;
        }
        else
        {
            imgCollectComplete.enabled = true;
        }
        // Overwrites textCur with the uncapped sum, so rows of 3 and 4 show 7 even though curCount
        // is 5. textCur stays hidden, as set earlier in OnInit.
        OnReceiveFragment();
    }

    /// <summary>
    /// 碎片数目改变
    /// </summary>
    public void OnReceiveFragment()
    {
        // Sums Num over every fragmentDefine row with this equipment id, whichever mate the row
        // belongs to.
        textCur.text = neo.MessageRecorder.Instance.fragmentDefine.FindAll(x => x.EquipmentId == mateEquipment.Id).Sum(x => x.Num).ToString();
    }

    /// <summary>
    /// 销毁
    /// </summary>
    void OnDestroy()
    {
    }

}
