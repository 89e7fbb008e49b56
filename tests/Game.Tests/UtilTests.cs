using System.IO;
using VELVEREN.Util;
using Xunit;

public class UtilTests
{
    private const string Text = "abc 中文 abc abc abc";

    [Fact]
    public void CompressorsRoundTripText()
    {
        Assert.NotEqual(Text, GZip.Compress(Text));
        Assert.Equal(Text, GZip.Decompress(GZip.Compress(Text)));
        Assert.Equal(Text, BZip2.Decompress(BZip2.Compress(Text)));
        Assert.Equal(Text, Deflate.Decompress(DeflateEx.Compress(Text)));
    }

    [Fact]
    public void ZipDirectoryUnzipsWithoutExcludedFiles()
    {
        string root = Path.Combine(Path.GetTempPath(), "ziptest-" + Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(root, "in", "sub"));
        File.WriteAllText(Path.Combine(root, "in", "a.txt"), Text);
        File.WriteAllText(Path.Combine(root, "in", "sub", "b.txt"), "b");
        File.WriteAllText(Path.Combine(root, "in", "skip.log"), "x");
        new ZipClass().ZipDirectory(Path.Combine(root, "in"), Path.Combine(root, "all.zip"), 6, ".log");

        Assert.True(new UnZipClass().UnZip(Path.Combine(root, "all.zip"), Path.Combine(root, "out")));
        Assert.Equal(Text, File.ReadAllText(Path.Combine(root, "out", "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(root, "out", "sub", "b.txt")));
        Assert.False(File.Exists(Path.Combine(root, "out", "skip.log")));
        Assert.False(new UnZipClass().UnZip(Path.Combine(root, "missing.zip"), Path.Combine(root, "out")));
    }
}
