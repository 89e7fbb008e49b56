using UnityEngine;

// The game's trace log and its analytics of the double-damage reward.
public static class BeControllerFb
{
    public static void trace(string message)
    {
        Debug.Log(message);
    }

    public static void LogDoubleDamageReward(string detail, string param1, string param2, string param3)
    {
        GameCenter.fcAnalysisMang.sendEvent("double_damage_reward", kv => kv.set("detail", detail).set("p1", param1).set("p2", param2).set("p3", param3));
    }
}
