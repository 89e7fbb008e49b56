/*
 * Builds an id-to-text map from the Language table, choosing each row's text by the language
 * LanguageDefaultSetting holds; initLoadSysInfo must run before initLoadLaunguagePack.
 */
using System.Collections.Generic;
using quarolio;

namespace VELVEREN.Data
{
    // The game's texts by id in the current language, from the Language table.
    public class LanguageProxy : Singleton<LanguageProxy>
    {
        public string language;
        public Dictionary<int, string> texts = new Dictionary<int, string>();

        public void initLoadSysInfo()
        {
            language = LanguageDefaultSetting.Instance.language;
        }

        public void initLoadLaunguagePack()
        {
            texts.Clear();
            foreach (LanguageDefine row in DBManager.Instance.Tables.Language)
            {
                // Any language name starting with Chinese takes cnzh, every other takes en; a
                // repeated id keeps the last row's text.
                texts[row.id] = language.StartsWith("Chinese") ? row.cnzh : row.en;
            }
        }
    }
}
