// The languages the UI lays out differently (LanguageMgr.currLanguage); Chinese is 0 as in GetLanguageId.
public static class Language
{
    public const int Chinese = 0;
    public const int English = 1;
    public const int Portuguese = 2;
    public const int Arabic = 3;
}
