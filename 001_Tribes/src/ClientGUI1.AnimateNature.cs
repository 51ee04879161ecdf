/*
 * Runs one animation and behaviour step for the game form's map objects, the things held in T and
 * typed through TT, writing tiles into the Ground, Middle and Foreground layers of gameBoard.
 * AnimateNature works only on even values of Smooth. Each time it walks T once: it turns vehicles
 * toward the angle in dirz for their dir, steps frame counters for bombs, explosions and missiles,
 * spins carriers and gliders, and stamps carrier building tiles. While bEmpireStrikeBack is set,
 * it also draws or clears a nine-tile sprite. AddThing reuses free slots in T, GrowIt spreads a
 * plant onto grass, and TOSMonster moves a five-cell monster that attacks peons and town centres
 * and heals at its star base. Changed things are stored back into T at the same index.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Drawing2D;
using System.Collections;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// AnimateNature does its work only when this is even; Midavia frame numbers also add it to
        /// their index.
        /// </summary>
        public int Smooth = 0;
		/*
                    (0,-1) 0
            (-1,-1) 7       (1,0) 2
        (-1,0) 6                        (1,1) 3
            (0,1) 5     (1,1) 4

               (0,-1)
            7       1
        (-1,0)           (1,0)
            6       2
               (0,1)
        */
        public ArrayList TCT, WT;
        /// <summary>
        /// While true and bEmpireStrikeBack is false, AnimateNature calls CheckForEmpire as soon as
        /// a pass finds no thing of type 5 with Amount above 5.
        /// </summary>
        public bool bApocalypse = false;
        /// <summary>
        /// Cell of the last peon hit in melee by TOSMonster when that peon's tribe index was
        /// SpNr-1; HuntRound keeps the Round of that hit.
        /// </summary>
        public int Hunttx;
        public int Huntty;
        public int HuntRound;
        /// <summary>
        /// When true, AnimateNature draws the nine-tile sprite around T[0] and no longer sets type
        /// 5 frames in its second turning block.
        /// </summary>
        public bool bEmpireStrikeBack = false;
        /// <summary>
        /// When true, the sprite is cleared whatever the health of the DoomStarThing entry.
        /// </summary>
        public bool DeathStarDestroyed = false;
        /// <summary>
        /// Index in T whose Amount sets how damaged the sprite looks; it stays -1 until assigned,
        /// so it must hold a valid index before bEmpireStrikeBack becomes true, or T[-1] throws.
        /// </summary>
        public int DoomStarThing = -1;

        /// <summary>
        /// Each thing's Amount acts as health or as a state and frame counter, depending on its
        /// Typ; Amount above 5 is the alive test used throughout.
        /// </summary>
        public void AnimateNature()
        {
        	// Set when some type 5 thing still has Amount above 5; only tracked during the
        	// apocalypse and before bEmpireStrikeBack.
        	bool b = false;
			// Odd ticks do nothing, so everything below advances at half the rate Smooth is
			// counted.
			if(Smooth % 2 == 0)
			{
				AnimateGalaxies();
				for(int t = 0; t < T.Count; t++)
				{
                    Thing th = (Thing)T[t];
					if(bApocalypse && !bEmpireStrikeBack)
					{
						if(th.Typ == 5)
						{
							if(th.Amount > 5)
							{
								b = true;
							}
						}
					}
					// The sprite is positioned from T[0], while its health comes from
					// T[DoomStarThing]; it is handled once per pass, when t is 0.
					if(t == 0 && bEmpireStrikeBack) // the Death Star
					{
						Thing thx = (Thing)T[DoomStarThing];
						ThingTyp ttx = (ThingTyp)TT[thx.Typ];
						// The tile base moves by 3 once the health falls below half of AmountMax,
						// for example Amount 40 with AmountMax 100 gives 1466.
						int x = 1463;
						if(thx.Amount < ttx.AmountMax/2)
						{
							x = 1466;
						}
						// Tiles come in rows of ten: each group of three cells along a (1,1)
						// diagonal takes base+0..2, base+10..12 and base+20..22, and the groups
						// are shifted by (+2,-2) from each other.
						if(thx.Amount > 5 && DeathStarDestroyed == false)
						{
							// Fogged cells are left untouched, so the sprite shows only where the
							// map is uncovered.
							if(!IsFog(th.X-2,th.Y+2))
							{
								gameBoard[th.X-2,th.Y+2].Foreground = (TileIndex)(x+1);
							}
							if(!IsFog(th.X+1-2,th.Y+1+2))
							{
								gameBoard[th.X+1-2,th.Y+1+2].Foreground = (TileIndex)(x+2);
							}
							if(!IsFog(th.X-1-2,th.Y-1+2))
							{
								gameBoard[th.X-1-2,th.Y-1+2].Foreground = (TileIndex)(x);
							}
							if(!IsFog(th.X,th.Y))
							{
								gameBoard[th.X,th.Y].Foreground = (TileIndex)(x+11);
							}
							if(!IsFog(th.X+1,th.Y+1))
							{
								gameBoard[th.X+1,th.Y+1].Foreground = (TileIndex)(x+12);
							}
							if(!IsFog(th.X-1,th.Y-1))
							{
								gameBoard[th.X-1,th.Y-1].Foreground = (TileIndex)(x+10);
							}
							if(!IsFog(th.X+2,th.Y-2))
							{
								gameBoard[th.X+2,th.Y-2].Foreground = (TileIndex)(x+21);
							}
							if(!IsFog(th.X+1+2,th.Y+1-2))
							{
								gameBoard[th.X+1+2,th.Y+1-2].Foreground = (TileIndex)(x+22);
							}
							if(!IsFog(th.X+2-1,th.Y-1-2))
							{
								gameBoard[th.X+2-1,th.Y-1-2].Foreground = (TileIndex)(x+20);
							}
						}
						else
						{
							// The same nine cells are cleared once the health is 5 or below or the
							// sprite is marked destroyed.
							if(!IsFog(th.X-2,th.Y+2))
							{
								gameBoard[th.X-2,th.Y+2].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X+1-2,th.Y+1+2))
							{
								gameBoard[th.X+1-2,th.Y+1+2].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X-1-2,th.Y-1+2))
							{
								gameBoard[th.X-1-2,th.Y-1+2].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X,th.Y))
							{
								gameBoard[th.X,th.Y].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X+1,th.Y+1))
							{
								gameBoard[th.X+1,th.Y+1].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X-1,th.Y-1))
							{
								gameBoard[th.X-1,th.Y-1].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X+2,th.Y-2))
							{
								gameBoard[th.X+2,th.Y-2].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X+1+2,th.Y+1-2))
							{
								gameBoard[th.X+1+2,th.Y+1-2].Foreground = TileIndex.None;
							}
							if(!IsFog(th.X+2-1,th.Y-1-2))
							{
								gameBoard[th.X+2-1,th.Y-1-2].Foreground = TileIndex.None;
							}
						}
					}
                    // Types 0 to 5, 33, 36 and 38 turn toward dirz[dir] by 0.05 rad per block and
                    // snap when the remaining gap is smaller.
                    if (th.Amount > 5)
                    {
                        if (th.Typ < 6 || th.Typ == 33 || th.Typ == 36 || th.Typ == 38) // robodozer, fighter, Midavia, supersoldier, Nemonian
                        {
                            if (th.dir >= 0)
                            {
                                // Example: Angle 0.1 with target 6.0 gives a gap of 5.9, more than
                                // PI, so the angle goes down through 0.05 and 0, then wraps from
                                // -0.05 to about 6.23 and closes on 6.0 from above.
                                if (th.Angle < dirz[th.dir])
                                {
                                    if (dirz[th.dir] - th.Angle < 50 * 0.001f)
                                    {
                                        th.Angle = dirz[th.dir];
                                    }
                                    else
                                    {
                                        // A gap larger than PI means the shorter way runs the
                                        // other direction around the circle, so the step is
                                        // reversed and the result is kept in 0 to 2 PI.
                                        if (dirz[th.dir] - th.Angle > Math.PI)
                                        {
                                            th.Angle = th.Angle - 50 * 0.001f;
                                            if (th.Angle < 0)
                                            {
                                                th.Angle = th.Angle + (float)(2 * Math.PI);
                                            }
                                        }
                                        else
                                        {
                                            th.Angle = th.Angle + 50 * 0.001f;
                                        }
                                    }
                                }
                                else if (th.Angle > dirz[th.dir])
                                {
                                    if (th.Angle - dirz[th.dir] < 50 * 0.001f)
                                    {
                                        th.Angle = dirz[th.dir];
                                    }
                                    else
                                    {
                                        if (th.Angle - dirz[th.dir] > Math.PI)
                                        {
                                            th.Angle = th.Angle + 50 * 0.001f;
                                            if (th.Angle > (2 * Math.PI))
                                            {
                                                th.Angle = th.Angle - (float)(2 * Math.PI);
                                            }
                                        }
                                        else
                                        {
                                            th.Angle = th.Angle - 50 * 0.001f;
                                        }
                                    }
                                }
                                // The frame cycles with Round alone; types handled again in the
                                // second block below get their frame overwritten there.
                                ThingTyp tty = (ThingTyp)TT[th.Typ];
                                gameBoard[th.X,th.Y].Middle = (TileIndex)(tty.AnimationStart+(Round%tty.AnimationLength));
                                T[t] = th;
                            }
                        }
                    }

                    // For carriers, Amount is a state: 1 spins the carrier, and 2 to 5 stamp a
                    // building or wreck into the Ground layer.
                    if (th.Typ == 14) // carrier
                    {
                        switch(th.Amount)
                        {
                        // AngleDelta is added each pass and the sum is wrapped once it exceeds 2
                        // PI.
                        case 1:
                            th.Angle = th.Angle + th.AngleDelta;
                            if (th.Angle > (2 * Math.PI))
                            {
                                th.Angle = th.Angle - (float)(2 * Math.PI);
                            }
                            T[t] = th;
                            break;
                        // Each building uses the cells (0,0), (1,1), (2,-2) and (3,-1) from the
                        // carrier's cell, with tiles base, base+1, base+10 and base+11.
                        case 2: // building1
                        {
                            int i = 858;
                            gameBoard[th.X, th.Y].Ground = (TileIndex)i;
                            gameBoard[th.X+1, th.Y+1].Ground = (TileIndex)(i+1);
                            gameBoard[th.X+3, th.Y-1].Ground = (TileIndex)(i+11);
                            gameBoard[th.X+2, th.Y-2].Ground = (TileIndex)(i+10);
                            break;
						}
                        case 3: //building2
						{
                            int i = 808;
                            gameBoard[th.X, th.Y].Ground = (TileIndex)i;
                            gameBoard[th.X+1, th.Y+1].Ground = (TileIndex)(i+1);
                            gameBoard[th.X+3, th.Y-1].Ground = (TileIndex)(i+11);
                            gameBoard[th.X+2, th.Y-2].Ground = (TileIndex)(i+10);
                            break;
						}
                        case 4://building3
						{
                            int i = 878;
                            gameBoard[th.X, th.Y].Ground = (TileIndex)i;
                            gameBoard[th.X+1, th.Y+1].Ground = (TileIndex)(i+1);
                            gameBoard[th.X+3, th.Y-1].Ground = (TileIndex)(i+11);
                            gameBoard[th.X+2, th.Y-2].Ground = (TileIndex)(i+10);
                            break;
						}
                        case 5: // wreck
						{
                            int i = 928;
                            gameBoard[th.X, th.Y].Ground = (TileIndex)i;
                            gameBoard[th.X+1, th.Y+1].Ground = (TileIndex)(i+1);
                            gameBoard[th.X+3, th.Y-1].Ground = (TileIndex)(i+11);
                            gameBoard[th.X+2, th.Y-2].Ground = (TileIndex)(i+10);
                            break;
						}
                        }
                    }
                    
                    // Gliders spin 0.04 rad per pass at Amount 6 and 0.02 at Amount 10; any other
                    // Amount leaves the angle alone.
                    if (th.Typ == 30) // glider
                    {
                        if (th.Amount == 6) // driving,60
                        {
                            th.Angle = th.Angle + 40 * 0.001f;
                        }
                        if (th.Amount == 10) // flying,100
                        {
                            th.Angle = th.Angle + 20 * 0.001f;
                        }
                        if (th.Angle > (2 * Math.PI))
                        {
                            th.Angle = th.Angle - (float)(2 * Math.PI);
                        }
                        T[t] = th;
                    }

					ThingTyp tty2;
                    // For bombs and explosions, an Amount above 1 is a running frame counter; at
                    // Amount 1 the thing waits without changing.
                    if (th.Typ == 13 || th.Typ == 27) // bomb/exp
                    {
                        if (th.Amount > 1)
                        {
                            // The three cells used lie two steps each way along the anti-diagonal,
                            // so X and Y must be at least 2 and below MAXX-2 and MAXY-2 to stay on
                            // the board.
                            if (th.Amount < 13 && th.X < (MAXX - 2) && th.X >= 2 && th.Y < (MAXY - 2) && th.Y >= 2)
                            {
                                switch (th.Amount)
                                {
                                    case 12:
                                        gameBoard[th.X - 2,th.Y + 2].Foreground = TileIndex.None;
                                        gameBoard[th.X,th.Y].Foreground = TileIndex.None;
                                        gameBoard[th.X + 2,th.Y - 2].Foreground = TileIndex.None;
                                        break;
                                    // Frames 2 to 11 map to tile offsets 0 to 9, for example
                                    // Amount 2 gives 1110, 1120 and 1130, and Amount 11 gives
                                    // 1119, 1129 and 1139; Amount 12 clears them.
                                    default:
                                        gameBoard[th.X - 2,th.Y + 2].Foreground = (TileIndex)(1110 + th.Amount - 2);
                                        gameBoard[th.X,th.Y].Foreground = (TileIndex)(1120 + th.Amount - 2);
                                        gameBoard[th.X + 2,th.Y - 2].Foreground = (TileIndex)(1130 + th.Amount - 2);
                                        break;
                                }
                            }
                            // Counts 13 to 50 only wait; past 50 a bomb falls back to 1 and waits
                            // again, while an explosion drops to 0, which AddThing treats as a
                            // free slot.
                            th.Amount = th.Amount + 1;
                            if (th.Amount > 50)
                            {
                                th.Amount = 1;
                                if (th.Typ == 27)
                                {
                                    th.Amount = 0; //remove explosion
                                }
                            }
                            T[t] = th;
                        }
                    }
                    // Missiles follow the same frame counter on tiles 1550, 1560 and 1570, and are
                    // always set to 0 once the count passes 50.
                    if (th.Typ == 29) // mis
                    {
                        if (th.Amount > 1)
                        {
                            if (th.Amount < 13 && th.X < (MAXX - 2) && th.X >= 2 && th.Y < (MAXY - 2) && th.Y >= 2)
                            {
                                switch (th.Amount)
                                {
                                    case 12:
                                        gameBoard[th.X - 2,th.Y + 2].Foreground = TileIndex.None;
                                        gameBoard[th.X,th.Y].Foreground = TileIndex.None;
                                        gameBoard[th.X + 2,th.Y - 2].Foreground = TileIndex.None;
                                        break;
                                    default:
                                        gameBoard[th.X - 2,th.Y + 2].Foreground = (TileIndex)(1550 + th.Amount - 2);
                                        gameBoard[th.X,th.Y].Foreground = (TileIndex)(1560 + th.Amount - 2);
                                        gameBoard[th.X + 2,th.Y - 2].Foreground = (TileIndex)(1570 + th.Amount - 2);
                                        break;
                                }
                            }
                            th.Amount = th.Amount + 1;
                            if (th.Amount > 50)
                            {
                                th.Amount = 0; //remove explosion
                            }
                            T[t] = th;
                        }
                    }
                    // Types 0 to 5, 33 and 36 pass through this second block too, so they turn up
                    // to two steps, 0.1 rad, per pass, while type 38 gets only the first step.
                    if (th.Amount > 5)
                    {
                        if (th.Typ < 6 || th.Typ == 33 || th.Typ == 36) // robodozer, fighter, Midavia
                        {
                            if (th.dir >= 0)
                            {
                                if (th.Angle < dirz[th.dir])
                                {
                                    if (dirz[th.dir] - th.Angle < 50 * 0.001f)
                                    {
                                        th.Angle = dirz[th.dir];
                                    }
                                    else
                                    {
                                        if (dirz[th.dir] - th.Angle > Math.PI)
                                        {
                                            th.Angle = th.Angle - 50 * 0.001f;
                                            if (th.Angle < 0)
                                            {
                                                th.Angle = th.Angle + (float)(2 * Math.PI);
                                            }
                                        }
                                        else
                                        {
                                            th.Angle = th.Angle + 50 * 0.001f;
                                        }
                                    }
                                }
                                else if (th.Angle > dirz[th.dir])
                                {
                                    if (th.Angle - dirz[th.dir] < 50 * 0.001f)
                                    {
                                        th.Angle = dirz[th.dir];
                                    }
                                    else
                                    {
                                        if (th.Angle - dirz[th.dir] > Math.PI)
                                        {
                                            th.Angle = th.Angle + 50 * 0.001f;
                                            if (th.Angle > (2 * Math.PI))
                                            {
                                                th.Angle = th.Angle - (float)(2 * Math.PI);
                                            }
                                        }
                                        else
                                        {
                                            th.Angle = th.Angle - 50 * 0.001f;
                                        }
                                    }
                                }
                                tty2 = (ThingTyp)TT[th.Typ];
                                // Type 5 frames are not drawn here while bEmpireStrikeBack is set,
                                // so the frame from the first block stands.
                                if (th.Typ == 5)
                                {
                                    if(!bEmpireStrikeBack)
                                    {
                                        gameBoard[th.X,th.Y].Middle = (TileIndex)(tty2.AnimationStart+((Round+t)/2%tty2.AnimationLength));
                                    }
                                }
                                else
                                {
                                    // Midavia frames step by ten tiles, one row per frame, with
                                    // Smooth added to the frame number.
                                    if(th.Typ == 36) // Midavia
                                    {
										gameBoard[th.X,th.Y].Middle = (TileIndex)(tty2.AnimationStart+(((Round+t)/2+Smooth)%tty2.AnimationLength)*10);
                                    }
                                    else
                                    {
                                        // Adding t offsets each thing's cycle and dividing by 2
                                        // halves its speed: Round 7 and t 3 give 10/2 = 5, which
                                        // is frame 1 for an AnimationLength of 4.
                                        gameBoard[th.X,th.Y].Middle = (TileIndex)(tty2.AnimationStart+((Round+t)/2%tty2.AnimationLength));
                                    }
                                }
                                T[t] = th;
                            }
                        }
                    }
                }
				// Runs only after the whole list has been checked, so one living type 5 thing
				// anywhere holds it back.
				if(bApocalypse && !bEmpireStrikeBack && !b)
				{
					CheckForEmpire();
				}
			}
        }
        
        /// <summary>
        /// Puts th into the first slot whose Amount is 0 or less, skipping slots of types 8, 9, 10,
        /// 11 and 15; the flag b stops any later slot from being overwritten as well.
        /// </summary>
        private void AddThing(Thing th)
        {
            bool b = false;
            for (int i = 0; i < T.Count; i++)
            {
                if (b == false)
                {
                    Thing th2 = (Thing)T[i];
                    if (th2.Amount <= 0)
                    {
                        if (th2.Typ != 8 && th2.Typ != 9 && th2.Typ != 10 && th2.Typ != 11 && th2.Typ != 15) // not shot
                        {
                            b = true;
                            T[i] = th;
                        }
                    }
                }
            }
            // With no reusable slot the list grows, so callers cannot rely on the index th ends up
            // at.
            if (b == false)
            {
                T.Add(th);
            }
        }

        /// <summary>
        /// Returns true when it plants, and false when no neighbour is grass with an empty Middle
        /// layer.
        /// </summary>
        public bool GrowIt(int x, int y, int plant)
        {
            bool b2 = false;
            for (int i = 0; i < 8; i++)
            {
                if (b2 == false)
                {
                    // The start direction rotates with Round, so repeated growth spreads in
                    // varying directions; for example at Round 10 the first neighbour tried is
                    // direction 2.
                    int xx = x + dirx[(i + Round) % 8];
                    int yy = y + diry[(i + Round) % 8];
					if(gameBoard[xx,yy].Ground == TileIndex.Grass)
					{
						if(gameBoard[xx,yy].Middle == TileIndex.None)
						{
                        	// Only the first matching neighbour changes, because b2 blocks every
                        	// later direction.
                        	gameBoard[xx,yy].Ground = (TileIndex)plant;
                        	b2 = true;
						}
					}
                }
            }
            return b2;
        }

        /// <summary>
        /// The monster covers five cells on a diagonal from (X,Y) to (X+4,Y+4); Amount is its
        /// health and must stay above 5 for it to act.
        /// </summary>
        private void TOSMonster(int t)
        {
            Thing th = (Thing)T[t];
            ThingTyp tty = (ThingTyp)TT[th.Typ];
            if (th.Amount > 5)
            {
                // Acts on one pass in four, staggered by t; on the other passes it only redraws
                // itself.
                if ((Round + t) % 4 == 0) // GUI
                {
                    // The home star base: the monster returns there when it has nothing to attack,
                    // and heals while it sits on it.
                    GalaxyStruct gal = (GalaxyStruct)Universe.Galaxy[th.g];
                    StarStruct st = (StarStruct)gal.Star[th.s];
                    int di = -1;
                    int dix = 0;
                    int diy = 0;
                    int p = th.X;
                    int r = th.Y;
                    // s and v go in as the search cell at the monster's far end and come back as
                    // tribe and peon indices when a peon is found within 15.
                    int s = p + 4;
                    int v = r + 4;
                    // p and r are only read by the report below and are reset before the town
                    // centre search.
                    if (th.bTravelling == false)
                    {
                        p = st.X;
                        r = st.Y;
                    }
                    int distmax = 15; // Peon
                    bool bAggroed = false;
                    if (Look4NearestPeon(th.Friend-1, ref s, ref v,distmax))
                    {
                        if(DETAIL>2)
                        {
                            Report("Monster Aggro Ship "+p+" "+r);
						}
                        int savei = s;
                        int savec = v;
                        Tribe tr = (Tribe)TR[savei];
                        Peon pe = (Peon)tr.P[savec];
                        PeonTyp pt = (PeonTyp)PT[pe.Typ];
                        // Steps are taken from the monster's own cell while it travels, and from
                        // the star base's cell otherwise; when GetDir returns -1, dix and diy stay
                        // 0.
                        if (th.bTravelling)
                        {
                            di = GetDir(th.X,th.Y,pe.X,pe.Y); //use thing's origin
                            if (di >= 0)
                            {
                                dix = dirx[di];
                                diy = diry[di];
                            }
                        }
                        else
                        {
                            di = GetDir(st.X,st.Y,pe.X,pe.Y); //use StarBase's origin
                            if (di >= 0)
                            {
                                dix = dirx[di];
                                diy = diry[di];
                            }
                        }

                        // Melee happens only when the next step lands exactly on the peon's cell.
                        if ((th.X + dix == pe.X && th.Y + diy == pe.Y))
                        {
                            // The hunt cell and round are recorded only for peons of tribe index
                            // SpNr-1.
                            if (savei == SpNr - 1)
                            {
                                Hunttx = pe.X;
                                Huntty = pe.Y;
                                HuntRound = Round;
                            }
                            int dam = 50;
                            AddScore(th.X,th.Y,dam,0,0);
                            // Armor absorbs damage first and any excess goes to the structure:
                            // armor 30 against 50 leaves armor 0 and takes 20 off the structure,
                            // while armor 80 drops to 30.
                            if (pe.ArmorRemained > 0)
                            {
                                if (pe.ArmorRemained > dam)
                                {
                                    pe.ArmorRemained = pe.ArmorRemained - dam;
                                }
                                else
                                {
                                    pe.StructuredRemained = pe.StructuredRemained - dam + pe.ArmorRemained;
                                    pe.ArmorRemained = 0;
                                }
                            }
                            else
                            {
                                pe.StructuredRemained = pe.StructuredRemained - dam;
                            }
                            if (pe.StructuredRemained <= 0)
                            {
                                pe.Live = 0;
                                // A destroyed peon with no engines switches off buildings 2 to 4
                                // of every town centre of its tribe on the same g, s and p.
                                if (pt.Engines == 0)
                                {
                                    // in city
                                    for(int cl = 0;cl<tr.TownCenter.Count;cl++)
                                    {
                                        TC tcl = (TC)tr.TownCenter[cl];
                                        if(tcl.g == pe.g && tcl.s == pe.s && tcl.p == pe.p)
                                        {
                                            tcl.Building[2] = false;
                                            tcl.Building[3] = false;
                                            tcl.Building[4] = false;
                                            tr.TownCenter[cl] = tcl;
                                            Report("Starbase "+tcl.Name+" deactivated");
                                        }
                                    }
                                }
                            }

                            if(DETAIL>2)
                            {
                                Report("Monster ATTACK Peon "+(1+r)+" for "+((th.Typ+1)*5)+" to "+pe.Live);
                            }
                            // The monster is redrawn at its cells after the strike.
                            for(int u = 0;u < 5;u++)
							{
								gameBoard[th.X+u,th.Y+u].Middle = (TileIndex)(tty.AnimationStart+u);
							}
							// v and s are still the peon and tribe indices, so the changed peon
							// and tribe go back to their places in the lists.
							tr.P[v] = pe;
                            TR[s] = tr;
                        }
                        // Fires on one pass in eight, which with the outer test is every other
                        // acting pass, and only when the peon lies within 17 cells on both axes of
                        // the cell at X+4,Y+4.
                        if ((Round + t) % 8 == 0 && System.Math.Abs(th.X + 4 - pe.X) < 18 && System.Math.Abs(th.Y + 4 - pe.Y) < 18) // GUI
                        {
                            bAggroed = true;
                            gameBoard[th.X+4,th.Y+4].Middle = (TileIndex)68; // animation
                            // The shot starts one step from the far end, toward the target, with s
                            // and v still holding the tribe and peon indices and the flag set to
                            // true.
                            NewShot(tty.ShotTyp, th.X + dix + 4, th.Y + diy + 4, s, v, 7, true, th.Friend-1, -1, 1);
                            ShotTyp shtyp = (ShotTyp)STyp[tty.ShotTyp];
                            WeaponTyp wepty = (WeaponTyp)WT[shtyp.wTyp];
                            PlayFightSound(th.X,th.Y,wepty.AttackSound);
                        }
                        if(DETAIL>3)
                        {
                            Report("Spinrad Aggro"+dix+" "+diy);
                        }
                    }
                    di = -1;
                    // Town centres are searched from the far end with range 512; on success p and
                    // r come back as tribe and town centre indices.
                    distmax = 512;//pretty much everywhere
                    p = th.X + 4;
                    r = th.Y + 4;
                    if (Look4EnemyTC(th.Friend-1, ref p, ref r,distmax))
                    {
                        if(DETAIL>2)
						{
							Report("Spinrad Aggro TC "+(r+1)+" of Tribe "+(p+1));
						}
						int savei = p;
                        int savec = r;
                        Tribe itr = (Tribe)TR[savei];
                        TC itc = (TC)itr.TownCenter[savec];
                        TCTyp itct = (TCTyp)TCT[itc.Typ];
                        // The heading aims at the cell ten back on both axes from the town
                        // centre's cell; when GetDir returns -1, dix and diy keep their earlier
                        // values.
                        di = GetDir(th.X,th.Y,itc.X-10,itc.Y-10); //use thing's origin
                        if (di >= 0)
                        {
                            dix = dirx[di];
                            diy = diry[di];
                        }
                        // Fires only when (Round+t) is a multiple of 10 and, through the outer
                        // test, of 4, so once in 20 rounds, and only for headings 2, 3 or 4, for
                        // no heading, and within 17 cells; here s and v carry the town centre's
                        // cell and the flag is false.
                        if ((Round + t) % 10 == 0 && (di==2 || di==3 || di==4 || di==-1) && System.Math.Abs(th.X + 4 - itc.X) < 18 && System.Math.Abs(th.Y + 4 - itc.Y) < 18) // GUI
                        {
                            s = itc.X;
                            v = itc.Y;
                            bAggroed = true;
                            gameBoard[th.X+4,th.Y+4].Middle = (TileIndex)68; // animation
                            NewShot(tty.ShotTyp, th.X + 4 + dix, th.Y + 4 + diy, s, v, 7, false, th.Friend-1, -1, 1);
                            ShotTyp shtyp = (ShotTyp)STyp[tty.ShotTyp];
                            WeaponTyp wepty = (WeaponTyp)WT[shtyp.wTyp];
                            PlayFightSound(th.X,th.Y,wepty.AttackSound);
                        }
                    }
                    else if (bAggroed == false)
                    {
                        // With no target town centre and no shot fired, the monster heads back to
                        // its star base.
                        di = GetDir(th.X,th.Y,st.X,st.Y); //use StarBase's origin
                        if (di >= 0)
                        {
                            dix = dirx[di];
                            diy = diry[di];
                        }
                        // Heals by one Amount per acting pass while on the base cell, up to
                        // AmountMax.
                        if ((st.Y == th.Y && st.X == th.X) && th.Amount < tty.AmountMax) //080409 GUI Heal
                        {
                            th.Amount = th.Amount + 1;
                            T[t] = th;
                        }
                    }
                    // A monster that fired this pass stays in place; otherwise it steps toward the
                    // chosen heading.
                    if (bAggroed == false)
                    {
						th.bMoved = false;
                        if (di >= 0)
                        {
							bool abba = true;
                            th.dir = di; // facing
                            // Its own tiles are cleared before the target cells are tested, so its
                            // old cells are empty during the FreePeon checks.
                            for(int u = 0;u < 5;u++)
							{
								gameBoard[th.X+u,th.Y+u].Middle = TileIndex.None;
							}
							for(int u = 0;u < 5;u++)
							{
								// The move happens only when all five target cells pass FreePeon;
								// otherwise the monster is redrawn where it was and bMoved stays
								// false.
								if(!FreePeon(th.X+dix+u,th.Y+diy+u))
								{
									abba = false;
								}
							}
							if(abba)
							{
								th.X = th.X + dix;
								th.Y = th.Y + diy;
								th.bMoved = true;
							}
							for(int u = 0;u < 5;u++)
							{
								gameBoard[th.X+u,th.Y+u].Middle = (TileIndex)(tty.AnimationStart+u);
							}
						}
                        T[t] = th;
                    }
                }
				else
				{
					// On non-acting passes it only redraws in place and reports that it did not
					// move.
					th.bMoved = false;
					for(int u = 0;u < 5;u++)
					{
						gameBoard[th.X+u,th.Y+u].Middle = (TileIndex)(tty.AnimationStart+u);
					}
					T[t] = th;
				}
            }
            else
            {
                // A monster at Amount 5 or below has its five cells set to tiles 475 to 479.
                for (int u = 0;u < 5;u++)
                {
                    gameBoard[th.X+u,th.Y+u].Middle = (TileIndex)475+u; // clean up
                }
            }
        }
    }
}
