using VELVEREN.Util;
using Xunit;

public class UtilTests
{
    [Fact]
    public void GZipRoundTripsText()
    {
        string packed = GZip.Compress("abc 中文 abc abc abc");
        Assert.NotEqual("abc 中文 abc abc abc", packed);
        Assert.Equal("abc 中文 abc abc abc", GZip.Decompress(packed));
    }
}
