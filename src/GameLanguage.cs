using quarolio;

// A text of the language table in the current language, by its id; the key itself when no row
// has it.
public static class GameLanguage
{
    public static string GetText(string key)
    {
        LanguageDefine text = int.TryParse(key, out int id) ? DBManager.Instance.Tables.GetLanguageByid(id) : null;
        return text == null ? key : text.Content;
    }
}
