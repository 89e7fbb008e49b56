namespace VELVEREN.Data
{
    // The hotfix version format in use and the version reader for it.
    public class HotfixManager : Singleton<HotfixManager>
    {
        public string hotfixVersionFormat;
        public HotfixVersion hotfixVersionIO;
    }
}
