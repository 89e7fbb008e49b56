using System;
using UnityEngine;

// The rewarded ads the player watched today: the count starts again each day.
public class AdWatch
{
    public static readonly AdWatch Instance = new AdWatch();

    private const string DayKey = "AdWatch.Day";
    private const string CountKey = "AdWatch.Count";

    public void CheckShowAdTime()
    {
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerPrefs.GetString(DayKey) != today)
        {
            PlayerPrefs.SetString(DayKey, today);
            PlayerPrefs.SetInt(CountKey, 0);
            PlayerPrefs.Save();
        }
    }
}
