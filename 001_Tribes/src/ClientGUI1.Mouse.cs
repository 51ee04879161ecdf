/*
 * Handles mouse input for the game window and fills the lobby game list. OnMouseMove sets an
 * edge-scroll direction from the screen cursor position. For the tile under the mouse, it then
 * picks a cursor code from the player's selected ships and what is on that tile, and maps that
 * code to a cursor. A press records the anchor tile and a one-tile rectangle in x1..y2 and sets
 * ldown. Moves while the button is held with nothing selected stretch that rectangle and set
 * bRectSelect, and the release selects the living own peons inside it and clears both flags.
 * AddLobbyMessage parses a semicolon-separated game entry and inserts it at the top of the lobby
 * list, switching to the UI thread first when needed.
 */
using System;
using System.Windows.Forms;
using System.Media;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
        #region Cursor

        // Tile where the current drag started.
        private int iAnchorX, iAnchorY;

        /// <summary>
        /// eX and eY are used as client coordinates for the tile lookup, while the edge-scroll
        /// tests read the global Cursor.Position; bInside gates all tile and cursor work.
        /// </summary>
        public void OnMouseMove(int eX, int eY, bool bInside) 
        {

            // Reset on every move, and 9 means no special cursor, which ends in the direction or
            // hand cursor below. Codes used further down: 8 forbidden, 29 scan, 38 board, 39
            // target, 1017 land.
            this.iSpecialCursor=9; //default

            // Before phase 10, neither scrolling nor the cursor is updated.
            if (C.Phase < 10) return;

            int vx = GetVideoWidth();
            float vy = GetVideoHeight();

            // Each edge test clears iScrollDir only when it holds that test's own direction, so
            // leaving one edge never cancels another. When two edges match, the later test wins:
            // in the top-left corner 1 is set and then replaced by 2. Left and right accept up to
            // 100 pixels outside the window and need Y below the video height.
            if (Cursor.Position.X <= this.Left+10 && Cursor.Position.Y< vy && Cursor.Position.X >= this.Left-100)
            {
                iScrollDir = 1;
                C.Report("iSCROLL1");
            }
            else if (iScrollDir == 1) iScrollDir = 0;


            if (Cursor.Position.Y <= this.Top+10) iScrollDir = 2;
            else if (iScrollDir == 2) iScrollDir = 0;

            if (Cursor.Position.X >= this.Left+this.Width-10 && Cursor.Position.X <= this.Left + this.Width+100 && Cursor.Position.Y < vy)
            {
                iScrollDir = 3; C.Report("iSCROLL3");
            }
            else if (iScrollDir == 3) iScrollDir = 0;

            if (Cursor.Position.Y >= this.Height-10) iScrollDir = 4;
            else if (iScrollDir == 4)  iScrollDir = 0;

            if (bInside == true)
            {
                this.LastMouseX = eX;
                this.LastMouseY = eY;
                // Updates tx and ty to the tile under the mouse; every tile test below uses them.
                CalculatePosFromMouse(eX, eY, false);

                int nSelected = 0;


                // spNr ends as the index of the last selected living peon, or 0 when none is
                // selected, and it is passed to InRange in both cases.
                int spNr = -1;
                ClientGUI1.Tribe Tp = (ClientGUI1.Tribe)C.TR[C.SpNr - 1];
                spNr = 0;

                int ii;
                bool bCursorSet=false;

                if (C.SpNr > 0 && C.TR.Count > 0 && C.ST.Count > 0)
                {

                    int iEnemy;
                    for (ii = 0; ii < Tp.P.Count; ii++)
                    {
                        Peon P = (Peon)Tp.P[ii];
                        if (P.Live > 0)
                        {
                            // OldPeon is indexed in step with Tp.P, so the same ii gives peon ii's
                            // selection flag.
                            ClientGUI1.ShadowTile SP = (ClientGUI1.ShadowTile)((ClientGUI1.ShadowTribe)C.ST[C.SpNr - 1]).OldPeon[ii];
                            if (SP.bSelected == true)
                            {
                                nSelected++;
                                spNr = ii;
                            }
                        }
                    }

                    // While dragging with nothing selected after round 1, the rectangle is ordered
                    // so x1<=x2 and y1<=y2. Anchor (5,3) with mouse tile (2,7) gives x1=2, x2=5,
                    // y1=3, y2=7. With a selection the rectangle stays the one-tile box set on
                    // press, so the release does no box selection.
                    if (ldown && RoundOld>1 && nSelected==0)
                    {
                        if (tx < iAnchorX) { x1 = tx; x2 = iAnchorX; } else { x1 = iAnchorX; x2 = tx; }
                        if (ty < iAnchorY) { y1 = ty; y2 = iAnchorY; } else { y1 = iAnchorY; y2 = ty; }

                        // A drag that never leaves the anchor tile is not a rectangle selection.
                        if (x2 != x1 || y2 != y1)
                            bRectSelect = true;
                    }
                    else if (C.Inside(tx, ty) == true)
                    {
                        Underground = 59; //default 

                        if (nSelected > 0)
                        {
                            ClientGUI1.Peon Peon = (ClientGUI1.Peon)Tp.P[spNr];
                            ClientGUI1.PeonTyp PTyp1 = (ClientGUI1.PeonTyp)C.PT[Peon.Typ];
                            
                            // This 8 is provisional, and any target found below replaces it.
                            if (this.gameBoard[tx, ty].Middle != TileIndex.None)
                                iSpecialCursor = 8;

                            // Ship types above 4 look for other tribes' living peons, their living
                            // town centres, and things with Amount left and Typ under 6. The first
                            // hit fixes the code through bCursorSet.
                            if (Peon.Typ > 4)
                            {
                                int iTribe;
                                for (iTribe = 0; iTribe < C.TR.Count; iTribe++)
                                    if (iTribe != C.SpNr - 1)
                                    {
                                        ClientGUI1.Tribe EnemyTp = (ClientGUI1.Tribe)C.TR[iTribe];
                                        for (iEnemy = 0; iEnemy < EnemyTp.P.Count; iEnemy++)
                                            if (bCursorSet==false)
                                        	{
                                            	ClientGUI1.Peon EP = (ClientGUI1.Peon)EnemyTp.P[iEnemy];

                                                if (EP.Live > 0 && EP.X == tx && EP.Y == ty)
                                                {
                                                    // An enemy ship gives the board or scan cursor when
                                                    // that mode is on, otherwise target; town centres
                                                    // and things always give target.
                                                    if (C.BoardModus == 1)
                                                        this.iSpecialCursor = 38;
                                                    else if (C.ScanModus == 1)
                                                        this.iSpecialCursor = 29;
                                                    else this.iSpecialCursor = 39;

                                                    bCursorSet = true;
                                                }
                                            }
                                        for (iEnemy = 0; iEnemy < EnemyTp.TownCenter.Count; iEnemy++)
                                            if (bCursorSet == false)
                                            {
                                                ClientGUI1.TC TC = (ClientGUI1.TC)EnemyTp.TownCenter[iEnemy];
                                                if (TC.Live > 0 && TC.X == tx && TC.Y == ty)
                                                {
                                                    this.iSpecialCursor = 39;
                                                    bCursorSet = true;
                                                }
                                            }
                                    }

                                if (bCursorSet == false)
                                    for (ii = 0; ii < C.T.Count; ii++)
                                    {
                                        ClientGUI1.Thing T = (ClientGUI1.Thing)C.T[ii];
                                        if (T.Amount > 0)
                                        {
                                            if (T.X == tx && T.Y == ty && T.Typ < 6)
                                            {
                                                iSpecialCursor = 39;
                                                bCursorSet = true;
                                            }
                                        }
                                    }
                            }

                            // Type 2 checks living town centres of every tribe, its own included,
                            // and gives the board cursor.
                            if (Peon.Typ == 2)
                                foreach (ClientGUI1.Tribe EnemyTp in C.TR)
                                    foreach (ClientGUI1.TC TC in EnemyTp.TownCenter)
                                        if (bCursorSet==false)
                                        {
                                            if (TC.Live > 0 && TC.X == tx && TC.Y == ty)
                                            {
                                                this.iSpecialCursor = 38;
                                                bCursorSet = true;
                                            }
                                        }

                            // Types 0 and 4 get the land cursor only over an unpopulated planet
                            // with Climate under 10, type 1 over any unpopulated planet. These
                            // loops do not test bCursorSet first, so they replace earlier codes.
                            if (Peon.Typ == 0 || Peon.Typ == 4)
                                foreach (ClientGUI1.GalaxyStruct GS in C.Universe.Galaxy)
                                    foreach (ClientGUI1.StarStruct SS in GS.Star)
                                        foreach (ClientGUI1.PlanetStruct PS in SS.Planet)
                                        {
                                            if (PS.X == tx && PS.Y == ty)
                                                if (PS.Pop == 0)
                                                    if (PS.Climate < 10)
                                                    {
                                                        iSpecialCursor = 1017;
                                                        bCursorSet = true;
                                                    }
                                        }


                            if (Peon.Typ == 1)
                                foreach (ClientGUI1.GalaxyStruct GS in C.Universe.Galaxy)
                                    foreach (ClientGUI1.StarStruct SS in GS.Star)
                                        foreach (ClientGUI1.PlanetStruct PS in SS.Planet)
                                        {
                                            if (PS.X == tx && PS.Y == ty)
                                                if (PS.Pop == 0)
                                                {
                                                    iSpecialCursor = 1017;
                                                    bCursorSet = true;
                                                }
                                        }
                            // With no target found, a Bar tile gives forbidden, and board or scan
                            // mode then overrides that.
                            if (bCursorSet == false)
                            {
                                if (this.gameBoard[tx, ty].Middle == TileIndex.Bar)
                                    iSpecialCursor = 8;

                                if (C.BoardModus == 1)
                                    iSpecialCursor = 38;
                                else if (C.ScanModus == 1)
                                    iSpecialCursor = 29;
                            }
                        }
                        else
                            iSpecialCursor =9;
                    }
                    else
                    {
                        // A tile outside the map always gives the forbidden cursor.
                        this.iSpecialCursor = 8;
                        Underground = 59;
                    }
                    
                    // The range test of the chosen ship against the tile overrides every code
                    // above, target cursors included, and sets Underground to 49 instead of 59.
                    if (C.InRange(C.SpNr - 1, spNr, tx, ty) == false)
                    {
                        this.iSpecialCursor = 8;
    					Underground=49;
                    }
                }

                // Special codes map straight to a cursor and return, so only code 9 reaches the
                // direction logic.
                if (this.iSpecialCursor == 8)
                {
                    this.Cursor = C.CursorNo;
                    return;
                }
                switch (this.iSpecialCursor)
                {
                    case 29:
                        this.Cursor = C.CursorScan;
                        return;
                    case 38:
                        this.Cursor = C.CursorBoard;
                        return;
                    case 39:
                        this.Cursor = C.CursorTarget;
                        return;
                    case 1017:
                        this.Cursor = C.CursorLand;
                        return;
                }

                if (spNr >= 0 && nSelected > 0)
                {
                    Peon Peon = (Peon)Tp.P[spNr];
                    // The GetDir result is shifted by 5 and wrapped so it indexes the compass
                    // cursors, which run counter-clockwise from east. For example, GetDir 3 gives
                    // (3+5)%8 = 0, east.
                    int iDir = (C.GetDir(Peon.X,Peon.Y,tx,ty) + 5) % 8;

                    switch (iDir)
                    {
                        case 0:
                            this.Cursor = C.CursorE;
                            return;
                        case 1:
                            this.Cursor = C.CursorNE;
                            return;
                        case 2:
                            this.Cursor = C.CursorN;
                            return;
                        case 3:
                            this.Cursor = C.CursorNW;
                            return;
                        case 4:
                            this.Cursor = C.CursorW;
                            return;
                        case 5:
                            this.Cursor = C.CursorSW;
                            return;
                        case 6:
                            this.Cursor = C.CursorS;
                            return;
                        case 7:
                            this.Cursor = C.CursorSE;
                            return;
                        default:
                            this.Cursor = C.CursorHand;
                            return;
                    }

                }
                else
                {
                    // Nothing selected, or no player data yet: plain hand cursor.
                    this.Cursor = C.CursorHand;
                }
            }
        }

        #region Mouse



        /// <summary>
        /// bButtonClicked marks a click already taken by a button, and it is cleared here so the
        /// next click is handled. Presses before phase 4, or while ldown is still set, are ignored.
        /// </summary>
        public void OnMouseDown(int ex, int ey)
        {
            if (this.bButtonClicked == true || C.Phase < 4)
            {
                this.bButtonClicked = false;
                return;
            }

            if (ldown == true) return;

            // The anchor is computed through tx and ty, which are then restored, so the early
            // return below leaves the current tile unchanged.
            int oldtx = tx;
            int oldty = ty;
            CalculatePosFromMouse(ex, ey, false);
            iAnchorX = tx;
            iAnchorY = ty;
            
            ldown = true;
            x1=tx;
            x2 = tx;
            y1 = ty;
            y2 = ty;

            tx = oldtx;
            ty = oldty;

            // A pending rectangle is finished by OnMouseUp, not by a new click.
            if (bRectSelect) return;

            C.LastClickRound = RoundOld;

            CalculatePosFromMouse(ex, ey, false);

            if (Control.MouseButtons == MouseButtons.Left)
            {
                ldown = true;
                GetVideoHeight();

                // A left click selects the tile, or in build mode issues the build order; holding
                // Shift keeps build mode on for another placement. Other buttons go to
                // SelectTileRightMouseButton, and when that returns false, the position is
                // recalculated with the flag set.
                if (bBuildCursor == false){
                    SelectTile(tx, ty, false);
                }else
                {
                    if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)
                        bBuildCursor = false;
                    ExecutePeonBuildOrder();
                }

            }else
                if (SelectTileRightMouseButton(tx, ty, false)==false)
                    CalculatePosFromMouse(ex, ey, true);
        }
        /// <summary>
        /// Unlike OnMouseDown, this handler only reads bButtonClicked and does not clear it.
        /// </summary>
        public void OnMouseUp(int ex, int ey)
        {
            if (this.bButtonClicked == true || C.Phase < 4)
                return;

            if (ldown==false) return;

            //ending drag dnd
            if (x2 != x1 || y2 != y1)
            {
                // Only a drag covering more than one tile selects by rectangle, and the bounds are
                // inclusive, so x1..x2 = 2..5 covers four columns.
                int oldtx=tx;
                int oldty=ty;
                int peonTyp = 0;
                // The old selection is dropped first, so the box replaces it rather than adding to
                // it.
                ClearPeonSelection();
                ClientGUI1.Tribe Tp = (ClientGUI1.Tribe)C.TR[C.SpNr - 1];
                ClientGUI1.ShadowTribe STp = (ClientGUI1.ShadowTribe)C.ST[C.SpNr - 1];
                int nSelected = 0;
                bool bPeonBored = false;
                for (int ii = 0; ii < Tp.P.Count; ii++)
                {
                    ClientGUI1.Peon P = (ClientGUI1.Peon)Tp.P[ii];
                    ClientGUI1.ShadowTile SP = (ClientGUI1.ShadowTile)((ClientGUI1.ShadowTribe)C.ST[C.SpNr - 1]).OldPeon[ii];
                    // Only living peons count; oldtx, oldty and peonTyp end as those of the last
                    // peon found.
                    if (P.X >= x1 && P.X <= x2 && P.Y >= y1 && P.Y<= y2 && P.Live>0)
                    {
                        nSelected++;
                        SP.bSelected = true;
                        // Stores the changed entry back into OldPeon, and the shadow tribe is
                        // stored back into C.ST after the loop.
                        STp.OldPeon[ii]=SP;
                        C.ShowSelectedPeon(C.SpNr-1, ii);
                        oldtx = P.X;
                        oldty = P.Y;
                        peonTyp = P.Typ;
                        if (P.BoredCtr > 4) bPeonBored = true;
                    }
                }
                C.ST[C.SpNr - 1] = STp;
                // If none were inside, the selection stays cleared and the tool bar and sound are
                // left as they were.
                if (nSelected > 0)
                {
                    ShowNoToolBar();
                    // For several ships, the labels show the count and the tribe name. The tool
                    // bar and sound follow the last ship's type, and the sound is -2 when any
                    // selected ship has BoredCtr above 4.
                    if (nSelected > 1)
                    {
                        this.TileInfoLabel1 = nSelected + " Ships";
                        this.TileInfoLabel2 = Tp.Name;
                        ShowPeonToolBar(peonTyp, false, Tp.Age);
                        if (bPeonBored == true) this.PlaySelectSound(-2); else this.PlaySelectSound(peonTyp);
                    }
                    else //nSelected == 1
                    {
                        // A single ship moves tx and ty onto it, so SelectTile shows it as if it
                        // had been clicked.
                        tx = oldtx;
                        ty = oldty;

                        SelectTile(oldtx, oldty, false);
                        ShowPeonToolBar(peonTyp, false, Tp.Age);
                        if (bPeonBored == true) this.PlaySelectSound(-2); else this.PlaySelectSound(peonTyp);
                    }
                }
            }

            // Both flags are reset on every release that gets past the guards, even when no
            // rectangle was drawn.
            this.bRectSelect = false;
            this.ldown = false;
        }

        /// <summary>
        /// Same anchor setup as OnMouseDown, but without the phase, ldown and bRectSelect guards,
        /// and it selects nothing.
        /// </summary>
        public void Window_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.bButtonClicked == true)
            {
                this.bButtonClicked = false;
                return;
            }

            C.LastClickRound = RoundOld;

            int oldtx = tx;
            int oldty = ty;
            CalculatePosFromMouse(e.X, e.Y, false);
            iAnchorX = tx;
            iAnchorY = ty;
            
            ldown = true;
            x1=tx;
            x2 = tx;
            y1 = ty;
            y2 = ty;
            
            tx = oldtx;
            ty = oldty;
        }
        #endregion

        #endregion

        #region Lobby
        /// <summary>
        /// May be called from any thread.
        /// </summary>
        public void AddLobbyMessage(string text)
        {
        	// Any exception from parsing or from updating the list is swallowed by the empty
        	// catch, so it never reaches the caller.
        	try{
	            if (lobby!=null)
    	        {
        	        // InvokeRequired required compares the thread ID of the
            	    // calling thread to the thread ID of the creating thread.
                	// If these threads are different, it returns true.
                	if (this.lobby.lst_Games.InvokeRequired == true)
                	{
                    	// Re-enters this method on the UI thread through Invoke, which blocks
                    	// until it has run.
                    	SetTextCallback4 d = new SetTextCallback4(AddLobbyMessage);
                    	this.Invoke(d, new object[] { text });
                	}
                	else
                	{
                    	// Field 1 becomes the item text, fields 2, 3 and 4 the later columns, and
                    	// field 0 the Tag. For "a;b;c;d;e" the row is b, "e Player", c, d, e, with
                    	// Tag a.
                    	string[] game2 = text.Split(';');
                    	if (game2.Length >= 3)
                    	{
                        	ListViewItem lst = lobby.lst_Games.Items.Insert(0, game2[1], 0);
                        	// When TEST is above 0, the second column shows field 0 instead of the
                        	// player count.
                        	if (TEST > 0)
                        	    lst.SubItems.Add(game2[0]);
                        	else
                        	    lst.SubItems.Add(game2[4] + " Player");
                        	lst.SubItems.Add(game2[2]);
                        	lst.SubItems.Add(game2[3]);
                        	lst.SubItems.Add(game2[4]);
                        	lst.Tag = game2[0];

                    	}
                	}
	            }
	        } catch{}
        }

        #endregion
		
	}
}
