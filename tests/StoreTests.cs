/*
 * Round-trip tests for the file stores: file encryption, Config save and reload, the default tree
 * file, and the user icon list. Each test first points the shared Config at a fresh temp folder so
 * leftovers from other tests cannot interfere. Each store is written, changed or removed, then
 * read back and compared.
 */
using System.Drawing;
using System.IO;
using System.Text;
using Xunit;

namespace WebBrowser.Tests
{
    public class StoreTests
    {
        [Fact]
        public void EncryptThenDecryptGivesTheFileBack()
        {
            string plain = FormTests.UseTempFolder() + "a.ini";
            // Text in code page 932 with characters outside ASCII checks that the round trip keeps
            // more than plain ASCII.
            File.WriteAllText(plain, "DateFormat=YYYY年MM月DD日\r\n", Encoding.GetEncoding(932));
            Encrypt.EncryptFile(plain, "CONFIG_FILE_PASSWORD");
            // EncryptFile writes beside the input with ".enc" appended and leaves the input in
            // place; the plain copy is deleted next so only DecryptFile can bring it back.
            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(plain + ".enc"));
            File.Delete(plain);
            Encrypt.DecryptFile(plain + ".enc", "CONFIG_FILE_PASSWORD");
            Assert.Equal("DateFormat=YYYY年MM月DD日\r\n", File.ReadAllText(plain, Encoding.GetEncoding(932)));

            // Bytes that are not valid Shift-JIS text check that the round trip keeps arbitrary
            // bytes unchanged, not only decodable text.
            byte[] notShiftJis = { 0x80, 0xA0, 0xFD, 0xFF, 0x00, 0x82 };
            File.WriteAllBytes(plain, notShiftJis);
            Encrypt.EncryptFile(plain, "CONFIG_FILE_PASSWORD");
            Encrypt.DecryptFile(plain + ".enc", "CONFIG_FILE_PASSWORD");
            Assert.Equal(notShiftJis, File.ReadAllBytes(plain));
        }

        [Fact]
        public void ConfigSaveThenReloadBringsSettingsBack()
        {
            FormTests.UseTempFolder();
            Config config = Config.GetInstance();
            config.sound_flg = "0";
            config.hiBgColor = Color.FromArgb(1, 2, 3);
            // The "=" inside the path and a non-default colour check that such values survive; the
            // fields are then overwritten so only Reload can restore them.
            config.csv_path = @"C:\a=b.csv";
            config.Save();
            config.sound_flg = "1";
            config.hiBgColor = Color.Blue;
            config.csv_path = "";
            config.Reload();
            Assert.Equal("0", config.sound_flg);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), config.hiBgColor.ToArgb());
            Assert.Equal(@"C:\a=b.csv", config.csv_path);
        }

        [Fact]
        public void TreeFileIsWrittenOnlyWhenMissingAndRemoved()
        {
            string tree = Path.Combine(FormTests.UseTempFolder(), "data", "param", "tree.xml");
            TreeManager manager = TreeManager.GetInstance();
            manager.FileCheck();
            // The first FileCheck writes the default tree because the file is missing; the second
            // must leave the hand-written replacement untouched.
            Assert.Contains("<node text=\"トップ\" imageindex=\"0\" tag=\"top\">", File.ReadAllText(tree, Encoding.GetEncoding(932)));
            File.WriteAllText(tree, "<TreeView></TreeView>");
            manager.FileCheck();
            Assert.Equal("<TreeView></TreeView>", File.ReadAllText(tree));
            manager.Remove();
            Assert.False(File.Exists(tree));
        }

        [Fact]
        public void UserImagesSaveThenLoadDropsLinesWithoutImage()
        {
            string icn = Path.Combine(FormTests.UseTempFolder(), "data", "icn");
            Directory.CreateDirectory(icn);
            using (Bitmap bitmap = new Bitmap(4, 4))
            {
                bitmap.Save(Path.Combine(icn, "a.png"), System.Drawing.Imaging.ImageFormat.Png);
            }
            UserImageManager manager = UserImageManager.GetInstance();
            // The manager is shared, so both lists are cleared first to drop entries left by other
            // tests. Only a.png exists on disk, so Load must keep the first pair and drop the
            // "ghost" pair.
            manager.userNames.Clear();
            manager.fileNames.Clear();
            manager.userNames.Add("ユーザ");
            manager.fileNames.Add("a.png");
            manager.userNames.Add("ghost");
            manager.fileNames.Add("missing.png");
            manager.Save();
            manager.Load();
            Assert.Equal(new object[] { "ユーザ" }, manager.userNames.ToArray());
            Assert.Equal(new object[] { "a.png" }, manager.fileNames.ToArray());
            Assert.Single(manager.imageList.Images);
        }
    }
}
