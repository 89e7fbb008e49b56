using UnityEngine;

namespace VELVEREN.Data
{
    // The language the game starts in: the saved choice, else the device's language.
    public class LanguageDefaultSetting : Singleton<LanguageDefaultSetting>
    {
        public string language;

        public void init(LocalIOManager ioMgr)
        {
            language = PlayerPrefs.GetString("language", Application.systemLanguage.ToString());
        }
    }
}
