using System;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Race choice (Phase 3). State: 0 nothing chosen, 1-13 the race TribeName[State-1], 14 custom;
    /// the game thread sets 15 once the server took the race. Chat as in NewGame.
    /// </summary>
    public partial class SelectRace : Form
    {
        public int State;
        public int ChatState;
        public string ChatText = "";

        public SelectRace()
        {
            InitializeComponent();
        }

        private void SelectRace_Load(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner;
            // The 13 races and "Custom".
            for (int i = 0; i < 14; i++)
            {
                lst_Races.Items.Add(f.TribeName[i]);
            }
        }

        private void cmd_RaceAccept_Click(object sender, EventArgs e)
        {
            if (lst_Races.SelectedIndices.Count > 0)
            {
                State = lst_Races.SelectedIndices[0] + 1;
                cmd_RaceAccept.Enabled = false;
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
