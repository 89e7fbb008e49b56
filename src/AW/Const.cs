namespace AW
{
    // The names the data proxies are registered under.
    public static class Const
    {
        public static class PlayerProxy
        {
            public const string PROXY_NAME = VELVEREN.Data.PlayerProxy.NAME;
        }
    }
}
