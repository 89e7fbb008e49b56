using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using LevelEditor;
using UnityEngine.UI;
using Common;

public class MapPage : ScrollableCell
{
    public class ItemData
    {
        public Vector2 Pos;
        public StageWrapperData Cfg;
    }

    public class PageData
    {
        public bool ShowRoad = false;
        /// <summary>
        /// Null until assigned, so readers must allow for a page with no item list.
        /// </summary>
        public List<ItemData> ItemsData = null;
        /// <summary>
        /// Defaults to -1, which is never a valid list index, so an unassigned page can be told
        /// apart from index 0.
        /// </summary>
        public int BgIndex = -1;
    }

    private void Awake()
    {
    }

    public override void ConfigureCellData()
    {
    }

    private void ShowBoats(int bgIndex)
    {
    }

    public MapPage()
    {
    }

    [SerializeField]
    private Image Bg = null;
    [SerializeField]
    private GameObject Road = null;
    [SerializeField]
    private List<Transform> mContent;

    private GameObject itemPrefab;
    private List<ChallengeItem> items = new List<ChallengeItem>();
}
