namespace VELVEREN.Data
{
    // The format 2 hotfix version file.
    public class N2Version : HotfixVersion
    {
        protected override string versionFile
        {
            get { return "hotfix_n2.ver"; }
        }
    }
}
