namespace ixdato.debug
{
    // The game's debug log: LogDebug writes to the engine's log.
    public static class Debug
    {
        public static void LogDebug(object message)
        {
            UnityEngine.Debug.Log(message);
        }
    }
}
