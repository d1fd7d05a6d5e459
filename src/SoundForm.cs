/*
 * Dialog for the shared sound on/off setting. On load the checkbox mirrors config.sound_flg, each
 * toggle writes "1" or "0" back at once, and OK plays code 411 and closes.
 */
using System;
using System.Windows.Forms;

namespace WebBrowser
{
    public partial class SoundForm : Form
    {
        private Config config = Config.GetInstance();
        private Sound sound = Sound.GetInstance();

        public SoundForm()
        {
            InitializeComponent();
        }

        private void 終了ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void SoundForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Checking the box fires sound_ckb_CheckedChanged, so any flag other than "0",
                // null included, is rewritten as "1" on load.
                if ("0".Equals(this.config.sound_flg)) {
                    this.sound_ckb.Checked = false;
                } else {
                    this.sound_ckb.Checked = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Also bound to the 1-by-1 closeButton, the form's CancelButton, so Escape plays code 411
        /// too.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            this.sound.Play(411);
            this.Close();
        }

        private void sound_ckb_CheckedChanged(object sender, EventArgs e)
        {
            if (sound_ckb.Checked) {
                this.config.sound_flg = "1";
            } else {
                this.config.sound_flg = "0";
            }
        }
    }
}
