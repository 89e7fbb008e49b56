using System.IO;
using UnityEngine;

namespace VELVEREN.Data
{
    // A downloaded hotfix version file (format 1) against the version last applied.
    public class HotfixVersion
    {
        protected virtual string versionFile
        {
            get { return "hotfix.ver"; }
        }

        private string path
        {
            get { return Path.Combine(Application.persistentDataPath, versionFile); }
        }

        public ABVersion.ReadVerState LogicNeedUpdate()
        {
            if (!File.Exists(path))
            {
                return ABVersion.ReadVerState.Latest;
            }
            int version = int.Parse(File.ReadAllText(path).Trim());
            return version > PlayerPrefs.GetInt(versionFile, 0) ? ABVersion.ReadVerState.NeedUpdate : ABVersion.ReadVerState.Latest;
        }

        // The downloaded version is now the one applied.
        public void applied()
        {
            PlayerPrefs.SetInt(versionFile, int.Parse(File.ReadAllText(path).Trim()));
        }
    }
}
