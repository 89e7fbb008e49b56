namespace VELVEREN.Util
{
    public static class StaticAndEditor
    {
        // The asset-bundle version folders shipped with the build.
        public static string AB_STREAM_DIR_Path
        {
            get { return VELVEREN.Loader.ResDefine.ABDictionary; }
        }
    }
}
