/*
 * Shows the wind on the shooting screen: the buffed strength as a number, the raw strength as a
 * change label, and an arrow turned to the wind's direction. showWindUI sets the numbers at once,
 * plays the show clip and then scales the anchor in; showRemoveWindUI sets them after 0.2 s
 * without that animation. Each entry point cancels the other's pending tween, and mState, set by
 * them and reset to None by SetIndicator, decides whether the fade-in starts. Every update first
 * clears the arrow through DisableWind before turning it again.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using VELVEREN.Sound;
using System;

public class UIWind_Indicator : MonoBehaviour
{
    const float rad = 180/(float)Math.PI;

    enum UIState
    {
        None,
        ChangeWind,
        DisableWind
    }


    [SerializeField]
    private Animation mAnimation;
    [SerializeField]
    private Text txt_WindNum;
    [SerializeField]
    private Image img_Indicator;
    [SerializeField]
    private Transform anchor;

    [SerializeField]
    private Transform anchorInd;

    [SerializeField]
    private Transform windInitPos;

    [SerializeField]
    private Text windChange;
    private Quaternion qua_indi;

    /// <summary>
    /// ChangeWind or DisableWind from the last entry point until SetIndicator sets None.
    /// </summary>
    private UIState mState = UIState.None;

    private float t_FadeIn = 3;
    private Vector3 t_Scale = new Vector3(0.1f, 0.3f, 1);

    private float t_Move = 5;
    private float t_fadeOut = 1;

    public Transform content;
    
    /// <summary>
    /// ltd is the anchor's scale tween and ltdRemoveWind the delayed number update of a removal;
    /// each is cancelled before being replaced.
    /// </summary>
    LTDescr ltd;
    LTDescr ltdRemoveWind;

    // Use this for initialization
    public void OnInit()
    {
        anchorInd.transform.localScale = Vector3.zero;
        txt_WindNum.text = "";
        windChange.text = "";
        // Label colours are set only when a language is stored: one palette for Arabic, another
        // for every other language.
        if (ObscuredPrefs.HasKey(LangueSetting.id))
        {
            if (Language.GetIntValue(LangueSetting.id) == (int)LangueSetting.Langue.ar)
            {
                windChange.color = new Color(120 / 255f, 251 / 255f, 250 / 255f, 1);
                windChange.gameObject.GetComponent<Outline>().effectColor = new Color(1 / 255f, 128 / 255f, 105 / 255f, 0.6980392f);
            }
            else
            {
                windChange.color = new Color(45 / 255f, 255 / 255f, 0, 1);
                windChange.gameObject.GetComponent<Outline>().effectColor = new Color(17 / 255f, 61 / 255f, 23 / 255f, 0.7882353f);
            }
        }
    }

    public void showWindUI(Vector3 windVec, Vector3 windVecWithBuff)
    {    
        mState = UIState.ChangeWind;
        // A removal still waiting would overwrite the new wind, so its delayed call is dropped.
        if (ltdRemoveWind != null)
        {
            LeanTween.cancel(ltdRemoveWind.uniqueId);
            ltdRemoveWind = null;
            windChange.text = "";
        }
            
        
        SetWindNum(windVec, windVecWithBuff);
    }

    public void showRemoveWindUI(Vector3 windVec, Vector3 windVecWithBuff)
    {
        mState = UIState.DisableWind;

        if (ltd != null)
        {
            LeanTween.cancel(ltd.uniqueId);
            ltd = null;
            windChange.text = "";
        }
            
        
        // The update waits 0.2 s; a showWindUI or DisableWind in between cancels it.
        ltdRemoveWind = LeanTween.delayedCall(gameObject, 0.2f, () =>
        {
            SetWindNum(windVec, windVecWithBuff);
        });

    }

    private void SetWindNum(Vector3 windVec, Vector3 windVecWithBuff)
    {

        // The numbers are the wind's strength: the buffed one shown, the raw one as the change.
        float wind = windVec.magnitude;
        float windBuff = windVecWithBuff.magnitude;

        if (wind >= 0) {
            // Both strengths are rounded to one decimal, so a magnitude of 3.46 shows as 3.5.
            wind = (float)Math.Round(wind, 1);
            windBuff = (float)Math.Round(windBuff, 1);

            txt_WindNum.text = Math.Abs(windBuff) + "";
            windChange.text = Math.Abs(wind) + "";

            // The minus-sign rule is mirrored for Arabic; with no stored language the change label
            // stays unsigned.
            if (ObscuredPrefs.HasKey(LangueSetting.id))
            {
                if (Language.GetIntValue(LangueSetting.id) == (int)LangueSetting.Langue.ar)
                {
                    if (windBuff < 0)
                    {
                        windChange.text = Math.Abs(wind) + "";
                    }
                    else
                    {
                        windChange.text = "-" + Math.Abs(wind) + "";
                    }
                }
                else
                {
                    if (windBuff < 0)
                    {
                        windChange.text = "-" + Math.Abs(wind) + "";
                    }
                    else
                    {
                        windChange.text = Math.Abs(wind) + "";
                    }
                }
            }
        }
        else {
            windChange.text = "";
        }

        // A changed wind plays the show clip and fades the anchor in; a removed one does not.
        if (mState == UIState.ChangeWind)
        {
            // Checked before SetIndicator, which resets mState to None.
            StartCoroutine("CallFadeIn");
        }
        SetIndicator(windVecWithBuff);
    }

    IEnumerator CallFadeIn()
    {
        mAnimation.gameObject.SetActive(true);
        mAnimation.Play("Effect_UI_WindShow");
        yield return new WaitForSeconds(mAnimation.GetClip("Effect_UI_WindShow").length);

        FadeIn();
    }

    /// <summary>
    /// After 3 s, if the wind is still changing, lifts the change label and 3 s later fades the
    /// anchor out.
    /// </summary>
    private void What()
    {
        LeanTween.value(gameObject, 0, 1, 3f).setOnComplete(() => {
            if (mState == UIState.ChangeWind)
            {
                Move2Up();
                LeanTween.value(gameObject, 1, 0, 3).setOnComplete(() => {
                    if (mState == UIState.ChangeWind)
                    {
                        FadeOut();
                    }
                });
            }
        });
    }

    /// <summary>
    /// Angle in degrees, 0 to 180, between the wind and the -z axis: wind along -z gives 0, along
    /// +x gives 90.
    /// </summary>
    private double GetWindNum(Vector3 windVec)
    {
        Vector3 tempVec = new Vector3(0f, 0, -1f);

        return Math.Acos(Vector3.Dot(tempVec, windVec) / (tempVec.magnitude * windVec.magnitude)) * (180 / Math.PI);
    }

    private void SetIndicator(Vector3 windVec)
    {
        DisableWind();
        mState = UIState.None;

        img_Indicator.gameObject.SetActive(true);

        float windNum = (float)GetWindNum(windVec);

        // Without a CourseChoose instance the arrow keeps the zero scale DisableWind left.
        if (CourseChoose.instance == null)
            return;

        // Course 1 always turns the arrow by angle - 90; other courses mirror it by the sign of x.
        // Wind along +z gives 180 and so a 90-degree turn; wind along +x gives 90 and no turn.
        if (CourseChoose.instance.TheNum == 1)
        {
            qua_indi = Quaternion.AngleAxis(windNum - 90, Vector3.forward);
        }
        else
        {
            if (windVec.x > 0)
            {
                qua_indi = Quaternion.AngleAxis(90 - windNum, Vector3.forward);
            }
            else {
                qua_indi = Quaternion.AngleAxis(windNum - 90, Vector3.forward);
            }
        }
        anchorInd.localRotation = qua_indi;
        // The arrow sits 43 units out along its turned up axis.
        anchorInd.transform.localPosition = anchorInd.up * 43;
        anchorInd.transform.localScale = Vector3.one;
    }

    private void FadeIn()
    {
        if (ltd != null)
            LeanTween.cancel(ltd.uniqueId);

        // Grows the anchor from nothing to t_Scale over t_FadeIn seconds, replacing any scale
        // tween still running.
        ltd = LeanTween.value(gameObject, new Vector3(0, 0f, 0), t_Scale, t_FadeIn).setOnUpdate((Vector3 value) =>
        {
            anchor.localScale = value;
        });
    }

    private void FadeOut()
    {
        if (ltd != null)
            LeanTween.cancel(ltd.uniqueId);

        // Shrinks to zero in 0.3 s and sets zero at the end so the anchor ends hidden.
        ltd = LeanTween.value(gameObject, Vector3.one, new Vector3(0, 0f, 0), 0.3f).setOnUpdate((Vector3 value) =>
        {
            anchor.localScale = value;
        }).setOnComplete(()=> {
            anchor.localScale = Vector3.zero;
        });
    }

    private void Move2Up()
    {
        float tempTime = 0.3f;

        // Lifts the change label 55 units above windInitPos in 0.3 s, then lets it sink to 35 over
        // 10 s.
        LeanTween.value(gameObject, windInitPos.localPosition, windInitPos.localPosition + Vector3.up * 55, tempTime).setOnUpdate((Vector3 value) =>
        {
            windChange.transform.localPosition = value;
        }).setOnComplete(()=> {
            LeanTween.value(gameObject, windInitPos.localPosition + Vector3.up * 55, windInitPos.localPosition + Vector3.up * 35, 10).setOnUpdate((Vector3 value) =>
            {
                windChange.transform.localPosition = value;
            });
        });
    }

    public void DisableWind()
    {

        // A pending removal is cancelled so it cannot redraw after this reset.
        if (ltdRemoveWind != null)
        {
            LeanTween.cancel(ltdRemoveWind.uniqueId);
            ltdRemoveWind = null;
        }

        windChange.text = "";

        // Parks the arrow at 90 degrees, 43 units up and at zero scale, and hides the show effect.
        qua_indi = Quaternion.AngleAxis(90, Vector3.forward);
        anchorInd.localRotation = qua_indi;
        anchorInd.transform.localPosition = new Vector3(0, 43, 0);
        anchorInd.localScale = Vector3.zero;
        mAnimation.gameObject.SetActive(false);
    }

    public void ResetUI()
    {
        windChange.text = "";
        // Unlike DisableWind, this shows 0 as the strength and leaves the arrow's rotation alone.
        txt_WindNum.text = "0";
        anchorInd.transform.localScale = Vector3.zero;
        mAnimation.gameObject.SetActive(false);
    }

    private void OnGUI()
    {
    }

    void MyDebug(object message)
    {
    }

    private void OnDestroy()
    {
        // Both tweens are stopped so their callbacks do not run on this destroyed component.
        if(ltd != null)
            LeanTween.cancel(ltd.uniqueId);
        
        if (ltdRemoveWind != null)
        {
            LeanTween.cancel(ltdRemoveWind.uniqueId);
            ltdRemoveWind = null;
        }
    }
}
