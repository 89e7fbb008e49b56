using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace quarolio
{
    // Looks config rows up by row type and id in the loaded tables (DataManager.csvData).
    public class DBManager : Singleton<DBManager>
    {
        public TableData Tables
        {
            get
            {
                DataManager dataManager = DataManager.Instance;
                if (dataManager.csvData == null)
                {
                    dataManager.InitData();
                }
                return dataManager.csvData;
            }
        }

        public T GetConfigById<T>(int id) where T : class
        {
            T define;
            TryGetDefine(id, out define);
            return define;
        }

        public bool TryGetDefine<T>(int id, out T define) where T : class
        {
            // Every row type keeps its key in a field named ID or id.
            FieldInfo key = typeof(T).GetField("ID", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            foreach (FieldInfo table in typeof(TableData).GetFields())
            {
                if (table.FieldType == typeof(List<T>))
                {
                    define = ((List<T>)table.GetValue(Tables)).FirstOrDefault(row => (int)key.GetValue(row) == id);
                    return define != null;
                }
            }
            define = null;
            return false;
        }

        // The cells of a dungeon map, in the map's order; null for an unknown map.
        public List<DungonInfoDefine> GetDungonInfoList(int mapId)
        {
            DungonMapDefine map = GetConfigById<DungonMapDefine>(mapId);
            if (map == null)
            {
                return null;
            }
            return map.mapContent.Select(GetConfigById<DungonInfoDefine>).Where(cell => cell != null).ToList();
        }
    }
}
