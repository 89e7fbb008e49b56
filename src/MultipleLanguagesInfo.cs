/*
 * Holds two static language tables keyed by system language; the static constructor leaves both
 * null.
 */
using NewLogic;
using System.Collections.Generic;
using UnityEngine;


public class MultipleLanguagesInfo
{
    public static Dictionary<SystemLanguage, LanguageInfoNewVersion> languageDic;

    public static Dictionary<SystemLanguage, LanguageInfo> languageDicNewVersion;

    static MultipleLanguagesInfo()
    {
    }
}
