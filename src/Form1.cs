/*
 * Main window. On load it reads the user icons and makes sure the tree file exists. Its menu opens
 * the sound settings dialog, which blocks until closed. On closing it copies the window position
 * and size as strings into the shared Config, saves Config, then saves the user icons.
 */
using System;
using System.Windows.Forms;

namespace WebBrowser
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Shared instance, so values written here are what Config.Save writes and what other code
        /// reading Config sees.
        /// </summary>
        private Config config = Config.GetInstance();

        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            UserImageManager.GetInstance().Load();
            TreeManager.GetInstance().FileCheck();
        }

        private void 音設定ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SoundForm soundForm = new SoundForm())
            {
                // Passing this makes the main window the owner; the using block disposes the
                // dialog once ShowDialog returns.
                soundForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Program reads the placement back as strings on the next start.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Placement is copied before Save so the saved settings hold the bounds the window
            // closed with.
            this.config.window_x = this.Left.ToString();
            this.config.window_y = this.Top.ToString();
            this.config.window_width = this.Width.ToString();
            this.config.window_height = this.Height.ToString();
            this.config.Save();
            UserImageManager.GetInstance().Save();
        }
    }
}
