using System;
using System.Collections.Generic;
using System.Linq;

// The game's modules as the battle views reach them: the account's conditions (listeners run
// when a condition of a state is executed), the buffs and their items, and the launcher's game
// settings (none until the launcher has its data).
public class AppEntry
{
    public static AppEntry Instance { get; } = new AppEntry();

    public Account AccountModule = new Account();
    public Buff BuffModule = new Buff();
    public Launcher LauncherModule = new Launcher();

    public class Account
    {
        // What the condition being executed hands to its listeners.
        public object params_;
        private readonly Dictionary<string, List<Action>> events = new Dictionary<string, List<Action>>();

        public void addEvent(string condition, string state, Action action)
        {
            string key = state + "/" + condition;
            if (!events.ContainsKey(key))
                events[key] = new List<Action>();
            events[key].Add(action);
        }

        public void ExecuteCondition(string condition, string state)
        {
            List<Action> actions;
            if (events.TryGetValue(state + "/" + condition, out actions))
                foreach (Action action in actions.ToArray())
                    action();
        }

        // The listeners of a state go (with the view that added them).
        public void RemoveEvents(string state)
        {
            foreach (string key in events.Keys.Where(k => k.StartsWith(state + "/")).ToList())
                events.Remove(key);
        }
    }

    public class Buff
    {
        public List<ConfProxy.ItemInfo> items = new List<ConfProxy.ItemInfo>();
        private readonly Dictionary<string, List<Action<int>>> listeners = new Dictionary<string, List<Action<int>>>();

        public void AddBuffListener(string condition, string state, Action<int> action)
        {
            string key = state + "/" + condition;
            if (!listeners.ContainsKey(key))
                listeners[key] = new List<Action<int>>();
            listeners[key].Add(action);
        }

        public void RemoveBuffListeners(string state)
        {
            foreach (string key in listeners.Keys.Where(k => k.StartsWith(state + "/")).ToList())
                listeners.Remove(key);
        }

        public List<ConfProxy.ItemInfo> GetAllItemsByType(DataUpdateConst.kItemTypeConst type)
        {
            return items.Where(i => i.type == type).ToList();
        }
    }

    public class Launcher
    {
        public LaunchData data;
    }

    // The launcher's data: the game's settings and the stage being entered.
    public class LaunchData
    {
        public GameSetting game;
        public StageWrapperData stage;
    }

    // How hard the enemies press: tightnessChance is the percent chance that tightness more
    // enemies are let loose at once.
    public class GameSetting
    {
        public int tightness;
        public int tightnessChance;
    }
}
