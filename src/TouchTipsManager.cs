/*
 * Shows a tip panel where the pointer goes down on this object, animates its spark image's _TTime
 * shader value for 1.5 seconds, then hides it. State.isBuilded is true while it shows. A new touch
 * or an outside interrupt call ends a running tip at once, running doQuitWork and the same closing
 * steps as the normal end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TouchTipsManager : MonoBehaviour, IPointerDownHandler
{

    public bool isAnimated { get; private set; }

    [SerializeField]
    private RectTransform touchTipsRect = null;
    [SerializeField]
    private Text txtTips = null;
    // The tips object is the one the tips rect stands on.
    private GameObject goTips
    {
        get
        {
            if (_goTips == null)
                _goTips = touchTipsRect.gameObject;
            return _goTips;
        }
    }
    private GameObject _goTips = null;

    private Image touchTipsImg
    {
        get
        {
            if (_touchTipsImg == null)
            {
                // The spark image is looked up once, on a child named spark, and cached.
                _touchTipsImg = goTips != null ? goTips.transform.Find("spark").GetComponent<Image>() : null;
            }
            return _touchTipsImg;
        }
    }
    private Image _touchTipsImg = null;

    private float screenHeight
    {
        get
        {
            if (_screenHeight == 0.0f)
            {
                // Parent height divided by the rect's world y scale, cached on first read.
                _screenHeight = (touchTipsRect.parent as RectTransform).sizeDelta.y / touchTipsRect.lossyScale.y;
            }
            return _screenHeight;
        }
    }
    private float _screenHeight = 0.0f;

    // A touch on the tips' area shows the tip where it landed, cutting short one still showing.
    public void OnPointerDown(PointerEventData eventData)
    {
        interrupt();
        tryShowTips(eventData.position);
    }

    public void tryShowTips(Vector3 screenTouchPos)
    {
        if (goTips != null)
        {
            // The pivot is half the rect's size divided by the touch coordinate. Example: a rect
            // 200 wide and a touch at x 400 give pivot x 0.25.
            touchTipsRect.pivot = new Vector2(touchTipsRect.rect.size.x / 2f / screenTouchPos.x, touchTipsRect.rect.size.y / 2f / screenTouchPos.y);
            // The panel goes to the touch point, lowered by screenHeight minus 230.
            goTips.transform.position = screenTouchPos + new Vector3(0, -screenHeight + 230f, 0);
            State.isBuilded = true;
            goTips.SetActive(true);
            Text text_comp = txtTips;
            if (text_comp != null)
                txtTips.text = "平衡各部位耐久值!";
            isAnimated = true;
            StartCoroutine(spark(1.5f));
            bInterrupt = false;
        }
        else
            isAnimated = false;
    }
    private bool bInterrupt = false;
    System.Collections.IEnumerator spark(float dur)
    {
        float touchEndTime = Time.time + dur;
        if (touchTipsImg.material != null && touchTipsImg.material.HasProperty("_TOffsetX"))
        {
            // _TTime follows Time.time * 1.8 each frame until the end time, then goes back to 0.
            while (touchEndTime > Time.time)
            {
                yield return null; //等待一帧

                // An interrupt stops this loop and runs the closing steps itself.
                if (bInterrupt)
                    continue;
                touchTipsImg.material.SetFloat("_TTime", Time.time * 1.8f);
            }
            touchTipsImg.material.SetFloat("_TTime", 0);
            if (doQuitWork != null)
                doQuitWork();
            goTips.SetActive(false);
            isAnimated = false;
            State.isBuilded = false;
        }
    }

    public System.Action doQuitWork = null;


    public void interrupt()
    {
        // Does nothing when no tip is animating, so a first touch only shows.
        if (isAnimated)
        {
            bInterrupt = true;
            StopAllCoroutines();
            State.isBuilded = false;
            if (doQuitWork != null)
                doQuitWork();
            goTips.SetActive(false);
            isAnimated = false;
        }
    }
}
