// What a scene change hands on: the scene's music is collected (stopped) on leaving a game scene, and the kind of delayed entry is kept.
public class SceneFacade
{
    public static readonly SceneFacade instance = new SceneFacade();

    public int delayEnterType;

    // Whether the music is collected as soon as a level is entered, not only on leaving a game scene.
    public static bool IS_ONLINE_COLLECT;

    public void isone()
    {
        Collect(null);
    }

    // The weapon type a stage's weapon tab allows.
    public static string GetWeaponName(int stageId, int tab)
    {
        return MapData.GetStage(stageId).Weapons[tab];
    }

    public void Collect(System.Action onCollected)
    {
        AudioManager.getInstance().Pause();
        if (onCollected != null)
        {
            onCollected();
        }
    }
}
