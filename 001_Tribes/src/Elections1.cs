/*
 * Forwards each vote button click on this borderless election window to the matching handler on
 * the ClientGUI1 that owns its owner, so this form keeps no vote state of its own.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
    public partial class Elections1 : Form
    {
        public Elections1()
        {
            InitializeComponent();
        }

        private void cmd_Vote1_Click( object sender, EventArgs e )
        {
            // Both Owner and Owner.Owner must be set before a click: a null owner throws
            // NullReferenceException, and a non-ClientGUI1 throws InvalidCastException.
            ClientGUI1 Gui = (ClientGUI1)Owner.Owner; // Elections1>Game Panel>ClientGUI
            Gui.cmd_Vote1_Click( sender, e );
        }

        private void cmd_Vote0_Click( object sender, EventArgs e )
        {
            ClientGUI1 Gui = (ClientGUI1)Owner.Owner; // Elections1>Game Panel>ClientGUI
            Gui.cmd_Vote0_Click( sender, e );
        }

        private void cmd_Vote2_Click( object sender, EventArgs e )
        {
            ClientGUI1 Gui = (ClientGUI1)Owner.Owner; // Elections1>Game Panel>ClientGUI
            Gui.cmd_Vote2_Click( sender, e );
        }
    }
}
