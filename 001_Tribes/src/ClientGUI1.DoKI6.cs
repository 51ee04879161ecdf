/*
 * Runs one computer-controlled tribe's turn and re-evaluates its diplomacy. DoKI6 first runs setup
 * or idle and town-center checks depending on Round. It then shifts single workers, farmers and
 * researchers according to food and nova conditions, picks a research target when none is active,
 * and trims surplus freighters. Every 20 rounds it calls KIGoverment6 and may arrange a tech swap;
 * it then turns excess defensive spies into offensive ones and hires leaders it can afford. Tribe,
 * town-center, peon, diplomacy and leader entries are read out of the TR, TownCenter, P, Diplomacy
 * and L lists, changed locally and stored back at their indices, and that read-change-store
 * pattern runs through the whole file.
 */
#region
using System.Collections;
using System.Runtime.InteropServices;
using System.Windows.Forms;
#endregion

namespace Tribes;

public partial class ClientGUI1 : Form
{
    /// <summary>
    /// Star index compared against each town center's s field while SuperNovaCtr is positive; only
    /// the star index is compared, not the galaxy.
    /// </summary>
    public int SuperNova;

    /// <summary>
    /// A positive value enables the nova response in DoKI6, which moves one worker per call into
    /// research at a town on star SuperNova.
    /// </summary>
    public int SuperNovaCtr;

    /// <summary>
    /// Turn logic for the tribe at index NPCNr in TR. Each labour-shift block stops after its first
    /// match through a flag, so one call moves at most one person per block. For example, with Food
    /// at -3 one worker becomes a farmer, and nothing else in that shortage block changes until the
    /// next call.
    /// </summary>
    private void DoKI6(int NPCNr)
    {
        // Initialisation happens once, at round 5; the checks below run only from round 6 on, and
        // earlier rounds skip both.
        if (Round == 5) InitKI3(NPCNr);
        else if (Round > 5)
        {
            KICheckIdle3(NPCNr);
            KICheckTC6(NPCNr);
        }
        // Read after the calls above, so any changes they stored into TR are seen here.
        var tribe = (Tribe)TR[NPCNr];
        // Shortage moves one person into farming; Lithovore tribes are skipped. Food from 0 to 10
        // triggers neither this block nor the surplus block, so staffing is left alone in that
        // band.
        if (tribe.Food < 0 && !tribe.Lithovore)
        {
            var moved = false;
            // The first choice is a worker in a town whose planet Climate is below 5; the planet
            // is found through Universe.Galaxy[g].Star[s].Planet[p].
            for (var i = 0; i < tribe.TownCenter.Count; i++)
                if (!moved)
                {
                    var tc = (TC)tribe.TownCenter[i];
                    var galaxyStruct = (GalaxyStruct)Universe.Galaxy[tc.g];
                    var starStruct = (StarStruct)galaxyStruct.Star[tc.s];
                    var planetStruct = (PlanetStruct)starStruct.Planet[tc.p];
                    if (tc.Worker > 0 && planetStruct.Climate < 5)
                    {
                        if (DETAIL > 2) Report("Work2Farm " + tc.Name);
                        tc.Worker--;
                        tc.Farmer++;
                        moved = true;
                    }
                    // Stored back on every iteration, whether the entry changed or not.
                    tribe.TownCenter[i] = tc;
                }
            // Researchers are used only when no worker could be moved, and only under the stricter
            // Climate below 3.
            for (var j = 0; j < tribe.TownCenter.Count; j++)
                if (!moved)
                {
                    var tc2 = (TC)tribe.TownCenter[j];
                    var galaxyStruct2 = (GalaxyStruct)Universe.Galaxy[tc2.g];
                    var starStruct2 = (StarStruct)galaxyStruct2.Star[tc2.s];
                    var planetStruct2 = (PlanetStruct)starStruct2.Planet[tc2.p];
                    if (tc2.Researcher > 0 && planetStruct2.Climate < 3)
                    {
                        if (DETAIL > 2) Report("Research2Farm " + tc2.Name);
                        tc2.Researcher--;
                        tc2.Farmer++;
                        moved = true;
                    }
                    tribe.TownCenter[j] = tc2;
                }
        }
        // With Food above 10, one farmer leaves the first town that has any. Mineral above 1 sends
        // them to work; otherwise they go to research if the town already has workers, or else to
        // work, so a town with poor minerals and no workers still gains a worker.
        if (tribe.Food > 10 && !tribe.Lithovore)
        {
            var movedFarmer = false;
            for (var k = 0; k < tribe.TownCenter.Count; k++)
                if (!movedFarmer)
                {
                    var tc3 = (TC)tribe.TownCenter[k];
                    var galaxyStruct3 = (GalaxyStruct)Universe.Galaxy[tc3.g];
                    var starStruct3 = (StarStruct)galaxyStruct3.Star[tc3.s];
                    var planetStruct3 = (PlanetStruct)starStruct3.Planet[tc3.p];
                    if (tc3.Farmer > 0)
                    {
                        if (planetStruct3.Mineral > 1)
                        {
                            if (DETAIL > 2 && DETAIL > 1) Report("Farm2Work " + tc3.Name);
                            tc3.Worker++;
                            tc3.Farmer--;
                            movedFarmer = true;
                        }
                        else if (tc3.Worker > 0)
                        {
                            if (DETAIL > 2 && DETAIL > 1) Report("Farm2Research " + tc3.Name);
                            tc3.Researcher++;
                            tc3.Farmer--;
                            movedFarmer = true;
                        }
                        else
                        {
                            if (DETAIL > 2 && DETAIL > 1) Report("Farm2Work " + tc3.Name);
                            tc3.Worker++;
                            tc3.Farmer--;
                            movedFarmer = true;
                        }
                    }
                    tribe.TownCenter[k] = tc3;
                }
        }
        // During a nova, the first town on star SuperNova that has a worker converts one worker
        // into a researcher.
        if (SuperNovaCtr > 0)
        {
            var movedNova = false;
            for (var l = 0; l < tribe.TownCenter.Count; l++)
                if (!movedNova)
                {
                    var tc4 = (TC)tribe.TownCenter[l];
                    var galaxyStruct4 = (GalaxyStruct)Universe.Galaxy[tc4.g];
                    var planetStruct4 = (PlanetStruct)((StarStruct)galaxyStruct4.Star[tc4.s]).Planet[tc4.p];
                    if (SuperNova == tc4.s && tc4.Worker > 0)
                    {
                        if (DETAIL > 2) Report("Work2Res(NOVA) " + tc4.Name);
                        tc4.Worker--;
                        tc4.Researcher++;
                        movedNova = true;
                    }
                    tribe.TownCenter[l] = tc4;
                }
        }
        // Research counts as finished only when all eight Upgrades entries (0 to 7) reach 11. Then
        // every researcher in every town becomes a worker, and no new research is chosen below.
        var allResearched = true;
        for (var m = 0; m < 8; m++)
            if (tribe.Upgrades[m] < 11)
                allResearched = false;
        if (allResearched)
            for (var n = 0; n < tribe.TownCenter.Count; n++)
            {
                var tc5 = (TC)tribe.TownCenter[n];
                tc5.Worker += tc5.Researcher;
                tc5.Researcher = 0;
                tribe.TownCenter[n] = tc5;
            }
        // A negative ResearchCategory means no active research, so a new target is chosen.
        // Priority goes to category 1 while its level is 0, then category 3 while it is 0, then
        // category 4 while it is below 2; otherwise the random draw stands.
        if (!allResearched && tribe.ResearchCategory < 0)
        {
            if (DETAIL > 2) Report("KI3A");
            var category = RandNext(8);
            if (tribe.Upgrades[1] == 0) category = 1;
            else if (tribe.Upgrades[3] == 0) category = 3;
            else if (tribe.Upgrades[4] < 2) category = 4;
            else if (category != tribe.BannerColor) RandNext(8);
            // Level 11 is the cap. A capped category only logs techmax and leaves ResearchCategory
            // negative, so the next call draws again.
            if (tribe.Upgrades[category] < 11)
            {
                // A tribe with none of Cybernetic, Lithovore, positive Farming or bSoilEnrichment
                // is steered to category 6, subcategory 2, ahead of the drawn category; the cap
                // check above still used the drawn category.
                if (!tribe.Cybernetic && !tribe.Lithovore && !(tribe.Farming > 0f) && !tribe.bSoilEnrichment)
                {
                    tribe.ResearchCategory = 6;
                    tribe.SubResearchCategory = 2;
                }
                else if (((tribe.Government == 0) || tribe.LowG) && tribe.Upgrades[0] == 1)
                {
                    tribe.ResearchCategory = 0;
                    tribe.SubResearchCategory = 0;
                }
                else
                {
                    if (((tribe.Government == 0) || tribe.LowG) && tribe.Upgrades[0] == 0) category = 0;
                    tribe.ResearchCategory = category;
                    // Uncreative tribes draw with RandNext(1) and skip the subcategory overrides
                    // below.
                    var subCount = 3;
                    if (tribe.Uncreative) subCount = 1;
                    if (DETAIL > 2) Report("KI3B");
                    var subCategory = RandNext(subCount);
                    if (!tribe.Uncreative)
                    {
                        if (tribe.LowG && category == 3 && tribe.Upgrades[3] == 4)
                        {
                            subCategory = 1;
                            Report(tribe.TribeName + "! LowG Extra Research !");
                        }
                        // Even and odd NPC indices are pinned to different category 1
                        // subcategories at different levels: even tribes take subcategory 0 at
                        // level 1, odd tribes subcategory 1 at level 3.
                        if ((NPCNr % 2) == 0 && category == 1 && tribe.Upgrades[1] == 1)
                        {
                            subCategory = 0;
                            Report(tribe.TribeName + "! Fuel Extra Research  1 !");
                        }
                        if ((NPCNr % 2) == 1 && category == 1 && tribe.Upgrades[1] == 3)
                        {
                            subCategory = 1;
                            Report(tribe.TribeName + "! Fuel Extra Research  2 !");
                        }
                    }
                    tribe.SubResearchCategory = subCategory;
                    // An empty name in Research for the chosen level and subcategory is treated as
                    // an unavailable slot, so the choice falls back to subcategory 0.
                    if (Research[category, tribe.Upgrades[category], subCategory].Length == 0) tribe.SubResearchCategory = subCategory = 0;
                }
                if (DETAIL > 0) Report(tribe.TribeName + " R" + tribe.Research + " " + Research[tribe.ResearchCategory, tribe.Upgrades[tribe.ResearchCategory], tribe.SubResearchCategory]);
                TR[NPCNr] = tribe;
            }
            else if (DETAIL > 0) Report("KI+" + NPCNr + "techmax" + category);
        }
        // When more than 10 freighters are unused (total minus used), the first live peon of Typ 3
        // gets Live set to 0, one per call. For example, 15 total and 3 used gives 12, so one is
        // scrapped.
        if (tribe.FreighterTotal - tribe.FreighterUsed > 10)
        {
            var scrapped = false;
            for (var peonIndex = 0; peonIndex < tribe.P.Count; peonIndex++)
                if (!scrapped)
                {
                    var peon = (Peon)tribe.P[peonIndex];
                    if (peon.Typ == 3 && peon.Live > 0)
                    {
                        peon.Live = 0;
                        tribe.P[peonIndex] = peon;
                        scrapped = true;
                        TR[NPCNr] = tribe;
                        if (DETAIL > 0) Report("KI " + tribe.TribeName + " Freighter scrapped.");
                    }
                }
        }
        KIGeneral6(NPCNr);
        // Runs on rounds divisible by 20.
        if (Round % 20 == 0)
        {
            KIGoverment6(NPCNr);
            // A negative TechExCat means no exchange offer is pending for this tribe.
            if (tribe.TechExCat < 0)
            {
                // One random candidate is drawn per 20 rounds; drawing NPCNr itself simply skips
                // the exchange this time.
                var partner = RandNext(Universe.Players);
                if (partner != NPCNr)
                {
                    var partnerTribe = (Tribe)TR[partner];
                    if (!partnerTribe.bGameOver && !partnerTribe.bAntarans && !partnerTribe.bPirates && !partnerTribe.Repulsive && !tribe.Repulsive)
                    {
                        var ourRelation = (DiplomacyTyp)tribe.Diplomacy[partner];
                        var theirRelation = (DiplomacyTyp)partnerTribe.Diplomacy[NPCNr];
                        // Both sides must know each other, and neither may hold Stance 5, the
                        // value KIGoverment6 sets when it declares war.
                        if (ourRelation.Contact && theirRelation.Contact && ourRelation.Stance != 5 && theirRelation.Stance != 5)
                        {
                            if (DETAIL > 0) Report("Ex Tech Request:" + tribe.TribeName + "-" + partnerTribe.TribeName);
                            var techCategory = RandNext(8);
                            var found = false;
                            var ownSub = -1;
                            var partnerSub = -1;
                            var techLevel = 0;
                            // Scans levels 0 to 10 of one random category for a complementary
                            // pair, where this tribe holds a subcategory the partner lacks and the
                            // partner holds one this tribe lacks. Pairs 0/1 and 1/2 are tested;
                            // the later test at the same level overrides the earlier one, and
                            // higher levels are skipped once a match is found. Example: at level 2
                            // this tribe has sub 0 but not 1, and the partner has 1 but not 0,
                            // giving ownSub 0, partnerSub 1 and techLevel 2.
                            for (var level = 0; level < 11; level++)
                                if (!found)
                                {
                                    if (tribe.Researched[techCategory, level, 0] && !partnerTribe.Researched[techCategory, level, 0] && !tribe.Researched[techCategory, level, 1] && partnerTribe.Researched[techCategory, level, 1])
                                    {
                                        found = true;
                                        ownSub = 0;
                                        partnerSub = 1;
                                    }
                                    else if (tribe.Researched[techCategory, level, 1] && !partnerTribe.Researched[techCategory, level, 1] && !tribe.Researched[techCategory, level, 0] && partnerTribe.Researched[techCategory, level, 0])
                                    {
                                        found = true;
                                        ownSub = 1;
                                        partnerSub = 0;
                                    }
                                    if (tribe.Researched[techCategory, level, 2] && !partnerTribe.Researched[techCategory, level, 2] && !tribe.Researched[techCategory, level, 1] && partnerTribe.Researched[techCategory, level, 1])
                                    {
                                        found = true;
                                        ownSub = 2;
                                        partnerSub = 1;
                                    }
                                    else if (tribe.Researched[techCategory, level, 1] && !partnerTribe.Researched[techCategory, level, 1] && !tribe.Researched[techCategory, level, 2] && partnerTribe.Researched[techCategory, level, 2])
                                    {
                                        found = true;
                                        ownSub = 1;
                                        partnerSub = 2;
                                    }
                                    if (found) techLevel = level;
                                }
                            if (found)
                            {
                                // When the partner is the local player (SpNr is one-based), they
                                // get a message, a news entry and a sound.
                                if (SpNr - 1 == partner)
                                {
                                    AddMsg(tribe.LeaderName + " of the " + tribe.TribeName + " wants to exchange the tech of " + ResearchTyp[techCategory] + " " + Research[techCategory, techLevel, ownSub] + " with " + Research[techCategory, techLevel, partnerSub]);
                                    AddNews(tribe.Race + 1 + ";" + NPCNr + ";Tech Exchange with " + tribe.LeaderName + " of the " + tribe.TribeName);
                                    PlayLobbySound(CommunicatorBeepssound);
                                }
                                if (DETAIL > 0) Report("RecEx" + tribe.TribeName + "-" + partnerTribe.TribeName + ":" + Research[techCategory, techLevel, ownSub] + " - " + Research[techCategory, techLevel, partnerSub]);
                                // Partners below SpAnz only get the offer recorded in the TechEx
                                // fields; all others trade at once in the branch below.
                                if (partner < SpAnz)
                                {
                                    tribe.TechExPartner = partner;
                                    tribe.TechExCat = techCategory;
                                    tribe.TechExLvl = techLevel;
                                    tribe.TechExSubCat1 = ownSub;
                                    tribe.TechExSubCat2 = partnerSub;
                                    TR[NPCNr] = tribe;
                                }
                                else
                                {
                                    // The partner is named giver and receives ownSub; this tribe
                                    // is named taker and receives partnerSub. Sympathy rises by 5
                                    // in both directions, or by 10 when the partner is
                                    // Charismatic.
                                    var giver = partner;
                                    var taker = NPCNr;
                                    var giverTribe = (Tribe)TR[giver];
                                    var takerTribe = (Tribe)TR[taker];
                                    var giverRelation = (DiplomacyTyp)giverTribe.Diplomacy[taker];
                                    var takerRelation = (DiplomacyTyp)takerTribe.Diplomacy[giver];
                                    var sympathyFactor = 1;
                                    if (giverTribe.Charismatic) sympathyFactor = 2;
                                    giverRelation.Sympathy += 5 * sympathyFactor;
                                    takerRelation.Sympathy += 5 * sympathyFactor;
                                    giverTribe.Diplomacy[taker] = giverRelation;
                                    takerTribe.Diplomacy[giver] = takerRelation;
                                    var giveCategory = techCategory;
                                    var giveLevel = techLevel;
                                    var giveSub = ownSub;
                                    var takeCategory = techCategory;
                                    var takeLevel = techLevel;
                                    var takeSub = partnerSub;
                                    if (SpNr - 1 == giver || SpNr - 1 == taker) AddMsg("You trade " + Research[giveCategory, giveLevel, giveSub] + "  for " + Research[takeCategory, takeLevel, takeSub]);
                                    // To grant a tech, the receiver's research state is pointed at
                                    // the traded level and subcategory for the moment. Its
                                    // Research is set to that level's ResearchCost and Creative is
                                    // cleared, then CheckResearch runs on the stored TR entry. The
                                    // entry is read again afterwards so that CheckResearch's
                                    // changes are kept, and only the five saved fields are
                                    // restored.
                                    var research = giverTribe.Research;
                                    var researchCategory = giverTribe.ResearchCategory;
                                    var subResearchCategory = giverTribe.SubResearchCategory;
                                    var savedUpgrade = giverTribe.Upgrades[giveCategory];
                                    var creative = giverTribe.Creative;
                                    giverTribe.ResearchCategory = giveCategory;
                                    giverTribe.SubResearchCategory = giveSub;
                                    giverTribe.Upgrades[giverTribe.ResearchCategory] = giveLevel;
                                    giverTribe.Research = ResearchCost[giverTribe.Upgrades[giverTribe.ResearchCategory], giverTribe.ResearchCategory];
                                    giverTribe.Creative = false;
                                    TR[giver] = giverTribe;
                                    CheckResearch(giver, false);
                                    giverTribe = (Tribe)TR[giver];
                                    giverTribe.Research = research;
                                    giverTribe.ResearchCategory = researchCategory;
                                    giverTribe.SubResearchCategory = subResearchCategory;
                                    giverTribe.Upgrades[giveCategory] = savedUpgrade;
                                    giverTribe.Creative = creative;
                                    // The same save, point, check and restore sequence runs for
                                    // this tribe with takeSub, and TechExCat is also reset to -1.
                                    research = takerTribe.Research;
                                    researchCategory = takerTribe.ResearchCategory;
                                    subResearchCategory = takerTribe.SubResearchCategory;
                                    savedUpgrade = takerTribe.Upgrades[takeCategory];
                                    creative = takerTribe.Creative;
                                    takerTribe.ResearchCategory = takeCategory;
                                    takerTribe.SubResearchCategory = takeSub;
                                    takerTribe.Upgrades[takeCategory] = takeLevel;
                                    takerTribe.Research = ResearchCost[takerTribe.Upgrades[takerTribe.ResearchCategory], takerTribe.ResearchCategory];
                                    takerTribe.Creative = false;
                                    TR[taker] = takerTribe;
                                    CheckResearch(taker, false);
                                    takerTribe = (Tribe)TR[taker];
                                    takerTribe.Research = research;
                                    takerTribe.ResearchCategory = researchCategory;
                                    takerTribe.SubResearchCategory = subResearchCategory;
                                    takerTribe.Upgrades[takeCategory] = savedUpgrade;
                                    takerTribe.Creative = creative;
                                    takerTribe.TechExCat = -1;
                                    // Both entries are stored last; TR[taker] is this tribe's own
                                    // slot, NPCNr.
                                    TR[giver] = giverTribe;
                                    TR[taker] = takerTribe;
                                }
                            }
                        }
                    }
                }
            }
        }
        // Defensive spies above 2 plus a quarter of the living towns (integer division) count as
        // surplus. With 9 towns the limit is 4, so a fifth spy may be turned offensive.
        if (tribe.DefensiveSpies > (2 + (GetTCAlive(NPCNr) / 4)))
        {
            var target = RandNext(Universe.Players);
            if (target != NPCNr)
            {
                var targetTribe = (Tribe)TR[target];
                if (!targetTribe.bGameOver && !targetTribe.bAntarans && !targetTribe.bPirates)
                {
                    var spyRelation = (DiplomacyTyp)tribe.Diplomacy[target];
                    // Only a target in contact that has none of our spies yet gets one, and one
                    // spy moves per call.
                    if (spyRelation.Spys == 0 && spyRelation.Contact)
                    {
                        if (DETAIL > 1) Report("KI Offensive Spy of " + tribe.TribeName + " activated against " + targetTribe.TribeName);
                        spyRelation.Spys++;
                        tribe.DefensiveSpies--;
                        // At Stance 5, EspionageSabotageHide is set from RandNext(3); otherwise it
                        // keeps its previous value.
                        if (spyRelation.Stance == 5)
                        {
                            if (DETAIL > 1) Report("dt.EspionageSabotageHide");
                            spyRelation.EspionageSabotageHide = RandNext(3);
                        }
                        if (DETAIL > 2) Report("KI Offensive Spy of " + tribe.TribeName + " activated " + spyRelation.EspionageSabotageHide + " against " + targetTribe.TribeName);
                        tribe.Diplomacy[target] = spyRelation;
                        TR[NPCNr] = tribe;
                    }
                }
            }
        }
        // Hires and places this tribe's visible, non-eliminated leaders. Cost is doubled for
        // Repulsive tribes, halved by integer division for Charismatic ones, and must be below a
        // tenth of BC. With BC 1000 a leader costing 60 passes, while a Repulsive tribe pays 120
        // and fails.
        for (var leaderIndex = 0; leaderIndex < L.Count; leaderIndex++)
        {
            var leaderTyp = (LeaderTyp)L[leaderIndex];
            if (leaderTyp.bVisible && !leaderTyp.bEliminated && leaderTyp.TrNr == NPCNr)
            {
                var cost = leaderTyp.Costs;
                if (tribe.Repulsive) cost *= 2;
                if (tribe.Charismatic) cost /= 2;
                if (cost < tribe.BC / 10)
                {
                    // Typ 0 leaders go to the first town center whose Leader is 0, and all others
                    // to the first peon whose Leader is 0. BC is charged only on the first hire,
                    // bAssigned stops the scan after one placement, and an already assigned leader
                    // is not moved.
                    if (leaderTyp.Typ == 0)
                    {
                        for (var tcIndex = 0; tcIndex < tribe.TownCenter.Count; tcIndex++)
                            if (!leaderTyp.bAssigned)
                            {
                                var townCenter = (TC)tribe.TownCenter[tcIndex];
                                if (townCenter.Leader == 0)
                                {
                                    leaderTyp.bAssigned = true;
                                    if (!leaderTyp.bHired)
                                    {
                                        tribe.BC -= cost;
                                        leaderTyp.bHired = true;
                                    }
                                    // TcPeNr records the town or peon index, so the leader and its
                                    // post refer to each other.
                                    leaderTyp.TcPeNr = tcIndex;
                                    townCenter.Leader = leaderIndex;
                                    tribe.TownCenter[tcIndex] = townCenter;
                                    Report(tribe.LeaderName + " assigns " + leaderTyp.Name + " to " + townCenter.Name);
                                }
                            }
                    }
                    else
                    {
                        for (var shipIndex = 0; shipIndex < tribe.P.Count; shipIndex++)
                            if (!leaderTyp.bAssigned)
                            {
                                var ship = (Peon)tribe.P[shipIndex];
                                if (ship.Leader == 0)
                                {
                                    leaderTyp.bAssigned = true;
                                    if (!leaderTyp.bHired)
                                    {
                                        tribe.BC -= cost;
                                        leaderTyp.bHired = true;
                                    }
                                    leaderTyp.TcPeNr = shipIndex;
                                    ship.Leader = leaderIndex;
                                    tribe.P[shipIndex] = ship;
                                    Report(tribe.LeaderName + " assigns " + leaderTyp.Name + " to " + ship.Name);
                                }
                            }
                    }
                    L[leaderIndex] = leaderTyp;
                    TR[NPCNr] = tribe;
                }
            }
        }
    }

    /// <summary>
    /// Adjusts this tribe's Sympathy toward each other contacted, live tribe that is not pirate or
    /// Antaran, then changes Stance from the result. Sympathy is held to 0..99 before the stance
    /// checks, though making peace can add 10 more. Each relation is stored into tribe.Diplomacy at
    /// the end of its iteration, and the tribe goes into TR once after the loop.
    /// </summary>
    public void KIGoverment6(int NPCNr)
    {
        var self = NPCNr;
        var tribe = (Tribe)TR[self];
        for (var j = 0; j < Universe.Players; j++)
            if (j != self)
            {
                var other = (Tribe)TR[j];
                var relation = (DiplomacyTyp)tribe.Diplomacy[j];
                if (!other.bPirates && !other.bAntarans && relation.Contact && !other.bGameOver)
                {
                    var ownTowns = GetTCAlive(self);
                    var otherTowns = GetTCAlive(j);
                    var bonus = 0;
                    // bonus adds Diplomat/5 (integer division) for each live peon of the other
                    // tribe that carries a leader index of 0 or more.
                    for (var k = 0; k < other.P.Count; k++)
                    {
                        var peon = (Peon)other.P[k];
                        if (peon.Live > 0 && peon.Leader >= 0)
                        {
                            var leaderTyp = (LeaderTyp)L[peon.Leader];
                            bonus += leaderTyp.Diplomat / 5;
                        }
                    }
                    // At Stance 4, the other tribe's command points and towns are added to bonus
                    // as well, making it harder for this tribe to rate itself stronger.
                    if (relation.Stance == 4)
                    {
                        bonus += other.CommandPointsUsed + otherTowns;
                        if (DETAIL > 1) Report("DiplomacyBonus:" + bonus);
                    }
                    // Use of BWeapons resets Sympathy to 0 and clears the flag on the other tribe,
                    // so only the first evaluation after the flag is set reacts to it.
                    if (other.bUsedBWeapons)
                    {
                        relation.Sympathy = 0f;
                        other.bUsedBWeapons = false;
                        TR[j] = other;
                    }
                    if (tribe.bNoRoom) relation.Sympathy -= 2f;
                    var totalTowns = 0;
                    for (var l = 0; l < Universe.Players; l++)
                        totalTowns += GetTCAlive(l);
                    // A tribe holding more than a quarter of all living towns always loses 1.
                    // Otherwise strengths (command points used plus living towns) are compared
                    // with a margin of 6 - Difficulty. With Difficulty 3, own 15 against the
                    // other's 11 with bonus 0 gives 15 > 14, so Sympathy drops; own 8 against 12
                    // gives 8 + 3 < 12, so it rises.
                    if (GetTCAlive(j) > (totalTowns / 4))
                    {
                        relation.Sympathy -= 1f;
                        if (DETAIL > 2) Report("--" + other.TribeName + "-" + relation.Sympathy + " " + other.CommandPointsUsed);
                    }
                    else if (tribe.CommandPointsUsed + ownTowns > other.CommandPointsUsed + otherTowns + (6 - Universe.Difficulty) + bonus)
                    {
                        relation.Sympathy -= 1f;
                        if (DETAIL > 2) Report("-" + other.TribeName + "-" + relation.Sympathy + " " + other.CommandPointsUsed);
                    }
                    else if (tribe.CommandPointsUsed + ownTowns + (6 - Universe.Difficulty) < other.CommandPointsUsed + otherTowns + bonus)
                    {
                        relation.Sympathy += 1f;
                        if (DETAIL > 2) Report("+" + other.TribeName + "+" + relation.Sympathy + " " + other.CommandPointsUsed);
                    }
                    else if (DETAIL > 2) Report(":" + other.TribeName + ":" + relation.Sympathy + " " + other.CommandPointsUsed);
                    // Above Difficulty 4, late rounds add up to 3 more points of decline per call,
                    // one each after rounds 3000, 4000 and 6000.
                    if (Universe.Difficulty > 4)
                    {
                        if (Round > 3000) relation.Sympathy -= 1f;
                        if (Round > 4000) relation.Sympathy -= 1f;
                        if (Round > 6000) relation.Sympathy -= 1f;
                    }
                    if (relation.Sympathy < 0f) relation.Sympathy = 0f;
                    // Above 60, a Stance 3 tribute demand falls back to Stance 1. At Stance 5 the
                    // player is told when Sympathy is exactly 61. For indices at or above SpAnz,
                    // peace is made only when the reverse relation also exceeds 60, and it adds 10
                    // to both sides.
                    if (relation.Sympathy > 60f)
                    {
                        if (relation.Sympathy > 99f) relation.Sympathy = 99f;
                        if (relation.Stance == 3)
                        {
                            relation.Stance = 1;
                            if (j == SpNr - 1)
                            {
                                AddMsg("The " + tribe.TribeName + " dont't want tribute from you any more..");
                                AddAudienceMessage(SpNr - 1 + ";Lets forget the past..");
                            }
                        }
                        if (relation.Stance == 5)
                        {
                            if (j == SpNr - 1 && relation.Sympathy == 61f) AddMsg("The " + tribe.TribeName + " wants to negotiate with you.");
                            if (j >= SpAnz)
                            {
                                var reverse = (DiplomacyTyp)other.Diplomacy[self];
                                if (reverse.Sympathy > 60f)
                                {
                                    relation.Sympathy += 10f;
                                    reverse.Sympathy += 10f;
                                    relation.Stance = 1;
                                    reverse.Stance = 1;
                                    other.Diplomacy[self] = reverse;
                                    AddMsg("The " + other.TribeName + " and the " + tribe.TribeName + " are now in peace again.");
                                }
                            }
                        }
                    }
                    // Sympathy from 10 up to just below 30, outside Stances 3, 4 and 5, sets
                    // Stance 3 and issues a tribute demand.
                    if (relation.Sympathy >= 10f && relation.Sympathy < 30f && relation.Stance != 3 && relation.Stance != 4 && relation.Stance != 5)
                    {
                        relation.Stance = 3;
                        if (j == SpNr - 1)
                        {
                            AddNews(tribe.Race + 1 + ";" + self + ";" + tribe.LeaderName + " of the " + tribe.TribeName);
                            AddMsg("Your empire is pathetic ! Emperor " + tribe.LeaderName + " demands 10% tribute.");
                            AddAudienceMessage(SpNr - 1 + ";I demand 10% tribute.");
                            AddAudienceMessage(SpNr - 1 + ";Your empire is pathetic !");
                            PlayLobbySound(CommunicatorBeepssound);
                        }
                    }
                    // Races 3, 8 and 10 go to war below 10 Sympathy and races 11 and 12 below 5.
                    // All other races go to war only below 1, which after clamping means exactly
                    // 0.
                    var warThreshold = 1;
                    if (tribe.Race == 3 || tribe.Race == 10 || tribe.Race == 8) warThreshold = 10;
                    if (tribe.Race == 11 || tribe.Race == 12) warThreshold = 5;
                    if (relation.Sympathy < warThreshold)
                    {
                        // War is declared only when this tribe has at least one live peon with Typ
                        // above 3 whose PeonTyp has Engines. Both sides' relations then get Stance
                        // 5 with trade and research agreements cancelled, and KI6Attack starts at
                        // once.
                        var warships = 0;
                        for (var m = 0; m < tribe.P.Count; m++)
                        {
                            var peon2 = (Peon)tribe.P[m];
                            var peonTyp = (PeonTyp)PT[peon2.Typ];
                            if (peon2.Typ > 3 && peonTyp.Engines > 0 && peon2.Live > 0) warships++;
                        }
                        if (relation.Stance != 5 && warships > 0)
                        {
                            relation.Stance = 5;
                            relation.TradeAgreement = false;
                            relation.ResearchAgreement = false;
                            var reverseRelation = (DiplomacyTyp)other.Diplomacy[self];
                            reverseRelation.Stance = 5;
                            reverseRelation.TradeAgreement = false;
                            reverseRelation.ResearchAgreement = false;
                            other.Diplomacy[self] = reverseRelation;
                            TR[j] = other;
                            if (j == SpNr - 1)
                            {
                                AddNews(tribe.Race + 1 + ";" + self + ";" + tribe.LeaderName + " of the " + tribe.TribeName);
                                AddMsg(tribe.LeaderName + " of the " + tribe.TribeName + " declares war on you !");
                                AddAudienceMessage(SpNr - 1 + ";I declare war on you !");
                                PlayLobbySound(CommunicatorBeepssound);
                            }
                            else AddMsg("The " + other.TribeName + " and the " + tribe.TribeName + " are now in war.");
                            KI6Attack(NPCNr, j);
                        }
                    }
                    // Stored after all the changes above, including the clamp.
                    tribe.Diplomacy[j] = relation;
                }
            }
        // The single write of this tribe back to TR, after all pairs are processed.
        TR[self] = tribe;
    }
}
