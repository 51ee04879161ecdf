/*
 * Moves the peons of every tribe across a tile board, one round at a time, and redraws their tiles
 * as they go. MovePeons runs MovePeon on every peon of every tribe in TR. MovePeon reads a peon
 * and its PT type entry, takes up to Speed single-cell steps toward DX/DY, and writes the peon and
 * its tribe back into the shared lists at the end. Jumps, sidesteps around blocked cells and the
 * FIFO waypoint list WP steer the route, and counters on the peon decide when a stuck peon detours
 * or gives up. The three square range tests halt attackers near their target, while DeleteOldBases
 * and UpgradeStarBases act on the engine-less peons of one tribe.
 */
using System;
using System.Windows.Forms;
using System.Drawing;






namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Advances peon p of tribe s by up to its type's Speed steps. Nothing moves while the peon
        /// is dead or has Status 107, while any of the four hold counters is nonzero, or while
        /// SpaceFlux is nonzero and the tribe lacks TransDimensional. Even then the write-back at
        /// the end still runs. A peon away from DX/DY steps and then handles blocking; a peon
        /// already there takes its next waypoint. Both paths end with the checks that may cancel
        /// the destination.
        /// </summary>
        public void MovePeon(int s, int p)
        {


            // TR, P and PT are indexed directly, so s, p and the peon's Typ must be valid indices
            // before the call.
            Tribe TribesInstance = (Tribe)TR[s];
            Peon PeonInstance = (Peon)TribesInstance.P[p];
            // PT is shared by every peon with the same Typ, and this method only reads the entry.
            PeonTyp PeonTypeInstance = (PeonTyp)PT[PeonInstance.Typ];
            bool bMoved;
            // Both the local flag and the stored flag start false. The stored bMoved becomes true
            // only when a step below actually changes the peon's cell.
            bMoved = PeonInstance.bMoved = false;

            int g;
            int h;



            int k;

            if (PeonInstance.Live > 0 && PeonInstance.Status != 107)
            {
                // SpaceFlux stops every tribe's peons except those of tribes with TransDimensional
                // set.
                if (SpaceFlux == 0 || TribesInstance.TransDimensional)
                {
                    if (PeonInstance.BlackHoled == 0 && PeonInstance.Tractorized == 0 &&
                        PeonInstance.Stasifed == 0 && PeonInstance.PlasmaWebbed == 0)
                    {
                        // The peon is in transit while its cell differs from DX/DY; the else
                        // branch further down handles a peon that has arrived.
                        if (PeonInstance.DX != PeonInstance.X || PeonInstance.DY != PeonInstance.Y)
                        {
                            // g is the walk tile used to draw the peon, h the number of step
                            // passes this call, and k the foreground overlay tile. k starts at -1
                            // and becomes 9 for a selected peon of tribe SpNr - 1, the tribe whose
                            // events this code reports.
                            g = PeonTypeInstance.WalkAnimation;
                            h = PeonTypeInstance.Speed;
                            k = -1;
                            if (s == SpNr - 1)
                            {
                                // The selected flag is read from entry p of the OldPeon list in
                                // ShadowTribe SpNr - 1, so that list needs at least as many
                                // entries as the tribe's P list.
                                ShadowTile stPeon1 = (ShadowTile)((ShadowTribe)ST[SpNr - 1]).OldPeon[p];
                                if (stPeon1.bSelected)
                                    k = 9;

                            }
                            int t, j;

                            // Each pass makes at most one single-cell step, so a Speed of 3 gives
                            // up to three cells per call. Once the peon stands on DX/DY, the
                            // remaining passes do nothing.
                            for (t = 0; t < h; t++)
                            {

                                // The test is repeated on each pass because an earlier pass or a
                                // jump may already have reached DX/DY.
                                if (PeonInstance.DY != PeonInstance.Y || PeonInstance.DX != PeonInstance.X)
                                {
                                    j = 0;
                                    // The peon's tiles are lifted off its current cell before it
                                    // may leave. The middle layer is cleared, a selection or
                                    // Indicator1 overlay is removed, and for a peon with
                                    // EnergyAbsorbed above zero a FuelLeakAtA to FuelLeakAtC
                                    // ground tile is erased. The cell the peon ends on is drawn
                                    // again further down.
                                    gameBoard[PeonInstance.X, PeonInstance.Y].Middle = TileIndex.None;
                                    if (gameBoard[PeonInstance.X, PeonInstance.Y].Foreground == TileIndex.Indicator1 || gameBoard[PeonInstance.X, PeonInstance.Y].Foreground >= TileIndex.SelectTileA)
                                        gameBoard[PeonInstance.X, PeonInstance.Y].Foreground = TileIndex.None;
                                    if (PeonInstance.EnergyAbsorbed > 0)
                                    {
                                        if (gameBoard[PeonInstance.X, PeonInstance.Y].Ground >= TileIndex.FuelLeakAtA && gameBoard[PeonInstance.X, PeonInstance.Y].Ground <= TileIndex.FuelLeakAtC)
                                            gameBoard[PeonInstance.X, PeonInstance.Y].Ground = TileIndex.None;
                                    }

                                    // j encodes where the destination lies. 0 means same X with DY
                                    // smaller, 1 DX larger and DY smaller, 2 DX larger with same
                                    // Y, and on through 7, DX and DY both smaller. The eight cases
                                    // cover every pair in which DX/DY differ from X/Y, so one
                                    // always matches here. For example, from (10,10) toward (14,7)
                                    // DY < Y and DX > X, giving j = 1. dirx, diry and dirz are all
                                    // indexed by this j.
                                    if (PeonInstance.DY < PeonInstance.Y && PeonInstance.DX == PeonInstance.X)
                                    {
                                        j = 0;
                                    }
                                    else if (PeonInstance.DY < PeonInstance.Y && PeonInstance.DX > PeonInstance.X)
                                    {
                                        j = 1;
                                    }
                                    else if (PeonInstance.DY == PeonInstance.Y && PeonInstance.DX > PeonInstance.X)
                                    {
                                        j = 2;
                                    }
                                    else if (PeonInstance.DY > PeonInstance.Y && PeonInstance.DX > PeonInstance.X)
                                    {
                                        j = 3;
                                    }
                                    else if (PeonInstance.DY > PeonInstance.Y && PeonInstance.DX == PeonInstance.X)
                                    {
                                        j = 4;
                                    }
                                    else if (PeonInstance.DY > PeonInstance.Y && PeonInstance.DX < PeonInstance.X)
                                    {
                                        j = 5;
                                    }
                                    else if (PeonInstance.DY == PeonInstance.Y && PeonInstance.DX < PeonInstance.X)
                                    {
                                        j = 6;
                                    }
                                    else if (PeonInstance.DY < PeonInstance.Y && PeonInstance.DX < PeonInstance.X)
                                    {
                                        j = 7;
                                    }

                                    // jumpgate
                                    bool bMovedSinceJump = false;
                                    // A star-gate jump needs the tribe's bStarGate, a type with
                                    // engines, a destination more than 8 cells away on at least
                                    // one axis, and a type Typ other than 3. For example, (10,10)
                                    // to (19,10) is far enough, but (10,10) to (18,17) is not.
                                    if (TribesInstance.bStarGate)
                                    {
                                        if (PeonTypeInstance.Engines > 0)
                                        {
                                            if (Math.Abs(PeonInstance.X - PeonInstance.DX) > 8 || Math.Abs(PeonInstance.Y - PeonInstance.DY) > 8)
                                            {
                                                if (PeonTypeInstance.Typ != 3) // no colony or star base
                                                {
                                                    int x, y, dx, dy;
                                                    x = PeonInstance.X;
                                                    y = PeonInstance.Y;
                                                    dx = PeonInstance.DX;
                                                    dy = PeonInstance.DY;
                                                    // Look4NearestTC works on copies of the start and
                                                    // the destination, so the peon's own coordinates
                                                    // stay unchanged. The jump needs a point found near
                                                    // both, within 4 of the start and within 6 of the
                                                    // destination. The peon must also already face
                                                    // dirz[j] with Smooth at 12. A start at (50,50) with
                                                    // a found point at (53,48) passes, since both
                                                    // differences are under 4.
                                                    if (Look4NearestTC(s, ref x, ref y, false) &&
                                                        Look4NearestTC(s, ref dx, ref dy, false) &&
                                                        Math.Abs(PeonInstance.X - x) < 4 &&
                                                        Math.Abs(PeonInstance.Y - y) < 4 &&
                                                         Math.Abs(PeonInstance.DX - dx) < 6 &&
                                                        Math.Abs(PeonInstance.DY - dy) < 6 &&
                                                        PeonInstance.Angle == dirz[j] &&
                                                        PeonInstance.Smooth == 12)
                                                    {

                                                        // The jump places a Typ 27 thing with Amount 2 at
                                                        // the departure cell and plays Teleportsound there.
                                                        // It then moves the peon straight onto DX/DY and
                                                        // places a second such thing at the arrival cell.
                                                        // bMovedSinceJump then keeps the old jump gate from
                                                        // also firing in this pass.
                                                        Thing t2;
                                                        t2 = new Thing();
                                                        t2.X = PeonInstance.X;
                                                        t2.Y = PeonInstance.Y;
                                                        t2.Typ = 27;
                                                        t2.Amount = 2;
                                                        AddThing(t2);

                                                        PlayFightSound(t2.X, t2.Y, Teleportsound);

                                                        PeonInstance.X = PeonInstance.DX;
                                                        PeonInstance.Y = PeonInstance.DY;
                                                        // The peon is stored back at once because the step
                                                        // code below re-reads it from TribesInstance.P.
                                                        TribesInstance.P[p] = PeonInstance;

                                                        t2 = new Thing();
                                                        t2.X = PeonInstance.X;
                                                        t2.Y = PeonInstance.Y;
                                                        t2.Typ = 27;
                                                        t2.Amount = 2;
                                                        AddThing(t2);

                                                        bMovedSinceJump = true;

                                                    }



                                                }
                                            }
                                        }
                                    }
                                    
                                    
                                    // old jumpgate
                                    if (!bMovedSinceJump)
                                    {
                                        // The old jump gate needs a found point only near the
                                        // start. It moves the peon a fixed 8 cells per axis toward
                                        // the destination instead of landing on it.
                                        if (TribesInstance.bJumpGate)
                                        {
                                            if (PeonTypeInstance.Engines > 0)
                                            {
                                                if (Math.Abs(PeonInstance.X - PeonInstance.DX) > 8 || Math.Abs(PeonInstance.Y - PeonInstance.DY) > 8)
                                                {
                                                    if (PeonTypeInstance.Typ != 3) // no colony or star base
                                                    {
                                                        int x, y;
                                                        x = PeonInstance.X;
                                                        y = PeonInstance.Y;
                                                        
                                                        if (Look4NearestTC(s, ref x, ref y, false) &&
                                                            Math.Abs(PeonInstance.X - x) < 4 &&
                                                            Math.Abs(PeonInstance.Y - y) < 4 &&
                                                            PeonInstance.Angle == dirz[j] &&
                                                            PeonInstance.Smooth == 12)
                                                        {

                                                            Thing t2;
                                                            t2 = new Thing();
                                                            t2.X = PeonInstance.X;
                                                            t2.Y = PeonInstance.Y;
                                                            t2.Typ = 27;
                                                            t2.Amount = 2;
                                                            AddThing(t2);

                                                            PlayFightSound(t2.X, t2.Y, Teleportsound);

                                                            // The four tests run in order on the already updated
                                                            // X and Y. For example, from (40,40) toward (60,20),
                                                            // X becomes 48 and Y becomes 32.
                                                            if (PeonInstance.DX < PeonInstance.X)
                                                                PeonInstance.X = PeonInstance.X - 8;
                                                            if (PeonInstance.DX > PeonInstance.X)
                                                                PeonInstance.X = PeonInstance.X + 8;
                                                            if (PeonInstance.DY < PeonInstance.Y)
                                                                PeonInstance.Y = PeonInstance.Y - 8;
                                                            if (PeonInstance.DY > PeonInstance.Y)
                                                                PeonInstance.Y = PeonInstance.Y + 8;
                                                            // Stored back for the same reason as the star-gate
                                                            // jump, since the step code re-reads the list entry.
                                                            TribesInstance.P[p] = PeonInstance;

                                                            t2 = new Thing();
                                                            t2.X = PeonInstance.X;
                                                            t2.Y = PeonInstance.Y;
                                                            t2.Typ = 27;
                                                            t2.Amount = 2;
                                                            AddThing(t2);



                                                        }



                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // teleport device
                                    if (!bMovedSinceJump && (bool)PeonTypeInstance.Extras[33])
                                    {
                                        // The teleport device in Extras[33] needs no found point.
                                        // It fires only while teleported is 0 and then sets it to
                                        // 100, and nothing in this method lowers that value again.
                                        // It moves the peon 8 cells per axis in the same way as
                                        // the old jump gate.
                                        if (PeonTypeInstance.Engines > 0)
                                        {
                                            if (Math.Abs(PeonInstance.X - PeonInstance.DX) > 8 || Math.Abs(PeonInstance.Y - PeonInstance.DY) > 8)
                                            {
                                                if (PeonInstance.Angle == dirz[j] &&
                                                    PeonInstance.Smooth == 12 && PeonInstance.teleported == 0)
                                                // shows a animation before the hyper space
                                                {
                                                    PeonInstance.teleported = 100;

                                                    Thing t2;
                                                    t2 = new Thing();
                                                    t2.X = PeonInstance.X;
                                                    t2.Y = PeonInstance.Y;
                                                    t2.Typ = 27;
                                                    t2.Amount = 2;
                                                    AddThing(t2);

                                                    PlayFightSound(t2.X, t2.Y, Teleportsound);

                                                    if (PeonInstance.DX < PeonInstance.X)
                                                        PeonInstance.X = PeonInstance.X - 8;
                                                    if (PeonInstance.DX > PeonInstance.X)
                                                        PeonInstance.X = PeonInstance.X + 8;
                                                    if (PeonInstance.DY < PeonInstance.Y)
                                                        PeonInstance.Y = PeonInstance.Y - 8;
                                                    if (PeonInstance.DY > PeonInstance.Y)
                                                        PeonInstance.Y = PeonInstance.Y + 8;
                                                    TribesInstance.P[p] = PeonInstance;

                                                    t2 = new Thing();
                                                    t2.X = PeonInstance.X;
                                                    t2.Y = PeonInstance.Y;
                                                    t2.Typ = 27;
                                                    t2.Amount = 2;
                                                    AddThing(t2);



                                                }


                                            }
                                        }
                                    }
                                    #region MoveChecks
                                    // FreePeon decides whether the peon may enter a neighbouring
                                    // cell. The direct direction j is tried first, then (j + 1) %
                                    // 8, then (j + 7) % 8, which is j - 1 without going negative.
                                    // For j = 0 the fallbacks are 1 and 7; for j = 7 they are 0
                                    // and 6. The first accepted index replaces j.
                                    if (FreePeon(s, p, (PeonInstance.X + dirx[j]), (PeonInstance.Y + diry[j])))
                                    {
                                        bMoved = true;
                                        PeonInstance.RumbelCtr = 0;
                                    }
                                    else
                                    {
                                        int k2;
                                        k2 = (j + 1) % 8;
                                        if (FreePeon(s, p, (PeonInstance.X + dirx[k2]), (PeonInstance.Y + diry[k2])))
                                        {
                                            j = k2;
                                            bMoved = true;
                                        }
                                        else
                                        {
                                            k2 = (j + 7) % 8;
                                            if (FreePeon(s, p, (PeonInstance.X + dirx[k2]), (PeonInstance.Y + diry[k2])))
                                            {
                                                j = k2;
                                                bMoved = true;
                                            }
                                        }

                                    }

                                    // move

                                    if (bMoved)
                                    {

                                        // The tribe and peon are re-read from the shared lists, so
                                        // this step starts from the stored peon, including any
                                        // position a jump stored above.
                                        TribesInstance = (Tribe)TR[s];
                                        PeonInstance = (Peon)TribesInstance.P[p];

                                        // A step is taken only when the peon already faces dirz[j]
                                        // and Smooth has reached 12, and the step resets Smooth to
                                        // 0. Otherwise the peon stays put and its stored bMoved is
                                        // false. The local bMoved is still true, so the call is
                                        // not counted as blocked.
                                        if (PeonInstance.Angle == dirz[j] && PeonInstance.Smooth == 12)
                                        {
                                            PeonInstance.Y = PeonInstance.Y + diry[j];
                                            PeonInstance.X = PeonInstance.X + dirx[j];
                                            PeonInstance.bMoved = true;
                                            PeonInstance.Smooth = 0;
                                        }
                                        else
                                        {
                                            PeonInstance.bMoved = false;
                                        }


                                        // k becomes the overlay tile for the peon's cell. Types
                                        // with WalkAnimation below 600 use WalkAnimation + 8, so
                                        // 120 gives 128. Higher values take a fixed tile per
                                        // Class, and classes 3 and 4 choose by the type's Typ and
                                        // the peon's BannerColor. Any other Class leaves k as it
                                        // was: -1, 9 or the value from an earlier pass.
                                        if (PeonTypeInstance.WalkAnimation < 600)
                                        {
                                            k = PeonTypeInstance.WalkAnimation + 8;
                                        }
                                        else
                                        {
                                            switch (PeonTypeInstance.Class)
                                            {
                                                case 0:
                                                    {
                                                        k = 608;
                                                    }
                                                    break;
                                                case 1:
                                                    {
                                                        k = 668;
                                                    }
                                                    break;
                                                case 2:
                                                    {
                                                        k = 748;
                                                    }
                                                    break;
                                                case 3:
                                                    {
                                                        // For example, Typ 7 with BannerColor 1 or 7 selects
                                                        // 838, and Typ 0 with BannerColor 6 selects 848. Typ
                                                        // 0 with BannerColor 3 matches neither list and gets
                                                        // 828.
                                                        if ((PeonTypeInstance.Typ == 0 && PeonInstance.BannerColor == 1) ||
                                                            (PeonTypeInstance.Typ == 1 && PeonInstance.BannerColor == 2) ||
                                                            (PeonTypeInstance.Typ == 4 && PeonInstance.BannerColor == 4) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 1) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 7))

                                                        {
                                                            k = 838;
                                                        }
                                                        else if ((PeonTypeInstance.Typ == 0 && PeonInstance.BannerColor == 2) ||
                                                         (PeonTypeInstance.Typ == 0 && PeonInstance.BannerColor == 6) ||
                                                         (PeonTypeInstance.Typ == 1 && PeonInstance.BannerColor == 3) ||
                                                         (PeonTypeInstance.Typ == 4 && PeonInstance.BannerColor == 2)
                                                         )
                                                        {
                                                            k = 848;
                                                        }
                                                        else
                                                        {
                                                            k = 828;
                                                        }
                                                    }
                                                    break;
                                                case 4:
                                                    {
                                                        // Ten Typ and BannerColor pairs select 918, and
                                                        // everything else gets 908. For example, Typ 5
                                                        // selects 918 only with BannerColor 0.
                                                        if ((PeonTypeInstance.Typ == 1 && PeonInstance.BannerColor == 7) ||
                                                            (PeonTypeInstance.Typ == 3 && PeonInstance.BannerColor == 3) ||
                                                            (PeonTypeInstance.Typ == 4 && PeonInstance.BannerColor == 2) ||
                                                            (PeonTypeInstance.Typ == 4 && PeonInstance.BannerColor == 5) ||
                                                            (PeonTypeInstance.Typ == 5 && PeonInstance.BannerColor == 0) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 0) ||
                                                            (PeonTypeInstance.Typ == 1 && PeonInstance.BannerColor == 1) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 3) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 4) ||
                                                            (PeonTypeInstance.Typ == 7 && PeonInstance.BannerColor == 7)
                                                            )
                                                        {
                                                            k = 918;
                                                        }
                                                        else
                                                        {
                                                            k = 908;
                                                        }

                                                    }
                                                    break;
                                                case 5:
                                                    {
                                                        k = 988;
                                                    }
                                                    break;
                                                case 6:
                                                    {
                                                        k = 1588;
                                                    }
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        // Any accepted direction resets BoredCtr and is recorded
                                        // in Dir, including a fallback direction, even when no
                                        // step was taken in this pass.
                                        PeonInstance.BoredCtr = 0;
                                        PeonInstance.Dir = (int)j;

                                        TribesInstance.P[p] = PeonInstance;


                                    }
                                    else
                                    {
                                        // With all three cells refused, RumbelCtr counts the
                                        // blocked pass and this pass draws k as -1. Past 50, the
                                        // detour logic below takes over.
                                        PeonInstance.RumbelCtr = PeonInstance.RumbelCtr + 1;
                                        k = -1;
                                    }
                                    #endregion // MoveChecks
                                    // The peon's current cell is redrawn whether or not it moved.
                                    // Antaran peons use AntaranBase for engine-less types and
                                    // otherwise an icon offset by Class. Singular types draw the
                                    // walk tile g. Pirate peons with Typ below 5 draw from
                                    // BosconianStandardShip when bBosconian is set. All others
                                    // draw g plus BannerColor, so each banner colour has its own
                                    // tile after g.
                                    if (TribesInstance.bAntarans)
                                    {
                                        if (PeonTypeInstance.Engines == 0)
                                        {
                                            gameBoard[PeonInstance.X, PeonInstance.Y].Middle = TileIndex.AntaranBase;
                                        }
                                        else
                                        {
                                            gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)(AntaranFirstIcon + PeonTypeInstance.Class);
                                        }


                                    }
                                    else if (PeonTypeInstance.bSingular)
                                    {
                                        gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)(g);
                                        // A BosconianBattleShip swaps to other tiles as
                                        // StructuredRemained falls. The limits come from
                                        // BaseArmor[Class] * ArmorMultiplier[Armor] * spread,
                                        // where spread is 3 with Extras[2] and 1 otherwise, using
                                        // integer maths left to right. For a product of 30 with
                                        // spread 1, the limits are 30 / 3 * 2 = 20 and 30 / 3 =
                                        // 10. At 20 or below the tile is WalkAnimation + 10; at 10
                                        // or below the second test replaces it with WalkAnimation
                                        // + 20.
                                        if (PeonInstance.Typ == BosconianBattleShip)
                                        {
                                            int spread = 1;
                                            if ((bool)PeonTypeInstance.Extras[2])
                                                spread = 3;
                                            if (PeonInstance.StructuredRemained <= BaseArmor[PeonTypeInstance.Class] * ArmorMultiplier[PeonInstance.Armor] * spread / 3 * 2)
                                            {
                                                gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)(PeonTypeInstance.WalkAnimation + 10);

                                            }
                                            if (PeonInstance.StructuredRemained <= BaseArmor[PeonTypeInstance.Class] * ArmorMultiplier[PeonInstance.Armor] * spread / 3)
                                            {
                                                gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)(PeonTypeInstance.WalkAnimation + 20);

                                            }
                                        }
                                    }
                                    else if (TribesInstance.bPirates && bBosconian && PeonInstance.Typ < 5)
                                    {
                                        gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)BosconianStandardShip[PeonInstance.Typ];
                                        
                                    }
                                    else
                                    {
                                        gameBoard[PeonInstance.X, PeonInstance.Y].Middle = (TileIndex)(g) + PeonInstance.BannerColor;
                                    }
                                    // Only types outside 5 to 7 get the overlay k. It is written
                                    // only when that layer is empty or holds a selection tile, so
                                    // other foreground tiles on the cell are kept.
                                    if (PeonInstance.Typ < 5 || PeonInstance.Typ > 7)
                                    {

                                        if ((gameBoard[PeonInstance.X, PeonInstance.Y].Foreground == TileIndex.None)
                                            || gameBoard[PeonInstance.X, PeonInstance.Y].Foreground >= TileIndex.SelectTileA)
                                            gameBoard[PeonInstance.X, PeonInstance.Y].Foreground = (TileIndex)k;
                                    }

                                }

                            }
                            // A peon with no accepted step in any pass, and with RumbelCtr past
                            // 50, looks for a way around. Without waypoints it plans a detour;
                            // with waypoints it heads for the oldest stored one instead.
                            if (!bMoved && PeonInstance.RumbelCtr > 50)
                            {
                                if (PeonInstance.WP.Count == 0)
                                {
                                    // try to find a way around "arround the block"
                                    int bd, bc;
                                    // bd is LookAroundCtr after the increment and serves as the
                                    // detour distance. It grows by one each call that reaches
                                    // here, so repeated blocking tries cells 1, 2, 3 and more
                                    // away, up to bc = 128.
                                    bc = 128;
                                    PeonInstance.LookAroundCtr++;
                                    bd = PeonInstance.LookAroundCtr;
                                    int be;
                                    if (bd <= bc)
                                    {
                                        // AngryCtr counts these attempts as well. Past MSGMAX, a
                                        // peon that CloseBy reports near its destination gives the
                                        // destination up by taking its own cell, unless Status is
                                        // 108 or 109.
                                        if ((PeonInstance.AngryCtr = PeonInstance.AngryCtr + 1) > MSGMAX)
                                        {

                                            if (CloseBy(PeonInstance.X, PeonInstance.Y, PeonInstance.DX, PeonInstance.DY))
                                            {
                                                if (PeonInstance.Status != 108 && PeonInstance.Status != 109)
                                                {
                                                    PeonInstance.DX = PeonInstance.X;
                                                    PeonInstance.DY = PeonInstance.Y;
                                                    PeonInstance.AngryCtr = 0;
                                                }
                                            }
                                        }
                                        // Each detour pushes the current destination onto WP and
                                        // aims DX/DY bd cells across the line of travel. DX > X
                                        // tries (X, Y + bd), DX < X tries (X, Y - bd), DY > Y
                                        // tries (X + bd, Y) and DY < Y tries (X - bd, Y). Each
                                        // test sees the DX/DY left by the one before. So a peon at
                                        // (10,10) heading for (20,12) with bd 1 first gets WP
                                        // [(20,12)] and destination (10,11). The DY > Y test then
                                        // sees 11 > 10 and may push (10,11) and aim for (11,10).
                                        be = 0;
                                        if ((PeonInstance.DX > PeonInstance.X) && FreePeon(s, p, PeonInstance.X, PeonInstance.Y + bd))
                                        {
                                            Point pt;
                                            pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                            PeonInstance.WP.Add(pt);
                                            PeonInstance.DX = PeonInstance.X;
                                            PeonInstance.DY = PeonInstance.Y + bd;
                                            be = 4;
                                        }
                                        if (!bMoved && (PeonInstance.DX < PeonInstance.X) && FreePeon(s, p, PeonInstance.X, PeonInstance.Y - bd))
                                        {
                                            Point pt;
                                            pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                            PeonInstance.WP.Add(pt);
                                            PeonInstance.DX = PeonInstance.X;
                                            PeonInstance.DY = PeonInstance.Y - bd;
                                            be = 0;
                                        }
                                        if (!bMoved && (PeonInstance.DY > PeonInstance.Y) && FreePeon(s, p, PeonInstance.X + bd, PeonInstance.Y))
                                        {
                                            Point pt;
                                            pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                            PeonInstance.WP.Add(pt);
                                            PeonInstance.DX = PeonInstance.X + bd;
                                            PeonInstance.DY = PeonInstance.Y;
                                            switch (be)
                                            {
                                                case 0:
                                                    be = 1;
                                                    break;
                                                case 4:
                                                    be = 3;
                                                    break;
                                                default:
                                                    be = 2;
                                                    break;
                                            }
                                        }
                                        if (!bMoved && (PeonInstance.DY < PeonInstance.Y) && FreePeon(s, p, PeonInstance.X - bd, PeonInstance.Y))
                                        {
                                            Point pt;
                                            pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                            PeonInstance.WP.Add(pt);
                                            PeonInstance.DX = PeonInstance.X - bd;
                                            PeonInstance.DY = PeonInstance.Y;
                                            switch (be)
                                            {
                                                case 0:
                                                    be = 7;
                                                    break;
                                                case 4:
                                                    be = 5;
                                                    break;
                                                default:
                                                    be = 6;
                                                    break;
                                            }
                                        }
                                        if (bMoved)
                                        {
                                            PeonInstance.Dir = be;
                                        }

                                    }
                                    else
                                    {


                                        //try glancing blows
                                        bd = bd / 4 * 3;
                                        // bd was cut to three quarters by integer division, so 129
                                        // becomes 32 * 3 = 96. On three rounds in four, when Round
                                        // % 4 is not 0, the detour runs diagonally. DX > X tries
                                        // (X + bd, Y - bd), DX < X tries (X - bd, Y + bd), DY > Y
                                        // tries (X + bd, Y + bd) and DY < Y tries (X - bd, Y -
                                        // bd). Each pushes the old destination onto WP as above.
                                        if (Round % 4 > 0)
                                        {
                                            if ((PeonInstance.DX > PeonInstance.X)
                                                && FreePeon(s, p, (PeonInstance.X + bd), (PeonInstance.Y - bd)))
                                            {
                                                Point pt;
                                                pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                                PeonInstance.WP.Add(pt);
                                                PeonInstance.DX = PeonInstance.X + bd;
                                                PeonInstance.DY = PeonInstance.Y - bd;


                                            }
                                            if ((PeonInstance.DX < PeonInstance.X)
                                                && FreePeon(s, p, (PeonInstance.X - bd), (PeonInstance.Y + bd)))
                                            {
                                                Point pt;
                                                pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                                PeonInstance.WP.Add(pt);
                                                PeonInstance.DX = PeonInstance.X - bd;
                                                PeonInstance.DY = PeonInstance.Y + bd;

                                            }

                                            if (!bMoved && (PeonInstance.DY > PeonInstance.Y)
                                                && FreePeon(s, p, (PeonInstance.X + bd), (PeonInstance.Y + bd)))
                                            {
                                                Point pt;
                                                pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                                PeonInstance.WP.Add(pt);
                                                PeonInstance.DX = PeonInstance.X + bd;
                                                PeonInstance.DY = PeonInstance.Y + bd;

                                            }

                                            if (!bMoved && (PeonInstance.DY < PeonInstance.Y)
                                                && FreePeon(s, p, (PeonInstance.X - bd), (PeonInstance.Y - bd)))
                                            {
                                                Point pt;
                                                pt = new Point(PeonInstance.DX, PeonInstance.DY);
                                                PeonInstance.WP.Add(pt);
                                                PeonInstance.DX = PeonInstance.X - bd;
                                                PeonInstance.DY = PeonInstance.Y - bd;

                                            }
                                        }
                                    }
                                    // Once LookAroundCtr passes bc the search ends. The counter
                                    // becomes -1, WP is emptied and the destination becomes the
                                    // current cell, so the peon stops and any detour set in this
                                    // call is dropped. The next search starts at 0 after the
                                    // increment. The report appears only when DETAIL is above 2.
                                    if (PeonInstance.LookAroundCtr > bc)
                                    {
                                        PeonInstance.LookAroundCtr = -1;
                                        if (DETAIL > 2)
                                            Report(PeonInstance.Name + " stopped");

                                        PeonInstance.WP.Clear();
                                        PeonInstance.DX = PeonInstance.X;
                                        PeonInstance.DY = PeonInstance.Y;
                                    }
                                    // A LookAroundCtr below -bc restarts the search count at 1.
                                    if (PeonInstance.LookAroundCtr < -bc)
                                    {
                                        PeonInstance.LookAroundCtr = 1;
                                    }

                                }
                                else // try next waypoint
                                {
                                    // The blocked peon replaces its destination with WP[0] and
                                    // removes that entry, so waypoints are used oldest first.
                                    Point p2;
                                    p2 = (Point)PeonInstance.WP[0];
                                    PeonInstance.DX = p2.X;
                                    PeonInstance.DY = p2.Y;
                                    PeonInstance.WP.RemoveAt(0);
                                }
                            }
                            else
                            {
                                // Reaching the destination with no waypoints left clears
                                // LookAroundCtr and AngryCtr, so the next blocked route starts its
                                // detours at distance 1 again. The cockpit message is shown only
                                // for peon PENR of tribe SpNr - 1 while ListMode is 4.
                                if (PeonInstance.WP.Count == 0 && PeonInstance.X == PeonInstance.DX && PeonInstance.Y == PeonInstance.DY)
                                {
                                    PeonInstance.LookAroundCtr = 0;
                                    PeonInstance.AngryCtr = 0;
                                    if (SpNr - 1 == s && ListMode == 4 && PENR == p)
                                    {
                                        AddCockpitMessage("Arrived.");

                                    }
                                }

                            }
                            // BoredCtr is cleared for every peon that was in transit this call,
                            // whether it stepped or not.
                            PeonInstance.BoredCtr = 0;




                            // RestlessCtr counts calls without an accepted step. Past MSGMAX, a
                            // peon with Status 1 or Typ 0 whose destination is one of its eight
                            // neighbour cells stops where it is. Status becomes 1, DX/DY and
                            // ResX/ResY take its current cell, and the counter restarts.
                            if (!bMoved)
                            {
                                if ((PeonInstance.RestlessCtr = PeonInstance.RestlessCtr + 1) > MSGMAX)
                                //  giving up: stop
                                {
                                    if (PeonInstance.Status == 1 || PeonInstance.Typ == 0)
                                    {
                                        bool bCloseBy;
                                        bCloseBy = false;
                                        for (int i = 0; i < 8; i++)
                                        {
                                            if ((PeonInstance.X + dirx[i] == PeonInstance.DX) &&
                                                (PeonInstance.Y + diry[i] == PeonInstance.DY))
                                                bCloseBy = true;
                                        }
                                        if (bCloseBy)
                                        {
                                            PeonInstance.Status = 1;
                                            PeonInstance.RestlessCtr = 0;
                                            PeonInstance.DX = PeonInstance.ResX = PeonInstance.X;
                                            PeonInstance.DY = PeonInstance.ResY = PeonInstance.Y;
                                            if (s + 1 == SpNr)
                                                Report("Forced Stop CloseBy");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // The peon is already at DX/DY. A selection overlay is removed, and
                            // the next waypoint, if any, becomes the destination for the following
                            // call.
                            if (gameBoard[PeonInstance.X, PeonInstance.Y].Foreground >= TileIndex.SelectTileA)

                            {

                                gameBoard[PeonInstance.X, PeonInstance.Y].Foreground = TileIndex.None;
                            }

                            if (PeonInstance.WP.Count > 0)
                            {
                                Point pt;
                                pt = (Point)PeonInstance.WP[0];
                                PeonInstance.DX = pt.X;
                                PeonInstance.DY = pt.Y;
                                PeonInstance.WP.RemoveAt(0);
                            }
                            else
                            {
                                // With no waypoints the peon idles, so BoredCtr rises each call
                                // and RestlessCtr is cleared.
                                PeonInstance.BoredCtr++;
                                PeonInstance.RestlessCtr = 0;


                                // fill a waypoint if it is a base!
                                if (PeonTypeInstance.Engines == 0)
                                {

                                    // An engine-less peon gets the eight cells around its planet
                                    // as waypoints, in dirx/diry order 0 to 7. The planet is found
                                    // through the peon's g, s and p indices into Universe. One
                                    // waypoint is taken per idle call, and the list is refilled
                                    // once empty, so the base keeps cycling round the planet.
                                    GalaxyStruct GalaxyInstance;
                                    GalaxyInstance = (GalaxyStruct)Universe.Galaxy[PeonInstance.g];
                                    StarStruct StarInstance;
                                    StarInstance = (StarStruct)GalaxyInstance.Star[PeonInstance.s];
                                    PlanetStruct PlanetInstance2;
                                    PlanetInstance2 = (PlanetStruct)StarInstance.Planet[PeonInstance.p];
                                    for (int dod = 0; dod < 8; dod++)
                                    {
                                        Point p2;
                                        p2 = new Point(PlanetInstance2.X + dirx[dod], PlanetInstance2.Y + diry[dod]);
                                        PeonInstance.WP.Add(p2);
                                    }
                                }
                            }
                        }
                        // The peon is still short of its destination with no waypoints. A peon
                        // near its target by CloseBy counts up RumbelCtr and, past 200, is stopped
                        // on its current cell.
                        if (PeonInstance.X != PeonInstance.DX || PeonInstance.Y != PeonInstance.DY)
                        {
                            if (PeonInstance.WP.Count == 0)

                            {
                                if (CloseBy(PeonInstance.X, PeonInstance.Y, PeonInstance.DX, PeonInstance.DY))
                                {
                                    PeonInstance.RumbelCtr = PeonInstance.RumbelCtr + 1;
                                    // If bot sticks to planet, make him stop
                                    if (PeonInstance.RumbelCtr > 200)
                                    {
                                        PeonInstance.DX = PeonInstance.X;
                                        PeonInstance.DY = PeonInstance.Y;
                                        PeonInstance.RumbelCtr = 0;
                                        if (DETAIL > 2 && SpNr - 1 == s)
                                            Report(PeonInstance.Name + " stopped");
                                    }
                                }
                                // Peons whose type has engines and whose Stance is above 1 stop
                                // once their target is in reach. Status 101 checks peon EnemyPeon
                                // of tribe EnemyTribe with InWeaponRange. Status 102 treats
                                // EnemyPeon as a town-centre index for TCInWeaponRange. Status 103
                                // treats it as an index into T for MobInWeaponRange.
                                if (PeonTypeInstance.Engines > 0 && PeonInstance.Stance > 1)
                                {
                                    if (PeonInstance.Status == 101 && InWeaponRange(PeonInstance.X, PeonInstance.Y,
                                        PeonInstance.EnemyTribe, PeonInstance.EnemyPeon))
                                    {
                                        PeonInstance.DX = PeonInstance.X;
                                        PeonInstance.DY = PeonInstance.Y;
                                        PeonInstance.RumbelCtr = 0;
                                        if (DETAIL > 2 && SpNr - 1 == s)
                                            Report("Enemy in Range:" + PeonInstance.Name + " stopped");
                                    }
                                    if (PeonInstance.Status == 102 && TCInWeaponRange(PeonInstance.X, PeonInstance.Y,
                                        PeonInstance.EnemyTribe, PeonInstance.EnemyPeon))
                                    {
                                        PeonInstance.DX = PeonInstance.X;
                                        PeonInstance.DY = PeonInstance.Y;
                                        PeonInstance.RumbelCtr = 0;
                                        if (DETAIL > 2 && SpNr - 1 == s)
                                            Report("enemy tc in Range:" + PeonInstance.Name + " stopped");
                                    }
                                    if (PeonInstance.Status == 103 && MobInWeaponRange(PeonInstance.X, PeonInstance.Y,
                                        PeonInstance.EnemyPeon))
                                    {
                                        PeonInstance.DX = PeonInstance.X;
                                        PeonInstance.DY = PeonInstance.Y;
                                        PeonInstance.RumbelCtr = 0;
                                        if (DETAIL > 2 && SpNr - 1 == s)
                                            Report("monster in Range:" + PeonInstance.Name + " stopped");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The peon and tribe are written back even when the guards above skipped all movement,
            // so TR holds whatever this call left.
            TribesInstance.P[p] = PeonInstance;
            TR[s] = TribesInstance;
            
        }



        /// <summary>
        /// Returns true when (x, y) lies within 4 cells on both axes of living peon p of tribe s, a
        /// square 9 cells wide. For a peon at (10,10), any point from (6,6) to (14,14) counts. A p
        /// at or past the end of the tribe's P list, or a peon with Live 0 or less, gives false. s
        /// indexes TR directly.
        /// </summary>
        public bool InWeaponRange(int x, int y, int s, int p)
        {
            bool bInRange;
            bInRange = false;
            Tribe TribesInstance;
            TribesInstance = (Tribe)TR[s];
            if (p < TribesInstance.P.Count)
            {
                Peon PeonInstance;
                PeonInstance = (Peon)TribesInstance.P[p];
                PeonTyp PeonTypeInstance;
                PeonTypeInstance = (PeonTyp)PT[PeonInstance.Typ];
                if (PeonInstance.Live > 0)
                {
                    {
                        int range;
                        range = 4;
                        if (x >= (PeonInstance.X - range) && x <= (PeonInstance.X + range) &&
                            y >= (PeonInstance.Y - range) && y <= (PeonInstance.Y + range))
                        {
                            bInRange = true;
                        }
                    }

                }
            }
            return bInRange;
        }
        /// <summary>
        /// Uses the same square test as InWeaponRange with a range of 3 around town centre t of
        /// tribe s, a square 7 cells wide. A t past the end of TownCenter, or a centre with Live 0
        /// or less, gives false.
        /// </summary>
        public bool TCInWeaponRange(int x, int y, int s, int t)
        {
            bool bInRange;
            bInRange = false;
            Tribe TribesInstance;
            TribesInstance = (Tribe)TR[s];
            
            if (t < TribesInstance.TownCenter.Count)
            {
                TC TCI;
                TCI = (TC)TribesInstance.TownCenter[t];
                
                if (TCI.Live > 0)
                {
                    {
                        int range;
                        range = 3; // 3 for towncenter
                        if (x >= (TCI.X - range) && x <= (TCI.X + range) &&
                            y >= (TCI.Y - range) && y <= (TCI.Y + range))
                        {
                            bInRange = true;
                        }
                    }

                }
            }

            return bInRange;
        }
        /// <summary>
        /// Tests (x, y) against thing m in T with a range of 4, after checking m against both ends
        /// of T. Only a thing whose Amount exceeds 5 can be in range, so the Amount 2 things placed
        /// by jumps never count.
        /// </summary>
        public bool MobInWeaponRange(int x, int y, int m)
        {
            bool bInRange;
            bInRange = false;

            if (m >= 0 && m < T.Count)
            {
                Thing ThingInstance;
                ThingInstance = (Thing)T[m];
                if (ThingInstance.Amount > 5)
                {
                    {
                        int range;
                        range = 4;
                        if (x >= (ThingInstance.X - range) && x <= (ThingInstance.X + range) &&
                            y >= (ThingInstance.Y - range) && y <= (ThingInstance.Y + range))
                        {
                            bInRange = true;
                        }
                    }
                }
            }

            return bInRange;
        }        
        /// <summary>
        /// Moves every peon once per call, tribes in TR order and peons in P order, so earlier
        /// peons move before later ones in the same round. The tribe fetched here supplies only the
        /// count; MovePeon reads and stores its own entries.
        /// </summary>
        public void MovePeons()
        {
            int s;
            Tribe TribesInstance;
            for (s = 0; s < TR.Count; s++)
            {
                TribesInstance = (Tribe)TR[s];
                int p;
                for (p = 0; p < TribesInstance.P.Count; p++)
                {
                    MovePeon(s, p);

                }
            }
        }
        /// <summary>
        /// Sets Live to 0 for every living engine-less peon of tribe t whose g, s and p equal the
        /// given galaxy, star and planet indices. The entries stay in P at their indices.
        /// </summary>
        public void DeleteOldBases(int t, int g, int s, int p)
        {
            Tribe TribesInstance;
            TribesInstance = (Tribe)TR[t];

            for (int k2 = 0; k2 < TribesInstance.P.Count; k2++)
            {
                Peon PeonInstance;
                PeonInstance = (Peon)TribesInstance.P[k2];
                PeonTyp PeonTypeInstance;
                PeonTypeInstance = (PeonTyp)PT[PeonInstance.Typ];
                if (PeonTypeInstance.Engines == 0 &&
                    g == PeonInstance.g &&
                    s == PeonInstance.s &&
                    p == PeonInstance.p &&
                    PeonInstance.Live > 0)
                {
                    PeonInstance.Live = 0;
                    TribesInstance.P[k2] = PeonInstance;
                }
            }
            TR[t] = TribesInstance;
        }

        /// <summary>
        /// Brings each engine-less peon of tribe s up to the tribe's current technology. Weapons
        /// are pointed at the best shot types, and a missing anti-missile mount is added when the
        /// tribe has that weapon. Computer, armour and shield levels are copied, type extras are
        /// switched on from the tribe's extras, and all four shield entries are recalculated.
        /// </summary>
        public void UpgradeStarBases(int s)
        {
            Tribe TribesInstance;
            TribesInstance = (Tribe)TR[s];
            for (int k2 = 0; k2 < TribesInstance.P.Count; k2++)
            {
                Peon PeonInstance;
                PeonInstance = (Peon)TribesInstance.P[k2];
                PeonTyp PeonTypeInstance;
                PeonTypeInstance = (PeonTyp)PT[PeonInstance.Typ];
                if (PeonTypeInstance.Engines == 0)
                {
                    // upgrade best weapons
                    bool bAntiMissileAvailable;
                    bAntiMissileAvailable = false;
                    for (int k3 = 0; k3 < PeonInstance.Weapon.Count; k3++)
                    {
                        Weapon WeaponInstance;
                        WeaponInstance = (Weapon)PeonInstance.Weapon[k3];
                        // Mounts are checked heavy first, then point defence, then by the WT flags
                        // of their current wTyp. Each replacement sets Typ to the index a GetBest
                        // function returns and copies wTyp from that STyp entry, so the mount's
                        // weapon type follows the new shot.
                        if (WeaponInstance.bHeavyMount)
                        {
                            int i;
                            i = GetBestHvShot(s);
                            ShotTyp STI;
                            STI = (ShotTyp)STyp[i];
                            WeaponInstance.Typ = i;
                            WeaponInstance.wTyp = STI.wTyp;
                            PeonInstance.Weapon[k3] = WeaponInstance;
                        }
                        else if (WeaponInstance.bPD)
                        {
                            int i;
                            i = GetBestPDShot(s);
                            ShotTyp STI;
                            STI = (ShotTyp)STyp[i];
                            WeaponInstance.Typ = i;
                            WeaponInstance.wTyp = STI.wTyp;
                            PeonInstance.Weapon[k3] = WeaponInstance;

                        }
                        else
                        {
                            WeaponTyp WTI;
                            WTI = (WeaponTyp)WT[WeaponInstance.wTyp];
                            if (WTI.bMissile)
                            {
                                int i;
                                i = GetBestMissileShot(s);
                                ShotTyp STI;
                                STI = (ShotTyp)STyp[i];
                                WeaponInstance.Typ = i;
                                WeaponInstance.wTyp = STI.wTyp;
                                PeonInstance.Weapon[k3] = WeaponInstance;
                            }
                            else if (WTI.bBeam)
                            {
                                int i;
                                i = GetBestShot(s);
                                ShotTyp STI;
                                STI = (ShotTyp)STyp[i];
                                WeaponInstance.Typ = i;
                                WeaponInstance.wTyp = STI.wTyp;
                                PeonInstance.Weapon[k3] = WeaponInstance;
                            }
                            else if (WTI.bAntiMissile)
                            {
                                // An existing anti-missile mount is left as it is; it only marks
                                // that no new one is needed.
                                bAntiMissileAvailable = true;
                            }
                        }
                    }
                    // The added mount uses shot type 15 and weapon type 5, with Range from
                    // STyp[15], arc 4 and Amount Class - 2, which is 3 for a Class 5 base. It is
                    // built either way but added only when the tribe's Weapon[5] entry is true.
                    if (!bAntiMissileAvailable)
                    {

                        ShotTyp STI;
                        STI = (ShotTyp)STyp[15];
                        Weapon w;
                        w = new Weapon();
                        w.Typ = 15;
                        w.wTyp = 5;
                        w.Reload = 0;
                        w.Range = STI.Range;
                        w.Amount = PeonTypeInstance.Class - 2;
                        w.Arc = 4;
                        if ((bool)TribesInstance.Weapon[5])
                            PeonInstance.Weapon.Add(w);
                    }
                    // Shield, copied here from the tribe, is the index into BaseShield used by the
                    // shield loop below.
                    PeonInstance.Computer = TribesInstance.iComputer;
                    PeonInstance.Armor = TribesInstance.iArmor;
                    PeonInstance.Shield = TribesInstance.iShield;

                    // Extras 31, 6 and 4 form a chain in which only the first tribe extra present
                    // is granted, and 4 is skipped when the type already has 6. The later extras
                    // are granted one by one, each only when the tribe has it. None of these steps
                    // sets a type extra back to false.
                    if ((bool)TribesInstance.Extras[31])
                    {
                        PeonTypeInstance.Extras[31] = true;
                    }
                    else if ((bool)TribesInstance.Extras[6])
                    {
                        PeonTypeInstance.Extras[6] = true;
                    }
                    else if (!(bool)PeonTypeInstance.Extras[6] && (bool)TribesInstance.Extras[4])
                    {
                        PeonTypeInstance.Extras[4] = true;
                    }

                    if ((bool)TribesInstance.Extras[32])
                    {
                        PeonTypeInstance.Extras[32] = true;
                    }
                    if ((bool)TribesInstance.Extras[2])
                    {
                        PeonTypeInstance.Extras[2] = true;
                    }
                    if ((bool)TribesInstance.Extras[3])
                    {
                        PeonTypeInstance.Extras[3] = true;
                    }
                    if ((bool)TribesInstance.Extras[27])
                    {
                        PeonTypeInstance.Extras[27] = true;
                    }
                    if ((bool)TribesInstance.Extras[35])
                    {
                        PeonTypeInstance.Extras[35] = true;
                    }
                    if ((bool)TribesInstance.Extras[36])
                    {
                        PeonTypeInstance.Extras[36] = true;
                    }
                    if ((bool)TribesInstance.Extras[9])
                    {
                        PeonTypeInstance.Extras[9] = true;
                    }
                    if ((bool)TribesInstance.Extras[8])
                    {
                        PeonTypeInstance.Extras[8] = true;
                    }
                    if ((bool)TribesInstance.Extras[18])
                    {
                        PeonTypeInstance.Extras[18] = true;
                    }


                    // Each of the four shield entries gets Power and MaxPower from
                    // BaseShield[Shield], raised by half with Extras[11] using integer division,
                    // so 7 becomes 10. MaxBuffer is 5 * Power * (1 + Class) at that point, so
                    // Power 10 at Class 2 gives 150. Extras[8] then sets Power and MaxPower to
                    // base + 3, replacing the Extras[11] value, while MaxBuffer keeps its earlier
                    // figure.
                    for (int s2 = 0; s2 < 4; s2++)
                    {
                        ShieldTyp STI;
                        STI = (ShieldTyp)PeonInstance.Shields[s2];
                        STI.Power = STI.MaxPower = BaseShield[PeonInstance.Shield];
                        if ((bool)PeonTypeInstance.Extras[11])
                        {
                            STI.Power = STI.MaxPower = BaseShield[PeonInstance.Shield] + BaseShield[PeonInstance.Shield] / 2;
                        }
                        STI.MaxBuffer = 5 * STI.Power * (1 + PeonTypeInstance.Class);

                        if ((bool)PeonTypeInstance.Extras[8])
                        {
                            STI.Power = STI.MaxPower = BaseShield[PeonInstance.Shield] + 3;
                        }

                        PeonInstance.Shields[s2] = STI;
                    }

                    // Extras are written to the PT entry, not to the peon. Every peon whose Typ
                    // indexes this entry therefore reads the change.
                    PT[PeonInstance.Typ] = PeonTypeInstance;

                    TribesInstance.P[k2] = PeonInstance;
                }
            }
        }







    }

}
