/*
 * Lays out one page of a scrolling challenge list. Awake builds a fixed set of ChallengeItem cells
 * once, and ConfigureCellData picks the stage list for the current game mode and fills the cells
 * from the slice matching the page's row. Each filled cell gets a click callback that records the
 * chosen place, enters the level and opens the pick-index view; leftover cells are hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

public class ChallengePage : ScrollableCell
{
    [SerializeField] private UnityEngine.UI.Image Bg;

    [SerializeField] private Transform Content;

    [SerializeField] private GameObject ItemPrefab;

    public int NUMBER_OF_COLUMNS = 3;

    public int NUMBER_OF_ROWS = 1;

    private List<ChallengeItem> items;

    private void Awake()
    {
        items = new List<ChallengeItem>();
        // The cell count is fixed here, so later changes to the column or row count add no cells;
        // SetParent with false keeps the prefab's local layout under Content.
        for (var i = 0; i < NUMBER_OF_COLUMNS * NUMBER_OF_ROWS; i++)
        {
            var gameObject = Instantiate(ItemPrefab);
            gameObject.name = "ChallengeItem_" + i;
            gameObject.transform.SetParent(Content, false);
            items.Add(gameObject.GetComponent<ChallengeItem>());
        }
    }

    public override void ConfigureCellData()
    {
        // DEFAULT, SPECIAL and CROWN_HUNT share one list; TIME_LIMIT and FINAL each have their
        // own.
        switch (GameConfig.currentGameMode)
        {
            case GameMode.DEFAULT:
            case GameMode.SPECIAL:
            case GameMode.CROWN_HUNT:
                setCell(DataManager.Instance.gameWrapperData.DefaultGameDataList);
                break;
            case GameMode.TIME_LIMIT:
                setCell(DataManager.Instance.gameWrapperData.TimeLimitGameDataList);
                break;
            case GameMode.FINAL:
                setCell(DataManager.Instance.gameWrapperData.FinalDefaultDataList);
                break;
        }
    }

    private void setCell<T>(List<T> container) where T : StageWrapperData
    {
        // Row r starts at r times the column count. Example: row 2 with 3 columns reads entries 6,
        // 7 and 8; with 8 entries the third cell is hidden.
        var doback = indexPath.row * NUMBER_OF_COLUMNS;
        for (var i = 0; i < items.Count; i++)
        {
            var num = doback + i;
            var item = items[i];
            if (num < container.Count)
            {
                var stageWrapperData = container[num];
                // num is declared inside the loop, so each callback keeps its own place.
                item.itemworker = delegate(StageWrapperData wData)
                {
                    Singleton<ChallengeManager>.IntanceExist(manager => manager.ChallengeInfos[(int)wData.mode].Charpterid = num);
                    // The stage picked is the level the battle plays.
                    EnterViewPanel.OnLevelEnter(wData.challengeData.level);
                    var strategyWapper = wData.mode.GetStrategyWapper();
                    GraphManager.Instance.ShowUIView<PickIndexView>(view =>
                    {
                        view.ConfigureDataAndUi(strategyWapper.maxLevel, item.id);
                    });
                };
                var charLv = stageWrapperData.challengeInfo.First(info => info.Mode == (int)GameConfig.currentGameMode)
                    .Charpterid;
                item.id = charLv;
                item.gameObject.SetActive(true);
                // Only the cell whose place equals the x of the first-click location gets myView
                // as its animation host.
                item.ConfigureCellData(container[num],
                    num == (int)DataManager.Instance.GetFirstCilckLocation().x ? myView : null);
            }
            else
            {
                item.gameObject.SetActive(false);
            }
        }
    }
}
