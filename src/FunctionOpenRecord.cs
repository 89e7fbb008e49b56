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
        PlayerPrefs.SetInt(Key, Global.currLevel);
        PlayerPrefs.Save();
    }
}
