// The localized texts: open when the device's language is not the one the scenes are written in.
public static class Local
{
    public static bool Open
    {
        get { return LanguageMgr.GetLanguageId() != 0; }
    }

    public static string GetText(string key)
    {
        return AW.Module.Language.Get(key);
    }
}
