/*
 * Exercises the utility layer with xUnit. It checks text compression round trips through three
 * codecs, and zips a directory or a single file into a temporary folder and unzips it back. It
 * also checks a buffered stream copy that reports progress.
 */
using System.IO;
using VELVEREN.Util;
using Xunit;

public class UtilTests
{
    /// <summary>
    /// Mixes ASCII with non-ASCII characters, so round trips must keep multi-byte text intact.
    /// </summary>
    private const string Text = "abc 中文 abc abc abc";

    [Fact]
    public void CompressorsRoundTripText()
    {
        // Guards against a round trip passing only because the compressor returned its input
        // unchanged.
        Assert.NotEqual(Text, GZip.Compress(Text));
        Assert.Equal(Text, GZip.Decompress(GZip.Compress(Text)));
        Assert.Equal(Text, BZip2.Decompress(BZip2.Compress(Text)));
        // Output of DeflateEx must be readable by Deflate.
        Assert.Equal(Text, Deflate.Decompress(DeflateEx.Compress(Text)));
    }

    [Fact]
    public void ZipDirectoryUnzipsWithoutExcludedFiles()
    {
        // A random folder name keeps each run's files apart.
        string root = Path.Combine(Path.GetTempPath(), "ziptest-" + Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(root, "in", "sub"));
        File.WriteAllText(Path.Combine(root, "in", "a.txt"), Text);
        File.WriteAllText(Path.Combine(root, "in", "sub", "b.txt"), "b");
        File.WriteAllText(Path.Combine(root, "in", "skip.log"), "x");
        // The last argument, .log, names the extension whose files are left out of the archive.
        new ZipClass().ZipDirectory(Path.Combine(root, "in"), Path.Combine(root, "all.zip"), 6, ".log");

        Assert.True(new UnZipClass().UnZip(Path.Combine(root, "all.zip"), Path.Combine(root, "out")));
        Assert.Equal(Text, File.ReadAllText(Path.Combine(root, "out", "a.txt")));
        Assert.Equal("b", File.ReadAllText(Path.Combine(root, "out", "sub", "b.txt")));
        Assert.False(File.Exists(Path.Combine(root, "out", "skip.log")));
        // A missing archive makes UnZip return false rather than throw.
        Assert.False(new UnZipClass().UnZip(Path.Combine(root, "missing.zip"), Path.Combine(root, "out")));

        new ZipClass().ZipFile(Path.Combine(root, "in", "sub", "b.txt"), Path.Combine(root, "one.zip"), 6, 2);
        Assert.True(new UnZipClass().UnZip(Path.Combine(root, "one.zip"), Path.Combine(root, "one")));
        // The single entry unzips under its own name, without the sub folder.
        Assert.Equal("b", File.ReadAllText(Path.Combine(root, "one", "b.txt")));

        // A copy with progress tells its handler what it copied of the whole, in blocks of the buffer.
        MemoryStream copy = new MemoryStream();
        long reported = 0, total = 0;
        // Ten bytes through a four-byte buffer take blocks of 4, 4 and 2, so the last report
        // carries Processed 10 of Target 10.
        StreamUtils.Copy(new MemoryStream(new byte[10]), copy, new byte[4], (s, e) => { reported = e.Processed; total = e.Target; }, System.TimeSpan.Zero, null, "x");
        Assert.Equal(10, copy.Length);
        Assert.Equal(10, reported);
        Assert.Equal(10, total);
    }
}
