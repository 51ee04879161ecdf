/*
 * Queues automatic build orders for one town center of one tribe. It looks up the tribe, the town
 * center and the planet it sits on, then checks a long run of upgrade slots. For each slot it
 * tests a tribe unlock flag, whether the town center's Building flag for that slot is already set,
 * and thresholds on production, BC, waste or population. A slot that passes, and whose bAutobuild
 * flag is set for this tribe, adds a "PeonUpgrade" string to tc.OrderList. Most slots inside the
 * BC block are also rationed so that at most one of them is queued per call, and the method ends
 * by writing tc back into the tribe's TownCenter list.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// s is a 0-based index into TR and t a 0-based index into that tribe's TownCenter list;
        /// both are written 1-based into every order string. Nothing is returned: the only effects
        /// are entries appended to tc.OrderList and the final write-back of tc.
        /// </summary>
        public void AutoTC(int s, int t)
        {
            // The planet lookup chains through the town center's own g, s and p indices (galaxy,
            // star, planet), so these must point at an existing planet or the casts and indexing
            // fail before any order is queued.
            Tribe tribe = (Tribe)this.TR[s];
            TC tc = (TC)tribe.TownCenter[t];
            GalaxyStruct galaxy = (GalaxyStruct)this.Universe.Galaxy[tc.g];
            StarStruct star = (StarStruct)galaxy.Star[tc.s];
            PlanetStruct planet = (PlanetStruct)star.Planet[tc.p];
            string citem = "";
            // UT is indexed from 0 while the order string carries index + 1, and the same index
            // selects the tc.Building flag. For example, slot 5 for s = 0 and t = 2 yields
            // "PeonUpgrade1;3;6".
            UpgradeTyp upgrade = (UpgradeTyp)this.UT[5];
            // Slot 5 is offered under either of two conditions: Government % 4 is 0 or 1, or the
            // planet holds more than 4 population. It also needs the tribe's autobuild flag and a
            // clear Building[5]. This check and the next one run even when production is zero or
            // below.
            if ((bool)upgrade.bAutobuild[s] && (tribe.Government % 4 < 2 || planet.Pop > 4) && !(bool)tc.Building[5])
            {
                citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(6);
                tc.OrderList.Add(citem);
            }
            // The numN counters track the current slot: 6 here, 7 after num2, and 9 once num4 is
            // reached. From slot 9 onward each counter gives the UT index, and the order string
            // adds one to it.
            int num = 6;
            upgrade = (UpgradeTyp)this.UT[6];
            // Slot 6 needs only the bAutomatedFactories unlock, autobuild and a clear Building[6],
            // with no production or population threshold.
            if ((bool)upgrade.bAutobuild[s] && tribe.bAutomatedFactories && !(bool)tc.Building[6])
            {
                citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(7);
                tc.OrderList.Add(citem);
            }
            // Everything from here on, including the write-back of tc at the end, runs only when
            // the town center has positive production.
            if (tc.Production > 0.0f)
            {
                upgrade = (UpgradeTyp)this.UT[8];
                // Slot 8 is checked before slot 7, so a hydroponics order is queued ahead of a
                // research lab order. A Lithovore tribe is never offered slot 8.
                if ((bool)upgrade.bAutobuild[s] && tribe.bHydroponicFarms && (!tribe.Lithovore && !(bool)tc.Building[8]))
                {
                    citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(9);
                    tc.OrderList.Add(citem);
                }
                int num2 = num + 1;
                upgrade = (UpgradeTyp)this.UT[7];
                if ((bool)upgrade.bAutobuild[s] && tribe.bResearchLab && !(bool)tc.Building[7])
                {
                    citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(8);
                    tc.OrderList.Add(citem);
                }
                int num3 = num2 + 1;
                int num4 = num3 + 1;
                // Slots 2, 3 and 4 form one else-if chain, so a single call can consider only one
                // of them. All three need CommandPointsTotal below CommandPointsUsed. Slot 2 is
                // picked when none of Building[2..4] is set and production exceeds 10. If that
                // branch matches but UT[2] is not on autobuild, nothing is queued and slots 3 and
                // 4 are not tried.
                if (!(bool)tc.Building[2] && !(bool)tc.Building[3] && (!(bool)tc.Building[4] && (double)tc.Production > 10.0) && tribe.CommandPointsTotal < tribe.CommandPointsUsed)
                {
                    citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(3);
                    upgrade = (UpgradeTyp)this.UT[2];
                    if ((bool)upgrade.bAutobuild[s])
                        tc.OrderList.Add(citem);
                }
                else if (tribe.bBattleStation && !(bool)tc.Building[3] && (!(bool)tc.Building[4] && (double)tc.Production > 15.0) && tribe.CommandPointsTotal < tribe.CommandPointsUsed)
                {
                    // Slot 3 is reached when slot 2's condition fails, for example when
                    // Building[2] is already set. It needs bBattleStation, a clear Building[3] and
                    // Building[4], and production above 15. With production 18 and Building[2]
                    // set, this branch queues order 4.
                    citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(4);
                    upgrade = (UpgradeTyp)this.UT[3];
                    if ((bool)upgrade.bAutobuild[s]) tc.OrderList.Add(citem);
                }
                else if (tribe.bStarFortress && !(bool)tc.Building[4] && (double)tc.Production > 20.0 && tribe.CommandPointsTotal < tribe.CommandPointsUsed)
                {
                    // Slot 4 is the last option in the chain. It needs bStarFortress, a clear
                    // Building[4] and production above 20, so a production of 18 queues nothing
                    // here.
                    citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(5);
                    upgrade = (UpgradeTyp)this.UT[4];
                    if ((bool)upgrade.bAutobuild[s])
                        tc.OrderList.Add(citem);
                }
                // The remaining slots, 9 through 49, are only considered when the town center's BC
                // exceeds 1.
                if ((double)tc.BC > 1.0)
                {
                    // count records the queue length after all earlier orders, so those orders do
                    // not block this block. Most slots below add only while OrderList.Count still
                    // equals count, which lets at most one of them be queued per call: the first
                    // in source order whose conditions pass.
                    int count = tc.OrderList.Count;
                    // Slot 9 carries no count guard, so it is always queued when its conditions
                    // hold. Once it is added the list no longer matches count, and every guarded
                    // slot after it is skipped for this call.
                    if (tribe.bFighterGarrison && !(bool)tc.Building[9] && (double)tc.Production > 5.0 && (planet.Pop > 7 && (double)tc.BC > 4.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num4 + 1);
                        upgrade = (UpgradeTyp)this.UT[num4];
                        if ((bool)upgrade.bAutobuild[s])
                            tc.OrderList.Add(citem);
                    }
                    int num5 = num4 + 1;
                    // Slot 10 is skipped for Lithovore tribes. It joins the one-per-call rationing
                    // through the count comparison on its add.
                    if (tribe.bSubterranFarms && !tribe.Lithovore && !(bool)tc.Building[10] && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num5 + 1);
                        upgrade = (UpgradeTyp)this.UT[num5];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num6 = num5 + 1;
                    if (tribe.bRoboMinerPlant && !(bool)tc.Building[11] && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num6 + 1);
                        upgrade = (UpgradeTyp)this.UT[num6];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num7 = num6 + 1;
                    if (tribe.bRoboticFactory && !(bool)tc.Building[12] && (double)tc.Production > 15.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num7 + 1);
                        upgrade = (UpgradeTyp)this.UT[num7];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num8 = num7 + 1;
                    if (tribe.bDeepCoreMining && !(bool)tc.Building[13] && (double)tc.Production > 20.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num8 + 1);
                        upgrade = (UpgradeTyp)this.UT[num8];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num9 = num8 + 1;
                    if (tribe.bPlanetarySuperComputer && !(bool)tc.Building[14] && (double)tc.Production > 5.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num9 + 1);
                        upgrade = (UpgradeTyp)this.UT[num9];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num10 = num9 + 1;
                    if (tribe.bAutoLab && !(bool)tc.Building[15] && (double)tc.Production > 5.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num10 + 1);
                        upgrade = (UpgradeTyp)this.UT[num10];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num11 = num10 + 1;
                    // Slot 16 is offered only when population is above MaxPop - 2, that is, when
                    // the planet is close to full. For MaxPop 12, Pop must exceed 10.
                    if (tribe.bBiospheres && !(bool)tc.Building[16] && planet.Pop > planet.MaxPop - 2)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num11 + 1);
                        upgrade = (UpgradeTyp)this.UT[num11];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num12 = num11 + 1;
                    if (tribe.bSpaceport && !(bool)tc.Building[17] && (double)tc.Production > 1.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num12 + 1);
                        upgrade = (UpgradeTyp)this.UT[num12];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num13 = num12 + 1;
                    // The waste-driven slots step up by threshold: slot 18 above 2 waste, slot 19
                    // above 4 and slot 38 above 6. Waste of 5 therefore qualifies for 18 and 19
                    // but not 38, and the count guard still allows only one of them.
                    if ((double)tc.Waste > 2.0 && tribe.bPollutionPreprocessor && !(bool)tc.Building[18])
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num13 + 1);
                        upgrade = (UpgradeTyp)this.UT[num13];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num14 = num13 + 1;
                    if ((double)tc.Waste > 4.0 && tribe.bAtmosphericRenewer && !(bool)tc.Building[19])
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num14 + 1);
                        upgrade = (UpgradeTyp)this.UT[num14];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num15 = num14 + 1;
                    // Slot 20 needs at least one farmer on the town center, a tribe that is not
                    // Lithovore, and production above 1.
                    if (tc.Farmer > 0 && !tribe.Lithovore && (tribe.bSoilEnrichment && !(bool)tc.Building[20]) && (double)tc.Production > 1.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num15 + 1);
                        upgrade = (UpgradeTyp)this.UT[num15];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num16 = num15 + 1;
                    // HighG tribes never get slot 21. Once !HighG holds, the gravity test reduces
                    // as follows: a LowG tribe needs planet Gravity other than 0, and any other
                    // tribe needs Gravity other than 1. For example, a non-LowG tribe on a Gravity
                    // 2 planet qualifies.
                    if (tribe.bGravityGenerator && !tribe.HighG && (!(bool)tc.Building[21] && !tribe.HighG) && (tribe.LowG || tribe.HighG || planet.Gravity != 1) && (!tribe.LowG || planet.Gravity != 0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num16 + 1);
                        upgrade = (UpgradeTyp)this.UT[num16];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num17 = num16 + 1;
                    if (tribe.bGroundBatteries && !(bool)tc.Building[22] && ((double)tc.Production > 15.0 && planet.Pop > 9))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num17 + 1);
                        upgrade = (UpgradeTyp)this.UT[num17];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num18 = num17 + 1;
                    if (tribe.bMissileBase && !(bool)tc.Building[23] && (planet.Pop > 5 && (double)tc.BC > 3.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num18 + 1);
                        upgrade = (UpgradeTyp)this.UT[num18];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num19 = num18 + 1;
                    // Slots 24, 25 and 26 are ranked so that a set flag on a higher slot blocks
                    // the lower ones. Slot 24 needs all three flags clear, slot 25 needs 25 and 26
                    // clear, and slot 26 needs only its own clear. All three also need population
                    // above 3 or climate above 7.
                    if (tribe.bRadiationShield && !(bool)tc.Building[24] && (!(bool)tc.Building[25] && !(bool)tc.Building[26]) && (planet.Pop > 3 || planet.Climate > 7))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num19 + 1);
                        upgrade = (UpgradeTyp)this.UT[num19];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num20 = num19 + 1;
                    if (tribe.bFLuxShield && !(bool)tc.Building[25] && (!(bool)tc.Building[26] && (double)tc.Production > 10.0) && (planet.Pop > 3 || planet.Climate > 7))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num20 + 1);
                        upgrade = (UpgradeTyp)this.UT[num20];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num21 = num20 + 1;
                    if (tribe.bBarrierShield && !(bool)tc.Building[26] && (double)tc.Production > 15.0 && (planet.Pop > 3 || planet.Climate > 7))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num21 + 1);
                        upgrade = (UpgradeTyp)this.UT[num21];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num22 = num21 + 1;
                    // Slot 27 is unlocked by entry 15 of the tribe's Weapon list rather than by a
                    // named flag, and it needs production above 25.
                    if ((bool)tribe.Weapon[15] && !(bool)tc.Building[27] && (double)tc.Production > 25.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num22 + 1);
                        upgrade = (UpgradeTyp)this.UT[num22];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num23 = num22 + 1;
                    if (tribe.bSpaceAcademy && !(bool)tc.Building[28] && (double)tc.Production > 10.0 && (double)tc.BC > 6.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num23 + 1);
                        upgrade = (UpgradeTyp)this.UT[num23];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num24 = num23 + 1;
                    if (tribe.bAstroUniversity && !(bool)tc.Building[29] && planet.Pop > 5)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num24 + 1);
                        upgrade = (UpgradeTyp)this.UT[num24];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num25 = num24 + 1;
                    if (tribe.bWeatherControlSystem && !tribe.Lithovore && (!(bool)tc.Building[30] && (double)tc.Production > 20.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num25 + 1);
                        upgrade = (UpgradeTyp)this.UT[num25];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num26 = num25 + 1;
                    if (tribe.bPlanetaryStockExchange && !(bool)tc.Building[31] && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num26 + 1);
                        upgrade = (UpgradeTyp)this.UT[num26];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num27 = num26 + 1;
                    // Slot 32 is skipped for Subterran tribes. It is offered on a planet whose
                    // MaxPop exceeds 7 while population is under half of MaxPop.
                    if (tribe.bCloningCenter && !tribe.Subterran && (!(bool)tc.Building[32] && planet.Pop < planet.MaxPop / 2 && planet.MaxPop > 7))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num27 + 1);
                        upgrade = (UpgradeTyp)this.UT[num27];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num28 = num27 + 1;
                    // flag marks planet climates 2 through 7 inclusive. Only those climates make
                    // slot 33 eligible.
                    bool flag = false;
                    switch (planet.Climate)
                    {
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                        case 7:
                            flag = true;
                            break;
                    }
                    // Slot 33 adds without the count guard, so it can be queued in the same call
                    // as one guarded slot. It does not count against that guarded slot either,
                    // because the guarded checks after it compare against the original count.
                    if (flag && tribe.bTerraforming && !(bool)tc.Building[33] && (flag && (double)tc.Production > 1.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num28 + 1);
                        upgrade = (UpgradeTyp)this.UT[num28];
                        if ((bool)upgrade.bAutobuild[s])
                            tc.OrderList.Add(citem);
                    }
                    int num29 = num28 + 1;
                    // Slots 34 and 35 are both withheld when Government % 4 equals 3. Slot 34
                    // needs production above 10 and slot 35 production above 15.
                    if (tribe.bHoloSimulator && !(bool)tc.Building[34] && ((double)tc.Production > 10.0 && tribe.Government % 4 != 3))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num29 + 1);
                        upgrade = (UpgradeTyp)this.UT[num29];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num30 = num29 + 1;
                    if (tribe.bPleasureDome && !(bool)tc.Building[35] && ((double)tc.Production > 15.0 && tribe.Government % 4 != 3))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num30 + 1);
                        upgrade = (UpgradeTyp)this.UT[num30];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num31 = num30 + 1;
                    if (tribe.bGalacticCyberNet && !(bool)tc.Building[36] && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num31 + 1);
                        upgrade = (UpgradeTyp)this.UT[num31];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num32 = num31 + 1;
                    if ((double)tc.BC > 20.0 && tribe.bArtemisSystemNet && (!(bool)tc.Building[37] && (double)tc.Production > 20.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num32 + 1);
                        upgrade = (UpgradeTyp)this.UT[num32];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num33 = num32 + 1;
                    if ((double)tc.Waste > 6.0 && tribe.bCoreWasteDumps && !(bool)tc.Building[38])
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num33 + 1);
                        upgrade = (UpgradeTyp)this.UT[num33];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    // num34 (39) is stepped over, so the next check uses slot 40. No order for
                    // UT[39] is ever queued by this method.
                    int num34 = num33 + 1;
                    int num35 = num34 + 1;
                    if (tribe.bArmorBarracks && !(bool)tc.Building[40] && (double)tc.Production > 5.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num35 + 1);
                        upgrade = (UpgradeTyp)this.UT[num35];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num36 = num35 + 1;
                    // flag1 becomes true when any planet of the same star, including this one, has
                    // a climate above 9. Slot 41 requires it, and unlike its neighbours slot 41
                    // checks no Building flag.
                    bool flag1 = false;
                    for (int index = 0; index < star.Planet.Count; ++index)
                    {
                        PlanetStruct oldPlanet = (PlanetStruct)star.Planet[index];
                        if (oldPlanet.Climate > 9)
                            flag1 = true;
                    }
                    if (tribe.bPlanetConstruction && flag1 && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num36 + 1);
                        upgrade = (UpgradeTyp)this.UT[num36];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num37 = num36 + 1;
                    if (tribe.bRecyclotron && !(bool)tc.Building[42] && planet.Pop > 3)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num37 + 1);
                        upgrade = (UpgradeTyp)this.UT[num37];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num38 = num37 + 1;
                    // Slots 43 to 45 add without the count guard and check no Building flag. Each
                    // counts the current queue length as if every queued order adds one head, so
                    // each add tightens the next check. For example, with Pop 8, no androids, one
                    // queued order and MaxPop 10, slot 43 passes (9 < 10) but slot 44 then fails
                    // (10 < 10).
                    if (!tribe.Lithovore && tribe.bAndroidFarmer && planet.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count < planet.MaxPop)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num38 + 1);
                        upgrade = (UpgradeTyp)this.UT[num38];
                        if ((bool)upgrade.bAutobuild[s])
                            tc.OrderList.Add(citem);
                    }
                    int num39 = num38 + 1;
                    // Unlike slot 43, slot 44 has no Lithovore exclusion.
                    if (tribe.bAndroidResearcher && planet.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count < planet.MaxPop)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num39 + 1);
                        upgrade = (UpgradeTyp)this.UT[num39];
                        if ((bool)upgrade.bAutobuild[s])
                            tc.OrderList.Add(citem);
                    }
                    int num40 = num39 + 1;
                    if (tribe.bAndroidWorker && planet.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count < planet.MaxPop)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num40 + 1);
                        upgrade = (UpgradeTyp)this.UT[num40];
                        if ((bool)upgrade.bAutobuild[s])
                            tc.OrderList.Add(citem);
                    }
                    int num41 = num40 + 1;
                    // Slot 46 is queued only for a food deficit, shown by a negative FoodPlus. It
                    // also needs production above 20 and BC above 20.
                    if (tribe.bFoodReplicators && !(bool)tc.Building[46] && (double)tc.Production > 20.0 && ((double)tc.FoodPlus < 0.0 && (double)tc.BC > 20.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num41 + 1);
                        upgrade = (UpgradeTyp)this.UT[num41];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num42 = num41 + 1;
                    if (tribe.bAlienManagementCenter && !(bool)tc.Building[47] && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num42 + 1);
                        upgrade = (UpgradeTyp)this.UT[num42];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num43 = num42 + 1;
                    // Slot 48 is offered only on a planet whose climate is exactly 1.
                    if (tribe.bGayaTransformation && !(bool)tc.Building[48] && planet.Climate == 1 && (double)tc.Production > 10.0)
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num43 + 1);
                        upgrade = (UpgradeTyp)this.UT[num43];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                    int num44 = num43 + 1;
                    // Slot 49 is the last guarded slot. It needs production above 25 and BC above
                    // 10.
                    if (tribe.bWarpInterdictor && !(bool)tc.Building[49] && ((double)tc.Production > 25.0 && (double)tc.BC > 10.0))
                    {
                        citem = "PeonUpgrade" + Convert.ToString(s + 1) + ";" + Convert.ToString(t + 1) + ";" + Convert.ToString(num44 + 1);
                        upgrade = (UpgradeTyp)this.UT[num44];
                        if ((bool)upgrade.bAutobuild[s] && count == tc.OrderList.Count)
                            tc.OrderList.Add(citem);
                    }
                }
                // Stores tc back into slot t of the tribe's TownCenter list. This assignment sits
                // inside the production > 0 branch, so it is skipped when production is zero or
                // below.
                tribe.TownCenter[t] = (object)tc;
            }
        }
    }
}
