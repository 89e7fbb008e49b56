using UnityEngine;

// The root of the loaded scene: the map now shown.
public class SceneRoot : MonoBehaviour
{
    public static SceneRoot Instance;
    public GameObject CurrMapRoot;
    // The game's data as the scene reads it.
    public SceneDB DB = new SceneDB();

    // The player's currencies, as the login reply gives them.
    public Http.Proto.LoginRet LoginRet
    {
        get
        {
            quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
            Http.Proto.LoginRet ret = new Http.Proto.LoginRet();
            ret.HardCurrency.Add(new Http.Proto.HardCurrency { Name = (int)Global.CurrencyType.Coin, Amount = player.Coins });
            ret.HardCurrency.Add(new Http.Proto.HardCurrency { Name = (int)Global.CurrencyType.TalentPoint, Amount = player.TalentPoint });
            return ret;
        }
    }

    private Camera mainCamera;

    private void Awake()
    {
        Instance = this;
    }

    // Shows or hides the scene's main camera (kept once found, since a hidden one is not found again).
    public void SetMainCameraActive(bool active)
    {
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        mainCamera.gameObject.SetActive(active);
    }
}
