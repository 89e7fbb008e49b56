/*
 * Each file is loaded on the first call and cached by name, even when missing (as an empty map),
 * so every caller gets the same dictionary object.
 */
using System.Collections.Generic;
using UnityEngine;

// The battle config files (Resources/Config/<name>.csv, "key,value" lines) by name, each read once.
public static class ConfigManager
{
    public const string M_BATTLE_NEW_CONFIG = "MBattleNewConfig";
    public const string CHALLENGE_NEW_ENEMY_CONFIG = "ChallengeNewEnemyConfig";
    public const string FRAGMENT_CONFIG = "FragmentConfig";

    private static readonly Dictionary<string, Dictionary<string, string>> sConfigs = new Dictionary<string, Dictionary<string, string>>();

    public static Dictionary<string, string> GetConfig(string name)
    {
        Dictionary<string, string> config;
        if (sConfigs.TryGetValue(name, out config))
            return config;
        config = new Dictionary<string, string>();
        TextAsset asset = Resources.Load<TextAsset>("Config/" + name);
        if (asset != null)
            foreach (string line in asset.text.Split('\n'))
            {
                // A line with no comma, or one starting with a comma (empty key), is skipped; the
                // value keeps later commas, so "a,b,c" gives key "a" and value "b,c", and Trim
                // drops any '\r'.
                int comma = line.IndexOf(',');
                // A repeated key keeps its last line's value.
                if (comma > 0)
                    config[line.Substring(0, comma).Trim()] = line.Substring(comma + 1).Trim();
            }
        sConfigs[name] = config;
        return config;
    }
}
