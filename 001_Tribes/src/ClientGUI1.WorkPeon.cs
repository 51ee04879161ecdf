/*
 * Creates ships (peons) and runs what they do when they reach a target. CreatePeon builds a peon
 * from its type template in PT and the owning tribe's research levels. It then either reuses a
 * dead slot in the tribe's peon list or appends one, keeping the shadow list in ST at the same
 * index. WorkPeon carries out a peon's status order at its planet: colonize, freighter arrival,
 * invasion or reinforcement, or impact. Otherwise it aims the peon at the planet. The Look4
 * methods choose targets within a scan radius, and the code stores changed tribes, types and peons
 * back into TR, PT and P.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms;





namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
        #region Zwischenfunktionen   
        /// <summary>
        /// Parameter s is the tribe index, and gg, ss and pp are the galaxy, star and planet
        /// indices of the new peon. Parameter p only seeds the first name and the animation
        /// counter, because the name is rebuilt from the final slot index at the end. Returns the
        /// index of the peon in the tribe's list.
        /// </summary>
        public int CreatePeon(int s, int p, int tmpX, int tmpY, int tmpDX, int tmpDY,  int FirstPeonPhase, int Typ, int StartLive, int gg, int ss, int pp,int lvl)
        {
            Tribe t = (Tribe)TR[s];

            Peon aPeon = new Peon();

            // The type template is read once here and may be raised to the tribe's tech levels
            // further down. It is then stored back into PT, so every later peon of this type
            // starts from the improved values.
            PeonTyp tPT = (PeonTyp)PT[Typ];
            aPeon.Name = tPT.Name + " " + p;
            aPeon.Status = 1;
            aPeon.Typ = Typ;
            // ResX and ResY hold the starting position, which is also the current position.
            aPeon.X = aPeon.ResX = tmpX;
            aPeon.DX = tmpDX;
            aPeon.Y = aPeon.ResY = tmpY;
            aPeon.DY = tmpDY;
            // A type with no engines cannot move, so its destination is set to its own position.
            // This makes the "no destination" test in WorkPeon true for it.
            if (tPT.Engines == 0) { aPeon.DX = aPeon.X; aPeon.DY = aPeon.Y; }
            
            //Morrigirs
            if (tPT.Typ == 4) { aPeon.DX = aPeon.X + 1; aPeon.DY = aPeon.Y - 1; }


            // These galaxy, star and planet indices are the ones WorkPeon uses to find the peon's
            // planet through Universe.Galaxy[g].Star[s].Planet[p].
            aPeon.g = gg; aPeon.s = ss; aPeon.p = pp;
            // The current Round is stored as the build age.
            aPeon.BuildAge = Round;
            aPeon.Leader = -1;//NONE
            // The banner colour is copied from the tribe, so later changes to the tribe's colour
            // do not reach existing peons.
            aPeon.BannerColor = t.BannerColor;


            // Kampfschiffe und EKV erhalten die Grundwerte laut Forschung und Produktionszentren

            if (tPT.Class < 6)
            {
                // aber nur wenn verbesserte Tech vorhanden ist, sonst evtl.
                // alte, verbesserte Werte beibehalten (bekommt man die alte Schiffklasse zurueck..?)
                if (tPT.Engines > 0 && tPT.Engines < t.iDrive && aPeon.Typ > 4) // Morrigirs
                {

                    aPeon.Engines = tPT.Engines = t.iDrive;
                    PT[Typ] = tPT;					// das muss! weil tPT = (PeonTyp) PT[Typ]  createt eine Kopie
                    // Only the local player (index SpNr - 1) gets the message. AI tribes are
                    // upgraded silently.
                    if (s == (SpNr - 1)) { AddMsg("The engines of " + tPT.Name + " have been improved by your scientists."); }

                }
                else { aPeon.Engines = tPT.Engines; }
                // Pirate tribes always get engine level 2, whatever the type or research says.
                if (t.bPirates) { aPeon.Engines = 2; }
                // Peons mit Material / Hitpoints (Armor)
                if (tPT.Armor < t.iArmor)
                {
                    tPT.Armor = t.iArmor;
                    PT[Typ] = tPT;					// das muss! weil tPT = (PeonTyp) PT[Typ]  createt eine Kopie
                    if (s == (SpNr - 1)) { AddMsg("The armor of " + tPT.Name + " have been improved by your scientists."); }
                }
                aPeon.Armor = tPT.Armor;

                // Peons mit Raketensteuerung FireControl (Computer)
                if (tPT.Computer < t.iComputer && aPeon.Typ > 4) // Morrigirs
                {
                    tPT.Computer = t.iComputer;
                    PT[Typ] = tPT;					// das muss! weil tPT = (PeonTyp) PT[Typ]  createt eine Kopie
                    if (s == (SpNr - 1)) { AddMsg("The Computer of " + tPT.Name + " have been improved by your scientists."); }
                }
                aPeon.Computer = tPT.Computer;

                //Peons mit Deflektorschirmen Shield (Deflector)
                if (tPT.Shield < t.iShield && (aPeon.Typ > 4 || aPeon.Typ == 3)) // Morrigirs + Colony Pods erhalten Shields
                {
                    tPT.Shield = t.iShield;
                    PT[Typ] = tPT;					// das muss! weil tPT = (PeonTyp) PT[Typ]  createt eine Kopie
                    if (s == (SpNr - 1)) { AddMsg("The Shield of " + tPT.Name + " have been improved by your scientists."); }
                }


            }
            else
            { aPeon.Engines = tPT.Engines; aPeon.Armor = tPT.Armor; aPeon.Computer = tPT.Computer; }

            //fÃ¼r alle Typen
            aPeon.Shield = tPT.Shield;

            // Four shield entries are built, each from the same base strength. ShieldPhase further
            // down starts at 0.
            aPeon.Shields = new ArrayList();


            // der peon kriegt eine anfÃ¤ngliche StÃ¤rke aus BaseShield
            // also ist ShieldPhase der numerische WÃ¤rtungsfaktor  und Shield ist der Index der Substorage

            for (int cnt = 0; cnt < 4; cnt++)
            {
                ShieldTyp aShield = new ShieldTyp();
                // The shield level is used as an index into BaseShield, so it must lie within that
                // table's range.
                aShield.Power = aShield.MaxPower = BaseShield[aPeon.Shield];

                if ((aPeon.Shield > 0) && (DETAIL > 3))
                {
                    Report(tPT.Name + ":" + aPeon.Shield + " Power:" + aShield.Power);
                }



                if ((bool)tPT.Extras[11])
                {
                    // Extras[11] adds half the base with integer division. For example, a base of
                    // 5 becomes 5 + 2 = 7.
                    aShield.Power = aShield.MaxPower = BaseShield[aPeon.Shield] + (BaseShield[aPeon.Shield] / 2);
                }
                if ((bool)tPT.Extras[8])
                {
                    // Extras[8] comes after Extras[11] and also sets the value from the base, so
                    // when both flags are set the result is base + 3.
                    aShield.Power = aShield.MaxPower = BaseShield[aPeon.Shield] + 3;
                }
                // The buffer grows with shield power and hull class. Power 7 on a class 2 hull
                // gives 5 * 7 * 3 = 105.
                aShield.Buffer = aShield.MaxBuffer = 5 * aShield.Power * (1 + tPT.Class);
                aShield.reload = 0;

                aPeon.Shields.Add(aShield);
            }
            aPeon.ShieldPhase = 0;
            aPeon.ReflectionShieldPhase = 0;
            //Hitpoints

            aPeon.StructuredRemained = BaseArmor[tPT.Class] * ArmorMultiplier[aPeon.Armor];
            // Extras[2] triples the structure points, and Extras[3] below triples the armor points
            // in the same way, independently of each other.
            if ((bool)tPT.Extras[2])
            {
                aPeon.StructuredRemained = aPeon.StructuredRemained * 3;
            }

            aPeon.ArmorRemained = BaseArmor[tPT.Class] * ArmorMultiplier[aPeon.Armor];
            if ((bool)tPT.Extras[3])
            {
                aPeon.ArmorRemained = aPeon.ArmorRemained * 3;
            }


            //Waffe


            aPeon.Weapon = new ArrayList();
            aPeon.Weapon.Clear();
            // Each weapon of the template is added with its reload cleared and its missiles
            // refilled to their maximum.
            for (int cnt = 0; cnt < tPT.Weapon.Count; cnt++)
            {
                Weapon aWeapon = (Weapon)tPT.Weapon[cnt];
                aWeapon.Reload = 0;
                aWeapon.MissilesNow = aWeapon.MissilesMax;
                aPeon.Weapon.Add(aWeapon);
            }


            // The marine count grows with hull class, from 5 at class 0 to 50 at class 5. Class 6
            // carries a single marine. Any other class leaves the field at its default value.
            switch (tPT.Class)
            {
                case 0: aPeon.Marines = 5; break;
                case 1: aPeon.Marines = 8; break;
                case 2: aPeon.Marines = 12; break;
                case 3: aPeon.Marines = 20; break;
                case 4: aPeon.Marines = 30; break;
                case 5: aPeon.Marines = 50; break;
                case 6: aPeon.Marines = 1; break;
            }
            // Extras[15] doubles the marine count. For example, class 2 gets 12 * 2 = 24.
            if ((bool)tPT.Extras[15])
            { aPeon.Marines = aPeon.Marines * 2; }
            aPeon.bMoved = false;
            aPeon.Amount = 0;


            // The new peon starts with an empty waypoint list.
            aPeon.WP = new ArrayList();

            aPeon.LookAroundCtr = 0;    //anfaengliche Startverzoegerung
            aPeon.AngryCtr = 0;
            aPeon.Animation = tPT.WalkAnimation;
            // Using p % 20 offsets the animation frame between peons, so ships built together do
            // not animate in step.
            aPeon.AnimationCtr2 = p % 20;	// Animations-Zaehler
            aPeon.Dir = 3;					// Fliegrichtung (0-7) 4 macht er sonst seismische Wellen
            // The starting angle is looked up from dirz for direction 3.
            aPeon.Angle = dirz[aPeon.Dir];
            aPeon.Live = StartLive;
            // Type 3 starts at Live -40 instead of StartLive.
            if (aPeon.Typ == 3) { aPeon.Live = -40; }// the animation is too fast compared to the movement.

            aPeon.Magic = 0;

            aPeon.Stance = tPT.Stance;

            aPeon.Veteran = lvl;
            aPeon.Drill = 0;
            aPeon.Smooth = 12;

            // ok das hier prueft eigentlich nur ob Schiffe verloren wurden

            int NewPeonNR = 0;
            bool bDone = false;
            for (int i = 0; i < t.P.Count; i++)
            {
                if (!bDone)
                {
                    Peon OldPeon = (Peon)t.P[i];
                    if (OldPeon.Live <= -99)
                    {
                        bDone = true;

                        // The shadow list ST[s].OldPeon is kept at the same index as the peon
                        // list, so the shadow entry of the reused slot is reset to the new
                        // position. It is also deselected, cleared of cargo and given a fleet
                        // group.
                        ShadowTribe ShWSTs = (ShadowTribe)ST[s];
                        if (i < ShWSTs.OldPeon.Count)
                        {
                            ShadowTile aST = (ShadowTile)ShWSTs.OldPeon[i];
                            aST.X = aPeon.X;
                            aST.Y = aPeon.Y;
                              aST.CarryItem = false;
                               aST.bSelected = false;
                               aST.Fleet = 0;
                            // Fleet group: type 2 goes to 1, other types below 5 go to 0, and
                            // types 5 and up go to 2.
                            if(aPeon.Typ < 5)
                            {
                            if(aPeon.Typ == 2) {aST.Fleet = 1;}
                                  else {aST.Fleet = 0;}
                             }
                             else {aST.Fleet = 2;}
                            // The changed shadow entry and shadow tribe are stored back into their
                            // lists.
                            ShWSTs.OldPeon[i] = aST;
                            ST[s] = ShWSTs;
                        }
                        else { Report("OldPeonCount not same !!!"); }

                        t.P[i] = aPeon;
                        NewPeonNR = i;
                        if (DETAIL > 1) { Report(aPeon.Name + " of " + t.TribeName + " reborn"); }
                    }
                }
            }
            // No free slot was found, so a new shadow entry with the same fleet grouping is
            // appended first. The peon is then appended, so both lists grow together and the
            // indices stay paired.
            if (!bDone)
            {
                ShadowTribe ShST = (ShadowTribe)ST[s];
                ShadowTile aST = new ShadowTile();
                aST.X = aPeon.X;
                aST.Y = aPeon.Y;
                 aST.CarryItem = false;
                 aST.bSelected = false;
                  
                if(aPeon.Typ < 5)
                {
                   if(aPeon.Typ == 2) { aST.Fleet = 1;}
                       else {aST.Fleet = 0;}
                  }
                  else {aST.Fleet = 2;}
                ShST.OldPeon.Add(aST);
                ST[s] = ShST;

                // ArrayList.Add returns the index of the added element, which becomes the new
                // peon's number.
                NewPeonNR = t.P.Add(aPeon);
                if (DETAIL > 1) { Report(aPeon.Name + " of " + t.TribeName + " new Soul"); }
            }



            // The name is rebuilt from the final slot number plus one. A peon placed in reused
            // slot 3 is named "<type> 4", whatever p was.
            Peon cPeon = (Peon)t.P[NewPeonNR];
            cPeon.Name = tPT.Name + " " + (NewPeonNR + 1);
            t.P[NewPeonNR] = cPeon;

            // The tribe is stored back before ShowPeon, so the display works with the updated
            // list.
            TR[s] = t;

            ShowPeon(s, NewPeonNR);



            return NewPeonNR;

        }		//initPeon


        /// <summary>
        /// The result depends only on the coordinates lying inside 0..MAXX-1 and 0..MAXY-1 and on
        /// the tile's middle layer being empty. spnr and pnr do not change the returned value.
        /// </summary>
        public bool FreePeon(int spnr, int pnr, int x, int y)
        {
            bool bResult = false;
            if ((x >= 0) && (x < MAXX) && (y >= 0) && (y < MAXY) && (gameBoard[x, y].Middle == TileIndex.None))
            {
                bResult = true;
                Tribe t = (Tribe)TR[spnr];		// Â«â€“ Volksmember neu laden und Veraenderungen durchfuehren
                if (pnr < t.P.Count)
                {
                    Peon p = (Peon)t.P[pnr];
                }


            }

            return bResult;
        }



        /// <summary>
        /// Bounds are taken from the real dimensions of gameBoard rather than from MAXX and MAXY.
        /// </summary>
        public bool Inside(int x, int y)
        {
            bool bResult = false;
            if ((x >= 0) && (y >= 0) && (x < gameBoard.GetLength(0)) && (y < gameBoard.GetLength(1)))
            { bResult = true; }
            return bResult;
        }




        /// <summary>
        /// This overload accepts x up to and including MAXX and y up to and including MAXY, then
        /// checks that the tile's middle layer is empty.
        /// </summary>
        public bool FreePeon(int x, int y)
        {
            bool bResult = false;
            if ((x >= 0) && (x <= MAXX) && (y >= 0) && (y <= MAXY) && (gameBoard[x, y].Middle == TileIndex.None))
            {
                bResult = true;
            }

            return bResult;
        }



        /// <summary>
        /// On entry px1 and py1 are the searcher's map coordinates. On success they are overwritten
        /// with the tribe index and peon index of the nearest valid target. On failure they are
        /// left unchanged, which Look4NearestEnemy relies on. A negative s skips all diplomacy, and
        /// every other tribe is then treated as hostile.
        /// </summary>
        public bool Look4NearestPeon(int s, ref int px1, ref int py1, int Horizont)
        // returns: new Tribe x, new Peon y, Tribe s, Tribe px, Tribe py
        {

            bool bResult = false;

            // While iWorldPeace is above zero, nothing is ever found.
            if (iWorldPeace > 0) { return false; } // World Peace


            int px = px1;
            int py = py1;
            // d holds the best distance so far. It starts at 1000, so any target within the
            // horizon below that can win.
            int d = 1000;

            bool HostileAction = true;


            for (int j = 0; j < TR.Count; j++)
            {

                // The searcher's own tribe is skipped, and so are tribes whose game is over and
                // peons with Live of zero or below.
                if (j != s)
                {

                    Tribe t = (Tribe)TR[j];
                    if (!t.bGameOver)
                    {

                        for (int cnt = 0; cnt < t.P.Count; cnt++)
                        {

                            Peon p = (Peon)t.P[cnt];

                            if (p.Live > 0)
                            {


                                int tpx = p.X;
                                int tpy = p.Y;

                                // die meisten Völker sind stealthy, wir sollen doch nun stealthy sein dürfen

                                PeonTyp pt = (PeonTyp)PT[p.Typ];
                                // && binds tighter than ||, so this reads as follows. Types below
                                // 5 and peons whose Status is not 1 are always seen. Other peons
                                // are seen when their tribe is not stealthy, they are not cloaked
                                // and lack Extras 29 and 30, or when they are warp-interdicted. In
                                // both of those cases they must also lack Extras[34].
                                if (p.Typ < 5 || p.Status != 1 ||
                                (!t.StealthyShips && p.cloaked <= 0 && !(bool)pt.Extras[30]
                                && !(bool)pt.Extras[29] || p.WarpInterdicted != 0) &&
                                 !(bool)pt.Extras[34])
                                {
                                    int dist = 0;
                                    //fliegt Horizontal oder Vertiaklm gleich den schnelsten Weg ?
                                    if (tpx == px)
                                    {
                                        dist = (System.Math.Abs(py - tpy));
                                    }
                                    else
                                    {
                                        if (tpy == py)
                                        {
                                            dist = (System.Math.Abs(px - tpx));
                                        }
                                        else
                                        {
                                            dist = (int)Math.Sqrt((System.Math.Abs(tpx - px) * System.Math.Abs(tpx - px)) + (System.Math.Abs(py - tpy) * System.Math.Abs(py - tpy)));
                                        }
                                    }




                                    // The horizon limit is strict: a target exactly at Horizont is
                                    // not seen.
                                    if (dist < Horizont)
                                    {

                                        //gibs nen diplomatischen Zwischenfall
                                        if (s >= 0)
                                        {
                                            Tribe me = (Tribe)TR[s];
                                            DiplomacyTyp tempDT = (DiplomacyTyp)me.Diplomacy[j];

                                            // Only diplomatic stances 5 and 6 count as hostile,
                                            // unless the searcher is an Antaran or pirate tribe,
                                            // which treats everyone as hostile. This flag is
                                            // recomputed for each target in range.
                                            if (tempDT.Stance == 5 || tempDT.Stance == 6 || me.bAntarans || me.bPirates)
                                            {
                                                HostileAction = true;
                                            }
                                            else
                                            {
                                                HostileAction = false;
                                            }


                                            // Seeing another tribe marks contact only in the
                                            // searcher's own diplomacy entry. The entry and the
                                            // tribe are then stored back into their lists.
                                            if (!tempDT.Contact)
                                            {
                                                DiplomacyTyp OtherTempDT = (DiplomacyTyp)t.Diplomacy[s];
                                                {
                                                    Report("First Contact:" + me.TribeName + "-" + t.TribeName);
                                                    tempDT.Contact = true;
                                                    me.Diplomacy[j] = tempDT;
                                                    TR[s] = me;
                                                    // The greeting is shown only when the tribe that was
                                                    // seen is the local player and is neither pirate nor
                                                    // Antaran. It resets OldMapRound, asks for a map
                                                    // update, posts a message and a news line, plays a
                                                    // gong and refreshes the race view.
                                                    if (j == SpNr - 1)
                                                    {
                                                        if ((!t.bPirates) && (!t.bAntarans))
                                                        {
                                                            OldMapRound = 0;
                                                            bUpdateMap = true;
                                                            AddMsg("Greetings from " + me.LeaderName + " of the " + me.TribeName);
                                                            AddNews("" + (me.Race + 1) + ";" + s + ";" + me.LeaderName + " of the " + me.TribeName);
                                                            
                                                            



                                                            PlayLobbySound(Gongsound);
                                                            bRaceUpdateView = true;
                                                        }

                                                    }
                                                }
                                            }

                                        }// s==-1 : - Atnarans etc 


                                        // The closest hostile target replaces the previous one.
                                        // With equal distances, the one found first is kept.
                                        if (dist < d)
                                        {
                                            if (HostileAction)
                                            {
                                                d = dist;
                                                px1 = j;
                                                py1 = cnt;
                                                bResult = true;


                                            }
                                        }



                                    }//avoid enemies


                                }


                            }//live?

                        }//parse all tribe enemies

                    }



                }//Not my stuff
            }
            return bResult;
        }//Look4NearestPeon




        /// <summary>
        /// Works like Look4NearestPeon but considers only pirate tribes and involves no diplomacy,
        /// so every visible pirate within the horizon is a valid target. The caller's own tribe is
        /// not excluded here. On success px1 and py1 become the tribe index and peon index.
        /// </summary>
        public bool Look4NearestPirate(ref int px1, ref int py1, int Horizont)
        // returns: new Tribe x, new Peon y, Tribe s, Tribe px, Tribe py
        {

            bool bResult = false;

            if (iWorldPeace > 0) { return false; } // World Peace

            int px = px1;
            int py = py1;
            int d = 1000;

            // HostileAction is never changed in this method, so the closest pirate found is always
            // taken.
            bool HostileAction = true;


            for (int j = 0; j < TR.Count; j++)
            {

                Tribe t = (Tribe)TR[j];
                if ((!t.bGameOver) && (t.bPirates))
                {


                    for (int cnt = 0; cnt < t.P.Count; cnt++)
                    {
                        Peon p = (Peon)t.P[cnt];
                        if (p.Live > 0)
                        {

                            int tpx = p.X;
                            int tpy = p.Y;






                            // die meisten Völker sind stealthy, wir sollen doch nun stealthy sein dürfen
                            PeonTyp pt = (PeonTyp)PT[p.Typ];
                            // This is the same visibility rule as in Look4NearestPeon: low types
                            // and non-idle peons are always seen, and stealth, cloaking and Extras
                            // 29, 30 and 34 hide the rest unless the peon is warp-interdicted.
                            if (p.Typ < 5 || p.Status != 1 ||
                            (!t.StealthyShips && p.cloaked <= 0 && !(bool)pt.Extras[30]
                            && !(bool)pt.Extras[29] || p.WarpInterdicted != 0) &&
                            !(bool)pt.Extras[34])
                            {
                                int dist = 0;
                                //fliegt Horizontal oder Vertiaklm gleich den schnelsten Weg ?
                                if (tpx == px)
                                {
                                    dist = (System.Math.Abs(py - tpy));
                                }
                                else
                                {
                                    if (tpy == py)
                                    {
                                        dist = (System.Math.Abs(px - tpx));
                                    }
                                    else
                                    {
                                        dist = (int)Math.Sqrt((System.Math.Abs(tpx - px) * System.Math.Abs(tpx - px)) + (System.Math.Abs(py - tpy) * System.Math.Abs(py - tpy)));
                                    }
                                }






                                // The horizon is strict here as well, and the first of several
                                // equally distant pirates wins.
                                if (dist < Horizont)
                                {

                                    if (dist < d)
                                    {
                                        if (HostileAction)
                                        {
                                            d = dist;
                                            px1 = j;
                                            py1 = cnt;
                                            bResult = true;
                                        }
                                    }
                                }//normale range


                            }//live?
                            //end parse Peons

                        }

                    }



                }//Not my stuff


            }
            return bResult;
        }//Look4NearestPeon






        /// <summary>
        /// Returns true when any player among the first Universe.Players tribes that is not game
        /// over owns a living town center on the given galaxy, star and planet. The loop goes on
        /// after a match, but the result stays true.
        /// </summary>
        public bool Colonized(int g, int s, int p)
        {
            bool bResult = false;

            for (int sp = 0; sp < Universe.Players; sp++)
            {
                Tribe t = (Tribe)TR[sp];
                if (!t.bGameOver)
                {

                    for (int cnt = 0; cnt < t.TownCenter.Count; cnt++)
                    {
                        TC c = (TC)t.TownCenter[cnt];
                        if ((c.p == p) && (c.s == s) && (c.g == g) && (c.Live > 0))
                        {
                            bResult = true;
                        }
                    }

                }

            }
            return bResult;
        }


        // greift nur zu wenn ne Order da ist
        public void WorkPeon(int s, int p)
        {
            // Set when a colonizing peon lands on a planet with an ancient ship. The ship is
            // spawned only after the peon and tribe have been stored back.
            bool bShipLost = false;

            Tribe t = (Tribe)TR[s];
            Peon currentPeon = (Peon)t.P[p];
            // The type record is loaded alongside the peon.
            PeonTyp ctPeon = (PeonTyp)PT[currentPeon.Typ];

            // BoredCtr is reset because the peon is working on an order.
            currentPeon.BoredCtr = 0; // die Fensterchen mässig übersichtlich

            // The target planet comes from the peon's own galaxy, star and planet indices, not
            // from its map position.
            GalaxyStruct ATG = (GalaxyStruct)Universe.Galaxy[currentPeon.g];
            StarStruct AST = (StarStruct)ATG.Star[currentPeon.s];
            PlanetStruct APL = (PlanetStruct)AST.Planet[currentPeon.p];





            // Status 2 colonizes, 3 and 5 are freighter arrivals, 8 lands marines and 9 is an
            // impact. Any other status goes straight to the re-aiming block below.
            switch (currentPeon.Status)
            {

                case 2:  //colonizing
                    //schon kolonisiert, zu weit weg, etc=
                    bool bFreePlanet = true;

                    // sch. falscher Ort ?
                    if (APL.Pop > 0)
                    {
                        if (SpNr - 1 == s) { AddMsg("Planet " + APL.Name + " already colonized."); }
                        bFreePlanet = false;
                        currentPeon.Status = 1; //Hold Position
                    }

                    //zu weit weg
                    if (currentPeon.X > (APL.X - 2) && currentPeon.X < (APL.X + 2) && currentPeon.Y > (APL.Y - 2) && currentPeon.Y < (APL.Y + 2))
                    {
                        // Type 1 can settle any climate and founds an outpost. Other types need
                        // Climate 9 or lower.
                        if (currentPeon.Typ == 1 || APL.Climate <= 9)
                        {

                            if (bFreePlanet)
                            {

                                // Live -30 marks the colonizer as used up. Its map tiles are
                                // cleared and it is moved onto the planet tile, which becomes the
                                // colony's position.
                                currentPeon.Live = -30;	//peon disapears
                                gameBoard[currentPeon.X, currentPeon.Y].Middle = TileIndex.None;
                                gameBoard[currentPeon.X, currentPeon.Y].Foreground = TileIndex.None;
                                currentPeon.X = APL.X; currentPeon.Y = APL.Y;	//Position des neuen dorfes


                                // TownCenter
                                int CenterType = 2; //Colony                                      
                                if (currentPeon.Typ == 1) { CenterType = 3; }//Outpost

                                // CreateTC works on the stored tribe in TR, so t is reloaded
                                // before the new town center is read.
                                int NewTCNR = CreateTC(s, t.TownCenter.Count, APL.X, APL.Y, CenterType);
                                t = (Tribe)TR[s];		//neu laden !
                                TC NewTC = (TC)t.TownCenter[NewTCNR];

                                if (currentPeon.Typ != 1)
                                {
                                    // Lithovore or cybernetic tribes start with one worker and no
                                    // farmer; other tribes start with one farmer.
                                    if (t.Lithovore == true || t.Cybernetic == true)
                                    {
                                        NewTC.Farmer = 0;
                                        NewTC.Worker = 1;
                                    }
                                    else
                                    {
                                        NewTC.Farmer = 1;
                                        NewTC.Worker = 0;
                                    }
                                }

                                NewTC.Researcher = 0;



                                NewTC.g = currentPeon.g; NewTC.s = currentPeon.s; NewTC.p = currentPeon.p;
                                NewTC.Name = APL.Name;
                                // An outpost adds no population. It gets building 5 and 4 marines.
                                if (currentPeon.Typ == 1)
                                {
                                    APL.Pop = 0;
                                    NewTC.Building[5] = true; //Airbase
                                    NewTC.iMarines = 4;
                                }
                                else
                                {
                                    APL.Pop = 1;
                                    APL.People.Add(t.Race);
                                    // Natives raise the population to 4 and add 3 farmers, and the
                                    // tribe's race goes into People four times in total.
                                    if (APL.Natives == true)
                                    {
                                        APL.Pop = 4;
                                        NewTC.Farmer = NewTC.Farmer + 3;
                                        APL.People.Add(t.Race);
                                        APL.People.Add(t.Race);
                                        APL.People.Add(t.Race);
                                    }

                                }

                                APL.Race = t.Race;
                                APL.TribeName = t.TribeName;
                                // The ancient ship flag is cleared on the planet so the ship can
                                // be found only once.
                                if (APL.AncientShip == true) { bShipLost = true; APL.AncientShip = false; }



                                // The planet is stored back under the new town center's planet
                                // index, which equals the peon's planet index.
                                AST.Planet[NewTC.p] = APL;

                                t.TownCenter[NewTCNR] = NewTC;


                                // CalculateTC runs on the stored town center, which is then read
                                // back so its computed food figures can decide the final job
                                // split.
                                CalculateTC(s, NewTCNR);
                                NewTC = (TC)t.TownCenter[NewTCNR];
                                if (currentPeon.Typ != 1)
                                {
                                    // If the colony produces no food, it switches to one worker
                                    // and no farmer.
                                    if (NewTC.Food == 0) { NewTC.Worker = 1; NewTC.Farmer = 0; }

                                    // When natives are present and each farmer yields more than 1
                                    // food, one farmer becomes a worker. A non-lithovore tribe
                                    // with natives goes from 4 farmers to 3 farmers and 1 worker.
                                    if ((APL.Natives == true) && (NewTC.Foodperfarmer > 1)) { NewTC.Farmer = NewTC.Farmer - 1; NewTC.Worker = NewTC.Worker + 1; }
                                }

                                PlanetsTotal = PlanetsTotal + 1;
                                t.TownCenter[NewTCNR] = NewTC;
                                //jetzt ein bisschen Community village/city fuer GUI
                                if (SpNr - 1 == s)
                                {
                                    if (currentPeon.Typ == 1) { AddMsg("New Outpost on " + APL.Name); }
                                    else
                                    {
                                        AddMsg("New Colony on " + APL.Name);
                                        // If the list view is in mode 4 for this very ship, it
                                        // switches to mode 15 with the new colony selected.
                                        if ((ListMode == 4) && (PENR == p)) { ListMode = 15; TCNR = NewTCNR; }
                                    }
                                }
                                PlayFightSound(currentPeon.X, currentPeon.Y, Landingsound);
                                // Colonizing adds 5 fame, and for the local player a score marker
                                // of 5 is placed at the colony.
                                t.Fame = t.Fame + 5;
                                TR[s] = t;




                                if (SpNr - 1 == s)
                                {
                                    AddScore(NewTC.X, NewTC.Y, 5, 99, 0);
                                }
                            }

                        }
                        else
                        {
                            // The peon is returned to status 1 with a message for the local
                            // player, and the planet is left unchanged.
                            if (SpNr - 1 == s) { AddMsg("Only Outpost possible on Gas Giants and Asteroid Belts."); }


                            currentPeon.Status = 1;
                        }



                    }//muessen wir erst hinfliegen -> keine Hold postion


                    break;


                case 3:
                    // Status 3 only needs the peon to be close to the planet, as decided by
                    // CloseBy, and to find the tribe's first town center on that planet.
                    if (CloseBy(currentPeon.X, currentPeon.Y, APL.X, APL.Y))
                    {
                        bool FreighterHere = false;
                        // TownCenter[0] is read before the loop, so the tribe must own at least
                        // one town center when this case runs.
                        TC lookTC = (TC)t.TownCenter[0];
                        int Nr = -1;
                        for (int cnt = 0; cnt < t.TownCenter.Count; cnt++)
                        {
                            if (!FreighterHere)
                            {
                                lookTC = (TC)t.TownCenter[cnt];
                                if ((lookTC.p == currentPeon.p) && (lookTC.s == currentPeon.s) && (lookTC.g == currentPeon.g))
                                {
                                    FreighterHere = true;
                                    Nr = cnt;
                                }
                            }
                        }


                        if (FreighterHere)
                        {
                            // On arrival the freighter is used up (Live -30), its destination is
                            // reset and its status becomes 4. The town center's FreighterFood
                            // counter is cleared, so that planet can request or receive another
                            // food freighter.
                            currentPeon.Live = -30;	//peon disapears
                            lookTC = (TC)t.TownCenter[Nr];
                            currentPeon.DX = currentPeon.X;
                            currentPeon.DY = currentPeon.Y;

                            currentPeon.Status = 4;

                            if (DETAIL > 1) { Report("Freighter " + currentPeon.Name + " of " + t.TribeName + " reached Food Planet " + lookTC.Name); }
                            lookTC.FreighterFood = 0;

                            t.TownCenter[Nr] = lookTC;
                        }
                    }
                    break;

                case 5:

                    // Status 5 follows the same arrival path as status 3, but it sets status 1 and
                    // clears FreighterHungry instead of FreighterFood.
                    if (CloseBy(currentPeon.X, currentPeon.Y, APL.X, APL.Y))
                    {
                        bool FreighterHere = false;
                        TC lookTC = (TC)t.TownCenter[0];
                        int Nr = -1;
                        for (int cnt = 0; cnt < t.TownCenter.Count; cnt++)
                        {
                            if (!FreighterHere)
                            {
                                lookTC = (TC)t.TownCenter[cnt];
                                if ((lookTC.p == currentPeon.p) && (lookTC.s == currentPeon.s) && (lookTC.g == currentPeon.g))
                                {
                                    FreighterHere = true;
                                    Nr = cnt;
                                }
                            }
                        }


                        if (FreighterHere)
                        {
                            currentPeon.Live = -30;	//peon disapears
                            lookTC = (TC)t.TownCenter[Nr];
                            currentPeon.DX = currentPeon.X;
                            currentPeon.DY = currentPeon.Y;

                            currentPeon.Status = 1;

                            if (DETAIL > 1) { Report("Freighter " + currentPeon.Name + " of " + t.TribeName + " reached Hungry Planet " + lookTC.Name); }
                            lookTC.FreighterHungry = 0;

                            t.TownCenter[Nr] = lookTC;
                        }
                    }
                    break;

                case 8:
                    bool BadPlanet = false; int WhichTC = 0;

                    int OtherTribeNr = 0;

                    // Every living town center of every player on this planet is checked, and the
                    // last one found sets OtherTribeNr and WhichTC. If the peon is not close yet,
                    // BadPlanet still shows whether a target exists, and that decides whether the
                    // order is kept.
                    for (int what = 0; what < Universe.Players; what++)
                    {
                        Tribe seTribe = (Tribe)TR[what];
                        for (int tybe = 0; tybe < seTribe.TownCenter.Count; tybe++)
                        {
                            TC seTC = (TC)seTribe.TownCenter[tybe];
                            if (seTC.Live > 0)
                            {
                                if (seTC.p == currentPeon.p && seTC.s == currentPeon.s && seTC.g == currentPeon.g)
                                {
                                    OtherTribeNr = what; WhichTC = tybe;
                                    BadPlanet = true;
                                }
                            }
                        }
                    }

                    // Same arrival window as colonizing: within one tile of the planet on both
                    // axes.
                    if ((currentPeon.X > (APL.X - 2)) && currentPeon.X < (APL.X + 2) && currentPeon.Y > (APL.Y - 2) && currentPeon.Y < (APL.Y + 2))
                    {
                        if (BadPlanet)
                        {
                            // BadPlanet is reused from here on to mean that a landing has taken
                            // place.
                            BadPlanet = false;

                            Tribe OtherTribe = (Tribe)TR[OtherTribeNr];
                            TC NewTC = (TC)OtherTribe.TownCenter[WhichTC];




                            if (NewTC.Live > 0)
                            {
                                if (s != OtherTribeNr)
                                {
                                    // During an ongoing ground battle, only the tribe already
                                    // invading may add marines; anyone else is turned away.
                                    if (NewTC.bGroundCombat)
                                    {
                                        if (NewTC.Invasor == s)
                                        {
                                            BadPlanet = true;
                                        }
                                        else
                                        {
                                            if (s == SpNr - 1) { AddMsg("Another tribe is already invading this planet !"); }
                                        }

                                    }
                                    else
                                    {
                                        // Building 26 blocks a new invasion with a barrier shield
                                        // message. It does not stop a tribe that is already the
                                        // invader from sending reinforcements.
                                        if ((bool)NewTC.Building[26] == true)
                                        {
                                            if (s == SpNr - 1) { AddMsg("Planet is protected by a Barrier shield !"); }
                                        }
                                        else
                                        {
                                            BadPlanet = true;
                                        }
                                    }
                                    //vs Other Tribe
                                    if (BadPlanet)
                                    {
                                        if (DETAIL > 1) { Report("Ground Combat III"); }
                                        // The transport is used up and adds 4 invasion marines to
                                        // the town center, which gets this tribe set as invader
                                        // and ground combat switched on.
                                        currentPeon.Live = -30;
                                        gameBoard[currentPeon.X, currentPeon.Y].Middle = TileIndex.None;
                                        gameBoard[currentPeon.X, currentPeon.Y].Foreground = TileIndex.None;
                                        currentPeon.X = APL.X; currentPeon.Y = APL.Y;


                                        NewTC.Invasor = s;
                                        NewTC.iInvasionMarines = NewTC.iInvasionMarines + 4;
                                        NewTC.bGroundCombat = true;

                                        OtherTribe.TownCenter[WhichTC] = NewTC;


                                        PlayFightSound(currentPeon.X, currentPeon.Y, GroundCombatsound);
                                        PlayFightSound(currentPeon.X, currentPeon.Y, Landingsound);
                                        if (SpNr - 1 == s || OtherTribeNr == SpNr - 1) { AddMsg("Ground Battle on " + APL.Name); }


                                    }
                                }
                                else
                                {
                                    // reinforcements
                                    int Veto = APL.MaxPop;
                                    if (OtherTribe.Warlord == true) { Veto = Veto * 2; }

                                    // A garrison already at the limit refuses the marines. The
                                    // transport survives and falls through to hold position.
                                    if (NewTC.iMarines < Veto)
                                    {
                                        NewTC.iMarines = NewTC.iMarines + 4;
                                        if (NewTC.iMarines > Veto) { NewTC.iMarines = Veto; }


                                        t.TownCenter[WhichTC] = NewTC;



                                        currentPeon.Live = -30;
                                        gameBoard[currentPeon.X, currentPeon.Y].Middle = TileIndex.None;
                                        gameBoard[currentPeon.X, currentPeon.Y].Foreground = TileIndex.None;
                                        currentPeon.X = APL.X; currentPeon.Y = APL.Y;
                                    }
                                }
                            }


                        }
                    }
                    // Status 1 and a reset destination follow in three cases. One is any arrival,
                    // landed or refused. Another is when no town center was found on the planet.
                    // The last is when the planet is still far away with no target on it.
                    if (!BadPlanet)
                    {
                        currentPeon.Status = 1;
                        currentPeon.DX = currentPeon.X;
                        currentPeon.DY = currentPeon.Y;

                    }

                    break;

                case 9:
                    // NoOtherTC becomes true when a living town center of another player is found
                    // on this planet. Only the last match is kept.
                    bool NoOtherTC = false;
                    int sTC = 0; int TCNumber = 0;
                    for (int Wer = 0; Wer < Universe.Players; Wer++)
                    {
                        if (s != Wer)
                        {
                            Tribe whotribe = (Tribe)TR[Wer];
                            for (int CntTC = 0; CntTC < whotribe.TownCenter.Count; CntTC++)
                            {
                                TC whoTC = (TC)whotribe.TownCenter[CntTC];
                                if (whoTC.Live > 0)
                                {
                                    if (whoTC.p == currentPeon.p && whoTC.s == currentPeon.s && whoTC.g == currentPeon.g)
                                    {
                                        sTC = Wer;
                                        TCNumber = CntTC;
                                        NoOtherTC = true;
                                    }
                                }
                            }
                        }
                    }


                    if ((currentPeon.X > (APL.X - 2)) && currentPeon.X < (APL.X + 2) && currentPeon.Y > (APL.Y - 2) && currentPeon.Y < (APL.Y + 2))
                    {

                        if (NoOtherTC == true)
                        {
                            NoOtherTC = false;
                            Tribe OtherTribe = (Tribe)TR[sTC];
                            TC OtherTC = (TC)OtherTribe.TownCenter[TCNumber];
                            if (OtherTC.Live > 0)
                            {
                                // War is declared on the owner of the town center that is hit
                                // before the damage is applied.
                                DeclareWar(s, sTC);//schuldige sofort wiedererkennen : gravity cannon
                                Report("Impact II");
                                // The projectile is used up with Live -10, the town center's Live
                                // is set to 0, and the planet becomes climate 11 with no
                                // population and a MaxPop of 0.
                                currentPeon.Live = -10;
                                gameBoard[currentPeon.X, currentPeon.Y].Middle = TileIndex.None;
                                gameBoard[currentPeon.X, currentPeon.Y].Foreground = TileIndex.None;
                                currentPeon.X = APL.X; currentPeon.Y = APL.Y;

                                OtherTC.Live = 0;

                                OtherTribe.TownCenter[TCNumber] = OtherTC;



                                APL.Climate = 11;
                                APL.Pop = 0; APL.MaxPop = 0;
                                AST.Planet[currentPeon.p] = APL;

                                //jetzt ein bisschen Community village/city fuer GUI
                                if (SpNr - 1 == s || sTC == SpNr - 1) { AddMsg("Deep Impact on " + APL.Name); }

                            }
                            else
                            { NoOtherTC = false; }

                        }
                        else
                        { NoOtherTC = false; }
                    }

                    // After an impact NoOtherTC is already false, so the peon is set to status 1
                    // here too. Only a peon still flying towards an inhabited target keeps its
                    // order.
                    if (!NoOtherTC)
                    {
                        currentPeon.Status = 1;
                        currentPeon.DX = currentPeon.X;
                        currentPeon.DY = currentPeon.Y;

                    }



                    break;

            }






            // A ship still alive that has no destination is aimed at the planet's position.
            // If the planet is out of range, the order is cancelled.
            if (currentPeon.DX == currentPeon.X && currentPeon.DY == currentPeon.Y && currentPeon.Live > 0)
            {
                // A Live of 0 or below leaves out ships that were used up above, so they are not
                // re-aimed. InRange decides whether the planet can still be reached from this
                // peon.
                if (InRange(s, p, APL.X, APL.Y))
                {
                    currentPeon.DX = APL.X; currentPeon.DY = APL.Y;
                }
                else
                {
                    if (SpNr - 1 == s) { AddMsg("Planet " + APL.Name + " leaves range of " + currentPeon.Name); }
                    currentPeon.Status = 1; currentPeon.DX = currentPeon.X; currentPeon.DY = currentPeon.Y;

                }

            }





            // The peon and tribe are stored back before the ancient ship is spawned, so anything
            // that reloads TR[s] afterwards sees this peon's new state.
            t.P[p] = currentPeon;
            TR[s] = t;

            if (bShipLost)
            {
                // The ancient ship is placed one tile east of the colony position.
                CreatePeon(s, 2013, currentPeon.X + 1, currentPeon.Y, currentPeon.X + 1, currentPeon.Y + 1, 0, AncientShipTyp, currentPeon.g, currentPeon.s, currentPeon.p);
                if (SpNr - 1 == s) { AddMsg("Your settlers on " + APL.Name + " found a small ancient ship on the surface of the planet !"); }

                // Info sprite slot 18 is moved to the colony's screen position. It is shown only
                // when the tile is not fogged and the colony belongs to the local player, and it
                // is stamped with the current round.
                int cnt = 18;
                this.CalculateVideoPosFromPos(currentPeon.X, currentPeon.Y);
                this.InfoSprite[cnt].position.X = this.vx;			// Fenster der sichtbaren Bilder
                this.InfoSprite[cnt].position.Y = this.vy;
                this.InfoSprite[cnt].Visible = (!(this.IsFog(currentPeon.X, currentPeon.Y)) && (s == SpNr - 1));						// zuletzt aufgedeckt
                this.InfoSprite[cnt].Round = this.Round;

            }
        }





        public void Look4NearestEnemy(int s, int p)
        {

            Tribe t = (Tribe)TR[s];
            Peon currentPeon = (Peon)t.P[p];

            PeonTyp ctPeon = (PeonTyp)PT[currentPeon.Typ];
            // Type 0 never hunts; it is always set to status 1.
            if (currentPeon.Typ == 0)
            {
                currentPeon.Status = 1;
            }
            else
            {
                int px1 = currentPeon.X;
                int py1 = currentPeon.Y;
                int h = 0;
                // Extras[1] adds 2 to the scan range, and an assigned leader adds its Navigator
                // value.
                if ((bool)ctPeon.Extras[1]) { h = 2; }

                if (currentPeon.Leader >= 0)
                {
                    // Tactical Genius
                    LeaderTyp ctLeader = (LeaderTyp)L[currentPeon.Leader];
                    h = h + ctLeader.Navigator;
                }


                //px1,py1
                int Horizont = (ctPeon.Horizont + t.BaseScanRange + h) + SubSpaceLevel; ;



                // Ship
                //andere Peons
                if (!ctPeon.bSiege && Look4NearestPeon(s, ref px1, ref py1, Horizont))
                {
                    if (DETAIL > 2) { Report("New Enemy Peon ! " + (py1 + 1) + "of Tribe " + (px1 + 1)); }
                    currentPeon.EnemyTribe = px1;
                    currentPeon.EnemyPeon = py1;
                    Tribe hpTribe = (Tribe)TR[currentPeon.EnemyTribe];
                    Peon hpPeon = (Peon)hpTribe.P[currentPeon.EnemyPeon];

                    // Status 101 means attack a ship: EnemyTribe and EnemyPeon hold the tribe
                    // index and peon index.
                    currentPeon.Status = 101;

                }
                else
                {
                    if (Look4EnemyTC(s, ref px1, ref py1, Horizont))
                    {
                        if (DETAIL > 2) { Report("New Enemy TC ! at" + px1 + " - " + py1); }
                        currentPeon.EnemyTribe = px1;
                        currentPeon.EnemyPeon = py1;
                        Tribe hpTribe = (Tribe)TR[currentPeon.EnemyTribe];
                        TC hpPeon = (TC)hpTribe.TownCenter[currentPeon.EnemyPeon];
                        // Status 102 means attack a town center, and EnemyPeon then holds the
                        // index of that town center rather than a peon.
                        currentPeon.Status = 102;
                    }
                    else
                    {
                        // Nothing in range, so the peon holds position with status 1.
                        currentPeon.Status = 1;

                    }
                }

            }
            t.P[p] = currentPeon;
            TR[s] = t;


        }





        /// <summary>
        /// The search runs only when the whole square of radius Horizont around (px1, py1) lies
        /// inside the board; otherwise it returns false. On success px1 and py1 become the map
        /// coordinates of the bonus tile.
        /// </summary>
        public bool Look4NearestBonus(ref int px1, ref int py1, int Horizont)
        {

            bool bResult = false;
            int px = px1;
            int py = py1;
            int d = Horizont;

            int _horizont=Horizont;
            if((px>_horizont)&&(px+_horizont<MAXX)&&(py>_horizont)&&(py+_horizont<MAXY))
            {
            // The square covers x from px - H to px + H - 1 and y from py - H to py + H - 1,
            // column by column. The bResult checks stop the scan at the first qualifying tile, so
            // that tile is returned rather than the nearest one overall.
            for (int bx = 0; bx < _horizont*2; bx++)
            {
                if(!bResult)
                {
                    for (int by = 0; by <  _horizont*2; by++)
                    {
                        if(!bResult)
                        {
				
				
				
				
                            int TargetX = (px) - _horizont + bx;
                            int TargetY = (py) - _horizont + by;
                            int dist = 0;



                            // Wonder border, ruin, mossy ruin, casein ruin and the four wonder
                            // ground tiles count as bonus tiles.
                            switch (this.gameBoard[(px) - _horizont + bx, (py) - _horizont + by].Ground)
                            {
                                case  TileIndex.SS_WonderBorder : 							
                                case TileIndex.SS_Ruin :										//Kultur 1
                                case TileIndex.SS_RuinFilled  :										//Kultur 1
                                case TileIndex.SS_RuinEmpty  :                                        //Kultur 1
                                case TileIndex.SS_RuinMoss :										//Kultur 2
                                case TileIndex.SS_RuinMossFilled  :									//Kultur 2
                                case TileIndex.SS_RuinMossEmpty  :                                    //Kultur 2
                                case TileIndex.SS_RuinCasein :                                    //Kultur 3

                                case TileIndex.SS_Wonder1 : 							
                                case TileIndex.SS_Wonder2 :							
                                case TileIndex.SS_Wonder3 :							
                                case TileIndex.SS_Wonder4 :													
                                    //entfernung rausfinden
                                    //verbesserung =gesamtentfernung-1

                                    if (px < TargetX) { dist = dist + TargetX - px; }
                                    else { dist = dist + px - TargetX; }
                                    if (py < TargetY) { dist = dist + TargetY - py; }
                                    else { dist = dist + py - TargetY; }


                                    // d starts at Horizont, so for the first hit both tests check
                                    // the same thing: the distance must be strictly below
                                    // Horizont.
                                    if (dist < d && dist<Horizont)
                                    {
                                        d = dist;
                                        px1 = TargetX;
                                        py1 = TargetY;
                                        bResult = true;
                                    }
                                    break;

                            }
                        }
                    }
                }
            }
            }
            return bResult;


        }//look4NearstBonus


        #endregion
	}//class
}//namespace
