/*
 * UI tests that share the one Config instance, so parallel runs are turned off for the whole
 * assembly. Tests that touch files first point Config at a fresh temp folder. One test drives the
 * sound dialog's checkbox and close button. The other opens and closes the main window and checks
 * the values and files it leaves behind.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebBrowser.Tests
{
    public class FormTests
    {
        /// <summary>
        /// Points the shared Config at a new empty folder, as Program does with the folder it starts in.
        /// </summary>
        internal static string UseTempFolder()
        {
            // A random name keeps each call's folder empty, so files written by earlier tests
            // cannot make a check pass.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";
            Directory.CreateDirectory(dir);
            Config.GetInstance().configPath = dir;
            return dir;
        }

        [Fact]
        public void SoundDialogShowsAndSetsSoundFlagAndOkCloses()
        {
            Config config = Config.GetInstance();
            // Starting at "0" makes the box begin unchecked; the asserts below show each toggle
            // writes "1" or "0" to sound_flg at once.
            config.sound_flg = "0";
            SoundForm form = new SoundForm();
            form.Show();
            CheckBox box = (CheckBox)form.Controls.Find("sound_ckb", true)[0];
            Assert.False(box.Checked);
            box.Checked = true;
            Assert.Equal("1", config.sound_flg);
            box.Checked = false;
            Assert.Equal("0", config.sound_flg);
            ((Button)form.Controls.Find("button2", true)[0]).PerformClick();
            // Clicking button2 must close the dialog; a form closed after Show is disposed.
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void ClosingMainWindowSavesPlacementAndConfig()
        {
            string dir = UseTempFolder();
            Config config = Config.GetInstance();
            Form1 form = new Form1();
            form.Show();
            // Show raises Load, so FileCheck has already written the tree file before any close.
            Assert.True(File.Exists(Path.Combine(dir, "data", "param", "tree.xml")));
            form.SetBounds(30, 40, 500, 300);
            form.Close();
            Assert.Equal(new[] { "30", "40", "500", "300" },
                new[] { config.window_x, config.window_y, config.window_width, config.window_height });
            // Config is kept only in encrypted form: the .enc file must exist and the plain ini
            // must not remain.
            Assert.True(File.Exists(Path.Combine(dir, "data", "twconfig.ini.enc")));
            Assert.False(File.Exists(Path.Combine(dir, "data", "twconfig.ini")));
            Assert.True(File.Exists(Path.Combine(dir, "data", "icn", "icn.txt")));
        }
    }
}
