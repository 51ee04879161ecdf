/*
 * Builds a new game universe in stages: an empty board, then galaxies whose suns are laid out
 * along a widening spiral around a central black hole, then scattered cosmic objects, drones and
 * freighters, then NPC, Antaran and Pirate tribes with their diplomacy, monsters on valuable
 * stars, the Orion system, home worlds, leaders and a decorative parallax background.
 * GenerateUniverse fixes the order of these stages. Each stage writes into the shared gameBoard
 * tiles, the T list of things and the TR list of tribes. Later stages read what earlier ones left
 * there, such as free Middle tiles, the star list of galaxy 0 and the things already placed.
 * Galaxy 0 is the first one GenerateGalaxy appends, and it is where Orion and the leaders go.
 * ChatText, CreationsState, pValue and Report publish progress as the stages run.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;

using System.Media;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.CompilerServices;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
        /// <summary>
        /// Creates one galaxy for the w by h rectangle at (x1,y1). w and h only fix the black hole
        /// at the centre and are stored on the galaxy; suns may land anywhere Inside accepts. The
        /// method spirals out until the galaxy's star list holds more than len entries, then tries
        /// len cosmic objects and len/2 drones, and finally creates len/7 freighters.
        /// </summary>
        private void GenerateGalaxy(Int32 x1, Int32 y1, Int32 w, Int32 h, Int32 len)
        {
            GalaxyStruct newg;
            newg = new GalaxyStruct();
            newg.W = w;
            newg.H = h;
            Int32 newx, newy;
            // Centre of the rectangle, for example x1 = 0 and w = 100 give 50; newx and newy then
            // become the moving cursor of the spiral.
            newx = newg.X = x1 + w / 2;
            newy = newg.Y = y1 + h / 2;
            Int32 richtung, dist, count;
            richtung = count = 0;
            dist = 1;
            newg.BlackHoleX = newx;
            newg.BlackHoleY = newy;
            // The galaxy core is marked twice: as a BlackHole ground tile and as a Typ 12 thing in
            // T, the same pair that several cosmic object cases create further down.
            gameBoard[newx, newy].Ground = TileIndex.BlackHole;
            Thing staff;
            staff = new Thing();
            staff.X = newx;
            staff.Y = newy;
            staff.Amount = 1;
            staff.Typ = 12;
            T.Add(staff);

            //Sterne erstellen
            newg.Star = new ArrayList();
            // galid is the index ArrayList.Add returns and tells GenerateSun which galaxy to
            // extend. newg.Star was set before the Add, so the stored galaxy and newg share that
            // star list, and the stop test of the spiral reads it through newg.
            Int32 galid = Universe.Galaxy.Add(newg);

            ChatText = "Creating Galaxy " + galid;

            Int32 abstand = StarGAP; //Standardabstand

            bool ende;
            ende = true;
            // Spiral walk: each pass walks a leg of dist steps in direction richtung, then
            // lengthens the leg by one and turns two entries on in the dirx/diry tables. Trace:
            // direction 0 for 1 step, direction 2 for 2 steps, direction 4 for 3, direction 6 for
            // 4, then direction 0 again for 5 steps with count now 1.
            for (Int32 i, p, q, w1, z, s; ende == true; )
            {
                for (i = 0; i < dist; i++)
                {
                    p = newx;
                    q = newy;
                    // w1 is the direction two table entries before richtung, the direction of the
                    // previous leg; side branches walk that way from the point the step started
                    // at.
                    w1 = (richtung + 6) % 8;
                    newx = newx + dirx[richtung] * abstand;
                    newy = newy + diry[richtung] * abstand;
                    // On the first three legs RandNext is asked with 1, from the fourth leg on
                    // with 2, so placement odds can differ between the inner spiral and the rest.
                    z = 1;
                    if (dist > 3)
                    {
                        z = 2;
                    }
                    if (RandNext(z) == 0)
                    {
                        if (Inside(newx, newy) == true)
                        {
                            GenerateSun(galid, newx, newy, richtung);
                        }
                    }

                    // count goes up once per full turn of four legs. From the second turn on, each
                    // step also walks count extra points from its start point along w1 and may put
                    // a sun on each. These extra points use the opposite test, RandNext(z) == 1.
                    for (s = 0; s < count; s++) // weiter ausserhalb
                    {
                        p = p + dirx[w1] * abstand;
                        q = q + diry[w1] * abstand;
                        if (RandNext(z) == 1)
                        {
                            if (Inside(p, q) == true)
                            {
                                GenerateSun(galid, p, q, richtung);
                            }
                        }
                    }
                }
                // Grow and turn after each leg; when richtung passes 6 it wraps back to 0 and the
                // side branches get one point longer.
                dist += 1;
                richtung += 2;
                if (richtung >= 8)
                {
                    richtung -= 8;
                    count += 1;
                }
                // The spiral stops only when more than len suns are recorded, so it keeps turning
                // for as long as the star list has not grown past len.
                if (newg.Star.Count > len)
                {
                    ende = false;
                }
            }

            //Random Objekte erstellen
            for (Int32 c = 0, p, q, ow, oh, w1, h2, x, y, n; c < len; c++)
            {
                ChatText = "Cosmic Object " + c;

                newx = newg.BlackHoleX;
                newy = newg.BlackHoleY;
                ow = RandNext(16);
                oh = RandNext(16);
                w1 = RandNext(8);
                // The offset is (dirx * StarGAP / 2) * ow + StarGAP / 2 in integer steps. For
                // example, with StarGAP 10, dirx 1 and ow 3 the result is 5 * 3 + 5 = 20 tiles
                // from the core. The same formula is used for the y axis.
                newx += dirx[w1] * StarGAP / 2 * ow + StarGAP / 2; // 0, zwischen 8 und 16 Sterne
                newy += diry[w1] * StarGAP / 2 * oh + StarGAP / 2; // 0, zwischen 8 und 16 Sterne

                bool ok;
                ok = true;
                // The 11 by 11 block starting at (newx,newy) must lie inside the board and contain
                // no ground tile at or above Stern1; one bad tile rejects the whole attempt.
                for (x = 0; x < 11; x++)
                {
                    for (y = 0; y < 11; y++)
                    {
                        if (Inside(newx + x, newy + y) == true)
                        {
                            if (gameBoard[newx + x, newy + y].Ground >= TileIndex.Stern1) //Stern
                            {
                                ok = false;
                            }
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                }
                if (ok == true)
                {
                    Thing o;
                    o = new Thing();
                    // The object sits 6 tiles into the checked block on both axes.
                    o.X = newx + 6;
                    o.Y = newy + 6;
                    o.Amount = 1;
                    o.Typ = -1;
                    // When RandNext(20) gives 0, a second draw turns it into the wreck case 5
                    // unless RandNext(3) returns 0. Any n without a case label leaves Typ at -1,
                    // so the final check drops that object.
                    n = RandNext(20);
                    if (n == 0 && RandNext(3) > 0) n = 5;
                    switch (n)
                    {
                        // These kinds are all created as another black hole: Typ 12 with a
                        // BlackHole ground tile.
                        case 0: //Free
                        case 7: //comet 1
                        case 8: //comet 2
                        case 9: //comet 3
                        case 10: //comet 4
                        case 13: //solar storm
                        case 14: //rip relict
                            o.Typ = 12;
                            gameBoard[o.X, o.Y].Ground = TileIndex.BlackHole;
                            break;

                        // Wormhole cases search for a second spot in a fixed offset from this one
                        // and link the two ends.
                        case 1: //Wormhole
                        case 2: //Wormhole
                        case 3: //Wormhole
                        case 4: //Wormhole
                        case 15: //Wormhole
                        case 16: //Wormhole
                        case 17: //Wormhole
                        case 18: //Wormhole

                            //suchen nach einem Loch
                            bool found = false;
                            // At most 9999 random offsets are tried. If none fits, Typ stays -1
                            // and neither end is created.
                            for (Int32 i = 0; !found && i < 9999; i++)
                            {
                                ow = RandNext(41) - 20;
                                oh = RandNext(41) - 20;
                                // Only |ow| of 5 or more and |oh| of 6 or more pass, so after
                                // multiplying by 4 the ends are at least 20 and 24 tiles apart per
                                // axis. For example, ow = -7 and oh = 10 give an offset of (-28,
                                // 40).
                                if (System.Math.Abs(ow) > 4)
                                {
                                    if (System.Math.Abs(oh) > 5)
                                    {
                                        //Symetrischer? / Antisymetrischer? Wurmloch 1 -> Wurmloch 2
                                        w1 = ow * 4;
                                        h2 = oh * 4;
                                        //Test ob im Universum
                                        if (Inside(o.X, o.Y) == true && Inside(o.X + w1, o.Y + h2) == true)
                                        {
                                            // Both 7 by 7 blocks, one at the object and one
                                            // shifted by the offset, must be on the board and free
                                            // of star tiles.
                                            p = o.X;
                                            q = o.Y;
                                            ok = true;

                                            // ok is reset at the start of each try, so a rejected
                                            // spot does not affect later tries in this search.
                                            for (x = 0; x < (7); x++)
                                            {
                                                for (y = 0; y < (7); y++)
                                                {
                                                    if ((Inside(p + x, q + y) == true) && (Inside(p + x + w1, q + y + h2) == true))
                                                    {
                                                        if (gameBoard[p + x, q + y].Ground >= TileIndex.Stern1) //Stern
                                                        {
                                                            ok = false;
                                                        }
                                                        if (gameBoard[p + x + w1, q + y + h2].Ground >= TileIndex.Stern1) //Stern
                                                        {
                                                            ok = false;
                                                        }
                                                    }
                                                    else ok = false;
                                                }
                                            }

                                            if (ok == true)
                                            {
                                                // The entrance is moved 6 more tiles on both axes
                                                // before it is stored, and the exit is placed at
                                                // that moved point plus the offset.
                                                o.X = o.X + 6;
                                                o.Y = o.Y + 6;
                                                o.Typ = 13;
                                                // g and s hold the vector to the other end. The exit
                                                // stores the negated vector, so each end leads back
                                                // to its partner.
                                                o.g = w1;
                                                o.s = h2;
                                                gameBoard[o.X, o.Y].Ground = TileIndex.Wurmloch1;

                                                Thing o2;
                                                o2 = new Thing();
                                                o2.X = o.X + w1;
                                                o2.Y = o.Y + h2;
                                                o2.Typ = 13;
                                                o2.g = -w1;
                                                o2.s = -h2;
                                                o2.Amount = 1;
                                                gameBoard[o2.X, o2.Y].Ground = TileIndex.Wurmloch2;
                                                // Only the exit is added here; the entrance o
                                                // reaches T through the final Typ check after the
                                                // switch.
                                                T.Add(o2);//add to array
                                                found = true;
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        // Wreck: created only if the Middle tile at the object is empty, otherwise
                        // Typ stays -1 and nothing is added. Both variants are Typ 30 and differ
                        // only in Amount and the tile shown.
                        case 5:
                            //zu fuss
                            if (gameBoard[o.X, o.Y].Middle == TileIndex.None)
                            {
                                if (RandNext(2) == 0)
                                {
                                    o.Typ = 30;
                                    o.Amount = 10;
                                    gameBoard[o.X, o.Y].Middle = TileIndex.Neptun1;
                                }
                                else
                                {
                                    o.Typ = 30;
                                    o.Amount = 6;
                                    gameBoard[o.X, o.Y].Middle = (TileIndex)991;
                                } //end if

                                this.Report("Create Wreck at:" + o.X + " " + o.Y);
                            } //end if
                            break;

                        // Defence post: one Typ 28 thing whose strength grows with difficulty and
                        // which marks four BackFlag tiles.
                        case 6:
                            //fertige Verteidigungsanlage
                            o.Typ = 28;
                            // For example, Difficulty 3 gives 100 + 300 = 400.
                            o.Amount = 100 + Universe.Difficulty * 100;
                            // The flags go to (X+2,Y), (X+2,Y+2), (X,Y+2) and back at (X,Y). o is
                            // added to T after each of the first three flags, and the final check
                            // adds it once more after the fourth.
                            o.X = o.X + 2;
                            gameBoard[o.X, o.Y].Middle = TileIndex.BackFlag;
                            T.Add(o);//add to array

                            o.Y = o.Y + 2;
                            gameBoard[o.X, o.Y].Middle = TileIndex.BackFlag;
                            T.Add(o);//add to array
                            o.X = o.X - 2;
                            gameBoard[o.X, o.Y].Middle = TileIndex.BackFlag;
                            T.Add(o);//add to array
                            o.Y = o.Y - 2;
                            gameBoard[o.X, o.Y].Middle = TileIndex.BackFlag;
                            break;
                    } //end select

                    // Typ -1 marks a failed or unmatched attempt and is never added.
                    if ((o.Typ >= 0) && (o.Typ != 14))
                    {
                        T.Add(o);//add to array
                    }
                } //end if
            } //end for
            // T.Count here includes the things of every galaxy generated so far, not just this
            // one.
            this.Report(this.T.Count + " cosmic objects");

            //Kleinkram erstellen
            for (Int32 c = 0, w1, sw, sh, x, y; c < len / 2; c++)
            {
                ChatText = "Small Object " + c;

                newx = newg.BlackHoleX;
                newy = newg.BlackHoleY;
                sw = RandNext(10);
                sh = RandNext(10);
                w1 = RandNext(8);
                newx = newx + dirx[w1] * StarGAP / 2 * sw + StarGAP / 2; // 0, zwischen 8 und 16 Sterne
                newy = newy + diry[w1] * StarGAP / 2 * sh + StarGAP / 2; // 0, zwischen 8 und 16 Sterne

                bool ok;
                ok = true;
                for (x = 0; x < (7); x++)
                {
                    for (y = 0; y < (7); y++)
                    {
                        if (Inside(newx + x, newy + y) == true)
                        {
                            if (gameBoard[newx + x, newy + y].Ground >= TileIndex.Stern1) //Stern
                            {
                                ok = false;
                            }
                        }
                        else
                        {
                            ok = false;
                        }
                    }
                }

                if (ok == true)
                {
                    Thing o2;
                    o2 = new Thing();
                    // The drone sits at the centre of its 7 by 7 block and is marked with a
                    // DogMarker Middle tile.
                    o2.X = newx + 3;
                    o2.Y = newy + 3;
                    o2.Typ = 30;
                    o2.Amount = 7;
                    gameBoard[o2.X, o2.Y].Middle = TileIndex.DogMarker;

                    this.Report("Create Drone at:" + o2.X + " " + o2.Y);
                    T.Add(o2);//add to array
                }
            }//end for

            //Freitraeder erstellen
            CreateIndependentFreighters(len / 7);
        } //end procedure

        /// <summary>
        /// Runs all creation stages in a fixed order. The stages depend on each other: galaxies
        /// must exist before tribes, monsters and Orion use them, and leaders are placed after home
        /// worlds.
        /// </summary>
        public void GenerateUniverse()
        {
            LastSoundRound = -1;
            PlayLobbySound(IntroTreeksound);
            
            CreationsState = "Universe";
            CreateEmptySpace();

            //Set up of the Galaxy
            CreationsState = "Galaxy";
            Universe.Galaxy = new ArrayList();
            pValue = 00;
            this.ClientReport("");

            Int32 size;
            size = Universe.Size;
            // Size 5 makes a large central galaxy with len 128 and four quarter-sized ones with
            // len 32 near the corners. The central one is generated first, so it is galaxy 0,
            // where Orion and the leaders go.
            if (size == 5)
            {
                GenerateGalaxy(MAXX / 4, MAXY / 4, MAXX / 2, MAXY / 2, 128);
                GenerateGalaxy(MAXX / 8, MAXY / 8, MAXX / 4, MAXY / 4, 32);
                GenerateGalaxy(MAXX / 4 * 3, MAXY / 8, MAXX / 4, MAXY / 4, 32);
                GenerateGalaxy(MAXX / 8, MAXY / 4 * 3, MAXX / 4, MAXY / 4, 32);
                GenerateGalaxy(MAXX / 4 * 3, MAXY / 4 * 3, MAXX / 4, MAXY / 4, 32);
            }
            else
            {
                // Other sizes make one galaxy centred on the whole board with len Size * 16 (for
                // example, 48 for Size 3), then a tiny second galaxy with len 2.
                GenerateGalaxy(0, 0, MAXX, MAXY, Universe.Size * 16);
                GenerateGalaxy(MAXX / 8, MAXY / 8, MAXX / 8, MAXY / 8, 2);
            }
            pValue = 01;
            ClientReport("");

            this.ChatText = "Init INPC";
            Thread.Sleep(100);
            InitNPC(); // User is already in the game, so we have to do that first, I need certain data to place home-worlds

            this.ChatText = "Placing Space Mobs";
            CreationsState = "Space Mobs";
            // PlaceSpaceMobs runs before Orion and the home worlds. Its check for free Middle
            // tiles around a star therefore sees only what the galaxy stage left.
            PlaceSpaceMobs();
            Thread.Sleep(100);
            pValue = 02;
            this.ClientReport("");

            //Orions schmuckes Plaetzchen
            this.ChatText = "Placing Orion";
            CreationsState = "Home Worlds";
            PlaceOrion();
            Thread.Sleep(100);
            //place the home-worlds
            this.CreationsState = this.ChatText = "Placing Home Worlds";
            PlaceHomeWorlds();
            //place leaders at the home worlds
            this.CreationsState = this.ChatText = "Placing Leaders";
            pValue = 13;
            this.ClientReport("");
            // PlaceLeaders runs after PlaceHomeWorlds. Its search rejects galaxy 0 stars that a
            // tribe's first TownCenter points to.
            PlaceLeaders();
            Thread.Sleep(100);

            pValue = 15;
            this.ClientReport("");
            this.Report("All Things:" + T.Count);

            //Create Paralax Galaxy 
            this.ChatText = CreationsState = "Placing Paralax Nebulas";
            // The background count grows with the square of the size, for example Size 4 gives 256
            // entries.
            MAX_GALAXY = Universe.Size * Universe.Size * 16;
            for (Int32 j = 0; j < MAX_GALAXY; j++)
            {
                ParalaxGalaxy s;
                s = new ParalaxGalaxy();
                s.x = RandNext(MAXX);
                s.y = RandNext(MAXY);
                s.typ = RandNext(3);
                // A draw of 1 becomes 2 half the time when RandNext(2) is above 0, so typ 2 comes
                // up more often than typ 1.
                if ((s.typ == 1) && (RandNext(2) > 0)) { s.typ = 2; }
                switch (s.typ)
                {
                    case 0:
                        s.nr = RandNext(8) + 1; //Nebulas
                        s.dist = 2 + RandNext(4); //Scale
                        break;
                    case 1:
                        s.nr = RandNext(5); //Blackholes
                        s.dist = 4 + RandNext(8); //Scale
                        break;
                    case 2:
                        s.nr = RandNext(16); //Normal 
                        s.dist = 2 + RandNext(6); //Scale
                        break;
                } //end switch
                // The float divisor keeps the fractions: RandNext(6) / 2000f yields steps of
                // 0.0005, and RandNext(600) / 100f yields depths in steps of 0.01.
                s.AngleDelta = RandNext(6) / 2000f;
                s.z = RandNext(600) / 100f;
                
                GalaxyBackground.Add(s);
            }//end of Paralax Galaxy

            Thread.Sleep(100);
            this.ChatText = CreationsState = "Create universe Done";
        } //end procedure GenerateUniverse

        //Player is in the game, we can use little tricks
        public void PlaceSpaceMobs()
        {
            Report("Difficulty:" + Universe.Difficulty);

            for (Int32 i = 0; i < Universe.Galaxy.Count; i++)
            {
                GalaxyStruct gs;
                StarStruct st;
                PlanetStruct pl;
                Int32 wert;
                Int32 planeti;
                Int32 starj;

                gs = (GalaxyStruct)Universe.Galaxy[i];
                // Star index 0 of each galaxy is skipped; in galaxy 0 that is the star PlaceOrion
                // later turns into Orion.
                for (starj = 1; starj < gs.Star.Count; starj++)
                {
                    wert = 0;
                    st = (StarStruct)gs.Star[starj];
                    for (planeti = 0; planeti < st.Planet.Count; planeti++)
                    {
                        pl = (PlanetStruct)st.Planet[planeti];
                        Int32 wz = 0;
                        // wz is a climate bonus that is multiplied by MaxPop. The three ice and
                        // boulder climates get no bonus and also subtract 1 to 3 from the star's
                        // rating.
                        switch (pl.Climate)
                        {
                            case 9: //Boulder Plains
                                wert -= 3;
                                wz = 0;
                                break;
                            case 8: //Broken Ice
                                wert -= 2;
                                wz = 0;
                                break;
                            case 7: //Ice cap
                                wert -= 1;
                                wz = 0;
                                break;
                            case 5: //Contined
                            case 6: //Asymetrical
                                wz = 1;
                                break;
                            case 4: //Barren
                                wz = 1;
                                break;
                            case 2: //Secco 
                            case 3: //Half 
                                wz = 2;
                                break;
                            case 1: //Marsh 
                                wz = 2;
                                break;
                            case 0: //Waterworld 
                                wz = 3;
                                break;
                            default:
                                wz = 0;
                                break;
                        }//end select
                        // For example, a climate 0 planet with MaxPop 10 and Mineral 2 adds 10 *
                        // (2 + 3) = 50.
                        wert += pl.MaxPop * (pl.Mineral + wz);

                        // The cut applies to the running total of the star, including planets
                        // already counted, not only to this planet's share.
                        if (pl.Gravity != 1)
                        {
                            wert = (wert * 2) / 3;//-33%
                        }
                        if (pl.Artefacts == true)
                        {
                            wert += 5;
                        }
                        if (pl.GoldDeposits == true)
                        {
                            wert += 2;
                        }
                        if (pl.GemDeposits == true)
                        {
                            wert += 3;
                        }
                        if (pl.Natives == true)
                        {
                            wert += 4;
                        }
                        if (pl.Splinter == true)
                        {
                            wert += 6;
                        }
                    }//end of for plani

                    Int32 x;
                    Int32 y;
                    bool genmonster;
                    genmonster = true;
                    for (x = -5; x <= 5; x++)
                    {
                        for (y = -5; y <= 5; y++)
                        {
                            if (gameBoard[st.X + x, st.Y + y].Middle != TileIndex.None)
                            {
                                genmonster = false;
                            }
                        }
                    }

                    Int32 minw; //Weenies are wanted...
                    float add; //Weenies are wanted...
                    minw = 10; //Mininum Monsterattack
                    // Lower difficulty raises add and so the thresholds. Difficulty 3 gives add =
                    // 25, a monster above 60, and tiers 1 to 4 above 110, 160, 210 and 260.
                    // Difficulty 5 gives add = 15 and a monster above 40.
                    add = (6 - Universe.Difficulty) * 5f + minw; //Weenies are wanted...

                    if (wert > add * 2 + minw)
                    {
                        if (genmonster == true)
                        {
                            Thing o;
                            o = new Thing();
                            o.Typ = 0;
                            // Each higher threshold overrides the tier set before, so Typ ends as
                            // the highest tier passed, 0 to 4, and is used as the index into TT.
                            if (wert > (Int32)add * 4f + minw)
                            {
                                o.Typ = 1;
                            }
                            if (wert > (Int32)add * 6f + minw)
                            {
                                o.Typ = 2;
                            }
                            if (wert > (Int32)add * 8f + minw)
                            {
                                o.Typ = 3;
                            }
                            if (wert > (Int32)add * 10f + minw)
                            {
                                o.Typ = 4;
                            }
                            ThingTyp tt;
                            tt = (ThingTyp)this.TT[o.Typ];
                            o.Amount = tt.AmountMax;
                            o.dir = 0;
                            o.X = st.X;
                            o.Y = st.Y;
                            // g and s record the galaxy and star index, and p the last planet
                            // index of the star.
                            o.g = i;
                            o.s = starj;
                            o.p = st.Planet.Count - 1;
                            T.Add(o);
                            gameBoard[o.X, o.Y].Middle = (TileIndex)tt.AnimationStart;
                        }
                    }
                }
                this.Report("Galaxy " + i + " Monster:" + T.Count);
            }
        }

        /// <summary>
        /// Fills the tribe slots from SpAnz up to Universe.Players with NPC tribes, each with a
        /// race, banner colour and leader name chosen to avoid repeats. It then appends the
        /// Antarans and the Pirates and builds the full diplomacy matrix.
        /// </summary>
        public void InitNPC()
        {
            String n = "NPC ";
            for (Int32 i = SpAnz; i < Universe.Players; i++)
            {
                // get a NPC LeaderName
                Int32 delme = 0;

                bool rset = false;
                Int32 y = 0;
                Int32 x = 0;

                n = "NPC " + (i + 1);
                this.ChatText = "Init " + n;

                // Draws races until one is not used by any tribe in TR, for at most 9998 draws. If
                // every draw collides, the last one is kept.
                while (!rset && ++delme < 9999)
                {
                    rset = true;
                    y = RandNext(13); //=13 wegen Antaran,Pirate, 13->0, 14->13, 15->14
                    //Race doppelt?
                    for (Int32 j = 0; j < TR.Count; j++)
                    {
                        Tribe u;
                        u = (Tribe)TR[j];
                        if (u.Race == y) { rset = false; }
                    }
                }

                rset = false;
                delme = 0;
                // Same search for an unused banner colour among 8.
                while (!rset && ++delme < 9999)
                {
                    rset = true;
                    x = RandNext(8);
                    //Farbe doppelt?
                    for (Int32 j = 0; j < TR.Count; j++)
                    {
                        Tribe u;
                        u = (Tribe)TR[j];
                        if (u.BannerColor == x) { rset = false; }
                    }
                }

                rset = false;
                delme = 0;//wir suchen einen nichtbenutzen LeaderName
                while (!rset && ++delme < 9999)
                {
                    rset = true;
                    // Each race owns a block of 5 names starting at y * 5, and the colour limits
                    // how far into it the pick reaches. Colour 0 always gives the first name,
                    // while colour 4 allows any of the 5.
                    n = LeaderName[(y * 5) + RandNext((x % 5) + 1)];
                    for (Int32 j = 0; j < TR.Count; j++)
                    {
                        Tribe u;
                        u = (Tribe)TR[j];
                        // A tribe without a name gets "Nobody" written back to TR, so the Equals
                        // call below always has a string to work on.
                        if (u.LeaderName == null)
                        {
                            u.LeaderName = "Nobody";
                            TR[j] = u;
                        }
                        if (u.LeaderName.Equals(n))
                        {
                            rset = false;
                        }
                    }
                }

                Int32 slot;
                // CreatePlayer returns the slot in TR; the tribe is read, changed and stored back
                // because TR holds its entries as objects.
                slot = this.CreatePlayer(n, -1, -1);
                Tribe t;
                t = (Tribe)this.TR[slot];
                t.LeaderName = n;
                t.Race = y;
                t.BannerColor = x;
                t.TribeName = this.TribeName[t.Race];
                this.TR[slot] = t;

            }//end of init of normal slot

            //This sets the attributes for teams, assigns abilities and diplomatic ties
            n = "Antarans";

            Int32 slot2 = CreatePlayer(n, -1, -1);
            // Players grows by one for each special tribe, so the diplomacy loop below also covers
            // the Antarans and the Pirates.
            this.Universe.Players += 1;
            Tribe t2;
            t2 = (Tribe)this.TR[slot2];
            t2.LeaderName = "Xyphys";
            t2.Race = 14;
            t2.TribeName = this.TribeName[t2.Race];
            t2.bAntarans = true;
            t2.BannerColor = 3;
            t2.Weapon[14] = true;
            t2.Weapon[13] = true;

            TR[slot2] = t2;

            n = "Pirates";

            Int32 slot3 = CreatePlayer(n, -1, -1);
            this.Universe.Players += 1;
            Tribe t3;
            t3 = (Tribe)this.TR[slot3];
            t3.LeaderName = "Gharlane";
            t3.Race = 15;
            t3.TribeName = this.TribeName[t3.Race];
            t3.BannerColor = 7;
            t3.bPirates = true;
            t3.Weapon[3] = true; //freighter is for pirates

            TR[slot3] = t3;
            InitPeonTyp();

            // Builds a Players by Players table: tribe i gets one entry per tribe j, appended in
            // order of j. Pirates and Antarans know and are hostile to everyone. Other tribes know
            // only themselves and the two special tribes, are hostile to those two and neutral to
            // the rest.
            for (Int32 i = 0; i < Universe.Players; i++)
            {
                Tribe t4;
                t4 = (Tribe)this.TR[i];
                for (Int32 j = 0; j < Universe.Players; j++)
                {
                    Tribe t5;
                    t5 = (Tribe)this.TR[j];
                    DiplomacyTyp d;
                    d = new DiplomacyTyp();
                    if (t4.bPirates == true)
                    {
                        d.Contact = true;
                        d.Stance = (Int32)(Stances.Hostile);
                        d.Sympathy = 0;
                    }
                    else
                        if (t4.bAntarans == true)
                        {
                            d.Contact = true;
                            d.Stance = (Int32)(Stances.Hostile);
                            d.Sympathy = 0;
                        }
                        else
                        {

                            if (t5.bPirates == true)
                                d.Contact = true;
                            else
                                if (t5.bAntarans == true)
                                    d.Contact = true;
                                else
                                    d.Contact = (i == j);

                            if (t5.bAntarans == true)
                            {
                                d.Stance = (Int32)(Stances.Hostile);
                                d.Sympathy = 0;

                            }
                            else
                                if (t5.bPirates == true)
                                {
                                    d.Stance = (Int32)(Stances.Hostile);
                                    d.Sympathy = 0;

                                }
                                else
                                {
                                    d.Stance = (Int32)(Stances.Neutral);
                                    // For example, Difficulty 3 gives a starting sympathy of 50;
                                    // this also applies to a tribe's own entry.
                                    d.Sympathy = 80 - (Universe.Difficulty * 10);
                                }
                        }
                    t4.Diplomacy.Add(d);
                }
                TR[i] = t4;
            }//end for Tribe setup
        }

        /// <summary>
        /// Turns star 0 of galaxy 0 into Orion. It makes sure the star has planets, names the star
        /// and its planets, rewrites planet 1 with fixed values, and places Orion's guardian (Typ
        /// 5) and a Typ 11 thing on the star.
        /// </summary>
        public void PlaceOrion()
        {
            GalaxyStruct gs;
            gs = (GalaxyStruct)this.Universe.Galaxy[0];
            StarStruct st;
            st = (StarStruct)gs.Star[0];
            Int32 i = 0, j = 0;

            // A star without planets gets planets at distances 1 to 4. A star with one planet gets
            // a second one at distance 2, or at 4 when the first is not at 3.
            if (st.Planet.Count == 0)
            {
                GeneratePlanet(i, j, 1, false);
                GeneratePlanet(i, j, 2, false);
                GeneratePlanet(i, j, 3, false);
                GeneratePlanet(i, j, 4, false);
            }
            else
                if (st.Planet.Count == 1)
                {
                    PlanetStruct pg;
                    pg = (PlanetStruct)st.Planet[0];//Generiate a planet for the ships next to orion... 
                    Int32 ds;
                    ds = pg.Dist;
                    if (ds == 3) ds = 2; else ds = 4;
                    {
                        GeneratePlanet(i, j, ds, false);
                    }
                }

            st.Color = 3;
            st.Name = "Orion";
            // The star is written back before the planet loop; its Planet list is then changed in
            // place through st.
            gs.Star[j] = (object)st;
            PlanetStruct pl;
            for (Int32 a = 0; a < st.Planet.Count; a++)
            {
                pl = (PlanetStruct)st.Planet[a];
                pl.Name = "Orion " + this.PlanetRoman[a + 1];
                st.Planet[a] = pl;
            }


            // Colour 3 gives ground tile 13.
            this.gameBoard[st.X, st.Y].Ground = (TileIndex)(st.Color + 10);

            PlanetStruct ple;
            // Indexes Planet[1], so the star needs at least two planets here; the branches above
            // call GeneratePlanet for stars with zero or one.
            ple = (PlanetStruct)st.Planet[1]; //Generiate a planet for the ships next to orion... 
            ple.Gravity = 1;
            ple.Mineral = 4;
            ple.Size = 4;
            ple.Spin = 1;
            ple.Artefacts = true;
            ple.GemDeposits = false;
            ple.GoldDeposits = false;
            ple.Typ = 13;
            // With Size 4 this is 3000 + 160 = 3160.
            ple.AnimationStart = 3000 + ple.Size * 40;
            ple.AnimationLength = 39;
            ple.Pop = 0;
            ple.MaxPop = 4 * 6;
            ple.Climate = 0;
            ple.MaxPopStart = ple.MaxPop;
            st.Planet[1] = ple;

            Thing o;
            o = new Thing();
            o.Typ = 5;
            ThingTyp tt;
            tt = (ThingTyp)TT[o.Typ];
            // The scaled AmountMax is written back into the shared TT table, so every later use of
            // type 5 sees it, and another call would multiply it again. Difficulty 0 would leave
            // the guardian with 0.
            tt.AmountMax = tt.AmountMax * (Universe.Difficulty);
            TT[o.Typ] = tt;
            o.Amount = tt.AmountMax;
            o.dir = 0;
            o.X = st.X;
            o.Y = st.Y;
            o.g = 0;
            o.s = 0;
            o.p = st.Planet.Count - 1;
            T.Add(o);
            gameBoard[o.X, o.Y].Middle = (TileIndex)tt.AnimationStart;

            Thing o2;
            o2 = new Thing();
            o2.Amount = 1;
            o2.Typ = 11;
            o2.X = st.X;
            o2.Y = st.Y;
            o2.g = 0;
            o2.s = 0;
            T.Add(o2);//add to array
            return;
        }//end procedure

        /// <summary>
        /// Places the leaders from L[7] onward on random planet-bearing stars of galaxy 0, as
        /// things of Typ 17 upward. A star is skipped if a tribe's first town centre is there or
        /// another leader already holds it.
        /// </summary>
        public void PlaceLeaders()
        {
            Int32 i;//How many real games
            i = Universe.Size;
            if (i > 5)
            {
                i = 5;
            }
            Int32 illuminati;
            illuminati = 7;//Iluminati coppel

            Int32 j;
            // The leader count is 3 plus the size capped at 5, so 4 to 8 leaders. Their Typ runs
            // from 17 up to at most 24, the range the duplicate check below looks for.
            for (j = 0; j < ((3) + i); j++)
            {
                LeaderTyp l;
                l = (LeaderTyp)this.L[illuminati + j];
                Boolean loop;
                loop = false;
                Int32 t;
                for (t = 0; (!(loop) && (t < 9999)); t++)
                {
                    GalaxyStruct gs;
                    gs = (GalaxyStruct)this.Universe.Galaxy[0];
                    //suche System
                    Int32 sid;
                    // sid ranges from 3 up to Star.Count - 1, keeping leaders off the first three
                    // stars.
                    sid = (RandNext((gs.Star.Count - 3)) + 3); //Orion, 1 System, 2 System, 3 System, ganz normal
                    StarStruct st;
                    st = (StarStruct)gs.Star[sid];
                    if (st.Planet.Count > 0)
                    {
                        loop = true;

                        // loop is set true only for a star with planets, and any conflict found
                        // below resets it. The outer for then tries again, up to 9999 times;
                        // bExist stays unchanged if no star is found.
                        for (Int32 k = 0; k < Universe.Players; k++)
                        {
                            Tribe tt;
                            tt = (Tribe)this.TR[k];
                            if (tt.TownCenter.Count > 0)
                            {
                                TC tc;
                                tc = (TC)tt.TownCenter[0];
                                if (tc.g == 0)
                                {
                                    if (tc.s == sid)
                                    {
                                        loop = false;
                                    }
                                }
                            }//end of if
                        }
                        // The test compares only the star index s of leader things, not their
                        // galaxy.
                        for (Int32 a = 0; a < T.Count; a++)
                        {
                            Thing O;
                            O = (Thing)T[a];
                            if ((O.Typ >= 17) && (O.Typ <= 24))
                            {
                                if (O.s == sid)
                                {
                                    loop = false;
                                }
                            }
                        }//end for LeaderSearch
                        if (loop == true)
                        {
                            PlanetStruct pg;
                            pg = (PlanetStruct)st.Planet[0];
                            Thing b;
                            b = new Thing();
                            b.Amount = 1;
                            b.Typ = 17 + j;
                            b.X = st.X;
                            b.Y = st.Y;
                            b.g = 0;
                            b.s = sid;
                            b.p = 0;
                            T.Add(b);//add to array

                            l.bExist = true;

                            Report(l.Name + " on " + pg.Name);
                        }//end if
                    }//end if
                }//end for
                // The leader is stored back into L, carrying bExist when a star was found.
                this.L[illuminati + j] = l;
            }//end for i=0 to Leader
        }//end procedure
	}//end Class Client
}//end Tribes Namespace
