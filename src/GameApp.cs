using quarolio.data;

// The ad-reward panel's view of the game: the player's state (weapon in hand and dollars) read from
// and written back to the saved player, and the way back to the main view.
public class GameApp
{
	private static readonly GameApp instance = new GameApp();

	public static GameApp GetInstance()
	{
		return instance;
	}

	public UserState GetUserState()
	{
		PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		return new UserState { equipWeapon = player.WeaponInUseCS, bytecash = player.Dollars };
	}

	// The store the state is saved to.
	public GameApp GetGameData()
	{
		return this;
	}

	public void WriteUserState(UserState state)
	{
		PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		player.WeaponInUseCS = state.equipWeapon;
		player.Dollars = state.bytecash;
		DataManager.Manager<PlayerManager>().Save();
	}

	public void returnMainView()
	{
		MainView.Instance.gameObject.SetActive(true);
	}
}

public class UserState
{
	public int equipWeapon;

	public int bytecash;
}
