/*
 * Races1 is a borderless panel of diplomacy and spy controls, and almost none of the game logic
 * lives here. Each handler casts Owner.Owner to ClientGUI1 and calls a ClientGUI1 method with the
 * same sender and arguments, so that grandparent form reads and changes these public controls. The
 * form must be owned by a form whose own Owner is a ClientGUI1. If Owner is null, a handler throws
 * a NullReferenceException, and if the grandparent is any other type the cast throws an
 * InvalidCastException. Only the Return button, the hover colour handlers and the Chat button's
 * hover check do work of their own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public partial class Races1 : Form
    {
        /// <summary>
        /// InitializeComponent must run first, since every handler below touches controls it
        /// creates; pan_Audience starts hidden.
        /// </summary>
        public Races1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// lst_Diplomats has OwnerDraw set, so how its tiles look comes entirely from ClientGUI1's
        /// DrawItem and DrawSubItem handlers.
        /// </summary>
        private void lst_Diplomats_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Diplomats_DrawItem(sender, e);
        }

        /// <summary>
        /// Hides the ClientGUI1 member rac rather than calling this.Hide(). It then sets the
        /// right-hand button strip to image 4 of img_Buttons.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.rac.Hide();

            f.pic_ButtonsRight.BackgroundImage = f.img_Buttons.Images[4];
        }

        private void lst_Diplomats_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Diplomats_SelectedIndexChanged(sender,e);
        }

        /// <summary>
        /// This handler is wired to both button21 and cmd_Audience, so both turn orange on hover.
        /// </summary>
        private void button21_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }

        /// <summary>
        /// This handler is shared by button21, button19 and cmd_Audience, and it restores the black
        /// text they start with.
        /// </summary>
        private void button21_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }

        /// <summary>
        /// The four lst_SpyDefensive handlers pass Click, MouseEnter, MouseLeave and MouseUp
        /// straight through; MouseUp keeps its MouseEventArgs, so the button and position reach
        /// ClientGUI1.
        /// </summary>
        private void lst_SpyDefensive_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyDefensive_Click(sender, e);
        }

        private void lst_SpyDefensive_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyDefensive_MouseEnter(sender, e);
        }

        private void lst_SpyDefensive_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyDefensive_MouseLeave(sender, e);
        }

        private void lst_SpyDefensive_MouseUp(object sender, MouseEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyDefensive_MouseUp(sender, e);
        }

        /// <summary>
        /// The four lst_SpyOffensive handlers mirror the defensive ones, so the two spy lists can
        /// be handled by separate methods in ClientGUI1.
        /// </summary>
        private void lst_SpyOffensive_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyOffensive_Click(sender, e);
        }

        private void lst_SpyOffensive_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyOffensive_MouseEnter(sender, e);
        }

        private void lst_SpyOffensive_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyOffensive_MouseLeave(sender, e);
        }

        private void lst_SpyOffensive_MouseUp(object sender, MouseEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_SpyOffensive_MouseUp(sender, e);
        }

        /// <summary>
        /// Espionage, Sabotage and Hide share one row of buttons, and each forwards its click
        /// unchanged.
        /// </summary>
        private void cmd_Espionage_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Espionage_Click(sender, e);
        }

        private void cmd_Sabotage_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Sabotage_Click(sender, e);
        }

        private void cmd_Hide_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Hide_Click(sender, e);
        }

        private void button19_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.button19_Click(sender, e);
        }


        /// <summary>
        /// ClientGUI1.cmd_Audience_Click is also reached by double-clicking lst_Diplomats.
        /// </summary>
        private void cmd_Audience_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Audience_Click(sender,e);
        }

        private void cmd_AudienceOK_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_AudienceOK_Click(sender, e);
        }

       
        private void cmd_War_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_War_Click(sender, e);
        }

        private void cmd_Peace_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Peace_Click(sender, e);
        }

        private void cmd_AudienceCancel_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_AudienceCancel_Click(sender, e);
        }

        private void pic_Ruler1_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pic_Ruler1_Click(sender, e);
        }

        private void pic_Ruler1B_Click(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pic_Ruler1B_Click(sender, e);
        }

        private void pic_Ruler1B_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pic_Ruler1B_MouseEnter(sender, e);
        }

        private void pic_Ruler1B_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pic_Ruler1B_MouseLeave(sender, e);
        }

        /// <summary>
        /// Second half of the owner-draw pair for lst_Diplomats, called once per column of each
        /// tile.
        /// </summary>
        private void lst_Diplomats_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Diplomats_DrawSubItem(sender, e);
        }

        /// <summary>
        /// pan_Audience is the only panel that forwards mouse movement, and it passes the pointer
        /// position on in e.
        /// </summary>
        private void pan_Audience_MouseMove(object sender, MouseEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pan_Audience_MouseMove(sender, e);
        }

        /// <summary>
        /// Selection changes in either audience list go to separate ClientGUI1 handlers.
        /// </summary>
        private void lst_Audience2_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Audience2_SelectedIndexChanged(sender, e);

        }

        private void lst_Audience1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Audience1_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Forwards a mouse double-click on lst_Diplomats to
        /// ClientGUI1.lst_Audience1_SelectedIndexChanged, with lst_Diplomats as the sender.
        /// </summary>
        private void lst_Diplomats_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.lst_Audience1_SelectedIndexChanged(sender,e);
            
        }

        /// <summary>
        /// pan_Symp is an empty 12-by-90 strip, and all of its hover handling happens in
        /// ClientGUI1.
        /// </summary>
        private void pan_Symp_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pan_Symp_MouseEnter(sender, e);
        }

        private void pan_Symp_MouseLeave(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.pan_Symp_MouseLeave(sender, e);
        }

        /// <summary>
        /// Uses the plain DoubleClick event to run the same code as the Audience button.
        /// </summary>
        private void lst_Diplomats_DoubleClick(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            f.cmd_Audience_Click(sender, e);
        }

        /// <summary>
        /// Compares two ClientGUI1 counters on every hover: with AudienceNr 2 and SpAnz 4 the text
        /// turns orange, while with AudienceNr 4 it turns dark gray.
        /// </summary>
        private void button19_MouseEnter(object sender, EventArgs e)
        {
            ClientGUI1 f = (ClientGUI1)Owner.Owner;
            if (f.AudienceNr < f.SpAnz)
                ((Button)sender).ForeColor = Color.Orange;
            else
                ((Button)sender).ForeColor = Color.DarkGray;
        }

      


    }
}
