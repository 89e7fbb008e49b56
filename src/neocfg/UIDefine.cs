namespace neocfg
{
    // The interface's kinds of icon atlases.
    public static class UIDefine
    {
        public enum IconType
        {
            item1
        }
    }
}
