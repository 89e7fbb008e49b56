using UnityEngine;

// The practice battle's view: the battle's parameters, and whether it was won.
public class GameView : MonoBehaviour
{
    public BattleParam bParam = new BattleParam();

    public bool isWin
    {
        get { return bParam.param.IsWin; }
    }

    public class BattleParam
    {
        public ResultParam param = new ResultParam();
    }

    public class ResultParam
    {
        public bool IsWin;
    }
}
