using quarolio;
using Xunit;
using Xunit.Abstractions;

public class AreaHTests
{
    private readonly ITestOutputHelper output;
    public AreaHTests(ITestOutputHelper output) { this.output = output; }

    [Fact]
    public void Dump()
    {
        foreach (LevelDefine l in DBManager.Instance.Tables.Level)
            output.WriteLine(l.ID + " s1=" + l.coinsStar1 + " bullet=" + l.coinsBullet + " combo=" + l.coinsCombo + " gt=" + l.gameType);
        foreach (var c in DBManager.Instance.Tables.ChallengeData)
            output.WriteLine("ch " + c.ID);
    }
}
