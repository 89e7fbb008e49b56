using System;

// Calls a callback that may not be set: an unset one is skipped.
public static class ActionExtensions
{
    public static void Xinvoke(this Action action)
    {
        if (action != null)
        {
            action();
        }
    }
}
