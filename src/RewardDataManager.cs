using System.Linq;
using quarolio;

// The in-battle rewards' data: the weapons given to try (those bought with dollars).
public class RewardDataManager : Singleton<RewardDataManager>
{
    public int[] source_trial = DBManager.Instance.Tables.Weapon.Where(w => w.currentcyType == (int)global::Global.CurrencyType.Dollar).Select(w => w.id).ToArray();
}
