/*
 * Runs one turn of decisions for a computer-controlled tribe. DoKI8 moves people between farming,
 * working and research in town centers, picks the next research project, scraps surplus
 * freighters, arranges tech exchanges, turns spare spies offensive and hires leaders. KIGoverment8
 * shifts sympathy and stance toward every contacted tribe and can declare war. All state sits on
 * the shared form: tribes in TR, leaders in L, the map in Universe, and Round, SuperNova and the
 * research tables. Entries read from these lists are changed locally and then stored back at the
 * same index. DoKI8 calls KIGoverment8 every twentieth round, just before the tech exchange step.
 */
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the tribe at index NPCNr, which is also its index in every tribe's Diplomacy
        /// list and the TrNr that leaders carry. Round 5 runs the initial setup. Later rounds first
        /// run the idle and town center checks, and before round 5 only the steps below run. Most
        /// population steps move a single person per call, because a done flag stops each loop
        /// after the first match.
        /// </summary>
        private void DoKI8(int NPCNr)
        {
            if (Round == 5)
            {
                this.InitKI8(NPCNr);
            }
            else if (Round > 5)
            {
                this.KICheckIdle8(NPCNr);
                this.KICheckTC8(NPCNr);
            }
            // The tribe is read only after the Init and Check calls, so it reflects whatever they
            // stored in TR.
            Tribe tribe = (Tribe)this.TR[NPCNr];
            // On a food deficit, at most one worker becomes a farmer, in the first town center
            // whose planet Climate is below 5. Lithovore tribes skip this step.
            if (tribe.Food < 0 && !tribe.Lithovore)
            {
                bool done = false;
                for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                {
                    if (!done)
                    {
                        ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                        // Planet data is reached through the galaxy, star and planet indexes
                        // stored on the town center.
                        ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[tC.g];
                        ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[tC.s];
                        ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[tC.p];
                        if (tC.Worker > 0 && planetStruct.Climate < 5)
                        {
                            if (this.DETAIL > 2)
                            {
                                this.Report("Work2Farm " + tC.Name);
                            }
                            tC.Worker--;
                            tC.Farmer++;
                            done = true;
                        }
                        tribe.TownCenter[tct] = tC;
                    }
                }
                // done carries over from the worker pass. So this pass, which moves one researcher
                // to farming on a planet with Climate below 3, acts only when no worker could be
                // moved.
                for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                {
                    if (!done)
                    {
                        ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                        ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[tC.g];
                        ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[tC.s];
                        ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[tC.p];
                        if (tC.Researcher > 0 && planetStruct.Climate < 3)
                        {
                            if (this.DETAIL > 2)
                            {
                                this.Report("Research2Farm " + tC.Name);
                            }
                            tC.Researcher--;
                            tC.Farmer++;
                            done = true;
                        }
                        tribe.TownCenter[tct] = tC;
                    }
                }
            }
            // With more than 10 food, the first town center that has a farmer loses one. On
            // planets with Mineral above 1, the farmer becomes a researcher when workers outnumber
            // researchers and Mineral is below 3 or the planet has Artefacts; otherwise a worker.
            // On poorer planets the farmer becomes a researcher if the center has any worker, else
            // a worker.
            if (tribe.Food > 10 && !tribe.Lithovore)
            {
                bool done = false;
                for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                {
                    if (!done)
                    {
                        ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                        ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[tC.g];
                        ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[tC.s];
                        ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[tC.p];
                        if (tC.Farmer > 0)
                        {
                            if (planetStruct.Mineral > 1)
                            {
                                // Example: Farmer 3, Worker 4, Researcher 2 on a Mineral 2 planet.
                                // Since 4 > 2 and 2 < 3, the center ends with Farmer 2 and
                                // Researcher 3. With Mineral 3 and no Artefacts, the same center
                                // ends with Worker 5 instead.
                                if (tC.Worker > tC.Researcher && (planetStruct.Mineral < 3 || planetStruct.Artefacts))
                                {
                                    if (this.DETAIL > 2 && this.DETAIL > 1)
                                    {
                                        this.Report("Farm2Research2 " + tC.Name);
                                    }
                                    tC.Researcher++;
                                    tC.Farmer--;
                                }
                                else
                                {
                                    if (this.DETAIL > 2 && this.DETAIL > 1)
                                    {
                                        this.Report("Farm2Work " + tC.Name);
                                    }
                                    tC.Worker++;
                                    tC.Farmer--;
                                }
                                done = true;
                            }
                            else
                            {
                                if (tC.Worker > 0)
                                {
                                    if (this.DETAIL > 2 && this.DETAIL > 1)
                                    {
                                        this.Report("Farm2Research " + tC.Name);
                                    }
                                    tC.Researcher++;
                                    tC.Farmer--;
                                    done = true;
                                }
                                else
                                {
                                    if (this.DETAIL > 2 && this.DETAIL > 1)
                                    {
                                        this.Report("Farm2Work " + tC.Name);
                                    }
                                    tC.Worker++;
                                    tC.Farmer--;
                                    done = true;
                                }
                            }
                        }
                        tribe.TownCenter[tct] = tC;
                    }
                }
            }
            // While SuperNovaCtr is positive, one worker in the first town center whose star index
            // tC.s equals SuperNova is moved into research.
            if (this.SuperNovaCtr > 0)
            {
                bool done = false;
                for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                {
                    if (!done)
                    {
                        ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                        ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[tC.g];
                        ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct)galaxyStruct.Star[tC.s];
                        ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct)starStruct.Planet[tC.p];
                        if (this.SuperNova == tC.s && tC.Worker > 0)
                        {
                            if (this.DETAIL > 2)
                            {
                                this.Report("Work2Res(NOVA) " + tC.Name);
                            }
                            tC.Worker--;
                            tC.Researcher++;
                            done = true;
                        }
                        tribe.TownCenter[tct] = tC;
                    }
                }
            }
            // Upgrades holds one level for each of eight research categories, and 11 counts as the
            // top here. Once every category has reached 11, all researchers in every town center
            // become workers.
            bool allTechMaxed = true;
            for (int category = 0; category < 8; category++)
            {
                if (tribe.Upgrades[category] < 11)
                {
                    allTechMaxed = false;
                }
            }
            if (allTechMaxed)
            {
                for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                {
                    ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                    tC.Worker += tC.Researcher;
                    tC.Researcher = 0;
                    tribe.TownCenter[tct] = tC;
                }
            }
            // A project is chosen only when ResearchCategory is negative, meaning no current
            // project is set.
            if (!allTechMaxed && tribe.ResearchCategory < 0)
            {
                if (this.DETAIL > 2)
                {
                    this.Report("KI8A");
                }
                // The random pick survives only if no unmaxed category costs less than 100000.
                // Otherwise the loop takes the cheapest unmaxed category, and the lowest index
                // wins ties because the comparison is strict.
                int category = RandNext(8);
                int cost = 100000;
                for (int tct = 0; tct < 8; tct++)
                {
                    if (tribe.Upgrades[tct] < 11 && this.ResearchCost[tribe.Upgrades[tct], tct] < cost)
                    {
                        category = tct;
                        cost = this.ResearchCost[tribe.Upgrades[tct], tct];
                    }
                }
                // Fixed priorities override the cost choice: category 1 until it has one level,
                // then category 3 until it has one level, then category 4 until it reaches level
                // 2.
                if (tribe.Upgrades[1] == 0)
                {
                    category = 1;
                }
                else if (tribe.Upgrades[3] == 0)
                {
                    category = 3;
                }
                else if (tribe.Upgrades[4] < 2)
                {
                    category = 4;
                }
                if (category != tribe.BannerColor)
                {
                    this.RandNext(8);
                }
                if (tribe.Upgrades[category] < 11)
                {
                    // Tribes that are not Cybernetic, not Lithovore, have Farming not above 0 and
                    // lack bSoilEnrichment are put on category 6 sub 2. Failing that, tribes
                    // without bResearchLab are put on category 2 sub 2. Both branches ignore the
                    // category chosen above.
                    if (!tribe.Cybernetic && !tribe.Lithovore && !(tribe.Farming > 0f) && !tribe.bSoilEnrichment)
                    {
                        tribe.ResearchCategory = 6;
                        tribe.SubResearchCategory = 2;
                    }
                    else if (!tribe.bResearchLab)
                    {
                        tribe.ResearchCategory = 2;
                        tribe.SubResearchCategory = 2;
                    }
                    else
                    {
                        // With Government 0 or LowG, a category 0 still at level 0 takes
                        // precedence over the earlier choice.
                        if (tribe.Government == 0 || tribe.LowG)
                        {
                            if (tribe.Upgrades[0] == 0)
                            {
                                category = 0;
                            }
                        }
                        tribe.ResearchCategory = category;
                        // n is the range passed to RandNext for the sub-project; Uncreative tribes
                        // get 1 instead of 3.
                        int n = 3;
                        if (tribe.Uncreative)
                        {
                            n = 1;
                        }
                        if (this.DETAIL > 2)
                        {
                            this.Report("KI3B");
                        }
                        int subIbr8ch = this.RandNext(n);
                        // These checks pin the sub-project for specific category and level pairs
                        // and report the choice. They run in order, so a later match replaces an
                        // earlier one. Category 3 level 4 is pinned to 2 here and can be changed
                        // to 1 by the LowG check below.
                        if (category == 0 && tribe.Upgrades[0] == 3)
                        {
                            subIbr8ch = 2;
                            this.Report(tribe.TribeName + "! Spaceport Extra Research !");
                        }
                        if (category == 0 && tribe.Upgrades[0] == 0)
                        {
                            subIbr8ch = 2;
                            this.Report(tribe.TribeName + "!Fighter Bays  Extra Research !");
                        }
                        if (category == 0 && tribe.Upgrades[0] == 4)
                        {
                            subIbr8ch = 2;
                            this.Report(tribe.TribeName + "! Robo Miners Extra Research !");
                        }
                        if (category == 7 && tribe.Upgrades[7] == 0)
                        {
                            subIbr8ch = 2;
                            this.Report(tribe.TribeName + "! Mass Driver Extra Research !");
                        }
                        if (category == 3 && tribe.Upgrades[3] == 2)
                        {
                            subIbr8ch = 0;
                            this.Report(tribe.TribeName + "! Battle Scanner Extra Research !");
                        }
                        if (category == 3 && tribe.Upgrades[3] == 3)
                        {
                            subIbr8ch = 1;
                            this.Report(tribe.TribeName + "! Neutron Scanner Extra Research !");
                        }
                        if (category == 3 && tribe.Upgrades[3] == 4)
                        {
                            subIbr8ch = 2;
                            this.Report(tribe.TribeName + "! Graviton BeamExtra Research !");
                        }
                        if (!tribe.Uncreative)
                        {
                            if (tribe.LowG && category == 3 && tribe.Upgrades[3] == 4)
                            {
                                subIbr8ch = 1;
                                this.Report(tribe.TribeName + "! LowG Extra Research !");
                            }
                            // The parity of the tribe number picks the category 1 path. Even
                            // tribes pin sub 0 at level 1, and odd tribes pin sub 1 at level 3.
                            // These checks and the LowG check apply only to tribes that are not
                            // Uncreative.
                            if (NPCNr % 2 == 0 && category == 1 && tribe.Upgrades[1] == 1)
                            {
                                subIbr8ch = 0;
                                this.Report(tribe.TribeName + "! Fuel Extra Research  1 !");
                            }
                            if (NPCNr % 2 == 1 && category == 1 && tribe.Upgrades[1] == 3)
                            {
                                subIbr8ch = 1;
                                this.Report(tribe.TribeName + "! Fuel Extra Research  2 !");
                            }
                        }
                        tribe.SubResearchCategory = subIbr8ch;
                        // When the Research table holds an empty string for the chosen category,
                        // level and sub-project, the choice falls back to sub 0.
                        if (this.Research[category, tribe.Upgrades[category], subIbr8ch].Length == 0)
                        {
                            tribe.SubResearchCategory = (subIbr8ch = 0);
                        }
                    }
                    if (this.DETAIL > 0)
                    {
                        this.Report(tribe.TribeName + " R" + tribe.Research + " " + this.Research[tribe.ResearchCategory, tribe.Upgrades[tribe.ResearchCategory], tribe.SubResearchCategory]);
                    }
                    // Among the research steps, only this path stores the tribe back into TR.
                    this.TR[NPCNr] = tribe;
                }
                else if (this.DETAIL > 0)
                {
                    // Reached only when the chosen category is already at level 11. No project is
                    // set, so ResearchCategory stays negative and the choice is tried again on a
                    // later call.
                    this.Report("KI+" + NPCNr + "techmax" + category);
                }
            }
            // When more than ten freighters are unused, the first living peon of Typ 3 is scrapped
            // by setting Live to 0. Example: FreighterTotal 15 and FreighterUsed 4 leave a surplus
            // of 11, so one is removed this call; only one goes per call.
            if (tribe.FreighterTotal - tribe.FreighterUsed > 10)
            {
                bool done = false;
                for (int tct = 0; tct < tribe.P.Count; tct++)
                {
                    if (!done)
                    {
                        ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[tct];
                        if (peon.Typ == 3 && peon.Live > 0)
                        {
                            peon.Live = 0;
                            tribe.P[tct] = peon;
                            done = true;
                            this.TR[NPCNr] = tribe;
                            if (this.DETAIL > 0)
                            {
                                this.Report("KI " + tribe.TribeName + " Freighter scrapped.");
                            }
                        }
                    }
                }
            }
            this.KIGeneral8(NPCNr);
            // Every twentieth round, diplomacy is updated first. Then, if no offer is pending
            // (TechExCat negative), the tribe looks for a tech trade with one randomly drawn
            // tribe. The draw range is Universe.Players - 2, the same bound KIGoverment8 uses when
            // counting living tribes.
            if (this.Round % 20 == 0)
            {
                this.KIGoverment8(NPCNr);
                if (tribe.TechExCat < 0)
                {
                    int otherspNr = this.RandNext(this.Universe.Players - 2);
                    if (otherspNr != NPCNr)
                    {
                        Tribe othertribe = (Tribe)this.TR[otherspNr];
                        // Both tribes must still be in play, not pirates or Antarans, and neither
                        // may be Repulsive. They need contact both ways, and neither may be at
                        // Stance 5, the stance KIGoverment8 sets when it declares war.
                        if (!othertribe.bGameOver && !othertribe.bAntarans && !othertribe.bPirates && !othertribe.Repulsive && !tribe.Repulsive)
                        {
                            ClientGUI1.DiplomacyTyp diplomacyTyp = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[otherspNr];
                            ClientGUI1.DiplomacyTyp diplomacyTyp2 = (ClientGUI1.DiplomacyTyp)othertribe.Diplomacy[NPCNr];
                            if (diplomacyTyp.Contact && diplomacyTyp2.Contact && diplomacyTyp.Stance != 5 && diplomacyTyp2.Stance != 5)
                            {
                                if (this.DETAIL > 0)
                                {
                                    this.Report("Ex Tech Request:" + tribe.TribeName + "-" + othertribe.TribeName);
                                }
                                // One random category is searched level by level from 0 to 10. A
                                // level qualifies when each side holds a sub-project the other
                                // lacks: sub 0 against sub 1, or sub 2 against sub 1. subCat1 is
                                // what this tribe gives and subCat2 is what it receives.
                                int exCat = this.RandNext(8);
                                bool found = false;
                                int subCat1 = -1;
                                int subCat2 = -1;
                                int exLvl = 0;
                                for (int exLvl2 = 0; exLvl2 < 11; exLvl2++)
                                {
                                    if (!found)
                                    {
                                        if (tribe.Researched[exCat, exLvl2, 0] && !othertribe.Researched[exCat, exLvl2, 0] && !tribe.Researched[exCat, exLvl2, 1] && othertribe.Researched[exCat, exLvl2, 1])
                                        {
                                            found = true;
                                            subCat1 = 0;
                                            subCat2 = 1;
                                        }
                                        else if (tribe.Researched[exCat, exLvl2, 1] && !othertribe.Researched[exCat, exLvl2, 1] && !tribe.Researched[exCat, exLvl2, 0] && othertribe.Researched[exCat, exLvl2, 0])
                                        {
                                            found = true;
                                            subCat1 = 1;
                                            subCat2 = 0;
                                        }
                                        // This pair is tested even when the 0-against-1 test
                                        // matched at the same level, and it overrides that match.
                                        // Example: a tribe holding subs 0 and 2 at level 3, facing
                                        // a partner holding only sub 1, ends with subCat1 = 2 and
                                        // subCat2 = 1. The found guard then skips higher levels,
                                        // so the lowest qualifying level is used.
                                        if (tribe.Researched[exCat, exLvl2, 2] && !othertribe.Researched[exCat, exLvl2, 2] && !tribe.Researched[exCat, exLvl2, 1] && othertribe.Researched[exCat, exLvl2, 1])
                                        {
                                            found = true;
                                            subCat1 = 2;
                                            subCat2 = 1;
                                        }
                                        else if (tribe.Researched[exCat, exLvl2, 1] && !othertribe.Researched[exCat, exLvl2, 1] && !tribe.Researched[exCat, exLvl2, 2] && othertribe.Researched[exCat, exLvl2, 2])
                                        {
                                            found = true;
                                            subCat1 = 1;
                                            subCat2 = 2;
                                        }
                                        if (found)
                                        {
                                            exLvl = exLvl2;
                                        }
                                    }
                                }
                                if (found)
                                {
                                    // If the partner is the local player, at index SpNr - 1, it is
                                    // told about the offer by message, news entry and sound.
                                    if (this.SpNr - 1 == otherspNr)
                                    {
                                        this.AddMsg(tribe.LeaderName + " of the " + tribe.TribeName + " wants to exchange the tech of " + this.ResearchTyp[exCat] + " " + this.Research[exCat, exLvl, subCat1] + " with " + this.Research[exCat, exLvl, subCat2]);
                                        this.AddNews(tribe.Race + 1 + ";" + NPCNr + ";Tech Exchange with " + tribe.LeaderName + " of the " + tribe.TribeName);
                                        Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                                    }
                                    if (this.DETAIL > 0)
                                    {
                                        this.Report("RecEx" + tribe.TribeName + "-" + othertribe.TribeName + ":" + this.Research[exCat, exLvl, subCat1] + " - " + this.Research[exCat, exLvl, subCat2]);
                                    }
                                    // A partner below SpAnz gets a pending offer stored in this
                                    // tribe's TechEx fields. Any other partner trades at once.
                                    if (otherspNr < this.SpAnz)
                                    {
                                        tribe.TechExPartner = otherspNr;
                                        tribe.TechExCat = exCat;
                                        tribe.TechExLvl = exLvl;
                                        tribe.TechExSubCat1 = subCat1;
                                        tribe.TechExSubCat2 = subCat2;
                                        this.TR[NPCNr] = tribe;
                                    }
                                    else
                                    {
                                        // sp1 is the partner and receives subCat1; sp2 is this
                                        // tribe and receives subCat2. Before the swap, each side
                                        // gains 5 sympathy toward the other, or 10 if the partner
                                        // is Charismatic.
                                        int sp1 = otherspNr;
                                        int sp2 = NPCNr;
                                        Tribe tribe2 = (Tribe)this.TR[sp1];
                                        Tribe tribe3 = (Tribe)this.TR[sp2];
                                        ClientGUI1.DiplomacyTyp diplomacyTyp3 = (ClientGUI1.DiplomacyTyp)tribe2.Diplomacy[sp2];
                                        ClientGUI1.DiplomacyTyp diplomacyTyp4 = (ClientGUI1.DiplomacyTyp)tribe3.Diplomacy[sp1];
                                        int charismaFactor = 1;
                                        if (tribe2.Charismatic)
                                        {
                                            charismaFactor = 2;
                                        }
                                        diplomacyTyp3.Sympathy += 5 * charismaFactor;
                                        diplomacyTyp4.Sympathy += 5 * charismaFactor;
                                        tribe2.Diplomacy[sp2] = diplomacyTyp3;
                                        tribe3.Diplomacy[sp1] = diplomacyTyp4;
                                        int r1n = exCat;
                                        int r1l = exLvl;
                                        int r1c1 = subCat1;
                                        int r2n = exCat;
                                        int r2l = exLvl;
                                        int r2c2 = subCat2;
                                        if (this.SpNr - 1 == sp1 || this.SpNr - 1 == sp2)
                                        {
                                            this.AddMsg("You trade " + this.Research[r1n, r1l, r1c1] + "  for " + this.Research[r2n, r2l, r2c2]);
                                        }
                                        // To grant a tech, the receiver's research state is saved.
                                        // It is then set to the traded category, sub-project and
                                        // level, with Research at that level's ResearchCost and
                                        // Creative off. The tribe is stored in TR before
                                        // CheckResearch, which is given only the index, and reread
                                        // afterwards before the saved values are restored. Only
                                        // changes CheckResearch makes beyond these restored fields
                                        // remain.
                                        int research = tribe2.Research;
                                        int researchCategory = tribe2.ResearchCategory;
                                        int subResearchCategory = tribe2.SubResearchCategory;
                                        int upgrades = tribe2.Upgrades[r1n];
                                        bool creative = tribe2.Creative;
                                        tribe2.ResearchCategory = r1n;
                                        tribe2.SubResearchCategory = r1c1;
                                        tribe2.Upgrades[tribe2.ResearchCategory] = r1l;
                                        tribe2.Research = this.ResearchCost[tribe2.Upgrades[tribe2.ResearchCategory], tribe2.ResearchCategory];
                                        tribe2.Creative = false;
                                        this.TR[sp1] = tribe2;
                                        this.CheckResearch(sp1, false);
                                        tribe2 = (Tribe)this.TR[sp1];
                                        tribe2.Research = research;
                                        tribe2.ResearchCategory = researchCategory;
                                        tribe2.SubResearchCategory = subResearchCategory;
                                        tribe2.Upgrades[r1n] = upgrades;
                                        tribe2.Creative = creative;
                                        research = tribe3.Research;
                                        researchCategory = tribe3.ResearchCategory;
                                        subResearchCategory = tribe3.SubResearchCategory;
                                        upgrades = tribe3.Upgrades[r2n];
                                        creative = tribe3.Creative;
                                        tribe3.ResearchCategory = r2n;
                                        tribe3.SubResearchCategory = r2c2;
                                        tribe3.Upgrades[r2n] = r2l;
                                        tribe3.Research = this.ResearchCost[tribe3.Upgrades[tribe3.ResearchCategory], tribe3.ResearchCategory];
                                        tribe3.Creative = false;
                                        this.TR[sp2] = tribe3;
                                        this.CheckResearch(sp2, false);
                                        tribe3 = (Tribe)this.TR[sp2];
                                        tribe3.Research = research;
                                        tribe3.ResearchCategory = researchCategory;
                                        tribe3.SubResearchCategory = subResearchCategory;
                                        tribe3.Upgrades[r2n] = upgrades;
                                        tribe3.Creative = creative;
                                        // This tribe's TechExCat is cleared, and both tribes are
                                        // written back last, after both CheckResearch calls.
                                        tribe3.TechExCat = -1;
                                        this.TR[sp1] = tribe2;
                                        this.TR[sp2] = tribe3;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Spare defensive spies are turned offensive. The threshold is 3 plus one per eight
            // living town centers, using integer division: with 16 centers it is 3 + 2 = 5, so six
            // or more spies trigger this. At most one spy moves per call, against a randomly drawn
            // other tribe that is in play, is in contact and has no spy from this tribe yet.
            if (tribe.DefensiveSpies > 3 + this.GetTCAlive(NPCNr) / 8)
            {
                int spNrOffensive = this.RandNext(this.Universe.Players);
                if (spNrOffensive != NPCNr)
                {
                    Tribe tribe2 = (Tribe)this.TR[spNrOffensive];
                    if (!tribe2.bGameOver && !tribe2.bAntarans && !tribe2.bPirates)
                    {
                        ClientGUI1.DiplomacyTyp diplomacyTyp = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[spNrOffensive];
                        if (diplomacyTyp.Spys == 0 && diplomacyTyp.Contact)
                        {
                            if (this.DETAIL > 1)
                            {
                                this.Report("KI Offensive Spy of " + tribe.TribeName + " activated against " + tribe2.TribeName);
                            }
                            diplomacyTyp.Spys++;
                            tribe.DefensiveSpies--;
                            // If the tribes are at war (Stance 5), the spy also gets an
                            // EspionageSabotageHide value from RandNext(3).
                            if (diplomacyTyp.Stance == 5)
                            {
                                if (this.DETAIL > 1)
                                {
                                    this.Report("dt.EspionageSabotageHide");
                                }
                                diplomacyTyp.EspionageSabotageHide = this.RandNext(3);
                            }
                            if (this.DETAIL > 2)
                            {
                                this.Report("KI Offensive Spy of " + tribe.TribeName + " activated " + diplomacyTyp.EspionageSabotageHide + " against " + tribe2.TribeName);
                            }
                            tribe.Diplomacy[spNrOffensive] = diplomacyTyp;
                            this.TR[NPCNr] = tribe;
                        }
                    }
                }
            }
            // Leaders are scanned by index in L, and that index is what TC.Leader and Peon.Leader
            // store. A leader is considered only when visible, not eliminated and tied to this
            // tribe by TrNr.
            for (int category = 0; category < this.L.Count; category++)
            {
                ClientGUI1.LeaderTyp leaderTyp = (ClientGUI1.LeaderTyp)this.L[category];
                if (leaderTyp.bVisible && !leaderTyp.bEliminated && leaderTyp.TrNr == NPCNr)
                {
                    // The price doubles for Repulsive tribes and halves, rounding down, for
                    // Charismatic ones. The leader is taken only while the price is below a fifth
                    // of BC. Example: Costs 100 with Repulsive gives 200, and BC 1500 gives 1500 /
                    // 5 = 300, so the leader is taken.
                    int costs = leaderTyp.Costs;
                    if (tribe.Repulsive)
                    {
                        costs *= 2;
                    }
                    if (tribe.Charismatic)
                    {
                        costs /= 2;
                    }
                    if (costs < tribe.BC / 5)
                    {
                        // Typ 0 leaders go to the first town center whose Leader is 0, all others
                        // to the first peon whose Leader is 0. bAssigned stops the loop after one
                        // placement. BC is charged only while bHired is still false, so a leader
                        // is paid for once.
                        if (leaderTyp.Typ == 0)
                        {
                            for (int tct = 0; tct < tribe.TownCenter.Count; tct++)
                            {
                                if (!leaderTyp.bAssigned)
                                {
                                    ClientGUI1.TC tC = (ClientGUI1.TC)tribe.TownCenter[tct];
                                    if (tC.Leader == 0)
                                    {
                                        leaderTyp.bAssigned = true;
                                        if (!leaderTyp.bHired)
                                        {
                                            tribe.BC -= costs;
                                            leaderTyp.bHired = true;
                                        }
                                        leaderTyp.TcPeNr = tct;
                                        tC.Leader = category;
                                        tribe.TownCenter[tct] = tC;
                                        this.Report(tribe.LeaderName + " assigns " + leaderTyp.Name + " to " + tC.Name);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (int tct = 0; tct < tribe.P.Count; tct++)
                            {
                                if (!leaderTyp.bAssigned)
                                {
                                    ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[tct];
                                    if (peon.Leader == 0)
                                    {
                                        leaderTyp.bAssigned = true;
                                        if (!leaderTyp.bHired)
                                        {
                                            tribe.BC -= costs;
                                            leaderTyp.bHired = true;
                                        }
                                        leaderTyp.TcPeNr = tct;
                                        peon.Leader = category;
                                        tribe.P[tct] = peon;
                                        this.Report(tribe.LeaderName + " assigns " + leaderTyp.Name + " to " + peon.Name);
                                    }
                                }
                            }
                        }
                        this.L[category] = leaderTyp;
                        this.TR[NPCNr] = tribe;
                    }
                }
            }
        }
        /// <summary>
        /// Adjusts this tribe's sympathy and stance toward each other tribe it has contact with,
        /// skipping pirates, Antarans and tribes out of the game. Sympathy moves in small steps
        /// based on relative strength, bNoRoom, biological weapons and game length, then is clamped
        /// to 0..99. Thresholds then set the stance: above 60 ends tribute demands and can end a
        /// war, 10 up to 30 starts tribute demands, and below the race's war threshold a war is
        /// declared. Each DiplomacyTyp is stored back per tribe, and the tribe once at the end.
        /// </summary>
        public void KIGoverment8(int NPCNr)
        {
            int self = NPCNr;
            Tribe tribe = (Tribe)this.TR[self];
            for (int sp = 0; sp < this.Universe.Players; sp++)
            {
                if (sp != self)
                {
                    Tribe to = (Tribe)this.TR[sp];
                    ClientGUI1.DiplomacyTyp diplomacyTyp = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[sp];
                    if (!to.bPirates && !to.bAntarans && diplomacyTyp.Contact && !to.bGameOver)
                    {
                        int nTCAlive = this.GetTCAlive(self);
                        int nTCAlive2 = this.GetTCAlive(sp);
                        int diplomacyBonus = 0;
                        // Each living peon of the other tribe whose Leader is 0 or more adds that
                        // leader's Diplomat / 5, rounded down, to diplomacyBonus; Diplomat 12 adds
                        // 2. At Stance 4, the other tribe's used command points and living town
                        // centers are added as well.
                        for (int pe = 0; pe < to.P.Count; pe++)
                        {
                            ClientGUI1.Peon peon = (ClientGUI1.Peon)to.P[pe];
                            if (peon.Live > 0 && peon.Leader >= 0)
                            {
                                ClientGUI1.LeaderTyp leaderTyp = (ClientGUI1.LeaderTyp)this.L[peon.Leader];
                                diplomacyBonus += leaderTyp.Diplomat / 5;
                            }
                        }
                        if (diplomacyTyp.Stance == 4)
                        {
                            diplomacyBonus += to.CommandPointsUsed + nTCAlive2;
                            if (this.DETAIL > 1)
                            {
                                this.Report("DiplomacyBonus:" + diplomacyBonus);
                            }
                        }
                        // If the other tribe used biological weapons, this tribe's sympathy toward
                        // it drops to 0. The flag is then cleared and stored, so tribes processed
                        // later no longer see it.
                        if (to.bUsedBWeapons)
                        {
                            diplomacyTyp.Sympathy = 0f;
                            to.bUsedBWeapons = false;
                            this.TR[sp] = to;
                        }
                        // tribesAlive counts tribes not yet game over among the first Players - 2
                        // slots. It scales the other tribe's command points in the comparison
                        // below.
                        int tribesAlive = 0;
                        for (int j = 0; j < this.Universe.Players - 2; j++)
                        {
                            Tribe tribe2 = (Tribe)this.TR[j];
                            if (!tribe2.bGameOver)
                            {
                                tribesAlive++;
                            }
                        }
                        // bNoRoom costs 3 sympathy toward every contacted tribe on each call.
                        if (tribe.bNoRoom)
                        {
                            diplomacyTyp.Sympathy -= 3f;
                        }
                        int nTCAlive3 = 0;
                        for (int sp2 = 0; sp2 < this.Universe.Players; sp2++)
                        {
                            nTCAlive3 += this.GetTCAlive(sp2);
                        }
                        // A tribe holding more than half of all living town centers loses 1
                        // sympathy, and the strength comparison is skipped. Otherwise own strength
                        // (CommandPointsUsed + living centers) is compared with the other's
                        // (CommandPointsUsed * (tribesAlive / 2) + living centers +
                        // diplomacyBonus), using a margin of 6 - Difficulty. Example: Difficulty
                        // 3, tribesAlive 5, own 10 + 6 = 16, other 4 * 2 + 3 + 1 = 12; since 16 >
                        // 12 + 3, sympathy drops by 1. If own plus the margin is below the other's
                        // strength, sympathy rises by 1.
                        if (this.GetTCAlive(sp) > nTCAlive3 / 2)
                        {
                            diplomacyTyp.Sympathy -= 1f;
                            if (this.DETAIL > 2)
                            {
                                this.Report("--" + to.TribeName + "-" + diplomacyTyp.Sympathy + " " + to.CommandPointsUsed);
                            }
                        }
                        else if (tribe.CommandPointsUsed + nTCAlive > to.CommandPointsUsed * (tribesAlive / 2) + nTCAlive2 + (6 - this.Universe.Difficulty) + diplomacyBonus)
                        {
                            diplomacyTyp.Sympathy -= 1f;
                            if (this.DETAIL > 2)
                            {
                                this.Report("-" + to.TribeName + "-" + diplomacyTyp.Sympathy + " " + to.CommandPointsUsed);
                            }
                        }
                        else if (tribe.CommandPointsUsed + nTCAlive + (6 - this.Universe.Difficulty) < to.CommandPointsUsed * (tribesAlive / 2) + nTCAlive2 + diplomacyBonus)
                        {
                            diplomacyTyp.Sympathy += 1f;
                            if (this.DETAIL > 2)
                            {
                                this.Report("+" + to.TribeName + "+" + diplomacyTyp.Sympathy + " " + to.CommandPointsUsed);
                            }
                        }
                        else if (this.DETAIL > 2)
                        {
                            this.Report(":" + to.TribeName + ":" + diplomacyTyp.Sympathy + " " + to.CommandPointsUsed);
                        }
                        // On Difficulty above 4, long games cut sympathy further each call: 1
                        // point after round 5000, 2 after 7000, 3 after 9000.
                        if (this.Universe.Difficulty > 4)
                        {
                            if (this.Round > 5000)
                            {
                                diplomacyTyp.Sympathy -= 1f;
                            }
                            if (this.Round > 7000)
                            {
                                diplomacyTyp.Sympathy -= 1f;
                            }
                            if (this.Round > 9000)
                            {
                                diplomacyTyp.Sympathy -= 1f;
                            }
                        }
                        // Sympathy is clamped to 0..99 after all adjustments; the upper clamp sits
                        // inside the above-60 branch.
                        if (diplomacyTyp.Sympathy < 0f)
                        {
                            diplomacyTyp.Sympathy = 0f;
                        }
                        if (diplomacyTyp.Sympathy > 60f)
                        {
                            if (diplomacyTyp.Sympathy > 99f)
                            {
                                diplomacyTyp.Sympathy = 99f;
                            }
                            // Stance 3, the tribute demand set further down, returns to Stance 1
                            // once sympathy passes 60.
                            if (diplomacyTyp.Stance == 3)
                            {
                                diplomacyTyp.Stance = 1;
                                if (sp == this.SpNr - 1)
                                {
                                    this.AddMsg("The " + tribe.TribeName + " dont't want tribute from you any more..");
                                    this.AddAudienceMessage("" + (this.SpNr - 1) + ";Lets forget the past..");
                                }
                            }
                            // During a war, sympathy above 60 lets a partner at index SpAnz or
                            // higher make peace if its own sympathy toward this tribe is also
                            // above 60. Both then gain 10 and both stances become 1. The local
                            // player is only sent a message, and only when sympathy is exactly 61.
                            if (diplomacyTyp.Stance == 5)
                            {
                                if (sp == this.SpNr - 1 && diplomacyTyp.Sympathy == 61f)
                                {
                                    this.AddMsg("The " + tribe.TribeName + " wants to negotiate with you.");
                                }
                                if (sp >= this.SpAnz)
                                {
                                    ClientGUI1.DiplomacyTyp diplomacyTyp2 = (ClientGUI1.DiplomacyTyp)to.Diplomacy[self];
                                    if (diplomacyTyp2.Sympathy > 60f)
                                    {
                                        diplomacyTyp.Sympathy += 10f;
                                        diplomacyTyp2.Sympathy += 10f;
                                        diplomacyTyp.Stance = 1;
                                        diplomacyTyp2.Stance = 1;
                                        to.Diplomacy[self] = diplomacyTyp2;
                                        this.AddMsg("The " + to.TribeName + " and the " + tribe.TribeName + " are now in peace again.");
                                    }
                                }
                            }
                        }
                        // Sympathy from 10 up to, but not including, 30 puts the other tribe under
                        // a tribute demand (Stance 3). This does not happen if it is already at
                        // Stance 3, at Stance 4, or at war.
                        if (diplomacyTyp.Sympathy >= 10f && diplomacyTyp.Sympathy < 30f && diplomacyTyp.Stance != 3 && diplomacyTyp.Stance != 4 && diplomacyTyp.Stance != 5)
                        {
                            diplomacyTyp.Stance = 3;
                            if (sp == this.SpNr - 1)
                            {
                                this.AddNews(tribe.Race + 1 + ";" + self + ";" + tribe.LeaderName + " of the " + tribe.TribeName);
                                this.AddMsg("Your empire is pathetic ! Emperor " + tribe.LeaderName + " demands 10% tribute.");
                                this.AddAudienceMessage("" + (this.SpNr - 1) + ";I demand 10% tribute.");
                                this.AddAudienceMessage("" + (this.SpNr - 1) + ";Your empire is pathetic !");
                                Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                            }
                        }
                        // Some races go to war sooner. The threshold is 10 for races 3, 8 and 10,
                        // 5 for races 11 and 12, and 1 for all others.
                        int warThreshold = 1;
                        if (tribe.Race == 3 || tribe.Race == 10 || tribe.Race == 8)
                        {
                            warThreshold = 10;
                        }
                        if (tribe.Race == 11 || tribe.Race == 12)
                        {
                            warThreshold = 5;
                        }
                        if (diplomacyTyp.Sympathy < (float)warThreshold)
                        {
                            // War needs more than one warship: living peons with Typ above 4 whose
                            // PeonTyp entry in PT has Engines.
                            int warships = 0;
                            for (int pi = 0; pi < tribe.P.Count; pi++)
                            {
                                ClientGUI1.Peon peon2 = (ClientGUI1.Peon)tribe.P[pi];
                                ClientGUI1.PeonTyp peonTyp = (ClientGUI1.PeonTyp)this.PT[peon2.Typ];
                                if (peon2.Typ > 4 && peonTyp.Engines > 0 && peon2.Live > 0)
                                {
                                    warships++;
                                }
                            }
                            // Declaring war sets Stance 5 and clears trade and research agreements
                            // in both tribes' records. It then stores the other tribe, sends the
                            // messages and hands off to KI8Attack against that tribe.
                            if (diplomacyTyp.Stance != 5 && warships > 1)
                            {
                                diplomacyTyp.Stance = 5;
                                diplomacyTyp.TradeAgreement = false;
                                diplomacyTyp.ResearchAgreement = false;
                                ClientGUI1.DiplomacyTyp diplomacyTyp3 = (ClientGUI1.DiplomacyTyp)to.Diplomacy[self];
                                diplomacyTyp3.Stance = 5;
                                diplomacyTyp3.TradeAgreement = false;
                                diplomacyTyp3.ResearchAgreement = false;
                                to.Diplomacy[self] = diplomacyTyp3;
                                this.TR[sp] = to;
                                if (sp == this.SpNr - 1)
                                {
                                    this.AddNews(tribe.Race + 1 + ";" + self + ";" + tribe.LeaderName + " of the " + tribe.TribeName);
                                    this.AddMsg(tribe.LeaderName + " of the " + tribe.TribeName + " declares war on you !");
                                    this.AddAudienceMessage("" + (this.SpNr - 1) + ";We need more room. I declare war on you !");
                                    Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                                }
                                else
                                {
                                    this.AddMsg("The " + to.TribeName + " and the " + tribe.TribeName + " are now in war.");
                                }
                                this.KI8Attack(NPCNr, sp);
                            }
                        }
                        // Each contacted tribe's record is written back, even when nothing
                        // changed.
                        tribe.Diplomacy[sp] = diplomacyTyp;
                    }
                }
            }
            // The tribe, with all Diplomacy updates, is stored once after the loop.
            this.TR[self] = tribe;
        }
    }
}
