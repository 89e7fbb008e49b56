using UnityEngine;

// Counts the time played once the boot has finished reading; the total is saved when the app is paused.
public class TimerManager : MonoSingleton<TimerManager>
{
    private const string Key = "PlayTime";
    private bool running;

    public static TimerManager instance
    {
        get { return Instance; }
    }

    public float PlaySeconds { get; private set; }

    public void StartTimer()
    {
        PlaySeconds = PlayerPrefs.GetFloat(Key, 0f);
        running = true;
    }

    private void Update()
    {
        if (running)
        {
            PlaySeconds += Time.unscaledDeltaTime;
        }
    }

    public void ApplicationPause()
    {
        PlayerPrefs.SetFloat(Key, PlaySeconds);
        PlayerPrefs.Save();
    }
}
