/*
 * Hosts a borderless, semi-transparent leader-hiring window whose lists, panel and buttons hold no
 * logic of their own. Drawing, mouse, selection and click events are passed unchanged to the
 * ClientGUI1 that owns this form's owner. That chain of owners must be set before any such event
 * fires, or the cast throws. Only the buttons' hover colouring is handled here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public partial class Leaders1 : Form
    {
        /// <summary>
        /// InitializeComponent attaches every handler below, so events reach ClientGUI1 only after
        /// this call.
        /// </summary>
        public Leaders1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Raised because the designer sets OwnerDraw on this list, so items appear only as
        /// ClientGUI1 paints them.
        /// </summary>
        private void lst_Leaders_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Owner.Owner is read on each event rather than cached; a null owner gives a
            // NullReferenceException, an owner that is not ClientGUI1 an InvalidCastException.
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_Leaders_DrawItem(sender, e);
        }

        private void lst_LeaderColonies_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_LeaderColonies_DrawItem(sender, e);
        }

        private void lst_LeaderShips_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_LeaderShips_DrawItem(sender, e);
        }

        private void pan_Leaders_MouseMove(object sender, MouseEventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.pan_Leaders_MouseMove(sender, e);
        }

        private void pan_Leaders_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.pan_Leaders_MouseLeave(sender, e);
        }

        private void lst_Leaders_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_Leaders_SelectedIndexChanged(sender, e);
        }

        private void lst_LeaderShips_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_LeaderShips_SelectedIndexChanged(sender, e);
        }

        private void lst_LeaderColonies_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.lst_LeaderColonies_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Hiring runs entirely in ClientGUI1; this form keeps no selection state.
        /// </summary>
        private void cmd_LeaderHire_Click(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.cmd_LeaderHire_Click(sender, e);
        }

        private void cmd_LeaderCancel_Click(object sender, EventArgs e)
        {
            ClientGUI1 frm = (ClientGUI1)this.Owner.Owner;
            frm.cmd_LeaderCancel_Click(sender, e);
        }

        /// <summary>
        /// Orange on hover, then back to black on leave, the ForeColor the designer gives both
        /// buttons.
        /// </summary>
        private void cmd_LeaderHire_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_LeaderHire_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }

        private void cmd_LeaderCancel_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        private void cmd_LeaderCancel_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
    }
}
