/*
 * Runs an NPC tribe's turn: it shifts people one at a time between farming, work and research as
 * food demands, picks a research target when none is set, scraps a surplus freighter, every 20th
 * round may arrange or carry out a tech swap, turns a spare defensive spy offensive and hires
 * affordable leaders. Town centers, peons, diplomacy entries, leaders and tribes are read as
 * copies from their lists and stored back after each change. InitKI10 sends ships with engines to
 * explore or orbit and queues one build order per town center. KICheckIdle10 sends damaged idle
 * ships home and gives healthy ones colonizing, attack, formation or roaming orders.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Die KI eines NPC-Volkes
        /// </summary>
        /// <param name="NPCNr">Die Nummer des NPC-Volkes</param>
        private void DoKI7(int NPCNr)
        {
            // The sections below run in a fixed order on the same turn and share these counters; x
            // and xProcNr, for example, serve both as loop indexes and as the two tribe indexes of
            // a direct tech swap.
            int k;
            int l;
            int w;
            int t;
            int x;
            int xProcNr;
            int y;
            int z;
            int h;
            int r;

            int b;
            int o;
            int f;
            int v;
            int cat, lvl, give, receive;
            int Amount;
            bool done;
            bool found;
            Tribe tr;
            Tribe tribe;
            Tribe trPartner;
            Tribe trSelf;
            DiplomacyTyp dta;
            DiplomacyTyp dts;
            LeaderTyp lt;

            // Round 5 sets the AI up once, and from round 6 on idle units and town centers are
            // handled first; rounds before 5 skip both. tr is read only after these calls, so any
            // change they store in TR is seen here.
            if (Round == 5)
            {
                InitKI3(NPCNr);
            }
            else if (Round > 5)
            {
                KICheckIdle3(NPCNr);
                KICheckTC7(NPCNr);
            }

            tr = (Tribe)TR[NPCNr];

            // A tribe with negative food that is not Lithovore moves at most one person into
            // farming per turn: first a worker from the first town center whose planet Climate is
            // below 5, else a researcher from the first one whose Climate is below 3. Lithovore
            // tribes skip all food balancing.
            if ((tr.Food < 0) && !tr.Lithovore)
            {
                // done makes both loops act as one search: after the first reassignment the
                // remaining iterations of both loops only skip, so at most one person moves.
                done = false;
                for (k = 0; k < tr.TownCenter.Count; k = k + 1)
                {
                    if (!done)
                    {
                        TC tc = (TC)tr.TownCenter[k];
                        // tc.g, tc.s and tc.p index galaxy, star and planet in turn to reach the
                        // planet the town center stands on, whose Climate decides whether it may
                        // give up a worker.
                        GalaxyStruct galaxyTc = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct starTc = (StarStruct)galaxyTc.Star[tc.s];
                        PlanetStruct planetTc = (PlanetStruct)starTc.Planet[tc.p];
                        if (tc.Worker > 0)
                        {
                            if (planetTc.Climate < 5)
                            {
                                if (DETAIL > 2)
                                {
                                    Report("Work2Farm " + tc.Name);
                                }
                                tc.Worker = tc.Worker - 1;
                                tc.Farmer = tc.Farmer + 1;
                                done = true;
                            }
                        }

                        // Storing tc back keeps the change; if TC is a value type, editing the
                        // local copy alone would leave the list unchanged. Entries that were not
                        // changed are stored back with the same value.
                        tr.TownCenter[k] = (object)tc;
                    }
                }

                // Runs only while done is still false, so only when no worker could be moved.
                // Because the limit here is Climate below 3, a town center with Climate 3 or 4 can
                // give up a worker but not a researcher.
                for (l = 0; l < tr.TownCenter.Count; l = l + 1)
                {
                    if (!done)
                    {
                        TC tc = (TC)tr.TownCenter[l];
                        GalaxyStruct galaxyTc = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct starTc = (StarStruct)galaxyTc.Star[tc.s];
                        PlanetStruct planetTc = (PlanetStruct)starTc.Planet[tc.p];
                        if (tc.Researcher > 0)
                        {
                            if (planetTc.Climate < 3)
                            {
                                if (DETAIL > 2)
                                {
                                    Report("Research2Farm " + tc.Name);
                                }
                                tc.Researcher = tc.Researcher - 1;
                                tc.Farmer = tc.Farmer + 1;
                                done = true;
                            }
                        }

                        tr.TownCenter[l] = (object)tc;
                    }
                }
            }

            // Food above 10 moves one farmer out of the first town center that has any: to work if
            // the planet's Mineral is above 1, to research if the town center already has workers,
            // and otherwise to work. Example: Mineral 1 and Worker 0 gives Farm2Work, Mineral 1
            // and Worker 2 gives Farm2Research.
            if ((tr.Food > 10) && !tr.Lithovore)
            {
                done = false;
                for (w = 0; w < tr.TownCenter.Count; w = w + 1)
                {
                    if (!done)
                    {
                        TC tc = (TC)tr.TownCenter[w];
                        GalaxyStruct galaxyTc = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct starTc = (StarStruct)galaxyTc.Star[tc.s];
                        PlanetStruct planetTc = (PlanetStruct)starTc.Planet[tc.p];
                        if (tc.Farmer > 0)
                        {
                            if (planetTc.Mineral > 1)
                            {
                                if ((DETAIL > 2) && (DETAIL > 1))
                                {
                                    Report("Farm2Work " + tc.Name);
                                }
                                tc.Worker = tc.Worker + 1;
                                tc.Farmer = tc.Farmer - 1;
                                done = true;
                            }
                            else if (tc.Worker > 0)
                            {
                                if ((DETAIL > 2) && (DETAIL > 1))
                                {
                                    Report("Farm2Research " + tc.Name);
                                }
                                tc.Researcher = tc.Researcher + 1;
                                tc.Farmer = tc.Farmer - 1;
                                done = true;
                            }
                            else
                            {
                                if ((DETAIL > 2) && (DETAIL > 1))
                                {
                                    Report("Farm2Work " + tc.Name);
                                }
                                tc.Worker = tc.Worker + 1;
                                tc.Farmer = tc.Farmer - 1;
                                done = true;
                            }
                        }

                        tr.TownCenter[w] = (object)tc;
                    }
                }
            }

            // While SuperNovaCtr is positive, the first town center whose star index tc.s equals
            // SuperNova and that has a worker turns one worker into a researcher; the match uses
            // tc.s alone.
            if (SuperNovaCtr > 0)
            {
                done = false;
                for (xProcNr = 0; xProcNr < tr.TownCenter.Count; xProcNr = xProcNr + 1)
                {
                    if (!done)
                    {
                        TC tc = (TC)tr.TownCenter[xProcNr];
                        GalaxyStruct galaxyTc = (GalaxyStruct)Universe.Galaxy[tc.g];
                        StarStruct starTc = (StarStruct)galaxyTc.Star[tc.s];
                        PlanetStruct planetTc = (PlanetStruct)starTc.Planet[tc.p];
                        if (SuperNova == tc.s)
                        {
                            if (tc.Worker > 0)
                            {
                                if (DETAIL > 2)
                                {
                                    Report("Work2Res(NOVA) " + tc.Name);
                                }
                                tc.Worker = tc.Worker - 1;
                                tc.Researcher = tc.Researcher + 1;
                                done = true;
                            }
                        }

                        tr.TownCenter[xProcNr] = (object)tc;
                    }
                }
            }

            // fertig stays true only when all eight Upgrades entries 0 to 7 are at 11 or more; a
            // single category below 11 clears it.
            bool fertig = true;
            for (x = 0; x < 8; x++)
            {
                if (tr.Upgrades[x] < 11)
                {
                    fertig = false;
                }
            }

            // As long as every category is at 11 or above, each turn moves all researchers of
            // every town center into work.
            if (fertig)
            {
                for (y = 0; y < tr.TownCenter.Count; y++)
                {
                    TC tc = (TC)tr.TownCenter[y];
                    tc.Worker = tc.Worker + tc.Researcher;
                    tc.Researcher = 0;
                    tr.TownCenter[y] = (object)tc;
                }
            }

            // A new research target is chosen only while research is not finished and
            // ResearchCategory is negative; a tech swap below changes ResearchCategory only
            // temporarily and puts the saved value back.
            if (!fertig && tr.ResearchCategory < 0)
            {
                if (DETAIL > 2)
                {
                    Report("KI3A");
                }
                // Category 1 is forced while its level is 0, then category 3 while its level is 0,
                // then category 4 while below level 2; only after that does the random draw stand.
                // Example: Upgrades[1]=2, Upgrades[3]=1, Upgrades[4]=0 gives z = 4.
                z = RandNext(8);
                if (tr.Upgrades[1] == 0)
                {
                    z = 1;
                }
                else if (tr.Upgrades[3] == 0)
                {
                    z = 3;
                }
                else if (tr.Upgrades[4] < 2)
                {
                    z = 4;
                }
                else if (z != tr.BannerColor)
                {
                    RandNext(8);
                }
                // A category already at level 11 or more is not researched: the turn only reports
                // techmax, ResearchCategory stays negative and a new draw happens next turn.
                if (tr.Upgrades[z] < 11)
                {
                    // A tribe that is neither Cybernetic nor Lithovore, has Farming of 0 or less
                    // and lacks bSoilEnrichment always takes category 6, sub-option 2, whatever z
                    // was.
                    if ((!tr.Cybernetic && !tr.Lithovore) && !(tr.Farming > 0) && !tr.bSoilEnrichment)
                    {
                        tr.ResearchCategory = 6;
                        tr.SubResearchCategory = 2;
                    }
                    else
                    {
                        // When Government is 0 or the tribe is LowG, category 0 comes first: at
                        // level 1 it is fixed to sub-option 0, and at level 0 z is replaced by 0
                        // below, so the random sub-option applies to it.
                        if (((tr.Government == 0) || tr.LowG) && (tr.Upgrades[0] == 1))
                        {
                            tr.ResearchCategory = 0;
                            tr.SubResearchCategory = 0;
                        }
                        else
                        {
                            if (((tr.Government == 0) || tr.LowG) && (tr.Upgrades[0] == 0))
                            {
                                z = 0;
                            }
                            tr.ResearchCategory = z;
                            // b is passed to RandNext as the number of sub-options to draw from;
                            // Uncreative tribes pass 1 and also skip the fixed overrides below.
                            b = 3;
                            if (tr.Uncreative)
                            {
                                b = 1;
                            }
                            if (DETAIL > 2)
                            {
                                Report("KI3B");
                            }
                            o = RandNext(b);
                            // The overrides replace the draw at fixed steps. A LowG tribe at level
                            // 4 of category 3 takes sub-option 1. In category 1, even-numbered
                            // NPCs take sub-option 0 at level 1 and odd-numbered ones take
                            // sub-option 1 at level 3. Example: NPCNr 3 with Upgrades[1]=3
                            // researching category 1 gets o = 1.
                            if (!tr.Uncreative)
                            {
                                if (tr.LowG && z == 3 && tr.Upgrades[3] == 4)
                                {
                                    o = 1;
                                    Report(tr.TribeName + "! LowG Extra Research !");
                                }
                                if ((((NPCNr % 2) == 0)) && (z == 1) && (tr.Upgrades[1] == 1))
                                {
                                    o = 0;
                                    Report(tr.TribeName + "! Fuel Extra Research  1 !");
                                }
                                if ((((NPCNr % 2) == 1)) && (z == 1) && (tr.Upgrades[1] == 3))
                                {
                                    o = 1;
                                    Report(tr.TribeName + "! Fuel Extra Research  2 !");
                                }
                            }

                            tr.SubResearchCategory = o;
                            // Research is indexed by category, current level and sub-option; an
                            // empty entry for the chosen sub-option makes the choice fall back to
                            // sub-option 0.
                            if (Research[z, tr.Upgrades[z], o].Length == 0)
                            {
                                o = 0;
                                tr.SubResearchCategory = o;
                            }
                        }
                    }
                    if (DETAIL > 0)
                    {
                        // The report reads the stored category, that category's current level and
                        // the stored sub-option, so it names the technology now being worked on.
                        Report(tr.TribeName + " R" + tr.Research + " "
                            + Research[tr.ResearchCategory, tr.Upgrades[tr.ResearchCategory], tr.SubResearchCategory]);
                    }
                    // tr is stored only in this branch, because the techmax branch changes
                    // nothing.
                    TR[NPCNr] = (object)tr;
                }
                else if (DETAIL > 0)
                {
                    Report("KI+" + NPCNr + "techmax" + z);
                }
            }

            // With more than 10 unused freighters, the first live freighter in tr.P gets Live set
            // to 0; at most one is scrapped per turn, and FreighterTotal is not changed here.
            if ((tr.FreighterTotal - tr.FreighterUsed) > 10)
            {
                done = false;
                for (f = 0; f < tr.P.Count; f = f + 1)
                {
                    if (!done)
                    {
                        Peon p = (Peon)tr.P[f];
                        if ((p.Typ == (int)PeonTypeTyp.ptFreighter) && (p.Live > 0))
                        {
                            p.Live = 0;
                            tr.P[f] = (object)p;
                            done = true;
                            TR[NPCNr] = (object)tr;
                            if (DETAIL > 0)
                            {
                                Report("KI " + tr.TribeName + " Freighter scrapped.");
                            }
                        }
                    }
                }
            }

            KIGeneral6(NPCNr);

            // Every 20th round (Round % 20 == 0, for example rounds 20, 40, 60) the government
            // step runs. If no tech swap is pending (TechExCat negative), one random tribe is also
            // approached for a swap.
            if ((Round % 20) == 0)
            {
                KIGoverment6(NPCNr);

                if (tr.TechExCat < 0)
                {
                    // Amount holds a tribe index here. A draw equal to NPCNr, or a tribe that is
                    // out of the game, Antaran or Pirate, ends the attempt for this round without
                    // a retry.
                    Amount = RandNext(Universe.Players);
                    if (Amount != NPCNr)
                    {
                        tribe = (Tribe)TR[Amount];
                        if (!tribe.bGameOver && !tribe.bAntarans && !tribe.bPirates)
                        {
                            dta = (DiplomacyTyp)tr.Diplomacy[Amount];
                            dts = (DiplomacyTyp)tribe.Diplomacy[NPCNr];
                            // Both sides must have contact with each other, and neither may have
                            // Stance 5 toward the other.
                            if (dta.Contact && dts.Contact && (dta.Stance != 5) && (dts.Stance != 5))
                            {
                                if (DETAIL > 0)
                                {
                                    Report("Ex Tech Request:" + tr.TribeName + "-" + tribe.TribeName);
                                }
                                // One category is drawn, then levels 0 to 10 are scanned for the
                                // first level where each tribe owns a sub-option the other lacks.
                                // Sub-option 1 pairs with 0 or with 2, and the 2/1 pair wins at
                                // the same level because it is tested second. Example: at level 2
                                // tr has sub 0 but not 1, the other has 1 but not 0, so give = 0,
                                // receive = 1, lvl = 2.
                                cat = RandNext(8);
                                found = false;
                                give = -1;
                                receive = -1;
                                lvl = 0;
                                for (v = 0; v < 11; v = v + 1)
                                {
                                    if (!found)
                                    {
                                        if ((tr.Researched[cat, v, 0] && !tribe.Researched[cat, v, 0]) && !tr.Researched[cat, v, 1] && tribe.Researched[cat, v, 1])
                                        {
                                            found = true;
                                            give = 0;
                                            receive = 1;
                                        }
                                        else if ((tr.Researched[cat, v, 1] && !tribe.Researched[cat, v, 1]) && !tr.Researched[cat, v, 0] && tribe.Researched[cat, v, 0])
                                        {
                                            found = true;
                                            give = 1;
                                            receive = 0;
                                        }
                                        if ((tr.Researched[cat, v, 2] && !tribe.Researched[cat, v, 2]) && !tr.Researched[cat, v, 1] && tribe.Researched[cat, v, 1])
                                        {
                                            found = true;
                                            give = 2;
                                            receive = 1;
                                        }
                                        else if ((tr.Researched[cat, v, 1] && !tribe.Researched[cat, v, 1]) && !tr.Researched[cat, v, 2] && tribe.Researched[cat, v, 2])
                                        {
                                            found = true;
                                            give = 1;
                                            receive = 2;
                                        }
                                        // found stays true once set, so lvl keeps the first level
                                        // that fits and every later level is skipped.
                                        if (found)
                                        {
                                            lvl = v;
                                        }
                                    }
                                }
                                if (found)
                                {
                                    // The message, news entry and beep are produced only when the
                                    // approached tribe's index equals SpNr - 1; the news line
                                    // starts with tr.Race + 1 and NPCNr separated by semicolons.
                                    if (SpNr - 1 == Amount)
                                    {
                                        AddMsg(tr.LeaderName + " of the " + tr.TribeName + " wants to exchange the tech of "
                                            + ResearchTyp[cat] + " " + Research[cat, lvl, give] +
                                            " with " + Research[cat, lvl, receive]);
                                        AddNews((tr.Race + 1)
                                            + ";" + NPCNr + ";Tech Exchange with "
                                            + tr.LeaderName + " of the " + tr.TribeName);
                                        PlayLobbySound(CommunicatorBeepssound);
                                    }

                                    if (DETAIL > 0)
                                    {
                                        Report("RecEx" + tr.TribeName + "-" + tribe.TribeName
                                            + ":" + Research[cat, lvl, give]
                                            + " - " + Research[cat, lvl, receive]);
                                    }
                                    // A partner with an index below SpAnz gets the offer stored on
                                    // tr as a pending swap (partner, category, level, given and
                                    // received sub-option). This keeps TechExCat non-negative and
                                    // so blocks new requests. Any other partner swaps at once
                                    // below.
                                    if (Amount < SpAnz)
                                    {
                                        tr.TechExPartner = Amount;
                                        tr.TechExCat = cat;
                                        tr.TechExLvl = lvl;
                                        tr.TechExSubCat1 = give;
                                        tr.TechExSubCat2 = receive;
                                        TR[NPCNr] = (object)tr;
                                    }
                                    else
                                    {
                                        // x is the partner and xProcNr this tribe; both tribes are
                                        // read fresh from TR instead of reusing tr.
                                        x = Amount;
                                        xProcNr = NPCNr;
                                        trPartner = (Tribe)TR[x];
                                        trSelf = (Tribe)TR[xProcNr];
                                        dta = (DiplomacyTyp)trPartner.Diplomacy[xProcNr];
                                        dts = (DiplomacyTyp)trSelf.Diplomacy[x];
                                        // Each side's Sympathy toward the other rises by 5, or by
                                        // 10 when the partner is Charismatic; only the partner's
                                        // trait counts. Example: Sympathy 20 becomes 30 with a
                                        // Charismatic partner.
                                        t = 1;
                                        if (trPartner.Charismatic)
                                        {
                                            t = 2;
                                        }

                                        dta.Sympathy = dta.Sympathy + (5 * t);
                                        dts.Sympathy = dts.Sympathy + (5 * t);
                                        trPartner.Diplomacy[xProcNr] = (object)dta;
                                        trSelf.Diplomacy[x] = (object)dts;
                                        // The f values name the tech the partner receives, which
                                        // is this tribe's give sub-option. The t1 values name the
                                        // tech this tribe receives. Both share cat and lvl.
                                        int fCat = cat;
                                        int fLvl = lvl;
                                        int fSub = give;
                                        int t1Cat = cat;
                                        int t1Lvl = lvl;
                                        int t1Sub = receive;
                                        if ((SpNr - 1 == x) || (SpNr - 1 == xProcNr))
                                        {
                                            AddMsg("You trade " + Research[fCat, fLvl, fSub]
                                                + "  for " + Research[t1Cat, t1Lvl, t1Sub]);
                                        }
                                        // To grant the tech, the partner's research state is
                                        // saved. It is then pointed at the traded category, level
                                        // and sub-option, Research is set to the ResearchCost of
                                        // that level and category, and Creative is switched off
                                        // before CheckResearch runs. Afterwards only the saved
                                        // fields are put back, so any other change CheckResearch
                                        // made stays.
                                        int TRResearch = trPartner.Research;
                                        int TRResearchCategory = trPartner.ResearchCategory;
                                        int TRSubResearchCategory = trPartner.SubResearchCategory;
                                        int TRRefoundtechibProvided = trPartner.Upgrades[fCat];
                                        bool TRCreative = trPartner.Creative;
                                        trPartner.ResearchCategory = fCat;
                                        trPartner.SubResearchCategory = fSub;
                                        trPartner.Upgrades[trPartner.ResearchCategory] = fLvl;
                                        trPartner.Research = ResearchCost[trPartner.Upgrades[trPartner.ResearchCategory], trPartner.ResearchCategory];
                                        trPartner.Creative = false;
                                        // The tribe must be stored before CheckResearch, which
                                        // takes only the index. It is reloaded afterwards because
                                        // the call may store its own copy in TR.
                                        TR[x] = (object)trPartner;
                                        CheckResearch(x, false);
                                        trPartner = (Tribe)TR[x];
                                        trPartner.Research = TRResearch;
                                        trPartner.ResearchCategory = TRResearchCategory;
                                        trPartner.SubResearchCategory = TRSubResearchCategory;
                                        trPartner.Upgrades[fCat] = TRRefoundtechibProvided;
                                        trPartner.Creative = TRCreative;
                                        // The same grant runs for this tribe with the receive
                                        // sub-option; the save variables are reused, so they are
                                        // refilled from trSelf first.
                                        TRResearch = trSelf.Research;
                                        TRResearchCategory = trSelf.ResearchCategory;
                                        TRSubResearchCategory = trSelf.SubResearchCategory;
                                        TRRefoundtechibProvided = trSelf.Upgrades[t1Cat];
                                        TRCreative = trSelf.Creative;
                                        trSelf.ResearchCategory = t1Cat;
                                        trSelf.SubResearchCategory = t1Sub;
                                        trSelf.Upgrades[t1Cat] = t1Lvl;
                                        trSelf.Research = ResearchCost[trSelf.Upgrades[trSelf.ResearchCategory], trSelf.ResearchCategory];
                                        trSelf.Creative = false;
                                        TR[xProcNr] = (object)trSelf;
                                        CheckResearch(xProcNr, false);
                                        trSelf = (Tribe)TR[xProcNr];
                                        trSelf.Research = TRResearch;
                                        trSelf.ResearchCategory = TRResearchCategory;
                                        trSelf.SubResearchCategory = TRSubResearchCategory;
                                        trSelf.Upgrades[t1Cat] = TRRefoundtechibProvided;
                                        trSelf.Creative = TRCreative;
                                        // Clearing TechExCat marks no swap as pending for this
                                        // tribe. Storing both tribes afterwards makes the restored
                                        // fields stick.
                                        trSelf.TechExCat = -1;
                                        TR[x] = (object)trPartner;
                                        TR[xProcNr] = (object)trSelf;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // A spare defensive spy turns offensive when there are more than 2 plus a quarter
            // (integer division) of GetTCAlive's count. Example: 9 alive town centers gives 2 + 2
            // = 4, so 5 or more spies are needed.
            if (tr.DefensiveSpies > (2 + (GetTCAlive(NPCNr) / 4)))
            {
                Amount = RandNext(Universe.Players);
                if (Amount != NPCNr)
                {
                    tribe = (Tribe)TR[Amount];
                    if (!tribe.bGameOver && !tribe.bAntarans && !tribe.bPirates)
                    {
                        dts = (DiplomacyTyp)tr.Diplomacy[Amount];
                        // A tribe gets a spy only when it is in contact and has no offensive spy
                        // from this tribe yet, so this step never puts a second one there; a
                        // failed draw just waits for a later turn.
                        if ((dts.Spys == 0) && dts.Contact)
                        {
                            if (DETAIL > 1)
                            {
                                Report("KI Offensive Spy of " + tr.TribeName + " activated against " + tribe.TribeName);
                            }
                            dts.Spys = dts.Spys + 1;
                            tr.DefensiveSpies = tr.DefensiveSpies - 1;
                            // Toward a tribe at Stance 5 the spy also gets a random
                            // EspionageSabotageHide value from RandNext(3); otherwise the existing
                            // value is kept.
                            if (dts.Stance == 5)
                            {
                                if (DETAIL > 1)
                                {
                                    Report("dt.EspionageSabotageHide");
                                }
                                dts.EspionageSabotageHide = RandNext(3);
                            }
                            if (DETAIL > 2)
                            {
                                Report("KI Offensive Spy of " + tr.TribeName
                                    + " activated " + dts.EspionageSabotageHide + " against " + tribe.TribeName);
                            }
                            tr.Diplomacy[Amount] = (object)dts;
                            TR[NPCNr] = (object)tr;
                        }
                    }
                }
            }

            // Each visible, not eliminated leader in L that belongs to this tribe is taken when
            // its price is under a tenth of BC. Repulsive doubles and Charismatic halves the price
            // with integer division. With both traits the base cost comes back, and Charismatic
            // alone rounds odd costs down, e.g. 41 becomes 20. Example: cost 40 and BC 500 gives
            // 40 < 50, so the leader is taken.
            for (h = 0; h < L.Count; h = h + 1)
            {
                lt = (LeaderTyp)L[h];
                if ((lt.bVisible && !lt.bEliminated) && lt.TrNr == NPCNr)
                {
                    Amount = lt.Costs;
                    if (tr.Repulsive)
                    {
                        Amount = Amount * 2;
                    }
                    if (tr.Charismatic)
                    {
                        Amount = Amount / 2;
                    }
                    if (Amount < (tr.BC / 10))
                    {
                        // Typ 0 leaders go to the first town center whose Leader is 0, all others
                        // to the first peon whose Leader is 0. Leader stores the index h, and
                        // bAssigned stops any further match. BC is paid only while bHired is
                        // false, so a leader already hired is placed without paying again.
                        if (lt.Typ == 0)
                        {
                            for (r = 0; r < tr.TownCenter.Count; r = r + 1)
                            {
                                if (!lt.bAssigned)
                                {
                                    TC tc = (TC)tr.TownCenter[r];
                                    if (tc.Leader == 0)
                                    {
                                        lt.bAssigned = true;
                                        if (!lt.bHired)
                                        {
                                            tr.BC = tr.BC - Amount;
                                            lt.bHired = true;
                                        }

                                        // TcPeNr records the index of the town center, or below of
                                        // the peon, that the leader was given to.
                                        lt.TcPeNr = r;
                                        tc.Leader = h;
                                        tr.TownCenter[r] = (object)tc;
                                        Report(tr.LeaderName + " assigns " + lt.Name + " to " + tc.Name);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (t = 0; t < tr.P.Count; t = t + 1)
                            {
                                if (!lt.bAssigned)
                                {
                                    Peon pe = (Peon)tr.P[t];
                                    if (pe.Leader == 0)
                                    {
                                        lt.bAssigned = true;
                                        if (!lt.bHired)
                                        {
                                            tr.BC = tr.BC - Amount;
                                            lt.bHired = true;
                                        }

                                        lt.TcPeNr = t;
                                        pe.Leader = h;
                                        tr.P[t] = (object)pe;
                                        Report(tr.LeaderName + " assigns " + lt.Name + " to " + pe.Name);
                                    }
                                }
                            }
                        }

                        // Leader and tribe are stored whenever the price check passes, even if no
                        // free town center or peon was found.
                        L[h] = (object)lt;
                        TR[NPCNr] = (object)tr;
                    }
                }
            }
        }

        /// <summary>
        /// Initialisiere die KI
        /// </summary>
        private void InitKI10(int NPCNr)
        {
            // Ships with engines whose Typ lies above ptSettler in PeonTypeTyp's order go to
            // Explore, and the other ships with engines go to Orbit; peons without engines get no
            // order.
            Tribe tr = (Tribe)TR[NPCNr];
            Report("InitKI" + tr.TribeName);
            for (int n = 0; n < tr.P.Count; n++)
            {
                Peon p = (Peon)tr.P[n];
                if (p.Engines > 0)
                {
                    if (p.Typ > (int)PeonTypeTyp.ptSettler)
                    {
                        Explore(NPCNr, n);
                    }
                    else
                    {
                        Orbit(NPCNr, n);
                    }
                }
            }

            // Each town center gets one build order string in OrderList of the form PeonCreate,
            // tribe;town center;ship, with all three numbers one-based. Example: NPCNr 2, second
            // town center and a GetBestShip result of 4 give PeonCreate3;2;5.
            for (int n = 0; n < tr.TownCenter.Count; n++)
            {
                TC tc = (TC)tr.TownCenter[n];
                string s = "PeonCreate" + (NPCNr + 1)
                    + ";" + (n + 1)
                    + ";" + (GetBestShip(NPCNr, 0) + 1);
                tc.OrderList.Add(s);
                tr.TownCenter[n] = (object)tc;
            }
        }

        private void KICheckIdle10(int NPCNr)
        {
            int n;
            int Members;
            int Count;
            bool War_AvB;
            int i, ii;
            Tribe tr;
            TC tc;
            int x;
            int w;
            int nX, nY;
            Peon pe;
            PeonTyp pet;
            bool attacking;
            int o, tx, ty;
            Tribe enemy;
            TC target;

            // Any exception in the pass is caught and only reported with the prefix KI10, so the
            // rest of the pass for this tribe is skipped and the method returns normally.
            try
            {
                tr = (Tribe)TR[NPCNr];

                // Members counts the standing, alive ships with engines of a type above
                // ptFreighter that this pass does not send to a town center for repair.
                Members = 0;
                for (n = 0; n < tr.P.Count; n++)
                {
                    pe = (Peon)tr.P[n];
                    if ((pe.Engines > 0) && (pe.Live > 0) && (pe.Typ > (int)PeonTypeTyp.ptFreighter))
                    {
                        if (StandStill(NPCNr, n))
                        {
                            pet = (PeonTyp)PT[pe.Typ];
                            // x is the full-strength mark for StructuredRemained: BaseArmor of the
                            // ship's class times ArmorMultiplier for its armor, tripled when the
                            // type's Extras[2] is set. Example: 10 times 4 is 40, or 120 with
                            // Extras[2].
                            x = BaseArmor[pet.Class] * ArmorMultiplier[pe.Armor];
                            if ((bool)pet.Extras[2])
                            {
                                x = x * 3;
                            }

                            // For Status 101 to 103 the Stance follows remaining structure in
                            // thirds, using integer division. Above (x/3)*2 gives Stance 3, above
                            // x/3 gives Stance 2, and otherwise Status drops to 0. Example: x =
                            // 100 gives marks 66 and 33, so 50 left means Stance 2.
                            if ((pe.Status == 101) || (pe.Status == 102) || (pe.Status == 103))
                            {
                                if (pe.StructuredRemained > ((x / 3) * 2))
                                {
                                    pe.Stance = 3;
                                    tr.P[n] = (object)pe;
                                }
                                else if (pe.StructuredRemained > (x / 3))
                                {
                                    pe.Stance = 2;
                                    tr.P[n] = (object)pe;
                                }
                                else
                                {
                                    pe.Status = 0;
                                    tr.P[n] = (object)pe;
                                }
                            }

                            // A damaged ship with Status 1 or 100 heads for the town center that
                            // Look4NearestTC returns through nX and nY, offset by +1 in X and -1
                            // in Y, with Stance 1. If none is found, or the ship is not damaged,
                            // it counts as a member.
                            if ((pe.Status == 1) || (pe.Status == 100))
                            {
                                nX = pe.X;
                                nY = pe.Y;
                                if (pe.StructuredRemained < x)
                                {
                                    if (Look4NearestTC(NPCNr, ref nX, ref nY, false))
                                    {
                                        pe.DX = nX + 1;
                                        pe.DY = nY - 1;
                                        pe.Stance = 1;
                                        tr.P[n] = (object)pe;
                                    }
                                    else
                                    {
                                        Members = Members + 1;
                                    }
                                }
                                else
                                {
                                    Members = Members + 1;
                                }
                            }
                            else
                            {
                                // Every other status counts as a member, including a ship just set
                                // to Status 0 above.
                                Members = Members + 1;
                            }
                        }
                    }
                }

                // The second pass runs only if the first pass found at least one member.
                if (Members > 0)
                {
                    // War_AvB stays true only when no other tribe still in the game is in contact
                    // with this one. Further down it decides whether ships of class 2 and up set
                    // Stance 2 and move out.
                    War_AvB = true;
                    for (i = 0; i < TR.Count; i = i + 1)
                    {
                        if ((i != NPCNr) && !((Tribe)TR[i]).bGameOver)
                        {
                            if (((DiplomacyTyp)tr.Diplomacy[i]).Contact)
                            {
                                War_AvB = false;
                            }
                        }
                    }

                    // Count numbers the ships given a target or formation slot in this pass and
                    // drives the layout below; attackers that find a target raise it too.
                    Count = 0;
                    for (n = 0; n < tr.P.Count; n++)
                    {
                        pe = (Peon)tr.P[n];
                        pet = (PeonTyp)PT[pe.Typ];
                        // The status test reads as (Status 1 and standing still) or Status 100,
                        // since && binds tighter than ||, so a ship with Status 100 is handled
                        // even while moving.
                        if ((pet.Engines > 0) && (pe.Engines > 0) && (pe.Live > 0)
                            && ((pe.Status == 1) && StandStill(NPCNr, n) || (pe.Status == 100)))
                        {
                            // Each case ends with continue, which moves on to the next peon of the
                            // for loop, so only types not listed reach the armor check after the
                            // switch.
                            switch (pe.Typ)
                            {
                                case (int)PeonTypeTyp.ptFreighter:
                                    continue;

                                case (int)PeonTypeTyp.ptColonizer:
                                    Colonize(NPCNr, n);
                                    continue;

                                case (int)PeonTypeTyp.ptSettler:
                                    ColonizeSystem(NPCNr, n);
                                    continue;

                                case (int)PeonTypeTyp.ptOutpost:
                                    Outpostize(NPCNr, n);
                                    continue;

                                case (int)PeonTypeTyp.ptAttacker:
                                    attacking = false;
                                    // Every other tribe is checked, and Look4ClosestEnemyTC
                                    // returns the tribe index in tx and the town center index in
                                    // ty. A town center qualifies only if it is alive, its Typ is
                                    // not 3, its tribe is not Antaran and none of Building entries
                                    // 26, 2, 4, 3, 23 and 9 is set. The loop does not stop at a
                                    // hit, so the last qualifying tribe in index order sets the
                                    // target, and Count rises once per hit.
                                    for (o = 0; o < TR.Count; o++)
                                    {
                                        if (o != NPCNr)
                                        {
                                            tx = pe.X;
                                            ty = pe.Y;
                                            if (Look4ClosestEnemyTC(NPCNr, o, ref tx, ref ty))
                                            {
                                                enemy = (Tribe)TR[tx];
                                                if (!enemy.bAntarans)
                                                {
                                                    target = (TC)enemy.TownCenter[ty];
                                                    if (!(bool)target.Building[26] && !(bool)target.Building[2]
                                                        && !(bool)target.Building[4] && !(bool)target.Building[3]
                                                        && !(bool)target.Building[23] && !(bool)target.Building[9]
                                                        && (target.Live > 0) && (target.Typ != 3))
                                                    {
                                                        pe.g = target.g;
                                                        pe.s = target.s;
                                                        pe.p = target.p;
                                                        pe.ResX = target.X;
                                                        pe.DX = target.X;
                                                        pe.ResY = target.Y;
                                                        pe.DY = target.Y;
                                                        pe.Status = 8;
                                                        tr.P[n] = (object)pe;
                                                        Count = Count + 1;
                                                        attacking = true;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (attacking)
                                    {
                                        continue;
                                    }
                                    Orbit(NPCNr, n);
                                    continue;
                            }

                            // Other ship types use the same full-strength mark as the first pass:
                            // a ship at or above it is deployed, and a damaged one is sent home.
                            x = BaseArmor[pet.Class] * ArmorMultiplier[pe.Armor];
                            if ((bool)pet.Extras[2])
                            {
                                x = x * 3;
                            }

                            if (pe.StructuredRemained >= x)
                            {
                                Count = Count + 1;
                                // w is the formation width: the square root of Members cut to an
                                // integer, at least 2. Ships fill a w by w grid spaced 2 apart
                                // from Battletx, Battlety. Example: Members 9 gives w 3, and Count
                                // 4 lands at offset (2, 2). Count 10 wraps to offset (2, 0), since
                                // (10/3)%3 is 0, sharing the slot of Count 1.
                                w = (int)System.Math.Sqrt(Members);
                                if (w < 2)
                                {
                                    w = 2;
                                }
                                // The formation is used only while BattleRound lies fewer than 20
                                // rounds before the current Round.
                                if (tr.BattleRound > (Round - 20))
                                {
                                    pe.DX = tr.Battletx + ((Count % w) * 2);
                                    pe.DY = tr.Battlety + (((Count / w) % w) * 2);
                                    pe.Stance = 1;
                                    tr.P[n] = (object)pe;
                                    if (DETAIL > 1)
                                    {
                                        Report("KI Battle");
                                    }
                                }
                                else
                                {
                                    // With no recent battle, ships of class below 2 explore unless
                                    // they have Status 100. Larger ships act only while War_AvB
                                    // holds: they take Stance 2, class 2 explores (again not with
                                    // Status 100) and class 3 and up orbit. When there is any
                                    // contact they keep their place.
                                    if (pet.Class < 2)
                                    {
                                        if (pe.Status != 100)
                                        {
                                            Explore(NPCNr, n);
                                        }
                                    }
                                    else
                                    {
                                        if (War_AvB)
                                        {
                                            pe.Stance = 2;
                                            tr.P[n] = (object)pe;
                                            if (pet.Class < 3)
                                            {
                                                if (pe.Status != 100)
                                                {
                                                    Explore(NPCNr, n);
                                                }
                                            }
                                            else
                                            {
                                                Orbit(NPCNr, n);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A damaged ship with Stance 0 is sent to the position of
                                // TownCenter[0] with Stance 1, while ships with any other Stance
                                // keep their orders. An empty TownCenter list throws here and is
                                // caught below.
                                if (pe.Stance == 0)
                                {
                                    ii = 0;
                                    tc = (TC)tr.TownCenter[ii];
                                    pe.Stance = 1;
                                    pe.DX = tc.X;
                                    pe.DY = tc.Y;
                                    tr.P[n] = (object)pe;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Report("KI10:" + e.Message);
            }
        }
    }
}
