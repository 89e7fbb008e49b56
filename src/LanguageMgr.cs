using UnityEngine;
using VELVEREN.Data;

// The current language as the UI picks its labels: 0 for Chinese, 1 for any other language.
public static class LanguageMgr
{
    public static int GetLanguageId()
    {
        return currLanguage == Language.Chinese ? 0 : 1;
    }

    // The current language among those laid out apart (Language), English for any other.
    public static int currLanguage
    {
        get
        {
            string language = LanguageDefaultSetting.Instance.language ?? Application.systemLanguage.ToString();
            if (language.StartsWith("Chinese"))
            {
                return Language.Chinese;
            }
            return language == "Portuguese" ? Language.Portuguese : language == "Arabic" ? Language.Arabic : Language.English;
        }
    }
}
