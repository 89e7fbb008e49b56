/*
 * Shows a tip animation at the bascule of the map's bridge when an AI bomb target starts. OnInit
 * places goRoot on that effect and arms a check, and Update fires OnPlayTipAni once this object
 * comes within 3 units of it. OnPlayTipAni picks which clip to play from the baculle_fx clip time
 * and the bridge target's actions, and OnExplode counts explosions by material color.
 */
using VELVEREN.Data;
using VELVEREN.Entity;
using DG.Tweening;
using System.Linq;
using UnityEngine;
public class BlastingPromptCtrl : MonoBehaviour
{
    public Animation mAni;

    private Transform blastTrans;

    private bool isEnter;

    public GameObject goRoot;

    private void Update()
    {
        // isEnter is cleared before the call, so the tip plays once per OnInit.
        if (isEnter && Vector3.Distance(blastTrans.position, base.transform.position) < 3f)
        {
            isEnter = false;
            OnPlayTipAni();
        }
    }

    /// <summary>
    /// Only AIBoomTarget objects set anything up. The clip is set to its end with speed -1, so a
    /// later Play runs it backward, and goRoot copies the effect's position at 0.45 of its scale.
    /// </summary>
    public void OnInit(TargetObject targtetObj)
    {
        if (targtetObj.TypeIndex == EntityType.AIBoomTarget)
        {
            blastTrans = Global.GetMgr<SceneRoot>().CurrMapRoot.Search("Bridge").Search("Bascule")
                .Search("baculle_fx")
                ?.transform;
            if (blastTrans != null)
            {
                isEnter = true;
                mAni["baculle_fx"].time = mAni["baculle_fx"].length;
                mAni["baculle_fx"].speed = -1f;
                goRoot.gameObject.transform.position = blastTrans.position;
                goRoot.gameObject.transform.localScale = blastTrans.localScale * 0.45f;
            }
        }
    }

    /// <summary>
    /// Without more than one bridge action, the case follows the clip time: at or after 95% of its
    /// length it is 1, at or under 5% it is 3, else 2. For example, a 2 s clip at 1.95 s gives 1
    /// and at 0.05 s gives 3. Nothing plays in that branch while the Animation is busy.
    /// </summary>
    private void OnPlayTipAni()
    {
        int num = 2;
        bool flag = false;
        BridgeTargetInfo bridgeTargetInfo = stage.blastDic[stage.Instance.blastTargetListDic[2]];
        if (bridgeTargetInfo.action.Values.Count > 1)
        {
            flag = true;
        }
        if (!flag && mAni["baculle_fx"].time >= mAni["baculle_fx"].length * 0.95f)
        {
            num = 1;
        }
        if (!flag && mAni["baculle_fx"].time <= mAni["baculle_fx"].length * 0.05f)
        {
            num = 3;
        }
        if (!flag)
        {
            if (!mAni.isPlaying)
            {
                mAni["baculle_fx"].speed = -1f;
                if (num == 2)
                {
                    mAni.Play();
                    // The delay runs on unscaled time, so it still ends when the game's time scale
                    // is slowed or zero.
                    DOVirtual.DelayedCall(1f, delegate
                    {
                        mAni["baculle_fx"].speed = 1f;
                    }).SetUpdate(isIndependentUpdate: true);
                }
                else if (num == 3)
                {
                    mAni["baculle_fx"].speed = 1f;
                    mAni["baculle_down_fx"].time = 0f;
                    mAni["baculle_down_fx"].speed = 1f;
                    mAni.Play("baculle_down_fx");
                }
                else
                {
                    mAni["baculle_fx"].speed = 0f;
                    mAni["baculle_down_fx"].time = 0f;
                    mAni["baculle_down_fx"].speed = 1f;
                    mAni.Play("baculle_down_fx");
                }
            }
        }
        else
        {
            // With several actions, the tip hides, a warning shows, and a matching trigger id
            // marks the target realized and is cleared to -1.
            goRoot.SetActive(value: false);
            stage.Instance.DisPlayWarning();
            if (bridgeTargetInfo.action.Values.Contains(stage.Instance.triggerId))
            {
                bridgeTargetInfo.hasRealized = true;
                stage.Instance.triggerId = -1;
            }
            if (mAni["baculle_fx"].time < mAni["baculle_fx"].length)
            {
                mAni["baculle_fx"].speed = -1f;
                mAni.Play();
                DOVirtual.DelayedCall(1f, delegate
                {
                    mAni["baculle_fx"].speed = 1f;
                }).SetUpdate(isIndependentUpdate: true);
            }
        }
    }

    /// <summary>
    /// Counts by the material color in RGBA hex: the two listed values increment blueCount and
    /// greenCount, and any other color increments redCount.
    /// </summary>
    public void OnExplode()
    {
        switch (ColorUtility.ToHtmlStringRGBA(base.transform.GetComponent<Renderer>().material.color))
        {
            case "0048FFFF":
                LocalSaveModule.blueCount++;
                break;
            case "08FF00FF":
                LocalSaveModule.greenCount++;
                break;
            default:
                LocalSaveModule.redCount++;
                break;
        }
    }
}
