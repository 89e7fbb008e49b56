namespace Engine
{
    // The game's log calls, written to the engine's log.
    public static class Debug
    {
        public static void Log(object message)
        {
            UnityEngine.Debug.Log(message);
        }
    }
}
