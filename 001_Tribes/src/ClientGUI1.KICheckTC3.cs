/*
 * Runs one AI pass over an NPC tribe's town centers. It can buy out work a center has nearly
 * finished, then queues new orders for the centers that are idle. A living center's current peon
 * build or upgrade may be finished early by paying twice the remaining time in BC. Each center
 * left with no countdown and an empty OrderList then gets order strings for peons, ships, defenses
 * and buildings. These choices depend on the tribe's unlocked flags, its treasury, the center's
 * production and its planet. Orders read "PeonCreate" or "PeonUpgrade" plus the 1-based tribe
 * number, the 1-based center number and a type number, joined by semicolons.
 */
namespace Tribes;

using System;
using System.Windows.Forms;

public partial class ClientGUI1 : Form
{
    /// <summary>
    /// NPCNr is a 0-based index into TR and Diplomacy, and every order string adds 1 to it. Any
    /// exception stops the pass for all remaining centers and is only reported with the prefix
    /// KI3:, so orders appended before the failure stay queued.
    /// </summary>
    public void KICheckTC3(int NPCNr)
    {
        try
        {
            // t is read from TR[NPCNr]. It is written back after buy-outs and scrapping change its
            // BC and peons.
            Tribe t = (Tribe)TR[NPCNr];

            // bMiner is declared outside the center loop. At most one miner order (PeonCreate type
            // 4) is therefore queued per call, by whichever center qualifies first.
            bool bMiner = false;
            // iTC is the living-center count taken once at the start. It is reused below as the
            // LensMan2 leader limit.
            int iTC = GetTCAlive(NPCNr);
            // The tribe only acts when its income exceeds its living-center count and its treasury
            // exceeds 50 BC per living center. With 4 centers it needs BCNew of at least 5 and BC
            // above 200.
            if (t.BCNew <= iTC || t.BC <= 50 * iTC)
            {
                return;
            }

            // i is the 0-based center index; every order string uses i + 1.
            for (int i = 0; i < t.TownCenter.Count; ++i)
            {
                var tc = (TC)t.TownCenter[i];
                // Dead centers (Live 0 or below) get neither buy-outs nor orders.
                if (tc.Live <= 0) continue;
                // Only centers whose countdown is above 1 are considered for a buy-out.
                if (tc.CountDown > 1)
                {
                    int needBC = 0;
                    bool needed=false;
                    // A non-negative NextPeonTyp indexes PT for a peon build. A negative one
                    // encodes an upgrade index as -NextPeonTyp - 1.
                    if (tc.NextPeonTyp >= 0)
                    {
                        //production
                        var typ = (TCTyp)TCT[tc.Typ];
                        // The peon build is only priced when the center's remaining structure is
                        // below its TCTyp maximum. Otherwise needed stays false and nothing is
                        // bought.
                        if (tc.StructuredRemained < typ.MaxStructure)
                        {
                            var ptt = (PeonTyp)PT[tc.NextPeonTyp];
                            // needBC is the time still outstanding: ProductionTime minus
                            // ProductionNow truncated to int.
                            needBC = ptt.ProductionTime - (int)tc.ProductionNow;
                            needed=true;
                        }
                    }
                    else
                    {
                        // Example: NextPeonTyp -6 gives nx 5. Only nx 5 to 8 are bought out; other
                        // upgrades keep running.
                        int nx = -tc.NextPeonTyp - 1;
                        if (nx < 9 && nx > 4)
                        {
                            //upgrade
                            var upt = (UpgradeTyp)UT[nx];
                            needBC = upt.Duration - (int)tc.ProductionNow;
                            needed=true;
                        }
                    }

                    // A buy-out costs 2 BC per outstanding unit and must leave at least 100 BC in
                    // the treasury. For example, needBC 30 costs 60 and requires BC of 160 or
                    // more. A needBC of zero or below is never bought.
                    if (needBC * 2 <= t.BC - 100 && t.BC > 100 && needBC > 0 && needed)
                    {
                        //Do direct production
                        t.BC-=needBC*2;
                        // CountDown 1 with ProductionNow reset marks the item as done. Because
                        // CountDown is then non-zero, the idle check below skips this center for
                        // the rest of this pass.
                        tc.CountDown = 1;
                        tc.ProductionNow=0;
                        // The cost report only appears at DETAIL above 1.
                        if (DETAIL > 1)
                            Report("KI: Prod. fin."+(needBC*2)+" BC in "+tc.Name);
                        // Both the center and the tribe are written back so the BC charge is kept
                        // in TR.
                        t.TownCenter[i] = tc;
                        TR[NPCNr]=t;
                    }
                }

                // New orders are only planned for idle centers, meaning an empty order list and a
                // countdown of exactly 0.
                if (tc.OrderList.Count != 0 || tc.CountDown != 0)
                {
                    continue;
                }

                // Looks up the planet of this center by its galaxy, star and planet indexes. Its
                // Pop, MaxPop, Climate and Gravity steer many of the choices below.
                var g1 = (GalaxyStruct)Universe.Galaxy[tc.g];
                var s1 = (StarStruct)g1.Star[tc.s];
                var p1 = (PlanetStruct)s1.Planet[tc.p];

                string btn = "";
                int iPeon = 0;
                // bMax stays true when no other living center has strictly higher Production. Ties
                // therefore leave several centers marked as top producer. The galactic cybernet,
                // dimension portal and capitol orders require it.
                bool bMax = true;
                for (int j = 0; j < t.TownCenter.Count; ++j)
                {
                    if (j == i)
                    {
                        continue;
                    }

                    var tc1 = (TC)t.TownCenter[j];

                    if (tc1.Live > 0 && tc1.Production > tc.Production)
                    {
                        bMax = false;
                    }
                }

                // For most structures a PeonUpgrade number n is checked against Building[n - 1],
                // so standing buildings are not ordered again; defenses are order 6 against
                // Building[5]. They are wanted when Government mod 4 is 0 or 1, when the planet
                // has more than 3 pop, or when it is full.
                if(!(bool)tc.Building[5])
                    if(t.Government%4 < 2 || p1.Pop > 3 || p1.Pop == p1.MaxPop)
                    {
                        //Denfenses
                        btn = "PeonUpgrade"+(NPCNr + 1)+";"+(i + 1)+";"+6;
                        tc.OrderList.Add(btn);
                    }
                // iAdmin and iPeon count live peons of type 4 and type 0. They are only filled
                // inside the block below, which also holds every use of them.
                int  iAdmin = 0;
                // Scrapping surplus peons and choosing colony, outpost or admin builds all need
                // Upgrades[4] above 1 and Upgrades[1] above 0.
                if (t.Upgrades[4] > 1 && t.Upgrades[1] > 0)
                {
                    for (int j = 0; j < t.P.Count; j++)
                    {
                        var pn1 = (Peon)t.P[j];
                        if (pn1.Live <= 0)
                        {
                            continue;
                        }

                        if (pn1.Typ == 0)
                        {
                            iPeon++;
                            // The eighth and later live type-0 peons are scrapped. iPeon keeps
                            // counting them too, so it ends as the live type-0 count from before
                            // this pass.
                            if (iPeon > 7)
                            {
                                pn1.Live = 0;
                                var pt = (PeonTyp)PT[pn1.Typ];
                                // The refund is a quarter of the class base cost by integer
                                // division, so a base cost of 30 returns 7 BC.
                                btn = pn1.Name+" of "+t.TribeName+" scrapped for "+
                                      (BaseCosts[pt.Class] / 4)+" BC.";
                                Report(btn);
                                t.BC += BaseCosts[pt.Class] / 4;
                                t.P[j] = pn1;
                            }
                        }

                        if (pn1.Typ == 4)
                        {
                            iAdmin++;
                            // At most two live type-4 peons are kept. The third and later ones are
                            // scrapped for the same quarter refund.
                            if (iAdmin > 2)
                            {
                                pn1.Live = 0;
                                var pt = (PeonTyp)PT[pn1.Typ];
                                btn = pn1.Name+" of "+t.TribeName+" scrapped for "+(BaseCosts[pt.Class] / 4)+" BC.";
                                Report(btn);
                                t.BC =
                                    t.BC + BaseCosts[pt.Class] / 4;
                                t.P[j] = pn1;
                            }
                        }
                    }
                    // Stores the refunds and Live changes in TR before the build decisions that
                    // follow.
                    TR[NPCNr] = t;

                    // bColony needs more than 1 pop here. It also needs another planet in the same
                    // star with Climate below 9 and no pop.
                    bool bColony = false;
                    if (p1.Pop > 1)
                    {
                        for (int j = 0; j < s1.Planet.Count; ++j)
                        {
                            if (j == tc.p)
                            {
                                continue;
                            }

                            var p2 = (PlanetStruct)s1.Planet[j];
                            if (p2.Climate < 9 && p2.Pop == 0)
                            {
                                bColony = true;
                            }
                        }
                    }

                    // When such a free planet exists and no type-4 peon was counted, PeonCreate
                    // type 5 is queued instead of a colony or outpost order.
                    if (bColony && iAdmin == 0)
                    {
                        if (tc.Production > 0)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";5";
                            tc.OrderList.Add(btn);
                        }
                    }
                    else
                    {
                        // bWar starts from the two global event flags. Some other tribes also set
                        // it and raise iExtension by 10: those that are not pirate or Antaran, are
                        // contacted, are still in the game and have stance 5.
                        bool bWar = bApocalypse || bEmpireStrikeBack;
                        int iExtension = 10;
                        for (int j = 0; j < Universe.Players; ++j)
                        {
                            if (j == NPCNr)
                            {
                                continue;
                            }

                            var to = (Tribe)TR[j];
                            if (to.bPirates)
                            {
                                continue;
                            }

                            if (to.bAntarans)
                            {
                                continue;
                            }

                            var d1 = (DiplomacyTyp)t.Diplomacy[j];
                            if (!d1.Contact)
                            {
                                continue;
                            }

                            if (to.bGameOver)
                            {
                                continue;
                            }

                            if (d1.Stance != 5)
                            {
                                continue;
                            }

                            bWar = true;
                            iExtension += 10;
                        }

                        // iLimit is 1 plus one per 7 living centers, capped at 3, halved at war
                        // and floored at 1. For example, 20 centers give 3, or 1 at war. With 6
                        // centers the limit is 1, and the 0 produced at war is raised back to 1.
                        int iLimit = 1 + GetTCAlive(NPCNr) / 7;

                        if (iLimit > 3)
                        {
                            iLimit = 3;
                        }

                        if (bWar)
                        {
                            iLimit /= 2;
                        }

                        if (iLimit < 1)
                        {
                            iLimit = 1;
                        }

                        // PeonCreate type 1 is queued while fewer than iLimit type-0 peons exist
                        // and production beats iExtension, which is 10 plus 10 per stance-5 tribe.
                        // When ColonyAvailable is false, OutpostAvailable decides on type 2
                        // instead.
                        if (p1.Pop > 1 && iPeon < iLimit && tc.Production > iExtension && ColonyAvailable(NPCNr))
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";1";
                            tc.OrderList.Add(btn);
                        }
                        else if(tc.Production > iExtension && !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr))
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";2";
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                // Upgrades[4] above 0 unlocks the miner order and the type-3 order.
                if (t.Upgrades[4] > 0)
                {
                    // PeonCreate type 4 is queued when freighter use exceeds the freighter total.
                    // The shared bMiner flag limits this to one per call.
                    if (!bMiner && t.FreighterUsed > t.FreighterTotal && tc.Production > 5)
                    {
                        btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";4";
                        tc.OrderList.Add(btn);
                        bMiner = true;
                    }

                    if (t.Upgrades[4] > 1 && !t.Telepathic)
                    {
                        // j1 counts live type-2 peons. jj counts peons above type 4 that have
                        // engines, whether dead or alive.
                        int j1 = 0;
                        int jj = 0;
                        for (int j = 0; j < t.P.Count; ++j)
                        {
                            var pn1 = (Peon)t.P[j];
                            if (pn1.Typ == 2 && pn1.Live > 0)
                            {
                                j1++;
                            }

                            if (pn1.Typ > 4 && pn1.Engines > 0)
                            {
                                jj++;
                            }
                        }

                        // The tribe keeps at most 3 type-2 peons, or 6 for Race 1, and never more
                        // than half of jj. With jj 5, j1 must stay below 2.
                        int iMax = 3;
                        if (t.Race == 1)
                        {
                            iMax = 6;
                        }

                        if (j1 < iMax && j1 < jj / 2 && t.CommandPointsUsed > 10 && t.BCNew > 5 &&
                            tc.Production > 0 && tc.iMarines >= 4)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";3";
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                // Ship orders need Upgrades 4, 1 and 3 all above 0. Each ship type number is
                // GetBestShip for a class 0 to 5, plus 1.
                if (t.Upgrades[4] > 0 && t.Upgrades[1] > 0 && t.Upgrades[3] > 0)
                {
                    // With any of Building[2] to [4], larger ships may be ordered. The planetoid
                    // and anti-matter cloud are each decided independently. After them comes at
                    // most one of class 5, 4 or 3, then at most one of class 2, 1 or 0. Each tier
                    // demands more BCNew and Production than the one below it.
                    if ((bool)tc.Building[2] || (bool)tc.Building[3] || (bool)tc.Building[4])
                    {
                        if (t.BCNew > 7 && t.bBulletPlanet && tc.Production > 20)
                        {
                            // The stored planetoid type index gets +1, like every type number in
                            // these strings.
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (t.PlanetoidTyp + 1);
                            tc.OrderList.Add(btn);
                        }

                        if (t.BCNew > 7 && t.bAntiMatterCloud && tc.Production > 25)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (t.AntiMatterCloudTyp + 1);
                            tc.OrderList.Add(btn);
                        }

                        if (t.BCNew > 6 && t.bDoomStarConstruction && tc.Production > 20)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 5) + 1);
                            tc.OrderList.Add(btn);
                            // The DOOM and TITAN reports appear at DETAIL above 0.
                            if (DETAIL > 0)
                            {
                                Report(t.TribeName+" DOOM!");
                            }

                        }
                        else if(t.BCNew > 5 && t.bTitanConstruction && tc.Production > 18)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 4) + 1);
                            tc.OrderList.Add(btn);
                            if (DETAIL > 0)
                            {
                                Report(t.TribeName+" TITAN!");
                            }

                        }
                        else if (t.BCNew > 4 && tc.Production > 15)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 3) + 1);
                            tc.OrderList.Add(btn);
                        }

                        if (t.BCNew > 3 && tc.Production > 10)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 2) + 1);
                            tc.OrderList.Add(btn);
                        }
                        else if(t.BCNew > 2 && tc.Production > 5)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 1) + 1);
                            tc.OrderList.Add(btn);
                        }
                        else if(t.BCNew > 1 && tc.Production > 0)
                        {
                            btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 0) + 1);
                            tc.OrderList.Add(btn);
                        }
                    }
                    else if(t.BCNew > 2 && tc.Production > 5)
                    {
                        btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 1) + 1);
                        tc.OrderList.Add(btn);
                    }
                    else if(t.BCNew > 1 && tc.Production > 0)
                    {
                        btn = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 0) + 1);
                        tc.OrderList.Add(btn);
                    }
                }

                // iStructure + 1 is the PeonUpgrade number for the structure sections below. It is
                // stepped before each section even when nothing is ordered, so every number stays
                // fixed. For example, the research lab is 8, the fighter garrison 10, terraforming
                // 34, the capitol 61 and the metal sphere 63.
                int iStructure = 6;

                // Automated factories (order 7) and hydroponic farms (order 9) use literal
                // numbers. The farms are skipped for Lithovore tribes.
                if (t.bAutomatedFactories && !(bool)tc.Building[6])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1)+";7";
                    tc.OrderList.Add(btn);
                }

                if (t.bHydroponicFarms && !t.Lithovore && !(bool)tc.Building[8])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1)+";9";
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                if (t.bResearchLab && !(bool)tc.Building[7])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                // The double step skips number 9, already used by the hydroponic farms above.
                iStructure++;
                // Orbital defenses escalate: order 3 when none of Building[2] to [4] exists, else
                // 4, else 5. Each needs command points in deficit (Total below Used) and more
                // center BC and production per step. Only one of the three is queued.
                if (tc.BC > 1 && !(bool)tc.Building[2] && !(bool)tc.Building[3] && !(bool)tc.Building[4] && tc.Production > 10 &&
                    t.CommandPointsTotal < t.CommandPointsUsed)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";3";
                    tc.OrderList.Add(btn);
                }
                else if(tc.BC > 2 && t.bBattleStation && !(bool)tc.Building[3] && !(bool)tc.Building[4] && tc.Production > 15 &&
                    t.CommandPointsTotal < t.CommandPointsUsed)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";4";
                    tc.OrderList.Add(btn);
                }
                else if(tc.BC > 3 && t.bStarFortress && !(bool)tc.Building[4] && tc.Production > 20 &&
                    t.CommandPointsTotal < t.CommandPointsUsed)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";5";
                    tc.OrderList.Add(btn);
                }

                // Defensive spies are ordered up to 1 + Round/1000, with a cap of 3, or 5 for Race
                // 2. At round 2500 the limit is therefore 3.
                int jSpies = 3;
                if (t.Race == 2)
                {
                    jSpies = 5;
                }

                if (t.DefensiveSpies < 1 + Round / 1000 && t.DefensiveSpies < jSpies && tc.Production > 2)
                {
                    bool bC = false;
                    // Spies are only wanted if some contacted tribe is still in the game and is
                    // neither Antaran nor pirate. The loop covers every index in TR, including
                    // this tribe's own Diplomacy entry.
                    for (int j = 0; j < TR.Count; ++j)
                    {
                        var d1 = (DiplomacyTyp)t.Diplomacy[j];
                        if (!d1.Contact)
                        {
                            continue;
                        }

                        var to = (Tribe)TR[j];
                        if (to.bGameOver)
                        {
                            continue;
                        }

                        if (to.bAntarans)
                        {
                            continue;
                        }

                        if (to.bPirates)
                        {
                            continue;
                        }

                        bC = true;
                    }

                    if (bC)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1)+";2";
                        tc.OrderList.Add(btn);
                    }
                }

                // onx records the order count at this point. Most structure sections below only
                // add their order while the count still equals onx, so once anything is queued
                // past here those sections add nothing. Some sections skip that check and add
                // regardless: the fighter garrison, terraforming, the android types, the hero
                // types and the capitol. Their orders then also block the later checked sections.
                int onx = tc.OrderList.Count;

                // The fighter garrison (order 10) needs center BC above 4 and pop above 7.
                if (tc.BC > 2 && t.bFighterGarrison && !(bool)tc.Building[9] && tc.Production > 5 && p1.Pop > 7 &&
                    tc.BC>4)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                if (tc.BC > 3 && t.bSubterranFarms && !t.Lithovore && !(bool)tc.Building[10] && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bRoboMinerPlant && !(bool)tc.Building[11] && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bRoboticFactory && !(bool)tc.Building[12] && tc.Production > 15)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 3 && t.bDeepCoreMining && !(bool)tc.Building[13] && tc.Production > 20)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bPlanetarySuperComputer && !(bool)tc.Building[14]  && tc.Production > 5)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 3 && t.bAutoLab && !(bool)tc.Building[15] && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // Biospheres are ordered only when Pop is above MaxPop - 1, that is, when the
                // planet is full.
                if (t.bBiospheres && !(bool)tc.Building[16] && p1.Pop > p1.MaxPop - 1)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (t.bSpaceport && !(bool)tc.Building[17] && tc.Production > 1)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // Waste thresholds rise with each cleanup building: above 2 for the preprocessor,
                // above 4 for the renewer and above 6 for core waste dumps.
                if (tc.BC > 1 && tc.Waste > 2 && t.bPollutionPreprocessor && !(bool)tc.Building[18])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && tc.Waste > 4 && t.bAtmosphericRenewer && !(bool)tc.Building[19])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.Farmer > 0 && !t.Lithovore && t.bSoilEnrichment && !(bool)tc.Building[20] && tc.Production > 1)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // HighG tribes are excluded, so the inner tests reduce to two cases. A LowG tribe
                // orders unless Gravity is 0, and any other tribe orders unless Gravity is 1.
                if (tc.BC > 1 && t.bGravityGenerator && !(bool)tc.Building[21] && !t.HighG)
                {
                    if (t.LowG || t.HighG || p1.Gravity != 1)
                    {
                        if (!t.LowG || p1.Gravity != 0)
                        {
                            btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                            if (onx == tc.OrderList.Count)
                            {
                                tc.OrderList.Add(btn);
                            }
                        }
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bGroundBatteries && !(bool)tc.Building[22] && tc.Production > 15 &&
                    p1.Pop > 9)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 1 && t.bMissileBase && !(bool)tc.Building[23] && p1.Pop > 5 &&
                    tc.BC>3)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The three shields are tested by rank. The radiation shield needs none of
                // Building[24] to [26], the flux shield none of [25] and [26], and the barrier
                // shield only needs [26] absent. All three need pop above 3 or Climate above 7.
                if (tc.BC > 1 && t.bRadiationShield && !(bool)tc.Building[24] &&
                    !(bool)tc.Building[25] && !(bool)tc.Building[26])
                {
                    if (p1.Pop > 3 || p1.Climate > 7)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;
                if (tc.BC > 1 && t.bFLuxShield && !(bool)tc.Building[25] && !(bool)tc.Building[26] && tc.Production > 10)
                {
                    if (p1.Pop > 3 || p1.Climate > 7)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;
                if (tc.BC > 1 && t.bBarrierShield && !(bool)tc.Building[26] &&  tc.Production > 15)
                {
                    if (p1.Pop > 3 || p1.Climate > 7)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;
                // This section is unlocked by weapon 15 rather than by a tribe flag.
                if (tc.BC > 3 && (bool)t.Weapon[15] && !(bool)tc.Building[27] && tc.Production > 25)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (t.bSpaceAcademy && !(bool)tc.Building[28] && tc.Production > 10 &&
                    tc.BC>6)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 1 && t.bAstroUniversity && !(bool)tc.Building[29] && p1.Pop > 5)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 3 && t.bWeatherControlSystem && !t.Lithovore && !(bool)tc.Building[30] &&
                    tc.Production > 20)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (t.bPlanetaryStockExchange && !(bool)tc.Building[31] && tc.Production > 4)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The cloning center (order 33) is for non-Subterran tribes whose planet holds
                // over 7 max pop and is under half full. With MaxPop 12, Pop must be 5 or less.
                if (tc.BC > 1 && t.bCloningCenter && !t.Subterran && !(bool)tc.Building[MSGMAX] &&
                    p1.Pop < p1.MaxPop/2 && p1.MaxPop>7)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                bool bX = false;

                // Climate values 2 to 7 mark planets eligible for terraforming.
                switch (p1.Climate)
                {
                    case 2:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                        bX = true;
                        break;
                }

                if (bX && t.bTerraforming && !(bool)tc.Building[33])
                {
                    if (bX && tc.Production > 1)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The holo simulator and pleasure dome are skipped when Government mod 4 is 3.
                if (tc.BC > 3 && t.bHoloSimulator && !(bool)tc.Building[34] &&
                    tc.Production > 10 && t.Government % 4 != 3)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 4 && t.bPleasureDome && !(bool)tc.Building[35] &&
                    tc.Production > 15 && t.Government % 4 != 3)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The galactic cybernet and dimension portal only go to a top-producing center.
                if (bMax && t.bGalacticCyberNet && !(bool)tc.Building[36] && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 8 && t.bArtemisSystemNet && !(bool)tc.Building[37] && tc.Production > 20)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && tc.Waste > 6 && t.bCoreWasteDumps && !(bool)tc.Building[38])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 1)
                {
                    if (bMax && t.bDimensionPortal && !(bool)tc.Building[39])
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bArmorBarracks && !(bool)tc.Building[40] && tc.Production > 5)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                bool bP = false;
                // bP is set if any planet in this star, this one included, has Climate above 9.
                // Planet construction (order 42) checks no Building flag.
                for (int j = 0; j < s1.Planet.Count; ++j)
                {
                    var p2 = (PlanetStruct)s1.Planet[j];
                    if (p2.Climate > 9)
                    {
                        bP = true;
                    }
                }

                if (t.bPlanetConstruction)
                {
                    if (bP && tc.Production > 10)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;
                if (tc.BC > 1 && t.bRecyclotron && !(bool)tc.Building[42] && p1.Pop > 3)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // Android orders keep pop plus androids plus every queued order below MaxPop, so
                // each queued order reserves a slot. For example, Pop 8, no androids, 1 order and
                // MaxPop 10 give 9 < 10, so the farmer is added. The count then becomes 2, and 10
                // < 10 blocks the researcher.
                if (!t.Lithovore && t.bAndroidFarmer && (p1.Pop + tc.iAndroidFarmers +
                                                         tc.iAndroidResearchers + tc.iAndroidWorkers +
                                                         tc.OrderList.Count) < p1.MaxPop)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                if (t.bAndroidResearcher && (p1.Pop + tc.iAndroidFarmers +
                                             tc.iAndroidResearchers + tc.iAndroidWorkers +
                                             tc.OrderList.Count) < p1.MaxPop)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                if (t.bAndroidWorker && (p1.Pop + tc.iAndroidFarmers +
                                         tc.iAndroidResearchers + tc.iAndroidWorkers +
                                         tc.OrderList.Count) < p1.MaxPop)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                }

                iStructure++;
                // Food replicators need a food deficit (FoodPlus below 0) and center BC above 20.
                if (tc.BC > 3 && t.bFoodReplicators && !(bool)tc.Building[46] && tc.Production > 20
                    && tc.FoodPlus < 0 && tc.BC > 20)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 2 && t.bAlienManagementCenter && !(bool)tc.Building[47] && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The GayaTransformation order applies only to planets with Climate 1.
                if (t.bGayaTransformation && !(bool)tc.Building[48] && p1.Climate == 1 && tc.Production > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (tc.BC > 3 && t.bWarpInterdictor && !(bool)tc.Building[49] && tc.Production > 25 && tc.BC > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                int jCapital = 0;

                // jCapital counts peons above type 4 whose PeonTyp class is above 2 and which have
                // engines. It does not check Live.
                for (int j = 0; j < t.P.Count; j++)
                {
                    var pn1 = (Peon)t.P[j];
                    var ptt = (PeonTyp)PT[pn1.Typ];
                    if (pn1.Typ <= 4 || ptt.Class <= 2 || ptt.Engines <= 0)
                    {
                        continue;
                    }

                    jCapital++;
                }

                int iLeader = 0;
                // iLeader counts visible, hired, not eliminated leaders assigned to this tribe.
                for (int j = 0; j < L.Count; ++j)
                {
                    var l1 = (LeaderTyp)L[j];
                    if (l1.bVisible && !l1.bEliminated && l1.bHired)
                        if (l1.TrNr == NPCNr)
                        {
                            iLeader++;
                        }
                }

                bool bHero = false;
                // At most one hero-type order is queued per center per pass, because bHero stops
                // later ones. LensMan1 and LensMan3 allow one leader per 8 capital ships, so 17
                // such ships allow 2. LensMan2 allows one per 8 living centers, and AstroMech has
                // no leader limit.
                if (t.BC > 80 && t.bLensMan1 && tc.Production > 20 && iLeader < jCapital / 8)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                    bHero = true;
                }

                iStructure++;
                if (t.BC > 100 && t.bLensMan2 && tc.Production > 25 && !bHero && iLeader < iTC / 8)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                    bHero = true;
                }

                iStructure++;
                if (t.BC > 120 && t.bLensMan3 && tc.Production > 30 && !bHero && iLeader < jCapital / 8)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                    bHero = true;
                }

                iStructure++;
                if (t.BC > 60 && t.bAstroMech && tc.Production > 15 && !bHero)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    tc.OrderList.Add(btn);
                    bHero = true;
                }

                iStructure++;
                bool bMonster = false;
                // bMonster is set by any Thing with Amount above 5 and Typ below 6 in this
                // center's galaxy and star. Such a presence blocks all the monster orders below.
                for (int j = 0; j < T.Count; ++j)
                {
                    var th = (Thing)T[j];
                    if (th.Amount > 5 && th.Typ < 6 && th.g == tc.g && th.s == tc.s)
                    {
                        bMonster = true;
                    }
                }

                // SpaceMonsterCreation values 1 through 4, and anything above 4, pick orders 55 to
                // 59. The required production rises from above 15 to above 19.
                if (!bMonster && t.SpaceMonsterCreation == 1 && tc.Production > 15 && t.BCNew > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (!bMonster && t.SpaceMonsterCreation == 2 && tc.Production > 16 && t.BCNew > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (!bMonster && t.SpaceMonsterCreation == 3 && tc.Production > 17 && t.BCNew > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (!bMonster && t.SpaceMonsterCreation == 4 && tc.Production > 18 && t.BCNew > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                if (!bMonster && t.SpaceMonsterCreation > 4 && tc.Production > 19 && t.BCNew > 10)
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The mind shield is order 60, checked against Building[59].
                if (tc.BC > 6 && t.bMindShield && tc.Production > 9 && !(bool)tc.Building[59])
                {
                    btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                    if (onx == tc.OrderList.Count)
                    {
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The capitol (order 61) is queued by each top-producing center while the tribe
                // has no capitol. Tied centers may all queue it in the same pass.
                if (!t.bCapitol)
                {
                    if (bMax)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        tc.OrderList.Add(btn);
                    }
                }

                iStructure++;
                // The extra step skips number 62, so the metal sphere is order 63 and checks
                // Building[62].
                iStructure++;
                // The metal sphere demands center BC above 10, production above 50, and pop above
                // 10 or Climate above 7.
                if (tc.BC > 10 && t.bMetalSphere && !(bool)tc.Building[62] && tc.Production > 50)
                {
                    if (p1.Pop > 10 || p1.Climate > 7)
                    {
                        btn = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iStructure + 1);
                        if (onx == tc.OrderList.Count)
                        {
                            tc.OrderList.Add(btn);
                        }
                    }
                }

                iStructure++;

                // Writes the center, with its new orders, back into slot i.
                t.TownCenter[i] = tc;
            }
        }
        catch (Exception ex)
        {
            // The message is only reported. Whatever was queued or paid before the failure stays
            // in place.
            Report("KI3:" + ex.Message);
        }
    }

}
