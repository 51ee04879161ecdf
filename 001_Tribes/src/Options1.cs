/*
 * Writes the in-game display options into the main ClientGUI1 form as soon as each control
 * changes. Every handler reaches that form through Owner.Owner, so this window must be owned by a
 * form whose own owner is the ClientGUI1; otherwise the cast or the null owner throws. Setting
 * Checked or Value from code also raises the change events, so filling the boxes writes the same
 * values straight back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// In-game options. pic_Game_Click fills the boxes from the game and shows this window; every
    /// change is written back to ClientGUI1 at once.
    /// </summary>
    public partial class Options1 : Form
    {
        public Options1()
        {
            InitializeComponent();
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner; // Options1>Display>ClientGUI
            f.bShowScanRangeOption = checkBox1.Checked;
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.bShowWeaponRangeOption = checkBox2.Checked;
        }

        private void checkBox3_CheckedChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            if (checkBox3.Checked) f.r2.Show();
            else f.r2.Hide();
        }

        private void num_MX_ValueChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            // The designer limits both offsets to -200 to 200 with no decimals, so the int cast
            // loses nothing.
            f.mox = (int)num_MX.Value;
        }

        private void num_MY_ValueChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.moy = (int)num_MY.Value;
        }

        /// <summary>
        /// Opens the autobuild settings (the "Options Settings" the shop tooltip points to).
        /// </summary>
        private void cmd_Settings_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.PlayMOOSound();
            f.settings.Owner = f;
            f.settings.Show();
        }

        private void cmd_OptionsDone_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.PlayMOOSound();
            Hide();
        }

        private void cmd_OptionsQuit_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            // This window is hidden first, so it is off screen by the time the main form's quit
            // routine runs.
            Hide();
            f.OptionsQuit();
        }

        /// <summary>
        /// One hover handler serves all three buttons, which the designer wires to it, so sender is
        /// whichever Button the mouse entered.
        /// </summary>
        private void cmd_OptionsDone_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_OptionsDone_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
