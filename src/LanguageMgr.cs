using UnityEngine;
using VELVEREN.Data;

// The current language as the UI picks its labels: 0 for Chinese, 1 for any other language.
public static class LanguageMgr
{
    public static int GetLanguageId()
    {
        string language = LanguageDefaultSetting.Instance.language ?? Application.systemLanguage.ToString();
        return language.StartsWith("Chinese") ? 0 : 1;
    }
}
