using System;

// The game's tweens on LeanTween: a value changed over time, and cancelling one.
public class LTManager
{
    private static readonly LTManager manager = new LTManager();

    public static LTManager instance()
    {
        return manager;
    }

    public LTDescr change(Action<float> onChange, float from, float to, float time)
    {
        return LeanTween.value(from, to, time).setOnUpdate(onChange);
    }

    public void cancel(int id)
    {
        LeanTween.cancel(id);
    }
}
