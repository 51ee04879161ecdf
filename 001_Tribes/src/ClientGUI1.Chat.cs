/*
 * Implements the client form's FTP upload and download, the chat box, the speed and zoom sliders,
 * owner-drawn list items, the colony and shop context menus, and the creation of the child
 * windows. Player actions are not applied here directly: they become text orders passed to
 * AddOrder, such as "PeonChat", "PeonTrade" and "PeonCreate", whose fields are separated by ';'
 * and which carry 1-based player and colony numbers. SpNr is the local player's 1-based number, so
 * the player's own tribe is TR[SpNr - 1]. ListMode selects how several handlers react.
 * ClientGUI1_Shown creates col, lea, rac, sur and m, which the click and menu handlers later use.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.IO;
using System.Net;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Sends a local file to ftpServerIP as a binary upload in 2048-byte chunks and shows the
        /// wait cursor meanwhile. It returns true only if every chunk was written and both streams
        /// closed without an exception. Otherwise it returns false, and the error is reported only
        /// when TEST &gt; 0.
        /// </summary>
        private bool Upload(string filename)
        {
            this.Cursor = Cursors.WaitCursor;
            bool retval = false;

            FileInfo fileInf = new FileInfo(filename);
            FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + fileInf.Name));
            reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
            // With KeepAlive false, the FTP control connection is closed after this single request
            // instead of being kept for reuse.
            reqFTP.KeepAlive = false;
            reqFTP.Method = WebRequestMethods.Ftp.UploadFile;
            // Binary mode transfers the bytes unchanged, with no line-ending conversion.
            reqFTP.UseBinary = true;
            reqFTP.ContentLength = fileInf.Length;
            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;
            // The file is opened before the try block, so a failure to open it reaches the caller
            // instead of being reported here.
            FileStream fs = fileInf.OpenRead();
            try
            {
                Stream strm = reqFTP.GetRequestStream();
                // Copies until Read returns 0. For a 5000-byte file this gives writes of 2048,
                // 2048 and 904 bytes.
                contentLen = fs.Read(buff, 0, buffLength);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                }
                strm.Close();
                fs.Close();
                // Set only after the whole copy has finished, so any exception above leaves the
                // result false.
                retval = true;
            }
            catch (Exception ex)
            {
                if (TEST > 0)  Report(ex.Message + " Upload Error");
            }
            finally
            {
                // Runs on both paths, so the local file handle is released even when the request
                // stream fails.
                fs.Close();
            }
            this.Cursor = Cursors.Default;
            return retval;
        }

        /// <summary>
        /// Replaces filePath\fileName with the server file of the same name, copied in 2048-byte
        /// chunks in binary mode. It returns true once the whole response has been copied. The wait
        /// cursor is shown until it finishes.
        /// </summary>
        private bool Download(string filePath, string fileName)
        {
            this.Cursor = Cursors.WaitCursor;
            bool status = false;

            try
            {
                // Removes any old local copy first. A failure here is always reported, whereas
                // transfer errors further down are reported only when TEST > 0.
                File.Delete(filePath + "\\" + fileName);
            }
            catch (Exception ex)
            {
                Report(ex.Message + " Download Error");
            }
            Thread.Sleep(100);
            FileStream outputStream = null;
            try
            {
                // FileMode.Create makes or truncates the file before the server is contacted, so a
                // failed transfer leaves an empty or partial local file.
                outputStream = new FileStream(filePath + "\\" + fileName, FileMode.Create);
                FtpWebRequest reqFTP = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + "/" + fileName));

                reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                reqFTP.UseBinary = true;
                reqFTP.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse();
                Stream ftpStream = response.GetResponseStream();

                long cl = response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                // Reads until the response stream returns 0 bytes, writing exactly readCount bytes
                // each time so the last partial buffer adds no stray data.
                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    {
                        outputStream.Write(buffer, 0, readCount);
                        readCount = ftpStream.Read(buffer, 0, bufferSize);
                    }
                }
                // Set before the streams are closed, so an exception while closing still leaves
                // the result true.
                status = true;
                ftpStream.Close();
                outputStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                if (TEST > 0) Report(ex.Message + " Download Error");
            }
            finally
            {
                // Closes the output file on the error path. On success it was already closed
                // above.
                if (outputStream != null) outputStream.Close();
            }
            this.Cursor = Cursors.Default;
            return status;
        }

        /// <summary>
        /// Works as a toggle. When the chat box is hidden, the first click shows it, focuses it and
        /// sets ListMode to 12. The next click sends the typed text to every other player, clears
        /// and hides the box, and sets ListMode to -1.
        /// </summary>
        private void cmd_ChatOK_Click(object sender, EventArgs e)
        {
            if (txt_Chat.Visible == false)
            {
                txt_Chat.Show();
                txt_Chat.Focus();
                txt_Chat.Select();
                ListMode = 12;
            }
            else
            {
                // Sends one order to each player except the sender. SpNr is 1-based, so index SpNr
                // - 1 is the sender. With SpAnz 4, SpNr 2 and text "hi", the orders are
                // "PeonChat2;1;hi", "PeonChat2;3;hi" and "PeonChat2;4;hi".
                for (int i = 0; i < SpAnz; i++)
                {
                    if (i != SpNr - 1)
                    {
                        // The text is added without escaping, so a ';' in the message becomes an
                        // extra field in the order string.
                        AddOrder("PeonChat" + SpNr + ";" + (i + 1) + ";" + txt_Chat.Text);
                    }
                }
                txt_Chat.Text = "";
                txt_Chat.Hide();
                ListMode = -1;
            }
        }

        private void cmd_chatCancel_Click(object sender, EventArgs e)
        {
            ShowButtons();
        }

        private void txt_Chat_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter sends the chat the same way as the OK button, but ListMode is left
        /// unchanged here.
        /// </summary>
        private void txt_Chat_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.LineFeed)
            {
                // bIgnoreReturn swallows exactly one Enter and is cleared by it. The following
                // Enter sends the message.
                if (bIgnoreReturn)
                {
                    bIgnoreReturn = false;
                }
                else
                {
                    for (int i = 0; i < SpAnz; i++)
                    {
                        if (i != SpNr - 1)
                        {
                            AddOrder("PeonChat" + SpNr + ";" + (i + 1) + ";" + txt_Chat.Text);
                        }
                    }
                    txt_Chat.Text = "";
                    txt_Chat.Hide();
                }
            }
        }

        /// <summary>
        /// The autobuild hint is shown only while ListMode is 3.
        /// </summary>
        private void cmd_SortBC_MouseHover(object sender, EventArgs e)
        {
            if (ListMode == 3)
            {
                tip.SetToolTip(cmd_SortBC, "Look in Options Settings\n for Autobuild configuration");
                tip.Active = true;
            }
        }

        private void cmd_SortBC_MouseEnter(object sender, EventArgs e)
        {
            if (ListMode == 3)
            {
                tip.SetToolTip(cmd_SortBC, "Look in Options Settings\n for Autobuild configuration");
                tip.Active = true;
                ((Button)sender).ForeColor = Color.Orange;
            }
        }

        /// <summary>
        /// Turns the tooltip off and restores the black text colour in every list mode, undoing
        /// what MouseEnter set.
        /// </summary>
        private void cmd_SortBC_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
            ((Button)sender).ForeColor = Color.Black;
        }

        private void button21_Click(object sender, EventArgs e)
        {
            ShowButtons();
        }

        /// <summary>
        /// The delay grows with the square of the slider value: value 5 gives FastSpeed 25 ms and
        /// value 10 gives 100 ms.
        /// </summary>
        private void trackBar_Time_Scroll(object sender, EventArgs e)
        {
            FastSpeed = trackBar_Time.Value * trackBar_Time.Value;
            // Math.Sqrt of the squared value gives the slider value back, so pause is on exactly
            // when the slider is at Maximum. With Maximum 20, value 20 gives FastSpeed 400, and
            // the square root of 400 is 20.
            bPause = (Math.Sqrt(FastSpeed) == trackBar_Time.Maximum);
        }

        private void trackBar_Time_ValueChanged(object sender, EventArgs e)
        {
            // Recomputes the same values as Scroll, so changes made without dragging the slider
            // also update FastSpeed and bPause.
            FastSpeed = trackBar_Time.Value * trackBar_Time.Value;
            bPause = (Math.Sqrt(FastSpeed) == trackBar_Time.Maximum);
            // At the maximum position the label shows "pause" instead of the millisecond delay.
            if (bPause)
                lbl_Time.Text = "pause";
            else
                lbl_Time.Text = "" + FastSpeed + " ms";
            // The change is announced in the message list only once Round is above 10.
            if (Round > 10) AddMsg("Game Speed:" + lbl_Time.Text);
        }

        private void trackBar_Time_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip shows the delay the slider currently gives, value squared, in ms.
            tip.Show("Speed:" + trackBar_Time.Value * trackBar_Time.Value + "ms", trackBar_Time);
            tip.Active = true;
        }

        private void trackBar_Zoom_MouseEnter(object sender, EventArgs e)
        {
            tip.Show("Zoom:" + trackBar_Zoom.Value, trackBar_Zoom);
            tip.Active = true;
        }

        private void trackBar_Time_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
        }

        private void trackBar_Zoom_MouseLeave(object sender, EventArgs e)
        {
            tip.Active = false;
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
        }

        private void lst_Clients_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void pic_Galaxy3_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void lst_WeaponReport_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        private void textBox6_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Owner-draws one entry of lst_Clients. The text is split on ';' and up to four parts are
        /// drawn, 13 pixels apart, over a black background. A planet image from img_Planets is
        /// drawn at offset (28, 12). A one-pixel border is drawn in dark gray when the item is
        /// selected and in black otherwise.
        /// </summary>
        public void lst_Clients_DrawItem(System.Object sender, DrawListViewItemEventArgs e)
        {
            if (e != null)
                if (e.Graphics != null)
                    if (e.Item.Text.Length > 0)
                    {
                        string wholetext = e.Item.Text;
                        string[] yeah = wholetext.Split(';');
                        if (yeah.Length > 0)
                            if (e.Item.ImageIndex >= 0)
                            {
                                Pen myPen = Pens.Black;
                                Brush myBrush = Brushes.Black;
                                Rectangle area = e.Bounds;
                                // The item's BackColor picks the text colour: DarkGray gives
                                // green, Orange gives yellow, Red gives red, and any other colour
                                // gives orange.
                                myBrush = Brushes.Orange;
                                if (e.Item.BackColor == Color.DarkGray) myBrush = Brushes.Green;
                                if (e.Item.BackColor == Color.Orange) myBrush = Brushes.Yellow;
                                if (e.Item.BackColor == Color.Red) myBrush = Brushes.Red;
                                e.Graphics.FillRectangle(Brushes.Black, area);
                                if (e.Item.Selected) myPen = Pens.DarkGray;
                                else myPen = Pens.Black;
                                e.Graphics.DrawString(yeah[0], e.Item.Font, myBrush, (float)e.Bounds.Left, e.Bounds.Top);
                                // An index beyond img_Planets leaves out only the picture, and the
                                // text lines are still drawn.
                                if (e.Item.ImageIndex < img_Planets.Images.Count && e.Item.ImageIndex >= 0)
                                {
                                    e.Graphics.DrawImage(img_Planets.Images[e.Item.ImageIndex], e.Bounds.Left + 28, e.Bounds.Top + 12);
                                }
                                
                                if (yeah.Length > 1)
                                {
                                    e.Graphics.DrawString(yeah[1], e.Item.Font, myBrush, (float)e.Bounds.Left, e.Bounds.Top + 13);
                                }
                                if (yeah.Length > 2)
                                {
                                    e.Graphics.DrawString(yeah[2], e.Item.Font, myBrush, (float)e.Bounds.Left, e.Bounds.Top + 26);
                                }
                                if (yeah.Length > 3)
                                {
                                    e.Graphics.DrawString(yeah[3], e.Item.Font, myBrush, (float)e.Bounds.Left, e.Bounds.Top + 39);
                                }
                                // Shrinks the rectangle by one pixel so the right and bottom
                                // border lines fall inside the item bounds.
                                area.Width -= 1;
                                area.Height -= 1;
                                e.Graphics.DrawRectangle(myPen, area);
                            }
                    }
        }

        private void lst_Clients_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Carries out the chosen colony menu entry for the single selected row of
        /// col.lst_Colonies. The row's Tag is the 0-based index into the player's TownCenter list.
        /// Entry 0 orders trade, entry 1 opens the planet toolbar with the shop, and entry 2 opens
        /// it with the surface view. Nothing happens for a colony whose Live is 0 or less.
        /// </summary>
        private void contextMenuStrip_Colonies_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (col.lst_Colonies.SelectedItems.Count == 1)
            {
                Tribe myTribe1 = (Tribe)TR[SpNr - 1];
                ListViewItem t = col.lst_Colonies.SelectedItems[0];
                int nr1 = (int)t.Tag;
                // Guards against a Tag beyond the current TownCenter count.
                if (nr1 < myTribe1.TownCenter.Count)
                {
                    TC tc2 = (TC)myTribe1.TownCenter[nr1];
                    if (tc2.Live > 0)
                    {
                        OldMapRound = 0;
                        UpdateMap();
                        // The entry is found from each item's Selected state rather than from
                        // e.ClickedItem.
                        if (contextMenuStrip_Colonies.Items[0].Selected)
                        {
                            if (tc2.Blockaded == 0)
                            {
                                // The colony number is sent 1-based: SpNr 1 with nr1 0 gives
                                // "PeonTrade1;1". A blockaded colony gets a message instead of an
                                // order.
                                AddOrder("PeonTrade" + SpNr + ";" + (nr1+1));
                                PlayMOOSoundAction();
                            }
                            else AddMsg(tc2.Name + " is blockaded !");
                        }
                        if (contextMenuStrip_Colonies.Items[1].Selected)
                        {
                            PlayMOOSound();
                            ShowPlanetToolBar(SpNr - 1, nr1);
                            PrepareShop();
                        }
                        if (contextMenuStrip_Colonies.Items[2].Selected)
                        {
                            PlayMOOSound();
                            ShowPlanetToolBar(SpNr - 1, nr1);
                            ShowSurface();
                        }
                    }
                }
            }
        }

        private void contextMenuStrip_Colonies_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
        }

        private void contextMenuStrip_Colonies_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// In ListMode 0, a right-click on a living colony of the local player opens the colony
        /// menu. It appears at the form's Left plus the mouse X, at the height of pan_Armatur's
        /// top.
        /// </summary>
        private void lst_Clients_MouseUp(object sender, MouseEventArgs e)
        {
            if (ListMode == 0)
            {
                if (lst_Clients.SelectedItems.Count == 1)
                {
                    Tribe myTribe1 = (Tribe)TR[SpNr - 1];
                    ListViewItem t = lst_Clients.SelectedItems[0];
                    int nr1 = (int)t.Tag;
                    if (nr1 < myTribe1.TownCenter.Count)
                    {
                        TC tc = (TC)myTribe1.TownCenter[nr1];
                        if (tc.Live > 0 && e.Button == MouseButtons.Right)
                        {
                            contextMenuStrip_Colonies.Show(Left + e.X, pan_Armatur.Top);
                            // The trade entry, item 0, is visible only while the colony's
                            // CountDown is above 0.
                            contextMenuStrip_Colonies.Items[0].Visible = tc.CountDown > 0;
                            contextMenuStrip_Colonies.BringToFront(); 
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as lst_Clients_MouseUp for the list in the colony window, without the
        /// ListMode check, and places the menu at the colony window's top.
        /// </summary>
        public void lst_Colonies_MouseUp(System.Object sender, MouseEventArgs e)
        {
            if (col.lst_Colonies.SelectedItems.Count == 1)
            {
                Tribe myTribe1 = (Tribe)TR[SpNr - 1];
                ListViewItem t = col.lst_Colonies.SelectedItems[0];
                int nr1 = (int)t.Tag;
                if (nr1 < myTribe1.TownCenter.Count)
                {
                    TC tc = (TC)myTribe1.TownCenter[nr1];
                    if (tc.Live > 0 && e.Button == MouseButtons.Right)
                    {
                        contextMenuStrip_Colonies.Show(Left + e.X, col.Top);
                        contextMenuStrip_Colonies.Items[0].Visible = tc.CountDown > 0;
                        contextMenuStrip_Colonies.BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// A left-click with a selection buys the item through Shopping in ListMode 6, or calls
        /// ShowXXXToolbar(false) in any other mode. Other clicks in ListMode 6 may open the shop
        /// menu for the colony TCNR.
        /// </summary>
        private void lst_Shop_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && lst_Shop.SelectedIndices.Count > 0)
            {
                if (ListMode == 6) Shopping();
                else ShowXXXToolbar(false);
            }
            else if (ListMode == 6)
            {
                if (lst_Shop.SelectedItems.Count == 1)
                {
                    Tribe myTribe1 = (Tribe)TR[SpNr - 1];
                    // This handler uses the item's position in Items, whereas the colony handlers
                    // use Tag.
                    int nr1 = (int)lst_Shop.SelectedIndices[0];
                    // Only entries whose image index is ShipOffset or above get the context menu.
                    if (lst_Shop.Items[nr1].ImageIndex >= ShipOffset)
                    {
                        TC tc2 = (TC)myTribe1.TownCenter[TCNR];
                        if (tc2.Live > 0 && e.Button == MouseButtons.Right)
                        {
                            contextMenuStrip_Shop.Show(Left + e.X, pan_Armatur.Top);
                            // Redesign and delete, items 0 and 1, are hidden for image indices
                            // ShipOffset to ShipOffset + 4. For those entries only item 2 remains.
                            contextMenuStrip_Shop.Items[0].Visible = (lst_Shop.Items[nr1].ImageIndex > ShipOffset + 4);
                            contextMenuStrip_Shop.Items[1].Visible = (lst_Shop.Items[nr1].ImageIndex > ShipOffset + 4);
                            contextMenuStrip_Shop.BringToFront();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the shop menu choice to the selected ship type for colony TCNR. The item's Tag
        /// minus ShipOffset is the index into PT. Every choice is allowed only when the item's
        /// BackColor is Black. Any other colour produces a missing-techs message.
        /// </summary>
        private void contextMenuStrip_Shop_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (lst_Shop.SelectedItems.Count == 1)
            {
                Tribe myTribe1 = (Tribe)TR[SpNr - 1];
                int nr1 = (int)lst_Shop.SelectedIndices[0];
                if (lst_Shop.Items[nr1].ImageIndex >= ShipOffset)
                {
                    TC tc2 = (TC)myTribe1.TownCenter[TCNR];
                    if (tc2.Live > 0)
                    {
                        int nr2 = (int)lst_Shop.Items[nr1].Tag - ShipOffset;
                        PeonTyp PT1 = (PeonTyp)PT[nr2];
                        if (lst_Shop.Items[nr1].BackColor == Color.Black)
                        {
                            if (contextMenuStrip_Shop.Items[0].Selected)
                            {
                                Report("Redesign");
                                ProtoTyp = PT1;
                                PrepareDesign();
                                // Loads the chosen type as ProtoTyp before opening the designer.
                                DesignIt(true,false);
                            }
                            if (contextMenuStrip_Shop.Items[1].Selected)
                            {
                                Report("Delete");
                                // Sets Creator to Universe.Players - 1 and stores the type back
                                // into PT.
                                PT1.Creator = Universe.Players-1;
                                PT[nr2] = PT1;
                            }
                            if (contextMenuStrip_Shop.Items[2].Selected)
                            {
                                AddMsg("Five " + PT1.Name + " ordered on " + tc2.Name);
                                // Sends five identical build orders, each with 1-based numbers:
                                // SpNr 2, TCNR 0 and nr2 3 give "PeonCreate2;1;4" five times.
                                AddOrder("PeonCreate" + SpNr + ";" + (TCNR + 1) + ";" + (nr2 + 1));
                                AddOrder("PeonCreate" + SpNr + ";" + (TCNR + 1) + ";" + (nr2 + 1));
                                AddOrder("PeonCreate" + SpNr + ";" + (TCNR + 1) + ";" + (nr2 + 1));
                                AddOrder("PeonCreate" + SpNr + ";" + (TCNR + 1) + ";" + (nr2 + 1));
                                AddOrder("PeonCreate" + SpNr + ";" + (TCNR + 1) + ";" + (nr2 + 1));

                                lst_Shop.Items[nr1].Selected = false;
                                // The queue display is cleared only when the colony has no orders
                                // and no countdown. Otherwise the five new entries are added after
                                // the ones already shown.
                                if (tc2.OrderList.Count == 0 && tc2.CountDown == 0)
                                    lst_PlanetQueue.Items.Clear();
                                // Each placeholder uses the ship's image so the queue shows one
                                // icon per ordered ship.
                                lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[nr1].ImageIndex);
                                lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[nr1].ImageIndex);
                                lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[nr1].ImageIndex);
                                lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[nr1].ImageIndex);
                                lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[nr1].ImageIndex);
                            }
                        }
                        else
                        {
                            AddMsg("Some techs are missing to produce " + PT1.Name + " on " + tc2.Name);
                        }
                    }
                }
            }
        }

        private void xToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        // Takes care of item placement on the shop (spaceships)
        public void lst_Shop_DrawItem(System.Object sender, DrawListViewItemEventArgs e)
        {
            // Fills the cell black and draws a 48-pixel image from imageList48 at offset 16. The
            // text is split on spaces and drawn as up to four lines, 10 pixels apart. SubItems[1]
            // is drawn in orange 38 pixels down. Brush selection by BackColor matches
            // lst_Clients_DrawItem.
            if (e != null)
                if (e.Graphics != null)
                    if (e.Item.Text.Length > 0)
                    {
                        Pen myPen = Pens.Black;
                        Brush myBrush = Brushes.Black;
                        Rectangle area = e.Bounds;
                        e.Graphics.FillRectangle(myBrush, area);
                        myBrush = Brushes.Orange;
                        if (e.Item.BackColor == Color.DarkGray) myBrush = Brushes.Green;
                        if (e.Item.BackColor == Color.Orange) myBrush = Brushes.Yellow;
                        if (e.Item.BackColor == Color.Red) myBrush = Brushes.Red;
                        if (e.Item.Selected) myPen = Pens.DarkGray;
                        else myPen = Pens.Black;

                        
                        if (e.Item.ImageIndex < imageList48.Images.Count && e.Item.ImageIndex >= 0)
                            e.Graphics.DrawImage(imageList48.Images[e.Item.ImageIndex], e.Bounds.Left + 16, e.Bounds.Top);
                        
                        if (e.Item.Text.Length > 0)
                        {
                            string[] Lines = e.Item.Text.Split(' ');
                            int nLines = Lines.Length;
                            // Words beyond the fourth are dropped: "Heavy Laser Cruiser Mk II"
                            // draws only "Heavy", "Laser", "Cruiser" and "Mk".
                            if (nLines > 4) nLines = 4;
                            for (int i = 0; i < nLines; i++)
                            {
                                e.Graphics.DrawString(Lines[i], e.Item.Font, myBrush, (float)e.Bounds.Left, (float)e.Bounds.Top + (float)i * 10f);
                            }
                        }
                        if (e.Item.SubItems.Count > 1 && e.Item.SubItems[1].Text.Length > 0)
                        {
                            e.Graphics.DrawString(e.Item.SubItems[1].Text, e.Item.Font, Brushes.Orange, (float)e.Bounds.Left, e.Bounds.Top + 38);
                        }
                        area.Width -= 1;
                        area.Height -= 1;
                    }
        }

        /// <summary>
        /// Uses the same layout as the shop drawing, except that the sub-item text sits 42 pixels
        /// down and a one-pixel border is drawn, dark gray when selected.
        /// </summary>
        public void lst_Col2_DrawItem(System.Object sender, DrawListViewItemEventArgs e)
        {
            if (e != null)
                if (e.Graphics != null)
                    if (e.Item.Text.Length > 0)
                    {
                        Pen myPen = Pens.Black;
                        Brush myBrush = Brushes.Black;
                        Rectangle area = e.Bounds;
                        e.Graphics.FillRectangle(myBrush, area);
                        myBrush = Brushes.Orange;
                        if (e.Item.BackColor == Color.DarkGray) myBrush = Brushes.Green;
                        if (e.Item.BackColor == Color.Orange) myBrush = Brushes.Yellow;
                        if (e.Item.BackColor == Color.Red) myBrush = Brushes.Red;
                        if (e.Item.Selected) myPen = Pens.DarkGray;
                        else myPen = Pens.Black;
                        if (e.Item.ImageIndex < imageList48.Images.Count && e.Item.ImageIndex >= 0)
                            e.Graphics.DrawImage(imageList48.Images[e.Item.ImageIndex], e.Bounds.Left + 16, e.Bounds.Top);
                        if (e.Item.Text.Length > 0)
                        {
                            string[] Lines = e.Item.Text.Split(' ');
                            int nLines = Lines.Length;
                            if (nLines > 4) nLines = 4;
                            for (int i = 0; i < nLines; i++)
                            {
                                e.Graphics.DrawString(Lines[i], e.Item.Font, myBrush, (float)e.Bounds.Left, (float)e.Bounds.Top + (float)i * 10f);
                            }
                        }
                        if (e.Item.SubItems.Count > 1 && e.Item.SubItems[1].Text.Length > 0)
                        {
                            e.Graphics.DrawString(e.Item.SubItems[1].Text, e.Item.Font, Brushes.Orange, (float)e.Bounds.Left, e.Bounds.Top + 42);
                        }
                        area.Width -= 1;
                        area.Height -= 1;
                        e.Graphics.DrawRectangle(myPen, area);
                    }
        }

        /// <summary>
        /// Draws the first ';'-separated part of the text at the top and the planet image at offset
        /// (20, 12). The second part, when present, is drawn in orange 42 pixels down. The border
        /// uses the full bounds, not shrunk by a pixel.
        /// </summary>
        private void lst_TransferPlanets_DrawItem(System.Object sender, DrawListViewItemEventArgs e)
        {
            if (e != null)
                if (e.Graphics != null)
                    if (e.Item.Text.Length > 0)
                    {
                        Pen myPen = Pens.Black;
                        Brush myBrush = Brushes.Black;
                        Rectangle area = e.Bounds;
                        e.Graphics.FillRectangle(myBrush, e.Bounds);
                        myBrush = Brushes.Orange;
                        if (e.Item.BackColor == Color.DarkGray) myBrush = Brushes.Green;
                        if (e.Item.BackColor == Color.Orange) myBrush = Brushes.Yellow;
                        if (e.Item.BackColor == Color.Red) myBrush = Brushes.Red;
                        if (e.Item.Selected) myPen = Pens.DarkGray;
                        else myPen = Pens.Black;
                        string wholetext = e.Item.Text;
                        string[] yeah = wholetext.Split(';');
                        if (yeah.Length > 0)
                        {
                            e.Graphics.DrawString(yeah[0], e.Item.Font, myBrush, (float)e.Bounds.Left, (float)e.Bounds.Top);
                            if (e.Item.ImageIndex < img_Planets.Images.Count && e.Item.ImageIndex >= 0)
                            {
                                e.Graphics.DrawImage(img_Planets.Images[e.Item.ImageIndex], e.Bounds.Left + 20, e.Bounds.Top + 12);
                            }
                            if (yeah.Length > 1)
                            {
                                e.Graphics.DrawString(yeah[1], e.Item.Font, Brushes.Orange, (float)e.Bounds.Left, e.Bounds.Top + 42);
                            }
                            e.Graphics.DrawRectangle(myPen, area);
                        }
                    }
        }

        private void pan_Taxrate_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void lst_Clients_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void lst_Shop_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Calls ZoomOut and then reports the resulting zoomFactor in the message list.
        /// </summary>
        private void trackBar_Zoom_ValueChanged(object sender, EventArgs e)
        {
            ZoomOut();
            AddMsg("ZoomFactor:" + zoomFactor);
        }

        private void contextMenuStrip_Shop_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Builds the child windows once the form is first shown. D is a borderless Display placed
        /// 19 pixels inside C. With C at 1024 x 768, D becomes 891 x 685. Most panels are owned by
        /// D, so they stay above it and minimise with it. The manual is owned by this form, and
        /// settings and options get no owner.
        /// </summary>
        private void ClientGUI1_Shown(object sender, EventArgs e)
        {
            D = new Display();
            D.Owner = this;
            D.FormBorderStyle = FormBorderStyle.None;
            D.Width = C.Width - 114 - 19;
            D.Height = C.Height - 64 - 19;
            D.Top = C.Top + 19;
            D.Left = C.Left + 19;

            ChatText = "";

            r2 = new Map1();
            r2.Owner = D;
            // The map window's right edge is aligned with the left edge of pan_Armatur2.
            r2.Left = C.Left + pan_Armatur2.Left - r2.Width;
            r2.Top = 19;

            mod = new Modifications();
            mod.Owner = D;
            mod.Left = C.Left + 19;
            // Windows at the lower left are placed so that their bottom edge sits on the top of
            // pan_Armatur.
            mod.Top = C.Bottom - pan_Armatur.Height - mod.Height;


            r3 = new Research3();
            r3.Owner = D;
            r3.Left = C.Left + pan_Armatur2.Left - r3.Width;
            // Unlike the windows below, this one is positioned from this.Height rather than
            // C.Bottom.
            r3.Top = this.Height - pan_Armatur.Height - r3.Height;

            m = new Manual11();
            m.Owner = this;


            sur = new Surface1();
            sur.Owner = D;
            // The larger surface size is used when bDoubleDisplay is set or C is taller than 1000
            // pixels.
            if (bDoubleDisplay || C.Height > 1000)
            {
                sur.Width = 644;
                sur.Height = 364;
            }
            else
            {
                sur.Width = 324;
                sur.Height = 184;
            }
            sur.Left = C.Left + 19;
            sur.Top = C.Bottom - pan_Armatur.Height - sur.Height;

            col = new Colony1();
            col.Owner = D;
            col.Left = C.Left + 19;
            col.Top = C.Bottom - pan_Armatur.Height - col.Height;
            settings = new Settings();

            options = new Options1();

            lea = new Leaders1();
            lea.Owner = D;
            lea.Left = C.Left + 19;
            lea.Top = C.Bottom - pan_Armatur.Height - lea.Height;

            rac = new Races1();
            rac.Owner = D;
            rac.Left = C.Left + 19;
            rac.Top = C.Bottom - pan_Armatur.Height - rac.Height;

            ele = new Elections1();
            ele.Owner = D;
            ele.Left = C.Left + 19;
            ele.Top = C.Bottom - pan_Armatur.Height - ele.Height;

            shi = new Ship2();
            shi.Owner = D;
            // The ship window is placed directly to the right of the colony window.
            shi.Left = C.Left + 19 + col.Width;
            shi.Top = C.Bottom - pan_Armatur.Height - shi.Height;
        }

        /// <summary>
        /// One picture holds three buttons, chosen by the screen X of the cursor relative to
        /// C.Left. Below 80 is colonies, below 160 is planets, and anything further right is ships.
        /// colmode records which view col shows. Clicking the zone of the view already showing
        /// hides col and restores image 0. Otherwise the view is opened and images 1 to 3 mark the
        /// active zone.
        /// </summary>
        private void pic_ButtonsLeft_Click(object sender, EventArgs e)
        {
            PlayMOOSound();

            // Closes the leader and race windows and resets the right-hand picture, so the two
            // button groups are not active together.
            if (lea.Visible) lea.Hide();
            if (rac.Visible) rac.Hide();
            pic_ButtonsRight.BackgroundImage = img_Buttons.Images[4];
            Point p = Cursor.Position;
            // For example, with C.Left 0, a click at screen X 100 falls in the second zone and
            // toggles the planets view.
            if (p.X < C.Left + 80)
            {
                if (col.Visible && colmode == 0)
                {
                    col.Hide();
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[0];
                }
                else
                {
                    ShowColonies2();
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[1];
                }
            }
            else if (Cursor.Position.X < C.Left + 160)
            {
                if (col.Visible && colmode == 1)
                {
                    col.Hide();
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[0];
                }
                else
                {
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[2];
                    ShowPlanets();
                }
            }
            else
            {
                if (col.Visible && colmode == 2)
                {
                    col.Hide();
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[0];
                }
                else
                {
                    pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[3];
                    ShowShips(false);
                }
            }
        }

        /// <summary>
        /// The right-hand picture's zones start at C.Left + 304. Below C.Left + 384 toggles
        /// leaders, below C.Left + 464 toggles races, and anything further right opens the manual.
        /// Images 4 to 7 show which zone is active, with 4 meaning none.
        /// </summary>
        private void pic_ButtonsRight_Click(object sender, EventArgs e)
        {
            PlayMOOSound();
            // Hides the colony and surface windows and resets the left picture before any zone is
            // handled.
            if (col.Visible) col.Hide();
            if (sur.Visible) sur.Hide();
            pic_ButtonsLeft.BackgroundImage = img_Buttons.Images[0];

            Point p = Cursor.Position;
            if (p.X < C.Left + 304 + 80)
            {
                rac.Hide();
                if (lea.Visible)
                {
                    lea.Hide();
                    pic_ButtonsRight.BackgroundImage = img_Buttons.Images[4];
                }
                else
                {
                    pic_ButtonsRight.BackgroundImage = img_Buttons.Images[5];
                    ShowLeaders();
                }
            }
            else if (Cursor.Position.X < C.Left + 304 + 160)
            {
                lea.Hide();
                if (rac.Visible)
                {
                    rac.Hide();
                    pic_ButtonsRight.BackgroundImage = img_Buttons.Images[4];
                }
                else
                {
                    if (col.Visible)
                        rac.Left = C.Left + 19 + col.Width;
                    else
                        rac.Left = C.Left + 19;

                    if (sur.Visible) rac.Left += sur.Width;

                    rac.Show();
                    pic_ButtonsRight.BackgroundImage = img_Buttons.Images[6];
                    ShowRaces();
                }
            }
            else
            {
                rac.Hide();
                if (lea.Visible) lea.Hide();
                pic_ButtonsRight.BackgroundImage = img_Buttons.Images[7];
                ShowManual();
                iCenterRefresh = 1;
            }
        }

        /// <summary>
        /// Clears the manual list before filling it with each entry of introbla in order, so
        /// repeated calls do not add duplicate lines. It then shows the manual window.
        /// </summary>
        public void ShowManual()
        {
            m.lst_Manual.Items.Clear();
            for (int i = 0; i < introbla.Length; i++)
            {
                m.lst_Manual.Items.Add(introbla[i]);
            }
            m.Show();
        }
    }
}
