/*
 * Runs the galaxy's scripted and random events: Bosconian pirate bases and the final wave,
 * supernovas, hyperspace beast attacks, elections, colony celebrations and timed colonist
 * transfers. The methods share the form's tribe list TR, the Universe galaxy, star and planet
 * lists and the gameBoard tiles. Each method reads a record out of its list, changes the local
 * copy and stores it back into the list. The last tribe slot (Players - 1) is used as the pirate
 * tribe. SuperNovaStart sets the SuperNova fields that SuperNovaExplode later reads, and FinalWave
 * sets bFinalWave before it calls BosconianStart.
 */
namespace Tribes
{
    using System;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Builds a pirate base system for the last tribe near T[0], with one fortified planet per
        /// Difficulty level. It spawns only while BosconianCtr is below 2, or at any count during
        /// the final wave. Outside the final wave it also raises BosconianCtr and posts a newscast.
        /// Otherwise it only posts the "no pirates" message.
        /// </summary>
        public void BosconianStart()
        {
            // Holds the index of the last town center created. After the loop it picks the base
            // named in the newscast. If Difficulty is 0 no town center is created and it stays 0.
            int tcIndex = 0;
            if ((this.BosconianCtr < 2) || this.bFinalWave)
            {
                this.bBosconian = true;
                Tribe tribe = (Tribe) this.TR[this.Universe.Players - 1];
                bool found = false;
                // Random positions are tried one after another until a candidate passes both the
                // bounds check and the terrain check.
                while (!found)
                {
                    Thing anchor = (Thing) this.T[0];
                    // The offset is RandNext(MAXX / 2) minus MAXX / 4. If RandNext returns 0 up to
                    // its argument minus one, then with MAXX 200 the offset runs from -50 to +49
                    // around the anchor.
                    int x = anchor.X + (this.RandNext(this.MAXX / 2) - (this.MAXX / 4));
                    int y = anchor.Y + (this.RandNext(this.MAXY / 2) - (this.MAXY / 4));
                    // Checking both corners keeps every tile read by the 12x12 scan below (x - 6
                    // to x + 5, same for y) on the board.
                    if (this.Inside(x - 6, y - 6) && this.Inside(x + 6, y + 6))
                    {
                        found = true;
                        for (int i = 0; i < 12; i++)
                        {
                            for (int j = 0; j < 12; j++)
                            {
                                // Any tile in the block with Ground above 7 rejects this spot, and
                                // the outer loop then picks a new one.
                                if (((int) this.gameBoard[(x - 6) + i, (y - 6) + j].Ground) > 7)
                                {
                                    found = false;
                                }
                            }
                        }
                        if (found)
                        {
                            // GenerateSun returns the new star's index. The planets it generated
                            // are wiped from the board and from the list, so the system can be
                            // filled only with pirate planets.
                            int start = this.GenerateSun(0, x, y, 0);
                            this.AddNova(x, y);
                            GalaxyStruct galaxy = (GalaxyStruct) this.Universe.Galaxy[0];
                            StarStruct star = (StarStruct) galaxy.Star[start];
                            for (int k = 0; k < star.Planet.Count; k++)
                            {
                                PlanetStruct oldPlanet = (PlanetStruct) star.Planet[k];
                                this.gameBoard[oldPlanet.X, oldPlanet.Y].Ground = TileIndex.Stern1;
                            }
                            // The name follows the counter: 0, 1 and 2 each get a fixed name.
                            // During the final wave the counter does not change, so repeated bases
                            // reuse one name.
                            if (this.BosconianCtr == 0)
                            {
                                star.Name = "Lundmark";
                            }
                            if (this.BosconianCtr == 1)
                            {
                                star.Name = "Jarnevon";
                            }
                            if (this.BosconianCtr == 2)
                            {
                                star.Name = "Eddore";
                            }
                            star.Planet.Clear();
                            galaxy.Star[start] = star;
                            // The loop counter doubles as the planet index. star.Planet[m] relies
                            // on GeneratePlanet appending to the list that was just cleared, so
                            // the m-th call lands at index m.
                            for (int m = 0; m < this.Universe.Difficulty; m++)
                            {
                                this.GeneratePlanet(0, start, m, false);
                                // Galaxy and star are read again because GeneratePlanet changed
                                // the stored lists after the local copies were taken.
                                galaxy = (GalaxyStruct) this.Universe.Galaxy[0];
                                star = (StarStruct) galaxy.Star[start];
                                star.Color = 3;
                                // Color 3 gives ground tile 3 + 10 = 13 for the star.
                                this.gameBoard[star.X, star.Y].Ground = (TileIndex) (star.Color + 10);
                                PlanetStruct planet = (PlanetStruct) star.Planet[m];
                                planet.Gravity = 1;
                                planet.Mineral = 2;
                                planet.Spin = 5;
                                planet.Artefacts = false;
                                planet.GemDeposits = false;
                                planet.GoldDeposits = false;
                                // With Difficulty 3, Pop is 8 and eight members of the pirate race
                                // are added to People. With Difficulty 6 it would be 14, above the
                                // MaxPop of 12 set below.
                                planet.Pop = 2 + (this.Universe.Difficulty * 2);
                                planet.Size = 1;
                                planet.Typ = 0x15;
                                // For Size 1 this is 2800 + 40 = 2840.
                                planet.AnimationStart = 0xaf0 + (planet.Size * 40);
                                planet.AnimationLength = 40;
                                for (int n = 0; n < planet.Pop; n++)
                                {
                                    planet.People.Add(tribe.Race);
                                }
                                planet.MaxPop = 12;
                                planet.Climate = 1;
                                planet.Race = tribe.Race;
                                planet.TribeName = tribe.TribeName;
                                planet.Natives = false;
                                planet.Splinter = false;
                                // Difficulty 4 adds gems. Difficulty 5 or more adds gems and gold.
                                if (this.Universe.Difficulty > 3)
                                {
                                    planet.GemDeposits = true;
                                }
                                if (this.Universe.Difficulty > 4)
                                {
                                    planet.GoldDeposits = true;
                                }
                                planet.MaxPopStart = planet.MaxPop;
                                star.Planet[m] = planet;
                                galaxy.Star[start] = star;
                                this.Universe.Galaxy[0] = galaxy;
                                // With Typ 0x15 (21) the planet tile is 90 + 210 = 300.
                                this.gameBoard[planet.X, planet.Y].Ground = (TileIndex) (90 + (planet.Typ * 10));
                                // CreateTC returns the new town center's index. The tribe is
                                // re-read because the stored tribe now holds that town center.
                                tcIndex = this.CreateTC(this.Universe.Players - 1, 1, planet.X, planet.Y, 0);
                                tribe = (Tribe) this.TR[this.Universe.Players - 1];
                                TC tc = (TC) tribe.TownCenter[tcIndex];
                                TCTyp tcType = (TCTyp) this.TCT[tc.Typ];
                                this.gameBoard[tc.X, tc.Y].Middle = (TileIndex) (tcType.Animation + tribe.BannerColor);
                                // Staffing scales with Difficulty. At Difficulty 1 this gives one
                                // farmer and no workers.
                                tc.Farmer = this.Universe.Difficulty;
                                tc.Worker = this.Universe.Difficulty - 1;
                                tc.Researcher = 1;
                                tc.iMarines = 4;
                                if (tribe.Warlord)
                                {
                                    tc.iMarines = 8;
                                }
                                tc.g = 0;
                                tc.s = start;
                                tc.p = m;
                                tc.Name = planet.Name;
                                // Size 1 adds 200 structure points to whatever CreateTC set.
                                tc.StructuredRemained += planet.Size * 200;
                                tc.Building[5] = true;
                                // Only the first planet of the base gets building 60. Its position
                                // becomes the tribe's battle target, which FinalWave uses as the
                                // origin of its fleet grid.
                                if (m == 0)
                                {
                                    tc.Building[60] = true;
                                    tribe.Battlety = tc.Y;
                                    tribe.Battletx = tc.X;
                                    tribe.BattleRound = 0;
                                }
                                tc.Building[15] = true;
                                tc.Building[9] = true;
                                tc.Building[6] = true;
                                tc.Building[0x3b] = true;
                                // Later bases get extra buildings: 0x18 from the second base on,
                                // and 0x3e from the third.
                                if (this.BosconianCtr > 0)
                                {
                                    tc.Building[0x18] = true;
                                }
                                if (this.BosconianCtr > 1)
                                {
                                    tc.Building[0x3e] = true;
                                }
                                tribe.TownCenter[tcIndex] = tc;
                                this.TR[this.Universe.Players - 1] = tribe;
                            }
                        }
                    }
                }
                // Tribe-wide settings are applied once after all planets exist. Research and BC
                // grow by 500 per Difficulty level, so Difficulty 3 adds 1500 BC.
                tribe = (Tribe) this.TR[this.Universe.Players - 1];
                tribe.TribeName = "Bosconian Pirates";
                tribe.LeaderName = "Gharlane of Eddore";
                tribe.bGameOver = false;
                tribe.Telepathic = true;
                tribe.Espionage = 20;
                tribe.DefensiveSpies = 10 + (this.Universe.Difficulty * 5);
                tribe.Research = 500 * this.Universe.Difficulty;
                tribe.bCapitol = true;
                tribe.BC += 500 * this.Universe.Difficulty;
                tribe.Weapon[3] = true;
                // The base named in the newscast is the star of the last town center created.
                TC baseTC = (TC) tribe.TownCenter[tcIndex];
                if (!this.bFinalWave)
                {
                    GalaxyStruct baseGalaxy = (GalaxyStruct) this.Universe.Galaxy[0];
                    StarStruct baseStar = (StarStruct) baseGalaxy.Star[baseTC.s];
                    this.AddNews("" + 100 + ";" + (this.Universe.Players - 2) + ";GNN: Newscast");
                    this.GNNBot = 20;
                    // The pre-increment means the first spawn (counter 0) shows case 1 and the
                    // second shows case 2. Case 2 also switches on titan construction, and case 3
                    // doom star construction.
                    switch (++this.BosconianCtr)
                    {
                        case 1:
                            this.AddMsg("GNN Newscast:  There must be some hidden power behind these pirate attacks: The bosconians. Spy reports a bosconian pirate base at the " + baseStar.Name + " system");
                            break;

                        case 2:
                            tribe.bTitanConstruction = true;
                            this.AddMsg("GNN Newscast:  The bosconian pirates are rising again at the " + baseStar.Name + " system");
                            break;

                        case 3:
                            tribe.bDoomStarConstruction = true;
                            this.AddMsg("GNN Newscast:  The bosconian pirates last base has been seen at the " + baseStar.Name + " system");
                            break;
                    }
                }
                else
                {
                    // Final-wave bases give the pirates fixed shield, armor and scanner levels and
                    // extra weapons. The drive level is raised to at least 2 but never lowered.
                    tribe.iShield = 5;
                    tribe.iArmor = 3;
                    tribe.Weapon[0x10] = true;
                    tribe.Weapon[0x19] = true;
                    tribe.Weapon[0x18] = true;
                    tribe.Weapon[0x15] = true;
                    tribe.Weapon[11] = true;
                    tribe.iScanner = 3;
                    if (tribe.iDrive < 2)
                    {
                        tribe.iDrive = 2;
                    }
                    tribe.bTitanConstruction = true;
                    tribe.bDoomStarConstruction = true;
                    PlayLobbySound(this.Escapesound);
                }
                this.TR[this.Universe.Players - 1] = tribe;
                // It runs after the tribe is stored back, so TR already holds the new flags and
                // weapons when ship types are rebuilt.
                this.ConstructNewShipTyp(this.Universe.Players - 1);
            }
            else
            {
                this.AddMsg("GNN Newscast: No pirates have been seen in the galaxy. ");
            }
        }

        /// <summary>
        /// Starts the closing attack. bFinalWave is set first, so each of the Difficulty calls to
        /// BosconianStart builds a base whatever BosconianCtr is, without raising it. A grid of
        /// battleships and titans is then placed around the last battle target, followed by Size *
        /// 4 Tholium fleets.
        /// </summary>
        public void FinalWave()
        {
            this.AddNews("" + 0x69 + ";" + (this.Universe.Players - 1) + ";Timelot");
            this.Report("Final Wave Start");
            this.AddMsg("Timelot in the name of bosconian: You think you made it ? First you must survive this Final Wave  !");
            this.bFinalWave = true;
            this.FinalCountdown = 10;
            this.iWorldPeace = 9;
            for (int i = 0; i < this.Universe.Difficulty; i++)
            {
                this.BosconianStart();
            }
            // The tribe is read after the bases exist, so Battletx and Battlety come from the
            // first planet of the last base created.
            Tribe tribe = (Tribe) this.TR[this.Universe.Players - 1];
            // The grid is Difficulty * 3 columns by Size * 3 rows, spaced two tiles apart. With
            // Difficulty 2 and Size 2 that is 36 slots, from the target out to +10 on each axis.
            for (int j = 0; j < (this.Universe.Difficulty * 3); j++)
            {
                for (int k = 0; k < (this.Universe.Size * 3); k++)
                {
                    int shipType = this.BosconianBattleShip;
                    // Slots whose column plus row is a multiple of 4 get a titan. For example
                    // (0,0), (1,3), (2,2) and (4,0) get titans, while (1,1) gets a battleship.
                    if (((j + k) % 4) == 0)
                    {
                        shipType = this.BosconianTitanShip;
                    }
                    int x = tribe.Battletx + (j * 2);
                    int y = tribe.Battlety + (k * 2);
                    // Grid slots that fall off the board are skipped, so the fleet can be smaller
                    // than the grid.
                    if (this.Inside(x, y))
                    {
                        this.CreatePeon(this.Universe.Players - 1, 0x3e7, x, y, x, y, 1, shipType, 0, 0, 0);
                    }
                }
            }
            for (int m = 0; m < (this.Universe.Size * 4); m++)
            {
                this.CreateTholiumFleet();
            }
        }

        /// <summary>
        /// Schedules a supernova at the star of one live colony of a random tribe, unless one is
        /// already pending (SuperNovaCtr not 0). If the chosen tribe is Antaran or out of the game,
        /// or the chosen colony is dead, nothing happens on this call.
        /// </summary>
        public void SuperNovaStart()
        {
            int tribeNr = this.RandNext(this.Universe.Players - 1);
            Tribe tribe = (Tribe) this.TR[tribeNr];
            if (!tribe.bAntarans && (!tribe.bGameOver && (this.SuperNovaCtr == 0)))
            {
                int tcNr = this.RandNext(tribe.TownCenter.Count);
                TC tc = (TC) tribe.TownCenter[tcNr];
                if (tc.Live > 0)
                {
                    GalaxyStruct galaxy = (GalaxyStruct) this.Universe.Galaxy[tc.g];
                    StarStruct star = (StarStruct) galaxy.Star[tc.s];
                    PlanetStruct planet = (PlanetStruct) star.Planet[tc.p];
                    // Warning time shrinks with difficulty. At Difficulty 3 it is (16 - 3) * 2 =
                    // 26 years, stored as a countdown of 260.
                    int years = (0x10 - this.Universe.Difficulty) * 2;
                    this.AddNews("" + 0x6a + ";" + (this.Universe.Players - 2) + ";GNN: Newscast");
                    this.AddMsg("GNN Newscast: Scientists predict that the star in the " + star.Name + " system will go super nova within " + years + " years. If a research solution cannot be found, colonies in the system will be destroyed.");
                    this.SuperNova = tc.s;
                    this.SuperNovaCtr = years * 10;
                    this.SuperNovaTribe = tribeNr;
                    // Research needed to avert the explosion is 500 per Difficulty level, so 1500
                    // at Difficulty 3.
                    this.SuperNovaResearch = 500 * this.Universe.Difficulty;
                }
            }
        }

        /// <summary>
        /// Carries out the supernova scheduled by SuperNovaStart. Only town centers of
        /// SuperNovaTribe orbiting star SuperNova in galaxy 0 are killed. Every planet of that star
        /// is emptied whatever its owner, and the star's color and tile are changed.
        /// </summary>
        public void SuperNovaExplode()
        {
            int destroyed = 0;
            Tribe tribe = (Tribe) this.TR[this.SuperNovaTribe];
            for (int i = 0; i < tribe.TownCenter.Count; i++)
            {
                TC tc = (TC) tribe.TownCenter[i];
                // The galaxy check matters because SuperNova is a star index in galaxy 0.
                if (((tc.Live > 0) && (tc.g == 0)) && (tc.s == this.SuperNova))
                {
                    GalaxyStruct galaxy = (GalaxyStruct) this.Universe.Galaxy[tc.g];
                    StarStruct star = (StarStruct) galaxy.Star[tc.s];
                    PlanetStruct planet = (PlanetStruct) star.Planet[tc.p];
                    tc.Live = 0;
                    tribe.TownCenter[i] = tc;
                    this.gameBoard[tc.X, tc.Y].Middle = TileIndex.Stern1;
                    destroyed++;
                }
            }
            this.TR[this.SuperNovaTribe] = tribe;
            GalaxyStruct novaGalaxy = (GalaxyStruct) this.Universe.Galaxy[0];
            StarStruct novaStar = (StarStruct) novaGalaxy.Star[this.SuperNova];
            this.AddNews("" + 100 + ";" + (this.Universe.Players - 2) + ";GNN: Newscast");
            this.GNNBot = 10;
            // Exactly one loss gets the singular message. Zero losses fall through to "0
            // colonies".
            if (destroyed == 1)
            {
                this.AddMsg("GNN Newscast: The Star " + novaStar.Name + " went Super nova ! The colony in the system has been destroyed.");
            }
            else
            {
                this.AddMsg("GNN Newscast: The Star " + novaStar.Name + " went Super nova ! " + destroyed + " colonies in the system have been destroyed.");
            }
            // The planets are left in the list but get no population and no room for any.
            for (int j = 0; j < novaStar.Planet.Count; j++)
            {
                PlanetStruct deadPlanet = (PlanetStruct) novaStar.Planet[j];
                deadPlanet.Pop = 0;
                deadPlanet.MaxPop = 0;
                deadPlanet.Climate = 11;
                novaStar.Planet[j] = deadPlanet;
            }
            novaStar.Color = 7;
            novaGalaxy.Star[this.SuperNova] = novaStar;
            this.gameBoard[novaStar.X, novaStar.Y].Ground = (TileIndex) 0x11;
            this.Universe.Galaxy[0] = novaGalaxy;
            this.AddNova(novaStar.X, novaStar.Y);
        }

        /// <summary>
        /// A random tribe loses one random ship to the beast. The ship must be alive, have engines,
        /// and have a destination that differs from its position on both axes. A ship heading
        /// straight along one axis, or already arrived, is spared. A Thing of type 29 with Amount 2
        /// is left where the ship was.
        /// </summary>
        public void HyperSpaceBeastAttack()
        {
            int tribeNr = this.RandNext(this.Universe.Players - 1);
            Tribe tribe = (Tribe) this.TR[tribeNr];
            // Report detail is gated by DETAIL: the tribe line needs a value above 1, the ship
            // line above 0.
            if (this.DETAIL > 1)
            {
                this.Report("HyperSpaceBeastAttack:" + tribe.Name);
            }
            if (!tribe.bAntarans && !tribe.bGameOver)
            {
                int shipNr = this.RandNext(tribe.P.Count);
                Peon peon = (Peon) tribe.P[shipNr];
                if (this.DETAIL > 0)
                {
                    this.Report("HyperSpaceBeastAttack2:" + peon.Name);
                }
                if (((peon.Live > 0) && (peon.Engines > 0)) && ((peon.DX != peon.X) && (peon.DY != peon.Y)))
                {
                    peon.Live = 0;
                    tribe.P[shipNr] = peon;
                    this.TR[tribeNr] = tribe;
                    Thing thing = new Thing();
                    thing.Typ = 29;
                    thing.X = peon.X;
                    thing.Y = peon.Y;
                    thing.Amount = 2;
                    this.AddThing(thing);
                    // Only the tribe at SpNr - 1 gets the newscast.
                    if ((this.SpNr - 1) == tribeNr)
                    {
                        this.AddNews("" + 100 + ";" + (this.Universe.Players - 2) + ";GNN: Newscast");
                        this.GNNBot = 10;
                        this.AddMsg("GNN Newscast: The hyperspace beast ate your ship " + peon.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Counts town centers with Live above 0 for tribe index s. Elections use this count both
        /// to choose candidates and as a voter's vote weight.
        /// </summary>
        public int GetTCAlive(int s)
        {
            int count = 0;
            Tribe tribe = (Tribe) this.TR[s];
            for (int i = 0; i < tribe.TownCenter.Count; i++)
            {
                if (((TC) tribe.TownCenter[i]).Live > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// Opens an election. The two eligible tribes with the most live colonies are nominated,
        /// and each tribe from index SpAnz upward casts or withholds its live-colony count.
        /// PlanetsMax1 and PlanetsMax2 first hold the candidates' colony counts and then become
        /// their vote tallies.
        /// </summary>
        public void StartElections()
        {
            PlayLobbySound(this.Uhrsound);
            this.Elections = 0x63;
            this.bElection = true;
            this.AddMsg("The high council has convened to elect one leader to be emperor of the galaxy.");
            this.candidate1 = 0;
            this.candidate2 = 0;
            this.PlanetsMax1 = 0;
            this.PlanetsMax2 = 0;
            this.PlanetsTotal = 0;
            // The first pass clears every tribe's vote flags and sums eligible colonies into
            // PlanetsTotal. The strict comparison means ties go to the lower tribe index. If no
            // eligible tribe has a live colony, candidate1 stays 0.
            for (int i = 0; i < this.Universe.Players; i++)
            {
                Tribe current = (Tribe) this.TR[i];
                current.bVoted = false;
                current.iVoted = 0;
                this.TR[i] = current;
                if ((!current.bAntarans && !current.bPirates) && !current.bGameOver)
                {
                    int alive = this.GetTCAlive(i);
                    this.PlanetsTotal += alive;
                    if (alive > this.PlanetsMax1)
                    {
                        this.candidate1 = i;
                        this.PlanetsMax1 = alive;
                    }
                }
            }
            // The runner-up is chosen the same way with candidate1 excluded. If it has no live
            // colony, PlanetsMax2 stays 0 and the single-nomination branch runs.
            for (int j = 0; j < this.Universe.Players; j++)
            {
                if (j != this.candidate1)
                {
                    Tribe other = (Tribe) this.TR[j];
                    if ((!other.bAntarans && !other.bPirates) && !other.bGameOver)
                    {
                        int otherAlive = this.GetTCAlive(j);
                        if (otherAlive > this.PlanetsMax2)
                        {
                            this.candidate2 = j;
                            this.PlanetsMax2 = otherAlive;
                        }
                    }
                }
            }
            if (this.PlanetsMax2 > 0)
            {
                Tribe nominee1 = (Tribe) this.TR[this.candidate1];
                Tribe nominee2 = (Tribe) this.TR[this.candidate2];
                int vote = -1;
                this.AddMsg("Nominations are " + nominee1.LeaderName + " of the " + nominee1.TribeName + " and " + nominee2.LeaderName + " of the " + nominee2.TribeName + ".");
                // A candidate with index below SpAnz starts its tally at 0. A candidate at or
                // above SpAnz keeps its colony count as its own votes, which is why the candidate
                // announcements below do not add to a tally.
                if (this.candidate1 < this.SpAnz)
                {
                    this.PlanetsMax1 = 0;
                }
                if (this.candidate2 < this.SpAnz)
                {
                    this.PlanetsMax2 = 0;
                }
                // Only tribes from index SpAnz upward cast votes here.
                for (int k = this.SpAnz; k < this.Universe.Players; k++)
                {
                    Tribe voter = (Tribe) this.TR[k];
                    int votes = this.GetTCAlive(k);
                    if (k == this.candidate1)
                    {
                        this.AddMsg(voter.LeaderName + " of the " + voter.TribeName + ": " + votes + " votes for " + voter.LeaderName);
                    }
                    if (k == this.candidate2)
                    {
                        this.AddMsg(voter.LeaderName + " of the " + voter.TribeName + ": " + votes + " votes for " + voter.LeaderName);
                    }
                    if (((k != this.candidate1) && (k != this.candidate2)) && ((!voter.bAntarans && !voter.bPirates) && !voter.bGameOver))
                    {
                        DiplomacyTyp relation1 = (DiplomacyTyp) voter.Diplomacy[this.candidate1];
                        DiplomacyTyp relation2 = (DiplomacyTyp) voter.Diplomacy[this.candidate2];
                        // Stance 5 toward a candidate sends the vote to the other candidate, and
                        // stance 5 toward both means abstaining. Stance 0 toward a candidate sends
                        // the vote to that candidate, and stance 0 toward both also means
                        // abstaining.
                        if ((relation1.Stance == 5) && (relation2.Stance == 5))
                        {
                            vote = 0;
                        }
                        else if (relation1.Stance == 5)
                        {
                            vote = 2;
                        }
                        else if (relation2.Stance == 5)
                        {
                            vote = 1;
                        }
                        else if ((relation1.Stance == 0) && (relation2.Stance == 0))
                        {
                            vote = 0;
                        }
                        else if (relation1.Stance == 0)
                        {
                            vote = 1;
                        }
                        else if (relation2.Stance == 0)
                        {
                            vote = 2;
                        }
                        else
                        {
                            // Otherwise a candidate needs more than 50 points of extra sympathy.
                            // For example, 80 against 20 gives candidate 1 (80 > 70), while 60
                            // against 20 abstains.
                            vote = 0;
                            if (relation1.Sympathy > (relation2.Sympathy + 50f))
                            {
                                vote = 1;
                            }
                            if ((relation1.Sympathy + 50f) < relation2.Sympathy)
                            {
                                vote = 2;
                            }
                        }
                        switch (vote)
                        {
                            case 0:
                                this.AddMsg(voter.LeaderName + " of the " + voter.TribeName + " abstains.");
                                break;

                            case 1:
                            {
                                // A supported candidate gains the voter's live-colony count and
                                // raises its own sympathy toward the voter by 5.
                                this.PlanetsMax1 += votes;
                                Tribe supported1 = (Tribe) this.TR[this.candidate1];
                                DiplomacyTyp backRelation1 = (DiplomacyTyp) supported1.Diplomacy[k];
                                backRelation1.Sympathy += 5f;
                                supported1.Diplomacy[k] = backRelation1;
                                this.TR[this.candidate1] = supported1;
                                this.AddMsg(voter.LeaderName + " of the " + voter.TribeName + ": " + votes + " votes for " + nominee1.LeaderName);
                                break;
                            }
                            case 2:
                            {
                                this.PlanetsMax2 += votes;
                                Tribe supported2 = (Tribe) this.TR[this.candidate2];
                                DiplomacyTyp backRelation2 = (DiplomacyTyp) supported2.Diplomacy[k];
                                backRelation2.Sympathy += 5f;
                                supported2.Diplomacy[k] = backRelation2;
                                this.TR[this.candidate2] = supported2;
                                this.AddMsg(voter.LeaderName + " of the " + voter.TribeName + ": " + votes + " votes for " + nominee2.LeaderName);
                                break;
                            }
                        }
                    }
                    voter.iVoted = vote;
                    voter.bVoted = true;
                    this.TR[k] = voter;
                }
            }
            else
            {
                Tribe onlyNominee = (Tribe) this.TR[this.candidate1];
                this.AddMsg("The only Nomination is " + onlyNominee.LeaderName + " of the " + onlyNominee.TribeName + ".");
            }
        }

        /// <summary>
        /// Picks a random tribe and a random one of its town centers. If the tribe is neither
        /// Antaran nor out of the game, and the colony is alive with Moral of 0 or more, it
        /// announces a celebration and sets the colony's PartyTime to 100.
        /// </summary>
        public void PartyTime()
        {
            int tribeNr = this.RandNext(this.Universe.Players - 1);
            Tribe tribe = (Tribe) this.TR[tribeNr];
            if (!tribe.bAntarans && !tribe.bGameOver)
            {
                int tcNr = this.RandNext(tribe.TownCenter.Count);
                TC tc = (TC) tribe.TownCenter[tcNr];
                if ((tc.Live > 0) && (tc.Moral >= 0))
                {
                    this.AddNews("" + 100 + ";" + (this.Universe.Players - 2) + ";GNN: Newscast");
                    this.GNNBot = 10;
                    this.AddMsg("GNN Newscast: The people of " + tc.Name + " were celebrating the government of " + tribe.LeaderName + ".");
                    tc.PartyTime = 100;
                    tribe.TownCenter[tcNr] = tc;
                }
            }
        }

        /// <summary>
        /// Advances every tribe's colonist transfers by one tick. An order whose ETA reaches
        /// exactly 0 adds one person to the destination colony if its planet is below MaxPop, or is
        /// lost otherwise. Either way 4 is taken off FreighterUsed. Orders at ETA 0 or below are
        /// then removed.
        /// </summary>
        public void Transfers()
        {
            for (int i = 0; i < this.Universe.Players; i++)
            {
                Tribe tribe = (Tribe) this.TR[i];
                if (!tribe.bGameOver)
                {
                    for (int j = 0; j < tribe.TransferList.Count; j++)
                    {
                        TransferOrder order = (TransferOrder) tribe.TransferList[j];
                        // Only the step from 1 to 0 triggers arrival. An order that starts at 0 or
                        // below goes negative, skips arrival and is removed below.
                        if ((--order.ETA) == 0)
                        {
                            TC tc = (TC) tribe.TownCenter[order.tcnr2];
                            GalaxyStruct galaxy = (GalaxyStruct) this.Universe.Galaxy[tc.g];
                            StarStruct star = (StarStruct) galaxy.Star[tc.s];
                            PlanetStruct planet = (PlanetStruct) star.Planet[tc.p];
                            if (planet.Pop < planet.MaxPop)
                            {
                                string role = "Peon";
                                // A Typ other than 0, 1 or 2 still adds a person to the planet but
                                // raises no job count, and is reported as "Peon".
                                switch (order.Typ)
                                {
                                    case 0:
                                        tc.Farmer++;
                                        role = "Farmer";
                                        break;

                                    case 1:
                                        role = "Worker";
                                        tc.Worker++;
                                        break;

                                    case 2:
                                        role = "Scientist";
                                        tc.Researcher++;
                                        break;
                                }
                                planet.Pop++;
                                planet.People.Add(tribe.Race);
                                star.Planet[tc.p] = planet;
                                galaxy.Star[tc.s] = star;
                                this.Universe.Galaxy[tc.g] = galaxy;
                                tribe.TownCenter[order.tcnr2] = tc;
                                tribe.FreighterUsed -= 4;
                                if (i == (this.SpNr - 1))
                                {
                                    this.AddMsg(role + " arrived at " + tc.Name + ".");
                                }
                            }
                            else
                            {
                                if (i == (this.SpNr - 1))
                                {
                                    this.AddMsg("Settler lost at " + tc.Name + ".");
                                }
                                tribe.FreighterUsed -= 4;
                            }
                        }
                        // The decremented ETA is stored back so the countdown carries over to the
                        // next call.
                        tribe.TransferList[j] = order;
                    }
                }
                // Removal walks backwards so RemoveAt does not shift entries not yet visited. This
                // cleanup runs for tribes that are out of the game too.
                for (int k = tribe.TransferList.Count - 1; k >= 0; k--)
                {
                    TransferOrder pending = (TransferOrder) tribe.TransferList[k];
                    if (pending.ETA <= 0)
                    {
                        tribe.TransferList.RemoveAt(k);
                    }
                }
                this.TR[i] = tribe;
            }
        }

        /// <summary>
        /// Prefixes the report with the current second and millisecond only. Entries from different
        /// minutes can share a prefix, so it is useful only for timing steps close together.
        /// </summary>
        public void ReportTime(string txt)
        {
            DateTime now = DateTime.Now;
            this.Report(now.Second + ":" + now.Millisecond.ToString() + " " + txt);
        }
    }
}
