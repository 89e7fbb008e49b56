using UnityEngine;

// What the boot (Global) keeps in DataManager: the backend environment, the init data, the login and the text table.
public partial class DataManager
{
    public enum ENVIRONMENT
    {
        DEV,
        PRODUCT_TEST,
        PRODUCT_USE
    }

    public enum Language
    {
        English
    }

    public static DataManager instance
    {
        get { return Instance; }
    }

    public static MySaveData.AppData APPDATA;

    public ENVIRONMENT environment = ENVIRONMENT.PRODUCT_USE;
    public bool InitFinish;
    public string LoginPlayFabId;
    public MySaveData.PlayerSaveData playerSaveData = new MySaveData.PlayerSaveData();
    public Language nowLocalLanguage = Language.English;
    public ConfigsFileHelper StringsConfigsFileHelper = new ConfigsFileHelper("Config/Strings");

    public void initEnvironmentToProd(ENVIRONMENT env)
    {
        environment = env;
        Debug.Log("environment: " + env);
    }

    // Keeps the init data: the login reply and the player's A/B test groups.
    public void Configure(GetInitResponse initData)
    {
        CacheData.instance.LoginDataResponse = initData;
        playerSaveData.playerContrastTest = initData.ContrastTest;
    }
}
