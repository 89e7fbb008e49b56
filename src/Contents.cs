using VELVEREN.Data;

// The UI's texts by id in the current language, as the language pack loaded them; an id the pack
// lacks gives an empty text.
public class Contents
{
    public static readonly Contents instance = new Contents();

    public string GetContents(int id)
    {
        string text;
        return LanguageProxy.Instance.texts.TryGetValue(id, out text) ? text : "";
    }
}
