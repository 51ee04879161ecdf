/*
 * Runs computer-player turns and shared board helpers for the game client. KIGeneral3 picks a
 * rotating rival to attack and, in certain rounds, gathers idle units into a hunting grid.
 * StartAntaranAttack chooses a colony to raid, using GetVictim for random picks, and arms the raid
 * through AntaranMode. Several helpers measure ranges and distances against the shared lists TR
 * (tribes) and T (things) and the gameBoard tiles, so those must be filled first (InitGameData
 * creates the lists). RandNext wraps every random draw so calls are counted in randctr and can be
 * logged.
 */
using System;
using System.Collections;
using System.Linq;

namespace Tribes
{
    public partial class ClientGUI1
    {

        /// <summary>
        /// One computer-player step for tribe NPCNr: possibly attacks the current rotating target,
        /// then possibly sends a large hunting party. Reads TR, Round and Universe.Players and
        /// changes the tribe's peons in place.
        /// </summary>
        public void KIGeneral3(int NPCNr)
        {
            Tribe NPC;
            NPC = ((Tribe)this.TR[NPCNr]);
            int ackerti;
            // The candidate target changes every 10 rounds and cycles through indices 0 to
            // Players-2. Example: Round 237 with 12 players gives (23) % 11 = 1. A single player
            // would make the modulus zero and throw.
            ackerti = (this.Round / 10) % (this.Universe.Players - 1);
            #region attack peons in range
            Tribe aT;
            // Attacks happen at most once per 100 rounds after the tribe's last BattleRound.
            if ((NPC.BattleRound + 100) < this.Round)
            {
                aT = ((Tribe)this.TR[ackerti]);
                // Antaran tribes are skipped unless they are flagged as winners.
                if (!aT.bAntarans || aT.bWinner)
                {
                    if (ackerti != NPCNr)
                    {
                        // Only a target whose diplomacy entry in this tribe has Stance 5 is
                        // attacked; the tribe never targets itself.
                        if (((DiplomacyTyp)NPC.Diplomacy[ackerti]).Stance == 5)
                        {
                            KI3Attack(NPCNr, ackerti);
                        }
                    }
                }
            }
            #endregion
            #region hunting
            // Hunting runs only in the 10-round windows where the rotation lands on index 9, after
            // round 200, and at least 100 rounds after HuntRound.
            if ((ackerti == 9) && (this.Round > 200) && ((NPC.HuntRound + 100) < this.Round))
            {
                int hunters;
                int h;
                Peon peon;
                hunters = 0;
                for (h = 0; h < NPC.P.Count; h++)
                {
                    peon = ((Peon)NPC.P[h]);
                    // && binds tighter than ||, so a peon qualifies if it has engines, is alive,
                    // and either has Status 1 while standing still or has Status 100.
                    if ((peon.Engines > 0) && (peon.Live > 0) && ((peon.Status == 1) && StandStill(NPCNr, h) || (peon.Status == 100)))
                    {
                        hunters++;
                    }
                }
                // At least six eligible peons are needed; the count also includes types 0 to 4,
                // which the loop below skips.
                if (hunters > 5)
                {
                    Report("Big Hunt " + NPC.TribeName);
                    for (h = 0; h < NPC.P.Count; h++)
                    {
                        peon = ((Peon)NPC.P[h]);
                        if ((peon.Engines > 0) && (peon.Live > 0) && ((peon.Status == 1) && StandStill(NPCNr, h) || (peon.Status == 100)))
                        {
                            // Peon types 0 to 4 are counted as hunters but never moved.
                            if ((peon.Typ >= 0) && (peon.Typ <= 4))
                            {
                                continue;
                            }
                            int size;
                            // Side length of the square gathering grid, rounded down and at least
                            // 2. Example: 9 hunters give 3, 3 hunters give 2.
                            size = (int)Math.Sqrt((double)hunters);
                            if (size < 2)
                            {
                                size = 2;
                            }
                            // ctr fills the grid row by row with 2-tile spacing from (Hunttx,
                            // Huntty). With size 3, ctr 4 lands at +2,+2. ctr is a shared field
                            // that is not reset, so the first slot depends on earlier calls.
                            peon.DX = NPC.Hunttx + (this.ctr % size) * 2;
                            peon.DY = NPC.Huntty + ((this.ctr / size) % size) * 2;
                            peon.Status = 1;
                            peon.Stance = 2;
                            // Stores the changed peon back into the ArrayList so the list entry
                            // holds the new target, status and stance.
                            NPC.P[h] = peon;
                            this.ctr++;
                        }
                    }
                }
            }
            #endregion
        }

        #region RandNext
        /// <summary>
        /// Returns a value from 0 to max-1 and records it in randakt. It counts every call in
        /// randctr, so any added or removed call shifts the whole random sequence. A max of 0 or
        /// below gives 0 and reports an error instead of throwing.
        /// </summary>
        public int RandNext(int max)
        {
            randctr++;
            if (max > 0)
            {
                randakt = this.rand.Next(max);
            }
            else
            {
                randakt = 0;
                Report("Max Random<0!");
            }
            // Each draw is logged only at DETAIL above 1, after round 1, and not during weather
            // updates.
            if ((this.Round > 1) && (this.DETAIL > 1) && !this.bWeather)
            {
                Report("--- RAND" + randctr + ":" + randakt + " of " + max);
            }
            return randakt;
        }

        /// <summary>
        /// Range overload that returns a value from min to max-1. Only max is checked; it also
        /// counts in randctr but is never logged.
        /// </summary>
        public int RandNext(int min, int max)
        {
            randctr++;
            if (max > 0)
            {
                randakt = (Int32)this.rand.Next(min, max);
            }
            else
            {
                randakt = 0;
                Report("Max Random<0!");
            }
            return randakt;

        }

        #endregion


        /// <summary>
        /// Queues a PeonAutoBuild order for the local player from Auto.txt in the working
        /// directory.
        /// </summary>
        public void LoadAutobuild()
        {
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader("Auto.txt"))
                {
                    String line;
                    // Only the first line is used; an empty file queues nothing.
                    if ((line = sr.ReadLine()) != null)
                    {
                        AddOrder("PeonAutoBuild" + this.SpNr + ";" + line);
                        Report("Auto.txt loaded.");
                    }
                }
            }
            catch (Exception)
            {
                Report("The Auto file could not be read.");
            }

            // This message is reported even when reading failed or the file was empty.
            Report("The Auto file is activated.");

        }


        #region InitGameData
        /// <summary>
        /// Recreates every game list and type table before a game loads. bLoading stays true until
        /// setup ends.
        /// </summary>
        public void InitGameData()
        {
            this.bLoading = true;
            this.TR = new ArrayList();
            this.ST = new ArrayList();
            this.T = new ArrayList();
            this.TT = new ArrayList();
            this.S = new ArrayList();
            this.STyp = new ArrayList();
            this.OrderList1 = new ArrayList();
            this.OrderList2 = new ArrayList();
            this.PT = new ArrayList();
            this.TCT = new ArrayList();
            this.UT = new ArrayList();
            this.L = new ArrayList();
            this.WT = new ArrayList();
            this.ET = new ArrayList();





            this.InfoSprite = new ClientGUI1.MovingSprite[this.MAX_INFOTEXTURE];
            this.soundlist = new ArrayList();
            this.ChatText = this.VersionText + " Client loading..";

			// Fills the weapon, extra, town-center, shot, thing and upgrade type tables and the
			// leaders; later lookups such as PT[peon.Typ] depend on these.
			this.InitWeaponTyp();
            this.InitExtraTyp();
            this.InitTCTyp();
            this.InitShotTyp();
            this.InitThingTyp();
            this.InitUpgradeTyp();
            this.InitLeader();

            
            


            
            // Fills the message ring with MSGMAX placeholder entries (Round -1, a single space) so
            // AddMsg can shift by index without growing the list.
            Msg = new ArrayList();
            MsgTyp akt;
            akt = new MsgTyp();
            akt.Round = -1;
            akt.Text = " ";
            for (int i = 0; i < MSGMAX; i++)
            {
                this.Msg.Add(akt);
            }
            this.bLoading = false;
        }

        #endregion
        #region PlayOwnSound
        /// <summary>
        /// Plays lobby sound nr only when spnr is the local player, whose index is SpNr-1, and the
        /// bot option is off. It also records the round in LastSoundRound. Any exception is
        /// reported, not thrown.
        /// </summary>
        public void PlayOwnSound(int spnr, int nr)
        {
            try
            {
                if ((spnr == (this.SpNr - 1)) && !this.KIBot.Checked)
                {
                    this.LastSoundRound = this.Round;
                    PlayLobbySound(nr);   // lobby sound
                }


            }
            catch (Exception e)
            {
                this.Report("Exception " + e.Message + " PlayOwnSound");
            }

        }
        #endregion

        #region PlayFightSound
        /// <summary>
        /// Plays fight sound nr with distance-based pan and volume, and only while iWorldPeace is 0
        /// and the event is within 50 tiles of the view point (tx, ty). It returns nr whether or
        /// not a sound played.
        /// </summary>
        private int PlayFightSound(int x, int y, int nr)
        {


            int dist;
            int pan;
            dist = 50;
            pan = 0;
            if (this.iWorldPeace == 0)
            {
                // Euclidean distance, truncated to an integer. Example: offset (3,4) gives 5.
                dist = (int)Math.Sqrt((double)(Math.Abs(x - this.tx) * Math.Abs(x - this.tx) +
                    Math.Abs(y - this.ty) * Math.Abs(y - this.ty)));
                // Pan grows by 50 per tile of horizontal offset, with the sign showing the side:
                // an event 2 tiles right of tx gives +100.
                pan = -(this.tx - x) * 50;
                if (dist < 50)
                {
                    // Volume falls by 75 per tile from -500. Example: distance 10 gives -1250;
                    // distance 49 gives -4175.
                    PlayCSound(nr, 48000, pan, -(500 + dist * 75), false);
                }
            }
            return nr;
        }
        #endregion

        #region AddMsg
        /// <summary>
        /// Pushes text onto the top of the message list, wrapping text that is too wide for the
        /// screen.
        /// </summary>
        public void AddMsg(string text)
        {
            string temp=text;
            int bef;
            int i;
            MsgTyp msg;
            bool fertig;
            string result;
            // Usable characters per line, taken as the video width divided by 14. Example: 1120
            // pixels allow 80 characters.
            bef = (GetVideoWidth() / 14);
            if ((bef > 0) && (temp.Length > bef))
            {
                int breite = bef;
                fertig = false;
                // Steps back from the width limit to the nearest space so the break falls between
                // words.
                while (!fertig && (bef > 0))
                {
                    if (temp.Substring(bef, 1) == " ")
                    {
                        fertig = true;
                    }
                    else
                    {
                        bef--;
                    }
                }
                // With no space found, the line is cut hard at the full width.
                if (bef == 0)
                {
                    bef = breite;
                }
                // The rest of the text, starting with the space, is added first by recursion so
                // that the head, pushed afterwards, ends up at index 0 above it.
                result = temp.Substring(bef, temp.Length - bef);
                AddMsg(result);
                temp = temp.Substring(0, bef);
            }

            // Shifts each entry down one slot. The last entry is dropped, so the list keeps
            // exactly MSGMAX entries.
            for (i = (MSGMAX - 2); i >= 0; i--)
            {
                msg = ((MsgTyp)this.Msg[i]);
                this.Msg[i + 1] = msg;
            }
            msg = ((MsgTyp)this.Msg[0]);
            msg.Round = this.Round;
            msg.Text = temp;
            this.Msg[0] = msg;
        }
        #endregion

        #region Look4NearestRessource
        /// <summary>
        /// Finds the thing of type typ nearest to (px1, py1) by Manhattan distance and strictly
        /// closer than Horizont. It skips things with Amount 5 or less and type 37. On success px1
        /// is set to 0 and py1 to the thing's index in T, not to coordinates. With no match, or
        /// while iWorldPeace is above 0, it returns false and leaves both values unchanged.
        /// </summary>
        public bool Look4NearestRessource(int typ, ref int px1, ref int py1, int Horizont)
        {
            bool ret;
            int akt;
            int acht;
            int entf;
            int i;
            Thing ress;
            int px;
            int py;
            ret = false;
            if (iWorldPeace > 0) return false;
            akt = px1;
            acht = py1;
            // entf holds the best distance so far, starting at the horizon, so only things closer
            // than Horizont qualify.
            entf = Horizont;
            for (i = 0; i < this.T.Count; i++)
            {
                ress = ((Thing)this.T[i]);
                if ((ress.Typ == typ) && (ress.Amount > 5))
                {
                    px = ress.X;
                    py = ress.Y;
                    int aentf;
                    aentf = 0;
                    // Manhattan distance from the start point. Example: start (10,10) and thing
                    // (13,8) give 3 + 2 = 5.
                    if (akt < px)
                    {
                        aentf += (px - akt);
                    }
                    else
                    {
                        aentf += (akt - px);
                    }
                    if (acht < py)
                    {
                        aentf += (py - acht);
                    }
                    else
                    {
                        aentf += (acht - py);
                    }
                    if (ress.Typ != 37) // 37 fungus
                        if (aentf < entf)
                        {
                            // The strict < keeps the first thing found when two are equally near.
                            entf = aentf;
                            px1 = 0;
                            py1 = i;
                            ret = true;
                        }
                }
            }
            return ret;
        }
        #endregion
        #region Look4NearestMonster
        /// <summary>
        /// Same search as Look4NearestRessource, but over all thing types below 6 or above 30
        /// instead of one type. It returns the index of the nearest match in py1 and sets px1 to 0.
        /// </summary>
        public bool Look4NearestMonster(ref int px1, ref int py1, int Horizont)
        {
            bool ret;
            int akt;
            int acht;
            int entf;
            int i;
            Thing ress;
            int px;
            int py;
            ret = false;
            if (iWorldPeace > 0) return false;
            akt = px1;
            acht = py1;
            entf = Horizont;
            for (i = 0; i < this.T.Count; i++)
            {
                ress = ((Thing)this.T[i]);
                // Types 6 through 30 are excluded; type 37 passes here but is dropped by the check
                // below.
                if (ress.Typ < 6 || ress.Typ > 30)
                {

                    if (ress.Amount > 5)
                    {
                        px = ress.X;
                        py = ress.Y;
                        int aentf;
                        aentf = 0;
                        if (akt < px)
                        {
                            aentf += (px - akt);
                        }
                        else
                        {
                            aentf += (akt - px);
                        }
                        if (acht < py)
                        {
                            aentf += (py - acht);
                        }
                        else
                        {
                            aentf += (acht - py);
                        }
                        if (ress.Typ != 37) // 37 fungus
                            if (aentf < entf)
                            {
                                entf = aentf;
                                px1 = 0;
                                py1 = i;
                                ret = true;
                            }
                    }
                }
            }
            return ret;
        }
        #endregion

        #region FreshThing
        /// <summary>
        /// Looks for a thing at exactly (x, y) and adds a new one of type typ-2 if none is found.
        /// It returns true when nothing at that spot matched, even when no thing was added. Each
        /// thing type is stored as typ minus 2.
        /// </summary>
        public bool FreshThing(int typ, int x, int y)
        {
            bool ret;
            int i;
            Thing akt;
            Thing neu;
            ret = false;
            for (i = 0; i < this.T.Count; i++)
            {
                // After the first match the rest of T is still walked but ignored.
                if (ret == false)
                {
                    akt = ((Thing)(this.T[i]));
                    if ((akt.X == x) && (akt.Y == y))
                    {
                        // An empty type-101 thing asked for again with typ 103 is refilled to 50
                        // and counts as present.
                        if ((akt.Amount <= 0) && (typ == 103) && (akt.Typ == 101))
                        {
                            // beim zweiten mal zuwachsen!
                            ret = true;
                            akt.Amount = 50;
                            this.T[i] = akt;
                        }
                        // A thing of the requested stored type at this spot means nothing is
                        // added.
                        if (akt.Typ == (typ - 2))
                        {
                            ret = true;
                        }
                    }
                }
            }
            if (ret == false)
            {
                // typ values from 50 to 102 never create a thing.
                if ((typ < 50) || (typ > 102))
                {
                    neu = new Thing();
                    neu.X = x;
                    neu.Y = y;
                    neu.Typ = typ - 2;
                    // Example: typ 4 gives stored type 2 with 500, or 300 on Surface7 and 700 on
                    // Surface8 ground. typ 103 gives type 101 with 50. Any type without a case
                    // gets 5000.
                    switch ((neu.Typ))
                    {
                        case 0:     // crater
                            neu.Amount = 250;
                            break;
                        case 2:     // fuelasset
                            neu.Amount = 500;
                            // gameBoard is indexed directly with x and y here, so they must be on
                            // the board when this case is reached.
                            if (gameBoard[x, y].Ground == TileIndex.Surface7)
                            {
                                neu.Amount = 300;
                            }
                            if (gameBoard[x, y].Ground == TileIndex.Surface8)
                            {
                                neu.Amount = 700;
                            }
                            break;
                        case 101:     // meat
                            neu.Amount = 50;
                            break;
                        case 102:     // iron
                            neu.Amount = 1000;
                            break;
                        case 103:     // food
                            neu.Amount = 1000;
                            break;
                        case 1:     // water
                        default:
                            neu.Amount = 5000;
                            break;
                    }
                    this.T.Add(neu);
                }
			}
            // false means something was already there (or was refilled), true means nothing
            // matched.
            return (!ret);
        }
        #endregion
        #region ClearHorizont
        /// <summary>
        /// Removes fog-like foreground tiles (values 490 to 529) and tiles with values 69 to 81 in
        /// a square around (x, y).
        /// </summary>
        public void ClearHorizont(int x, int y, int r)
        {
            int i;
            int j;
            // i runs over 2r-1 values, so the columns touched are x-r+1 through x+r-1. Example:
            // r=3 covers a 5x5 square; r=1 covers only (x, y); r=0 or less touches nothing.
            for (i = 0; i < ((r * 2) - 1); i++)
            {
                // Both bounds checks keep the column inside the board; the lower one is tested on
                // the index minus one, so column 0 is never reached.
                if ((x + i - r + 1 < this.gameBoard.GetLength(0)) && ((x + i - r) >= 0))
                {
                    for (j = 0; j < ((r * 2) - 1); j++)
                    {
                        if ((y + j - r + 1 < this.gameBoard.GetLength(1)) && ((y - r + j) >= 0))
                        {
                            // The long index expression is the actual tile; it equals the checked
                            // value plus one.
                            if (((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground >= 490) && ((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground < 530))
                            {
                                gameBoard[x - r + i + 1, y - r + j + 1].Foreground = TileIndex.None;
                            }
                            // clear monsters

                            if (((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground >= 69) && ((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground <= 81))
                            {
                                gameBoard[x - r + i + 1, y - r + j + 1].Foreground = TileIndex.None;
                            }


                        }
                    }
                }
            }
        }
        #endregion
        #region IsFog
        /// <summary>
        /// True only for an on-board tile whose foreground lies in 490 to 529. Inside is tested
        /// first, so off-board points return false without indexing gameBoard.
        /// </summary>
        public bool IsFog(int x, int y)
        {
            bool ret;
            ret = false;
            if ((Inside(x, y)) && ((int)gameBoard[x, y].Foreground >= 490) && ((int)gameBoard[x, y].Foreground < 530))
            {
                ret = true;
            }
            return ret;
        }
        #endregion

        #region ExploreHorizont
        /// <summary>
        /// Same square walk as ClearHorizont, with the same bounds. It clears only foreground
        /// values 510 to 529 and 75 to 79.
        /// </summary>
        public void ExploreHorizont(int x, int y, int r)
        {
            int i;
            int j;
            for (i = 0; i < ((r * 2) - 1); i++)
            {
                if ((x + i - r + 1 < this.gameBoard.GetLength(0)) && ((x + i - r) >= 0))
                {
                    for (j = 0; j < ((r * 2) - 1); j++)
                    {
                        if ((y + j - r + 1 < this.gameBoard.GetLength(1)) && ((y - r + j) >= 0))
                        {
                            // Values 490 to 509 and the other values cleared by ClearHorizont stay
                            // untouched here.
                            if ((((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground >= 510) && ((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground < 530)) || (((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground >= 75) && ((int)gameBoard[x - r + i + 1, y - r + j + 1].Foreground < 80)))
                            {
                                gameBoard[x - r + i + 1, y - r + j + 1].Foreground = TileIndex.None;
                            }
                        }
                    }
                }
            }
        }
        #endregion
       
        #region InExtraRange
        /// <summary>
        /// Tells whether (x, y) lies within the extended fuel range of tribe spnr. It checks three
        /// things in turn: the tribe's own living town centers, those of mutually friendly tribes,
        /// and, with a dimension portal, the first Antaran town center. It returns false for an
        /// unknown tribe, a tribe whose game is over, or an off-board point.
        /// </summary>
        public bool InExtraRange(int spnr, int x, int y)
        {
            bool ret;
            int j;
            int entf;
            ret = false;
            if (spnr < this.TR.Count)
            {
                Tribe trib;
                int i;
                trib = ((Tribe)this.TR[spnr]);
                if ( ! trib.bGameOver)
                {
                    entf = trib.FuelRange;
                    if (Inside(x, y))
                    {
                        // The fuel range is raised by half, using integer division: FuelRange 10
                        // gives 15, 7 gives 10.
                        entf += (entf / 2);
                        for (i = 0; i < trib.TownCenter.Count; i++)
                        {
                            TC town;
                            town = ((TC)trib.TownCenter[i]);
                            // The test is an open square, not a circle. With entf 15 and a town at
                            // x=40, x values 26 to 54 pass.
                            if ((town.Live > 0) && (x > (town.X - entf))
                                    && (x < (town.X + entf)) && (y > (town.Y - entf)) && (y < (town.Y + entf)))
                            {
                                ret = true;
                            }
                        }
                        if (!ret)
                        {
                            for (j = 0; j < this.Universe.Players; j++)
                            {
                                if (j != spnr)
                                {
                                    Tribe other;
                                    other = ((Tribe)this.TR[j]);
                                    DiplomacyTyp diplomacy;
                                    DiplomacyTyp diplomacy2;
                                    diplomacy = ((DiplomacyTyp)other.Diplomacy[spnr]);
                                    diplomacy2 = ((DiplomacyTyp)trib.Diplomacy[j]);
                                    // Friendly towns count only when both sides have Stance 0
                                    // toward each other.
                                    if ((diplomacy.Stance == 0) && (diplomacy2.Stance == 0))
                                    {
                                        int l;
                                        for (l = 0; l < other.TownCenter.Count; l++)
                                        {
                                            TC town;
                                            town = ((TC)other.TownCenter[l]);
                                            if ((town.Live > 0) && (x > (town.X - entf))
                                                    && (x < (town.X + entf)) && (y > (town.Y - entf))
                                                    && (y < (town.Y + entf)))
                                            {
                                                ret = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Antaran extras:
                        if (!ret)
                        {
                            // The Antaran check uses its own fixed radius of 20, not the fuel
                            // range.
                            entf = 20;
                            
                            Tribe other;
                            other = ((Tribe)this.TR[this.Universe.Players - 2]);
                            if (other.bAntarans)
                            {
                                if (trib.bDimensionPortal)
                                {
                                    {
                                        TC town;
                                        // The Antaran tribe is taken from index Players-2, and
                                        // only its first town center is tested, without looking at
                                        // Live.
                                        town = ((TC)other.TownCenter[0]);
                                        if ((x > (town.X - entf))
                                                && (x < (town.X + entf)) && (y > (town.Y - entf))
                                                && (y < (town.Y + entf)))
                                        {
                                            ret = true;
                                        }
                                    }
                                }
                            }
                        
                        }
                    }
                }
            }
            return ret;
        }
        #endregion
        #region InRange
        /// <summary>
        /// Tells whether peon pnr of tribe spnr may reach (x, y). Spaceships (type 4) reach only
        /// points near their current star. Other peons use the tribe's fuel range around its own or
        /// mutually friendly living town centers, then the Antaran portal town, then type-13
        /// things. An invalid pnr is reported and gives false.
        /// </summary>
        public bool InRange(int spnr, int pnr, int x, int y)
        {
            bool ret;
            int entf, i, j;
            ret = false;
            if (spnr < this.TR.Count)
            {
                Tribe trib;
                trib = ((Tribe)this.TR[spnr]);
                if (pnr < trib.P.Count)
                {
                    Peon peon;
                    peon = ((Peon)trib.P[pnr]);
                    entf = trib.FuelRange;
                    // Off-board targets are rejected before any range test.
                    if (!Inside(x, y))
                    {
                        return false;
                    }
                    // A spaceship's range ignores FuelRange entirely: the point must be within 6
                    // of the star at galaxy g, star s, and that star must have planets.
                    if (peon.Typ == 4)      // spaceship
                    {
                        GalaxyStruct gal;
                        StarStruct star;
                        gal = ((GalaxyStruct)this.Universe.Galaxy[peon.g]);
                        star = ((StarStruct)gal.Star[peon.s]);
                        if (star.Planet.Count > 0)
                        {
                            entf = 6;
                            // Example: a star at (100,50) accepts x from 95 to 105 and y from 45
                            // to 55.
                            if ((x > star.X - entf) && (x < star.X + entf) && (y > star.Y - entf) && (y < star.Y + entf))
                            {
                                ret = true;
                            }
                        }
                    }
                    else
                    {
                        // If flag 0 in the peon type's Extras list is set, the range grows by
                        // half, as in InExtraRange.
                        if ((bool)((PeonTyp)this.PT[peon.Typ]).Extras[0])
                        {
                            entf += entf / 2;
                        }
                        for (i = 0; i < trib.TownCenter.Count; i++)
                        {
                            TC town;
                            town = ((TC)trib.TownCenter[i]);
                            if ((town.Live > 0) && (x > town.X - entf) && (x < town.X + entf) && (y > town.Y - entf) && (y < town.Y + entf))
                            {
                                ret = true;
                            }
                        }
                        if (!ret)
                        {
                            for (j = 0; j < this.Universe.Players; j++)
                            {
                                if (j != spnr)
                                {
                                    Tribe other;
                                    other = ((Tribe)this.TR[j]);
                                    DiplomacyTyp diplomacy;
                                    DiplomacyTyp diplomacy2;
                                    diplomacy = ((DiplomacyTyp)other.Diplomacy[spnr]);
                                    diplomacy2 = ((DiplomacyTyp)trib.Diplomacy[j]);
                                    if ((diplomacy.Stance == 0) && (diplomacy2.Stance == 0))
                                    {
                                        int l;
                                        for (l = 0; l < other.TownCenter.Count; l++)
                                        {
                                            TC town;
                                            town = ((TC)other.TownCenter[l]);
                                            if ((town.Live > 0) && (x > town.X - entf) && (x < town.X + entf) && (y > town.Y - entf) && (y < town.Y + entf))
                                            {
                                                ret = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!ret)
                        {

                            // The Antaran portal radius for peons is 50.
                            entf = 50;
                            Tribe other;
                            other = ((Tribe)this.TR[this.Universe.Players - 2]);
                            if (other.bAntarans)
                            {
                                if (trib.bDimensionPortal)
                                {
                                    {
                                        TC town;
                                        town = ((TC)other.TownCenter[0]);
                                        if ((x > town.X - entf) && (x < town.X + entf) && (y > town.Y - entf) && (y < town.Y + entf))
                                        {
                                            ret = true;
                                        }
                                    }
                                }
                            }
                        }
                        // As a last resort both the target and the peon itself must lie within 10
                        // of a type-13 thing with Amount above 0. The two things may be different
                        // ones.
                        if (!ret)
                        {
                            bool ok1;
                            bool ok2;
                            Thing th;
                            ok1 = false;
                            ok2 = false;
                            entf = 10;
                            for (i = 0; i < this.T.Count; i++)
                            {
                                th = ((Thing)this.T[i]);
                                if ((th.Amount > 0) && (th.Typ == 13))
                                {
                                    if ((x > th.X - entf) && (x < th.X + entf) && (y > th.Y - entf) && (y < th.Y + entf))
                                    {
                                        ok1 = true;
                                    }
                                    if ((peon.X > th.X - entf) && (peon.X < th.X + entf) && (peon.Y > th.Y - entf) && (peon.Y < th.Y + entf))
                                    {
                                        ok2 = true;
                                    }
                                }
                            }
                            if (ok1)
                            {
                                if (ok2)
                                {
                                    ret = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // pnr beyond the peon list is reported and false is returned.
                    Report("Wrong pnr in InRange!");
                }
            }
            return ret;
        }
        #endregion

        #region GetDir4
        /// <summary>
        /// Maps the step from (x1,y1) to (x2,y2) onto four directions: 0 for y decreasing, 2 for x
        /// increasing, 4 for y increasing, 6 for x decreasing. It returns -1 for equal points.
        /// </summary>
        private int GetDir4(int x1, int y1, int x2, int y2)
        {
            int ret;
            ret = -1;
            if (x2 < x1)
            {
                ret = 6;
            }
            if (x2 > x1)
            {
                ret = 2;
            }
            // The vertical tests come last, so they win on diagonals. Example: (0,0) to (3,-2)
            // gives 0, not 2.
            if (y2 < y1)
            {
                ret = 0;
            }
            if (y2 > y1)
            {
                ret = 4;
            }
            return ret;
        }
        #endregion
        #region GetDir
        /// <summary>
        /// Eight-way direction numbered clockwise from 0 (y decreasing): 1 up-right, 2 right, 3
        /// down-right, 4 down, 5 down-left, 6 left, 7 up-left. It returns -1 for equal points.
        /// </summary>
        public int GetDir(int x1, int y1, int x2, int y2)
        {
            int ret;
            ret = -1;
            if (x2 < x1)
            {
                ret = 6;
            }
            if (x2 > x1)
            {
                ret = 2;
            }
            // Combines the horizontal result with the vertical one. Example: (5,5) to (7,3) first
            // gives 2, then becomes 1.
            if (y2 < y1)
            {
                switch (ret)
                {
                    case 2:
                        ret = 1;
                        break;
                    case 6:
                        ret = 7;
                        break;
                    default:
                        ret = 0;
                        break;
                }
            }
            if (y2 > y1)
            {
                switch (ret)
                {
                    case 2:
                        ret = 3;
                        break;
                    case 6:
                        ret = 5;
                        break;
                    default:
                        ret = 4;
                        break;
                }
            }
            return ret;
        }
        #endregion
        #region GetAngle

        /// <summary>
        /// Angle in radians from (x1,y1) toward (x2,y2), with y growing downward and k (a quarter
        /// turn of pi/4) added to every result. It returns -1 for equal points. Diagonal quadrants
        /// use Asin; straight offsets fall through to Atan2 below.
        /// </summary>
        public float GetAngle(int x1, int y1, int x2, int y2)
        {
            float ret;
            double a;
            double b;
            double k;
            ret = -1;
            a = Math.Abs(x1 - x2);
            b = Math.Abs(y1 - y2);
            k = (1.0 * Math.PI / 4);  // Boden-Grafik: Spielfigur schaut schon nach links-oben
            if (x2 > x1)
            {
                if (y2 < y1)
                {
                    // Example: (0,0) to (3,-3) gives Asin(3/sqrt(18)) = pi/4, plus k = pi/2.
                    a = x2 - x1;
                    b = y1 - y2;
                    ret = (float)(Math.Asin(b / (Math.Sqrt(a * a + b * b))) + k);
                    // For the player with index 0 each quadrant result is also written to the
                    // message list.
                    if ((this.SpNr - 1) == 0)
                        AddMsg("Q1 " + ret);
                }
                else
                {
                    if (y2 > y1)
                    {
                        a = x2 - x1;
                        b = y2 - y1;
                        // This branch can give up to 2pi + pi/4, so results are not reduced to one
                        // turn.
                        ret = (float)(2.0 * Math.PI - Math.Asin(b / (Math.Sqrt(a * a + b * b))) + k);
                        if ((this.SpNr - 1) == 0)
                            AddMsg("Q2 " + ret);
                    }
                }
            }
            else
            {
                if (x2 < x1)
                {
                    if (y2 < y1)
                    {
                        a = x1 - x2;
                        b = y1 - y2;
                        // Example: (0,0) to (-3,-3) gives pi - pi/4 + pi/4 = pi.
                        ret = (float)(Math.PI - Math.Asin(b / (Math.Sqrt(a * a + b * b))) + k);
                        if ((this.SpNr - 1) == 0)
                            AddMsg("Q3 " + ret);
                    }
                    else
                    {
                        if (y2 > y1)
                        {
                            a = x1 - x2;
                            b = y2 - y1;
                            ret = (float)(Math.Asin(b / (Math.Sqrt(a * a + b * b))) + k + Math.PI);
                            if ((this.SpNr - 1) == 0)
                                AddMsg("Q4 " + ret);
                        }
                    }
                }
            }
            // Straight horizontal or vertical offsets are handled here, also in radians; equal
            // points still give -1.
            if (ret == -1 && (x1 != x2 || y1 != y2))
            {
                ret = (float)(Math.Atan2(y1 - y2, x2 - x1) + k);

            }


            return ret;
        }

        #endregion
        #region GetVictim
        /// <summary>
        /// Sets AntaranAttackVictim and AntaranAttackTarget to a tribe and town index. It picks
        /// random galaxy, star and planet triples until one holds a living non-Antaran town center
        /// at the planet's coordinates. Every draw goes through RandNext and advances randctr.
        /// </summary>
        private void GetVictim()
        {
            AntaranAttackVictim = 0;
            AntaranAttackTarget = 0;
            bool ret;
            int ctr;
            int akt;
            ret = false;
            ctr = 0;
            // Tries at most 9998 times before falling back.
            while (!ret && ((ctr = ctr + 1) < 9999))
            {
                akt = RandNext(this.Universe.Galaxy.Count);
                GalaxyStruct gal;
                gal = ((GalaxyStruct)this.Universe.Galaxy[akt]);
                if (gal.Star.Count > 0)
                {
                    int aktstar;
                    StarStruct star;
                    aktstar = RandNext(gal.Star.Count);
                    star = ((StarStruct)gal.Star[aktstar]);
                    if (star.Planet.Count > 0)
                    {
                        PlanetStruct planet;
                        int aktplanet;
                        aktplanet = RandNext(star.Planet.Count);
                        planet = ((PlanetStruct)star.Planet[aktplanet]);
                        int i;
                        for (i = 0; i < this.Universe.Players; i++)
                        {
                            Tribe t;
                            t = ((Tribe)this.TR[i]);
                            if (!t.bAntarans)
                            {
                                int k;
                                for (k = 0; k < t.TownCenter.Count; k++)
                                {
                                    TC town;
                                    town = ((TC)t.TownCenter[k]);
                                    // Later matches in the same pass overwrite earlier ones, so
                                    // the last matching tribe and town are kept.
                                    if ((town.Live > 0)
                                            && (town.X == planet.X) && (town.Y == planet.Y))
                                    {
                                        ret = true;
                                        AntaranAttackVictim = i;
                                        AntaranAttackTarget = k;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // With no hit, the tribe at index Players-2 is chosen with a random town index; an
            // empty town list reports an error and gives 0.
            if (!ret)
            {
                AntaranAttackVictim = this.Universe.Players - 2;
                Tribe t;
                t = ((Tribe)this.TR[AntaranAttackVictim]);
                AntaranAttackTarget = RandNext(t.TownCenter.Count);
            }
        }

        #endregion
        #region StartAntaranAttack

        /// <summary>
        /// Starts a raid only while AntaranMode is 0. It chooses a victim tribe and town, warns the
        /// local player if they are the victim, and sets AntaranMode to 1. If the chosen town is
        /// dead or any other check fails, AntaranMode stays 0, so a later call tries again.
        /// </summary>
        private void StartAntaranAttack()
        {
            
            if (AntaranMode == 0)
            {
                int bestvictim;
                int bestanz;
                bestvictim = -1;
                int i;
                int anz;
                Tribe t;
                int k;
                TC town;
                // After round 400 the tribe with the most living town centers is found; on a tie
                // the lower index wins.
                if (Round> 400)
                {     // find biggest tribe
                    bestanz = 0;
                    bestvictim = 0;
                    for (i = 0; i < this.Universe.Players; i++)
                    {
                        t = ((Tribe)this.TR[i]);
                        anz = 0;
                        for (k = 0; k < t.TownCenter.Count; k++)
                        {
                            town = ((TC)t.TownCenter[k]);
                            if (town.Live > 0)
                            {
                                anz++;
                            }
                        }
                        if(anz>bestanz)
                        {
                            bestanz = anz;
                            bestvictim = i;
                        }
                    }
                    // The biggest tribe is only a candidate if it has more than 4 times
                    // Universe.Size living towns. Example: Size 3 needs at least 13.
                    if (bestanz <= (4 * Universe.Size)) // biggest 
                    { bestvictim = -1; }
                }

                GetVictim();
                // RandNext(10) returns 1 in one case out of 10, so the biggest tribe replaces the
                // random pick in about 10% of raids.
                if (RandNext(10) == 1 && bestvictim>-1) // 10% biggest empire
                {
                    AntaranAttackVictim = bestvictim;
                    t = ((Tribe)this.TR[AntaranAttackVictim]);
                    AntaranAttackTarget = RandNext(t.TownCenter.Count);
                }
                
                // With TEST set, tribe 0 and, further down, town 0 are always chosen.
                if (TEST > 0)
                {
                    AntaranAttackVictim = 0;
                }
                t = ((Tribe)this.TR[AntaranAttackVictim]);
                // Only tribes below index Players-2 are raided, plus index Players-1 when
                // bBosconian is set.
                if (AntaranAttackVictim < (Universe.Players - 2) || (AntaranAttackVictim == (Universe.Players - 1) && this.bBosconian))
                {

                    // A lucky or finished victim gets a 50% chance of a fresh random pick, and
                    // only if a biggest-tribe candidate exists.
                    if ((t.Lucky) || (t.bGameOver))
                    {
                        if (RandNext(2) == 1 &&bestvictim>-1)
                        {
                            GetVictim();  // random tribe
                        }
                    }


                    if (AntaranAttackVictim < Universe.Players)
                    {
                        t = ((Tribe)this.TR[AntaranAttackVictim]);
                        if (!t.bGameOver)
                        {
                            if (t.TownCenter.Count > 0)
                            {
                                if (TEST > 0)
                                {
                                    AntaranAttackTarget = 0;
                                }
                                // AntaranAttackTarget must be a valid index into this tribe's town
                                // list; GetVictim and the RandNext calls above keep it in range
                                // when the list is not empty.
                                town = ((TC)t.TownCenter[AntaranAttackTarget]);
                                if (town.Live > 0)
                                {
                                    Report("Antarans " + AntaranAttackNr + ".attack on " + AntaranAttackVictim);
                                    AntaranAttackCtr = 0;
                                    // The allowed number of raids shrinks by the difficulty each
                                    // time, but only while it is above 1.
                                    if (AntaranAttackMax > 1)
                                        AntaranAttackMax -= this.Universe.Difficulty;
                                    Report("Antaran Raid on " + town.Name);
                                    if ((this.SpNr - 1) == AntaranAttackVictim)
                                    {
                                        // Cycles through three warning sounds (89, 90, 91),
                                        // changing every 20 rounds.
                                        PlayLobbySound(89 + ((this.Round / 20) % 3));   // 3 sample warnings
                                        
                                        this.AntaranPotraitCtr = 1; // warnung display
                                        if (this.DETAIL > 1)

                                            AddMsg("Antarans: We will destroy your colony on " + town.Name + " !" + AntaranAttackNr);
                                        else
                                            AddMsg("Antarans: " + this.AntaranMsg[AntaranAttackNr % this.AntaranMsg.Length] +
                                                " We will destroy your colony on " + town.Name + " !");
                                    
                                       AddNews("" + (Int32)15 + ";" +
                                                    (this.Universe.Players - 2) + ";" +
                                                    (String)this.TribeName[14]);

                                    }
                                    // Setting the mode to 1 blocks new raids until something
                                    // resets it to 0. The attack number is raised after the
                                    // warnings, so the messages show the number before this raid.
                                    AntaranMode = 1;  // start raid
                                    AntaranAttackNr++; // aufsteigender schrecken
                                    if (this.DETAIL > 1)
                                        Report("AntaranAttack-" + AntaranAttackNr);

                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
