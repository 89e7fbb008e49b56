// Stand-in for LuaFramework (tolua#): LuaClient and LuaFramework.LuaManager. No Lua here: calls into Lua do nothing.
public static class LuaClient
{
    public static void CallFunction(string funcName, params object[] args)
    {
    }
}

namespace LuaFramework
{
    public class LuaManager
    {
        public static LuaManager Instance { get; } = new LuaManager();

        // No Lua-side cost rule to refuse anything.
        public bool CheckCost(object panel, object item, int count)
        {
            return false;
        }

        public void SendEvent(object panel, object eventName, object arg)
        {
        }
    }
}
