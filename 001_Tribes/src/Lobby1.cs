using System;
using System.Windows.Forms;

namespace Tribes
{
    /// <summary>
    /// The SpaceTribes.Net lobby. The web site keeps the open games as rows
    /// address;game;version;opened;players. ClientGUI1.PhaseL acts on Status: 1 join the chosen
    /// game, 2 host a game, 3 back to a local game; for 1 and 2 the lobby sets the main form's IP first.
    /// </summary>
    public partial class Lobby1 : Form
    {
        public int Status;
        // The address this client announced as host; null while it has no game in the list.
        private string HostedIP;

        public Lobby1()
        {
            InitializeComponent();
        }

        private void RefreshGames()
        {
            ClientGUI1 Gui = (ClientGUI1)Owner;
            string games = Gui.HttpPost("http://www.halloffame.example/GetGames.php", "");
            lst_Games.Items.Clear();
            if (games != null)
            {
                foreach (string game in games.Split('\n'))
                {
                    Gui.AddLobbyMessage(game);
                }
            }
            lbl_Info.Text = lst_Games.Items.Count + " open games";
        }

        private void Lobby1_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                RefreshGames();
            }
        }

        private void cmd_Refresh_Click(object sender, EventArgs e)
        {
            RefreshGames();
        }

        private void cmd_Join_Click(object sender, EventArgs e)
        {
            if (lst_Games.SelectedItems.Count == 0)
            {
                lbl_Info.Text = "Choose a game to join first.";
                return;
            }
            ((ClientGUI1)Owner).IP = (string)lst_Games.SelectedItems[0].Tag;
            Status = 1;
        }

        private void cmd_Host_Click(object sender, EventArgs e)
        {
            ClientGUI1 Gui = (ClientGUI1)Owner;
            Gui.IP = comboBoxIP.Text;
            Gui.HttpPost("http://www.halloffame.example/AddGame.php", "Game=" + Gui.IP + ";" + Environment.MachineName
                + ";" + Gui.VersionText.Trim() + ";" + DateTime.Now.ToString("HH:mm") + ";1");
            HostedIP = Gui.IP;
            Status = 2;
        }

        private void cmd_Local_Click(object sender, EventArgs e)
        {
            Status = 3;
        }

        /// <summary>
        /// Takes the hosted game off the list. It is called on every timer tick while the host's
        /// settings are accepted, so only the first call posts.
        /// </summary>
        public void DeleteGameIP()
        {
            if (HostedIP != null)
            {
                ((ClientGUI1)Owner).HttpPost("http://www.halloffame.example/DeleteGame.php", "IP=" + HostedIP);
                HostedIP = null;
            }
        }
    }
}
