/*
 * Drives one computer-controlled tribe for a turn and sets its attitude toward the other tribes.
 * DoKI10 reads the tribe from TR, then in a fixed order shifts staff between farming, working and
 * research in its town centers, picks a new research project when none is active, scraps one
 * surplus freighter, calls KIGeneral6, and every 20th round calls KIGoverment8 and may set up or
 * carry out a tech exchange. After that it may send a spare defensive spy against another tribe
 * and hires and assigns affordable leaders. KIGoverment10 walks every other contacted tribe, moves
 * this tribe's sympathy up or down by relative strength, round and difficulty, and moves the
 * stance toward peace, tribute demand or war, calling KI10Attack on a declaration. Both methods
 * change entries in the shared TR, L, TownCenter, P and Diplomacy lists and then store each
 * changed entry back at its own index.
 */
namespace Tribes {
    public partial class ClientGUI1 : System.Windows.Forms.Form {
        /// <summary>
        /// Each staffing block changes at most one person per call, because a moved flag stops its
        /// loop after the first town center that qualifies. Over many turns this shifts staff one
        /// step at a time rather than in one jump.
        /// </summary>
        private void DoKI10(int NPCNr) {
            // Round 5 sets the tribe up, and later rounds first run the idle and town-center
            // checks. Before round 5 neither runs, but the rest of the method still does.
            if (Round == 5) {
                InitKI10(NPCNr);
            }
            else {
                if (Round > 5) {
                    KICheckIdle10(NPCNr);
                    KICheckTC10(NPCNr);
                }
            }
            // Changes to this tribe are stored back into TR only at the points that assign
            // TR[NPCNr], so edits made elsewhere stay in this local until one of those points is
            // reached.
            ClientGUI1.Tribe tribe = (ClientGUI1.Tribe)this.TR[NPCNr];
            // A food deficit takes a worker, or failing that a researcher, and makes it a farmer.
            // Lithovore tribes are skipped here and in the surplus block below.
            if ((tribe.Food < 0) && (false == tribe.Lithovore)) {
                var moved = false;
                int i = 0;
                // First pass: the first town center with a worker on a planet with Climate below 5
                // gives up one worker to farming.
                for (; (i < tribe.TownCenter.Count); i++) {
                    if (false == moved) {
                        ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[i];
                        ClientGUI1.GalaxyStruct galaxy = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[(int)tc.g];
                        ClientGUI1.StarStruct star = (ClientGUI1.StarStruct)galaxy.Star[(int)tc.s];
                        ClientGUI1.PlanetStruct planet = (ClientGUI1.PlanetStruct)star.Planet[(int)tc.p];
                        if ((tc.Worker > 0) && (planet.Climate < 5)) {
                            if (this.DETAIL > 2) {
                                this.Report("Work2Farm " + tc.Name);
                            }
                            tc.Worker = tc.Worker - 1;
                            tc.Farmer = tc.Farmer + 1;
                            moved = true;
                        }
                        // Each visited entry is stored back at its index, whether or not it
                        // changed.
                        tribe.TownCenter[i] = (object)tc;
                    }
                }
                // Second pass runs only when the first moved no one, and uses the stricter Climate
                // below 3 test on researchers.
                for (i = 0; (i < tribe.TownCenter.Count); i++) {
                    if (false == moved) {
                        ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[i];
                        ClientGUI1.GalaxyStruct galaxy = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[(int)tc.g];
                        ClientGUI1.StarStruct star = (ClientGUI1.StarStruct)galaxy.Star[(int)tc.s];
                        ClientGUI1.PlanetStruct planet = (ClientGUI1.PlanetStruct)star.Planet[(int)tc.p];
                        if ((tc.Researcher > 0) && (planet.Climate < 3)) {
                            if (this.DETAIL > 2) {
                                this.Report("Research2Farm " + tc.Name);
                            }
                            tc.Researcher = tc.Researcher - 1;
                            tc.Farmer = tc.Farmer + 1;
                            moved = true;
                        }
                        tribe.TownCenter[i] = (object)tc;
                    }
                }
            }
            // More than 10 food takes a farmer from the first town center that has one and moves
            // it to research or work depending on the planet's Mineral value.
            if ((tribe.Food > 10) && (false == tribe.Lithovore)) {
                var moved = false;
                int i = 0;
                for (; (i < tribe.TownCenter.Count); i++) {
                    if (false == moved) {
                        ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[i];
                        ClientGUI1.GalaxyStruct galaxy = (ClientGUI1.GalaxyStruct)this.Universe.Galaxy[(int)tc.g];
                        ClientGUI1.StarStruct star = (ClientGUI1.StarStruct)galaxy.Star[(int)tc.s];
                        ClientGUI1.PlanetStruct planet = (ClientGUI1.PlanetStruct)star.Planet[(int)tc.p];
                        if (tc.Farmer > 0) {
                            if (planet.Mineral > 1) {
                                // Example: with Mineral 2, 3 workers and 1 researcher the farmer
                                // becomes a researcher. With Mineral 4 and no artefacts it becomes
                                // a worker, whatever the staff counts.
                                if ((tc.Worker > tc.Researcher) && ((planet.Mineral < 3) || (true == planet.Artefacts))) {
                                    if (this.DETAIL > 2) {
                                        if (this.DETAIL > 1) {
                                            this.Report("Farm2Research2 " + tc.Name);
                                        }
                                    }
                                    tc.Researcher = tc.Researcher + 1;
                                    tc.Farmer = tc.Farmer - 1;
                                }
                                else {
                                    if (this.DETAIL > 2) {
                                        if (this.DETAIL > 1) {
                                            this.Report("Farm2Work " + tc.Name);
                                        }
                                    }
                                    tc.Worker = tc.Worker + 1;
                                    tc.Farmer = tc.Farmer - 1;
                                }
                                moved = true;
                            }
                            else if (tc.Worker > 0) {
                                if (this.DETAIL > 2) {
                                    if (this.DETAIL > 1) {
                                        this.Report("Farm2Research " + tc.Name);
                                    }
                                }
                                tc.Researcher = tc.Researcher + 1;
                                tc.Farmer = tc.Farmer - 1;
                                moved = true;
                            }
                            else {
                                if (this.DETAIL > 2) {
                                    if (this.DETAIL > 1) {
                                        this.Report("Farm2Work " + tc.Name);
                                    }
                                }
                                tc.Worker = tc.Worker + 1;
                                tc.Farmer = tc.Farmer - 1;
                                moved = true;
                            }
                        }
                        tribe.TownCenter[i] = (object)tc;
                    }
                }
            }
            // While SuperNovaCtr is positive, the first town center in the star whose index equals
            // SuperNova moves one worker into research.
            if (this.SuperNovaCtr > 0) {
                var moved = false;
                int i = 0;
                for (; (i < tribe.TownCenter.Count); i++) {
                    if (false == moved) {
                        ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[i];
                        if ((this.SuperNova == (int)tc.s) && (tc.Worker > 0)) {
                            if (this.DETAIL > 2) {
                                this.Report("Work2Res(NOVA) " + tc.Name);
                            }
                            tc.Worker = tc.Worker - 1;
                            tc.Researcher = tc.Researcher + 1;
                            moved = true;
                        }
                        tribe.TownCenter[i] = (object)tc;
                    }
                }
            }
            // A tribe counts as fully upgraded only when all 8 categories are at level 11 or
            // higher.
            var allMaxed = true;
            int cat = 0;
            for (; (cat < 8); cat++) {
                if ((int)tribe.Upgrades[cat] < 11) {
                    allMaxed = false;
                }
            }
            // With nothing left to research, every researcher in every town center becomes a
            // worker.
            if (true == allMaxed) {
                int i = 0;
                for (; (i < tribe.TownCenter.Count); i++) {
                    ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[i];
                    tc.Worker = tc.Worker + tc.Researcher;
                    tc.Researcher = 0;
                    tribe.TownCenter[i] = (object)tc;
                }
            }
            // A new project is chosen only when ResearchCategory is negative, which this method
            // treats as no active project.
            if ((false == allMaxed) && (tribe.ResearchCategory < 0)) {
                if (this.DETAIL > 2) {
                    this.Report("KI10A");
                }
                // The random pick survives only when no unfinished category costs less than 100000
                // at its current level.
                var category = (int)RandNext(8);
                int cheapest = 100000;
                int c = 0;
                for (; (c < 8); c++) {
                    // Picks the unfinished category with the lowest cost at its current level. The
                    // strict comparison keeps the lower index on ties, so with equal costs in
                    // categories 2 and 5, category 2 wins.
                    if ((int)tribe.Upgrades[c] < 11 && (int)this.ResearchCost[(int)tribe.Upgrades[c], c] < cheapest) {
                        category = c;
                        cheapest = (int)this.ResearchCost[(int)tribe.Upgrades[c], c];
                    }
                }
                // Fixed priorities then override the cost choice. Category 1 comes first while it
                // is at level 0, then category 3 while at level 0, then category 4 while below
                // level 2.
                if ((int)tribe.Upgrades[1] == 0) {
                    category = 1;
                }
                else {
                    if ((int)tribe.Upgrades[3] == 0) {
                        category = 3;
                    }
                    else {
                        if ((int)tribe.Upgrades[4] < 2) {
                            category = 4;
                        }
                    }
                }
                // The maxed test uses the chosen category. The food and lab branches below still
                // set their own fixed category and sub-choice.
                if ((int)tribe.Upgrades[category] < 11) {
                    // A tribe with no food bonus and no soil enrichment that is neither Cybernetic
                    // nor Lithovore is sent to category 6, sub-choice 2.
                    if (((false == tribe.Cybernetic) && (false == tribe.Lithovore)) && ((!(tribe.Farming > 0f)) && (false == tribe.bSoilEnrichment))) {
                        tribe.ResearchCategory = 6;
                        tribe.SubResearchCategory = 2;
                    }
                    else {
                        // Without a research lab the project is forced to category 2, sub-choice
                        // 2.
                        if (false == tribe.bResearchLab) {
                            tribe.ResearchCategory = 2;
                            tribe.SubResearchCategory = 2;
                        }
                        else {
                            // Government 0 or LowG tribes switch to category 0 while it is still
                            // at level 0.
                            if ((0 == tribe.Government) || (true == tribe.LowG)) {
                                if (0 == (int)tribe.Upgrades[0]) {
                                    category = 0;
                                }
                            }
                            tribe.ResearchCategory = category;
                            // The sub-choice is drawn by RandNext with a bound of 3, or with a
                            // bound of 1 for Uncreative tribes.
                            var subChoices = 3;
                            if (true == tribe.Uncreative) {
                                subChoices = 1;
                            }
                            if (this.DETAIL > 2) {
                                this.Report("KI3B");
                            }
                            var sub = (int)RandNext(subChoices);
                            // The following checks run in order and a later match replaces an
                            // earlier one. Example: category 3 at level 4 first gets sub-choice 2,
                            // then sub-choice 1 if the tribe is LowG and not Uncreative.
                            if ((0 == category) && (3 == (int)tribe.Upgrades[0])) {
                                sub = 2;
                                this.Report(tribe.TribeName + "! Spaceport Extra Research !");
                            }
                            if ((0 == category) && (0 == (int)tribe.Upgrades[0])) {
                                sub = 2;
                                this.Report(tribe.TribeName + "!Fighter Bays  Extra Research !");
                            }
                            if ((0 == category) && (4 == (int)tribe.Upgrades[0])) {
                                sub = 2;
                                this.Report(tribe.TribeName + "! Robo Miners Extra Research !");
                            }
                            if ((7 == category) && (0 == (int)tribe.Upgrades[7])) {
                                sub = 2;
                                this.Report(tribe.TribeName + "! Mass Driver Extra Research !");
                            }
                            if ((3 == category) && (2 == (int)tribe.Upgrades[3])) {
                                sub = 0;
                                this.Report(tribe.TribeName + "! Battle Scanner Extra Research !");
                            }
                            if ((3 == category) && (3 == (int)tribe.Upgrades[3])) {
                                sub = 1;
                                this.Report(tribe.TribeName + "! Neutron Scanner Extra Research !");
                            }
                            if ((3 == category) && (4 == (int)tribe.Upgrades[3])) {
                                sub = 2;
                                this.Report(tribe.TribeName + "! Graviton BeamExtra Research !");
                            }
                            // These overrides apply only to tribes that are not Uncreative.
                            if (false == tribe.Uncreative) {
                                if (((true == tribe.LowG) && (3 == category)) && (4 == (int)tribe.Upgrades[3])) {
                                    sub = 1;
                                    this.Report(tribe.TribeName + "! LowG Extra Research !");
                                }
                                // The parity of the tribe number splits tribes. Even numbers take
                                // sub-choice 0 in category 1 at level 1, and odd numbers take
                                // sub-choice 1 in category 1 at level 3.
                                if (((NPCNr % 2) == 0) && ((1 == category) && (1 == (int)tribe.Upgrades[1]))) {
                                    sub = 0;
                                    this.Report(tribe.TribeName + "! Fuel Extra Research  1 !");
                                }
                                if (((NPCNr % 2) == 1) && ((1 == category) && (3 == (int)tribe.Upgrades[1]))) {
                                    sub = 1;
                                    this.Report(tribe.TribeName + "! Fuel Extra Research  2 !");
                                }
                            }
                            tribe.SubResearchCategory = sub;
                            // An empty name in the Research table for this category, level and
                            // sub-choice falls back to sub-choice 0.
                            if (0 == this.Research[category, (int)tribe.Upgrades[category], sub].Length) {
                                tribe.SubResearchCategory = 0;
                            }
                        }
                    }
                    // The log line reads the table with the stored fields, so it shows whichever
                    // category and sub-choice the branches above settled on.
                    if (this.DETAIL > 0) {
                        this.Report(tribe.TribeName + " R" + tribe.Research + " " + this.Research[tribe.ResearchCategory, (int)tribe.Upgrades[tribe.ResearchCategory], tribe.SubResearchCategory]);
                    }
                    // Only this branch stores the chosen project into TR. The maxed branch below
                    // only logs.
                    this.TR[NPCNr] = (object)tribe;
                }
                else {
                    // The chosen category is already maxed, so no project is set and
                    // ResearchCategory stays negative for the next call.
                    if (this.DETAIL > 0) {
                        this.Report("KI+" + NPCNr + "techmax" + category);
                    }
                }
            }
            // More than 10 unused freighters scrap one living peon of Typ 3, at most one per call.
            if ((tribe.FreighterTotal - tribe.FreighterUsed) > 10) {
                var scrapped = false;
                int i = 0;
                for (; (i < tribe.P.Count); i++) {
                    if (false == scrapped) {
                        ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[i];
                        // Setting Live to 0 is the scrap. The peon stays in the list.
                        if ((3 == (int)peon.Typ) && (peon.Live > 0)) {
                            peon.Live = 0;
                            tribe.P[i] = (object)peon;
                            scrapped = true;
                            this.TR[NPCNr] = (object)tribe;
                            if (this.DETAIL > 0) {
                                this.Report("KI " + tribe.TribeName + " Freighter scrapped.");
                            }
                        }
                    }
                }
            }
            // The general routine runs every turn, after the tribe was stored at any of the points
            // above.
            this.KIGeneral6(NPCNr);
            // Government handling and tech exchange run only on rounds divisible by 20.
            if (this.Round % 20 == 0) {
                this.KIGoverment8(NPCNr);
                // A negative TechExCat means no exchange is pending for this tribe.
                if (tribe.TechExCat < 0) {
                    // The partner is drawn with a bound of Players - 2, and drawing itself ends
                    // the attempt for this turn.
                    var partnerNr = (int)RandNext(this.Universe.Players - 2);
                    if (partnerNr != NPCNr) {
                        ClientGUI1.Tribe partner = (ClientGUI1.Tribe)this.TR[partnerNr];
                        // Pirates, Antarans, eliminated tribes and any pairing with a Repulsive
                        // tribe are excluded.
                        if (((false == partner.bGameOver) && (false == partner.bAntarans)) && ((false == partner.bPirates) && ((false == partner.Repulsive) && (false == tribe.Repulsive)))) {
                            ClientGUI1.DiplomacyTyp ownRelation = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[partnerNr];
                            ClientGUI1.DiplomacyTyp partnerRelation = (ClientGUI1.DiplomacyTyp)partner.Diplomacy[NPCNr];
                            // Both sides need contact, and neither may be at stance 5, the stance
                            // KIGoverment10 sets when war is declared.
                            if ((((true == ownRelation.Contact) && (true == partnerRelation.Contact)) && (5 != (int)ownRelation.Stance)) && (5 != (int)partnerRelation.Stance)) {
                                if (this.DETAIL > 0) {
                                    this.Report("Ex Tech Request:" + tribe.TribeName + "-" + partner.TribeName);
                                }
                                // One random category is searched, and no other is tried this
                                // turn.
                                var exCat = (int)RandNext(8);
                                var found = false;
                                var ownSub = -1;
                                var partnerSub = -1;
                                var exLevel = 0;
                                int lvl = 0;
                                // Scans levels from 0 upward. The guard stops the search at the
                                // lowest level that holds a swappable pair.
                                for (; (lvl < 11); lvl++) {
                                    if (false == found) {
                                        // A swap needs each side to own a sub-tech at this level
                                        // that the other lacks. Example: this tribe has sub 0 but
                                        // not sub 1, and the partner has sub 1 but not sub 0.
                                        if ((((true == tribe.Researched[exCat, lvl, 0]) && (false == partner.Researched[exCat, lvl, 0])) && ((false == tribe.Researched[exCat, lvl, 1]) && (true == partner.Researched[exCat, lvl, 1])))) {
                                            found = true;
                                            ownSub = 0;
                                            partnerSub = 1;
                                        }
                                        else {
                                            if ((((true == tribe.Researched[exCat, lvl, 1]) && (false == partner.Researched[exCat, lvl, 1])) && ((false == tribe.Researched[exCat, lvl, 0]) && (true == partner.Researched[exCat, lvl, 0])))) {
                                                found = true;
                                                ownSub = 1;
                                                partnerSub = 0;
                                            }
                                        }
                                        // The pairs with sub 2 are checked after the 0/1 pairs, so
                                        // at the same level they replace an earlier match.
                                        if ((((true == tribe.Researched[exCat, lvl, 2]) && (false == partner.Researched[exCat, lvl, 2])) && ((false == tribe.Researched[exCat, lvl, 1]) && (true == partner.Researched[exCat, lvl, 1])))) {
                                            found = true;
                                            ownSub = 2;
                                            partnerSub = 1;
                                        }
                                        else {
                                            if ((((true == tribe.Researched[exCat, lvl, 1]) && (false == partner.Researched[exCat, lvl, 1])) && ((false == tribe.Researched[exCat, lvl, 2]) && (true == partner.Researched[exCat, lvl, 2])))) {
                                                found = true;
                                                ownSub = 1;
                                                partnerSub = 2;
                                            }
                                        }
                                        // ownSub is the sub-tech this tribe gives and partnerSub
                                        // the one it gets.
                                        if (true == found) {
                                            exLevel = lvl;
                                        }
                                    }
                                }
                                // Nothing happens when no level in the category offers a swap.
                                if (true == found) {
                                    // When the partner is the player addressed as "you" in
                                    // messages (index SpNr - 1), that player gets a message, a
                                    // news entry and a sound.
                                    if (this.SpNr - 1 == partnerNr) {
                                        this.AddMsg(tribe.LeaderName + " of the " + tribe.TribeName + " wants to exchange the tech of " + this.ResearchTyp[exCat] + " " + this.Research[exCat, exLevel, ownSub] + " with " + this.Research[exCat, exLevel, partnerSub]);
                                        this.AddNews(tribe.Race + 1 + ";" + NPCNr + ";Tech Exchange with " + tribe.LeaderName + " of the " + tribe.TribeName);
                                        Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                                    }
                                    if (this.DETAIL > 0) {
                                        this.Report("RecEx" + tribe.TribeName + "-" + partner.TribeName + ":" + this.Research[exCat, exLevel, ownSub] + " - " + this.Research[exCat, exLevel, partnerSub]);
                                    }
                                    // For a partner index below SpAnz the offer is only recorded
                                    // in the TechEx fields and nothing is traded here.
                                    if (partnerNr < this.SpAnz) {
                                        tribe.TechExPartner = partnerNr;
                                        tribe.TechExCat = exCat;
                                        tribe.TechExLvl = exLevel;
                                        tribe.TechExSubCat1 = ownSub;
                                        tribe.TechExSubCat2 = partnerSub;
                                        this.TR[NPCNr] = (object)tribe;
                                    }
                                    else {
                                        // Other partners trade at once. The partner receives this
                                        // tribe's ownSub and this tribe receives partnerSub.
                                        var receiverNr = partnerNr;
                                        var giverNr = NPCNr;
                                        ClientGUI1.Tribe receiver = (ClientGUI1.Tribe)this.TR[receiverNr];
                                        ClientGUI1.Tribe giver = (ClientGUI1.Tribe)this.TR[giverNr];
                                        ClientGUI1.DiplomacyTyp receiverRelation = (ClientGUI1.DiplomacyTyp)receiver.Diplomacy[giverNr];
                                        ClientGUI1.DiplomacyTyp giverRelation = (ClientGUI1.DiplomacyTyp)giver.Diplomacy[receiverNr];
                                        // Both directions gain 5 sympathy, or 10 when the receiver
                                        // is Charismatic. The giver's traits do not affect the
                                        // amount.
                                        var sympathyFactor = 1;
                                        if (true == receiver.Charismatic) {
                                            sympathyFactor = 2;
                                        }
                                        receiverRelation.Sympathy = receiverRelation.Sympathy + 5 * sympathyFactor;
                                        giverRelation.Sympathy = giverRelation.Sympathy + 5 * sympathyFactor;
                                        receiver.Diplomacy[giverNr] = (object)receiverRelation;
                                        giver.Diplomacy[receiverNr] = (object)giverRelation;
                                        var cat1 = exCat;
                                        var lvl1 = exLevel;
                                        var sub1 = ownSub;
                                        int cat2 = exCat;
                                        int lvl2 = exLevel;
                                        int sub2 = partnerSub;
                                        if ((this.SpNr - 1 == receiverNr) || (this.SpNr - 1 == giverNr)) {
                                            this.AddMsg("You trade " + this.Research[cat1, lvl1, sub1] + "  for " + this.Research[cat2, lvl2, sub2]);
                                        }
                                        // The receiver's research fields are saved, pointed at the
                                        // traded tech with Research equal to that level's cost,
                                        // passed through CheckResearch, and then restored.
                                        var savedResearch = (int)receiver.Research;
                                        var savedCategory = (int)receiver.ResearchCategory;
                                        var savedSub = (int)receiver.SubResearchCategory;
                                        var savedUpgrade = (int)receiver.Upgrades[cat1];
                                        var savedCreative = (bool)receiver.Creative;
                                        receiver.ResearchCategory = cat1;
                                        receiver.SubResearchCategory = sub1;
                                        // Upgrades is set to the exchange level so the cost lookup
                                        // on the next line uses that level's price.
                                        receiver.Upgrades[receiver.ResearchCategory] = lvl1;
                                        receiver.Research = (int)this.ResearchCost[(int)receiver.Upgrades[receiver.ResearchCategory], receiver.ResearchCategory];
                                        receiver.Creative = false;
                                        this.TR[receiverNr] = (object)receiver;
                                        // CheckResearch reads the tribe from TR, which is why the
                                        // changed receiver is stored just before the call.
                                        this.CheckResearch(receiverNr, false);
                                        // The receiver is re-read after the call, so the restore
                                        // starts from what that call stored.
                                        receiver = (ClientGUI1.Tribe)this.TR[receiverNr];
                                        receiver.Research = savedResearch;
                                        receiver.ResearchCategory = savedCategory;
                                        receiver.SubResearchCategory = savedSub;
                                        receiver.Upgrades[cat1] = savedUpgrade;
                                        receiver.Creative = savedCreative;
                                        // The same save, set, check and restore sequence gives the
                                        // giver its sub-tech from cat2 and lvl2.
                                        savedResearch = (int)giver.Research;
                                        savedCategory = (int)giver.ResearchCategory;
                                        savedSub = (int)giver.SubResearchCategory;
                                        savedUpgrade = (int)giver.Upgrades[cat2];
                                        savedCreative = (bool)giver.Creative;
                                        giver.ResearchCategory = cat2;
                                        giver.SubResearchCategory = sub2;
                                        giver.Upgrades[cat2] = lvl2;
                                        giver.Research = (int)this.ResearchCost[(int)giver.Upgrades[giver.ResearchCategory], giver.ResearchCategory];
                                        giver.Creative = false;
                                        this.TR[giverNr] = (object)giver;
                                        this.CheckResearch(giverNr, false);
                                        giver = (ClientGUI1.Tribe)this.TR[giverNr];
                                        giver.Research = savedResearch;
                                        giver.ResearchCategory = savedCategory;
                                        giver.SubResearchCategory = savedSub;
                                        giver.Upgrades[cat2] = savedUpgrade;
                                        giver.Creative = savedCreative;
                                        // Clearing TechExCat marks this tribe as having no pending
                                        // exchange.
                                        giver.TechExCat = -1;
                                        // Both tribes are stored last, after their research fields
                                        // were restored.
                                        this.TR[receiverNr] = (object)receiver;
                                        this.TR[giverNr] = (object)giver;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Spare defensive spies are those above 1 plus a town center count divided by 8, using
            // whole-number division. Example: 17 living centers give a limit of 3, so a fourth spy
            // is needed.
            if (tribe.DefensiveSpies > (1 + this.GetTCAlive(NPCNr) / 8)) {
                // The target is drawn over all Players, and drawing this tribe itself skips the
                // step.
                var targetNr = (int)RandNext(this.Universe.Players);
                if (targetNr != NPCNr) {
                    ClientGUI1.Tribe target = (ClientGUI1.Tribe)this.TR[targetNr];
                    if ((false == target.bGameOver) && ((false == target.bAntarans) && (false == target.bPirates))) {
                        ClientGUI1.DiplomacyTyp spyRelation = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[targetNr];
                        // A spy is sent only where contact exists and no offensive spy is present
                        // yet, so each target gets at most one from here.
                        if ((0 == (int)spyRelation.Spys) && (true == spyRelation.Contact)) {
                            if (this.DETAIL > 1) {
                                this.Report("KI Offensive Spy of " + tribe.TribeName + " activated against " + target.TribeName);
                            }
                            spyRelation.Spys = spyRelation.Spys + 1;
                            tribe.DefensiveSpies = tribe.DefensiveSpies - 1;
                            // At war (stance 5) the spy's EspionageSabotageHide mode is drawn by
                            // RandNext with a bound of 3.
                            if (5 == (int)spyRelation.Stance) {
                                if (this.DETAIL > 1) {
                                    this.Report("dt.EspionageSabotageHide");
                                }
                                spyRelation.EspionageSabotageHide = (int)RandNext(3);
                            }
                            if (this.DETAIL > 2) {
                                this.Report("KI Offensive Spy of " + tribe.TribeName + " activated " + spyRelation.EspionageSabotageHide + " against " + target.TribeName);
                            }
                            tribe.Diplomacy[targetNr] = (object)spyRelation;
                            this.TR[NPCNr] = (object)tribe;
                        }
                    }
                }
            }
            // Each visible, uneliminated leader tied to this tribe is considered.
            int leaderNr = 0;
            for (; (leaderNr < this.L.Count); leaderNr++) {
                ClientGUI1.LeaderTyp leader = (ClientGUI1.LeaderTyp)this.L[leaderNr];
                if (((true == leader.bVisible) && (false == leader.bEliminated)) && (leader.TrNr == NPCNr)) {
                    // Cost doubles for Repulsive tribes and halves for Charismatic ones. Doubling
                    // runs first, so a tribe with both traits pays the base cost, for example 7
                    // becomes 14 and then 7.
                    var costs = (int)leader.Costs;
                    if (true == tribe.Repulsive) {
                        costs *= 2;
                    }
                    if (true == tribe.Charismatic) {
                        costs /= 2;
                    }
                    // A leader is taken only if the cost is below a fifth of BC. With BC 1000 the
                    // cost must be under 200.
                    if (costs < tribe.BC / 5) {
                        // Typ 0 leaders go to town centers, and all other types go to peons.
                        if (0 == (int)leader.Typ) {
                            int tcNr = 0;
                            for (; (tcNr < tribe.TownCenter.Count); tcNr++) {
                                if (false == leader.bAssigned) {
                                    ClientGUI1.TC tc = (ClientGUI1.TC)tribe.TownCenter[tcNr];
                                    // A Leader value of 0 is taken as a free slot. The first free
                                    // center gets the leader, and bAssigned then stops the loop.
                                    if (0 == (int)tc.Leader) {
                                        leader.bAssigned = true;
                                        // BC is charged only on the first hire, so later
                                        // reassignment costs nothing.
                                        if (false == leader.bHired) {
                                            tribe.BC = tribe.BC - costs;
                                            leader.bHired = true;
                                        }
                                        leader.TcPeNr = tcNr;
                                        tc.Leader = leaderNr;
                                        tribe.TownCenter[tcNr] = (object)tc;
                                        this.Report(tribe.LeaderName + " assigns " + leader.Name + " to " + tc.Name);
                                    }
                                }
                            }
                        }
                        else {
                            // Same assignment as for town centers, applied to the first peon whose
                            // Leader is 0.
                            int peonNr = 0;
                            for (; (peonNr < tribe.P.Count); peonNr++) {
                                if (false == leader.bAssigned) {
                                    ClientGUI1.Peon peon = (ClientGUI1.Peon)tribe.P[peonNr];
                                    if (0 == (int)peon.Leader) {
                                        leader.bAssigned = true;
                                        if (false == leader.bHired) {
                                            tribe.BC = tribe.BC - costs;
                                            leader.bHired = true;
                                        }
                                        leader.TcPeNr = peonNr;
                                        peon.Leader = leaderNr;
                                        tribe.P[peonNr] = (object)peon;
                                        this.Report(tribe.LeaderName + " assigns " + leader.Name + " to " + peon.Name);
                                    }
                                }
                            }
                        }
                        // The leader and tribe are stored once the cost test passed, even if no
                        // free slot was found.
                        this.L[leaderNr] = (object)leader;
                        this.TR[NPCNr] = (object)tribe;
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads the tribe once, adjusts its relation to every other tribe, and stores the tribe
        /// back after the loop. Other tribes are stored inside the loop whenever their side
        /// changes.
        /// </summary>
        public void KIGoverment10(int NPCNr) {
            var ownNr = NPCNr;
            ClientGUI1.Tribe own = (ClientGUI1.Tribe)this.TR[ownNr];
            int other = 0;
            // Only tribes in contact that are not pirates, Antarans or eliminated are processed.
            for (; (other < this.Universe.Players); other++) {
                if (other != ownNr) {
                    ClientGUI1.Tribe otherTribe = (ClientGUI1.Tribe)this.TR[other];
                    ClientGUI1.DiplomacyTyp relation = (ClientGUI1.DiplomacyTyp)own.Diplomacy[other];
                    if (((false == otherTribe.bPirates) && (false == otherTribe.bAntarans)) && ((true == relation.Contact) && (false == otherTribe.bGameOver))) {
                        var ownTCs = (int)this.GetTCAlive(ownNr);
                        var otherTCs = (int)this.GetTCAlive(other);
                        var bonus = 0;
                        int peonNr = 0;
                        // The bonus adds Diplomat / 5 for each leader on the other tribe's living
                        // peons, using whole-number division, so a Diplomat value of 14 adds 2.
                        for (; (peonNr < otherTribe.P.Count); peonNr++) {
                            ClientGUI1.Peon peon = (ClientGUI1.Peon)otherTribe.P[peonNr];
                            if ((peon.Live > 0) && (peon.Leader >= 0)) {
                                ClientGUI1.LeaderTyp leader = (ClientGUI1.LeaderTyp)this.L[(int)peon.Leader];
                                bonus = bonus + leader.Diplomat / 5;
                            }
                        }
                        // At stance 4 the other tribe's used command points and living town
                        // centers are added to the bonus.
                        if (4 == (int)relation.Stance) {
                            bonus = bonus + (otherTribe.CommandPointsUsed + otherTCs);
                            if (this.DETAIL > 1) {
                                this.Report("DiplomacyBonus:" + bonus);
                            }
                        }
                        // Use of B weapons resets sympathy toward that tribe to 0. The flag is
                        // cleared, so the reset happens once per use.
                        if (true == otherTribe.bUsedBWeapons) {
                            relation.Sympathy = 0.0f;
                            otherTribe.bUsedBWeapons = false;
                            this.TR[other] = (object)otherTribe;
                        }
                        // Only the first Players - 2 entries are counted as tribes that can still
                        // be active.
                        var activeTribes = 0;
                        int tribeNr = 0;
                        for (; (tribeNr < this.Universe.Players - 2); tribeNr++) {
                            ClientGUI1.Tribe t = (ClientGUI1.Tribe)this.TR[tribeNr];
                            if (false == t.bGameOver) {
                                activeTribes++;
                            }
                        }
                        // A tribe flagged bNoRoom loses 3 sympathy toward every tribe each call.
                        if (true == own.bNoRoom) {
                            relation.Sympathy = relation.Sympathy - 3.0f;
                        }
                        var totalTCs = 0;
                        int playerNr = 0;
                        for (; (playerNr < this.Universe.Players); playerNr++) {
                            totalTCs = totalTCs + this.GetTCAlive(playerNr);
                        }
                        // A tribe holding more than half of all living town centers loses 1
                        // sympathy. This check takes the place of the strength comparison below.
                        if (this.GetTCAlive(other) > totalTCs / 2) {
                            relation.Sympathy = relation.Sympathy - 1.0f;
                            if (this.DETAIL > 2) {
                                this.Report("--" + otherTribe.TribeName + "-" + relation.Sympathy + " " + otherTribe.CommandPointsUsed);
                            }
                        }
                        else {
                            // Strength comparison with margin 6 - Difficulty. Example: Difficulty
                            // 3, 5 active tribes (factor 2), own 10 points plus 4 centers is 14,
                            // other 3*2 + 2 + bonus 1 is 9. Since 14 > 9 + 3, sympathy drops by 1.
                            if (own.CommandPointsUsed + ownTCs > otherTribe.CommandPointsUsed * (activeTribes / 2) + otherTCs + (6 - this.Universe.Difficulty) + bonus) {
                                relation.Sympathy = relation.Sympathy - 1.0f;
                                if (this.DETAIL > 2) {
                                    this.Report("-" + otherTribe.TribeName + "-" + relation.Sympathy + " " + otherTribe.CommandPointsUsed);
                                }
                            }
                            else {
                                // A much stronger other tribe raises sympathy by 1, and results
                                // within the margin leave it unchanged.
                                if (own.CommandPointsUsed + ownTCs + (6 - this.Universe.Difficulty) < otherTribe.CommandPointsUsed * (activeTribes / 2) + otherTCs + bonus) {
                                    relation.Sympathy = relation.Sympathy + 1.0f;
                                    if (this.DETAIL > 2) {
                                        this.Report("+" + otherTribe.TribeName + "+" + relation.Sympathy + " " + otherTribe.CommandPointsUsed);
                                    }
                                }
                                else {
                                    if (this.DETAIL > 2) {
                                        this.Report(":" + otherTribe.TribeName + ":" + relation.Sympathy + " " + otherTribe.CommandPointsUsed);
                                    }
                                }
                            }
                        }
                        // Above Difficulty 4, sympathy falls by a further 1 past round 5000, 7000
                        // and 9000 each, up to 3 per call.
                        if (this.Universe.Difficulty > 4) {
                            if (this.Round > 5000) {
                                relation.Sympathy = relation.Sympathy - 1.0f;
                            }
                            if (this.Round > 7000) {
                                relation.Sympathy = relation.Sympathy - 1.0f;
                            }
                            if (this.Round > 9000) {
                                relation.Sympathy = relation.Sympathy - 1.0f;
                            }
                        }
                        // Negative sympathy is clamped to 0 before the stance checks.
                        if (relation.Sympathy < 0.0f) {
                            relation.Sympathy = (float)0.0f;
                        }
                        // Above 60, sympathy is capped at 99, a tribute demand (stance 3) becomes
                        // stance 1, and war may turn into peace.
                        if (relation.Sympathy > 60.0f) {
                            if (relation.Sympathy > 99.0f) {
                                relation.Sympathy = (float)99.0f;
                            }
                            if (3 == (int)relation.Stance) {
                                relation.Stance = (byte)1;
                                if (other == this.SpNr - 1) {
                                    this.AddMsg("The " + own.TribeName + " dont't want tribute from you any more..");
                                    this.AddAudienceMessage("" + (this.SpNr - 1) + ";Lets forget the past..");
                                }
                            }
                            if (5 == (int)relation.Stance) {
                                // The negotiation message fires only when sympathy is exactly 61
                                // toward the local player.
                                if ((other == this.SpNr - 1) && ((float)61.0f == relation.Sympathy)) {
                                    this.AddMsg("The " + own.TribeName + " wants to negotiate with you.");
                                }
                                // For an index at or above SpAnz, peace needs the other side's
                                // sympathy also above 60. Both then gain 10 and both stances
                                // become 1.
                                if (other >= this.SpAnz) {
                                    ClientGUI1.DiplomacyTyp reverse = (ClientGUI1.DiplomacyTyp)otherTribe.Diplomacy[ownNr];
                                    if (reverse.Sympathy > 60.0f) {
                                        relation.Sympathy = relation.Sympathy + 10.0f;
                                        reverse.Sympathy = reverse.Sympathy + 10.0f;
                                        relation.Stance = (byte)1;
                                        reverse.Stance = (byte)1;
                                        otherTribe.Diplomacy[ownNr] = (object)reverse;
                                        this.AddMsg("The " + otherTribe.TribeName + " and the " + own.TribeName + " are now in peace again.");
                                    }
                                }
                            }
                        }
                        // Sympathy from 10 up to below 30 turns any stance other than 3, 4 or 5
                        // into stance 3, which the messages present as a 10% tribute demand.
                        if ((relation.Sympathy >= 10.0f) && ((relation.Sympathy < 30.0f) && ((3 != (int)relation.Stance) && ((4 != (int)relation.Stance) && (5 != (int)relation.Stance))))) {
                            relation.Stance = (byte)3;
                            if (other == this.SpNr - 1) {
                                this.AddNews(own.Race + 1 + ";" + ownNr + ";" + own.LeaderName + " of the " + own.TribeName);
                                this.AddMsg("Your empire is pathetic ! Emperor " + own.LeaderName + " demands 10% tribute.");
                                this.AddAudienceMessage("" + (this.SpNr - 1) + ";I demand 10% tribute.");
                                this.AddAudienceMessage("" + (this.SpNr - 1) + ";Your empire is pathetic !");
                                Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                            }
                        }
                        // Races 3, 8 and 10 go to war below 10 sympathy and races 11 and 12 below
                        // 5. All others go to war only below 1, which after the clamp means under
                        // 1.
                        var warThreshold = 1;
                        if ((3 == (int)own.Race) || ((10 == (int)own.Race) || (8 == (int)own.Race))) {
                            warThreshold = 10;
                        }
                        if ((11 == (int)own.Race) || (12 == (int)own.Race)) {
                            warThreshold = 5;
                        }
                        if (relation.Sympathy < warThreshold) {
                            var warships = 0;
                            int shipNr = 0;
                            // Warships are living peons with Typ above 4 whose PeonTyp entry has
                            // engines.
                            for (; (shipNr < own.P.Count); shipNr++) {
                                ClientGUI1.Peon ship = (ClientGUI1.Peon)own.P[shipNr];
                                ClientGUI1.PeonTyp shipTyp = (ClientGUI1.PeonTyp)this.PT[(int)ship.Typ];
                                if (((int)ship.Typ > 4) && ((shipTyp.Engines > 0) && (ship.Live > 0))) {
                                    warships++;
                                }
                            }
                            // War needs at least 2 warships and is set only when the two tribes
                            // are not already at stance 5.
                            if (5 != (int)relation.Stance) {
                                if (warships > 1) {
                                    relation.Stance = (byte)5;
                                    relation.TradeAgreement = false;
                                    relation.ResearchAgreement = false;
                                    // Both sides get stance 5 and lose their trade and research
                                    // agreements, and the other tribe is stored at once.
                                    ClientGUI1.DiplomacyTyp counter = (ClientGUI1.DiplomacyTyp)otherTribe.Diplomacy[ownNr];
                                    counter.Stance = (byte)5;
                                    counter.TradeAgreement = false;
                                    counter.ResearchAgreement = false;
                                    otherTribe.Diplomacy[ownNr] = (object)counter;
                                    this.TR[other] = (object)otherTribe;
                                    if (other == this.SpNr - 1) {
                                        this.AddNews(own.Race + 1 + ";" + ownNr + ";" + own.LeaderName + " of the " + own.TribeName);
                                        this.AddMsg(own.LeaderName + " of the " + own.TribeName + " declares war on you !");
                                        this.AddAudienceMessage("" + (this.SpNr - 1) + ";We need more room. I declare war on you !");
                                        Tribes.ClientGUI1.PlayLobbySound(this.CommunicatorBeepssound);
                                    }
                                    else {
                                        this.AddMsg("The " + otherTribe.TribeName + " and the " + own.TribeName + " are now in war.");
                                    }
                                    // KI10Attack runs right after the declaration for this pair of
                                    // tribes.
                                    this.KI10Attack(NPCNr, other);
                                }
                            }
                        }
                        // The changed relation is stored for every processed tribe, including ones
                        // with no stance change.
                        own.Diplomacy[other] = (object)relation;
                    }
                }
            }
            // The own tribe is stored once after the loop, so its relation changes only reach TR
            // here.
            this.TR[ownNr] = (object)own;
        }
    }
}
