using System;
using System.Reflection;

namespace VELVEREN.Data
{
    // The data proxies by name: the live instance that the named proxy class keeps (its static
    // Instance).
    public class Facade
    {
        public static readonly Facade Instance = new Facade();

        public object RetrieveProxy(string name)
        {
            Type type = Type.GetType(typeof(Facade).Namespace + "." + name);
            PropertyInfo instance = type != null ? type.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static) : null;
            return instance != null ? instance.GetValue(null) : null;
        }
    }
}
