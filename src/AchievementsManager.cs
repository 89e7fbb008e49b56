using System.Globalization;
using UnityEngine;

// The achievements' progress: the highest value reported for each achievement id, kept in PlayerPrefs.
public class AchievementsManager : Singleton<AchievementsManager>
{
    public void UploadProcess(string id, double value)
    {
        string key = "achievement_" + id;
        if (value > double.Parse(PlayerPrefs.GetString(key, "0"), CultureInfo.InvariantCulture))
        {
            PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
        }
    }
}
