/*
 * Advances the map's moving and event objects by one step each time the methods run, with
 * everything read from and written back to shared lists and the gameBoard tile layers. Stars drift
 * around their galaxy's black hole and carry their planets with them. Planets also orbit their own
 * star and cycle animation frames. Special things in T react to the nearest ship: monster spawners
 * emit creatures, event markers pay out rewards or leaders, black holes pull ships in, and
 * wormholes teleport them. Every struct is copied out of its ArrayList, changed, and stored back
 * at the same index, and tile values on Ground, Middle and Foreground are kept in step with the
 * new positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{               
public partial class ClientGUI1 : System.Windows.Forms.Form
{

        /// <summary>
        /// Spawns a creature thing next to spawner T[t] once the round has passed a threshold set
        /// by the spawner's type, and then repeats on a fixed period. The new thing reuses the
        /// first dead slot in T (Amount &lt;= 0), or is appended when there is none, so T does not
        /// grow while dead entries exist.
        /// </summary>
        private void MonsterGenerator(int t)
        {
            ClientGUI1.Thing thing = (ClientGUI1.Thing)this.T[t];
            // Both the start round and the period grow with Typ. For Typ 56: spawning starts after
            // Round 1024 ((56-54)*512) and fires when (t + Round) is a multiple of 128 (64*(1+1)).
            // Adding t staggers spawners of the same type so they fire on different rounds.
            // FreePeon must also report the target cell up and to the right as free.
            if (this.Round > (thing.Typ - 54) * 512 && ((t + this.Round) % (64 * (1 + thing.Typ - 55)) == 0 && this.FreePeon(thing.X + 1, thing.Y - 1)))
            {
                ClientGUI1.Thing thing2 = new ClientGUI1.Thing();
                // The spawned creature's type sits four below the spawner's. For example, spawner
                // 56 makes type 52.
                thing2.Typ = thing.Typ - 4;
                // Default hit points are 75. Types 52, 53 and 54 override this with 100, 200 and
                // 500, so spawner 56 produces a 100-point creature and spawner 55 (child 51) keeps
                // 75.
                thing2.Amount = 75;
                switch (thing2.Typ)
                {
                    case 52:
                        thing2.Amount = 100;
                        break;
                    case 53:
                        thing2.Amount = 200;
                        break;
                    case 54:
                        thing2.Amount = 500;
                        break;
                }
                thing2.X = thing.X + 1;
                thing2.Y = thing.Y - 1;
                // A direction of -1 is stored as the initial heading.
                thing2.dir = -1;
                bool flag = false;
                // Once flag is set, later dead slots are left alone, so exactly one slot is
                // overwritten even when several are dead.
                for (int i = 0; i < this.T.Count; i++)
                {
                    if (!flag)
                    {
                        ClientGUI1.Thing thing3 = (ClientGUI1.Thing)this.T[i];
                        if (thing3.Amount <= 0)
                        {
                            flag = true;
                            this.T[i] = thing2;
                        }
                    }
                }
                // Reached only when no entry of T had Amount <= 0.
                if (!flag)
                {
                    this.T.Add(thing2);
                }
            }
        }

        /// <summary>
        /// Returns the name of the planet closest to (px1, py1) by Manhattan distance, or "outer
        /// space" when no planet lies under 200 steps away. The ref parameters are only read and
        /// copied into locals; the caller's values are never changed.
        /// </summary>
        public string Look4NearestPlanet(ref int px1, ref int py1)
        {
            int num = px1;
            int num2 = py1;

            // The 10000 start is larger than any accepted distance, because the test below also
            // requires a distance under 200.
            int num3 = 10000;
            string result = "outer space";
            for (int i = 0; i < this.Universe.Galaxy.Count; i++)
            {
                ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[i];
                for (int j = 0; j < galaxyStruct.Star.Count; j++)
                {
                    ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[j];
                    // Planets of stars frozen by a time space anomaly are skipped, so they cannot
                    // be reported as nearest.
                    if (starStruct.TimeSpaceAnomaly == 0)
                    {

                        for (int k = 0; k < starStruct.Planet.Count; k++)
                        {
                            ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[k];
                            int planetClosestPoint_1X = planetStruct.X;
                            int planetClosestPoint_1Y = planetStruct.Y;
                            int num4 = 0;
                            // The distance is |dx| + |dy|. For a search at (10,10) and a planet at
                            // (15,3), num4 = 5 + 7 = 12.
                            if (num < planetClosestPoint_1X)
                            {
                                num4 += planetClosestPoint_1X - num;
                            }
                            else
                            {
                                num4 += num - planetClosestPoint_1X;
                            }
                            if (num2 < planetClosestPoint_1Y)
                            {
                                num4 += planetClosestPoint_1Y - num2;
                            }
                            else
                            {
                                num4 += num2 - planetClosestPoint_1Y;
                            }
                            // The comparison is strict, so on equal distances the planet met first
                            // in Galaxy/Star/Planet order keeps the name.
                            if (num4 < num3 && num4 < 200)
                            {
                                num3 = num4;
                                result = planetStruct.Name;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Steps each planet's animation frame (Rot) and paints the matching Ground tile at the
        /// planet's cell. Frozen star systems are skipped. How often a planet's frame advances
        /// depends on its Spin.
        /// </summary>
        private void AnimatePlanets()
        {
            Random random = new Random();
            for (int i = 0; i < this.Universe.Galaxy.Count; i++)
            {
                ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[i];
                for (int j = 0; j < galaxyStruct.Star.Count; j++)
                {
                    ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[j];
                    if (starStruct.TimeSpaceAnomaly == 0)
                    {
                        for (int k = 0; k < starStruct.Planet.Count; k++)
                        {
                            ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[k];
                            // A planet advances when Round + k + Smooth is a multiple of Spin + 1,
                            // so Spin 0 advances on every call and Spin 3 on every fourth call.
                            // Adding the planet index k offsets the planets of one star, so they
                            // change frames on different calls.
                            if ((this.Round + k + this.Smooth) % (planetStruct.Spin + 1) == 0)
                            {
                                // Climate 11 planets use an 8-frame cycle on tiles 40 to 47.
                                if (planetStruct.Climate == 11)
                                {
                                    if (++planetStruct.Rot >= 8)
                                    {
                                        planetStruct.Rot = 0;
                                    }
                                    this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(40 + planetStruct.Rot);
                                }
                                else
                                {
                                    // Without an explicit animation, a planet cycles 10 frames
                                    // from Typ*10+90. For example, Typ 3 uses tiles 120 to 129.
                                    if (planetStruct.AnimationLength == 0)
                                    {
                                        if (++planetStruct.Rot >= 10)
                                        {
                                            planetStruct.Rot = 0;
                                        }
                                        this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.Typ * 10 + 90);
                                    }
                                    else
                                    {
                                        // Otherwise frames run from AnimationStart for
                                        // AnimationLength tiles, with Rot wrapping back to 0 at
                                        // the length.
                                        if (++planetStruct.Rot >= planetStruct.AnimationLength)
                                        {
                                            planetStruct.Rot = 0;
                                        }
                                        this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.AnimationStart);
                                    }
                                }
                            }
                            // The changed Rot is stored back into the star's planet list, so the
                            // next call continues from it; without this the frame would not
                            // persist.
                            starStruct.Planet[k] = planetStruct;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs one orbit step for every planet and counts down time space anomalies. A planet
        /// moves one cell in its current direction when its move timer expires. It stays inside a
        /// square of half-width Dist around its star and only enters cells whose Ground is below
        /// 10. Each planet's bMoved flag reports whether it moved this call.
        /// </summary>
        private void MovePlanets()
        {
            Random random = new Random();
            for (int i = 0; i < this.Universe.Galaxy.Count; i++)
            {
                ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[i];
                for (int j = 0; j < galaxyStruct.Star.Count; j++)
                {
                    ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[j];
                    // While a star is frozen, its counter drops by one per call and none of its
                    // planets move.
                    if (starStruct.TimeSpaceAnomaly > 0)
                    {
                        // The newscast fires on the call that takes the counter from 1 to 0, so it
                        // appears exactly once per anomaly.
                        if (starStruct.TimeSpaceAnomaly == 1)
                        {
                            this.AddMsg("GNN Newscast:  The time space anomaly that held the " + starStruct.Name + " star system frozen in time has ended. Contact has been reestablished, and colony production has returned to normal.");
                        }
                        starStruct.TimeSpaceAnomaly--;
                        // Stores the decremented counter back into the galaxy's star list.
                        galaxyStruct.Star[j] = starStruct;
                    }
                    else
                    {

                        for (int k = 0; k < starStruct.Planet.Count; k++)
                        {
                            ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[k];
                            // bMoved is cleared every call and set only at the end of a successful
                            // move below.
                            planetStruct.bMoved = false;
                            // A planet moves only when its timer is at 0. The timer is then reset
                            // to 32 for Climate 11 or 64 otherwise, so those planets move every 33
                            // or every 65 calls respectively.
                            if (planetStruct.MoveCtr > 0)
                            {
                                planetStruct.MoveCtr--;
                            }
                            else
                            {
                                if (planetStruct.Climate == 11)
                                {
                                    planetStruct.MoveCtr = 32;
                                }
                                else
                                {
                                    planetStruct.MoveCtr = 64;
                                }
                                // The target cell is one step along Dir, using the dirx/diry
                                // offset tables indexed 0 to 7.
                                int num = planetStruct.X + this.dirx[planetStruct.Dir];
                                int num2 = planetStruct.Y + this.diry[planetStruct.Dir];
                                // The bound is a square (Chebyshev) test against the star. With
                                // Dist 3 and the star at (50,50), a target at (54,49) is rejected
                                // because |50-54| = 4 > 3. A rejected step only advances Dir by
                                // two (mod 8), and the planet waits for its next timer expiry
                                // before trying the new direction.
                                if (Math.Abs(starStruct.X - num) > planetStruct.Dist || Math.Abs(starStruct.Y - num2) > planetStruct.Dist)
                                {
                                    planetStruct.Dir = (planetStruct.Dir + 2) % 8;
                                }
                                else
                                {
                                    // Ground values from 10 up are treated as occupied. Stars
                                    // paint Color+10 and planet frames paint 40 or more, so a
                                    // planet cannot step onto a star or another planet drawn with
                                    // those tiles.
                                    if ((int)this.gameBoard[num, num2].Ground < 10)
                                    {
                                        // Planets with Climate above 9 may move onto cells whose
                                        // Middle layer is occupied; the others need an empty
                                        // Middle.
                                        if (this.gameBoard[num, num2].Middle == ClientGUI1.TileIndex.None || planetStruct.Climate > 9)
                                        {
                                            // MoveTC receives the old cell, the new cell and the
                                            // direction before the planet's own position fields
                                            // change.
                                            this.MoveTC(planetStruct.X, planetStruct.Y, num, num2, planetStruct.Dir);
                                            this.gameBoard[planetStruct.X, planetStruct.Y].Ground = ClientGUI1.TileIndex.None;
                                            // The StarCross foreground marks the planet's cell.
                                            // When the planet leaves, that overlay becomes a
                                            // random backdrop variant from 510 to 529.
                                            if (this.gameBoard[planetStruct.X, planetStruct.Y].Foreground == ClientGUI1.TileIndex.StarCross)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = (ClientGUI1.TileIndex)(510 + random.Next(20));
                                            }
                                            planetStruct.X = num;
                                            planetStruct.Y = num2;
                                            // Repaints the planet at its new cell with the frame
                                            // it had, using the same three-way tile choice as
                                            // AnimatePlanets.
                                            if (planetStruct.Climate == 11)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(40 + planetStruct.Rot);
                                            }
                                            else
                                            {
                                                if (planetStruct.AnimationLength == 0)
                                                {
                                                    this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.Typ * 10 + 90);
                                                }
                                                else
                                                {
                                                    this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.AnimationStart);
                                                }
                                            }
                                            // The reverse swap: a backdrop variant from 510 to 529
                                            // under the arriving planet becomes StarCross.
                                            if ((int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground >= 510 && (int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground < 530)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = ClientGUI1.TileIndex.StarCross;
                                            }
                                            // Foreground overlays in 430 to 439 and in 470 to 474
                                            // are cleared where the planet lands.
                                            if ((int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground >= 430 && (int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground < 440)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = ClientGUI1.TileIndex.None;
                                            }
                                            if ((int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground >= 470 && (int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground < 475)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = ClientGUI1.TileIndex.None;
                                            }
                                            planetStruct.bMoved = true;
                                        }
                                    }
                                }
                            }
                            // Writes the planet back so its MoveCtr, Dir, position and bMoved
                            // survive this call.
                            starStruct.Planet[k] = planetStruct;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when any on-board cell of an 11 by 11 square, centred ten steps from (x,
        /// y) along direction d, has Ground of 10 or more. Cells off the board (Inside false) count
        /// as free.
        /// </summary>
        private bool FreeSpace(int x, int y, int d)
        {
            bool result = true;
            // The corner is the centre minus 5. For x=100, y=50 with dirx[d]=1 and diry[d]=0, the
            // centre is (110,50) and the scanned square spans x 105 to 115 and y 45 to 55.
            int num = x + this.dirx[d] * 10 - 5;
            int num2 = y + this.diry[d] * 10 - 5;
            for (int i = 0; i < 11; i++)
            {
                // After a hit, the remaining rows are skipped; the inner loop still finishes its
                // current row.
                if (result)
                {
                    for (int j = 0; j < 11; j++)
                    {
                        if (this.Inside(num + i, num2 + j) && (int)this.gameBoard[num + i, num2 + j].Ground >= 10)
                        {
                            result = false;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Moves each star one cell around its galaxy's black hole when its 1024-call timer
        /// expires, and drags the star's planets along in the same direction. Nothing happens while
        /// Round is at most 1. A star moves only if the cell ahead has free Ground and FreeSpace
        /// finds no occupied Ground in the square further ahead. Star and planet bMoved flags
        /// report which ones moved this call.
        /// </summary>
        private void MoveStars()
        {
            if (this.Round > 1)
            {
                Random random = new Random();
                for (int i = 0; i < this.Universe.Galaxy.Count; i++)
                {
                    ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[i];
                    for (int j = 0; j < galaxyStruct.Star.Count; j++)
                    {
                        ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[j];
                        starStruct.bMoved = false;
                        if (starStruct.MoveCtr > 0)
                        {
                            starStruct.MoveCtr--;
                        }
                        else
                        {
                            // The timer resets to 1024, so a star steps at most once every 1025
                            // calls.
                            starStruct.MoveCtr = 1024;
                            int num = starStruct.X + this.dirx[starStruct.Dir];
                            int num2 = starStruct.Y + this.diry[starStruct.Dir];
                            // This is the same square bound and turn-by-two rule used for planets,
                            // measured from BlackHoleX/BlackHoleY with the star's Dist.
                            if (Math.Abs(galaxyStruct.BlackHoleX - num) > starStruct.Dist || Math.Abs(galaxyStruct.BlackHoleY - num2) > starStruct.Dist)
                            {
                                starStruct.Dir = (starStruct.Dir + 2) % 8;
                            }
                            else
                            {
                                bool flag = false;
                                // Both the look-ahead square and the immediate target cell must
                                // have Ground below 10.
                                if (this.FreeSpace(num, num2, starStruct.Dir) && (int)this.gameBoard[num, num2].Ground < 10)
                                {
                                    flag = true;
                                }

                                for (int k = 0; k < starStruct.Planet.Count; k++)
                                {
                                    ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[k];
                                    int num3 = planetStruct.X + this.dirx[starStruct.Dir];
                                    int num4 = planetStruct.Y + this.diry[starStruct.Dir];
                                    if ((int)this.gameBoard[num, num2].Ground >= 10 || this.gameBoard[num, num2].Middle != ClientGUI1.TileIndex.None)
                                    {
                                        flag = false;
                                    }
                                }
                                // The star moves first, then its planets. Each planet moves only
                                // if its own target cell is free at the moment it is checked.
                                if (flag)
                                {
                                    this.gameBoard[starStruct.X, starStruct.Y].Ground = ClientGUI1.TileIndex.None;
                                    // Foreground 69+Color marks a star's cell and 75+Color marks a
                                    // star cell showing the cross. On leaving, these become random
                                    // backdrop variants in 490 to 509 and 510 to 529 respectively.
                                    if ((int)this.gameBoard[starStruct.X, starStruct.Y].Foreground == 69 + starStruct.Color)
                                    {
                                        this.gameBoard[starStruct.X, starStruct.Y].Foreground = (ClientGUI1.TileIndex)(490 + random.Next(20));
                                    }
                                    if ((int)this.gameBoard[starStruct.X, starStruct.Y].Foreground == 75 + starStruct.Color)
                                    {
                                        this.gameBoard[starStruct.X, starStruct.Y].Foreground = (ClientGUI1.TileIndex)(510 + random.Next(20));
                                    }
                                    starStruct.X = num;
                                    starStruct.Y = num2;
                                    // Star ground is Color+10, which is always 10 or more for
                                    // non-negative colours. This makes the star block planets and
                                    // FreeSpace checks.
                                    this.gameBoard[starStruct.X, starStruct.Y].Ground = (ClientGUI1.TileIndex)(starStruct.Color + 10);
                                    // The arriving star turns a backdrop variant back into its own
                                    // marker: 490 to 509 becomes 69+Color and 510 to 529 becomes
                                    // 75+Color.
                                    if ((int)this.gameBoard[starStruct.X, starStruct.Y].Foreground >= 490 && (int)this.gameBoard[starStruct.X, starStruct.Y].Foreground < 510)
                                    {
                                        this.gameBoard[starStruct.X, starStruct.Y].Foreground = (ClientGUI1.TileIndex)(69 + starStruct.Color);
                                    }
                                    if ((int)this.gameBoard[starStruct.X, starStruct.Y].Foreground >= 510 && (int)this.gameBoard[starStruct.X, starStruct.Y].Foreground < 530)
                                    {
                                        this.gameBoard[starStruct.X, starStruct.Y].Foreground = (ClientGUI1.TileIndex)(75 + starStruct.Color);
                                    }
                                    starStruct.bMoved = true;
                                    // Every planet is shifted by the star's Dir, not by its own
                                    // orbit direction, so the orbit pattern keeps its shape
                                    // relative to the star.
                                    for (int k = 0; k < starStruct.Planet.Count; k++)
                                    {
                                        ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[k];
                                        int num3 = planetStruct.X + this.dirx[starStruct.Dir];
                                        int num4 = planetStruct.Y + this.diry[starStruct.Dir];
                                        // A planet is left behind if its target still has Ground
                                        // of 10 or more. Planets are handled in list order, so a
                                        // planet whose target is another planet's tile that has
                                        // not moved yet stays in place.
                                        if ((int)this.gameBoard[num3, num4].Ground < 10)
                                        {
                                            // Same tile bookkeeping as a planet's own orbit step:
                                            // MoveTC, clear old ground, swap the StarCross and
                                            // 510–529 overlays, and repaint the current frame at
                                            // the new cell.
                                            this.MoveTC(planetStruct.X, planetStruct.Y, num3, num4, starStruct.Dir);
                                            this.gameBoard[planetStruct.X, planetStruct.Y].Ground = ClientGUI1.TileIndex.None;
                                            if (this.gameBoard[planetStruct.X, planetStruct.Y].Foreground == ClientGUI1.TileIndex.StarCross)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = (ClientGUI1.TileIndex)(510 + random.Next(20));
                                            }
                                            planetStruct.X = num3;
                                            planetStruct.Y = num4;
                                            if (planetStruct.Climate == 11)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(40 + planetStruct.Rot);
                                            }
                                            else if (planetStruct.AnimationLength == 0)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.Typ * 10 + 90);
                                            }
                                            else
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Ground = (ClientGUI1.TileIndex)(planetStruct.Rot + planetStruct.AnimationStart);
                                            }
                                            if ((int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground >= 510 && (int)this.gameBoard[planetStruct.X, planetStruct.Y].Foreground < 530)
                                            {
                                                this.gameBoard[planetStruct.X, planetStruct.Y].Foreground = ClientGUI1.TileIndex.StarCross;
                                            }
                                            planetStruct.bMoved = true;
                                        }
                                        starStruct.Planet[k] = planetStruct;
                                    }
                                }
                            }
                        }
                        // Stores the star back, including its MoveCtr, Dir, position and bMoved.
                        galaxyStruct.Star[j] = starStruct;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves event marker T[t] when a ship of an ordinary tribe is within reach. The marker
        /// is tied to planet thing.p of star thing.s in galaxy thing.g. Depending on Typ it pays BC
        /// or research, grants technologies, hires a leader or founds a colony, and it usually sets
        /// Amount to 0 so it fires only once. When an event fires visibly, an info sprite is placed
        /// near the marker's screen position.
        /// </summary>
        private void NatureEvents(int t)
        {
            ClientGUI1.Thing thing = (ClientGUI1.Thing)this.T[t];
            // Markers with Amount 0 or less are already used up and are ignored.
            if (thing.Amount > 0)
            {
                bool Flashing = false;
                ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[thing.g];
                ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[thing.s];

                // If the planet index is beyond the star's planet list, the method returns before
                // writing anything back.
                if (thing.p >= starStruct.Planet.Count) return;

                ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[thing.p];
                // Every type except 30 follows its planet, so the search below starts from the
                // planet's current cell. Type 30 sits at its own fixed position.
                if (thing.Typ != 30)
                {
                    thing.X = planetStruct.X;
                    thing.Y = planetStruct.Y;
                }

                int spNr3 = thing.X;
                int y = thing.Y;
                // On success, spNr3 holds the index into TR of the finder's tribe; the y result is
                // not used here.
                if (this.Look4NearestPeon(-1, ref spNr3, ref y, 4))
                {
                    ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)this.TR[spNr3];
                    // Antaran and pirate ships never trigger these events, and the marker stays in
                    // place for later finders.
                    if (!tribe.bAntarans && !tribe.bPirates)
                    {
                        ClientGUI1.ThingTyp thingTyp = (ClientGUI1.ThingTyp)this.TT[thing.Typ];

                        switch (thing.Typ)
                        {
                            // For types 6 and 7, any tribe consumes the marker. The BC reward and
                            // flash only happen after round 3, so a find in rounds 1 to 3 uses it
                            // up without pay.
                            case 6:
                                if (this.Round > 3)
                                {
                                    tribe.BC += 50;
                                    this.TR[spNr3] = tribe;
                                    if (spNr3 == this.SpNr - 1)
                                    {
                                        this.AddMsg("Space Debris: Valuable remnants of ship wreckage are found orbiting one of the planets, and has already been quickly converted to 50 BC.");
                                    }
                                    Flashing = true;
                                }
                                thing.Amount = 0;
                                break;

                            case 7:
                                if (this.Round > 3)
                                {
                                    Flashing = true;
                                    tribe.BC += 100;
                                    this.TR[spNr3] = tribe;
                                    if (spNr3 == this.SpNr - 1)
                                    {
                                        this.AddMsg("Pirate Cache: A pirate's stash is found on one of the planets and contained 100 BC.");
                                    }
                                }
                                thing.Amount = 0;
                                break;

                            // Types 8, 9, 11 and 15 are consumed only when the finder is tribe
                            // SpNr - 1, the tribe addressed as "your Empire"; other tribes leave
                            // them untouched. No BC is added here.
                            case 8:
                                if (spNr3 == this.SpNr - 1)
                                {
                                    Flashing = true;
                                    if (this.Round > 3)
                                    {
                                        this.AddMsg("Gold Deposits: One of the planets in the system contains extensive gold deposits and will generate +5 BC per turn once a colony has been establisched on the planet.");
                                    }
                                    thing.Amount = 0;
                                }
                                break;
                            case 9:
                                if (spNr3 == this.SpNr - 1)
                                {
                                    Flashing = true;
                                    if (this.Round > 3)
                                    {
                                        this.AddMsg("Gem Deposits:  One of the planets in the system contains extensive gem deposits and will generate +10 BC per turn once a colony has been establisched on the planet.");
                                    }
                                    thing.Amount = 0;
                                }
                                break;

                            // Type 10 is used up by any finder, but technologies are granted only
                            // after round 3.
                            case 10:
                                {
                                    thing.Amount = 0;
                                    if (this.Round > 3)
                                    {
                                        Flashing = true;
                                        if (spNr3 == this.SpNr - 1)
                                        {
                                            this.AddMsg("the research generated by each scientist on a planet. the first player to discover the system gets one or two free technology advancements.");
                                        }
                                        if (spNr3 == this.SpNr - 1)
                                        {
                                            this.AddMsg("Ancient Artefacts: An extremly advanced civilization one inhabited this world and has inexplicably disappeared, leaving relics of wonder that adds +2 points to");
                                        }
                                        // A Lucky tribe gets two technologies. Others get one,
                                        // raised to two when RandNext(3) returns 0.
                                        int num7 = 1;
                                        if (tribe.Lucky)
                                        {
                                            num7++;
                                        }
                                        if (num7 == 1 && this.RandNext(3) == 0)
                                        {
                                            num7 = 2;
                                        }
                                        for (int num8 = 0; num8 < num7; num8++)
                                        {
                                            int num9 = 0;
                                            bool flag9 = false;
                                            // This draws random indices 0 to 9 until an unowned
                                            // Extras entry is found, for at most 998 tries. If the
                                            // tribe already owns every drawn entry, that grant is
                                            // silently lost. The Antaran, pirate and game-over
                                            // tests inside the loop also end every grant for such
                                            // tribes.
                                            while (!flag9 && ++num9 < 999)
                                            {
                                                int num10 = this.RandNext(10);
                                                if (!(bool)tribe.Extras[num10] && !tribe.bAntarans && !tribe.bPirates && !tribe.bGameOver)
                                                {
                                                    flag9 = true;
                                                    tribe.Extras[num10] = true;
                                                    ClientGUI1.ExtraTyp extraTyp = (ClientGUI1.ExtraTyp)this.ET[num10];
                                                    if (spNr3 == this.SpNr - 1)
                                                    {
                                                        this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for your Empire, when archeologists discovered the secret of " + extraTyp.Name + " on " + planetStruct.Name + ".");
                                                    }
                                                    else
                                                    {
                                                        this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for the " + tribe.TribeName + " Empire, when archeologists discovered the secret of " + extraTyp.Name + " on " + planetStruct.Name + ".");
                                                    }
                                                    // Tribes with an index of SpAnz or higher get
                                                    // ConstructNewShipTyp called after each new
                                                    // technology.
                                                    if (spNr3 >= this.SpAnz)
                                                    {
                                                        this.ConstructNewShipTyp(spNr3);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Stores the tribe back, including any Extras flags set above.
                                    this.TR[spNr3] = tribe;
                                    break;
                                }
                            case 11:
                                if (spNr3 == this.SpNr - 1)
                                {
                                    Flashing = true;
                                    this.AddMsg("Orion Special: The Guardian defends the ruins of the ancient Orion homeworld. To plunder Orion's riches you must defeat the Guardian.");
                                    thing.Amount = 0;
                                }
                                break;

                            case 15:
                                if (spNr3 == this.SpNr - 1)
                                {
                                    if (this.Round > 3)
                                    {
                                        Flashing = true;
                                        this.AddMsg("Natives: A planet with a primitive alien civilization of 3 population which will work as farmers in your colony.");
                                    }
                                    thing.Amount = 0;
                                }
                                break;
                            // Type 16 only fires on an unpopulated planet after round 3, and only
                            // when the Middle tile at the star's cell is at most 1. When it fires,
                            // it creates a 3-population colony for the finder.
                            case 16:
                                if (planetStruct.Pop == 0 && (int)this.gameBoard[starStruct.X, starStruct.Y].Middle <= 1 && this.Round > 3)
                                {
                                    Flashing = true;
                                    thing.Amount = 0;
                                    if (spNr3 == this.SpNr - 1)
                                    {
                                        this.AddMsg("Splinter colony: A colony once broke off from your race and formed a seperate colony. The colony is small (3 population) and will want to integrate into your society once again");
                                    }
                                    // CreateTC is given the tribe, the next TownCenter index and
                                    // the planet cell; its returned index is used to fetch the new
                                    // colony.
                                    int tcnr2 = this.CreateTC(spNr3, tribe.TownCenter.Count, planetStruct.X, planetStruct.Y, 2);
                                    ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tcnr2];
                                    // The three colonists are split by race trait: Lithovore 0
                                    // farmers and 3 workers, Cybernetic 2 farmers and 1 worker,
                                    // otherwise 3 farmers. Each split totals 3, matching Pop and
                                    // the three People entries below.
                                    if (tribe.Lithovore)
                                    {
                                        tC.Farmer = 0;
                                        tC.Worker = 3;
                                    }
                                    else if (tribe.Cybernetic)
                                    {
                                        tC.Farmer = 2;
                                        tC.Worker = 1;
                                    }
                                    else
                                    {
                                        tC.Farmer = 3;
                                        tC.Worker = 0;
                                    }

                                    tC.Researcher = 0;
                                    tC.g = thing.g;
                                    tC.s = thing.s;
                                    tC.p = thing.p;
                                    tC.Name = planetStruct.Name;
                                    planetStruct.Pop = 3;
                                    planetStruct.People.Add(tribe.Race);
                                    planetStruct.People.Add(tribe.Race);
                                    planetStruct.People.Add(tribe.Race);
                                    planetStruct.Race = tribe.Race;
                                    planetStruct.TribeName = tribe.TribeName;

                                    // Planet, colony and tribe are all stored back before
                                    // CalculateTC, so it works on the new values.
                                    starStruct.Planet[tC.p] = planetStruct;
                                    tribe.TownCenter[tcnr2] = tC;
                                    this.TR[spNr3] = tribe;
                                    this.CalculateTC(spNr3, tcnr2);
                                    tC = (ClientGUI1.TC)tribe.TownCenter[tcnr2];
                                    // If the colony yields no food after calculation, all three
                                    // colonists become workers.
                                    if (tC.Food == 0f)
                                    {
                                        tC.Worker = 3;
                                        tC.Farmer = 0;
                                    }
                                    tribe.TownCenter[tcnr2] = tC;
                                }
                                break;
                            case 30:
                                // For type 30, Amount selects the find. 7 is a drone, 6 a small
                                // wreck and 10 a large wreck. Any other Amount leaves the marker
                                // unchanged.
                                if (thing.Amount == 7)
                                {
                                    Flashing = true;
                                    tribe.BC += 10;
                                    tribe.ResearchBonus += 100;
                                    this.TR[spNr3] = tribe;
                                    if (spNr3 == this.SpNr - 1)
                                    {
                                        this.AddMsg("Space Drone: Valuable remnants of a Drone in open space are found, and has already been quickly converted to 10 BC and 100 Research Points.");
                                    }
                                    thing.Amount = 0;
                                    this.gameBoard[thing.X, thing.Y].Middle = ClientGUI1.TileIndex.None;
                                }
                                else
                                {
                                    if (thing.Amount == 6)
                                    {
                                        // After round 50, a small wreck tries for a weapon when
                                        // RandNext(3) returns 0, and a large wreck when
                                        // RandNext(2) returns 0. If the drawn weapon index is
                                        // already owned, the find gives nothing and does not fall
                                        // back to the BC/research reward.
                                        if (this.Round > 50 && this.RandNext(3) == 0)
                                        {
                                            int num12 = this.RandNext(10);
                                            if (!(bool)tribe.Weapon[num12] && !tribe.bAntarans && !tribe.bGameOver)
                                            {
                                                Flashing = true;
                                                tribe.Weapon[num12] = true;
                                                ClientGUI1.WeaponTyp weaponTyp = (ClientGUI1.WeaponTyp)this.WT[num12];
                                                if (spNr3 == this.SpNr - 1)
                                                {
                                                    this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for your Empire, when archeologists uncovered the secret of " + weaponTyp.Name + " in the wreckage of an ancient, mysterious ship.");
                                                }
                                                else
                                                {
                                                    this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for the " + tribe.TribeName + " Empire, when archeologists uncovered the secret of " + weaponTyp.Name + " in the wreckage of an ancient, mysterious ship.");
                                                }
                                                if (spNr3 >= this.SpAnz)
                                                {
                                                    this.ConstructNewShipTyp(spNr3);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            Flashing = true;
                                            tribe.BC += 20;
                                            tribe.ResearchBonus += 200;
                                            if (spNr3 == this.SpNr - 1)
                                            {
                                                this.AddMsg("Small Space Wreck: Valuable remnants of a small ship in open space are found, and has already been quickly converted to 20 BC and 200 Research Points.");
                                            }
                                        }
                                        this.TR[spNr3] = tribe;
                                        // Each resolved wreck clears its Middle tile so it
                                        // disappears from the map.
                                        thing.Amount = 0;
                                        this.gameBoard[thing.X, thing.Y].Middle = ClientGUI1.TileIndex.None;
                                    }
                                    else
                                    {
                                        if (thing.Amount == 10)
                                        {
                                            if (this.Round > 50 && this.RandNext(2) == 0)
                                            {
                                                int num13 = this.RandNext(10);
                                                if (!(bool)tribe.Weapon[num13] && !tribe.bAntarans && !tribe.bGameOver)
                                                {
                                                    Flashing = true;
                                                    tribe.Weapon[num13] = true;
                                                    ClientGUI1.WeaponTyp weaponTyp2 = (ClientGUI1.WeaponTyp)this.WT[num13];
                                                    if (spNr3 == this.SpNr - 1)
                                                    {
                                                        this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for your Empire, when archeologists uncovered the secret of " + weaponTyp2.Name + " in the wreckage of an ancient, mysterious ship.");
                                                    }
                                                    else
                                                    {
                                                        this.AddMsg("GNN Newscast: Today marked a major scientific breakthrough for the " + tribe.TribeName + " Empire, when archeologists uncovered the secret of " + weaponTyp2.Name + " in the wreckage of an ancient, mysterious ship.");
                                                    }
                                                    if (spNr3 >= this.SpAnz)
                                                    {
                                                        this.ConstructNewShipTyp(spNr3);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                Flashing = true;
                                                tribe.BC += 50;
                                                tribe.ResearchBonus += 500;
                                                if (spNr3 == this.SpNr - 1)
                                                {
                                                    this.AddMsg("Space Wreck: Valuable remnants of a huge ship in open space are found, and has already been quickly converted to 50 BC and 500 Research Points.");
                                                }
                                            }
                                            this.TR[spNr3] = tribe;
                                            thing.Amount = 0;
                                            this.gameBoard[thing.X, thing.Y].Middle = ClientGUI1.TileIndex.None;
                                        }
                                    }
                                }
                                break;
                            case 12:
                            case 13:
                            case 14:
                            default:
                                {
                                    // Any other Typ, including 12, 13 and 14, hands over leader
                                    // L[Typ - 10]. For example, Typ 12 hires L[2]. The leader is
                                    // marked hired and visible and bound to the finding tribe,
                                    // whatever that tribe is.
                                    ClientGUI1.LeaderTyp leaderTyp = (ClientGUI1.LeaderTyp)this.L[7 + thing.Typ - 17];
                                    thing.Amount = 0;
                                    leaderTyp.bHired = true;
                                    leaderTyp.bVisible = true;
                                    leaderTyp.TrNr = spNr3;
                                    this.L[7 + thing.Typ - 17] = leaderTyp;
                                    if (spNr3 == this.SpNr - 1)
                                    {
                                        Flashing = true;
                                        this.AddMsg("You found " + this.LeaderRank[(int)leaderTyp.Typ, leaderTyp.Rank] + " " + leaderTyp.Name + ", " + leaderTyp.Name2 + " who joins you out of gratitude for being rescued.");
                                        // The news entry is "(7+Typ);(7+Typ);rank name, name2".
                                        // For Typ 12 it begins "19;19;".
                                        this.AddNews(string.Concat(new string[]
										{
											"",
											(7 + thing.Typ).ToString(),
											";",
											(7 + thing.Typ).ToString(),
											";",
											this.LeaderRank[(int)leaderTyp.Typ, leaderTyp.Rank],
											" ",
											leaderTyp.Name,
											", ",
											leaderTyp.Name2
										}));
                                        PlayLobbySound(this.CommunicatorBeepssound);
                                    }
                                    break;
                                }
                        }
                    }
                }
                // The marker is stored back on every path that got this far, including when no
                // ship was found.
                this.T[t] = thing;
                if (Flashing)
                {
                    this.CalculateVideoPosFromPos(thing.X, thing.Y);
                    // Picks the info sprite. Types 6 to 14 use Typ - 6, type 30 uses 0, and types
                    // from 15 use Typ - 9. For example, 6 gives 0, 11 gives 5 and 16 gives 7.
                    int num14 = thing.Typ - 6;
                    if (thing.Typ == 30)
                    {
                        num14 = 0;
                    }
                    else if (thing.Typ >= 15)
                    {
                        num14 = thing.Typ - 9;
                    }
                    if (this.Round > 3 || (thing.Typ != 15 && thing.Typ != 16))
                    {
                        // Each event raises eventctr, so the next sprite lands 50 further right
                        // and down from vx, vy.
                        this.eventctr++;
                        this.InfoSprite[num14].position.X = this.vx + this.eventctr * 50;
                        this.InfoSprite[num14].position.Y = this.vy + this.eventctr * 50;
                        // The sprite shows only for the local tribe's finds on cells not hidden by
                        // fog.
                        this.InfoSprite[num14].Visible = (!this.IsFog(thing.X, thing.Y) && spNr3 == this.SpNr - 1);
                        this.InfoSprite[num14].Round = this.Round;
                    }
                }
            }
        }

        /// <summary>
        /// Runs black hole T[t]. While Amount is above 1 it counts down dormant. At 1 it is active:
        /// its cell shows the BlackHole tile and the nearest ship in reach is pulled one cell per
        /// call toward its centre. A caught ship dies and the hole goes dormant again for a time
        /// that shrinks with difficulty.
        /// </summary>
        private void BlackHole(int t)
        {
            ClientGUI1.Thing thing = (ClientGUI1.Thing)this.T[t];
            if (thing.Amount > 0)
            {
                // The dormant countdown drops one per call; Amount stays at 1 for as long as the
                // hole is active.
                if (thing.Amount > 1)
                {
                    thing.Amount--;
                }
                else
                {
                    // The BlackHole ground tile is repainted on every active call.
                    this.gameBoard[thing.X, thing.Y].Ground = ClientGUI1.TileIndex.BlackHole;
                    int closestPoint_1X = thing.X;
                    int closestPoint_1Y = thing.Y;

                    // On success, the two ref values become the tribe index and the ship's index
                    // in that tribe's P list.
                    if (this.Look4NearestPeon(-1, ref closestPoint_1X, ref closestPoint_1Y, 5))
                    {
                        ClientGUI1.ThingTyp thingTyp = (ClientGUI1.ThingTyp)this.TT[thing.Typ];
                        ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)this.TR[closestPoint_1X];
                        ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[closestPoint_1Y];
                        // The ship's Foreground and Middle tiles are lifted off its cell and
                        // re-applied at the new cell below, so they travel with the ship.
                        int num = (int)this.gameBoard[peon.X, peon.Y].Foreground;
                        int num2 = (int)this.gameBoard[peon.X, peon.Y].Middle;
                        this.gameBoard[peon.X, peon.Y].Foreground = ClientGUI1.TileIndex.None;
                        this.gameBoard[peon.X, peon.Y].Middle = ClientGUI1.TileIndex.None;
                        // The pull moves the ship one step on each axis toward the centre,
                        // diagonally when both differ. From (12,8) toward (10,10), one call moves
                        // it to (11,9). The Angle increase makes the ship spin.
                        peon.Angle += 0.5f;
                        if (peon.X > thing.X)
                        {
                            peon.X--;
                        }
                        if (peon.Y > thing.Y)
                        {
                            peon.Y--;
                        }
                        if (peon.X < thing.X)
                        {
                            peon.X++;
                        }
                        if (peon.Y < thing.Y)
                        {
                            peon.Y++;
                        }
                        // A ship that reaches the centre is killed and its lifted tiles are not
                        // restored. Amount becomes 9999 - Difficulty*1000, for example 7999 at
                        // Difficulty 2.
                        if (peon.X == thing.X && peon.Y == thing.Y)
                        {
                            peon.Live = 0;
                            thing.Amount = 9999 - this.Universe.Difficulty * 1000;
                            this.gameBoard[peon.X, peon.Y].Ground = ClientGUI1.TileIndex.None;
                        }
                        else
                        {
                            this.gameBoard[peon.X, peon.Y].Foreground = (ClientGUI1.TileIndex)num;
                            this.gameBoard[peon.X, peon.Y].Middle = (ClientGUI1.TileIndex)num2;
                            // A ship that ends CloseBy the centre is also killed, with a shorter
                            // dormancy of 999 - Difficulty*100 (799 at Difficulty 2). The hole's
                            // ground tile is cleared until it reactivates.
                            if (this.CloseBy(thing.X, thing.Y, peon.X, peon.Y))
                            {
                                peon.Live = 0;
                                thing.Amount = 999 - this.Universe.Difficulty * 100;
                                this.gameBoard[thing.X, thing.Y].Ground = ClientGUI1.TileIndex.None;
                            }
                            peon.bMoved = true;

                        }
                        // Ship and tribe are stored back on both paths so the new position, Angle
                        // and Live persist.
                        tribe.P[closestPoint_1Y] = peon;
                        this.TR[closestPoint_1X] = tribe;

                    }

                }
                this.T[t] = thing;
            }
        }

        /// <summary>
        /// Fires wormhole T[t] once: while Amount is 1, the nearest ship with engines within reach
        /// is sent to the exit at the wormhole's position plus the offset (g, s), and its
        /// destination is set two steps further along its heading. Type-13 wormholes sitting at the
        /// exit are marked triggered as well.
        /// </summary>
        private void WormHole(int t)
        {
            ClientGUI1.Thing thing = (ClientGUI1.Thing)this.T[t];
            // Only Amount 1 counts as armed. Any ship found sets Amount to 2, so the wormhole no
            // longer acts afterwards.
            if (thing.Amount == 1)
            {
                int closestPoint_1X = thing.X;
                int closestPoint_1Y = thing.Y;

                // On success, the ref values become the tribe index and the ship's index in that
                // tribe's P list.
                if (this.Look4NearestPeon(-1, ref closestPoint_1X, ref closestPoint_1Y, 2))
                {
                    ClientGUI1.ThingTyp thingTyp = (ClientGUI1.ThingTyp)this.TT[thing.Typ];
                    if (this.DETAIL > 2)
                    {
                        this.Report(string.Concat(new string[]
						{
							"Ship ",
							closestPoint_1X.ToString(),
							" ",
							closestPoint_1Y.ToString(),
							" near ",
							thingTyp.Name,
							" ",
							((int)this.gameBoard[thing.X, thing.Y].Ground).ToString()
						}));
                    }
                    thing.Amount = 2;
                    ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)this.TR[closestPoint_1X];
                    ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[closestPoint_1Y];

                    // Ships without engines and ships of Typ 3 arm the trigger but are not moved.
                    if (peon.Engines > 0 && peon.Typ != 3)
                    {
                        // The ship's tiles are cleared at its current cell before any teleport
                        // test.
                        this.gameBoard[peon.X, peon.Y].Foreground = ClientGUI1.TileIndex.None;
                        this.gameBoard[peon.X, peon.Y].Middle = ClientGUI1.TileIndex.None;
                        if (this.gameBoard[thing.X, thing.Y].Ground == ClientGUI1.TileIndex.WormHole)
                        {
                            // Here thing.g and thing.s serve as the exit offset. A wormhole at
                            // (40,40) with g=15 and s=-5 exits at (55,35).
                            int gx = thing.g;
                            int gy = thing.s;
                            int num = thing.X + gx;
                            int num2 = thing.Y + gy;
                            // The teleport only happens if InRange accepts the point two steps
                            // past the exit along the ship's heading for this ship.
                            if (this.InRange(closestPoint_1X, closestPoint_1Y, num + 2 * this.dirx[(int)peon.Dir], num2 + 2 * this.diry[(int)peon.Dir]))
                            {
                                // Ships that are black-holed, energy-absorbed or stasified also
                                // have the Ground tile of their old cell cleared.
                                if (peon.BlackHoled > 0 || peon.EnergyAbsorbed > 0 || peon.Stasifed > 0)
                                {
                                    this.gameBoard[peon.X, peon.Y].Ground = ClientGUI1.TileIndex.None;
                                }
                                peon.X = num;
                                peon.Y = num2;
                                // DX/DY are set two cells past the exit along the ship's Dir.
                                peon.DX = num + 2 * this.dirx[(int)peon.Dir];
                                peon.DY = num2 + 2 * this.diry[(int)peon.Dir];
                                tribe.P[closestPoint_1Y] = peon;
                                this.PlayFightSound(thing.X, thing.Y, this.Teleportsound);
                                // When the teleported ship is the local tribe's selected ship
                                // (PENR) in ListMode 4, the view is moved to it and bRepos is set.
                                if (this.SpNr - 1 == closestPoint_1X && this.PENR == closestPoint_1Y && this.ListMode == 4)
                                {
                                    this.AddAudienceMessage("Passing Wormhole");
                                    this.Pos.X = peon.X;
                                    this.Pos.Y = peon.Y;
                                    this.bRepos = true;
                                }
                            }
                            // Any active type-13 thing exactly at the exit is set to Amount 2.
                            // This takes it out of the armed state, so it will not act on the
                            // arriving ship.
                            for (int i = 0; i < this.T.Count; i++)
                            {
                                ClientGUI1.Thing thing2 = (ClientGUI1.Thing)this.T[i];
                                if (thing2.Typ == 13 && thing2.Amount > 0 && thing2.X == num && thing2.Y == num2)
                                {
                                    if (this.DETAIL > 3)
                                    {
                                        this.Report("Remote Wormhole right Activated");
                                    }
                                    thing2.Amount = 2;
                                    this.T[i] = thing2;
                                }
                            }
                        }
                        // WormHole2 tiles follow the same steps using the exit (X+g, Y+s), except
                        // that held ships do not get their old Ground cleared.
                        if (this.gameBoard[thing.X, thing.Y].Ground == ClientGUI1.TileIndex.WormHole2)
                        {
                            int gx2 = thing.g;
                            int gy2 = thing.s;
                            int num3 = thing.X + gx2;
                            int num4 = thing.Y + gy2;
                            if (this.InRange(closestPoint_1X, closestPoint_1Y, num3 + 2 * this.dirx[(int)peon.Dir], num4 + 2 * this.diry[(int)peon.Dir]))
                            {
                                peon.X = num3;
                                peon.Y = num4;
                                peon.DX = num3 + 2 * this.dirx[(int)peon.Dir];
                                peon.DY = num4 + 2 * this.diry[(int)peon.Dir];
                                tribe.P[closestPoint_1Y] = peon;
                                this.PlayFightSound(thing.X, thing.Y, this.Teleportsound);
                                if (this.SpNr - 1 == closestPoint_1X && this.PENR == closestPoint_1Y && this.ListMode == 4)
                                {
                                    this.AddAudienceMessage("Passing Wormhole");
                                    this.Pos.X = peon.X;
                                    this.Pos.Y = peon.Y;
                                    this.bRepos = true;
                                }
                            }
                            for (int j = 0; j < this.T.Count; j++)
                            {
                                ClientGUI1.Thing thing3 = (ClientGUI1.Thing)this.T[j];
                                if (thing3.Typ == 13 && thing3.Amount > 0 && thing3.X == num3 && thing3.Y == num4)
                                {
                                    if (this.DETAIL > 3)
                                    {
                                        this.Report("Remote Wormhole left Activated");
                                    }
                                    thing3.Amount = 2;
                                    this.T[j] = thing3;
                                }
                            }
                        }
                    }
                }
                // The wormhole is stored back with Amount 2 whenever a ship was found.
                this.T[t] = thing;
            }
        }
    }
}
