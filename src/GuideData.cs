using quarolio.data;

// The practice menu's guide: the finger over the Enter button while the player's guide is at
// that step (x, y and the finger's z rotation in Unique).
public class GuideData
{
    public class GuideStep
    {
        public int Type;
        public float[] Unique;
    }

    private static readonly GuideStep enterStep = new GuideStep { Type = Const.KEnterMains, Unique = new[] { 0f, -3f, 30f } };

    // Null when no step of the guide is due.
    public GuideStep GetCurStep()
    {
        return DataManager.Manager<PlayerManager>().GetCurPlayer().Guide == Guide.FingerEnter ? enterStep : null;
    }
}
