using System.Globalization;

// The battle constants, read once from Config/BattleConst (one "key=value" a line, as GM.ParamDb reads them).
public static class BattleConstFacade
{
    public const string key_challenge_reward = "challenge_reward";
    public const string key_challenge_death = "challenge_death";
    public const string key_prop1_type = "prop1_type";
    public const string key_prop1_price = "prop1_price";

    private static readonly GM.ParamDb values = new GM.ParamDb("Config/BattleConst");

    public static float getFloat(string key)
    {
        return float.Parse(values.GetParam001CfgNode(key), CultureInfo.InvariantCulture);
    }

    public static int getInt(string key)
    {
        return (int)getFloat(key);
    }
}
