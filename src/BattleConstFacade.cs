using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

// The battle constants, read once from Config/BattleConst (one "key=value" a line).
public static class BattleConstFacade
{
    public const string key_challenge_reward = "challenge_reward";
    public const string key_challenge_death = "challenge_death";
    public const string key_prop1_type = "prop1_type";
    public const string key_prop1_price = "prop1_price";

    private static Dictionary<string, float> values;

    public static float getFloat(string key)
    {
        if (values == null)
        {
            values = new Dictionary<string, float>();
            foreach (string line in Resources.Load<TextAsset>("Config/BattleConst").text.Split('\n'))
            {
                string[] pair = line.Split('=');
                if (pair.Length == 2)
                {
                    values[pair[0].Trim()] = float.Parse(pair[1], CultureInfo.InvariantCulture);
                }
            }
        }
        return values[key];
    }

    public static int getInt(string key)
    {
        return (int)getFloat(key);
    }
}
