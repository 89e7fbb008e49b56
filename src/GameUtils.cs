using System;
using System.Security.Cryptography;
using System.Text;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game's clock.
public static class GameTime
{
    public static float deltaTime
    {
        get { return Time.deltaTime; }
    }
}

// Set while the new-player guide waits on a step: the level map then holds still.
public static class GuiderConfig
{
    public static bool WaitForTest;
}

public static class TrashMan
{
    public static void DestroyChildren(Transform parent)
    {
        foreach (Transform child in parent)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
    }
}

public static class WaitTime
{
    // For StartCoroutine: runs the action after the given seconds.
    public static IEnumerator DelayToInvokeDo(Action action, float seconds)
    {
        return _Util.DelayCallback(seconds, action);
    }
}

public static class JumpMainView
{
    // Leaves the current scene (its objects are destroyed) for the scene of this build index.
    public static void ThreelJumpToSceneWillDestroy(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
}

// The sound cues: a cue plays as the clip named by its id.
public class CriAudioController
{
    public static readonly CriAudioController instance = new CriAudioController();

    public bool IsPlaying(int cueId)
    {
        return UnityEngine.Object.FindObjectsOfType<AudioSource>().Any(s => s.isPlaying && s.clip != null && s.clip.name == cueId.ToString());
    }
}

// Runs coroutines for code that is no MonoBehaviour, on an object kept across scenes.
public class CoroutineManager : MonoSingleton<CoroutineManager>
{
    public static Coroutine MCRStart(IEnumerator routine)
    {
        return Instance.StartCoroutine(routine);
    }
}

public static class CoroutineTool
{
    // Runs the action after the given number of frames (0: at once).
    public static void WaitForFrames(int frames, Action action)
    {
        CoroutineManager.MCRStart(Frames(frames, action));
    }

    private static IEnumerator Frames(int frames, Action action)
    {
        for (int i = 0; i < frames; i++)
        {
            yield return null;
        }
        action();
    }
}

public interface ISchedule
{
    IEnumerator OnScheduleUpdateForCoroutine();
}

// A call run once after a delay, when its coroutine is started.
public class Schedule : ISchedule
{
    private Action action;
    private float delay;

    public static ISchedule RunOnce(Action action, float delay)
    {
        return new Schedule { action = action, delay = delay };
    }

    public IEnumerator OnScheduleUpdateForCoroutine()
    {
        return _Util.DelayCallback(delay, action);
    }
}

public static class StringEx
{
    public static T ToEnum<T>(this string name) where T : struct
    {
        return (T)Enum.Parse(typeof(T), name);
    }
}

// Small game-wide helpers.
public static class GameUtils
{
    // The lower-case hex MD5 of the UTF-8 text.
    public static string MD5(string text)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
