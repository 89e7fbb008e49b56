using System;
using UnityEngine;

// Counts the days the player has started the game on (the accumulated login), once a day.
public class XCAccumulatedLogin
{
    public static readonly XCAccumulatedLogin Instance = new XCAccumulatedLogin();

    private const string DayKey = "AccumulatedLogin.Day";
    private const string CountKey = "AccumulatedLogin.Count";

    private int LoginDays
    {
        get { return PlayerPrefs.GetInt(CountKey, 0); }
    }

    public void CheckAccumulateLogin()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString(DayKey) != today)
        {
            PlayerPrefs.SetString(DayKey, today);
            PlayerPrefs.SetInt(CountKey, LoginDays + 1);
            PlayerPrefs.Save();
        }
    }
}
