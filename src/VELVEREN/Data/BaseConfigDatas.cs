using UnityEngine;

namespace VELVEREN.Data
{
    // Where the config files are: the config folder under the persistent data folder.
    public class BaseConfigDatas : Singleton<BaseConfigDatas>
    {
        public struct ConfigPath
        {
            public string Path;
        }

        public ConfigPath getPath()
        {
            ConfigPath path = new ConfigPath();
            path.Path = Application.persistentDataPath + "/config/";
            return path;
        }
    }
}
