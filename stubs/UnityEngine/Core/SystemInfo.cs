// Stand-in for UnityEngine.SystemInfo (engine not available): the device's id is this machine's name and user, stable between runs.
using System;

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName + "/" + Environment.UserName;
    }
}
