using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// The manual. ClientGUI1 fills lst_Manual and shows the window (F1 or the manual button);
    /// Done only hides it, since the main form keeps this one instance in m.
    /// </summary>
    public partial class Manual11 : Form
    {
        public Manual11()
        {
            InitializeComponent();
        }

        private void cmd_ManualDone_Click(object sender, EventArgs e)
        {
            Hide();
        }

        private void cmd_ManualDone_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_ManualDone_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
