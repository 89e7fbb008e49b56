// The fight scene's access to the game's data.
public class Fight : Singleton<Fight>
{
    public UserProxy GetUserProxy()
    {
        return GameSys.Instance._ModelMgr.GetModel<UserProxy>();
    }
}
