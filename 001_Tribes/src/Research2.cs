/*
 * Lists one research field of the player's tribe as rows: for each level a heading with its title
 * and cost, then that level's topics. The main form is reached through three Owner steps, so this
 * window must be owned by Research3, which is owned by a form whose owner is ClientGUI1. Selecting
 * a row copies its tooltip into the info box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Details of one research field, opened from the field titles of Research3: every level with
    /// its cost and topics (green = researched); a topic's description shows when it is selected.
    /// </summary>
    public partial class Research2 : Form
    {
        public Research2()
        {
            InitializeComponent();
        }

        public void ShowCategory(int nr, int left, int top)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner.Owner; // Research2>Research3>Display>ClientGUI
            // SpNr counts from 1, so player 1's tribe is TR[0].
            ClientGUI1.Tribe t = (ClientGUI1.Tribe)f.TR[f.SpNr - 1];
            Left = left;
            Top = top;
            lbl_Category.Text = f.ResearchTyp[nr];
            lst_Category.Items.Clear();
            for (int lvl = 0; lvl < t.Researched.GetLength(1); lvl++)
            {
                // ResearchCost takes the level first, unlike the other research tables, which take
                // the field first.
                ListViewItem item = lst_Category.Items.Add(f.ResearchTitel[nr, lvl] + "  " + f.ResearchCost[lvl, nr]);
                // The heading of the level equal to t.Upgrades[nr] is orange and the others dark
                // orange; Upgrades[nr] = 2 marks the third heading.
                item.ForeColor = lvl == t.Upgrades[nr] ? Color.Orange : Color.DarkOrange;
                for (int x = 0; x < 3; x++)
                {
                    // Empty topic slots get no row, so a level may show fewer than three topics.
                    if (f.Research[nr, lvl, x] == "") continue;
                    item = lst_Category.Items.Add("   " + f.Research[nr, lvl, x]);
                    item.ToolTipText = f.ResearchInfo[nr, lvl, x];
                    item.ForeColor = t.Researched[nr, lvl, x] ? Color.Green : Color.White;
                }
            }
            Show();
        }

        private void lst_Category_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lst_Category.SelectedItems.Count > 0)
            {
                // Heading rows are given no tooltip, so selecting one empties the info box.
                txt_Info.Text = lst_Category.SelectedItems[0].ToolTipText;
            }
        }

        private void cmd_ResearchDone_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cmd_ResearchDone_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_ResearchDone_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
