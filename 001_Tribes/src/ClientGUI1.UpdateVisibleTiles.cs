/*
 * Builds one frame of the isometric map view and draws it. It works out a tile window around the
 * scroll position, then collects entries into the reused visibleTiles buffer: parallax background
 * objects, the three board layers, scan-range corner markers, floating info sprites, the tribe
 * picture and text. Finally it culls those entries and passes them to ClearTiles, AddTile and
 * FlushTiles. Entries are appended in draw order through the running count VisibleTilesNum; when a
 * board tile yields an extra sprite, the extra takes the current slot and the tile's own index
 * moves to the next one. Moving stars, planets, town centres, units, things and shots are nudged
 * by CalculateSmoothPos and get their rotation in Z. The method also writes shared state:
 * RoundOld, SmoothOld, C.Pos after a reposition, CenterX/CenterY with C.VideoX/C.VideoY, and
 * InfoSprite visibility.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace Tribes
{
		public partial class ClientGUI1 : System.Windows.Forms.Form
		{
        /// <summary>
        /// Called once per frame. It returns without drawing when C is null or tilesEnabled is
        /// false, and an exception stops the frame at that point, so tiles collected so far are
        /// never flushed. It reads the player tribe as TR[SpNr - 1], so SpNr must be at least 1
        /// whenever drawing goes ahead.
        /// </summary>
        public void UpdateVisibleTiles()
        {
            // Running count of filled entries in visibleTiles. Each producer below writes at this
            // index and then increments it, and the draw loop later walks entries 0 to
            // VisibleTilesNum - 1.
            int VisibleTilesNum = 0;

            int k, p, x, y, x2, y2, xo, yo;
            // Corner tiles of the sensor square (x2 group) and of the weapon square (x3 group).
            // They start at 0 and are only compared in layer 2 when the matching display flag is
            // set.
            int x2min, x2max, y2min, y2max, x2minO, y2minO, x2maxO, y2maxO;
            int x3min, x3max, y3min, y3max, x3minO, y3minO, x3maxO, y3maxO;
            float factor;
            Tribe ti;

            // DebugPhase is overwritten with a stage number as the method advances, so the catch
            // block can report the last stage reached before an exception.
            DebugPhase = 0;

            try
            {
                if (C == null)
                    return;
                if (!tilesEnabled)
                    return;

                DebugPhase = 90;

                // Runs once per new C.Round, and only while the form's Round is above 2. It
                // records the round and smooth step used by the ground animations below, refreshes
                // item info and, when C.KI is false, plays the background sound.
                if (RoundOld != C.Round &&                      // Zeitschritt fürs Schattenbild
                        Round > 2)
                {
                    RoundOld = C.Round;
                    SmoothOld = C.Smooth;
                    UpdateItemInfo();
                    if (!C.KI)
                        PlayBackgroundSound();


                }
                DebugPhase = 91;
                factor = zoomFactor;
                float display_width = (float)GetVideoWidth();
                float display_height = (float)GetVideoHeight();

                // One board tile spans 48 pixels at zoom 1, and all projection math below scales
                // from this size. Example: zoomFactor 0.5 gives 24-pixel tiles.
                float tileSizeX = 48 * factor;
                float tileSizeY = 48 * factor;
                k = 0; p = 0;

                // The scan window is twice the number of tiles that fit across the screen, and the
                // larger of the width and height results wins. Example: 1920x1080 at zoom 1 gives
                // 40*2 = 80 and 22*2 = 44, so ScanRange is 80.
                int UnitScanRange = (int)(display_width / tileSizeX) * 2;
                int UnitScanRangeY = (int)(display_height / tileSizeY) * 2;
                int ScanRange = UnitScanRange;
                if (UnitScanRangeY > ScanRange)
                    ScanRange = UnitScanRangeY;

                // iScrollDir 1 to 4 moves the form's Pos one tile along a diagonal per call, and
                // other values leave it unchanged. With FastSpeed below 50, each step also blocks
                // this thread for 30 ms.
                switch (iScrollDir)
                {
                    case 1: Pos.X--; Pos.Y--; if (FastSpeed < 50) Thread.Sleep(30); break;
                    case 2: Pos.X--; Pos.Y++; if (FastSpeed < 50) Thread.Sleep(30); break;
                    case 3: Pos.X++; Pos.Y++; if (FastSpeed < 50) Thread.Sleep(30); break;
                    case 4: Pos.X++; Pos.Y--; if (FastSpeed < 50) Thread.Sleep(30); break;
                }

                // The view is driven by C.Pos, not by the form's Pos changed just above.
                System.Drawing.Point scrollPos = C.Pos;
                // A reposition request turns C.Pos from a centre tile into the window's origin
                // corner by subtracting 1 + ScanRange*3/4. The flag is cleared so the shift
                // happens once. Example: C.Pos (100,100) with ScanRange 80 becomes (39,39); the
                // CCCX/CCCY computation below adds the same amount back.
                if (C.bRepos)
                {
                    C.bRepos = false;
                    scrollPos.X = scrollPos.X - 1 - ScanRange * 3 / 4;
                    scrollPos.Y = scrollPos.Y - 1 - ScanRange * 3 / 4;
                    C.Pos = scrollPos;
                    // The magnification sound only plays when the reposition falls on a round
                    // divisible by 50.
                    if (Round % 50 == 0)
                        PlayLobbySound(ViewingScreenMagnificationsound);
                }

                DebugPhase = 92;
                x = scrollPos.X;
                y = scrollPos.Y;

                // The window spans ScanRange*2 tiles per axis from the scroll origin. These x2 and
                // y2 are locals, distinct from the fields this.x2 and this.y2 used by the
                // selection rectangle.
                x2 = x + ScanRange * 2;
                y2 = y + ScanRange * 2;
                xo = 0;
                yo = 0;

                // k and p are pixel offsets, both -ScanRange/2. They are added to every sprite
                // position in the draw loop and passed to RenderText. Example: ScanRange 80 shifts
                // everything by -40 pixels on each axis.
                k = k - ScanRange / 2;
                p = p - ScanRange / 2;
                // When the origin lies left of the board, the loop starts at column 0 and xo keeps
                // the cut-off columns. That way tilex = i + xo - x still equals i minus the
                // unclamped origin, so tiles stay at the same screen place. Example: x = -5 gives
                // xo = 5 and x = 0, so column 0 sits at tilex 5.
                if (x < 0)
                {
                    xo = -x;
                    x = 0;
                }
                else
                {
                    xo = 0;
                }
                if (x2 < 0)
                {
                    x2 = 0;
                }
                // Rows are clamped the same way, with yo keeping tiley aligned to the unclamped
                // origin.
                if (y < 0)
                {
                    yo = -y;
                    y = 0;
                }
                else
                {
                    yo = 0;
                }
                if (y2 < 0)
                {
                    y2 = 0;
                }

                // All bounds are clamped into the board array (GetLength(0) for columns,
                // GetLength(1) for rows), so gameBoard[i,j] below stays in range.
                if (x > gameBoard.GetLength(0) - 1)
                    x = gameBoard.GetLength(0) - 1;
                if (x2 > gameBoard.GetLength(0) - 1)
                    x2 = gameBoard.GetLength(0) - 1;
                if (y > gameBoard.GetLength(1) - 1)
                    y = gameBoard.GetLength(1) - 1;
                if (y2 > gameBoard.GetLength(1) - 1)
                    y2 = gameBoard.GetLength(1) - 1;

                int k2, tilex, tiley, nr;

                DebugPhase = 93;
                int MarkedUnits = 0;
                DebugPhase = 1;
                // These flags decide whether corner markers for the sensor range (long) and the
                // largest ready weapon range (short) are drawn in layer 2.
                bool ScanRangeLongDisplayed = false;
                bool ScanRangeShortDisplayed = false;

                x2min = 0;
                x2max = 0;
                y2min = 0;
                y2max = 0;
                x2minO = 0;
                x2maxO = 0;
                y2minO = 0;
                y2maxO = 0;
                x3min = 0;
                x3max = 0;
                y3min = 0;
                y3max = 0;
                x3minO = 0;
                x3maxO = 0;
                y3minO = 0;
                y3maxO = 0;
                // ti is the player's own tribe, with SpNr counted from 1. It is reassigned later
                // as the loop variable of the unit search.
                ti = (Tribe)TR[SpNr - 1];
                // With a unit selected (ListMode 4 and PENR a valid index into the tribe's P
                // list), a living unit whose Typ is above 4 gets a square sensor range.
                if (C.ListMode == 4 && C.PENR >= 0 && C.PENR < ti.P.Count)
                {
                    Peon pe = (Peon)ti.P[C.PENR];

                    if (pe.Live > 0 && pe.Typ > 4)
                    {
                        PeonTyp et = (PeonTyp)C.PT[pe.Typ];

                        ScanRangeLongDisplayed = bShowScanRangeOption;

                        // Sensor reach adds the type's Horizont, the tribe's BaseScanRange, 2 for
                        // types with Extras[1], the leader's Navigator bonus and C.SubSpaceLevel.
                        // The last term can be negative and so shrink the square.
                        int ScanEqui = 0;
                        if ((bool)et.Extras[1])
                            ScanEqui = 2;
                        if (pe.Leader >= 0)
                        {
                            LeaderTyp lt = (LeaderTyp)C.L[pe.Leader];
                            ScanEqui += lt.Navigator;
                        }
                        int dist = et.Horizont + ti.BaseScanRange + ScanEqui + C.SubSpaceLevel;
                        // The four corner tiles of the square lie dist - 1 steps from the unit on
                        // both axes, and each gets a marker later. Example: a unit at (10,10) with
                        // dist 5 gives corners (6,6), (6,14), (14,14) and (14,6). Screen x grows
                        // with tilex + tiley, so (6,6) is leftmost and (14,14) rightmost.
                        x2min = pe.X - dist + 1; y2min = pe.Y - dist + 1;
                        x2minO = pe.X - dist + 1; y2minO = pe.Y + dist - 1;
                        x2maxO = pe.X + dist - 1; y2maxO = pe.Y + dist - 1;
                        x2max = pe.X + dist - 1; y2max = pe.Y - dist + 1;

                        // maxrange ends as the longest range among weapons that count: ready
                        // (Reload at or below 0), not anti-missile and not disabled. Beam weapons
                        // on types with Extras[28] get half their range again, e.g. Range 6
                        // becomes 9. If no weapon qualifies, no short-range corners are drawn.
                        int maxrange = 0;
                        if (bShowScanRangeOption)
                            for (int wp = 0; wp < pe.Weapon.Count; wp++)
                            {
                                Weapon we = (Weapon)pe.Weapon[wp];
                                WeaponTyp wt = (WeaponTyp)C.WT[we.wTyp];
                                int range = we.Range;
                                if ((bool)et.Extras[28] && wt.bBeam)
                                    range += we.Range / 2;
                                if (we.Reload <= 0 && !wt.bAntiMissile)
                                    if (range > maxrange && !we.bDisabled)
                                    {
                                        ScanRangeShortDisplayed = true;
                                        maxrange = range;
                                    }
                            }
                        // Short-range corners use the same layout as the sensor square, with
                        // maxrange in place of dist.
                        if (ScanRangeShortDisplayed)
                        {
                            x3min = pe.X - maxrange + 1; y3min = pe.Y - maxrange + 1;
                            x3minO = pe.X - maxrange + 1; y3minO = pe.Y + maxrange - 1;
                            x3maxO = pe.X + maxrange - 1; y3maxO = pe.Y + maxrange - 1;
                            x3max = pe.X + maxrange - 1; y3max = pe.Y - maxrange + 1;
                        }
                    }
                }
                // With a town centre selected, its sensor square is shown only if the option is on
                // and it has at least one of the buildings flagged at indices 22, 27, 23 or 9. Its
                // reach has no equipment or leader bonus.
                if (C.ListMode == 3)
                {
                    if (bShowScanRangeOption && C.TCNR >= 0 && C.TCNR < ti.TownCenter.Count)
                    {
                        TC tc = (TC)ti.TownCenter[C.TCNR];
                        if (tc.Live > 0)
                        {
                            if ((bool)tc.Building[22] || (bool)tc.Building[27] || (bool)tc.Building[23] || (bool)tc.Building[9])
                            {
                                TCTyp tct = (TCTyp)C.TCT[tc.Typ];
                                ScanRangeLongDisplayed = true;

                                int dist = tct.Horizont + ti.BaseScanRange + C.SubSpaceLevel;
                                x2min = tc.X - dist + 1; y2min = tc.Y - dist + 1;
                                x2minO = tc.X - dist + 1; y2minO = tc.Y + dist - 1;
                                x2maxO = tc.X + dist - 1; y2maxO = tc.Y + dist - 1;
                                x2max = tc.X + dist - 1; y2max = tc.Y - dist + 1;
                            }
                        }
                    }
                }


                // The buffer is created once with numTiles entries and reused every frame. Fields
                // an entry does not set keep values from earlier frames; entries with W 0 ignore
                // H, ZF and Step48.
                if (visibleTiles == null)
                    visibleTiles = new TileInstance[numTiles];

                int CCCX;
                int CCCY;
                // Tile (CCCY, CCCX) is the screen centre: column CCCY comes from x and row CCCX
                // from y, which matches the test j == CCCX && i == CCCY in layer 0. This undoes
                // the reposition shift, e.g. x = 39 with ScanRange 80 gives 100. The values are
                // also kept in the fields CCY and CCX.
                CCY = CCCY = 1+ScanRange*3/4 + x;      // Screenmitte
                CCX = CCCX = 1 + ScanRange * 3 / 4 + y;      // Screenmitte
                // ------------ Galaxien im Hintergrund anzeigen (Paralax-Effekt) --------------------
                if (zoomFactor > 0.05f) 
				    for (int g = 0; g < GalaxyBackground.Count; g++)
				    {
					    ParalaxGalaxy pg = (ParalaxGalaxy)GalaxyBackground[g];
					    // Objects with dist 0 or below are not drawn; this test also keeps the
					    // division below away from zero.
					    if (pg.dist > 0) 
					    {
						    // Adding the scroll offset divided by dist moves the object by (1 -
						    // 1/dist) of a tile when the view scrolls one tile. Example: dist 1
						    // keeps it at screen tile 0 whatever the scroll, dist 2 moves it half
						    // as fast as the board, and large dist values approach board speed.
						    float Xpos = (float)pg.x - (float)x + xo;
						    int d = scrollPos.X - pg.x;
						    Xpos += (float)d / (float)pg.dist;
						    float Ypos = (float)pg.y - (float)y + yo;
						    d = scrollPos.Y - pg.y;
						    Ypos += (float)d / (float)pg.dist;
// Iso -transformation
						    int tilex3 = (int)(Xpos * tileSizeX / 2 + Ypos * tileSizeX / 2 - display_width);
						    int tiley3 = (int)(display_height / 2 + Xpos * tileSizeY / 4 - Ypos * tileSizeY / 4);

                            float tilez = pg.z;
						    visibleTiles[VisibleTilesNum].X = tilex3;
						    visibleTiles[VisibleTilesNum].Y = tiley3;                     
						    visibleTiles[VisibleTilesNum].Z = tilez;                     


                            switch (pg.typ)
						    {

                            case 0:  // Planet
                                // Planets use 48-pixel images from index 1200 upward, stars use
                                // one of five fixed 96-pixel images chosen by nr 0 to 4, and
                                // abbeys use 64-pixel images.
                                visibleTiles[VisibleTilesNum].TileIndex = 1200 + pg.nr;
                                visibleTiles[VisibleTilesNum].Step48 = true;
                                visibleTiles[VisibleTilesNum].W = 48;
                                visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                                visibleTiles[VisibleTilesNum].H = 48;
                                break;
							    case 1:  // Star
										    switch (pg.nr)
										    {
											    case 0: visibleTiles[VisibleTilesNum].TileIndex = 808; break;
											    case 1: visibleTiles[VisibleTilesNum].TileIndex = 858; break;
											    case 2: visibleTiles[VisibleTilesNum].TileIndex = 878; break;
											    case 3: visibleTiles[VisibleTilesNum].TileIndex = 928; break;
											    case 4: visibleTiles[VisibleTilesNum].TileIndex = 948; break;
										    }
                                visibleTiles[VisibleTilesNum].Step48 = true;
                                visibleTiles[VisibleTilesNum].W = 96;
                                visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                                visibleTiles[VisibleTilesNum].H = 96;
                                break;
							    case 2:  // Abbey
                                // Abbey images come four to a group, two indices apart, with
                                // groups 30 apart. Example: nr 5 gives 4234 + 30 + 2 = 4266.
                                visibleTiles[VisibleTilesNum].TileIndex = 4234 + (pg.nr / 4) * 30 + (pg.nr % 4) * 2;
                                visibleTiles[VisibleTilesNum].Step48 = false;
                                visibleTiles[VisibleTilesNum].W = 64;
                                visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                                visibleTiles[VisibleTilesNum].H = 64;
                                break;
						    }


                            // Parallax entries have a non-zero W, so the draw loop uses their own
                            // W, H, Step48 and ZF.
                            visibleTiles[VisibleTilesNum].Color = Color.White;

						    VisibleTilesNum++;
					    }
				    }
                // ----------------------------------- ein Stockwerk tiefer ----------------
                DebugPhase = 3;
                int maxx = visibleTiles.GetLength(0);

                // The whole window is emitted once per layer, so every ground entry precedes every
                // middle entry, which in turn precede the figures. Within a layer columns run
                // upward and rows downward, and the draw loop keeps this order when calling
                // AddTile.
                for (int s = 0; s < 3; s++)   // 0:Hintergrund, 1: Zwischengrund, 2: Figuren
                {
                    for (int i = x; i <= x2; i++)
                    {
                        // tilex and tiley are screen-relative tile coordinates: board coordinates
                        // minus the unclamped window origin.
                        tilex = i + xo - x;
                        for (int j = y2 - 1; j >= y; j--)
                        {
                            tiley = j + yo - y;
// Iso -transformation
                            int tilex2 = (int)(tilex * tileSizeX / 2 + tiley * tileSizeX / 2 - display_width);
                            // This is the parallax projection again, with each layer s lifted by
                            // s*tileSizeY/4, i.e. 12 more pixels per layer at zoom 1.
                            int tiley2 = (int)(display_height / 2 + tilex * tileSizeY / 4 - tiley * tileSizeY / 4 - s * tileSizeY / 4);

                            // rotationDeg and nr are reset for each tile and layer; nr -1 means
                            // nothing to draw.
                            float rotationDeg = 0;
                            nr = -1;

                            switch (s)
                            {
                                case 0:      // Hintergrund

                                    // Ground code 7 becomes an eight-frame animation with frames
                                    // 10 indices apart. It advances every 2 steps of C.Smooth +
                                    // RoundOld, or every 3 steps in subspace, which uses its own
                                    // frame range. Example: a sum of 10 outside subspace gives 209
                                    // + (5 % 8)*10 = 259.
                                    nr = (int)gameBoard[i,j].Ground;
                                    if (nr == 7)
                                        if (SubSpaceLevel > 0)
                                            nr = 289 + ((C.Smooth + RoundOld) / 3 % 8) * 10;
                                        else
                                            nr = 209 + ((C.Smooth + RoundOld) / 2 % 8) * 10;

                                    // Codes 1000 and 1001 show frames 1000 to 1005 for six of
                                    // every twelve rounds, staggered by i + j. In the other six
                                    // they become 0, which the next test then turns into a
                                    // background star frame.
                                    if (nr == 1000 || nr == 1001)
                                       if ((RoundOld + i + j) % 12 < 6)
                                           nr = 1000 + (RoundOld + i + j) % 12;
                                       else
                                           nr = 0;
                                    // Codes 0 to 3 twinkle: the code*8 plus RoundOld + i + j,
                                    // stepping every 8, picks one of 0 to 3, so neighbouring tiles
                                    // change at different rounds. Example: code 1, RoundOld 20 and
                                    // i + j 5 give (8 + 25)/8 % 4 = 0. Where RoundOld + i*16 +
                                    // j*256 is a multiple of 2048, a value from 0 to 6 is used
                                    // instead. Index 0 is skipped by the draw loop.
                                    if (nr >= 0 && nr < 4)
                                    {
                                        if ( ( RoundOld + i * 16 + j * 256 ) % 2048 == 0 ) 
                                             nr = (C.Smooth + RoundOld) % 7; // Neuer Stern
                                        else
                                        nr = ((nr * 8 + RoundOld + i + j) / 8 % 4);
                                    }

                                    // Records the pixel centre of the centre tile (its corner plus
                                    // half a tile), without the k and p offsets, both in the form
                                    // fields and in C.VideoX/VideoY.
                                    if (j == CCCX && i == CCCY)
                                    {
                                        CenterX = C.VideoX = (int)(tileSizeX / 2 + tilex * tileSizeX / 2 + tiley * tileSizeX / 2 - display_width);
                                        CenterY = C.VideoY = (int)(tileSizeY / 2 + display_height / 2 + tilex * tileSizeY / 4 - tiley * tileSizeY / 4 - s * tileSizeY / 4); 
                                    }

                                    if (MarkedUnits > 0 && MouseCursorTyp == 1)     //  Bewegungsziel für mehrere Figuren anzeigen
                                    {
                                        int x3;
                                        x3 = (int)Math.Sqrt(MarkedUnits - 1) + 1;
                                        for (int ix=0; ix<MarkedUnits;ix++)
                                        {
                                            if (j == ty + ix / x3 * (iFormation + 1) && i == tx + ix % x3 * (iFormation + 1) && nr < 10)
                                                nr = Underground;
                                        }
                                    }
                                    else
                                        if (j == ty && i == tx && MarkedUnits == 1 && nr < 10)  //  Bewegungsziel für Figur anzeigen
                                        nr = Underground;
                                    break;
                                case 1: // Zwischengrund
                                    nr = (int)gameBoard[i,j].Middle;
                                    // Code 999 is shifted 12 pixels in the same direction as the
                                    // layer lift, a fixed amount independent of zoom.
                                    if (nr == 999)
                                            tiley2 -= 12;  // Wrack etwas tiefer setzen,
                                    // Codes 1 to 6 cycle with C.Smooth through 0 to 6; a result of
                                    // 0 is stored but not drawn.
                                    if (nr < 7 && nr > 0)
                                            nr = (nr + C.Smooth) % 7; // Neue Supernova  
                                    break;
                                case 2:  // Figuren, Gebäude

                                    nr = (int)gameBoard[i,j].Foreground;

                                    // While a selection rectangle is active, its corners at
                                    // (x1,y1), (this.x2,y1), (x1,this.y2) and (this.x2,this.y2)
                                    // get corner images, but only on tiles with no foreground
                                    // object. A rectangle one row high uses 51/52 and one column
                                    // wide uses 53/54. When corners coincide, the nr == -1 tests
                                    // keep the first image placed, so a single-tile rectangle
                                    // shows 53.
                                    if (bRectSelect)  // Auswahlrechteck zeichnen
                                    {
                                        if (j == y1 && i == x1 && nr == -1)
                                        {
                                            nr = 57;
                                            if (y1 == this.y2)
                                                nr = 51;
                                            if (x1 == this.x2)
                                                nr = 53;
                                        }
                                        if (j == y1 && i == this.x2 && nr == -1)
                                        {
                                            nr = 58;
                                            if (y1 == this.y2)
                                                nr = 52;
                                        }
                                        if (j == this.y2 && i == x1 && nr == -1)
                                        {
                                            nr = 55;
                                            if (x1 == this.x2)
                                                nr = 54;
                                        }
                                        if (j == this.y2 && i == this.x2 && nr == -1)
                                            nr = 56;
                                    }
                                    else
                                      {
                                        // Outside a selection, code 9 becomes a target marker
                                        // shifted 12 pixels against the layer lift. The same
                                        // happens on the move target tile (tx,ty) whenever its
                                        // middle layer is not None.
                                        if (nr == 9)
                                            tiley2 += 12;       // Zielmarkierung in der Luft schweben lassen

                                        else if (j == ty && i == tx && gameBoard[i,j].Middle != TileIndex.None)
                                        {
                                            nr = 9;
                                            tiley2 += 12;
                                        }

                                        // The marker flickers through 90 to 94, offset per tile by
                                        // i + j. Example: Round 7, i + j 10 and Smooth 6 give 90 +
                                        // 19 % 5 = 94.
                                        if (nr == 9)                                    // ---------- Zielmarkierung flackert
                                            nr = 90 + (Round + i + j + Smooth / 3) % 5;

                                      }

                                    break;

                            }

                            // An entry is only taken when there is room. TileIndex is written
                            // first so later branches can override it, while nr keeps the board
                            // code that selects those branches. If the tile then fails the screen
                            // test, the count does not advance and the slot is reused.
                            if (nr != -1 && VisibleTilesNum < numTiles)
                            {
                                visibleTiles[VisibleTilesNum].TileIndex = nr;
                                DebugPhase = 4;
                                // The visibility test leaves a one-tile margin on the low side and
                                // 48 pixels on the high side. k and p are not applied yet; the
                                // draw loop tests again with them.
                                if (tilex2 + tileSizeX >= 0 &&                              // Kachel liegt im Bildbereich
                                    tilex2 < display_width + 48 &&
                                    tiley2 + tileSizeY >= 0 &&
                                    tiley2 < display_height + 48)
                                {

                                    // For star codes 10 to 15, the first star at (i,j) in any
                                    // galaxy supplies the movement and animation.
                                    if (nr >= 10 && nr <= 15)                               // Stern
                                    {
                                        bool found = false;
                                        for (int g = 0; g < Universe.Galaxy.Count && !found; g++)
                                        {
                                            GalaxyStruct gs = (GalaxyStruct)Universe.Galaxy[g];
                                            for (int si = 0; si < gs.Star.Count && !found; si++)
                                            {
                                                StarStruct ss = (StarStruct)gs.Star[si];
                                                if (ss.X == i && ss.Y == j)
                                                {
                                                    found = true;
                                                    if (ss.bMoved)
                                                        CalculateSmoothPos(ref tilex2, ref tiley2, ss.Dir, 1);  // Distanzabhängige Animation

                                                    // A running supernova (SuperNovaCtr above 0)
                                                    // replaces star number SuperNova of the first galaxy
                                                    // with frames from 2670. Otherwise each star
                                                    // animates during one ten-round block in every
                                                    // hundred, chosen by its index. Example: star 3 with
                                                    // code 12 animates while Round/10 % 10 is 9, using
                                                    // frames 2672 + step*10.
                                                    if (SuperNovaCtr > 0 && SuperNova == si && g == 0)
                                                    {
                                                        visibleTiles[VisibleTilesNum].TileIndex = 2670 + Round % 6 + ((Round + Smooth) % 5) * 10;  // Supernova
                                                    }
                                                    else
                                                        if ((Round / 10 + si) % 10 == (nr - 10))
                                                        {
                                                            visibleTiles[VisibleTilesNum].TileIndex = 2660 + nr + ((Round + Smooth / 2) % 5) * 10;  // Sternenanimation
                                                        }


                                                    for (int s2 = 0; s2 < ss.Planet.Count; s2++)
                                                    {
                                                        PlanetStruct ps = (PlanetStruct)ss.Planet[s2];

                                                        // Each black hole planet of the star adds a
                                                        // 288-pixel image placed 120 pixels left and 122
                                                        // pixels off the tile position, with the image
                                                        // chosen by Dist 1 to 5. It takes over the current
                                                        // slot, and the star starts over in the next slot
                                                        // with its plain code nr, so an animated star index
                                                        // set above is replaced. That slot's X, Y and Z are
                                                        // set after the searches.
                                                        if (ps.Climate == 11)        // Schwarzes Loch... mit Animation
                                                        {
                                                            int tilex3 = tilex2 + 24 - 144;
                                                            int tiley3 = tiley2 + 24 - 144 - 2;
                                                            switch (ps.Dist)
                                                            {
                                                                case 1: visibleTiles[VisibleTilesNum].TileIndex = 200; break;
                                                                case 2: visibleTiles[VisibleTilesNum].TileIndex = 260; break;
                                                                case 3: visibleTiles[VisibleTilesNum].TileIndex = 320; break;
                                                                case 4: visibleTiles[VisibleTilesNum].TileIndex = 140; break;
                                                                case 5: visibleTiles[VisibleTilesNum].TileIndex = 1944; break;
                                                            }

                                                            visibleTiles[VisibleTilesNum].X = tilex3; visibleTiles[VisibleTilesNum].Y = tiley3;
                                                            // Z runs once around 2π per 3600 units of Round*Spin
                                                            // and decreases as rounds pass. Example: Spin 10 at
                                                            // Round 90 is 900/3600 of a turn, so Z is 2π - π/2.
                                                            visibleTiles[VisibleTilesNum].Z = (float)(2 * Math.PI) - (Round * ps.Spin % 3600) * (float)(2 * Math.PI) / 3600; // Anpassung an Winkelsystem
                                                            visibleTiles[VisibleTilesNum].W = 288;
                                                            visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                                                            visibleTiles[VisibleTilesNum].H = 288;
                                                            visibleTiles[VisibleTilesNum].Step48 = true;
                                                            visibleTiles[VisibleTilesNum].Color = Color.White;
                                                            VisibleTilesNum++;
                                                            visibleTiles[VisibleTilesNum].TileIndex = nr;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }


                                    DebugPhase = 5;
                                    bool shadow = false;
                                    // Planet codes look up the first planet at (i,j) across all
                                    // stars and, if it moved, shift the tile with
                                    // CalculateSmoothPos.
                                    if (nr >= 2720 && nr < 4800 || (nr >= 40 && nr <= 48) || nr == 1619)  // Planet 
                                    {
                                        bool found = false;
                                        for (int g = 0; g < Universe.Galaxy.Count && !found; g++)
                                        {
                                            GalaxyStruct gs = (GalaxyStruct)Universe.Galaxy[g];
                                            for (int si = 0; si < gs.Star.Count && !found; si++)
                                            {
                                                StarStruct ss = (StarStruct)gs.Star[si];
                                                for (int p2 = 0; p2 < ss.Planet.Count && !found; p2++)
                                                {
                                                    PlanetStruct ps = (PlanetStruct)ss.Planet[p2];
                                                    if (ps.X == i && ps.Y == j)
                                                    {
                                                        found = true;
                                                        if (ps.bMoved)
                                                            CalculateSmoothPos(ref tilex2, ref tiley2, ps.Dir, 1);  // Distanzabhängige Animation
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    
                                    DebugPhase = 6;
                                    // Building codes 430-449 and 480-489 (and 9) follow the first
                                    // living town centre on the tile: they shift with its movement
                                    // and, in layer 1, rotate by its Angle. The search runs only
                                    // when SpNr is above 0 and C.ST is not empty.
                                    if (nr >= 430 && nr < 450 || ( nr >= 480 && nr < 490 || nr == 9))    //  Gebäude, Zielmarkierungen
                                    {
                                        bool found = false;
                                        if (C.SpNr > 0 && C.ST.Count > 0)
                                        for (int ti2 = 0; ti2 < TR.Count && !found; ti2++)
                                        {
                                            Tribe sourceTribe = (Tribe)C.TR[ti2];
                                            for (int tc = 0; tc < sourceTribe.TownCenter.Count && !found; tc++)
                                            {
                                                TC sourceTC = (TC)sourceTribe.TownCenter[tc];
                                                if (sourceTC.X == i && sourceTC.Y == j && sourceTC.Live > 0)
                                                {
                                                    found = true;

                                                    if (sourceTC.bMoved)
                                                        CalculateSmoothPos(ref tilex2, ref tiley2, sourceTC.Dir, 1);  // Distanzabhängige Animation

                                                    if (s == 1)
                                                        rotationDeg = sourceTC.Angle;
                                                }
                                            }
                                        }
                                    }
                                    DebugPhase = 7;
                                    // Shield codes 1210-1217 match a town centre at (X + 1, Y -
                                    // 1), i.e. one column up and one row down from the shield
                                    // tile; in layer 2 they take its ShieldAngle.
                                    if (nr >= 1210 && nr <= 1217)                     // Schutzschilde
                                    {
                                        bool found = false;
                                        if (C.SpNr > 0 && C.ST.Count > 0)
                                            for (int ti2 = 0; ti2 < C.TR.Count && !found; ti2++)
                                            {
                                                Tribe sourceTribe = (Tribe)C.TR[ti2];
                                                for (int tc = 0; tc < sourceTribe.TownCenter.Count && !found; tc++)
                                                {
                                                    TC sourceTC = (TC)sourceTribe.TownCenter[tc];
                                                    if ((sourceTC.X + 1) == i && (sourceTC.Y - 1) == j && sourceTC.Live > 0)
                                                    {
                                                        found = true;

                                                        if (sourceTC.bMoved)
                                                            CalculateSmoothPos(ref tilex2, ref tiley2, sourceTC.Dir, 1);  // Distanzabhängige Animation

                                                        if (s == 2)
                                                            rotationDeg = sourceTC.ShieldAngle;
                                                    }
                                                }
                                            }
                                    }

                                    // For unit codes, the unit standing on (i,j) among all tribes
                                    // supplies stealth, movement, rotation and the selection mark.
                                    // C.ST entries and their OldPeon lists are read at the same
                                    // indices as C.TR and each tribe's P list.
                                    if (nr >= 530 && nr <= 998 || nr >= 380 && nr < 430 || 
                                        nr >= 1015 && nr <= 1019 || (nr == 9) || 
                                        nr >= 470 && nr <= 474 || ( nr >= 1070 && nr <= 1072 ) || nr == 1080 ||
                                        nr >= 1210 && nr <= 1217 || (nr >= 1580 && nr <= 1589) ||
                                        nr >= 1090 && nr <= 1092 || nr >= 1607 && nr <= 1609 || nr >= 1617 && nr <= 1619 || nr >= 1710 && nr <= 1717)            // Figuren
                                    {
                                        bool found = false;
                                        DebugPhase = 8;
                                        if (C.SpNr > 0 && C.ST.Count > 0)
                                            for (int ti2 = 0; ti2 < C.TR.Count && !found; ti2++)
                                            {
                                                // Assigning ti here replaces the player tribe read
                                                // earlier; from here on it is only used by this
                                                // search.
                                                ti = (Tribe)C.TR[ti2];
                                                ShadowTribe st = (ShadowTribe)C.ST[ti2];
                                                DebugPhase = 9;
                                                for (int pn = 0; pn < ti.P.Count && !found; pn++)
                                                {
                                                    ShadowTile ss = (ShadowTile)((ShadowTribe)C.ST[ti2]).OldPeon[pn];
                                                    Peon pe = (Peon)ti.P[pn];
                                                    PeonTyp et = (PeonTyp)C.PT[pe.Typ];

                                                    if (pe.X == i && pe.Y == j)
                                                    {
                                                        // A unit counts only with Live above 0 or below -30.
                                                        // Other units on the tile leave found false, and the
                                                        // search moves on.
                                                        if (pe.Live > 0 || pe.Live < -30 )
                                                        {    // Lebewesen auch noch nach seinem Tod für 30 Runden im Bild anzeigen, damit 
                                                             // Staubwolke entsteht , etwa bei den Blauen Giganten....
                                                             // auch im Wurmloch
                                                        found = true;

                                                    // A foreign unit is hidden when it is not
                                                    // warp-interdicted, is stealthy (tribe setting,
                                                    // cloak, or Extras 29, 30 or 34), has engines and
                                                    // has Status 1. Its index 0 is skipped by the draw
                                                    // loop, and continue ends the search because found
                                                    // is already true.
                                                    if (C.SpNr - 1 != ti2 && pe.WarpInterdicted == 0)
                                                    if (ti.StealthyShips || pe.cloaked > 0 || (bool)et.Extras[29] || (bool)et.Extras[34] || (bool)et.Extras[30] )
                                                    if (pe.Status == 1 && et.Engines > 0)   // Raumschiffe tarnen sich im Netzwerk
                                                    {
                                                        DebugPhase = 901;
                                                        visibleTiles[VisibleTilesNum].TileIndex = 0;   // invis
                                                        continue;
                                                    }
                                                    DebugPhase = 902;
                                                    if (pe.bMoved)
                                                    {
                                                        // Moving units use the overload that also takes the
                                                        // type's Speed and the unit's own Smooth step.
                                                        CalculateSmoothPos(ref tilex2, ref tiley2, pe.Dir, et.Speed, pe.Smooth);  // Distanzabhängige Animation
                                                        DebugPhase = 903;
                                                    }
                                                    DebugPhase = 904;
                                                    // Units on code 9 keep their movement shift but get
                                                    // no rotation or selection mark.
                                                    if (nr != 9)
                                                    {
                                                        DebugPhase = 905;

                                                        // Codes 1070-1072 and 1080 on the ground layer
                                                        // rotate with the unit and are lifted by a quarter
                                                        // tile.
                                                        if (nr >= 1070 && nr <= 1072 || nr == 1080)    // Kühlturm ?
                                                            if (s == 0)
                                                            {
                                                                rotationDeg = pe.Angle;
                                                                tiley2 -= (int)tileSizeY / 4;
                                                            }
                                                        DebugPhase = 905;
                                                        if (s > 0)
                                                            rotationDeg = pe.Angle;
                                                        // && binds before ||, so an active ShieldPhase sets
                                                        // the shield angle on any layer, while
                                                        // ReflectionShieldPhase does so only in layer 2.
                                                        if (pe.ShieldPhase > 0 || pe.ReflectionShieldPhase > 0 && s>1 )
                                                            rotationDeg = pe.ShieldAngle;

                                                        // Layer 2 is moved back by a quarter tile, so units
                                                        // sit one quarter above the ground instead of two.
                                                        // (int)tileSizeY is truncated before dividing, e.g.
                                                        // 43.2 gives 43/4 = 10. Codes 530-999 alternate
                                                        // between nr and nr + 1 with the parity of C.Smooth
                                                        // + RoundOld.
                                                        if (s == 2)     // vordere Grundtyp in eine höhere Ebene transportieren,
                                                        { 
                                                            DebugPhase = 906;
                                                            tiley2 += (int)tileSizeY / 4;
                                                            if (nr >= 530 && nr <= 999)
                                                                visibleTiles[VisibleTilesNum].TileIndex = nr + (C.Smooth + RoundOld) % 2;
                                                        }
                                                        // Code 423 of a tribe with bAntarans is drawn with
                                                        // index 998.
                                                        if (nr == 423 && ti.bAntarans)   // in den sonsoten Planeten damit er nicht von
                                                            visibleTiles[VisibleTilesNum].TileIndex = 998;     // Sonnenanimatione überdeckt wird

                                                        // A selected unit first gets the flickering marker
                                                        // in the current slot, at the unit's position and,
                                                        // for units with engines, with its rotation. If
                                                        // another slot is free, the unit's own index moves
                                                        // there; without room, the marker takes the unit's
                                                        // place.
                                                        if (ss.bSelected)   // anzeigen, wenn Figur markiert
                                                        {
                                                            DebugPhase = 907;
                                                            int a = visibleTiles[VisibleTilesNum].TileIndex;
                                                            visibleTiles[VisibleTilesNum].TileIndex = 90 + (Round + i + j + Smooth / 3) % 5;     // Markierung
                                                            DebugPhase = 908;
                                                                visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                                            if (et.Engines > 0)
                                                                visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                                            else
                                                                visibleTiles[VisibleTilesNum].Z = 0;
                                                            visibleTiles[VisibleTilesNum].Color = Color.White;

                                                            DebugPhase = 909;
                                                            if (VisibleTilesNum + 1 < visibleTiles.Length)
                                                            {
                                                                visibleTiles[VisibleTilesNum].W = 0;
                                                                VisibleTilesNum++;
                                                                visibleTiles[VisibleTilesNum].TileIndex = a;
                                                            }
                                                            DebugPhase = 910;
                                                        }
                                                    }

                                                        }
                                                    }

                                                }
                                            }
                                    }

                                    DebugPhase = 10;
                                    // Thing codes follow the first matching thing: one with Amount
                                    // above 0 on the tile; a type 31 thing one to four diagonal
                                    // steps behind, whatever its Amount; or a type MSGMAX thing at
                                    // (i-1,j-1), (i-3,j+1) or (i-2,j+2). This way tiles covered by
                                    // larger things move and rotate with them. Smoothing is off
                                    // while C.SpaceFlux is not 0.
                                    if ( (nr >= 1010 && nr <= 1062) || ( nr >= 1200 && nr <= 1209 ) ||
                                         (nr >= 63 && nr <= 68) || (nr >= 388 && nr <= 389 ) || 
                                         (nr >= 398 && nr <= 399 ) || (nr >= 61 && nr <= 62 ) ||
                                         nr == 991 || (nr >= 409 && nr <= 449 && nr % 10 == 9) || nr == 448 ||
                                         ( nr >= 1081 && nr <= 1082 ) || nr == 618 || (nr >= 1620 && nr <= 1629)
                                        )  
                                    {

                                        bool found = false;
                                        for (int tn = 0; tn < C.T.Count && !found; tn++)
                                        {
                                            Thing t = (Thing)C.T[tn];
                                             if ((t.Amount > 0 && t.X == i && t.Y == j) ||
                                                 (t.Typ == 31 && (    (t.X == i - 1 && t.Y == j - 1) ||     // letztes Hindernis ist zwei Felder groß, im Norden und Nordwesten verdecken
                                                                      (t.X == i - 2 && t.Y == j - 2) ||     // Statuen, wenn Einheit im Norden oder Nordwesten davon steht. Also sechs Felder nehmen 
                                                                     ((t.X == i - 3 && t.Y == j - 3) ||
                                                                      (t.X == i - 4 && t.Y == j - 4)) ) ) ||
                                                 (t.Typ == MSGMAX && ((t.X == i - 1 && t.Y == j - 1) ||     // letztes Hindernis ist zwei Felder groß, im Norden und Nordwesten verdecken
                                                                  ( (t.X == i - 3 && t.Y == j + 1) ||   
                                                                   (t.X == i - 2 && t.Y == j + 2))))
                                                )
                                            {
                                                found = true;
                                                k2 = 1;
                                                if (t.bMoved && C.SpaceFlux == 0)
                                                {
                                                    CalculateSmoothPos(ref tilex2, ref tiley2, t.dir, k2);  // Distanzabhängige Animation
                                                }
                                                rotationDeg = t.Angle;
                                            }
                                        }
                                    }
                                    DebugPhase = 11;
                                    // In layers 1 and 2, every shot on the tile with non-negative
                                    // len and dir applies, so with several shots the offsets add
                                    // up and the last one sets the angle.
                                    if (s > 0)
                                        if (nr >= 1140 && nr <= 1189 ||      // Schüsse
                                            nr >= 1220 && nr <= 1399 ||
                                            nr >= 1590 && nr <= 1599 ||
                                            nr >= 1520 && nr <= 1539 ||
                                            nr >= 450 && nr <= 469 ||
                                            nr >= 3600 && nr <= 3609 ||
                                            nr >= 1660 && nr <= 1689)
                                        {

                                            for (int sn = 0; sn < C.S.Count; sn++)
                                            {
                                                Shot sh = (Shot)C.S[sn];
                                                ShotTyp st = (ShotTyp)C.STyp[sh.Typ];
                                                if (sh.x == i && sh.y == j && sh.len >= 0 && sh.dir >= 0)
                                                {
                                                    rotationDeg = sh.Angle;
                                                    k2 = 1;
                                                    // Without space flux, missiles, cannon shots and
                                                    // torpedoes slide, fighters slide only in Phase 1,
                                                    // and other shots move a quarter tile against the
                                                    // layer lift. With flux, all shots make that
                                                    // quarter-tile move.
                                                    if (C.SpaceFlux == 0)
                                                    {
                                                        if (st.bMissile || st.bCannon || st.bTorpedo)
                                                        {
                                                            CalculateSmoothPos(ref tilex2, ref tiley2, sh.dir, k2);  // Distanzabhängige Animation
                                                        }
                                                        else
                                                            if (st.bFighter)
                                                        {
                                                            k2 = 1;
                                                            if (sh.Phase == 1)
                                                                CalculateSmoothPos(ref tilex2, ref tiley2, sh.dir, k2);  // Distanzabhängige Animation
                                                        }
                                                        else
                                                            tiley2 += (int)tileSizeY / 4;
                                                        // Special shots move along dirx/diry by len/5 - 10
                                                        // pixels, which is negative below len 50. Example:
                                                        // len 100 gives 10.
                                                        if (st.bSpecial)
                                                        {
                                                            tilex2 += dirx[sh.dir] * (sh.len / 5 - 10);
                                                            tiley2 += diry[sh.dir] * (sh.len / 5 - 10);
                                                        }
                                                    }
                                                    else
                                                        tiley2 += (int)tileSizeY / 4;
                                                    // Shot type 67 makes filter codes 3600-3609 on this
                                                    // tile use the shadow frames below.
                                                    if (sh.Typ == 67)
                                                        shadow = true;
                                                }

                                            }
                                        }
                                    // These are the final position and angle of the entry. W 0
                                    // makes the draw loop use 48x48, Step48 and the current zoom.
                                    visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                    visibleTiles[VisibleTilesNum].Z = rotationDeg;      // zusätzliche Drehung in RAD
                                    visibleTiles[VisibleTilesNum].Color = Color.White;
                                    visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                    // With shadow set, the filter cycles with Round through even
                                    // frames 3600 to 3608, drawn as a 64-pixel image without
                                    // Step48.
                                    if (nr >= 3600 && nr <= 3609)      // Schattierung für Filter
                                    {
                                        if (shadow)     // für Filter 
                                        {
                                            visibleTiles[VisibleTilesNum].TileIndex = 3600 + Round % 5 * 2;
                                            visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                            visibleTiles[VisibleTilesNum].W = 64;
                                            visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                                            visibleTiles[VisibleTilesNum].H = 64;
                                            visibleTiles[VisibleTilesNum].Step48= false;
                                        }
                                    }


                                    VisibleTilesNum++;


                                }

                            }


                            // Sensor corner markers are placed only while more than MSGMAX slots
                            // remain. All corner markers reuse the tile's tilex2, tiley2 and
                            // rotationDeg, so a marker on a tile holding a moving or rotated
                            // object takes over its shift and angle. Off-screen tiles still add
                            // markers, which the draw loop culls.
                            if (VisibleTilesNum < numTiles - MSGMAX)
                            {
                                if (ScanRangeLongDisplayed && ( s == 2 ))   //  Zeichne Scanrange
                                {
                                    if (x2min == i && y2min == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 628;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x2minO == i && y2minO == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 629;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x2maxO == i && y2maxO == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 638;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x2max == i && y2max == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 639;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }

                                }
                            }
// Scanrange 2 für Lebewesen nach kleiner list
                            if (ScanRangeShortDisplayed && (s==2) )   //  Zeichne Scanrange
                            {
                                    if (x3min == i && y3min == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 648;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x3minO == i && y3minO == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 649;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x3maxO == i && y3maxO == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 658;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }
                                    if (x3max == i && y3max == j)
                                    {
                                        visibleTiles[VisibleTilesNum].TileIndex = 659;
                                        visibleTiles[VisibleTilesNum].X = tilex2; visibleTiles[VisibleTilesNum].Y = tiley2;
                                        visibleTiles[VisibleTilesNum].Z = rotationDeg;
                                        visibleTiles[VisibleTilesNum].Color = Color.White;
                                        visibleTiles[VisibleTilesNum].W = 0;     // Nicht umrechnen, da s auf ein bestimmtes Format beruht
                                        VisibleTilesNum++;
                                    }



                            }


                        }
                    }
                }

//--------------------------------------- Infotexte anzeigen -------------------------------------- (nicht höher laden, geht schief )
                for (int ii = 0; ii < MAX_INFOTEXTURE; ii++)
                    if (InfoSprite[ii].Visible && VisibleTilesNum < numTiles)
                    {
                        // Info sprite number ii picks its image in a grid of seven per row, 60
                        // apart, with rows 4 apart. Example: ii 9 gives 4500 + 2*60 + 4 = 4624.
                        // Its Y moves 12 pixels per round since the sprite's Round, plus Smooth,
                        // and its scale grows by 0.12 per round, capped at the zoom.
                        visibleTiles[VisibleTilesNum].TileIndex = 4500 + ii % 7 * 60 + (ii / 7) * 4;
                        visibleTiles[VisibleTilesNum].X = InfoSprite[ii].position.X;
                        visibleTiles[VisibleTilesNum].Y = InfoSprite[ii].position.Y - (Round - InfoSprite[ii].Round) * 12 - Smooth;
                        visibleTiles[VisibleTilesNum].Z = 0;
                        visibleTiles[VisibleTilesNum].Color = Color.White;
                        visibleTiles[VisibleTilesNum].W = 128; visibleTiles[VisibleTilesNum].H = 128;
                        float a = ((Round - InfoSprite[ii].Round) * 12 + Smooth) * 0.01f;
                        if (a > zoomFactor)
                            a = zoomFactor;
                        visibleTiles[VisibleTilesNum].ZF = a;
                        visibleTiles[VisibleTilesNum].Step48 = false;
                        VisibleTilesNum++;
                        // After more than 10 rounds the sprite is switched off; it is still drawn
                        // in that frame.
                        if (Round > InfoSprite[ii].Round + 10)
                            InfoSprite[ii].Visible = false;
                    }


                // The tribe picture shows for 10 rounds after TribePicRound when TribePicNow is 0
                // to 12. It is anchored at the left edge, 224 pixels above the bottom, and moved
                // up past whichever of the col or rac panels is visible; with both visible, it
                // sits above rac and right of col.
                if (TribePicNow >= 0 && TribePicNow < 13 && TribePicRound + 10 > Round && VisibleTilesNum < numTiles)      // -------- TribePic anzeigen
                {
                    visibleTiles[VisibleTilesNum].TileIndex = TribePic[TribePicNow];
                    visibleTiles[VisibleTilesNum].X = 0; visibleTiles[VisibleTilesNum].Y = display_height - 288 + 64;
                    if (col.Visible)
                    {
                        if (rac.Visible)
                        { visibleTiles[VisibleTilesNum].Y -= rac.Height; visibleTiles[VisibleTilesNum].X += col.Width; }
                        else visibleTiles[VisibleTilesNum].Y -= col.Height;
                    }
                    else
                        if (rac.Visible)
                        visibleTiles[VisibleTilesNum].Y -= rac.Height;
                    visibleTiles[VisibleTilesNum].Z = 0;
                    visibleTiles[VisibleTilesNum].Color = Color.White;
                    visibleTiles[VisibleTilesNum].W = 240; 
                    visibleTiles[VisibleTilesNum].ZF = zoomFactor;
                    visibleTiles[VisibleTilesNum].H = 288; 
                    visibleTiles[VisibleTilesNum].Step48 = true;
                    VisibleTilesNum++;
                }



                // RenderText appends text entries starting at the current count and returns the
                // new count; it receives the same k and p offsets.
                VisibleTilesNum = RenderText(k, p, (int)display_width, (int)display_height, VisibleTilesNum);                // Schriften hinzufügen

        // ab hier zeichnen
                ClearTiles();
                // Only entries with an index above 0 that lie within 48 pixels of the screen after
                // adding k and p reach AddTile, and they do so in buffer order.
                for (int s = 0; s < VisibleTilesNum; s++)
                {
                    if (visibleTiles[s].TileIndex > 0 && visibleTiles[s].X + k > -48f && visibleTiles[s].X + k < display_width + 48f && visibleTiles[s].Y + p > -48f && visibleTiles[s].Y + p < display_height + 48f)
                    {
                        if (visibleTiles[s].W == 0)
                            AddTile(visibleTiles[s].X + k, visibleTiles[s].Y + p, visibleTiles[s].Z, visibleTiles[s].TileIndex, 48, 48, true, zoomFactor);
                        else
                        AddTile(visibleTiles[s].X + k, visibleTiles[s].Y + p, visibleTiles[s].Z, visibleTiles[s].TileIndex, visibleTiles[s].W, visibleTiles[s].H, visibleTiles[s].Step48, visibleTiles[s].ZF);
                    }
                }

                // mix, mix2 and mix3 go to FlushTiles. Space flux sets 2, 3, 2; subspace levels -1
                // to -3 set mix to 5, 10 or 15; levels 1 and 2 set mix3 to 5 or 10; world peace
                // sets mix2 to 5. Later settings win, e.g. flux with level -2 gives 10, 3, 2.
                int mix = 0;
                int mix2 = 0;
                int mix3 = 0;

                if (SpaceFlux > 0)
                {
                    mix = 2;
                    mix2 = 3;
                    mix3 = 2;
                }
                switch (SubSpaceLevel)   // verwirbelt
                {
                    case -3:mix = 15; break;
                    case -2:mix = 10; break;
                    case -1:mix = 5; break;
                    case 1:mix3 = 5; break;
                    case 2:mix3 = 10; break;
                }
                if (iWorldPeace > 0)
                    mix2 = 5;
                // FlushTiles receives the zoom captured at the start of the frame.
                FlushTiles(false, factor, mix, mix2, mix3);

            }
            catch (Exception ex)
            {
                // Exceptions are only reported when C.DETAIL is above 2, and the message carries
                // the last DebugPhase stage reached.
                if (C.DETAIL > 2)
                    C.Report("Ex  UpdVisTil:" + DebugPhase + ":" + ex.Message);
            }


        }


	}
}
