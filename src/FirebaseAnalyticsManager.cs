using System.Collections.Generic;
using System.Linq;

// The analytics events of the game and their data keys, sent to the game's statistics.
public class FirebaseAnalyticsManager : Singleton<FirebaseAnalyticsManager>
{
    public const string EVENT_WEAPON_OPEN = "weapon_open";
    public const string DATA_LEVEL_NUM = "level_num";
    public const string DATA_WEAPON = "weapon";

    public void LogEvent(string name, Dictionary<string, object> data)
    {
        StatisticsUpload.Upload(name, "Analytics", string.Join(",", data.Select(d => d.Key + "=" + d.Value)));
    }
}
