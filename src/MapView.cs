using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using quarolio;

public class MapView : MonoBehaviour
{
    // The map shows the challenge's stages. A stage chosen opens its enter dialog over the map, which takes the
    // touches: the panel for a stage with weapon tabs (it equips their best weapons), else the plain dialog; the
    // dialog's play loads the level's scene.
    void Start()
    {
        showChallenge(DataManager.Instance.gameWrapperData.DefaultGameDataList, stage =>
        {
            MapContainerManager.touchControl = true;
            if (MapData.GetWeaponTabCount(stage.stageID) > 0)
                GraphManager.Instance.ShowUIView<EnterViewPanel>(panel => panel.showEnterView(stage, s => LoadLevel(s.challengeData)));
            else
                GraphManager.Instance.ShowUIView<EnterView>(view => view.showEnterView(stage.challengeData, LoadLevel));
        });
    }

    // A level's scene is two after its number, as on the level circle.
    private static void LoadLevel(ChallengeDataDefine challenge)
    {
        JumpMainView.ThreelJumpToSceneWillDestroy(challenge.level + 2);
    }

    // Lays the stages out page by page, at the item places of the page layouts (used in turn); a stage chosen
    // on a page is made the current challenge and handed to the worker.
    public void showChallenge(List<StageWrapperData> challenge, Action<StageWrapperData> worker)
    {
        InitItemsPos();
        mWorker = worker;
        var pages = new List<MapPage.PageData>();
        int next = 0;
        for (int p = 0; next < challenge.Count; p++)
        {
            var page = new MapPage.PageData { BgIndex = p % itemsPos.Count, ItemsData = new List<MapPage.ItemData>() };
            foreach (Vector2 pos in itemsPos[page.BgIndex])
            {
                if (next < challenge.Count)
                {
                    page.ItemsData.Add(new MapPage.ItemData { Pos = pos, Cfg = challenge[next++] });
                }
            }
            // A road leads on to the next page.
            page.ShowRoad = next < challenge.Count;
            pages.Add(page);
        }
        contentHeight = pages.Count * PAGE_HEIGHT;
        scroller.InitializeWithData(pages);
    }

    public void Choose(StageWrapperData stage)
    {
        Global._CurChallengeData = new CurChallengeData(stage);
        mWorker(stage);
    }

    // The page layouts: each child of MapItsmsPosRoot is a page whose children stand at its items' places.
    private void InitItemsPos()
    {
        itemsPos = new List<List<Vector2>>();
        foreach (Transform page in MapItsmsPosRoot)
        {
            var pos = new List<Vector2>();
            foreach (Transform item in page)
            {
                pos.Add(item.localPosition);
            }
            itemsPos.Add(pos);
        }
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
    private Action<StageWrapperData> mWorker;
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
