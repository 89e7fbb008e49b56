using System.Collections.Generic;
using UnityEngine;

// A text table under Resources (CSV: a header line of column names, then one row a line keyed by its first column, an int id), read on first use.
public class ConfigsFileHelper
{
    private readonly string path;
    private Dictionary<int, Dictionary<string, string>> rows;

    public ConfigsFileHelper(string path)
    {
        this.path = path;
    }

    // The row's values by column name, or null when no row has this id.
    public Dictionary<string, string> GetData(int id)
    {
        if (rows == null)
        {
            rows = new Dictionary<int, Dictionary<string, string>>();
            TextAsset asset = Resources.Load<TextAsset>(path);
            string[] lines = asset == null ? new string[0] : asset.text.Replace("\r", "").Split('\n');
            string[] names = lines.Length > 0 ? lines[0].Split(',') : null;
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split(',');
                int key;
                if (!int.TryParse(cells[0], out key))
                {
                    continue;
                }
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int c = 0; c < cells.Length && c < names.Length; c++)
                {
                    row[names[c]] = cells[c];
                }
                rows[key] = row;
            }
        }
        Dictionary<string, string> found;
        return rows.TryGetValue(id, out found) ? found : null;
    }
}
