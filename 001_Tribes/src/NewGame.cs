using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// Galaxy settings (Phase 2). The game thread reads and writes the public fields directly.
    /// State: 0 editing, 1 changed and to be sent, 3 sent, 4 accepted, -1 cancelled.
    /// Chat: ChatState 1 hands ChatText to the game thread, which answers 2.
    /// </summary>
    public partial class NewGame : Form
    {
        public int State;
        public int ChatState;
        public string ChatText = "";
        public bool bconnected;
        public int NewGameDiff, NewGameSize, NewGameAge, NewGamePlayers, NewGameTech, NewGameTactical, NewGameEvents, NewGameAntarans;

        // One row per setting in SetUniverse order; a choice's value is its index plus Min.
        private static readonly string[] Names = { "Difficulty", "Size", "Age", "Players", "Tech level", "Tactical", "Events", "Antarans" };
        private static readonly int[] Min = { 1, 1, 1, 2, 1, 0, 0, 0 };
        private static readonly string[][] Choices =
        {
            new string[] { "Tutor", "Easy", "Average", "Hard", "Impossible" },
            new string[] { "1", "2", "3", "4", "5" },
            new string[] { "1", "2", "3" },
            new string[] { "2", "3", "4", "5", "6", "7", "8" },
            new string[] { "1", "2", "3" },
            new string[] { "Off", "On" },
            new string[] { "Off", "On" },
            new string[] { "Off", "On" },
        };
        private ComboBox[] cb_Setting = new ComboBox[8];
        private bool bShowing;

        public NewGame()
        {
            InitializeComponent();
            for (int i = 0; i < 8; i++)
            {
                pan_Settings.Controls.Add(new Label { Text = Names[i], Location = new Point(8, 11 + i * 26), AutoSize = true });
                cb_Setting[i] = new ComboBox { Name = "cb_Setting" + i, DropDownStyle = ComboBoxStyle.DropDownList, BackColor = Color.Black, ForeColor = this.ForeColor, Location = new Point(120, 8 + i * 26), Width = 120 };
                cb_Setting[i].Items.AddRange(Choices[i]);
                cb_Setting[i].SelectedIndexChanged += new EventHandler(cb_Setting_SelectedIndexChanged);
                pan_Settings.Controls.Add(cb_Setting[i]);
            }
        }

        /// <summary>
        /// Shows the eight NewGame* values; this is not counted as the player's change.
        /// </summary>
        public void ShowSettings()
        {
            int[] v = { NewGameDiff, NewGameSize, NewGameAge, NewGamePlayers, NewGameTech, NewGameTactical, NewGameEvents, NewGameAntarans };
            bShowing = true;
            for (int i = 0; i < 8; i++)
            {
                cb_Setting[i].SelectedIndex = v[i] - Min[i];
            }
            bShowing = false;
        }

        /// <summary>
        /// The fields and State 1 are set together, otherwise the main form's refresh in State 0
        /// puts the server's values back.
        /// </summary>
        private void cb_Setting_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bShowing)
            {
                return;
            }
            NewGameDiff = cb_Setting[0].SelectedIndex + Min[0];
            NewGameSize = cb_Setting[1].SelectedIndex + Min[1];
            NewGameAge = cb_Setting[2].SelectedIndex + Min[2];
            NewGamePlayers = cb_Setting[3].SelectedIndex + Min[3];
            NewGameTech = cb_Setting[4].SelectedIndex + Min[4];
            NewGameTactical = cb_Setting[5].SelectedIndex + Min[5];
            NewGameEvents = cb_Setting[6].SelectedIndex + Min[6];
            NewGameAntarans = cb_Setting[7].SelectedIndex + Min[7];
            State = 1;
        }

        private void cmd_NewGameAccept_Click(object sender, EventArgs e)
        {
            if (bconnected && State == 0)
            {
                State = 4;
                cmd_NewGameAccept.Hide();
            }
        }

        /// <summary>
        /// The main form shows the accept button again when another player changed the settings;
        /// the settings can be edited only while it is shown.
        /// </summary>
        private void cmd_NewGameAccept_VisibleChanged(object sender, EventArgs e)
        {
            pan_Settings.Enabled = cmd_NewGameAccept.Visible;
        }

        private void cmd_NewGameCancel_Click(object sender, EventArgs e)
        {
            State = -1;
        }

        private void cmd_chatIntro_Click(object sender, EventArgs e)
        {
            if (txt_NewGameChat.Text.Length > 0)
            {
                ChatText = txt_NewGameChat.Text;
                ChatState = 1;
                txt_NewGameChat.Text = "";
            }
        }

        private void txt_NewGameChat_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                cmd_chatIntro_Click(sender, e);
            }
        }
    }
}
