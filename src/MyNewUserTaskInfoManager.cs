using UnityEngine;

// The new player's task progress by task, saved in PlayerPrefs.
public class MyNewUserTaskInfoManager
{
    private int GetProgress(TaskType task)
    {
        return PlayerPrefs.GetInt("newUserTask_" + task, 0);
    }

    public void UpdateTask(TaskType task, int add = 1)
    {
        PlayerPrefs.SetInt("newUserTask_" + task, GetProgress(task) + add);
    }
}
