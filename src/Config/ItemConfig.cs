using System.Collections.Generic;
using ixdato;
using UnityEngine;

namespace Config
{
    // One row of the item table: the item id and the id of its description text.
    public class ItemData : CSVDataBase
    {
        [CSVInfo(Description = "id")]
        public int id { get; set; }

        [CSVInfo(Description = "description text id")]
        public int content { get; set; }
    }

    // The item table, read from Resources/Config/ItemConfig.
    public class ItemConfig
    {
        private readonly Dictionary<int, ItemData> mItems;

        public ItemConfig()
        {
            TextAsset text = Resources.Load<TextAsset>("Config/ItemConfig");
            mItems = text != null ? CSVHelper.GetTableData<ItemData>(text.text) : new Dictionary<int, ItemData>();
        }

        public bool GetDataById(int id, out ItemData data)
        {
            return mItems.TryGetValue(id, out data);
        }
    }

    // Keeps one loaded instance of each config table.
    public static class mConfigManager
    {
        public static T GetConfig<T>() where T : class, new()
        {
            return Singleton<T>.Instance;
        }
    }
}
