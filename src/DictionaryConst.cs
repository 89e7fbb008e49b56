/*
 * Fills the table once, on first use, from a text asset; with none it stays empty.
 */
using System.Collections.Generic;
using UnityEngine;

// Fixed text lines by key, read from Resources/Config/DictionaryConst ("key|line" a line).
public static class DictionaryConst
{
    public static readonly Dictionary<string, string> line = new Dictionary<string, string>();

    static DictionaryConst()
    {
        TextAsset text = Resources.Load<TextAsset>("Config/DictionaryConst");
        if (text == null)
        {
            return;
        }
        foreach (string row in text.text.Split('\n'))
        {
            // Trim drops a trailing carriage return; rows not splitting into exactly two parts,
            // like blank ones, are skipped.
            string[] parts = row.Trim().Split('|');
            if (parts.Length == 2)
            {
                line[parts[0]] = parts[1];
            }
        }
    }
}
