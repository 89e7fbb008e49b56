using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// Config tables read from Resources/Config/<name>: a line of field names, then one row a line,
// cells split by '|', the first the row's id. Each table is read once.
public class DataConfigMgr : Singleton<DataConfigMgr>
{
    public class ConfigData<T>
    {
        public Dictionary<int, T> Source = new Dictionary<int, T>();
    }

    private readonly Dictionary<string, object> tables = new Dictionary<string, object>();

    // The text of a table, null when there is none.
    public object GetData(string name)
    {
        TextAsset text = Resources.Load<TextAsset>("Config/" + name);
        return text != null ? text.text : null;
    }

    public ConfigData<T> GetData<T>(string name) where T : new()
    {
        if (tables.TryGetValue(name, out object table))
        {
            return (ConfigData<T>)table;
        }
        ConfigData<T> data = new ConfigData<T>();
        string[] lines = ((string)GetData(name)).Replace("\r", "").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        string[] names = lines[0].Split('|');
        for (int i = 1; i < lines.Length; i++)
        {
            string[] cells = lines[i].Split('|');
            T row = new T();
            for (int j = 1; j < names.Length; j++)
            {
                FieldInfo field = typeof(T).GetField(names[j], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
                field.SetValue(row, field.FieldType.IsEnum ? Enum.Parse(field.FieldType, cells[j]) : Convert.ChangeType(cells[j], field.FieldType, CultureInfo.InvariantCulture));
            }
            data.Source[int.Parse(cells[0])] = row;
        }
        tables[name] = data;
        return data;
    }
}
