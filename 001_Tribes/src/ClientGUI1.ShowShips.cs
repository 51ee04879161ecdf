/*
 * Shows the current player's ships in the shared col panel, drives the fleet tree and the
 * status-box controls, and reads keyboard input for the map view. The current player is SpNr,
 * counted from 1, so TR and ST are read at SpNr - 1. Each shadow tile in OldPeon sits at the same
 * index as its peon in t.P and holds that ship's selection flag and fleet number. ShowShips builds
 * the ship list from scratch and UpdateFleet2 keeps it current. The tree handlers and the sort
 * button change selections and fleets through those shadow tiles. Player commands go out as text
 * orders through AddOrder, and most clicks play a sound through PlayMOOSound.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.IO.Compression;
using System.Windows.Forms;
using System.Threading;
using System.Media;
using Microsoft.Win32;

namespace Tribes {
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {

        /// <summary>
        /// Fills col.lst_Colonies with the current player's movable ships and sizes the panel to
        /// fit them. With bSelected true, only ships whose shadow tile is marked selected are
        /// listed. A ship is listed when Live is above -98, its PeonTyp has engines and its Typ is
        /// not 3. The same test runs twice, once to count rows for sizing and once to fill the
        /// list. Both copies must stay identical, or the panel size and the row count will
        /// disagree.
        /// </summary>
        public void ShowShips(bool bSelected)
        {
            // All toolbars are hidden first, so none of them overlaps the panel while it is
            // resized and refilled.
            ShowButtons(false);
            ShowPlanetToolBar(false);
            ShowShipToolBar(false);
            int eingeblendet = 0;
            // c is the zero-based index into TR. SpNr itself starts at 1.
            int c = SpNr - 1;
            Tribe t = (Tribe)TR[c];
            for (int i = 0; i < t.P.Count; i++)
            {
                // OldPeon is read at the same index as t.P, so it must hold at least as many
                // entries as the tribe has peons.
                ShadowTile os = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[i];
                if ((!bSelected) || (os.bSelected))
                {
                    Peon p = (Peon)t.P[i];
                    PeonTyp pt = (PeonTyp)PT[p.Typ];
                    if ((p.Live > -98) && (pt.Engines > 0) && (p.Typ != 3))
                    {
                        eingeblendet++;
                    }
                }
            }


            // The panel grows in fixed steps as the count rises. For example, 7 ships fall into
            // the band up to 9 and give 224 by 265, and 13 ships give 352 by 265. Zero ships get
            // the smallest size, 224 by 137.
            if (eingeblendet <= 3)
            {
                col.Width = 224;
                col.Height = 137;
            }
            else if (eingeblendet <= 6)
            {
                col.Width = 224;
                col.Height = 201;
            }
            else if (eingeblendet <= 9)
            {
                col.Width = 224;
                col.Height = 265;
            }
            else if (eingeblendet <= 12)
            {
                col.Width = 288;
                col.Height = 265;
            }
            else if (eingeblendet <= 15)
            {
                col.Width = 352;
                col.Height = 265;
            }
            else if (eingeblendet <= 20)
            {
                col.Width = 352;
                col.Height = 329;
            }
            else if (eingeblendet <= 24)
            {
                col.Width = 416;
                col.Height = 329;

            }
            else
            {
                col.Width = 416;
                col.Height = 393;
                // Counts above 30 add 20 pixels to the widest size, giving 436.
                if (eingeblendet > 30)
                {
                    col.Width += 20;
                }
            }
            // Puts the panel's bottom edge on the top of pan_Armatur inside C, so extra height
            // grows the panel upward. For example, with C.Bottom 800, an armatur height of 100 and
            // a panel height of 265, Top becomes 435.
            col.Top = C.Bottom - pan_Armatur.Height - col.Height;

            if (col.Visible == false)
            {
                col.Show();
                ShowButtons(false);
                ShowPlanetToolBar(false);
                ShowShipToolBar(false);


            }
            // colmode 2 marks the panel as the ship list. This mode shows the fleet box and hides
            // both sort boxes.
            colmode = 2;
            pan_NewButtons.Show();
            col.cb_SortPlanet.Visible = false;
            col.cb_Sort.Visible = false;
            col.cb_Fleet.Visible = true;

            col.lst_Colonies.LargeImageList = this.imageList48;

            // The list is cleared and rebuilt here. UpdateFleet2 edits the rows in place instead.
            col.lst_Colonies.Items.Clear();
            for (int i = 0; i < t.P.Count; i++)
            {
                ShadowTile os = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[i];
                if ((!bSelected) || (os.bSelected))
                {
                    Peon p = (Peon)t.P[i];
                    PeonTyp pt = (PeonTyp)PT[p.Typ];
                    if ((p.Live > -98) && (pt.Engines > 0) && (p.Typ != 3))
                    {
                        int ii = GetIcon(p.Typ);
                        ListViewItem item1 = col.lst_Colonies.Items.Add(p.Name, ii);


                        // A row is selected only when its shadow tile is marked selected, so the
                        // list starts out matching the stored selection.
                        if (os.bSelected)
                        {
                            item1.Selected = true;
                        }
                        item1.ForeColor = Color.Orange;

                        // A ship with a leader index of 0 or more shows that leader's name from L.
                        // Otherwise it shows its fleet counted from 1, so os.Fleet 0 shows "Fleet
                        // 1".
                        if (p.Leader >= 0)
                        {
                            LeaderTyp lt = (LeaderTyp)L[p.Leader];
                            item1.SubItems.Add(lt.Name);
                        }
                        else
                        {
                            item1.SubItems.Add("Fleet "+ (os.Fleet + 1));
                            
                        }

                        item1.ToolTipText = p.Name + "\n" + pt.Name;
                        // Tag holds the index into t.P. UpdateFleet2 and the tree handlers use it
                        // to find the peon behind each row.
                        item1.Tag = i;
                    }
                }
            }
            // Sets the title: 0 rows give "No Ships", 1 row gives "1 Ship" and 5 rows give "5
            // Ships".
            if (col.lst_Colonies.Items.Count > 0)
            {
                if (col.lst_Colonies.Items.Count == 1)
                {
                    col.lbl_Titel.Text = "1 Ship";
                }
                else
                {
                    col.lbl_Titel.Text = "" + col.lst_Colonies.Items.Count + " Ships";
                }
            }
            else
            {
                col.lbl_Titel.Text = "No Ships";
            }
        }
        /// <summary>
        /// Turning off tip hides the help tooltip that the MouseEnter handlers turn on.
        /// </summary>
        private void pic_Planet_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
        }



        /// <summary>
        /// Every click plays a sound, but only ListMode 3 does more: it opens the surface view.
        /// </summary>
        private void pic_Planet_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            switch (ListMode)
            {
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        break;
                    }
                case 3:
                    {

                        ShowSurface();
                        break;
                    }
                case 4:
                    {
                        break;
                    }
                case 5:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Plays one random click-feedback sound. The comparison r.Next(4) &gt; 0 is true three
        /// times in four, and then one of four click sounds is picked evenly. Otherwise sound stays
        /// false and one of three beeps plays. Each call therefore plays exactly one sound.
        /// </summary>
        public void PlayMOOSound()
        {
            bool sound = false;
            Random r = new Random();
            r.Next(4);
            if (r.Next(4) > 0)
            {
                int a = r.Next(4);
                switch (a)
                {
                    case 0:
                        PlayLobbySound(Momclick1sound);
                        break;
                    case 1:
                        PlayLobbySound(Momclick2sound);
                        break;
                    case 2:
                        PlayLobbySound(Momclick3sound);
                        break;
                    case 3:
                        PlayLobbySound(Momclick4sound);
                        break;
                    default:
                        break;
                }
                sound = true;

            }
            // sound is false only when the draw above gave 0.
            if (sound == false)
            {
                int a = r.Next(3);
                switch (a)
                {
                    case 0:
                        PlayLobbySound(Mombeep1sound);
                        break;
                    case 1:
                        PlayLobbySound(Mombeep2sound);
                        break;
                    case 2:
                        PlayLobbySound(Mombeep3sound);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Uses the same three-in-four choice as PlayMOOSound, but the common branch picks from the
        /// action sounds. It is called after a handler sends an order, such as a tax change or a
        /// vote.
        /// </summary>
        public void PlayMOOSoundAction()
        {
            bool sound = false;
            Random r = new Random();
            r.Next(4);
            if (r.Next(4) > 0)
            {
                int a = r.Next(3);
                switch (a)
                {
                    case 0:
                        PlayLobbySound(Dudu1sound);
                        break;
                    case 1:
                        PlayLobbySound(Dudu2sound);
                        break;
                    case 2:
                        PlayLobbySound(Dudu2sound);
                        break;
                    default:
                        break;
                }
                sound = true;

            }
            if (sound == false)
            {
                int a = r.Next(3);
                switch (a)
                {
                    case 0:
                        PlayLobbySound(Mombeep1sound);
                        break;
                    case 1:
                        PlayLobbySound(Mombeep2sound);
                        break;
                    case 2:
                        PlayLobbySound(Mombeep3sound);
                        break;
                    default:
                        break;
                }
            }
        }

        private void ClientGUI1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pan_Armatur2_MouseMove(object sender, MouseEventArgs e)
        {

        }


        private void pan_Armatur_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void tableLayoutPanel1_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pan_Chat_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pan_Diplomacy_MouseEnter(object sender, EventArgs e)
        {

        }
        private void pan_Design_MouseMove(object sender, MouseEventArgs e)
        {

        }

        public void pan_Ship_MouseMove(object sender, MouseEventArgs e)
        {

        }

        public void pan_Audience_MouseMove(object sender, MouseEventArgs e)
        {

        }
        public void pan_Leaders_MouseLeave(object sender, EventArgs e)
        {

        }

        private void pan_WeaponDesign_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pan_Races_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void tableLayoutPanelResearch_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void pan_Diplomacy_MouseMove(object sender, MouseEventArgs e)
        {

        }
        public void pan_Leaders_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void tableLayoutPanel1_MouseLeave(object sender, EventArgs e)
        {
        }



        private void txt_PlanetName_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Before Phase 10, this button ends the client through Quit. In a networked game (GameMode
        /// 1 with bSpaceNet), the game's lobby entry is deleted first, so that call must come
        /// before Quit. From Phase 10 on, the button only closes pan_Armatur and brings the main
        /// buttons back.
        /// </summary>
        private void cmd_Ok_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            if (Phase < 10)
            {
                if ((GameMode == 1) && (bSpaceNet == true))
                {
                    lobby.DeleteGameIP();
                }
                Quit();
            }
            else
            {
                pan_Armatur.Hide();
                ShowButtons();
            }

        }

        /// <summary>
        /// Double-clicking a client entry opens the XXX toolbar.
        /// </summary>
        private void lst_Clients_DoubleClick(object sender, EventArgs e)
        {
            ShowXXXToolbar(true);
        }

        private void ClientGUI1_KeyUp(object sender, KeyEventArgs e)
        {
        }


        private void pic_Food_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
        }

        /// <summary>
        /// Only AssistantMode 0 does anything beyond the sound: it opens the research bar.
        /// </summary>
        private void pic_Assistant_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            switch (AssistantMode)
            {
                case 0:
                    {
                        ShowResearchBar();
                        break;
                    }
                case 1:
                    {
                        break;
                    }
                case 2:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Puts the assistant back into mode 0 and sets AsssistantTimer to 81 before the research
        /// bar opens. A later assistant click in mode 0 opens the research bar again.
        /// </summary>
        private void pic_Research_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            AsssistantTimer = 81;
            AssistantMode = 0;
            ShowResearchBar();
        }




        /// <summary>
        /// Every repaint of pan_Armatur2 redraws its contents through UpdateArmatur2(true).
        /// </summary>
        private void pan_Armatur2_Paint(object sender, PaintEventArgs e)
        {
            UpdateArmatur2(true);
        }

        /// <summary>
        /// Hides every toolbar, list and panel named here, pan_Armatur among them.
        /// </summary>
        private void HideAll()
        {
            ShowButtons(false);
            ShowPlanetToolBar(false);
            ShowShipToolBar(false);
            lst_Clients.Hide();
            lst_Shop.Hide();
            pan_Design.Hide();
            pan_Armatur.Hide();
            lst_TransferPlanets.Hide();
            lst_Constructions.Hide();
        }

        /// <summary>
        /// Only opens the tax panel. The new rate is sent when cmd_SetTax_Click runs.
        /// </summary>
        private void pic_BC_Click(object sender, EventArgs e)
        {

            pan_Taxrate.Show();
            PlayMOOSound();
        }

        private void cb_TaxRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            PlayMOOSound();
        }

        /// <summary>
        /// The label shows the tax rate held in the tribe data; for example, TaxRate 30 shows "Tax
        /// 30%".
        /// </summary>
        private void pic_BC_MouseEnter(object sender, EventArgs e)
        {
            Tribe t = (Tribe)TR[SpNr - 1];
            lbl_TaxRate.Text = "Tax " + t.TaxRate + "%";
            lbl_TaxRate.Show();
            tip.SetToolTip(pic_BC, "The Treasury indicator tells you not only how much money you have in\nyour reserve, but also your net income or loss per turn. Income is primarily\nfrom taxes, the sale of excess food, and production of Trade Goods. Outgo\nis mostly maintenance on buildings, ships, and leaders. You can click\non the Treasury box to change your empire's overall Tax RateÑand the\namount you collect every turn. (Remember, higher taxes cause lower\nproduction.).");
            tip.Active = true;
        }

        private void pic_BC_MouseLeave(object sender, EventArgs e)
        {
            lbl_TaxRate.Hide();
            tip.Active = false;
        }

        /// <summary>
        /// Sends the slider value as a PeonTax order for this player, for example "PeonTax2;40".
        /// The label text is updated at once, and then the label and the tax panel both close.
        /// </summary>
        private void cmd_SetTax_Click(object sender, EventArgs e)
        {
            Tribe t = (Tribe)TR[SpNr - 1];
            int Steuersatz = track_TaxRate.Value;
            AddOrder("PeonTax" + SpNr + ";" + Steuersatz);
            lbl_TaxRate.Text = "Tax " + Steuersatz + "%";
            lbl_TaxRate.Hide();
            pan_Taxrate.Hide();
            PlayMOOSoundAction();
        }

        /// <summary>
        /// Hovering over the command box shows the go-to-battle label and its help text.
        /// </summary>
        private void pic_Command_MouseEnter(object sender, EventArgs e)
        {
            lbl_GotoBattle.Show();
            tip.SetToolTip(pic_Command, "The Command box summarizes your current Command Rating. This rating\nrepresents the communications and command infrastructure and\nresources at your disposal. Every Star Base, Star Fortress, and Battle\nStation you build adds points to this rating. Every ship you build uses\nsome of those points for support. Your net rating is listed first, followed by\nyour total rating in parentheses. If your Command Rating is negative, you\nmake up the difference by paying maintenance on the unsupported ships.\nYou can click on this indicator to go to the last battle.");
            tip.Active = true;
        }

        private void pic_Command_MouseLeave(object sender, EventArgs e)
        {
            lbl_GotoBattle.Hide();
            tip.Active = false;
        }

        /// <summary>
        /// A click centres the view on the last battle through MoveBattle, the same action as the
        /// battle keys in ReadUserInput.
        /// </summary>
        private void pic_Command_Click(object sender, EventArgs e)
        {
            MoveBattle();
            PlayMOOSound();
        }

        /// <summary>
        /// Scraps at most one freighter per click. With FreighterTotal below 5, it only posts a
        /// message. Otherwise it sends a PeonPopulate order for the first peon with Typ 3 and Live
        /// above 0, counting peons from 1, so peon 4 is sent as 5. geloescht stops later matches
        /// from adding more orders. If no peon matches, no order and no message go out.
        /// </summary>
        private void pic_Freighter_Click(object sender, EventArgs e)
        {
            int p;
            bool geloescht = false;

            Tribe t = (Tribe)TR[SpNr - 1];
            PlayMOOSound();
            if (t.FreighterTotal < 5)
            {
                AddMsg("You have no Freighters to scrap !");
            }
            else
            {
                for (p = 0; p < t.P.Count; p++)
                {
                    if (geloescht == false)
                    {
                        Peon pp = (Peon)t.P[p];
                        if ((pp.Typ == 3) && (pp.Live > 0))
                        {
                            AddOrder("PeonPopulate" + SpNr + ";" + (p + 1));
                            geloescht = true;
                            AddMsg("Freighter scrapped.");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Along with the help text, the scrap label appears to show that a click will scrap a
        /// freighter.
        /// </summary>
        private void pic_Freighter_MouseEnter(object sender, EventArgs e)
        {
            tip.SetToolTip(pic_Freighter, "The Freighters indicator notes how many freighters you have in service (in\nparentheses) and how that compares to the number you need to keep up\nthe necessary flow of foodstuffs throughout your empire. If your net\nfreighter supplyÑthe number on the leftÑis negative, you haven't\nenough to transport as much food as your agriculturally lacking colonies\npresently need. Starvation is the result. You can click on this indicator to\nscrap (sell) any Freighter Fleets you no longer need..");
            tip.Active = true;
            lbl_ScrapFreighter.Show();
        }

        private void pic_Freighter_MouseLeave(object sender, EventArgs e)
        {
            lbl_ScrapFreighter.Hide();
            tip.Active = false;
        }

        /// <summary>
        /// The round box has only a tooltip; there is no click action for it in this class.
        /// </summary>
        private void txt_Round_MouseEnter(object sender, EventArgs e)
        {
            tip.SetToolTip(txt_Round, "At the top is the Star Date indicator. This notes the current turn in Galactic\nStandard Years.");
            tip.Active = true;
        }

        private void txt_Round_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
        }

        /// <summary>
        /// The food box shows help only. Its click handler just plays a sound.
        /// </summary>
        private void pic_Food_MouseEnter(object sender, EventArgs e)
        {
            tip.SetToolTip(pic_Food, "The Food listing is a summary of your net harvest per turn. If this number is\nnegative, somewhere your population is starving. If it's positive, you're\nselling excess food each turn (though people might still be starving if your\nfreighter system is below par). A net harvest of zero means that\nagricultural production and demand are perfectly balanced throughout\nyour empire. (Clicking on this box doesn't do anything.)");
            tip.Active = true;
        }

        private void pic_Food_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
        }

        /// <summary>
        /// Each vote button hides all three buttons on ele, so one ballot sends only one vote, and
        /// then sends a PeonDiplomacy order. The candidate index is sent counted from 1 (candidate2
        /// + 1). The last field tells the buttons apart: 15 here, 14 for candidate1 and 13 for
        /// cmd_Vote0.
        /// </summary>
        public void cmd_Vote2_Click(object sender, System.EventArgs e)
        {
            PlayMOOSoundAction();
            ele.cmd_Vote0.Hide();
            ele.cmd_Vote1.Hide();
            ele.cmd_Vote2.Hide();
            AddOrder("PeonDiplomacy" + SpNr + ";" + (candidate2 + 1) + ";" + 15);
        }

        public void cmd_Vote1_Click(object sender, System.EventArgs e)
        {
            PlayMOOSoundAction();
            ele.cmd_Vote0.Hide();
            ele.cmd_Vote1.Hide();
            ele.cmd_Vote2.Hide();
            AddOrder("PeonDiplomacy" + SpNr + ";" + (candidate1 + 1) + ";" + 14);
        }

        public void cmd_Vote0_Click(object sender, System.EventArgs e)
        {
            PlayMOOSoundAction();
            ele.cmd_Vote0.Hide();
            ele.cmd_Vote1.Hide();
            ele.cmd_Vote2.Hide();
            // This vote names the player's own number. SpNr already starts at 1, so nothing is
            // added to it.
            AddOrder("PeonDiplomacy" + SpNr + ";" + SpNr + ";" + 13);
        }

        /// <summary>
        /// The zoom and move buttons call the same view functions as the keys in ReadUserInput,
        /// each with a click sound first.
        /// </summary>
        private void cmd_ZoomIn_Click(object sender, System.EventArgs e)
        {
            PlayMOOSound();
            ZoomIn();
        }

        private void cmd_ZoomOut_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            ZoomOut();
        }

        private void cmd_MoveUp_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            MoveViewUp();
        }

        private void cmd_MoveRight_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            MoveViewRight();
        }

        private void cmd_MoveDown_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            MoveViewDown();
        }

        private void cmd_MoveLeft_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            MoveViewLeft();
        }

        private void cmd_MoveHome_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            MoveHome();
        }

        /// <summary>
        /// Lowers FastSpeed by 15 but never below 0. For example, 20 becomes 5 and 10 becomes 0.
        /// </summary>
        private void button24_Click(object sender, EventArgs e)
        {
            if (FastSpeed >= 15)
            {
                FastSpeed = FastSpeed - 15;
            }
            else
            {
                FastSpeed = 0;
            }
        }

        /// <summary>
        /// Raises FastSpeed by 15 only while it is at most 105, so 120 is the highest value
        /// reachable from 105. At 110 nothing changes.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            if (FastSpeed <= 105)
            {
                FastSpeed = FastSpeed + 15;
            }
        }

        /// <summary>
        /// The sort buttons set one sort key each: 3 here, 2 and 1 for the next two, and 4 on
        /// cmd_SortBC. ListMode 0 re-sorts the colony list through ShowColonies2. Any other mode
        /// re-sorts the planet list.
        /// </summary>
        private void cmd_Planet3fct_Click(object sender, EventArgs e)
        {

            if (ListMode == 0)
            {
                ShowColonySort = 3;
                ShowColonies2();
            }
            else
            {
                ShowPlanetSort = 3;
                ShowPlanets();
            }


        }

        private void cmd_AutoQueue_Click(object sender, EventArgs e)
        {
            if (ListMode == 0)
            {
                ShowColonySort = 2;
                ShowColonies2();
            }
            else
            {
                ShowPlanetSort = 2;
                ShowPlanets();
            }
        }

        private void cmd_ChangeQueue_Click(object sender, EventArgs e)
        {
            if (ListMode == 0)
            {
                ShowColonySort = 1;
                ShowColonies2();
            }
            else
            {
                ShowPlanetSort = 1;
                ShowPlanets();
            }
        }

        /// <summary>
        /// What this button does depends on ListMode. In mode 0 it sorts colonies by key 4, and in
        /// mode 7 it sorts planets by key 0. In mode 6 it toggles repeat for town centre TCNR, in
        /// mode 3 it toggles auto mode, and in mode 1 it adds a fleet. Any other mode does nothing.
        /// In modes 6 and 3 the button's own text stores the toggle state, so it must match the
        /// quoted strings exactly or the button will only ever switch on.
        /// </summary>
        private void cmd_SortBC_Click(object sender, EventArgs e)
        {
            Tribe t;
            TC tc;
            if (ListMode == 0)
            {
                ShowColonySort = 4;
                ShowColonies2();
            }
            else if (ListMode == 7)
            {
                ShowPlanetSort = 0;
                ShowPlanets();
            }
            else if (ListMode == 6)
            {
                t = (Tribe)TR[SpNr - 1];
                tc = (TC)t.TownCenter[TCNR];
                // TCNR is sent counted from 1. Turning repeat on sends flag 1 and closes the shop;
                // turning it off sends 0.
                if (cmd_SortBC.Text == "Repeat Off")
                {
                    cmd_SortBC.Text = "Repeat On";
                    AddOrder("PeonRepeat" + SpNr + ";" + (TCNR + 1) + ";1");
                    CloseShop();
                }
                else
                {
                    cmd_SortBC.Text = "Repeat Off";
                    AddOrder("PeonRepeat" + SpNr + ";" + (TCNR + 1) + ";0");
                }




            }
            else if (ListMode == 3)
            {
                t = (Tribe)TR[SpNr - 1];
                tc = (TC)t.TownCenter[TCNR];
                // Auto mode uses the same PeonRepeat order with flag 2. Turning it off sends 0,
                // the same flag that ends repeat.
                if (cmd_SortBC.Text == "Auto Off")
                {
                    cmd_SortBC.Text = "Auto On";
                    AddOrder("PeonRepeat" + SpNr + ";" + (TCNR + 1) + ";2");
                }
                else
                {
                    cmd_SortBC.Text = "Auto Off";
                    AddOrder("PeonRepeat" + SpNr + ";" + (TCNR + 1) + ";0");
                }


            }
            else if (ListMode == 1)
            {
                t = (Tribe)TR[SpNr - 1];

                // Adds one to Fleets and appends true to FleetsNodes, so the new fleet starts
                // expanded. FleetsNodes is indexed by fleet number, and tree_Fleets_AfterSelect
                // depends on that.
                Fleets = Fleets + 1;

                FleetsNodes.Add(true);
                ShowFleet();


            }
        }

        private void ShowFleet()
        {
        }

        /// <summary>
        /// Fleet nodes carry a Tag below 100. Ship nodes carry the peon index plus 100, so Tag 105
        /// means t.P[5]. A ship that is alive, has Status 1, has engines and passes StandStill gets
        /// focus: the view centres on it, the ship is selected and its toolbar opens. Any other
        /// ship is ignored. The pp check keeps a stale Tag from indexing past t.P.
        /// </summary>
        private void tree_Fleets_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Tribe t;

            t = (Tribe)TR[SpNr - 1];

            if ((int)tree_Fleets.SelectedNode.Tag >= 100)
            {
                int pp = (int)tree_Fleets.SelectedNode.Tag - 100;
                if (pp < t.P.Count)
                {
                    Peon p = (Peon)t.P[pp];
                    PeonTyp pt = (PeonTyp)PT[p.Typ];
                    if ((p.Live > 0) && (p.Status == 1) && (pt.Engines > 0))
                    {
                        if (StandStill(SpNr - 1, pp))
                        {
                            pan_Armatur.Hide();
                            Point p2 = new Point(p.X, p.Y);
                            Pos = p2;
                            bRepos = true;
                            SelectPeon(p.X, p.Y, false);
                            ShowShipToolBar(SpNr - 1, pp);
                        }
                    }
                }
            }


        }

        /// <summary>
        /// On an expand or collapse of a fleet node, the fleet's open state is saved in
        /// FleetsNodes. A fleet number beyond the list is ignored. On a mouse or unknown-source
        /// selection, the choice is copied into lst_Shop and the shadow tiles. A fleet node above 0
        /// first calls ShowAllShips(false), then selects exactly the rows whose ship is in that
        /// fleet and passes the engine and type test, clearing all other rows. Fleet node 0 changes
        /// nothing. A ship node selects only its own row.
        /// </summary>
        private void tree_Fleets_AfterSelect(object sender, TreeViewEventArgs e)
        {
            Tribe t;

            if ((e.Action == TreeViewAction.Expand) && ((int)e.Node.Tag < 100))
            {
                if ((int)e.Node.Tag < FleetsNodes.Count)
                {
                    FleetsNodes[(int)e.Node.Tag] = true;
                }
            }

            if ((e.Action == TreeViewAction.Collapse) && ((int)e.Node.Tag < 100))
            {
                if ((int)e.Node.Tag < FleetsNodes.Count)
                {
                    FleetsNodes[(int)e.Node.Tag] = false;
                }
            }

            if ((e.Action == TreeViewAction.ByMouse) || (e.Action == TreeViewAction.Unknown))
            {
                t = (Tribe)TR[SpNr - 1];

                if ((int)e.Node.Tag < 100)
                {

                    if ((int)e.Node.Tag > 0)
                    {
                        ShowAllShips(false);
                        for (int i = 0; i < lst_Shop.Items.Count; i++)
                        {

                            ListViewItem item1 = lst_Shop.Items[i];
                            int v = (int)item1.Tag;
                            Peon p = (Peon)t.P[v];
                            PeonTyp pt = (PeonTyp)PT[p.Typ];
                            // The tile read here is stored back into OldPeon after it changes.
                            // That keeps the new bSelected whether ShadowTile is a class or a
                            // struct.
                            ShadowTile os = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[v];
                            if ((os.Fleet == (int)e.Node.Tag) && (pt.Engines > 0) && (pt.Typ != 3))
                            {

                                item1.Selected = true;
                                os.bSelected = true;
                            }
                            else
                            {
                                item1.Selected = false;
                                os.bSelected = false;
                            }
                            ((ShadowTribe)ST[SpNr - 1]).OldPeon[v] = os;
                            lst_Shop.Items[i] = item1;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < lst_Shop.Items.Count; i++)
                    {

                        ListViewItem item1 = lst_Shop.Items[i];
                        int v = (int)item1.Tag;

                        ShadowTile os = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[v];
                        // Tag minus 100 gives the peon index back, so only the row for that ship
                        // stays selected.
                        if (v == (int)e.Node.Tag - 100)
                        {

                            item1.Selected = true;
                            os.bSelected = true;
                        }
                        else
                        {
                            item1.Selected = false;
                            os.bSelected = false;
                        }
                        lst_Shop.Items[i] = item1;
                        ((ShadowTribe)ST[SpNr - 1]).OldPeon[v] = os;


                    }
                }

            }
        }

        /// <summary>
        /// Only ship nodes (Tag of 100 or more) start a drag. item1 remembers the dragged Tag and
        /// item2, the drop target, is reset to 0. Dragging a fleet node shows CursorNo and leaves
        /// item1 as it was.
        /// </summary>
        private void tree_Fleets_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeNode itemnew = (TreeNode)e.Item;
            Report("Drag" + itemnew.Text);
            if ((int)itemnew.Tag >= 100)
            {
                item1 = (int)itemnew.Tag;
                item2 = 0;
                tree_Fleets.Cursor = System.Windows.Forms.Cursors.Hand;
            }
            else
            {
                tree_Fleets.Cursor = this.CursorNo;

            }

        }



        /// <summary>
        /// Completes a drop when item1 is above 99. If item2 is also a ship Tag, the dragged ship
        /// joins that ship's fleet; otherwise item2 is used as the fleet number. For example, item1
        /// 107 with item2 112 copies peon 12's fleet to peon 7, while an unchanged item2 of 0 moves
        /// the ship to fleet 0. Both values are reset, so a later MouseUp without a drag changes
        /// nothing. The cursor is restored in every case.
        /// </summary>
        private void tree_Fleets_MouseUp(object sender, MouseEventArgs e)
        {
            Report("Up");
            if (item1 > 99)
            {



                ShadowTile osi1 = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[item1 - 100];
                if (item2 > 99)
                {
                    osi1.Fleet = ((ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[item2 - 100]).Fleet;
                }
                else
                {
                    osi1.Fleet = item2;
                }


                ((ShadowTribe)ST[SpNr - 1]).OldPeon[item1 - 100] = osi1;
                ShowFleet();
                item1 = 0;
                item2 = 0;
            }
            tree_Fleets.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void tree_Fleets_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {

        }

        /// <summary>
        /// Passes straight through to UpdateFleet2.
        /// </summary>
        private void UpdateFleet()
        {
            UpdateFleet2();
        }

        /// <summary>
        /// Refreshes col.lst_Colonies in place instead of clearing it, so existing rows keep their
        /// selection. The first pass walks backward, so RemoveAt never shifts a row still waiting
        /// to be visited. It removes rows whose peon has Live of -98 or below, and gives the last
        /// icon, UT.Count - 1, to non-Typ 3 rows with Live below 0. The second pass runs only when
        /// GetPeonHalfAlive differs from the row count, and adds listed ships that have no row yet.
        /// </summary>
        public void UpdateFleet2()
        {
            int i;
            if (col.lst_Colonies.Items.Count > 0)
            {
                for (i = col.lst_Colonies.Items.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = col.lst_Colonies.Items[i];
                    int p = (int)item.Tag;
                    Tribe t = (Tribe)TR[SpNr - 1];
                    Peon pp = (Peon)t.P[p];
                    if (pp.Live > -98)
                    {

                        if ((pp.Live < 0) && (pp.Typ != 3))
                        {
                            item.ImageIndex = UT.Count - 1;
                        }
                    }
                    else
                    {
                        col.lst_Colonies.Items.RemoveAt(i);
                    }
                }
            }
            Tribe t2 = (Tribe)TR[SpNr - 1];
            int c2 = SpNr - 1;
            // Added rows use the same test and format as ShowShips, except that they are never
            // marked selected.
            if (GetPeonHalfAlive(c2) != col.lst_Colonies.Items.Count)
            {
                for (i = 0; i < t2.P.Count; i++)
                {
                    ShadowTile os = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[i];
                    Peon p = (Peon)t2.P[i];
                    PeonTyp pt = (PeonTyp)PT[p.Typ];
                    if ((p.Live > -98) && (pt.Engines > 0) && (p.Typ != 3))
                    {
                        int found = 0;
                        // Searches every row for a Tag equal to i; found stays 1 once any row
                        // matches.
                        for (int m = col.lst_Colonies.Items.Count - 1; m >= 0; m--)
                        {
                            ListViewItem item = col.lst_Colonies.Items[m];
                            int p5 = (int)item.Tag;
                            if (i == p5)
                            {
                                found = 1;
                            }
                        }

                        if (found == 0)
                        {
                            int ii = GetIcon(p.Typ);
                            ListViewItem item1 = col.lst_Colonies.Items.Add(p.Name, ii);
                            item1.ForeColor = Color.Orange;
                            if (p.Leader >= 0)
                            {

                                LeaderTyp lt = (LeaderTyp)L[p.Leader];
                                item1.SubItems.Add(lt.Name);
                            }
                            else
                            {
                                item1.SubItems.Add("Fleet " + (os.Fleet + 1));
                            }
                            item1.ToolTipText = p.Name + "\n" + pt.Name;
                            item1.Tag = i;
                        }
                    }
                }
            }

            string st = "";
            if (col.lst_Colonies.Items.Count > 0)
            {
                if (col.lst_Colonies.Items.Count == 1)
                {
                    st = "1 Ship";
                }
                else
                {
                    st = "" + col.lst_Colonies.Items.Count + " Ships";
                }
            }
            else
            {
                st = "No Ships";
            }
            // Text is set only when it differs, so a refresh with no change leaves the label
            // untouched.
            if (st != col.lbl_Titel.Text)
            {
                col.lbl_Titel.Text = st;
            }
        }

        /// <summary>
        /// A click on the weapons list forces it to redraw.
        /// </summary>
        public void lst_Weapons_Click(object sender, EventArgs e)
        {
            shi.lst_Weapons.Refresh();
        }

        /// <summary>
        /// Polls the keyboard once. ReadImmediateData must run first so that every CheckKey call
        /// tests fresh key state. Each matching key acts within the same call, so two held move
        /// keys, such as the right and down codes, pan diagonally. Several actions accept either of
        /// two codes.
        /// </summary>
        private void ReadUserInput()
        {
            ReadImmediateData();

            // Bildschirmverschiebung anwenden
            if (CheckKey(205))
            {
                MoveViewRight();
            }
            if (CheckKey(203))
            {
                MoveViewLeft();
            }
            if (CheckKey(208))
            {
                MoveViewDown();
            }
            if (CheckKey(200))
            {
                MoveViewUp();
            }


            if (CheckKey(35))
            {
                // Position
                MoveHome();
                Report("Home");
            }
            if ((CheckKey(207)) || (CheckKey(79)))
            {
                // Position
                MoveBattle();
                Report("Battle");
            }
            if ((CheckKey(201)) || (CheckKey(73)))
            {
                ZoomOut();
                Report("pgup");
            }
            if ((CheckKey(209)) || (CheckKey(81)))
            {
                ZoomIn();
                Report("PgDn");
            }



            // The speed keys use the same 15 step and the same 0 to 120 range as the buttons.
            // Unlike button24, the slower key does nothing below 15, so 10 stays at 10.
            if ((CheckKey(78)) && (FastSpeed <= 105))
            {
                FastSpeed = FastSpeed + 15;
            }
            if ((CheckKey(74)) && (FastSpeed >= 15))
            {
                FastSpeed = FastSpeed - 15;
            }

            // The manual list is cleared before refilling from introbla, so pressing the key again
            // does not duplicate lines.
            if (CheckKey(59))
            {
                m.lst_Manual.Items.Clear();
                for (int i = 0; i < introbla.Length; i++)
                {
                    m.lst_Manual.Items.Add(introbla[i]);
                }
                m.Show();
            }

            // Switches pause on or off. The 250 ms sleep delays the next poll, so a key still held
            // down does not switch it straight back.
            if (CheckKey(61))
            {
                bPause = !(bPause);
                Thread.Sleep(250);
            }

            // Quit is called at once. The remaining key checks in this call still run after Quit
            // returns.
            if (CheckKey(1))
            {
                Quit();
            }


            // Jumps to the first town centre, in TownCenter order, that is alive, has CountDown 0
            // and has an empty order list. found keeps later matches from moving the view again.
            // If none match, only the sound plays.
            if (CheckKey(51))
            {
                Report("Idle Planet");
                PlayMOOSound();
                Tribe t = (Tribe)TR[SpNr - 1];
                bool found = false;
                for (int i = 0; i < t.TownCenter.Count; i++)
                {
                    TC tc = (TC)t.TownCenter[i];
                    if ((tc.Live > 0) && (tc.CountDown == 0) && (tc.OrderList.Count == 0))
                    {
                        if (found == false)
                        {
                            found = true;
                            pan_Armatur.Hide();
                            Point p2 = new Point(tc.X, tc.Y);
                            Pos = p2;
                            bRepos = true;
                            SelectTC(tc.X, tc.Y, false);
                        }
                    }
                }
            }

            // Jumps to the first living peon that StandStill reports as idle, then centres the
            // view and selects it. Unlike the tree double-click, no toolbar opens.
            if (CheckKey(52))
            {
                // Idle Ship
                PlayMOOSound();
                Tribe t = (Tribe)TR[SpNr - 1];
                bool found = false;
                for (int i = 0; i < t.P.Count; i++)
                {
                    Peon p = (Peon)t.P[i];
                    if (p.Live > 0)
                    {
                        if (StandStill(SpNr - 1, i))
                        {
                            if (found == false)
                            {
                                found = true;
                                pan_Armatur.Hide();
                                Point p2 = new Point(p.X, p.Y);
                                Pos = p2;
                                bRepos = true;
                                SelectPeon(p.X, p.Y, false);
                            }
                        }
                    }
                }
            }
        }
    }
}
