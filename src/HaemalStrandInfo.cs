/*
 * Draws a health bar as a row of segments placed at a screen position. Each mTrans entry is one
 * segment whose Image fillAmount marks it full or draining. OnInit sizes the background and layout
 * spacing from the starting life. OnBeingHit and OnInitHaemalStrand tween a segment's fill down to
 * zero over two seconds, and SetTarget moves the bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class HaemalStrandInfo : MonoBehaviour
{
    #region 预制变量
    /// <summary>
    /// 含需血条的bg
    /// </summary>
    [SerializeField]
    private RectTransform mContentBG;
    /// <summary>
    /// 血量 
    /// </summary>
    [SerializeField]
    private RectTransform itemRect;
    /// <summary>
    /// 当前血量 
    /// </summary>
    private int currHP;
    /// <summary>
    /// 血量Image  
    /// </summary>
    [SerializeField]
    private List<Transform> mTrans;
    /// <summary>
    /// item之间的距离
    /// </summary>
    [SerializeField]
    private float spacing;
    /// <summary>
    /// 特效
    /// </summary>
    [SerializeField]
    private GameObject goFX;
    #endregion

    /// <summary>
    /// 护盾
    /// </summary>
    [SerializeField]
    private Transform shield;

    [SerializeField]
    private Animation ani;

    /// <summary>
    /// 初始化
    /// </summary>
    public void OnInit(int life)
    {
        // life must be at least 1, and mTrans must hold at least life segments, because segment
        // life-1 is set nearly full. The background is 8 units wide per life point, so 6 life
        // gives 48x10. Spacing then drops as life grows: under 5 it is 4, 5 to 9 gives 2.5, 10 to
        // 19 gives 2, and 20 or more gives 1.
        currHP = life;
        mTrans[currHP - 1].GetComponent<Image>().fillAmount = 0.99f;
        mContentBG.sizeDelta = new Vector2(currHP * 8, 10);
        if (currHP < 5)
        {
            spacing = 4f;
        }
        else if (currHP >= 5 && currHP < 10)
        {
            spacing = 2.5f;
        }
        else if (currHP >= 10 && currHP < 20)
        {
            spacing = 2f;
        }
        else
        {
            spacing = 1f;
        }
        this.transform.GetComponent<HorizontalLayoutGroup>().spacing = spacing;
    }
    /// <summary>
    /// 减血
    /// </summary>
    public void OnBeingHit(int mCurrHp)
    {
        Debug.LogError(mCurrHp);
        Debug.LogError(mTrans[mCurrHp].GetComponent<Image>().fillAmount);
        // mCurrHp is the index of the segment being lost, so it must be at least 1 and below
        // mTrans.Count. The segment under it is refilled, and the lost one starts at 0.2 and
        // tweens to 0 over 2 seconds before the completion callback runs.
        mTrans[mCurrHp - 1].GetComponent<Image>().fillAmount = 1f;
        mTrans[mCurrHp].GetComponent<Image>().fillAmount = 0.2f;

        Image hp = mTrans[mCurrHp].GetComponent<Image>();
        LeanTween.value(gameObject, hp.fillAmount, 0f, 2f).setOnUpdate((float t) =>
        {
            hp.fillAmount = t;
        }).setOnComplete(() =>
        {
            GameHelper.Instance.RemoveMateCoolTimeById(3);
        });
        

        ani.Play("Armor04");
        // Samples the Animation's default clip, not necessarily Armor04, at its last frame onto
        // goFX.
        ani.clip.SampleAnimation(goFX, ani.clip.length);
    }

    /// <summary>
    /// 跟随目标：血条放在目标的屏幕位置
    /// </summary>
    public void SetTarget(Vector3 screenPos)
    {
        transform.position = screenPos;
    }

    public void OnInitHaemalStrand(int count)
    {
        // A count of 0 does nothing. Otherwise segment count-1 tweens from its current fill to 0
        // over 2 seconds.
        if (count != 0)
        {
            Image hp = mTrans[count - 1].GetComponent<Image>();
            LeanTween.value(gameObject, hp.fillAmount, 0f, 2f).setOnUpdate((float t) =>
            {
                hp.fillAmount = t;
            });
        }

    }
}
