/*
 * One scrolling page of the challenge map. ConfigureCellData reads the PageData that MapView
 * built, toggles the road, and places a pooled ChallengeItem at each stored position. Taps on an
 * item are wired to MapView.Choose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using LevelEditor;
using UnityEngine.UI;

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
        public List<ItemData> ItemsData = null;
        /// <summary>
        /// Stays -1 until MapView sets it to the page's layout index.
        /// </summary>
        public int BgIndex = -1;
    }

    private void Awake()
    {
        itemPrefab = Resources.Load<GameObject>("Prefabs/UI/ChallengeItem");
    }

    // Shows the page's road and one challenge item per stage, at its place; a chosen stage goes to the map.
    public override void ConfigureCellData()
    {
        var page = (PageData)cellData;
        Road.SetActive(page.ShowRoad);
        for (int i = 0; i < page.ItemsData.Count; i++)
        {
            // Items are pooled, so a new one is made only when this page has more stages than any
            // earlier use; 5 stages after 3 makes two more.
            if (i == items.Count)
            {
                items.Add(Instantiate(itemPrefab, mContent[0]).GetOrAddComponent<ChallengeItem>());
            }
            items[i].gameObject.SetActive(true);
            items[i].transform.localPosition = page.ItemsData[i].Pos;
            items[i].itemworker = GetComponentInParent<MapView>().Choose;
            items[i].ConfigureCellData(page.ItemsData[i].Cfg, myView);
        }
        // Surplus items left from a fuller earlier page are hidden, not destroyed.
        for (int i = page.ItemsData.Count; i < items.Count; i++)
        {
            items[i].gameObject.SetActive(false);
        }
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
