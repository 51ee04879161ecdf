using System;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Banner choice (Phase 3). The game thread keeps Banner[] up to date (1 = still free) and
    /// answers State 1-8 (the chosen banner) with 9 when the server took it or 0 when it is taken.
    /// Chat as in NewGame.
    /// </summary>
    public partial class SelectBanner : Form
    {
        public int State;
        public int ChatState;
        public string ChatText = "";
        public int race;
        public int[] Banner = { 1, 1, 1, 1, 1, 1, 1, 1 };

        private Button[] cmd_Banner;

        public SelectBanner()
        {
            InitializeComponent();
            cmd_Banner = new Button[] { cmd_Banner1, cmd_Banner2, cmd_Banner3, cmd_Banner4, cmd_Banner5, cmd_Banner6, cmd_Banner7, cmd_Banner8 };
        }

        /// <summary>
        /// Only free banners can be clicked.
        /// </summary>
        public void ShowBanner()
        {
            for (int i = 0; i < 8; i++)
            {
                cmd_Banner[i].Enabled = Banner[i] == 1;
                cmd_Banner[i].Text = Banner[i] == 1 ? "" : "taken";
            }
        }

        private void SelectBanner_Load(object sender, EventArgs e)
        {
            lbl_Race.Text = ((ClientGUI1)Owner).TribeName[race - 1];
        }

        private void cmd_Banner_Click(object sender, EventArgs e)
        {
            if (State == 0)
            {
                State = Array.IndexOf(cmd_Banner, sender) + 1;
            }
        }

        private void txt_NewGameChat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && txt_NewGameChat.Text.Length > 0)
            {
                e.SuppressKeyPress = true;
                ChatText = txt_NewGameChat.Text;
                ChatState = 1;
                txt_NewGameChat.Text = "";
            }
        }
    }
}
