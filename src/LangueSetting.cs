// The key the chosen language is saved under, and the languages in the order of Language's numbers.
public static class LangueSetting
{
    public const string id = "LangueSetting";

    public enum Langue
    {
        en = Language.English,
        cn = Language.Chinese,
        pt = Language.Portuguese,
        ar = Language.Arabic
    }
}
