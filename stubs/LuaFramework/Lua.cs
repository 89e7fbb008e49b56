// Stand-in for LuaFramework (tolua#): LuaClient and LuaFramework.LuaManager. No Lua here: calls into Lua do nothing,
// but the panels' cost rule that the Lua side keeps is here: a panel's draw costs one treasure key while the player
// has one, else the count of the item asked (jewels are the diamonds). As tolua's wraps do, it reads and takes the
// player's items through the game's own classes (the current PlayerInfo, saved after a change).
using System;
using System.Collections.Generic;
using System.Reflection;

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

        // The cost each panel last checked: the item and its count.
        private readonly Dictionary<object, KeyValuePair<object, int>> costs = new Dictionary<object, KeyValuePair<object, int>>();

        // True when the player can't pay the panel's cost: no key left and fewer than count of the item.
        public bool CheckCost(object panel, object item, int count)
        {
            costs[panel] = new KeyValuePair<object, int>(item, count);
            return Count("Keys") < 1 && Count(ItemField(item)) < count;
        }

        // The Cost event takes the panel's cost, when the player can pay it.
        public void SendEvent(object panel, object eventName, object arg)
        {
            if (!"Cost".Equals(eventName) || !costs.TryGetValue(panel, out KeyValuePair<object, int> cost) || CheckCost(panel, cost.Key, cost.Value))
            {
                return;
            }
            if (Count("Keys") > 0)
            {
                Take("Keys", 1);
            }
            else
            {
                Take(ItemField(cost.Key), cost.Value);
            }
        }

        private static string ItemField(object item)
        {
            return item.ToString() == "Item_Jewel" ? "Diamonds" : "Keys";
        }

        // The game's player manager and its current player.
        private static object Manager()
        {
            Type managers = Type.GetType("DataManager, Assembly-CSharp");
            return managers.GetMethod("Manager").MakeGenericMethod(Type.GetType("PlayerManager, Assembly-CSharp")).Invoke(null, null);
        }

        private static object Player(object manager)
        {
            return manager.GetType().GetMethod("GetCurPlayer").Invoke(manager, null);
        }

        private static int Count(string field)
        {
            object player = Player(Manager());
            return (int)player.GetType().GetProperty(field).GetValue(player);
        }

        private static void Take(string field, int count)
        {
            object manager = Manager();
            object player = Player(manager);
            PropertyInfo property = player.GetType().GetProperty(field);
            property.SetValue(player, (int)property.GetValue(player) - count);
            manager.GetType().GetMethod("Save").Invoke(manager, null);
        }
    }
}
