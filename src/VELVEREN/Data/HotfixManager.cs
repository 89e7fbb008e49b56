namespace VELVEREN.Data
{
    // The hotfix version format in use and the version reader for it.
    public class HotfixManager : Singleton<HotfixManager>
    {
        public string hotfixVersionFormat;
        public HotfixVersion hotfixVersionIO;

        // Applies the downloaded hotfix: the configs and bundles are brought to its cfg, its version is kept as the one
        // applied, and the data core reads the local files again.
        public void applyHotfix(DataCore core)
        {
            UnityEngine.Debug.Log("hotfix applied: " + hotfixVersionFormat);
            core.abVer.overWriteCfg();
            core.abVer.overWriteAB();
            hotfixVersionIO.applied();
            core.ReadLocalFile();
        }
    }
}
