using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Asked at start when there is more than one screen: Yes spreads the game over two displays.
    /// </summary>
    public partial class DD : Form
    {
        public DD()
        {
            InitializeComponent();
        }

        private void cmd_Yes_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_Yes_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
