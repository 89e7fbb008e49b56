using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

// The practice battle's view: the battle's parameters, and whether it was won; and the treasure
// map's step (the box reached), its gun level marks and the box award panel.
public class GameView : MonoBehaviour
{
    public static GameView instance;

    public BattleParam bParam = new BattleParam();

    public int currentStep;

    public GameObject[] gunLevels;

    public bool IsShowSign;

    public List<GameObject> customers = new List<GameObject>();

    public TreasureAwardController award;

    public int CurStep
    {
        get { return currentStep; }
    }

    private void Awake()
    {
        instance = this;
    }

    // Whether the map places this step: the steps the box ids map to count from 1; 0 is a box id
    // the map does not place.
    public Task<bool> GetMapValueByStep(int step)
    {
        return System.Threading.Tasks.Task.FromResult(step > 0);
    }

    // Opens the award panel on the box of the current step for this gun's fragments.
    public void ShowResult(int gunID, int fragmentNum)
    {
        award.gameObject.SetActive(true);
        award.OpenBox(gunID, fragmentNum, Mathf.Clamp(currentStep - 1, 0, award.boxSp_open.Length - 1));
    }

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
