/*
 * Turns a horizontal scroll area into snapping pages. After the base controller takes its data, a
 * list of normalized positions is built, and each Update eases the scroll position toward the
 * current page's entry unless a drag is under way. When a drag ends, the target page is chosen
 * from how far and how fast the pointer moved, and easing resumes after a short frame wait. Each
 * index change is reported through OnPageChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PageView : ScrollableAreaController, IBeginDragHandler, IEventSystemHandler, IEndDragHandler
{
    private float targethorizontal;

    private bool isDrag;

    private List<float> posList;

    [HideInInspector] public int currentPageIndex;

    public Action<int> OnPageChanged;

    private bool stopMove;

    public float smooting = 4f;

    public float sensitivity;

    private float startTime;

    private float startDragHorizontal;

    public override void Update()
    {
        base.Update();
        updatePos();
    }

    private void updatePos()
    {
        if (!isDrag && posList != null && posList.Count > 0)
        {
            // The step is fixedDeltaTime times smooting, the same each frame whatever the frame
            // time; with a 0.02 fixed step and the default 4, each frame covers 8% of the
            // remaining gap.
            scrollRect.horizontalNormalizedPosition = Mathf.Lerp(scrollRect.horizontalNormalizedPosition,
                posList[currentPageIndex], Time.fixedDeltaTime * smooting);
        }
    }

    public override void InitializeWithData(IList cellDataList)
    {
        // Positions are built after the base call so the content's children are counted; the
        // scroll then jumps to the current page without easing, so currentPageIndex must index
        // posList here.
        base.InitializeWithData(cellDataList);
        initialPosList();
        scrollRect.horizontalNormalizedPosition = posList[currentPageIndex];
    }

    private void initialPosList()
    {
        posList = new List<float>();
        // One entry per page, the last at 1 (0 and 1 for one page or none). Example with 4
        // children: a step of 1/3 gives 0, 0.333, 0.667, 1.0.
        var num = 1f / Mathf.Max(1, scrollRect.content.childCount - 1);
        var num2 = 0f;
        var num3 = 1f;
        posList.Add(0f);
        while (num2 < 1f)
        {
            num2 += num;
            if (num2 > num3 - 0.01f)
            {
                num2 = 1f;
            }

            posList.Add(num2);
            num3 += num;
        }
    }

    /// <summary>
    /// PageTo only changes the index and lets Update ease there; SetPage also jumps at once.
    /// </summary>
    public void PageTo(int index)
    {
        SetPageIndex(index);
    }

    public void SetPage(int index)
    {
        SetPageIndex(index);
        scrollRect.horizontalNormalizedPosition = posList[index];
    }

    private void SetPageIndex(int index)
    {
        currentPageIndex = index;
        if (OnPageChanged != null)
        {
            OnPageChanged(index);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        isDrag = true;
        startTime = Time.fixedTime;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        var num = Time.fixedTime - startTime;
        var num2 = Mathf.Abs(eventData.position.x - eventData.pressPosition.x);
        // Pixels per second divided by 336. Example: 300 pixels in 0.5 s gives 600 / 336 ≈ 1.79,
        // so num3 ≈ 1.6 passes the 0.9 test below and delayTime ≈ 0.6 rounds up to a one-frame
        // wait.
        sensitivity = num2 / num / 336f;
        var num3 = Mathf.Pow(sensitivity, 2f) / 2f;
        var delayTime = (sensitivity < 1.7f) ? 0f : sensitivity / 3f;
        var num4 = 0;
        for (var i = 0; i < posList.Count - 1; i++)
        {
            var num5 = posList[i];
            var num6 = posList[i + 1];
            // A drag longer than a fifth of the screen width moves one page whatever the position,
            // a drag ending left of its start lowering the index; the clamp after the loop keeps
            // it in range.
            if (Screen.width / 5 < num2)
            {
                if (eventData.pressPosition.x - eventData.position.x > 0f)
                {
                    num4 = currentPageIndex - 1;
                }
                else
                {
                    num4 = currentPageIndex + 1;
                }
            }
            else if (scrollRect.horizontalNormalizedPosition >= num5 && scrollRect.horizontalNormalizedPosition <= num6)
            {
                if (num3 >= 0.9f)
                {
                    if (eventData.pressPosition.x - eventData.position.x > 0f)
                    {
                        num4 = currentPageIndex - 1;
                        if (num4 < 0)
                        {
                            num4 = 0;
                        }
                    }
                    else
                    {
                        num4 = currentPageIndex + 1;
                        if (num4 >= posList.Count)
                        {
                            num4 = posList.Count - 1;
                        }
                    }
                }
                else if (scrollRect.horizontalNormalizedPosition - num5 <
                         num6 - scrollRect.horizontalNormalizedPosition)
                {
                    num4 = i;
                }
                else
                {
                    num4 = i + 1;
                }
            }
        }

        num4 = Mathf.Clamp(num4, 0, posList.Count - 1);
        SetPageIndex(num4);
        // isDrag stays set until the wait ends, so Update does not pull the view meanwhile.
        CoroutineTool.WaitForFrames(Mathf.CeilToInt(delayTime), delegate { isDrag = false; });
    }
}
