/*
 * Lets the player move peons between the farm, work and research lists of the planet toolbar, and
 * handles the fleet list, the zoom buttons, the options dialog and a set of sound hooks on the
 * client form. A Click on one of the three job lists removes an icon, sets PeonCursor to 0, 1 or
 * 2, sets tmpclick, swaps the pointer for a job cursor and shows the transfer list. The MouseUp of
 * that same click only clears tmpclick. The next MouseUp on any job list adds an icon there,
 * queues a PeonChange order through AddOrder when the job differs, restores the default cursor and
 * puts PeonCursor back to -1. ArrangeList runs after each change to a list's items, and the hover
 * handlers share one tooltip, tip.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Native entry point in the DXC library that takes a sound number. The parameterless
        /// PlayLobbySound below is a separate overload, so a call with an int argument binds here.
        /// </summary>
        [DllImport("DXC", SetLastError = true)]
        static extern void PlayLobbySound(Int32 nr);

        /// <summary>
        /// Owner-draws a fleet entry. The item text is split on ';', the item's icon from
        /// imageList48 is drawn, and the second field is written over it in dark gray. An item with
        /// empty text or a negative ImageIndex draws nothing.
        /// </summary>
        private void lst_FleetNew_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if ((e != null) && (e.Graphics != null))
            {
                if (e.Item.Text.Length > 0)
                {
                    String ss = e.Item.Text;
                    String[] sp = ss.Split(new Char[] { ';' });

                    if (sp.Length > 0)
                    {
                        if (e.Item.ImageIndex >= 0)
                        {
                            Pen myPen = Pens.Black;
                            Brush myBrush = Brushes.Black;
                            Rectangle ff = e.Bounds;
                            myBrush = Brushes.DarkGray;
                            // The icon is drawn 8 pixels up and left of the item bounds, and the
                            // label starts at the bounds' own corner.
                            e.Graphics.DrawImage(imageList48.Images[e.Item.ImageIndex], e.Bounds.Left - 8, e.Bounds.Top - 8);
                            // A text without ';' yields one field, so only the icon appears. For
                            // the text "x;Fleet 2" the label drawn is "Fleet 2".
                            if (sp.Length > 1)
                            {
                                e.Graphics.DrawString(sp[1], e.Item.Font, myBrush, e.Bounds.Left, e.Bounds.Top);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The button image is one strip of three 22-pixel bands. The top band steps the track bar
        /// toward its minimum, the middle band recenters through MoveHome, and anything lower steps
        /// toward the maximum. Both zoom branches call ZoomOut and set iCenterRefresh to 1 even
        /// when the track bar already sits at its limit.
        /// </summary>
        private void pic_ButtonsCenter_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            // The cursor is mapped into the client coordinates of pan_NewButtons' parent because
            // Top is measured there. With Top at 100, a click at y 130 lands in the middle band
            // (122 <= 130 < 144).
            Point p = pan_NewButtons.Parent.PointToClient(Cursor.Position);
            if (p.Y < pan_NewButtons.Top + 22)
            {
                // The background image index marks the pressed band: 1 for top, 0 for middle, 2
                // for bottom.
                pic_ButtonsCenter.BackgroundImage = img_Center.Images[1];
                if (trackBar_Zoom.Value > trackBar_Zoom.Minimum)
                {
                    trackBar_Zoom.Value -= 1;
                }
                ZoomOut();
                iCenterRefresh = 1;
            }
            else if (p.Y < pan_NewButtons.Top + 44)
            {
                pic_ButtonsCenter.BackgroundImage = img_Center.Images[0];
                MoveHome();
            }
            else
            {
                pic_ButtonsCenter.BackgroundImage = img_Center.Images[2];
                if (trackBar_Zoom.Value < trackBar_Zoom.Maximum)
                {
                    trackBar_Zoom.Value += 1;
                }
                ZoomOut();
                iCenterRefresh = 1;
            }
        }
        /// <summary>
        /// Selects the peons of the clicked fleet row in the player's shadow state by comparing row
        /// index i with each shadow tile's Fleet. A peon is selected only if its type has Engines
        /// above 0 and a Typ other than 3. Every other peon is deselected, so a new row replaces
        /// the earlier selection instead of adding to it. The action sound plays once for each
        /// selected peon.
        /// </summary>
        private void lst_FleetNew_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lst_FleetNew.SelectedIndices.Count > 0)
            {
                int i = lst_FleetNew.SelectedIndices[0];
                // TR and ST are indexed with SpNr - 1, so SpNr counts from 1.
                Tribe o = (Tribe)TR[SpNr - 1];

                for (int k = 0; k < o.P.Count; k++)
                {
                    Peon p = (Peon)o.P[k];
                    PeonTyp pt = (PeonTyp)PT[p.Typ];
                    // OldPeon is read at the same index k as the tribe's P list, so the two lists
                    // must stay the same length and order. The tile is stored back after the
                    // change. That keeps the change when ShadowTile is a value type, because the
                    // cast then yields an unboxed copy.
                    ShadowTile Sold = (ShadowTile)(((ShadowTribe)ST[SpNr - 1]).OldPeon[k]);

                    if (Sold.Fleet == i && pt.Engines > 0 && pt.Typ != 3)
                    {
                        Sold.bSelected = true;
                        PlayMOOSoundAction();
                    }
                    else
                    {
                        Sold.bSelected = false;
                    }
                    ((ShadowTribe)ST[SpNr - 1]).OldPeon[k] = Sold;

                }
            }
        }
        /// <summary>
        /// Fills the options dialog from the form's current settings and then shows it. Show is
        /// modeless, so the handler returns at once and iCenterRefresh is set while the dialog is
        /// still open.
        /// </summary>
        private void pic_Game_Click(object sender, EventArgs e)
        {
            options.Owner = D;
            options.Left = 400;
            options.Top = 200;
            pic_Game.Image = Tribes.Properties.Resources.game2;
            options.checkBox1.Checked = this.bShowScanRangeOption;
            options.checkBox2.Checked = this.bShowWeaponRangeOption;
            options.checkBox3.Checked = r2.Visible;
            // NumericUpDown throws ArgumentOutOfRangeException for a Value outside its Minimum and
            // Maximum, so mox and moy must stay inside the ranges of num_MX and num_MY.
            options.num_MX.Value = mox;
            options.num_MY.Value = moy;

            options.Show();
            iCenterRefresh = 1;
        }
        /// <summary>
        /// Ends the game from the options dialog. It posts a farewell message, waits, clears bPause
        /// and then runs Quit.
        /// </summary>
        public void OptionsQuit()
        {
            PlayMOOSound();
            AddMsg("Thank you for playing Master of Organia!");
            Tribe M = (Tribe)TR[SpNr - 1];
            // Thread.Sleep blocks the calling thread, so on the UI thread the form neither
            // repaints nor responds during these 500 ms.
            Thread.Sleep(500);
            bPause = false;
            Quit();
        }
        /// <summary>
        /// These hover handlers cast sender, so they can be wired to any Button. Wired to another
        /// kind of control, they throw InvalidCastException.
        /// </summary>
        private void cmd_ChatOK_MouseEnter(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Orange;
        }
        /// <summary>
        /// Parameterless overload with an empty body, so a call without an argument plays nothing.
        /// </summary>
        public void PlayLobbySound()
        {
        }
        private void cmd_ChatOK_MouseLeave(object sender, EventArgs e)
        {
            ((Button)sender).ForeColor = Color.Black;
        }
        void PlayDrumSound()
        {
        }
        /// <summary>
        /// Passes C.Gelugsound to the native PlayLobbySound, which is chosen over the empty
        /// overload because the call has an argument.
        /// </summary>
        void PlayTempelSound()
        {
            PlayLobbySound(C.Gelugsound);
        }
        void PlayExplosionSound(int power)
        {
        }
        /// <summary>
        /// Forwards to C.PlayMOOSoundAction whatever typ is. PlaySelectSound2 below likewise
        /// forwards to C.PlayMOOSound whatever bTileSelect is.
        /// </summary>
        void PlaySelectSound(int typ)
        {
            C.PlayMOOSoundAction();
        }
        void PlaySelectSound2(bool bTileSelect)
        {
            C.PlayMOOSound();
        }
        void PlayKongasSound()
        {
        }
        void PlayBuildSound()
        {
        }
        void PlayDoorSound()
        {
        }        
        void PlayConstructionSound()
        {
        }        
        void PlayPoorSound()
        {
        }        
        void PlayPriestSound()
        {
        }        

        /// <summary>
        /// Picks up one farmer for a transfer. Nothing happens while PeonCursor is not -1, that is
        /// while a peon is already held. The list must hold more icons than N, the count of fixed
        /// farmers: the android farmers plus 3 when the planet has natives.
        /// </summary>
        private void lst_PlanetFarmer_Click(object sender, EventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            TC T = (TC)M.TownCenter[TCNR];
            GalaxyStruct G = (GalaxyStruct)Universe.Galaxy[T.g];
            StarStruct S = (StarStruct)G.Star[T.s];
            PlanetStruct P = (PlanetStruct)S.Planet[T.p];

            if (PeonCursor == -1)
            {
                // For example, 2 android farmers on a planet with natives give N = 5. A pick then
                // needs at least 6 icons; with 5 icons the message branch below runs.
                int N = T.iAndroidFarmers;
                if (P.Natives==true)
                {
                    N +=3;
                }
                if (lst_ShortCuts.Items.Count > N)
                {
                    if (lst_ShortCuts.SelectedIndices.Count > 0)
                    {
                        int i = lst_ShortCuts.SelectedIndices[0];

                        // The cursor file name uses Race + 1, so race 0 loads
                        // Resources\Farmer1.ico. The path is relative to the working directory,
                        // and the constructor throws if the file cannot be read.
                        Cursor MC = new Cursor(@"Resources\Farmer" + (M.Race + 1) + @".ico");
                        if (DETAIL > 2) Report("Farmer picked");
                        // The same cursor goes on the panel and on all three lists, so the held
                        // peon stays shown while the pointer moves to another list.
                        pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = MC;

                        // The first icon is removed whichever one is selected; a selection only
                        // has to exist.
                        lst_ShortCuts.Items.RemoveAt(0);
                        ArrangeList(lst_ShortCuts);

                        // Setting tmpclick makes the MouseUp of this same click leave PeonCursor
                        // set, so the farmer stays held until a later MouseUp drops it.
                        PeonCursor = 0;
                        tmpclick = true;
                        ShowTransferList();
                    }
                }
                else
                {
                    // The message depends on which fixed farmers exist: natives with androids,
                    // natives alone, or androids alone.
                    if (P.Natives == true)
                    {
                        if (T.iAndroidFarmers > 0)
                        {
                            AddMsg("Natives and Androids can not be moved to other jobs.");
                        }
                        else
                        {
                            AddMsg("Natives ,can not be moved to other jobs. They don't like working in an office..");
                        }
                    }
                    else
                    {
                        AddMsg("Androids can not be moved to other jobs.");
                    }
                }
            }
        }
        private void lst_PlanetFarmer_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Besides the border change, sets the farmer tooltip from the icon count and splits off
        /// the three native icons when the planet has natives.
        /// </summary>
        private void lst_PlanetFarmer_MouseEnter(object sender, EventArgs e)
        {
            // Toggling Scrollable on and off before re-laying out the strip makes the control drop
            // any scrollbar after the border change.
            // Mono makes the list a new native window for every new border, and the pointer's
            // passing then takes all windows down, so the border only changes on .NET. Without a
            // new border there is nothing to drop or lay out again, and on Mono the toggle and the
            // new layout under the pointer raise the next leave and enter for good.
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_ShortCuts.BorderStyle = BorderStyle.Fixed3D;
                lst_ShortCuts.Scrollable = true;
                lst_ShortCuts.Scrollable = false;
                lst_ShortCuts.ResumeLayout();
                ArrangeList(lst_ShortCuts);
            }

            Tribe M = (Tribe)TR[SpNr - 1];
            TC T = (TC)M.TownCenter[TCNR];
            GalaxyStruct G = (GalaxyStruct)Universe.Galaxy[T.g];
            StarStruct S = (StarStruct)G.Star[T.s];
            PlanetStruct P = (PlanetStruct)S.Planet[T.p];
            if (P.Natives == false)
            {
                tip.SetToolTip(lst_ShortCuts, lst_ShortCuts.Items.Count + " " + M.TribeName + " Farmer");
            }
            else
            {
                if (lst_ShortCuts.Items.Count == 3)
                {
                    tip.SetToolTip(lst_ShortCuts, "3 Natives");
                }
                else
                {
                    // For example, 7 icons on a native planet read "3 Natives 4 <tribe name>
                    // Farmer", while exactly 3 icons read "3 Natives".
                    tip.SetToolTip(lst_ShortCuts, "3 Natives " + (lst_ShortCuts.Items.Count - 3) + " " + M.TribeName + " Farmer");
                }
            }
            tip.Active = true;
        }
        /// <summary>
        /// Undoes the hover border on .NET with the same Scrollable toggle and relayout, then turns
        /// the tooltip off.
        /// </summary>
        private void lst_PlanetFarmer_MouseLeave(object sender, EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_ShortCuts.BorderStyle = BorderStyle.None;
                lst_ShortCuts.Scrollable = true;
                lst_ShortCuts.Scrollable = false;
                lst_ShortCuts.ResumeLayout();
                ArrangeList(lst_ShortCuts);
            }
            tip.Active = false;
        }
        /// <summary>
        /// Drops the held peon on the farm list and adds an icon with image index M.Race. Only a
        /// worker or researcher drop sends an order, since a farmer put back on the farm keeps its
        /// job. With PeonCursor at -1 no case matches, so only the cursor reset, the hide and the
        /// relayout happen.
        /// </summary>
        private void lst_PlanetFarmer_MouseUp(object sender, MouseEventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            if (tmpclick == false)
            {
                switch (PeonCursor)
                {
                    case 0://Farmer
                        if (DETAIL > 2) Report("Farmer dropped on Farm");
                        lst_ShortCuts.Items.Add("", M.Race);
                        break;
                    case 1://Worker
                        if (DETAIL > 2) Report("Worker dropped on Farm");
                        lst_ShortCuts.Items.Add("", M.Race);
                        // The order string is PeonChange, then SpNr, TCNR + 1, the source job and
                        // the target job (0 farm, 1 work, 2 research), joined by ';'. SpNr 2
                        // moving a worker to the farm with TCNR 0 gives "PeonChange2;1;1;0".
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 0);
                        break;
                    case 2://Researcher
                        if (DETAIL > 2) Report("Researcher dropped on Farm");
                        lst_ShortCuts.Items.Add("", M.Race);
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 0);
                        break;
                }
                pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = Cursors.Default;
                PeonCursor = -1;
                lst_TransferPlanets.Hide();
                ArrangeList(lst_ShortCuts);
            }
            else
            {
                // Consumes the flag set by the picking Click, so the peon just picked is not
                // dropped straight back.
                tmpclick = false;
            }
            tip.SetToolTip(lst_ShortCuts, lst_ShortCuts.Items.Count + " " + M.TribeName + " Farmer");
            tip.Active = true;
        }  
        /// <summary>
        /// Lays the icons out in one row and tightens the spacing as the count grows. Up to 5 icons
        /// use MSGMAX, 6 to 10 use 24, 11 to 15 use 16, and more than 15 use 8 pixels. ResumeLayout
        /// and Refresh run even for an empty list.
        /// </summary>
        private void ArrangeList(ListView lst_temp)
        {
            if (lst_temp.Items.Count > 0)
            {
                int ax = MSGMAX;
                if (lst_temp.Items.Count > 5)
                {
                    ax = 24;
                }
                if (lst_temp.Items.Count > 10)
                {
                    ax = 16;
                }
                if (lst_temp.Items.Count > 15)
                {
                    ax = 8;
                }
                // AutoArrange is turned off first so the positions set below are not rearranged by
                // the control.
                lst_temp.AutoArrange = false;
                // Mono keeps icons on its own grid: a set Position only reorders the items there
                // and fails after a removal, so the positions are set on .NET only. Mono puts
                // them in one row when aligned left, each as wide as its icon once it has a text.
                if (Type.GetType("Mono.Runtime") == null)
                for (int i = 0; i < lst_temp.Items.Count; i++)
                {
                    Point pt = lst_temp.Items[i].Position;
                    // With 12 icons ax is 16, so x runs 2, 18, 34 and so on up to 2 + 11 * 16 =
                    // 178, all at y 1.
                    pt.X = 2 + i * ax;
                    pt.Y = 1;
                    lst_temp.Items[i].Position = pt;
                }
                else
                {
                    // This else pairs with the Mono check, not with the loop, because the for
                    // statement is the whole body of that if.
                    lst_temp.Alignment = ListViewAlignment.Left;
                    foreach (ListViewItem item in lst_temp.Items) item.Text = " ";
                    lst_temp.ArrangeIcons();
                }
            }
            lst_temp.ResumeLayout();
            lst_temp.Refresh();
        }
        /// <summary>
        /// Picks up a worker the same way as a farmer, with N taken from iAndroidWorkers alone and
        /// PeonCursor set to 1. Here ArrangeList runs before ShowTransferList.
        /// </summary>
        private void lst_PlanetWorker_Click(object sender, EventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            TC T = (TC)M.TownCenter[TCNR];

            if (PeonCursor == -1)
            {
                int N = T.iAndroidWorkers;
                if (lst_PlanetWorker.Items.Count > N)
                {
                    if (lst_PlanetWorker.SelectedIndices.Count > 0)
                    {
                        int i = lst_PlanetWorker.SelectedIndices[0];
                        Cursor MC = new Cursor(@"Resources\Worker" + (M.Race + 1) + @".ico");
                        if (DETAIL > 2) Report("Worker picked");
                        pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = MC;
                        lst_PlanetWorker.Items.RemoveAt(0);

                        PeonCursor = 1;
                        tmpclick = true;
                        ArrangeList(lst_PlanetWorker);
                        ShowTransferList();
                    }
                }
                else
                {
                    AddMsg("Androids can not be moved to other jobs.");
                }
            }
        }
        /// <summary>
        /// Drops the held peon on the work list with image index 13 + Race, so race 2 gives 15. An
        /// order is sent only when a farmer or a researcher arrives.
        /// </summary>
        private void lst_PlanetWorker_MouseUp(object sender, MouseEventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            if (tmpclick == false)
            {
                switch (PeonCursor)
                {
                    case 0://Farmer
                        if (DETAIL > 2) Report("Farmer dropped on Work");
                        lst_PlanetWorker.Items.Add("", 13 + M.Race);
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 1);
                        break;
                    case 1://Worker
                        if (DETAIL > 2) Report("Worker dropped on Work");
                        lst_PlanetWorker.Items.Add("", 13 + M.Race);
                        break;
                    case 2://Researcher    
                        if (DETAIL > 2) Report("Researcher dropped on Work");
                        lst_PlanetWorker.Items.Add("", 13 + M.Race);
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 1);

                        break;
                }
                ArrangeList(lst_PlanetWorker);
                pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = Cursors.Default;
                PeonCursor = -1;
                lst_TransferPlanets.Hide();
            }
            else
            {
                tmpclick = false;
            }
            // The count is read after the add, so the tooltip includes the dropped worker.
            tip.SetToolTip(lst_PlanetWorker, lst_PlanetWorker.Items.Count + " " + M.TribeName + " Worker");
            tip.Active = true;
        }
        /// <summary>
        /// Mirrors the farm list's .NET border toggle. The worker tooltip has no native split.
        /// </summary>
        private void lst_PlanetWorker_MouseEnter(object sender, EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_PlanetWorker.BorderStyle = BorderStyle.Fixed3D;
                lst_PlanetWorker.Scrollable = true;
                lst_PlanetWorker.Scrollable = false;
                lst_PlanetWorker.ResumeLayout();
                ArrangeList(lst_PlanetWorker);
            }
            Tribe M = (Tribe)TR[SpNr - 1];
            tip.SetToolTip(lst_PlanetWorker, lst_PlanetWorker.Items.Count + " " + M.TribeName + " Worker");
            tip.Active = true;
        }
        private void lst_PlanetWorker_MouseLeave(object sender, EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_PlanetWorker.BorderStyle = BorderStyle.None;
                lst_PlanetWorker.Scrollable = true;
                lst_PlanetWorker.Scrollable = false;
                lst_PlanetWorker.ResumeLayout();
                ArrangeList(lst_PlanetWorker);
            }
            tip.Active = false;
        }
        /// <summary>
        /// Drops the held peon on the research list with image index 26 + Race. A researcher put
        /// back sends no order, and the other jobs send PeonChange with target job 2. Across the
        /// three lists, race r uses icons r, 13 + r and 26 + r.
        /// </summary>
        private void lst_PlanetResearcher_MouseUp(object sender, MouseEventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            if (tmpclick == false)
            {
                switch (PeonCursor)
                {
                    case 0://Farmer
                        if (DETAIL > 2) Report("Farmer dropped on Research");
                        lst_PlanetResearcher.Items.Add("", 26 + M.Race);
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 2);
                        break;
                    case 1://Worker
                        if (DETAIL > 2) Report("Worker dropped on Research");
                        lst_PlanetResearcher.Items.Add("", 26 + M.Race);
                        AddOrder("PeonChange" + SpNr + ";" + (TCNR + 1) + ";" + PeonCursor + ";" + 2);
                        break;
                    case 2://Researcher
                        if (DETAIL > 2) Report("Scientist dropped on Research");
                        lst_PlanetResearcher.Items.Add("", 26 + M.Race);
                        break;
                }
                pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = Cursors.Default;
                PeonCursor = -1;
                ArrangeList(lst_PlanetResearcher);
                lst_TransferPlanets.Hide();
            }
            else
            {
                tmpclick = false;
            }
            tip.SetToolTip(lst_PlanetResearcher, lst_PlanetResearcher.Items.Count + " " + M.TribeName + " Researcher");
            tip.Active = true;
        }
        /// <summary>
        /// Picks up a researcher: N comes from iAndroidResearchers, PeonCursor becomes 2, and
        /// Resources\Researcher plus Race + 1 plus .ico supplies the cursor.
        /// </summary>
        private void lst_PlanetResearcher_Click(object sender, EventArgs e)
        {
            Tribe M = (Tribe)TR[SpNr - 1];
            TC T = (TC)M.TownCenter[TCNR];

            if (PeonCursor == -1)
            {
                // With 1 android researcher and 1 icon the pick is refused. A second icon allows
                // it and removes the first icon.
                int N = T.iAndroidResearchers;
                if (lst_PlanetResearcher.Items.Count > N)
                {
                    if (lst_PlanetResearcher.SelectedIndices.Count > 0)
                    {
                        int i = lst_PlanetResearcher.SelectedIndices[0];
                        Cursor MC = new Cursor(@"Resources\Researcher" + (M.Race + 1) + @".ico");
                        if (DETAIL > 2) Report("Researcher picked");
                        pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = MC;
                        lst_PlanetResearcher.Items.RemoveAt(0);

                        PeonCursor = 2;
                        tmpclick = true;
                        ArrangeList(lst_PlanetResearcher);
                        ShowTransferList();
                    }
                }
                else
                {
                    AddMsg("Androids can not be moved to other jobs.");
                }
            }
        }
        /// <summary>
        /// Same .NET-only border toggle and relayout as the other job lists, followed by a
        /// researcher tooltip built from the current icon count.
        /// </summary>
        private void lst_PlanetResearcher_MouseEnter(object sender, EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_PlanetResearcher.BorderStyle = BorderStyle.Fixed3D;
                lst_PlanetResearcher.Scrollable = true;
                lst_PlanetResearcher.Scrollable = false;
                lst_PlanetResearcher.ResumeLayout();
                ArrangeList(lst_PlanetResearcher);
            }
            Tribe M = (Tribe)TR[SpNr - 1];
            tip.SetToolTip(lst_PlanetResearcher, lst_PlanetResearcher.Items.Count + " " + M.TribeName + " Researcher");
            tip.Active = true;
        }
        private void lst_PlanetResearcher_MouseLeave(object sender, EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                lst_PlanetResearcher.BorderStyle = BorderStyle.None;
                lst_PlanetResearcher.Scrollable = true;
                lst_PlanetResearcher.Scrollable = false;
                lst_PlanetResearcher.ResumeLayout();
                ArrangeList(lst_PlanetResearcher);
            }
            tip.Active = false;
        }
        /// <summary>
        /// Shows or hides the planet widgets together on one bshow value.
        /// </summary>
        public void ShowPlanetToolBar(bool bshow)
        {
            txt_PlanetName.Visible = bshow;
            pic_Planet.Visible = bshow;
            lst_PlanetGovernment.Visible = bshow;
            lst_PlanetBC.Visible = bshow;
            lst_ShortCuts.Visible = bshow;
            lst_PlanetFood.Visible = bshow;
            lst_PlanetWorker.Visible = bshow;
            lst_PlanetProduction.Visible = bshow;
            lst_PlanetResearcher.Visible = bshow;
            lst_PlanetResearch.Visible = bshow;
            lst_PlanetQueue.Visible = bshow;
            cmd_PlanetBuy.Visible = bshow;
            cmd_PlanetChange.Visible = bshow;
            txt_PlanetFill.Visible = bshow;
            pic_PlanetSurface.Visible = bshow;
            pic_PlanetLifeBar.Visible = bshow;
            pic_PlanetLifeBar2.Visible = bshow;
            progressBar_Production.Visible = bshow;
            tableLayoutPanel2.Visible = bshow;
            // chk_Repeat is hidden for either value of bshow, so showing the toolbar does not
            // bring it back.
            chk_Repeat.Visible = false;
            cmd_SortBC.Visible = bshow;
        }
    }
}
