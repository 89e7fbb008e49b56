using UnityEngine;

// The level the player had at the last start, kept so that functions opened since then can be told apart.
public class FunctionOpenRecord
{
    public static readonly FunctionOpenRecord instance = new FunctionOpenRecord();

    private const string Key = "FunctionOpenRecord";

    public int LastRecord { get; private set; }

    public void SetCurrRecord()
    {
        LastRecord = PlayerPrefs.GetInt(Key, 0);
        // The boot calls this before the player's data starts, so the level is the saved one.
        PlayerPrefs.SetInt(Key, new VELVEREN.Data.LocalIOManager().readUserData().maxLevel);
        PlayerPrefs.Save();
    }
}
