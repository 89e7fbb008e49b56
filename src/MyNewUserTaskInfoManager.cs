using UnityEngine;

// The new player's task progress by task, saved in PlayerPrefs.
public class MyNewUserTaskInfoManager
{
    // Whether the tasks are all done, saved with them.
    public TaskState taskState
    {
        get { return (TaskState)PlayerPrefs.GetInt("newUserTaskState", 0); }
    }

    private int GetProgress(TaskType task)
    {
        return PlayerPrefs.GetInt("newUserTask_" + task, 0);
    }

    public void UpdateTask(TaskType task, int add = 1)
    {
        PlayerPrefs.SetInt("newUserTask_" + task, GetProgress(task) + add);
    }
}
