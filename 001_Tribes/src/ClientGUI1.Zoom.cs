/*
 * Draws the game's on-screen text overlay and lets the player zoom the tile view in and out while
 * keeping the same tile in the middle. RenderText draws, in order, the status banners, the star
 * system near the target tile, the game-state line, recent messages, twelve tile-info labels in
 * three columns and floating bonus scores. Every text call takes ti and returns the value passed
 * to the next call, and the last value is returned. ZoomIn and ZoomOut work out the centre tile
 * from C.Pos at the old zoomFactor, change zoomFactor, move C.Pos so that tile stays centred, and
 * then refresh the hover position from the last mouse coordinates.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// xoc and yoc are subtracted from every drawing position, and DW and DH are the video
        /// width and height. While help is showing nothing is drawn and ti comes back unchanged.
        /// </summary>
        private int RenderText(int xoc, int yoc, int DW, int DH, int ti)
        {
            //Clientside Text Rendern
            int x;
            int y;
            x=-xoc;
            y=-yoc + DH - 48;
            if (!this.isHelpShowing) 
            {
                string Ausgabetext;
                x=-xoc;
                y=-yoc;
                if (C.SpaceFlux>0)
                    ti=VideoTextOut("--- Hyperspace Flux ---",ti,x,y);
                if (C.HyperSpaceBeastAttackCtr>0)
                {
                    // x adds up across the banners, so if the beast banner is not shown the peace
                    // banner takes the first third of the width instead of the second.
                    x+=DW/3;
                    ti=VideoTextOut("- The Hyperspace Beast lurks -",ti,x,y);
                }
                if (C.iWorldPeace>0)
                {
                    x+=DW/3;
                    ti=VideoTextOut("- Universal Peace -",ti,x,y);
                }
                int gal_nr;
                int star_nr;
                //ZielTile
                if (C.SpNr>0 && C.SpNr<=C.TR.Count && C.Round>1)
                {
                    // SpNr is 1-based, so the guard above keeps SpNr-1 inside C.TR. While Status
                    // is below 10, only C.CreationsState is drawn.
                    Tribe T=(Tribe)C.TR[C.SpNr-1];
                    if (T.Status>=10) 
                    {
                        bool found=false;
                        Ausgabetext = " ";
        
                        // The first star, in galaxy order, within 5 units of (tx,ty) on both axes
                        // names the target system, provided that tile is not fogged. The found
                        // flag skips every later star, but the loops still run to the end.
                        for (gal_nr=0;gal_nr<this.Universe.Galaxy.Count;gal_nr++)
                        {
                            if (!found)
                            {
                                GalaxyStruct Gal=(GalaxyStruct)C.Universe.Galaxy[gal_nr];
                                for (star_nr=0;star_nr<Gal.Star.Count;star_nr++)
                                {
                                    if (!found)
                                    {
                                        StarStruct Sta=(StarStruct)Gal.Star[star_nr];
                                        if (Math.Abs(Sta.X-tx)<6 &&
                                            Math.Abs(Sta.Y-ty)<6 && !this.C.IsFog(tx,ty))
                                        {
                                            found=true;
                                            Ausgabetext = Sta.Name + " System";
                                        }
                                    }
                                }
                            }
                        }

                        //Game Over
                        if (!found && T.bGameOver)
                            ti=VideoTextOut("Game Over. You got a score of " +C.FinalFame,ti,x,y+DH-50);
                        //Winner;		
                        if (T.bWinner)
                            Ausgabetext = Ausgabetext + " You are now the new Imperator of the galaxy !";
                        else if (C.Round==2)
                        {
                            // From here only one branch sets the text: a winner has the emperor
                            // line added to the system name; in round 2 the waiting text replaces
                            // it; otherwise the offline text takes over.
                            string st="";
                            Ausgabetext = "Waiting for other Tribes " + st;
                            // Rectangle selection is turned off while waiting for the other
                            // tribes.
                            this.bRectSelect=false;
                        }
                        else if (C.bOffline)
                            Ausgabetext="Disconnected from Server !";
                        else if (C.Round>1)
                        {
                            // Only rounds above 2 reach this branch. Rounds 3 and 4 name the star
                            // of the player's first town center. From round 5 on, "Paused"
                            // replaces the text only when paused; otherwise the system name found
                            // above stays.
                            Tribe TM=(Tribe)C.TR[C.SpNr-1];
                            TC tc1=(TC)TM.TownCenter[0];
                            GalaxyStruct Gal=(GalaxyStruct)C.Universe.Galaxy[tc1.g];
                            StarStruct Sta=(StarStruct)Gal.Star[tc1.s];
                            if (C.Round<5) 
                                Ausgabetext = "Entering the " + Sta.Name + " star system..";
                            else if (C.bPause)
                                Ausgabetext = "Paused";
                        }
                        // This check runs last, so while RoundOld is behind C.MaxRound the loading
                        // text overrides every state set above, including the winner line.
                        if (RoundOld<C.MaxRound)
                            Ausgabetext = "Loading " + RoundOld;
                        x=-xoc;
                        y=-yoc + DH - 120;
                        ti=VideoTextOut(Ausgabetext,ti,x,y);
                        //------------------Messages----------------------
                        for (int i=0;i<MSGMAX;i++)
                        {
                            MsgTyp msgt=(MsgTyp)C.Msg[i];
                            // Only messages with a non-negative round in the last 20 rounds are
                            // drawn; with RoundOld 50, rounds 30 and above show.
                            if (msgt.Round>=0 && msgt.Round>=RoundOld-20)
                            {
                                x=-xoc;
                                // Slot i goes in row i+1, so slot 0 at zoomFactorFont 1 sits 24
                                // pixels below the top and never covers the banner row.
                                y=-yoc + (int)(i*24*this.zoomFactorFont+24*this.zoomFactorFont);
                                ti=VideoTextOut(msgt.Text,ti,x,y);
                            }
                        }
                    }
                    else
                        ti=VideoTextOut(C.CreationsState,ti,x,y);
                }
                else
                {
                    // Before a valid tribe exists, or up to round 1, the version string is drawn
                    // and the background image cleared. The 50 ms sleep runs on every such render
                    // call.
                    ti=VideoTextOut(C.TribesVersion,ti,x,y);
                    //Logo
                    D.BackgroundImage=null; 
                    Thread.Sleep(50);
                }
                //Tile Info
                y=-yoc + DH-96;
                x=-xoc;
                // When any of the sur, col or shi panels is visible, only labels 1 to 4 are drawn.
                // They move right past the visible sur and col widths and up by the shi height,
                // and labels 5 to 8 are left out.
                if (this.sur.Visible || this.col.Visible || this.shi.Visible)
                {
                    if (this.sur.Visible) 
                        x=x+this.sur.Width;
                    if (this.col.Visible) 
                        x=x+this.col.Width;
                    if (shi.Visible) 
                        y=y-this.shi.Height;
                    //Erste 4 Zeilen
                    ti=VideoTextOut(this.TileInfoLabel1,ti,x,y);
                    y=-yoc + DH-72;
                    if (this.shi.Visible) 
                        y=y-this.shi.Height;
                    ti=VideoTextOut(this.TileInfoLabel2,ti,x,y);
                    y=-yoc + DH-48;
                    if (this.shi.Visible) 
                        y=y-this.shi.Height;
                    ti=VideoTextOut(this.TileInfoLabel3,ti,x,y);
                    y=-yoc + DH-24;
                    if (this.shi.Visible) 
                        y=y-this.shi.Height;
                    ti=VideoTextOut(this.TileInfoLabel4,ti,x,y);
                }
                else
                {
                    //Erste 4 Zeilen
                    ti=VideoTextOut(this.TileInfoLabel1,ti,x,y);
                    y=-yoc + DH-72;
                    ti=VideoTextOut(this.TileInfoLabel2,ti,x,y);
                    y=-yoc + DH-48;
                    ti=VideoTextOut(this.TileInfoLabel3,ti,x,y);
                    y=-yoc + DH-24;
                    ti=VideoTextOut(this.TileInfoLabel4,ti,x,y);
                    //zweite 4 Zeilen
                    x=-xoc+DW/3;
                    y=-yoc + DH-96;
                    ti=VideoTextOut(this.TileInfoLabel5,ti,x,y);
                    y=-yoc + DH-72;
                    ti=VideoTextOut(this.TileInfoLabel6,ti,x,y);
                    y=-yoc + DH-48;
                    ti=VideoTextOut(this.TileInfoLabel7,ti,x,y);
                    y=-yoc + DH-24;
                    ti=VideoTextOut(this.TileInfoLabel8,ti,x,y);
                }
                //driette 4 Zeilen
                x=-xoc+DW/3*2;
                // Labels 9 to 12 always fill the column at two thirds of the width, at the same
                // four rows 96, 72, 48 and 24 pixels above the bottom, whatever panels are
                // visible.
                y=-yoc + DH-96;
                ti=VideoTextOut(this.TileInfoLabel9,ti,x,y);
                y=-yoc + DH-72;
                ti=VideoTextOut(this.TileInfoLabel10,ti,x,y);
                y=-yoc + DH-48;
                ti=VideoTextOut(this.TileInfoLabel11,ti,x,y);
                y=-yoc + DH-24;
                ti=VideoTextOut(this.TileInfoLabel12,ti,x,y);

                //Bonus Scores
                int ver1=(int)(8*zoomFactor);
                // ver1 is above 3 only from zoomFactor 0.5 upward: 8*0.5 gives 4, but 8*0.4
                // truncates to 3. Below that, bonuses are neither drawn nor removed.
                if (C.B.Count>0 && ver1>3)
                {
                    try
                    {
                        for (int i=0;i<C.B.Count;i++)
                        {
                            if (C.B[i] != null)
                            {
                                Bonus bo=(Bonus)C.B[i];
                                if(!this.C.IsFog(bo.x,bo.y))
                                {
                                    CalculateVideoPosFromPos(bo.x,bo.y);
                                    if(this.vx>=0 && this.vx<DW && this.vy>=0 && this.vy<DH)
                                    {
                                        int xo=0;
                                        int yo=0;
                                        // Type 100 is drawn fixed at vx+xx*4. Type 99 moves 12
                                        // pixels sideways per round its Round is ahead of
                                        // RoundOld, less C.Smooth. Other types move vertically by
                                        // the same amount times the score's length.
                                        if (bo.Typ==100)
                                        {
                                            xo=this.vx+bo.xx*4;
                                            yo=this.vy;
                                            ti=VideoTextOut(bo.Score,ti,xo,yo);
                                        }
                                        else if(bo.Typ==99)
                                        {
                                            xo=this.vx+bo.xx*4+(bo.Round-RoundOld)*12-C.Smooth;
                                            yo=this.vy;
                                            ti=VideoScoreOut2(bo.Score,ti,xo,yo);
                                        }
                                        else
                                        {
                                            xo=this.vx+bo.xx*4;
                                            yo=this.vy+((bo.Round-RoundOld)*12-C.Smooth)*bo.Score.Length;
                                            ti=VideoScoreOut(bo.Score,ti,xo,yo);
                                        }
                                    }
                                }
                            }
                        }
                        //delete old Bonuses
                        for (int i=C.B.Count-1;i>=0;i--)
                        {
                            // Walking backwards keeps RemoveAt from skipping the entry after each
                            // one removed. A bonus from round 10 is dropped once C.Round reaches
                            // 16.
                            Bonus bo=(Bonus)C.B[i];
                            if (bo.Round+5<C.Round)
                                C.B.RemoveAt(i);
                        }

                    }
                    catch (System.Exception)
                    {
                        // Any failure while drawing or pruning bonuses is swallowed, so the rest
                        // of the overlay is kept. It is reported only when C.DETAIL is above 1.
                        if (C.DETAIL>1) 
                            C.Report("Bubble Exception");
                    } 

                }
            }				
            return ti;
        }
        /// <summary>
        /// end is twice the number of 48*zoomFactor tiles that fit in the larger screen dimension,
        /// and the centre tile is Pos+1+end*3/4. For example, at DW 960, DH 480 and zoom 1, end is
        /// 40, so the centre is X+31. At zoom 1.1, 960/52.8 truncates to 18, so lend is 36 and
        /// Pos.X becomes X+31-1-27 = X+3.
        /// </summary>
        public void ZoomIn()
        {
            if (this.tilesEnabled) 
            {
	
                //aktuelle Fenstergrösse lesen
                float DW=GetVideoWidth(); 
                float DH=GetVideoHeight();

                //Panelgrösse berechnen
                float a1=48f*this.zoomFactor;
                float a2=48f*this.zoomFactor;
                int a3=(int)(DW/a1)*2;
                int a4=(int)(DH/a2)*2;
                int end=a3;
                if (a4>end)
                    end=a4;
                System.Drawing.Point P=this.C.Pos;
                int X=P.X;
                int Y=P.Y;
                //Centerposition in Tiles aktuell ermitteln
                int y = 1+(end*3)/4 + Y;
                int x = 1+(end*3)/4 + X;
		

                // ZoomIndex goes down one step per zoom-in and stops at 0.
                if (this.ZoomIndex>0) 
                {
                    this.ZoomIndex=ZoomIndex-1;
                }

                // Repeated float additions of 0.1 are capped at 4, so zooming in beyond that
                // leaves the factor unchanged.
                this.zoomFactor = zoomFactor+0.1f;
                if (this.zoomFactor>4) 
                {
                    this.zoomFactor=4;
                }
		
                //PanelPanelgrösse neu berechnen
                a1=48f*this.zoomFactor;
                a2=48f*this.zoomFactor;
                a3=(int)(DW/a1)*2;
                a4=(int)(DH/a2)*2;
                int lend=a3;
                if (a4>lend)
                    lend=a4;

                System.Drawing.Point p1=this.C.Pos;
                p1.X=x-1-(lend*3)/4;
                p1.Y=y-1-(lend*3)/4;
                this.C.Pos=p1;
		
                // The tile under the cursor is worked out again, because the same mouse pixel now
                // lies over a different tile.
                CalculatePosFromMouse(LastMouseX,LastMouseY,false);
			
            }
        }

        /// <summary>
        /// Unlike ZoomIn, this sets the factor straight from the trackbar position instead of
        /// stepping it, and it leaves ZoomIndex alone.
        /// </summary>
        public void ZoomOut()
        {
            if (this.tilesEnabled) 
            {
	
                //aktuelle Fenstergrösse lesen
                float DW=GetVideoWidth(); 
                float DH=GetVideoHeight();

                //Panelgrösse berechnen
                float a1=48f*this.zoomFactor;
                float a2=48f*this.zoomFactor;
                int a3=(int)(DW/a1)*2;
                int a4=(int)(DH/a2)*2;
                int end=a3;
                if (a4>end)
                    end=a4;
                System.Drawing.Point P=this.C.Pos;
                int X=P.X;
                int Y=P.Y;
                //Centerposition in Tiles aktuell ermitteln
                int y = 1+(end*3)/4 + Y;
                int x = 1+(end*3)/4 + X;

                //ZOOMFACTOR neu berechnen
                this.zoomFactor=2.0f - this.trackBar_Zoom.Value * 0.1f;
                // A trackbar value of 5 gives zoomFactor 1.5, and the label shows "1:1.5".
                this.lbl_Space.Text="1:"+zoomFactor;
		
                //PanelPanelgrösse neu berechnen
                a1=48f*this.zoomFactor;
                a2=48f*this.zoomFactor;
                a3=(int)(DW/a1)*2;
                a4=(int)(DH/a2)*2;
                int lend=a3;
                if (a4>lend)
                    lend=a4;

                System.Drawing.Point p1=this.C.Pos;
                // The same recentering as in ZoomIn keeps the centre tile computed before the
                // change in the middle of the view at the new factor.
                p1.X=x-1-(lend*3)/4;
                p1.Y=y-1-(lend*3)/4;
                this.C.Pos=p1;
		
                CalculatePosFromMouse(LastMouseX,LastMouseY,false);
			
            }
        }
		
    }
}
