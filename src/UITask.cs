// A UI step of the battle's end (a panel to show), by name, with what it shows.
public class UITask
{
    private readonly string name;
    public readonly object param;
    // The panel shown for the step, once it is started.
    public UnityEngine.GameObject panel;

    public UITask(string name, object param)
    {
        this.name = name;
        this.param = param;
    }

    public string GetUITaskName()
    {
        return name;
    }
}
