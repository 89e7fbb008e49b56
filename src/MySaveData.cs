using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

// The game's saved data: the app's login (AppData, a file in the persistent data folder) and the player's A/B test groups.
public class MySaveData
{
    public class AppData
    {
        public string PlayFabId;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "appdata.json"); }
        }

        // The saved login, read from its file; the first start makes a new one and saves it.
        public static AppData current
        {
            get
            {
                return File.Exists(FilePath) ? JsonConvert.DeserializeObject<AppData>(File.ReadAllText(FilePath)) ?? new AppData() : NewLogin();
            }
        }

        public static AppData NewLogin()
        {
            AppData data = new AppData { PlayFabId = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant() };
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(data));
            return data;
        }
    }

    public class PlayerSaveData
    {
        public Dictionary<string, int> playerContrastTest = new Dictionary<string, int>();
    }
}
