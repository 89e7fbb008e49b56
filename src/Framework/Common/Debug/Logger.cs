/*
 * Info messages go straight to Unity's formatted log with their arguments.
 */
namespace Framework.Common.Debug
{
    // The framework's log.
    public static class Logger
    {
        public static void InfoFormat(string format, params object[] args)
        {
            global::UnityEngine.Debug.LogFormat(format, args);
        }
    }
}
