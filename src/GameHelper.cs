using System.Collections.Generic;

// Game-wide helpers. First version by area F (the mates' skill cool-downs by mate id).
public class GameHelper
{
    public static readonly GameHelper Instance = new GameHelper();
    public readonly Dictionary<int, float> mateCoolTimes = new Dictionary<int, float>();

    public void RemoveMateCoolTimeById(int id)
    {
        mateCoolTimes.Remove(id);
    }
}
