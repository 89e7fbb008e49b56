// The battle's state machine: starting a state executes its conditions in order, a new game
// first, then the start of the practice with its start values, then the first round.
public class ConditionFsm
{
    public DataUpdateConst.PracticeStartStruct startParams;

    public void StartStateMachine(DataUpdateConst.kStateConditionType type)
    {
        AppEntry.Account account = AppEntry.Instance.AccountModule;
        account.ExecuteCondition(DataUpdateConst.kEventCondition.获取成功_开始新游戏.ToString(), type.ToString());
        account.params_ = startParams;
        account.ExecuteCondition(DataUpdateConst.kEventCondition.场景切磋_开始.ToString(), type.ToString());
        account.ExecuteCondition(DataUpdateConst.kEventCondition.场景初始化_开始新回合.ToString(), type.ToString());
    }
}
