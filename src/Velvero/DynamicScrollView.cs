using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Velvero
{
    public interface IDynamicScrollViewItem
    {
        void onUpdateItem(int index);
    }

    // A long scroll list drawn with few items: only the rows in view (and one more) have an item, and as the
    // content scrolls each item moves to its new row and is told the row's index.
    public abstract class DynamicScrollView : UIBehaviour
    {
        public class ItemPrefabData
        {
            public RectTransform tr;
        }

        public int totalItemCount;

        public RectTransform content;

        public RectTransform viewport;

        // With the pool, the items are cloned from the prototype (prefabSize big); without it, the scene's list is used.
        public bool usePool;

        public RectTransform itemPrototype;

        public Vector2 prefabSize;

        public List<ItemPrefabData> itemPrefabDataList = new List<ItemPrefabData>();

        private int firstRow = -1;

        protected abstract float contentAnchoredPosition { get; set; }

        protected abstract float contentSize { get; }

        protected abstract float viewportSize { get; }

        protected abstract float itemSize { get; }

        protected override void Start()
        {
            init();
        }

        public virtual void init()
        {
            int count = Mathf.Min(totalItemCount, Mathf.CeilToInt(viewportSize / itemSize) + 1);
            while (usePool && itemPrefabDataList.Count < count)
            {
                RectTransform tr = Instantiate(itemPrototype, content);
                tr.gameObject.SetActive(true);
                itemPrefabDataList.Add(new ItemPrefabData { tr = tr });
            }
            firstRow = -1;
            Update();
        }

        protected virtual void Update()
        {
            int row = Mathf.Clamp(Mathf.FloorToInt(contentAnchoredPosition / itemSize), 0, Mathf.Max(0, totalItemCount - itemPrefabDataList.Count));
            if (row == firstRow)
            {
                return;
            }
            firstRow = row;
            for (int i = 0; i < itemPrefabDataList.Count; i++)
            {
                RectTransform tr = itemPrefabDataList[i].tr;
                tr.anchoredPosition = new Vector2(0, -(row + i) * itemSize);
                tr.GetComponent<IDynamicScrollViewItem>().onUpdateItem(row + i);
            }
        }
    }
}

namespace Velvero
{
    // The dynamic scroll view's content grid: every cell is cellSize big.
    public class DynamicGridLayout : MonoBehaviour
    {
        public Vector2 cellSize = new Vector2(100f, 100f);

        private void LateUpdate()
        {
            foreach (RectTransform cell in transform)
            {
                cell.sizeDelta = cellSize;
            }
        }
    }
}
