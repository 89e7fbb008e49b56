using Common;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapView : MonoBehaviour
{
    public void showChallenge(List<StageWrapperData> challenge, Action<StageWrapperData> worker)
    {
    }

    private void InitItemsPos()
    {
    }

    void Update()
    {
    }

    /// <summary>
    /// Each map page is 768 units tall, so three pages span 2304.
    /// </summary>
    private float PAGE_HEIGHT = 768.0f;
    private int SHOW_MORE_COUNT = 1;
    /// <summary>
    /// Both operands are floats, so this gives about 0.333. Writing 1 / 3 would use integer
    /// division and give 0.
    /// </summary>
    private float CUR_LEVEL_IN_SCREEN_RATIO = 1.0f / 3.0f;

    [SerializeField]
    private ScrollableAreaController scroller;
    [SerializeField]
    private RectTransform ScreenSizeNode = null;
    [SerializeField]
    private RectTransform MapItsmsPosRoot = null;
    [SerializeField]
    private RectTransform CurLevelSign = null;
    [SerializeField]
    private RectTransform Cloud = null;
    [SerializeField]
    private Image NextPageBg = null;

    private List<List<Vector2>> itemsPos;
    private float contentHeight  = 0;

    [SerializeField]
    private Image currLevel_Sign;
    [SerializeField]
    private Sprite sign;

    [SerializeField]
    private Animation ani;

    [HideInInspector]
    public CurrencyAniCtrl currencyAniCtrl;

    [SerializeField]
    private Text mLevelText;
}
