using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// A scroll area of cells: one cell per datum, cloned from the cell prefab under the ScrollRect's content.
public class ScrollableAreaController : MonoBehaviour
{
    public ScrollRect scrollRect;

    public ScrollableCell cellPrefab;

    // The frame hook of the scroll views built on this one (the base has no per-frame work).
    public virtual void Update()
    {
    }

    public virtual void InitializeWithData(IList cellDataList)
    {
        for (int i = scrollRect.content.childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(scrollRect.content.GetChild(i).gameObject);
        }
        for (int i = 0; i < cellDataList.Count; i++)
        {
            ScrollableCell cell = Instantiate(cellPrefab, scrollRect.content);
            cell.gameObject.SetActive(true);
            cell.indexPath = new ScrollableCell.IndexPath { row = i };
            cell.cellData = cellDataList[i];
            cell.ConfigureCellData();
        }
    }

    public void ScrollRight(bool isLoop)
    {
        ScrollBy(1, isLoop);
    }

    public void ScrollLeft(bool isLoop)
    {
        ScrollBy(-1, isLoop);
    }

    // Moves one cell along; past either end it wraps round when looping, else stops.
    private void ScrollBy(int cells, bool isLoop)
    {
        int last = scrollRect.content.childCount - 1;
        if (last <= 0)
        {
            return;
        }
        int cell = Mathf.RoundToInt(scrollRect.horizontalNormalizedPosition * last) + cells;
        cell = isLoop ? (cell + last + 1) % (last + 1) : Mathf.Clamp(cell, 0, last);
        scrollRect.horizontalNormalizedPosition = cell / (float)last;
    }
}
