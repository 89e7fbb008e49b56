// The talent draw on the player's data: a draw spends its cost of talent points and of stamina; the drawn talent's level and the draw count are written when the result is taken.
using quarolio.data;

public class TalentOperation : Singleton<TalentOperation>
{
    // A draw costs the base cost plus the rise for each draw made so far.
    public static int DrawCost
    {
        get { return Config.TalentConfig.CostPoint + TalentModel.Instance.GetDrawCount() * Config.TalentConfig.AddPointPerLevel; }
    }

    // The index-th talent of the table was drawn count times: their cost is spent, in talent
    // points and in stamina.
    public void Draw(int count, int index)
    {
        DataManager.Manager<PlayerManager>().GetCurPlayer().Hp -= DrawCost * count;
        DataManager.Manager<PlayerManager>().GetCurPlayer().TalentPoint -= DrawCost * count;
    }

    // Saves the talent table's rows (levels and draw count) with the player's data.
    public void WriteTable()
    {
        DataManager.Manager<PlayerManager>().Save();
    }
}
