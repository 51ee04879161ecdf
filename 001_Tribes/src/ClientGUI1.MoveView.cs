/*
 * Turns a right-click on the map into text orders for the local player's selected units or town
 * centers, pans and recenters the view, converts between screen pixels and tiles on the
 * diamond-shaped grid, and polls the cursor each time it is called to route it to a visible panel
 * or to the board. The fields tx and ty link these steps: CalculatePosFromMouse writes them and
 * the double-click handler passes them on to tile selection, while SelectTileRightMouseButton
 * checks that they lie on the board. The view position C.Pos is shared state that the move methods
 * shift, the click conversion can rewrite, and the tile-to-pixel conversion reads through Pos.
 * Orders go out through AddOrder as semicolon-separated strings with 1-based unit indices, and
 * MouseCursorTyp records which cursor the last command left behind.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Issues orders for a right-click on tile (x, y) and returns true if at least one
        /// selected, live unit or town center of the local player (C.SpNr, 1-based) took part.
        /// Units are tried first; town centers are tried only when no live selected unit was found.
        /// bDblClk is not read in this body.
        /// </summary>
        private bool SelectTileRightMouseButton(int x, int y, bool bDblClk)
        {
            // bF records that some selected, live unit or town center was found, even if no order
            // came of it; it becomes the return value.
            bool bF = false;

            // The board bounds are checked on the fields tx and ty, but targets below are matched
            // against the x and y parameters. When tx or ty is off the board, nothing happens and
            // false is returned.
            if (tx >= 0 && tx < gameBoard.GetLength(0) && (ty >= 0 && ty < gameBoard.GetLength(1)))
            {
                Tribe t = (Tribe)C.TR[C.SpNr - 1];
                ShadowTribe st = (ShadowTribe)C.ST[C.SpNr - 1];

                // bpla is passed to PlaySelectSound2 at the end and is set only when the click hit
                // a specific target (an enemy, a transport, a planet, a town center or a thing),
                // not for a plain move.
                bool bpla = false;

                int anz = 0;
                // First pass: counts the selected units so that the move formation grid can be
                // sized. OldPeon is indexed in step with t.P, so both lists must have the same
                // order and length.
                for (int i = 0; i < t.P.Count; i++)
                {
                    Peon p = (Peon)t.P[i];
                    ShadowTile s = (ShadowTile)((ShadowTribe)C.ST[C.SpNr - 1]).OldPeon[i];
                    if (s.bSelected)
                    {
                        anz++;
                    }
                }

                int z = 0;

                // r is the width of a square formation grid, floor(sqrt(anz - 1)) + 1: 1 unit
                // gives r = 1, 4 units give r = 2 (a 2x2 grid), and 5 units give r = 3. When
                // nothing is selected, r is never used because no unit reaches the move step.
                double d = (double)(anz - 1);
                int r = (int)Math.Sqrt(d) + 1;

                // Second pass: for each selected, live unit, one kind of order is tried after
                // another, and bD2 stops the later kinds once one has been issued.
                for (int i = 0; i < t.P.Count; i++)
                {
                    Peon p = (Peon)t.P[i];
                    ShadowTile s = (ShadowTile)((ShadowTribe)C.ST[C.SpNr - 1]).OldPeon[i];
                    PeonTyp pt = (PeonTyp)C.PT[p.Typ];

                    if (s.bSelected)
                    {
                        if (p.Live > 0)
                        {
                            bF = true;
                            bool bD2 = false;
                            // Only units whose Typ is above 4 and whose class is below 6 can
                            // attack other players or board a transport. The other units skip
                            // straight to the work, thing and move steps.
                            if (p.Typ > 4 && pt.Class < 6)
                            {
                                for (int j = 0; j < C.Universe.Players; j++)
                                {
                                    // The attack branch runs for every other player until a target
                                    // is found. The else branch runs for the local player's own
                                    // index, and also for later players once bD2 is set, where its
                                    // inner loop does nothing.
                                    if (j != C.SpNr - 1 && bD2 != true)
                                    {
                                        Tribe t2 = (Tribe)C.TR[j];
                                        for (int k = 0; k < t2.P.Count; k++)
                                        {
                                            if (bD2 != true)
                                            {
                                                Peon p2 = (Peon)t2.P[k];
                                                if (p2.Live > 0)
                                                {
                                                    if (p2.X == x && y == p2.Y)
                                                    {
                                                        bD2 = true;
                                                        bpla = true;
                                                        // An attack on a unit carries kind 0, or kind 5 when
                                                        // C.BoardModus is not 0, and each choice plays a
                                                        // different sound. The format is
                                                        // PeonAttack{player};{unit};{target player};{target
                                                        // index};{kind}, with every index 1-based.
                                                        if (C.BoardModus == 0)
                                                        {
                                                            AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1) + ";0");
                                                            PlayLobbySound(C.Alarmsound);
                                                        }
                                                        else
                                                        {
                                                            AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1) + ";5");
                                                            PlayLobbySound(C.TrekDoorsound);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        for (int k = 0; k < t2.TownCenter.Count; k++)
                                        {
                                            if (bD2 != true)
                                            {
                                                TC tc = (TC)t2.TownCenter[k];
                                                if (tc.Live > 0)
                                                {
                                                    if (tc.X == x && y == tc.Y)
                                                    {
                                                        bD2 = true;
                                                        bpla = true;
                                                        // Kind 1 marks the target as a town center, so the
                                                        // same PeonAttack format can name either a unit or a
                                                        // town center at the clicked tile.
                                                        AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1) + ";1");
                                                        PlayLobbySound(C.Alarmsound);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A unit that is not marine can board a live transport of
                                        // its own tribe standing on the clicked tile. Here j is
                                        // the local player's index, so j + 1 equals C.SpNr.
                                        if (pt.bMarine == false)
                                        {
                                            for (int k = 0; k < t.P.Count; k++)
                                            {
                                                if (bD2 != true)
                                                {
                                                    Peon p2 = (Peon)t.P[k];
                                                    PeonTyp pt2 = (PeonTyp)C.PT[p2.Typ];
                                                    if (p2.Live > 0)
                                                    {
                                                        if (pt2.bTransport == true)
                                                        {
                                                            if (p2.X == x && y == p2.Y)
                                                            {
                                                                bD2 = true;
                                                                bpla = true;
                                                                AddOrder("PeonTransport" + (j + 1) + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Work orders are tried only for units that got no attack or transport
                            // order. Each block below checks its own condition, so a unit can get
                            // one order from each block that matches.
                            if (bD2 != true)
                            {
                                UniverseStruct universe1 = C.Universe;
                                // Types 0, 1 and 4 can work a planet when the clicked tile lies
                                // within one tile of the planet's center. The strict test with
                                // plus and minus 2 allows a 3x3 block: for a planet at (10, 10),
                                // tx can be 9, 10 or 11.
                                if (p.Typ == 0 || p.Typ == 1 || p.Typ == 4)
                                {
                                    for (int j = 0; j < universe1.Galaxy.Count; j++)
                                    {
                                        GalaxyStruct galaxyStruct1 = (GalaxyStruct)universe1.Galaxy[j];
                                        for (int k = 0; k < galaxyStruct1.Star.Count; k++)
                                        {
                                            StarStruct starStruct1 = (StarStruct)galaxyStruct1.Star[k];
                                            for (int m = 0; m < starStruct1.Planet.Count; m++)
                                            {
                                                PlanetStruct pla = (PlanetStruct)starStruct1.Planet[m];
                                                if (tx > pla.X - 2 && tx < pla.X + 2 && ty > pla.Y - 2 && ty < pla.Y + 2)
                                                {
                                                    // The middle layer of the tile must be empty or hold
                                                    // the value 480 + the tribe's BannerColor.
                                                    if (gameBoard[tx, ty].Middle == TileIndex.None ||
                                                        (int)gameBoard[tx, ty].Middle == 480 + t.BannerColor)
                                                    {
                                                        // Type 1 can work a planet of any climate, while the
                                                        // other types need Climate 9 or lower. The order
                                                        // carries kind 2 and the 0-based galaxy, star and
                                                        // planet indices j, k and m. The loops go on after a
                                                        // match.
                                                        if (p.Typ == 1 || pla.Climate <= 9)
                                                        {
                                                            AddOrder("PeonWork" + C.SpNr + ";" + (i + 1) + ";" + x + ";" + y + ";2;" + j + ";" + k + ";" + m);
                                                            bD2 = true;
                                                            MouseCursorTyp = 0;
                                                            bpla = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // Type 2 gets a kind 8 work order at any live town center, its own
                                // included, within one tile of the click. The order names the
                                // center by its g, s and p fields, not by its list index.
                                if (p.Typ == 2)
                                {
                                    for (int j = 0; j < universe1.Players; j++)
                                    {
                                        Tribe t3 = (Tribe)C.TR[j];
                                        for (int k = 0; k < t3.TownCenter.Count; k++)
                                        {
                                            TC tc = (TC)t3.TownCenter[k];

                                            if (tc.Live > 0 && x > tc.X - 2 && x < tc.X + 2 && y > tc.Y - 2 && y < tc.Y + 2)
                                            {
                                                AddOrder("PeonWork" + C.SpNr + ";" + (i + 1) + ";" + x + ";" + y + ";8;" + tc.g + ";" + tc.s + ";" + tc.p);
                                                bD2 = true;
                                                MouseCursorTyp = 0;
                                                bpla = true;
                                                PlayLobbySound(C.Apertsound);
                                            }
                                        }
                                    }
                                }
                                // Class 6 units with exactly one engine get a kind 9 work order,
                                // in the same format, but only at town centers of other players.
                                if (pt.Class == 6 && pt.Engines == 1)
                                {
                                    for (int j = 0; j < universe1.Players; j++)
                                    {
                                        if (j != C.SpNr - 1)
                                        {
                                            Tribe t4 = (Tribe)C.TR[j];
                                            for (int k = 0; k < t4.TownCenter.Count; k++)
                                            {
                                                TC tc = (TC)t4.TownCenter[k];

                                                if (tc.Live > 0 && x > tc.X - 2 && x < tc.X + 2 && y > tc.Y - 2 && y < tc.Y + 2)
                                                {
                                                    AddOrder("PeonWork" + C.SpNr + ";" + (i + 1) + ";" + x + ";" + y + ";9;" + tc.g + ";" + tc.s + ";" + tc.p);
                                                    bD2 = true;
                                                    MouseCursorTyp = 0;
                                                    bpla = true;
                                                    PlayLobbySound(C.Apertsound);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            if (bD2 != true)
                            {
                                // Things are matched by exact tile, and only those with Amount > 0
                                // and Typ < 6 count. Kind 4 uses a fixed 1 in the target-player
                                // slot and the 1-based index of the thing in C.T.
                                for (int k = 0; k < C.T.Count; k++)
                                {
                                    Thing thing = (Thing)C.T[k];
                                    if (x == thing.X && y == thing.Y)
                                    {
                                        if (thing.Amount > 0 && thing.Typ < 6)
                                        {
                                            bD2 = true;
                                            bpla = true;
                                            AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";1;" + (k + 1) + ";4");
                                            PlayLobbySound(C.Alarmsound);
                                        }
                                    }
                                }
                            }

                            if (bD2 != true)
                            {
                                // Formation offset from slot z: the column is z % r and the row is
                                // z / r, with iFormation + 1 tiles between slots. For example,
                                // with r = 3 and iFormation = 1, slot z = 4 gives ox = 2 and oy =
                                // 2.
                                int ox = (z % r) * (iFormation + 1);
                                int oy = (z / r) * (iFormation + 1);

                                // Units that are out of range or have no engines get no order, but
                                // z still advances below, so their slot stays empty instead of
                                // being handed to the next unit.
                                if (C.InRange(C.SpNr - 1, i, x + ox, y + oy) && pt.Engines > 0)
                                {
                                    // With Shift held, the target is added as a waypoint (PeonWP);
                                    // otherwise the unit is sent straight there (PeonMove).
                                    if ((ModifierKeys & Keys.Shift) == Keys.Shift)
                                    {
                                        AddOrder("PeonWP" + C.SpNr + ";" + (i + 1) + ";" + (x + ox) + ";" + (y + oy));
                                    }
                                    else
                                    {
                                        AddOrder("PeonMove" + C.SpNr + ";" + (i + 1) + ";" + (x + ox) + ";" + (y + oy));
                                    }
                                }
                                // z counts only the units that reach the move step, so units given
                                // targeted orders take no formation slot.
                                z++;

                                MouseCursorTyp = 1;
                            }
                        }
                    }
                }
                // Town center commands apply only when no selected, live unit was found. Here i
                // indexes t.TownCenter and OldTC in step.
                if (bF != true)
                {
                    for (int i = 0; i < t.TownCenter.Count; i++)
                    {
                        TC tc = (TC)t.TownCenter[i];
                        ShadowTile st1 = (ShadowTile)((ShadowTribe)C.ST[C.SpNr - 1]).OldTC[i];

                        if (st1.bSelected && tc.Live > 0)
                        {
                            // Moves the rally marker: it clears the marker at the center's DX, DY
                            // tile, then draws it on the clicked tile only if that tile's
                            // foreground is empty.
                            if (gameBoard[tc.DX, tc.DY].Foreground == TileIndex.TRIBE_TOWN_CENTER_SEL)
                            {
                                gameBoard[tc.DX, tc.DY].Foreground = TileIndex.None;
                            }
                            if (gameBoard[x, y].Foreground == TileIndex.None)
                            {
                                gameBoard[x, y].Foreground = TileIndex.TRIBE_TOWN_CENTER_SEL;
                            }
                            bF = true;
                            bool bD2 = false;
                            // This loop is bounded by C.SpAnz, while the unit branch above is
                            // bounded by C.Universe.Players. Kinds 2 and 3 mark a town center
                            // attacking a unit or another town center.
                            for (int j = 0; j < C.SpAnz; j++)
                            {
                                if (j != C.SpNr - 1 && bD2 != true)
                                {
                                    Tribe t2 = (Tribe)C.TR[j];
                                    for (int k = 0; k < t2.P.Count; k++)
                                    {
                                        if (bD2 != true)
                                        {
                                            Peon p2 = (Peon)t2.P[k];
                                            if (p2.Live > 0)
                                            {
                                                if (p2.X == x && y == p2.Y)
                                                {
                                                    bD2 = true;
                                                    bpla = true;
                                                    AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1) + ";2");
                                                }
                                            }
                                        }
                                    }
                                    for (int k = 0; k < t2.TownCenter.Count; k++)
                                    {
                                        if (bD2 != true)
                                        {
                                            TC tc1 = (TC)t2.TownCenter[k];
                                            if (tc1.Live > 0)
                                            {
                                                if (tc1.X == x && y == tc1.Y)
                                                {
                                                    bD2 = true;
                                                    bpla = true;
                                                    AddOrder("PeonAttack" + C.SpNr + ";" + (i + 1) + ";" + (j + 1) + ";" + (k + 1) + ";3");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (bD2 != true)
                            {
                                // With no enemy on the tile, the click sets a rally waypoint for
                                // the center: PeonTCWP with a fixed final field of 1.
                                int wp = 1;
                                AddOrder("PeonTCWP" + C.SpNr + ";" + (i + 1) + ";" + x + ";" + y + ";" + wp);
                                PlayLobbySound(C.Apertsound);
                            }
                            MouseCursorTyp = 0;
                        }
                    }
                }
                // The selection sound plays only when something took part, and it is told whether
                // a specific target was hit.
                if (bF)
                {
                    PlaySelectSound2(bpla);
                }
            }
            return bF;
        }

        /// <summary>
        /// Each arrow key moves the view one step along a screen direction, which on the diamond
        /// grid changes both tile coordinates. Up lowers X and raises Y.
        /// </summary>
        public void MoveViewUp()
        {
            if (tilesEnabled)
            {
                Point p = C.Pos;
                // The step is (int)(1 + 2 / zoom²), using float division, so the view moves
                // further when zoomed out: zoom 1 gives 3 tiles, zoom 2 gives (int)1.5 = 1, and
                // zoom 0.5 gives 9.
                p.X = p.X - (int)(1 + 2 / (zoomFactor * zoomFactor));
                p.Y = p.Y + (int)(1 + 2 / (zoomFactor * zoomFactor));
                C.Pos = p;
            }
        }

        public void MoveViewDown()
        {
            if (tilesEnabled)
            {
                Point p = C.Pos;
                p.X = p.X + (int)(1 + 2 / (zoomFactor * zoomFactor));
                p.Y = p.Y - (int)(1 + 2 / (zoomFactor * zoomFactor));
                C.Pos = p;
            }
        }

        /// <summary>
        /// Left panning works only while C.TEST is 0; the other directions have no such check.
        /// </summary>
        public void MoveViewLeft()
        {
            if (tilesEnabled && C.TEST == 0)
            {
                Point p = C.Pos;
                p.X = p.X - (int)(1 + 2 / (zoomFactor * zoomFactor));
                p.Y = p.Y - (int)(1 + 2 / (zoomFactor * zoomFactor));
                C.Pos = p;
            }
        }

        public void MoveViewRight()
        {
            if (tilesEnabled)
            {
                Point p = C.Pos;
                p.X = p.X + (int)(1 + 2 / (zoomFactor * zoomFactor));
                p.Y = p.Y + (int)(1 + 2 / (zoomFactor * zoomFactor));
                C.Pos = p;
            }
        }

        /// <summary>
        /// Recenters on the tribe's first town center and does nothing when the tribe has none. It
        /// also resets the zoom, so the pan step returns to its zoom 1 value.
        /// </summary>
        public void MoveHome()
        {
            if (tilesEnabled)
            {
                Tribe t = (Tribe)C.TR[C.SpNr - 1];
                if (t.TownCenter.Count > 0)
                {
                    TC tc = (TC)t.TownCenter[0];
                    Point p = new Point(tc.X, tc.Y);
                    // In double-display mode, the position is moved back 10 tiles on both axes.
                    if (bDoubleDisplay)
                    {
                        p.X = p.X - 10;
                        p.Y = p.Y - 10;
                    }
                    C.Pos = p;
                    // C.bRepos is set after every jump to a new position in this file but never
                    // when panning.
                    C.bRepos = true;
                    FastSpeed = FastSpeedStart;

                    zoomFactor = 1F;
                    // The zoom field and the zoom slider are reset together so the two stay in
                    // agreement.
                    trackBar_Zoom.Value = 10;
                }
            }
        }

        public void MoveBattle()
        {
            if (tilesEnabled)
            {
                // A Battletx value of 0 or less means there is no battle location; only the X
                // coordinate is checked.
                if (C.Battletx > 0)
                {
                    Point p = new Point(C.Battletx, C.Battlety);

                    C.Pos = p;
                    C.bRepos = true;

                    ShowNoToolBar();
                }
            }
        }

        public void MoveHunt()
        {
            if (tilesEnabled)
            {
                // Same as MoveBattle but uses the hunt location; Hunttx at 0 or below means there
                // is none.
                if (C.Hunttx > 0)
                {
                    Point p = new Point(C.Hunttx, C.Huntty);

                    C.Pos = p;
                    C.bRepos = true;

                    ShowNoToolBar();
                }
            }
        }

        public void OnKeyEvent(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Escape calls C.Quit at once, with no confirmation in this handler.
                case Keys.Escape:
                    C.Quit();
                    break;
                case Keys.F1:
                    this.isHelpShowing = !this.isHelpShowing;
                    break;
                case Keys.Up:
                    MoveViewUp();
                    break;
                case Keys.Down:
                    MoveViewDown();
                    break;
                case Keys.Left:
                    MoveViewLeft();
                    break;
                case Keys.Right:
                    MoveViewRight();
                    break;
                case Keys.H:
                    MoveHome();
                    break;
                case Keys.B:
                    MoveBattle();
                    break;
            }
        }

        public void OnWindow_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // bButtonClicked swallows one double-click after a button click and is reset here, so
            // a double-click on a button does not also act on the map.
            if (this.bButtonClicked == false)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // A left double-click converts the cursor to a tile without moving the view,
                    // then selects that tile with the double-click flag set. Any other button
                    // recenters the view on the clicked tile.
                    CalculatePosFromMouse(e.X, e.Y, false);
                    SelectTile(tx, ty, true);
                }
                else
                {
                    CalculatePosFromMouse(e.X, e.Y, true);
                }
            }
            else
            {
                bButtonClicked = false;
            }
        }

        /// <summary>
        /// Integer version of CalculatePosFromMouse. Each division here truncates, so clicks near a
        /// tile edge can land one tile apart from the float version.
        /// </summary>
        public void CalculatePosFromMouseOld(int eX, int eY, bool bRepos)
        {
            float width = GetVideoWidth();
            float height = GetVideoHeight();
            float fx = 48 * zoomFactor;
            float fy = 48 * zoomFactor;
            int by = ((int)(width / fx)) * 2;
            int by2 = ((int)(height / fy)) * 2;
            int ss = by;
            if (by <= by2)
            {
                ss = by2;
            }
            Point p = C.Pos;
            int px = p.X;
            int py = p.Y;

            int spX = 1 + ss * 3 / 4 + px;
            int spY = 1 + ss * 3 / 4 + py;

            int dx = CenterX - eX;
            int dy = CenterY - eY;
            int x = (int)Math.Round((double)((float)dx / (fx / 2)));
            int y = (int)Math.Round((double)((float)dy / (fy / 4)));
            tx = spX - ((x + y) / 2);
            ty = spY - ((x - y) / 2);

            if (bRepos)
            {
                p.X = tx - 1 - ((ss * 3 / 4));
                p.Y = ty - 1 - ((ss * 3 / 4));
                C.Pos = p;
            }
        }

        /// <summary>
        /// Converts a pixel on the board into tile coordinates tx and ty, and with bRepos set,
        /// moves the view so that tile becomes the center.
        /// </summary>
        public void CalculatePosFromMouse(int eX, int eY, bool bRepos)
        {
            float width = GetVideoWidth();
            float height = GetVideoHeight();
            // A tile is 48 * zoom pixels. ss is twice the larger of the number of tiles across the
            // width and down the height. For example, a 960x480 area at zoom 1 gives by = 40, by2
            // = 20 and ss = 40.
            float fx = 48 * zoomFactor;
            float fy = 48 * zoomFactor;
            float by = ((float)(width / fx)) * 2;
            float by2 = ((float)(height / fy)) * 2;
            float ss = by;
            if (by <= by2)
            {
                ss = by2;
            }
            Point p = C.Pos;
            float px = p.X;
            float py = p.Y;

            // spX and spY are the tile at the middle of the view: 1 + 3ss/4 past Pos. With ss = 40
            // and Pos = (100, 100), that is (131, 131).
            float spX = 1 + (float)ss * 3 / 4 + px;
            float spY = 1 + (float)ss * 3 / 4 + py;

            float dx = CenterX - eX;
            float dy = CenterY - eY;

            // The offset from the center is rounded to half-tile steps across and quarter-tile
            // steps down. Sums and differences of these steps then map the diamond layout onto the
            // two tile axes.
            float x = (int)Math.Round((double)(dx / (fx / 2)));
            float y = (int)Math.Round((double)(dy / (fy / 4)));
            // Example: a click 48 px left of center gives x = 2 and y = 0, so tx = spX - 1 and ty
            // = spY - 1. Because x and y are floats, (x + y) / 2 can end in .5, and the cast
            // truncates toward zero.
            tx = (int)(spX - ((x + y) / 2));
            ty = (int)(spY - ((x - y) / 2));

            if (bRepos)
            {
                // This reverses the spX formula so the clicked tile becomes the center: with ss =
                // 40, Pos.X becomes tx - 31.
                p.X = (int)(tx - 1f - ((float)(ss * 3 / 4)));
                p.Y = (int)(ty - 1f - ((float)(ss * 3 / 4)));
                C.Pos = p;
            }
        }

        /// <summary>
        /// Converts tile (pX, pY) into pixel coordinates vx and vy relative to the view position
        /// Pos. This is the direction opposite to CalculatePosFromMouse.
        /// </summary>
        public void CalculateVideoPosFromPos(int pX, int pY)
        {
            float width = GetVideoWidth();
            float height = GetVideoHeight();
            float fx = 48 * zoomFactor;
            float fy = 48 * zoomFactor;
            int by = ((int)(width / fx)) * 2;
            int by2 = ((int)(height / fy)) * 2;
            int ss = by;
            if (by <= by2)
            {
                ss = by2;
            }
            Point p = Pos;
            float px = p.X;
            float py = p.Y;

            float spX = (float)ss * 3f / 4f;
            float spY = (float)ss * 3f / 4f;

            int a = 2;

            float ddx = pX - px;
            float ddy = pY - py;

            // Each step in X or Y moves half a tile across: X raises vy and Y lowers it, by a
            // quarter tile each. At zoom 1, ddx = 1 and ddy = 0 add 24 to vx and 12 to vy.
            vx = (int)((fx / 2) + (ddx * (fx / 2)) + (ddy * (fx / 2)) - width);
            // The fixed a = 2 lifts the result by two quarter-tiles, that is half a tile.
            vy = (int)((fy / 2) + (height / 2) + (ddx * (fy / 4)) - (ddy * (fy / 4)) - ((int)a * (fy / 4)));
        }

        /// <summary>
        /// Polls the global cursor position. The cursor goes to the first visible panel whose
        /// bounds contain it, and only when no panel claims it does it reach the board, where the
        /// mouse-button state is forwarded.
        /// </summary>
        public void ComputeMousePos()
        {
            int mox2 = D.Width;
            int moy2 = D.Height;

            mx = System.Windows.Forms.Cursor.Position.X;
            my = System.Windows.Forms.Cursor.Position.Y;

            // Entering a fixed screen strip (y below 20, x between 250 and 305) restores the arrow
            // cursor, even when the cursor is outside D.
            if (my < 20 && mx > 250 && mx < 305 && bCursorInside == true)
            {
                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                bCursorInside = false;
            }

            // Inside D's bounds, mx and my are made relative to D and shifted by mox and moy
            // before anything is forwarded.
            if (mx >= D.Left && my >= D.Top && mx < D.Left + mox2 && my < D.Top + moy2)
            {
                mx = System.Windows.Forms.Cursor.Position.X - D.Left + mox;
                my = System.Windows.Forms.Cursor.Position.Y - D.Top + moy;

                // The settings panel check has no return, unlike the panels below it, so the later
                // checks and the board handling still run after it.
                if (settings.Visible)
                {
                    if (Cursor.Position.X < this.Left + settings.Left + settings.Width)
                    {
                        if (Cursor.Position.X > this.Left + settings.Left)
                        {
                            if (Cursor.Position.Y > this.Top + settings.Top)
                            {
                                if (Cursor.Position.Y < this.Top + settings.Top + settings.Height)
                                {
                                    // The false flag is passed whenever the cursor is over a panel
                                    // or outside D; true is passed only for board movement.
                                    OnMouseMove(mx, my, false);
                                    // bCursorInside makes the cursor reset happen once per exit
                                    // from the board instead of on every poll.
                                    if (bCursorInside == true)
                                    {
                                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                        bCursorInside = false;
                                    }
                                }
                            }
                        }
                    }
                }

                if (options.Visible)
                {
                    if (Cursor.Position.X < this.Left + options.Left + options.Width)
                    {
                        if (Cursor.Position.X > this.Left + options.Left)
                        {
                            if (Cursor.Position.Y > this.Top + options.Top)
                            {
                                if (Cursor.Position.Y < this.Top + options.Top + options.Height)
                                {
                                    OnMouseMove(mx, my, false);
                                    if (bCursorInside == true)
                                    {
                                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                        bCursorInside = false;
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }

                // Only the left and top edges are tested, so everything to the right of and below
                // the panel's corner counts as inside.
                if (r3.Visible)
                {
                    if (Cursor.Position.X > this.Left + r3.Left)
                    {
                        if (Cursor.Position.Y > this.Top + r3.Top)
                        {
                            OnMouseMove(mx, my, false);
                            if (bCursorInside == true)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                bCursorInside = false;
                            }
                            return;
                        }

                    }
                }
                // This panel covers the area right of its left edge and above its bottom edge plus
                // 19 px, and it sets a cross cursor instead of an arrow.
                if (r2.Visible)
                {
                    if (Cursor.Position.X > this.Left + r2.Left)
                    {
                        if (Cursor.Position.Y < 19 + this.Top + r2.Bottom)
                        {
                            OnMouseMove(mx, my, false);
                            if (bCursorInside == true)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Cross;
                                bCursorInside = false;
                            }
                            return;
                        }

                    }
                }
                if (mod.Visible)
                {
                    // This panel is tested by a right edge of its width plus 19 px from the form's
                    // left and by its top edge.
                    if (Cursor.Position.X < 19 + this.Left + mod.Width)
                    {
                        if (Cursor.Position.Y > this.Top + mod.Top)
                        {
                            OnMouseMove(mx, my, false);
                            if (bCursorInside == true)
                            {
                                this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                bCursorInside = false;
                            }
                            return;
                        }

                    }
                }
                if (sur.Visible)
                {
                    if (Cursor.Position.X > this.Left + sur.Left)
                    {
                        if (Cursor.Position.X < this.Left + sur.Left + sur.Width)
                        {
                            if (Cursor.Position.Y > this.Top + sur.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                if (col.Visible)
                {
                    if (Cursor.Position.X > this.Left + col.Left)
                    {
                        if (Cursor.Position.X < this.Left + col.Left + col.Width)
                        {
                            if (Cursor.Position.Y > this.Top + col.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                if (lea.Visible)
                {
                    if (Cursor.Position.X > this.Left + lea.Left)
                    {
                        if (Cursor.Position.X < this.Left + lea.Left + lea.Width)
                        {
                            if (Cursor.Position.Y > this.Top + lea.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                if (rac.Visible)
                {
                    if (Cursor.Position.X > this.Left + rac.Left)
                    {
                        if (Cursor.Position.X < this.Left + rac.Left + rac.Width)
                        {
                            if (Cursor.Position.Y > this.Top + rac.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                if (ele.Visible)
                {
                    if (Cursor.Position.X > this.Left + ele.Left)
                    {
                        if (Cursor.Position.X < this.Left + ele.Left + ele.Width)
                        {
                            if (Cursor.Position.Y > this.Top + ele.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                if (shi.Visible)
                {
                    if (Cursor.Position.X > this.Left + shi.Left)
                    {
                        if (Cursor.Position.X < this.Left + shi.Left + shi.Width)
                        {
                            if (Cursor.Position.Y > this.Top + shi.Top)
                            {
                                OnMouseMove(mx, my, false);
                                if (bCursorInside == true)
                                {
                                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                                    bCursorInside = false;
                                }
                                return;
                            }

                        }
                    }

                }
                // Board movement is forwarded only when the position has changed since the last
                // forwarded move; mx3 and my3 hold that last position.
                if (mx != mx3 || my != my3)
                {
                    OnMouseMove(mx, my, true);
                    mx3 = mx;
                    my3 = my;
                }

                // Marks the cursor as being on the board, so the next poll over a panel or outside
                // D resets the cursor once.
                bCursorInside = true;
                // Control.MouseButtons is a flags value, so these comparisons match only when
                // exactly one of the left or right buttons is held. Holding both, or any other
                // button, is reported as OnMouseUp.
                if (Control.MouseButtons == MouseButtons.Left || Control.MouseButtons == MouseButtons.Right)
                {
                    OnMouseDown(mx, my);
                }
                else
                {
                    OnMouseUp(mx, my);
                }
            }
            else
            {
                // Outside D, coordinates are still made relative to D and can be negative or past
                // its size. They are forwarded as a move with the false flag and no button
                // handling.
                mx = System.Windows.Forms.Cursor.Position.X - D.Left + mox;
                my = System.Windows.Forms.Cursor.Position.Y - D.Top + moy;
                OnMouseMove(mx, my, false);
                if (bCursorInside == true)
                {
                    this.Cursor = System.Windows.Forms.Cursors.Arrow;
                    bCursorInside = false;
                }
            }
        }
    }
}
