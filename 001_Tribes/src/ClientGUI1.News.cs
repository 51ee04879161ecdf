/*
 * Picks at most one random galaxy event each time News runs and applies it to the shared game
 * state: tribes in TR, planets and stars in Universe.Galaxy, things in T, and global counters such
 * as SpaceFlux, SubSpaceLevel and HyperSpaceBeastAttackCtr. RandNext(25) chooses the event, and
 * most events only take effect once Round has passed a minimum. Many events draw a tribe index
 * with RandNext, read the tribe out of TR, change it and store it back into TR. Nested galaxy,
 * star and planet entries are written back the same way. Results reach the player through AddMsg
 * for the text log and AddNews for a headline entry. The wording switches to "your Empire" when
 * the affected tribe is at index SpNr - 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Sockets;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Tribes
{
    partial class ClientGUI1
    {
        /// <summary>
        /// Resets NewsCtr, draws an event number with RandNext(25) and runs the matching case. An
        /// Art value with no case, such as 14, changes nothing beyond NewsCtr. bNewsAdd is set by
        /// most cases, several of them before it is known whether the event happens. The Round
        /// gates use return or break interchangeably, because nothing runs after the switch.
        /// </summary>
        private void News()
        {
            // NewsCtr is cleared on every call, whether or not an event follows.
            NewsCtr = 0;
            int Art = RandNext(25);
            if (DETAIL > 1) Report("News");
            switch (Art)
            {
                case 0:  // Newscast
                    // The population census only runs after round 100.
                    if (Round <= 100) return;
                    bNewsAdd = true;
                    {
                        // HighPop and Name are parallel lists: index n holds one tribe's
                        // population and its name. The ranking below removes from both at the same
                        // index so they stay aligned.
                        ArrayList HighPop = new();
                        ArrayList Name = new();

                        for (int i = 0; i < Universe.Players; i++)
                        {
                            Tribe T = (Tribe)TR[i];
                            // Pirates count only in a Bosconian game and Antarans only in an
                            // Apocalypse, and finished tribes are always skipped. && binds tighter
                            // than ||, so each pair is tested on its own.
                            if (T.bPirates && !bBosconian || T.bAntarans && !bApocalypse || T.bGameOver)
                                continue;
                            // A tribe's population is the sum of farmers, workers and researchers
                            // over its town centers with Live > 0.
                            int Pop = 0;
                            for (int j = 0; j < T.TownCenter.Count; j++)
                            {
                                TC tc = (TC)T.TownCenter[j];
                                if (tc.Live > 0)
                                    Pop += tc.Farmer + tc.Worker + tc.Researcher;
                            }
                            HighPop.Add(Pop);
                            Name.Add(T.TribeName);
                        }

                        ArrayList Rank = new();
                        ArrayList NRank = new();
                        // This is a selection sort, highest first. Each pass finds the largest
                        // remaining value with a strict >, so ties keep list order, then moves it
                        // and its name to Rank and NRank. Example: populations 5, 9, 5 for A, B, C
                        // come out as B, then A (the first of the equal 5s), then C. When every
                        // remaining value is 0, High and Nr stay 0, so zero-population tribes are
                        // taken in list order.
                        while (HighPop.Count > 0)
                        {
                            int High = 0;
                            int Nr = 0;
                            for (int n = 0; n < HighPop.Count; n++)
                            {
                                int Pop = (int)HighPop[n];
                                if (Pop > High)
                                {
                                    High = Pop;
                                    Nr = n;
                                }
                            }
                            Rank.Add(High);
                            NRank.Add(Name[Nr]);
                            HighPop.RemoveAt(Nr);
                            Name.RemoveAt(Nr);
                        }
                        // Rank is empty only when every tribe was filtered out. The fallback text
                        // then depends on bApocalypse and bEmpireStrikeBack.
                        if (Rank.Count > 0)
                        {
                            string Msg = string.Empty;
                            for (int n = 0; n < Rank.Count; n++)
                                Msg += "" + (n + 1) + ". " + (string)NRank[n] + "  ";
                            AddMsg("GNN Newscast: The census rankings of empire populations:" + Msg);
                        }
                        else
                        if (bApocalypse)
                        {
                            if (bEmpireStrikeBack)
                                AddMsg("GNN Newscast: The Death Star controls the whole galaxy.");
                            else
                                AddMsg("GNN Newscast: The BORG controls the whole galaxy.");
                        }
                        else
                            AddMsg("GNN Newscast: The Galaxy is empty");

                        // AddNews takes a semicolon-separated string: a numeric code,
                        // Universe.Players - 2 and a caption. In this case it and StatsCtr = 10
                        // run whichever message was chosen, including the empty-galaxy texts.
                        AddNews("" + 108 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                        StatsCtr = 10;
                    }
                    break;
                case 1:  // Newscast
                    // The military ranking only runs after round 300. It has the same structure as
                    // the census but measures strength differently and filters differently.
                    if (Round <= 300) return;
                    bNewsAdd = true;
                    {
                        ArrayList HighPop = new();
                        ArrayList Name = new();

                        for (int i = 0; i < Universe.Players; i++)
                        {
                            Tribe T = (Tribe)TR[i];
                            // Unlike the census, Antarans are always left out, even in an
                            // Apocalypse.
                            if (T.bPirates && !bBosconian || T.bAntarans || T.bGameOver)
                                continue;
                            int Pop = 0;
                            for (int j = 0; j < T.P.Count; j++)
                            {
                                Peon P = (Peon)T.P[j];
                                if (P.Live > 0)
                                {
                                    // this.PT is the unit type table indexed by P.Typ, not the
                                    // tribe's unit list T.P. Each live unit adds its type's Class
                                    // to the tribe's strength.
                                    PeonTyp PT = (PeonTyp)this.PT[P.Typ];
                                    Pop += PT.Class;
                                }
                            }
                            HighPop.Add(Pop);
                            Name.Add(T.TribeName);
                        }

                        ArrayList Rank = new();
                        ArrayList NRank = new();
                        // Uses the same descending selection sort as the census, with ties
                        // resolved by list order.
                        while (HighPop.Count > 0)
                        {
                            int High = 0;
                            int Nr = 0;
                            for (int n = 0; n < HighPop.Count; n++)
                            {
                                int Pop = (int)HighPop[n];
                                if (Pop > High)
                                {
                                    High = Pop;
                                    Nr = n;
                                }
                            }
                            Rank.Add(High);
                            NRank.Add(Name[Nr]);
                            HighPop.RemoveAt(Nr);
                            Name.RemoveAt(Nr);
                        }
                        if (Rank.Count > 0)
                        {
                            string Msg = string.Empty;
                            for (int n = 0; n < Rank.Count; n++)
                                Msg += "" + (n + 1) + ". " + (string)NRank[n] + "  ";
                            AddMsg("GNN Newscast: Current Military Ranking:" + Msg);

                            // Unlike the census, the headline and StatsCtr are only set when a
                            // ranking was produced.
                            AddNews("" + 108 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            StatsCtr = 10;
                        }
                        else
                        if (bApocalypse)
                        {
                            if (bEmpireStrikeBack)
                                AddMsg("GNN Newscast: The Death Star controls the whole galaxy.");
                            else
                                AddMsg("GNN Newscast: The BORG controls the whole galaxy.");
                        }
                        else
                            AddMsg("GNN Newscast: The Galaxy is empty");
                    }
                    break;
                case 2:  // Diplomatic Marriage
                    // The diplomatic marriage only runs after round 500.
                    if (Round <= 500) return;
                    {
                        // First is drawn with RandNext(Universe.Players - 1). A pirate, Antaran or
                        // finished First ends the event, and pirates are not excluded as the
                        // partner.
                        int Nr = RandNext(Universe.Players - 1);
                        Tribe First = (Tribe)TR[Nr];
                        if (First.bPirates || First.bAntarans || First.bGameOver) return;
                        for (int i = 0; i < Universe.Players; i++)
                        {
                            if (i != Nr)
                            {
                                Tribe Second = (Tribe)TR[i];
                                // First.bMarriaged is checked inside the loop and set on the first
                                // match. So at most one partner is chosen per call, and a tribe
                                // that married earlier is never chosen as First again.
                                if (!Second.bAntarans && !Second.bGameOver && !First.bMarriaged)
                                {
                                    // D1 is First's entry for Second and D2 is Second's entry for
                                    // First. The union needs First to have contact, and neither
                                    // side may be at Stance 5.
                                    DiplomacyTyp D1 = (DiplomacyTyp)First.Diplomacy[i];
                                    DiplomacyTyp D2 = (DiplomacyTyp)Second.Diplomacy[Nr];
                                    if (D1.Contact && D1.Stance != 5 && D2.Stance != 5)
                                    {
                                        First.bMarriaged = true;
                                        // Both sympathies rise by 50. Each diplomacy entry and
                                        // each tribe is then assigned back into Diplomacy and TR.
                                        D1.Sympathy += 50;
                                        First.Diplomacy[i] = D1;
                                        TR[Nr] = First;
                                        D2.Sympathy += 50;
                                        Second.Diplomacy[Nr] = D2;
                                        TR[i] = Second;
                                        // Only a side at index SpNr - 1 gets a message, a headline
                                        // and Marriage = 20. Each branch names the other tribe.
                                        if (Nr == SpNr - 1)
                                        {
                                            AddMsg("GNN Newscast: A Diplomatic Marriage greatly improves the relationship with the " + Second.TribeName);
                                            AddNews("" + 102 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                                            Marriage = 20;
                                        }
                                        if (i == SpNr - 1)
                                        {
                                            AddNews("" + 102 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                                            Marriage = 20;
                                            AddMsg("GNN Newscast: A Diplomatic Marriage greatly improves the relationship with the " + First.TribeName);
                                        }
                                        bNewsAdd = true;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case 3:  // Empire grows in Strength...
                    // The report on the largest empire only runs after round 400.
                    if (Round <= 400) return;
                    bNewsAdd = true;
                    {
                        int Nr = 0;
                        int Max = 0;
                        // Counts live town centers per tribe without any tribe filter. The strict
                        // > keeps the first tribe in TR order when several share the maximum.
                        for (int i = 0; i < Universe.Players; i++)
                        {
                            Tribe T = (Tribe)TR[i];
                            int PNr = 0;
                            for (int j = 0; j < T.TownCenter.Count; j++)
                            {
                                TC tc = (TC)T.TownCenter[j];
                                if (tc.Live > 0)
                                    PNr++;
                            }

                            if (PNr > Max)
                            {
                                Nr = i;
                                Max = PNr;
                            }
                        }
                        // At least three live town centers are needed. With a Max of 2 or less
                        // nothing is reported, though bNewsAdd is already set.
                        if (Max <= 2)
                            break;

                        // The headline and StatsCtr = 10 accompany both message variants.
                        AddNews("" + 108 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                        StatsCtr = 10;
                        if (Nr == SpNr - 1)
                            AddMsg("GNN Newscast: Your Empire has grown in strength. It now controls " + Max + " planets, and shows no signs of weaking.");
                        else
                        {
                            // Loser holds the tribe with the highest count found above.
                            Tribe Loser = (Tribe)TR[Nr];
                            AddMsg("GNN Newscast: The " + Loser.TribeName + " Empire has grown in strength. It now controls " + Max + " planets, and shows no signs of weaking.");
                        }
                    }
                    break;
                case 4:  // wealthy merchant in Tribe 
                    // The merchant gift only runs after round 600.
                    if (Round <= 600) return;
                    {
                        // The gift size grows with the round: at round 1000 it is RandNext(200) +
                        // 1 BC, at round 3000 it is RandNext(400) + 1.
                        int BC = RandNext(Round / 10 + 100) + 1;
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe Owner = (Tribe)TR[Winner];
                        // Antaran or finished tribes get nothing. Pirates are not excluded here.
                        if (Owner.bAntarans || Owner.bGameOver)
                            break;
                        bNewsAdd = true;
                        // BC is added to the drawn tribe, which is stored back into TR. MoneyCtr =
                        // 10 is set together with the headline, for any receiving tribe.
                        Owner.BC += BC;
                        TR[Winner] = Owner;

                        AddNews("" + 109 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                        MoneyCtr = 10;

                        if (Winner == SpNr - 1)
                            AddMsg("GNN Newscast: A wealthy merchant has contributed " + BC + " BC to your Empire.");
                        else
                            AddMsg("GNN Newscast: A wealthy merchant has contributed " + BC + " BC to the " + Owner.TribeName + " Empire.");
                    }
                    break;
                case 5:  // Tribe discovered new weapons

                    // The weapon discovery only runs after round 100.
                    if (Round <= 100)
                        return;
                    {
                        // Nr indexes both T.Weapon and the weapon type table this.WT. A weapon the
                        // tribe already owns ends the event.
                        int Nr = RandNext(10);
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if ((bool)T.Weapon[Nr] || T.bAntarans || T.bGameOver)
                            break;
                        T.Weapon[Nr] = true;
                        WeaponTyp WT = (WeaponTyp)this.WT[Nr];

                        if (Winner == SpNr - 1)
                            AddMsg("GNN Newscast: Today marked a major scientific breakthrough for your Empire, when archeologists uncovered the secret of " + WT.Name +
                                        " in the wreckage of an ancient, mysterious ship.");
                        else
                            AddMsg("GNN Newscast: Today marked a major scientific breakthrough for the " + T.TribeName + " Empire, when archeologists uncovered the secret of " + WT.Name +
                                        " in the wreckage of an ancient, mysterious ship.");
                        TR[Winner] = T;
                        // For tribe indices at SpAnz or above, ConstructNewShipTyp runs after the
                        // weapon flag is set and TR[Winner] is stored.
                        if (Winner >= SpAnz)
                            ConstructNewShipTyp(Winner);
                        bNewsAdd = true;
                    }
                    break;
                case 6:  // Elections in AI Tribe 
                    // Elections need a round above 2000, no Apocalypse and bElection not set.
                    // StartElections does the rest.
                    if (Round <= 2000 || bApocalypse || bElection)
                        return;
                    bNewsAdd = true;
                    StartElections();
                    break;
                case 7: // randomly Spaceflux
                    // A space flux needs no flux in progress, a second RandNext(2) draw of 0 and a
                    // round above 1000.
                    if (SpaceFlux != 0 || RandNext(2) != 0 || Round <= 1000)
                        return;
                    // The flux length RandNext(30) + 20 is kept in SpaceFlux. While it is
                    // non-zero, no new flux can start.
                    SpaceFlux = RandNext(30) + 20;
                    AddMsg("GNN Newscast: Devastating news for the entire galaxy today, as a hyperspace flux has shot off passage into hyperspace, preventing all ships from moving.");
                    AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                    GNNBot = 10;
                    bNewsAdd = true;
                    break;
                case 8: // virus in computer
                    // The computer virus only runs after round 50.
                    if (Round <= 50)
                        return;
                    {
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        // Only a tribe with ResearchNow > 0 loses points. bNewsAdd is set whether
                        // or not a tribe is hit.
                        if (!T.bAntarans && !T.bGameOver && T.ResearchNow > 0)
                        {
                            // A loss below half of ResearchNow is doubled; since 2 * Loss is then
                            // still below ResearchNow, the doubling never takes more than is
                            // there. Example: ResearchNow 40 and a draw of 7 give Loss 14, leaving
                            // 26. A draw of 25 is not doubled and leaves 15.
                            int Loss = RandNext(T.ResearchNow) + 1;
                            if (Loss < T.ResearchNow / 2)
                                Loss *= 2;
                            T.ResearchNow -= Loss;
                            TR[Winner] = T;
                            string s = "No Computer";
                            // iComputer values 0 to 5 name the research center. Any other value
                            // keeps "No Computer".
                            switch (T.iComputer)
                            {
                                case 0: s = "Abacus"; break;
                                case 1: s = "Electronics"; break;
                                case 2: s = "Optronics"; break;
                                case 3: s = "Positronics"; break;
                                case 4: s = "Cybertronics"; break;
                                case 5: s = "Molecular"; break;
                            }

                            // A loss above 9 gets the headline, GNNBot and the "shocked" wording.
                            // Smaller losses only get the "surprised" text.
                            if (Loss > 9)
                            {
                                AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                                GNNBot = 10;
                                if (Winner == SpNr - 1)
                                    AddMsg("GNN Newscast: Scientists your Empire were shocked to discover a virus in the " + s + " research center's computers. All systems were infected, totaling a loss of " + Loss + " research points.");
                                else
                                    AddMsg("GNN Newscast: Scientists in the " + T.TribeName + " Empire were shocked to discover a virus in the " + s + " research center's computers. All systems were infected, totaling a loss of " + Loss + " research points.");
                            }
                            else
                                if (Winner == SpNr - 1)
                                AddMsg("GNN Newscast: Scientists your Empire were surprised to discover a virus in the " + s + " research center's computers. All systems were infected, totaling a loss of " + Loss + " research points.");
                            else
                                AddMsg("GNN Newscast: Scientists in the " + T.TribeName + " Empire were surprised to discover a virus in the " + s + " research center's computers. All systems were infected, totaling a loss of " + Loss + " research points.");
                        }
                        bNewsAdd = true;
                    }
                    break;
                case 9:  // Drive in Tribe 
                    {
                        // The drawn level Nr must be exactly one above iDrive, so drives only
                        // advance one step at a time. Example: iDrive 2 and Nr 3 give the Ion
                        // Drive, while Nr 2 or 4 end the event. This case never sets bNewsAdd.
                        int Nr = RandNext(5);
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (T.iDrive >= Nr || T.bAntarans || T.bGameOver || T.iDrive != Nr - 1)
                            break;
                        T.iDrive = Nr;
                        string s = "No Drive";
                        switch (T.iDrive)
                        {
                            case 1: s = "Nuclear Drive"; break;
                            case 2: s = "Fusion Drive"; break;
                            case 3: s = "Ion Drive"; break;
                            case 4: s = "Anti-Matter Drive"; break;
                        }
                        if (Winner == SpNr - 1)
                        {
                            // Only the tribe at SpNr - 1 gets the research sound, the headline and
                            // HappyScientist = 30. Other tribes are named in a plain message.
                            PlayLobbySound(Researchsound);
                            AddMsg("GNN Newscast: While carrying out secret high level experiments, your scientists stumbled upon the secret of " + s);
                            AddNews("" + 97 + ";" + (Universe.Players - 2) + ";Happy scientist");
                            HappyScientist = 30;

                        }
                        else
                            AddMsg("GNN Newscast: While carrying out secret high level experiments, " + T.TribeName + " scientists stumbled upon the secret of " + s);

                        TR[Winner] = T;
                    }
                    break;
                case 10: // Mineral change in Tribe 
                    {
                        // The mineral upgrade has no round gate. The randomly drawn town center
                        // must be alive, and this case does not set bNewsAdd.
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (T.bAntarans || T.bGameOver)
                            break;
                        int NrTC = RandNext(T.TownCenter.Count);
                        TC TCaht = (TC)T.TownCenter[NrTC];
                        if (TCaht.Live <= 0)
                            break;

                        // The planet is reached through the town center's g, s and p indices into
                        // Universe.Galaxy, Galaxy.Star and Star.Planet.
                        GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[TCaht.g];
                        StarStruct Star = (StarStruct)Galaxy.Star[TCaht.s];
                        PlanetStruct Planet = (PlanetStruct)Star.Planet[TCaht.p];

                        // Only Mineral 2 or 3 is raised by one. A 3 becomes 4 and is reported as
                        // Ultra Rich; a 2 becomes 3 and is reported as Rich.
                        if (Planet.Mineral < 2 || Planet.Mineral >= 4)
                            break;
                        Planet.Mineral++;
                        // The changed planet is assigned back into Star.Planet at the town
                        // center's p index.
                        Star.Planet[TCaht.p] = Planet;
                        string s = "Rich";
                        if (Planet.Mineral == 4)
                            s = "Ultra Rich";

                        if (Winner == SpNr - 1)
                        {
                            AddMsg("GNN Newscast:  Workers in your Empire discovered a previously unknown deposits of minerals on " + Planet.Name + " that improved the mineral classification of that planet to " + s + ".");
                            AddNews("" + 99 + ";" + (Universe.Players - 2) + ";Mineral Improvement on " + Planet.Name);
                            MineralImprovment = 30;
                        }
                        else
                            AddMsg("GNN Newscast:  Workers in the " + T.TribeName + " Empire discovered a previously unknown deposits of minerals on " + Planet.Name + " that improved the mineral classification of that planet to " + s + ".");
                    }
                    break;
                case 11: // climate change in Tribe 
                    {
                        // The climate shift has no round gate and does not set bNewsAdd. It needs
                        // a live town center of a non-Antaran, unfinished tribe.
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (T.bAntarans || T.bGameOver)
                            break;
                        int NrTC = RandNext(T.TownCenter.Count);
                        TC TCaht = (TC)T.TownCenter[NrTC];
                        if (TCaht.Live <= 0)
                            break;

                        GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[TCaht.g];
                        StarStruct Star = (StarStruct)Galaxy.Star[TCaht.s];
                        PlanetStruct Planet = (PlanetStruct)Star.Planet[TCaht.p];

                        // Only Climate values 2 to 7 change. The planet is reset to Climate 1,
                        // with limits derived from its size.
                        if (Planet.Climate >= 8 || Planet.Climate <= 1)
                            break;
                        Planet.Climate = 1;
                        // MaxPop and MaxPopStart both become (Size + 1) * 4, for example 12 for
                        // Size 2 or 20 for Size 4.
                        Planet.MaxPop = Planet.MaxPopStart = (Planet.Size + 1) * 4;
                        // Typ follows the size: 0 and 1 give 21, 2 and 3 give 4, and 4 gives 23.
                        // Any other size keeps its Typ.
                        switch (Planet.Size)
                        {
                            case 0:
                            case 1: Planet.Typ = 21; break;
                            case 2:
                            case 3: Planet.Typ = 4; break;
                            case 4: Planet.Typ = 23; break;
                        }
                        Star.Planet[TCaht.p] = Planet;

                        if (Winner == SpNr - 1)
                        {
                            AddMsg("GNN Newscast:  Farmers in your Empire rejoiced when a sudden shift of the " + Planet.Name + " colony's planetary axis resulted in an improvment of its environment to terran norms.");
                            AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            GNNBot = 10;
                        }
                        else
                            AddMsg("GNN Newscast:  Farmers in the " + T.TribeName + " Empire rejoiced when a sudden shift of the " + Planet.Name + " colony's planetary axis resulted in an improvment of its environment to terran norms.");
                    }
                    break;
                case 12: // time space anamoly
                    // The time space anomaly only runs after round 800.
                    if (Round <= 800)
                        break;
                    bNewsAdd = true;
                    {
                        GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[0];
                        // The star index is RandNext(Count - 2) + 2 in galaxy 0. For a
                        // non-negative draw, indices 0 and 1 are skipped.
                        int SNr = RandNext(Galaxy.Star.Count - 2) + 2;
                        StarStruct Star = (StarStruct)Galaxy.Star[SNr];
                        int Time = RandNext(100) + 50;
                        // Colony becomes true if any planet of the star has Pop > 0. It only
                        // decides whether the event is announced.
                        bool Colony = false;
                        for (int i = 0; i < Star.Planet.Count; i++)
                        {
                            PlanetStruct P = (PlanetStruct)Star.Planet[i];
                            if (P.Pop > 0)
                                Colony = true;
                        }
                        if (Colony)
                        {
                            AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            GNNBot = 10;
                            AddMsg("GNN Newscast:  A time space anomaly has occurred in the " + Star.Name + " star system. All colonies in that system are unabled to build, and ships are unable to make contact for either trade or combat purposes.");
                        }
                        // The anomaly lasts RandNext(100) + 50 and is set whether or not anyone
                        // lives there. The star is then written back into Galaxy.Star.
                        Star.TimeSpaceAnomaly = Time;
                        Galaxy.Star[SNr] = Star;
                    }
                    break;
                case 13: // military spy
                    {
                        // The military sabotage only runs after round 200. A tribe with any
                        // defensive spies is immune.
                        if (Round <= 200)
                            break;
                        bNewsAdd = true;
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (!T.bAntarans && !T.bGameOver && T.DefensiveSpies == 0)
                        {
                            // One unit is drawn at random, and its type is looked up before its
                            // state is checked. It is destroyed only if it is live, has Typ above
                            // 4 and its type has engines.
                            int rNr = RandNext(T.P.Count);
                            Peon P = (Peon)T.P[rNr];
                            PeonTyp PT = (PeonTyp)this.PT[P.Typ];
                            if (P.Live > 0 && P.Typ > 4 && PT.Engines > 0)
                            {
                                // Live = -10 marks the unit destroyed. The message is shown for
                                // any tribe, while the sound, headline and ShipExploded = 30 only
                                // go to the tribe at SpNr - 1.
                                P.Live = -10;
                                T.P[rNr] = P;
                                TR[Winner] = T;
                                AddMsg("GNN Newscast: A military " + T.TribeName + " ship has mysteriously exploded. An investigation into the cause is underway.");
                                if (Winner == SpNr - 1)
                                {
                                    PlayLobbySound(CommunicatorBeepssound);
                                    AddNews("" + 98 + ";" + (Universe.Players - 2) + ";ship exploded");
                                    ShipExploded = 30;
                                }
                            }
                        }
                    }
                    break;
                case 15:  // Birth Boom
                    // The birth boom has no round gate. bNewsAdd is set before any check.
                    bNewsAdd = true;
                    {
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (T.bAntarans || T.bGameOver)
                            break;
                        int Nr = RandNext(T.TownCenter.Count);
                        TC tc = (TC)T.TownCenter[Nr];
                        GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct Star = (StarStruct)Galaxy.Star[tc.s];
                        PlanetStruct Planet = (PlanetStruct)Star.Planet[tc.p];
                        // The town center must be alive and its planet below MaxPop; otherwise
                        // nothing changes.
                        if (tc.Live <= 0 || Planet.Pop >= Planet.MaxPop)
                            break;

                        // BirthBoom = 25 is stored on the town center. Only the tribe at SpNr - 1
                        // gets the headline, PopBoomCtr and a message.
                        tc.BirthBoom = 25;
                        T.TownCenter[Nr] = tc;

                        if (Winner == SpNr - 1)
                        {
                            AddNews("" + 110 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            PopBoomCtr = 10;
                            AddMsg("GNN Newscast:  Birth Boom started on " + Planet.Name + ".");
                        }
                    }
                    break;
                case 16: // earthquake 
                    // The earthquake only runs after round 1000.
                    if (Round <= 1000) break;
                    bNewsAdd = true;
                    {
                        int Winner = RandNext(Universe.Players - 1);
                        Tribe T = (Tribe)TR[Winner];
                        if (T.bAntarans || T.bGameOver)
                            break;
                        int Nr = RandNext(T.TownCenter.Count);
                        TC tc = (TC)T.TownCenter[Nr];
                        GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct Star = (StarStruct)Galaxy.Star[tc.s];
                        PlanetStruct Planet = (PlanetStruct)Star.Planet[tc.p];
                        // A dead town center, or one whose Building[21] flag is set, is spared.
                        if (tc.Live <= 0 || (bool)tc.Building[21])
                            break;
                        // The toll grows with the round: at round 3500 it is 1 + RandNext(3).
                        // AnzahlGestorbeneTote counts only deaths that actually happen, since each
                        // needs Pop > 0.
                        int AnzahlTote = 1 + RandNext(this.Round / 1000);
                        int AnzahlGestorbeneTote = 0;
                        for (int i = 0; i < AnzahlTote; i++)
                        if (Planet.Pop > 0)
                        {
                            AnzahlGestorbeneTote++;
                            Planet.Pop--;
                            // Each death removes a researcher first, then a worker, then a farmer,
                            // besides lowering Pop.
                            if (tc.Researcher > 0)
                                tc.Researcher--;
                            else
                            if (tc.Worker > 0)
                                tc.Worker--;
                            else
                            if (tc.Farmer > 0)
                                tc.Farmer--;
                        }
                        // An emptied planet kills the town center, clears the Middle layer of its
                        // board tile and plays the stasis sound there.
                        if (Planet.Pop <= 0)
                        {
                            tc.Live = 0;
                            gameBoard[tc.X, tc.Y].Middle = TileIndex.None;
                            PlayFightSound(tc.X, tc.Y, Stasissound);
                        }
                        // The town center and the planet are both written back. Only the tribe at
                        // SpNr - 1 gets bUpatePlanetView, the message and the headline.
                        T.TownCenter[Nr] = tc;
                        Star.Planet[tc.p] = Planet;
                        if (Winner == SpNr - 1)
                        {
                            bUpatePlanetView = true;
                            AddMsg("GNN Newscast:  An earthquake hit the colony of " + Planet.Name + " causing " + AnzahlGestorbeneTote + " fatalities.");
                            AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            GNNBot = 10;
                        }
                    }
                    break;
                case 17: // Special
                case 23:
                    // The special events form a priority ladder in which the first branch whose
                    // condition holds runs. Thresholds drop by 2000 rounds per Difficulty step, or
                    // by 1000 for the last branch. Example at Difficulty 3: cellar nebula after
                    // 19000, doomsday machine after 14000, meteroid after 6000, cloud after 4000,
                    // Tholium fleet after 8000 and ancient thing after 2000.
                    try
                    {
                        bNewsAdd = true;
                        // iCellarNebula == 0 and the flags bDoomsdayMachine, bMeteroid and bRays
                        // gate their branches. While such a value is set, that branch is passed
                        // over for the next one.
                        if (Round > 25000 - (Universe.Difficulty * 2000) && iCellarNebula == 0)
                        {
                            CreateCellarNebula(); PlayLobbySound(Goasound);
                        }
                        else
                            if (Round > 20000 - (Universe.Difficulty * 2000) && !bDoomsdayMachine)
                        {
                            CreateDoomsdayMachine(); PlayLobbySound(IntroTreeksound);
                        }
                        else
                                if (Round > 12000 - (Universe.Difficulty * 2000) && !bMeteroid)
                        {
                            CreateMeteroid(); PlayLobbySound(TrekInterludsound);
                        }
                        else
                                    if (Round > 10000 - (Universe.Difficulty * 2000) && !bRays)
                        {
                            CreateCloud(); PlayLobbySound(TrekInterludsound);
                        }
                        else
                                        if (Round > 14000 - (Universe.Difficulty * 2000) && TholiumCtr < Round / 1000)
                        {
                            CreateTholiumFleet(); PlayLobbySound(TrekInterludsound);
                        }
                        else
                                            if (Round > 5000 - (Universe.Difficulty * 1000))
                        {
                            // The last branch places an ancient thing near a random star of galaxy
                            // 0, drawn the same way as the time space anomaly.
                            GalaxyStruct Galaxy = (GalaxyStruct)Universe.Galaxy[0];
                            int SNr = RandNext(Galaxy.Star.Count - 2) + 2;
                            StarStruct Star = (StarStruct)Galaxy.Star[SNr];
                            int Time = RandNext(100) + 50;
                            // Alle noch im Spiel befindlichen Ancient-Schiffe
                            bool Ancient = false;
                            // Here T is the thing list, not a tribe. Any thing with Typ below 6,
                            // Amount above 0 and located at that star blocks a new one.
                            for (int i = 0; i < T.Count; i++)
                            {
                                Thing t1 = (Thing)T[i];
                                if (t1.Typ < 6 && t1.g == 0 && t1.s == SNr && t1.Amount > 0)
                                    Ancient = true;
                            }
                            if (!Ancient)
                            {
                                Thing a = new Thing();
                                // The thing type is RandNext(Universe.Difficulty), so the range of
                                // types grows with difficulty.
                                int aTyp = RandNext(Universe.Difficulty);
                                ThingTyp at = (ThingTyp)this.TT[aTyp];
                                a.g = 0;
                                a.s = SNr;
                                a.p = 0;
                                a.Typ = aTyp;
                                // Placement starts at MAXX / 2 on both axes and moves in one of
                                // eight dirx/diry directions by 64 * Universe.Size. If that spot
                                // is outside the board, it falls back to 127,127.
                                int c = MAXX / 2;
                                int r = RandNext(8);
                                a.X = c + dirx[r] * 64 * Universe.Size;
                                a.Y = c + diry[r] * 64 * Universe.Size;
                                if (!Inside(a.X, a.Y))
                                {
                                    a.X = 127;
                                    a.Y = 127;
                                }
                                // The new thing starts with its type's AmountMax before AddThing
                                // stores it.
                                a.Amount = at.AmountMax;
                                AddThing(a);
                                AddMsg("GNN Newscast: A giant " + at.Name + " has been detected entering our galaxy !");
                            }
                        }
                    }
                    catch (System.InvalidCastException)
                    {
                        // Only InvalidCastException is caught, and it is reported as a message.
                        // Any other exception leaves News.
                        AddMsg("Exception in Special Event ");
                    }
                    break;
                case 18: // HyperSpaceBeast
                    // Up to round 5000 this case lists leaders by Fame; after that it releases the
                    // hyperspace beast.
                    if (Round <= 5000)
                    {
                        bNewsAdd = true;
                        ArrayList Fame = new();
                        ArrayList Name = new();
                        for (int i = 0; i < Universe.Players; i++)
                        {
                            Tribe T = (Tribe)TR[i];
                            // Uses the same tribe filter as the census, but LeaderName is listed
                            // instead of TribeName.
                            if (T.bPirates && !bBosconian || T.bAntarans && !bApocalypse || T.bGameOver)
                                continue;
                            Fame.Add(T.Fame);
                            Name.Add(T.LeaderName);
                        }

                        ArrayList List = new();
                        ArrayList Rank = new();
                        // Uses the same descending selection sort, with ties in list order.
                        while (Fame.Count > 0)
                        {
                            int High = 0;
                            int Nr = 0;
                            for (int n = 0; n < Fame.Count; n++)
                            {
                                int Pop = (int)Fame[n];
                                if (Pop > High)
                                {
                                    High = Pop;
                                    Nr = n;
                                }
                            }
                            List.Add(High);
                            Rank.Add(Name[Nr]);
                            Fame.RemoveAt(Nr);
                            Name.RemoveAt(Nr);
                        }
                        if (List.Count > 0)
                        {
                            string Msg = string.Empty;
                            for (int n = 0; n < List.Count; n++)
                                Msg += "" + (n + 1) + ". " + (string)Rank[n] + "  ";

                            AddMsg("GNN Newscast: The famoust empire leaders are:" + Msg);

                            AddNews("" + 108 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                            StatsCtr = 10;
                        }
                    }
                    else
                    {
                        bNewsAdd = true;
                        // The beast counter becomes 100 + RandNext(150). A later draw of this case
                        // overwrites it with a new value.
                        HyperSpaceBeastAttackCtr = 100 + RandNext(150);
                        AddMsg("It is feared that it will randomly destroy ships in hyperspace for an indefinite period of time.");
                        AddMsg("GNN Newscast: A beast that partially exists in hyperspace has appeared. ");
                        AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                        GNNBot = 10;
                    }
                    break;
                case 19: // Radiation
                    // The space storms only run after round 500.
                    if (Round <= 500) break;
                    bNewsAdd = true;
                    // SubSpaceTime and SpaceStorms get the same value. The message shows it
                    // divided by 10 as years, so 173 is announced as 17 years.
                    SubSpaceTime = SpaceStorms = 50 + RandNext(250);
                    AddMsg("GNN Newscast: Vacuum energy space storms are predicted for the next " + (SpaceStorms / 10) + " years.");
                    AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                    GNNBot = 10;
                    break;
                case 20: // Intervention of Deities
                    if (Round <= 4000)
                        break;
                    bNewsAdd = true;
                    // After round 4000, PartyTime carries out the deity event.
                    PartyTime();
                    break;
                case 21: // supernova
                    // The supernova only runs after round 3500.
                    if (Round <= 3500) break;
                    bNewsAdd = true;
                    {
                        // The position is T[0]'s position shifted by RandNext(MAXX) - MAXX / 2 and
                        // by RandNext(MAXY) - MAXY / 2.
                        Thing t1 = (Thing)T[0];
                        int X = t1.X + RandNext(MAXX) - MAXX / 2;
                        int Y = t1.Y + RandNext(MAXY) - MAXY / 2;
                        // Both corner points, X-6,Y-6 and X+6,Y+6, must be inside the board.
                        if (!Inside(X - 6, Y - 6) || !Inside(X + 6, Y + 6)) break;
                        bool Plain = true;
                        // The 12 by 12 block starting at X-6,Y-6 needs every Ground value at or
                        // below 7. Any higher value cancels the nova.
                        for (int xx = 0; xx < 12; xx++)
                            for (int yy = 0; yy < 12; yy++)
                                if ((int)gameBoard[X - 6 + xx, Y - 6 + yy].Ground > 7)
                                    Plain = false;
                        if (!Plain) break;

                        // GenerateSun and AddNova create the new star at X,Y, followed by the
                        // headline and NewSystemCtr.
                        GenerateSun(0, X, Y, 0); AddNova(X, Y);
                        // TribeNr and TcNr start as the coordinates and are passed by ref. When
                        // Look4NearestTCNr returns true, they are used as tribe and town-center
                        // indices to name the nearby colony.
                        int TribeNr = X; int TcNr = Y;

                        AddNews("" + 111 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
                        NewSystemCtr = 10;
                        if (Look4NearestTCNr(ref TribeNr, ref TcNr))
                        {
                            Tribe T = (Tribe)TR[TribeNr];
                            TC tc = (TC)T.TownCenter[TcNr];
                            AddMsg("GNN Newscast: A new star system has been created by a Supernova near " + tc.Name);
                        }
                        else
                            AddMsg("GNN Newscast: A new star system has been created by a Supernova");
                    }
                    break;
                case 22: // split of Tribe into two   
                    // The tribe split only runs after round 6000. The subspace update below still
                    // follows in the same call.
                    if (Round > 6000)
                    {
                        bNewsAdd = true;
                        int Winner = RandNext(Universe.Players - 2);
                        Tribe T = (Tribe)TR[Winner];
                        // The tribe must be unfinished, not yet divided, have Government % 4 below
                        // 2 and more than 100 * Universe.Size live town centers according to
                        // GetTCAlive. For example, Size 2 needs over 200.
                        if (!T.bGameOver && !T.bDivided && T.Government % 4 < 2 && GetTCAlive(Winner) > 10 * Universe.Size * 10)
                        {
                            int Loser = -1;
                            // The new tribe takes the slot of a finished tribe at index SpAnz or
                            // above. The loop keeps the last match, which is the highest such
                            // index, and without one nothing splits.
                            for (int i = SpAnz; i < Universe.Players; i++)
                            {
                                Tribe T1 = (Tribe)TR[i];
                                if (T1.bGameOver)
                                    Loser = i;
                            }
                            if (Loser >= 0)
                            {
                                Tribe T2 = (Tribe)TR[Winner];
                                Tribe Old = (Tribe)TR[Loser];
                                int Divider = Winner; int Devided = Loser;
                                int BannerColor = T2.BannerColor;

                                // Old is assigned T2 and then renamed with a "New " prefix. It
                                // gets a leader from LeaderName at Race * 5 + RandNext(5) with "
                                // II", T2's banner color and empty town-center and unit lists.
                                Old = T2;
                                Old.TribeName = "New " + T2.TribeName;
                                Old.LeaderName = this.LeaderName[(T2.Race * 5) + RandNext(5)] + " II";
                                Old.BannerColor = BannerColor;
                                Old.TownCenter = new();
                                Old.P = new();
                                TR[Devided] = Old;
                                // Live town centers in the second half move, from Count / 2 onward
                                // (indices 3 to 6 of 7). CreateTC makes a slot in the new tribe,
                                // the slot is overwritten with the original data, and the original
                                // is marked Live = 0.
                                for (int i = T2.TownCenter.Count / 2; i < T2.TownCenter.Count; i++)
                                {
                                    TC ttc = (TC)T2.TownCenter[i];
                                    if (ttc.Live > 0)
                                    {
                                        int Nr = CreateTC(Devided, Old.TownCenter.Count, ttc.X, ttc.Y, ttc.Typ);
                                        TC tc = (TC)Old.TownCenter[Nr];
                                        tc = ttc;
                                        Old.TownCenter[Nr] = tc;
                                        TR[Devided] = Old;
                                        ttc.Live = 0;
                                        T2.TownCenter[i] = ttc;
                                        TR[Divider] = T2;
                                    }
                                }
                                // Live units in the second half of T2.P move the same way through
                                // CreatePeon, and the originals get Live = 0.
                                for (int i = T2.P.Count / 2; i < T2.P.Count; i++)
                                {
                                    Peon p = (Peon)T2.P[i];
                                    if (p.Live > 0)
                                    {
                                        int Nr = CreatePeon(Devided, Old.P.Count, p.X, p.Y, p.DX, p.DY, 0, p.Typ, p.g, p.s, p.p);
                                        Peon pp = (Peon)Old.P[Nr];
                                        pp = p;
                                        Old.P[Nr] = pp;
                                        TR[Devided] = Old;
                                        p.Live = 0;
                                        T2.P[i] = p;
                                        TR[Divider] = T2;
                                    }
                                }
                                TR[Loser] = Old;
                                TR[Winner] = T2;
                                AddMsg("GNN Newscast: The " + T2.TribeName + " Empire has split into two parts !");
                            }
                        }
                    }
                    // The subspace level change only runs after round 2000, whether or not a split
                    // was attempted above.
                    if (Round <= 2000) break;
                    // SubSpaceTime becomes 50 + RandNext(150), and the announced years are this
                    // value divided by 10.
                    SubSpaceTime = 50 + RandNext(150);
                    int OldSubSpaceLevel = SubSpaceLevel;
                    // The previous level is kept in OldSubSpaceLevel, so a return to normal or an
                    // improvement is only announced on a change.
                    SubSpaceLevel = RandNext(6) - 3;
                    switch (SubSpaceLevel)
                    {
                        case -3:
                            AddMsg("GNN Newscast: Very Heavy SubSpace Interferences are predicted for the next " + (SubSpaceTime / 10) + " years.");
                            break;
                        case -2:
                            AddMsg("GNN Newscast: Heavy SubSpace Interferences are predicted for the next " + (SubSpaceTime / 10) + " years.");
                            break;
                        case -1:
                            AddMsg("GNN Newscast: SubSpace Interferences are predicted for the next " + (SubSpaceTime / 10) + " years.");
                            break;
                        case 0:
                            // Level 0 is only reported when it differs from the previous level.
                            if (OldSubSpaceLevel != SubSpaceLevel)
                                AddMsg("GNN Newscast: The SubSpace Level has returned to normal.");
                            break;
                        case 1:
                        case 2:
                            // Levels 1 and 2 are only reported when higher than before. A level
                            // with no case gets no message.
                            if (OldSubSpaceLevel < SubSpaceLevel)
                                AddMsg("GNN Newscast:  The SubSpace Level has improved. ");
                            break;
                    }
                    break;
                case 24: // bosconian
                    // After round 3000, SuperNovaStart runs if bBosconian is already set, and
                    // BosconianStart runs otherwise.
                    if (Round <= 3000) break;
                    bNewsAdd = true;
                    if (bBosconian)
                        SuperNovaStart();
                    else
                        BosconianStart();
                    break;
            }
        }
    }
}
