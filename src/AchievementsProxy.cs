using UnityEngine;

// Counting achievements: each task's count grows and is reported as its progress.
public static class AchievementsProxy
{
    public static void UpdateNumTask(string task, int count)
    {
        string key = "achievement_num_" + task;
        int total = PlayerPrefs.GetInt(key, 0) + count;
        PlayerPrefs.SetInt(key, total);
        AchievementsManager.Instance.UploadProcess(task, total);
    }
}
