namespace quarolio
{
    // Shortcuts to the game's shared data.
    public static class GlobalDefine
    {
        public static UserProxy GetUserProxy()
        {
            return GameSys.Instance._ModelMgr.GetModel<UserProxy>();
        }
    }
}
