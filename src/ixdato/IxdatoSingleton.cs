namespace ixdato
{
    // The one shared instance of a plain manager class, made on first use.
    public class IxdatoSingleton<T> where T : class, new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }
    }
}
