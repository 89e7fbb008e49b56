// What a scene change hands on: the scene's music is collected (stopped) on leaving a game scene, and the kind of delayed entry is kept.
public class SceneFacade
{
    public static readonly SceneFacade instance = new SceneFacade();

    public int delayEnterType;

    public void Collect(System.Action onCollected)
    {
        AudioManager.getInstance().Pause();
        if (onCollected != null)
        {
            onCollected();
        }
    }
}
