using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Autobuild settings: edits the first line of Auto.txt, which LoadAutobuild sends at round 2
    /// as PeonAutoBuild. Entry 0 is autobuild on new planets, entry i (i >= 1) is the flag for
    /// upgrade UT[i+1]; each is "1" or "0".
    /// </summary>
    public partial class Settings : Form
    {
        public Settings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists the flags with the upgrade names each time the window is shown, checked as the
        /// saved Auto.txt has them.
        /// </summary>
        private void Settings_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible) return;
            ClientGUI1 f = (ClientGUI1)Owner;
            string[] lines = File.Exists("Auto.txt") ? File.ReadAllLines("Auto.txt") : new string[0];
            string[] flags = lines.Length > 0 ? lines[0].Split(',') : lines;
            lst_Autobuild.Items.Clear();
            lst_Autobuild.Items.Add("New planets");
            for (int i = 2; i < f.UT.Count; i++)
            {
                lst_Autobuild.Items.Add(((ClientGUI1.UpgradeTyp)f.UT[i]).Name);
            }
            for (int i = 0; i < lst_Autobuild.Items.Count && i < flags.Length; i++)
            {
                lst_Autobuild.Items[i].Checked = flags[i] == "1";
            }
        }

        private void cmd_SettingsSave_Click(object sender, EventArgs e)
        {
            string[] flags = new string[lst_Autobuild.Items.Count];
            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = lst_Autobuild.Items[i].Checked ? "1" : "0";
            }
            File.WriteAllText("Auto.txt", string.Join(",", flags) + Environment.NewLine);
            Hide();
        }

        private void cmd_SettingsCancel_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void cmd_SettingsSave_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_SettingsSave_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
