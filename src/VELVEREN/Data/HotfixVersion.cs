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

        public ABVersion.ReadVerState LogicNeedUpdate()
        {
            string path = Path.Combine(Application.persistentDataPath, versionFile);
            if (!File.Exists(path))
            {
                return ABVersion.ReadVerState.Latest;
            }
            int version = int.Parse(File.ReadAllText(path).Trim());
            return version > PlayerPrefs.GetInt(versionFile, 0) ? ABVersion.ReadVerState.NeedUpdate : ABVersion.ReadVerState.Latest;
        }
    }
}
