/*
 * Tests for the text helpers. One reads the Sound.cs source and checks that every quoted wav
 * resource name in it is embedded in the assembly. The others check StringUtil's trimming and
 * letter folding, and CheckEncode's guess of the encoding behind a byte array.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace WebBrowser.Tests
{
    public class TextTests
    {
        [Fact]
        public void EveryClipThatSoundPlaysIsEmbedded()
        {
            // CallerFilePath fills in this test file's path at build time, so Sound.cs is found
            // relative to the tests folder in the source tree.
            string source = File.ReadAllText(Path.Combine(SourceFolder(), "..", "src", "Sound.cs"));
            string[] clips = Regex.Matches(source, "\"(WebBrowser\\.[\\w.]+\\.wav)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            // Distinct keeps a clip named more than once in Sound.cs from being counted twice.
            Assert.Equal(48, clips.Distinct().Count());
            Assert.Empty(clips.Except(typeof(Sound).Assembly.GetManifestResourceNames()));
        }

        static string SourceFolder([CallerFilePath] string path = "")
        {
            return Path.GetDirectoryName(path);
        }

        [Fact]
        public void StringUtilDropsTrailingMarksAndFoldsLetters()
        {
            Assert.Equal("abc", StringUtil.RemoveKigou("abc)."));
            // Only trailing marks go: the "(" in the middle of "a(b" stays.
            Assert.Equal("a(b", StringUtil.RemoveKigou("a(b"));
            // Accented letters fold to plain ones, the long dash becomes "-" and the "!" is
            // dropped.
            Assert.Equal("Tokyo-e", StringUtil.ConvertMozi("Tōkyō—é!"));
        }

        [Theory]
        [InlineData(932, "日本語のテキストです")]
        [InlineData(51932, "日本語のテキストです")]
        [InlineData(65001, "日本語のテキストです")]
        [InlineData(50220, "日本語のテキストです")]
        [InlineData(1200, "abc")]
        public void CheckEncodeTellsJapaneseEncodings(int codePage, string text)
        {
            Assert.Equal(codePage, CheckEncode.GetCode(Encoding.GetEncoding(codePage).GetBytes(text)).CodePage);
        }

        [Fact]
        public void CheckEncodeOnRawBytes()
        {
            Assert.Equal(51932, CheckEncode.GetCode(new byte[] { 0x8F, 0xB0, 0xA1, 0x8F, 0xB0, 0xA2 }).CodePage);
            // The second array matches no encoding, and GetCode returns null rather than a
            // fallback.
            Assert.Null(CheckEncode.GetCode(new byte[] { 0x01, 0x02, 0x80, 0x41 }));
        }
    }
}
