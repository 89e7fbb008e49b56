/*
 * Before stepping to the next or previous level, sets bshow to -1 on every row of
 * db_elements.targets, then moves State and calls GM.Instance.switchLevel.
 */
using UnityEngine;

public class TempSwitchLevel : MonoBehaviour
{

    public void NextLevel()
    {
        BeforeSwitchLevel();
        State.nextLevel();
        GM.Instance.switchLevel();
    }

    private void BeforeSwitchLevel()
    {
        //先重置之前的mark,db中bshow字段，-1则为default值
        string debugDb1Sql = "update db_elements.targets set bshow =-1";
        int affectRows = GM.db1.ExecuteNonQuery(debugDb1Sql);

    }

    public void LastLevel()
    {
        BeforeSwitchLevel();
        State.previousLevel();
        GM.Instance.switchLevel();
    }

}
