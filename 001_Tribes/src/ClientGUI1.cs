/*
 * Manages each tribe's town centers (TC entries). InitTCTyp fills the TCT catalog, and a TC's Typ
 * is its position in that list. CreateTC places a new TC on the gameBoard and in its tribe's
 * TownCenter list, and CalculateTC recomputes one TC's upkeep, food, production, research, BC and
 * morale from its planet, tribe traits, leader and buildings. MoveTC and StopTCs move TCs and
 * clear their moved mark, and the Look4 methods find TCs by Manhattan distance. TCT must be filled
 * before CreateTC or MoveTC run, since both index it by Typ. TCs and tribes are read out of
 * ArrayLists by cast, changed as locals and assigned back into their slot, and new edits must keep
 * that write-back.
 */
namespace Tribes
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// Fills TCT with six base types in a fixed order: 0 StarBase, 1 Battlestation, 2 Colony, 3
        /// Outpost, 4 Star Fortress, 5 Metal Sphere. Each TC stores that index in Typ, and CreateTC
        /// tests Typ == 3 for outposts, so inserting or reordering entries shifts the meaning of
        /// every stored Typ. Calling this twice appends a second set after the first.
        /// </summary>
        public void InitTCTyp()
        {
            // Every block assigns the same fields, so a field added to TCTyp must be set in each
            // block; otherwise it keeps its default, or the Star Fortress value in the Metal
            // Sphere block.
            TCTyp typ;
            typ = new TCTyp();
            typ.MaxStructure = 2000;
            typ.Name = "StarBase";
            // Horizont is the scan radius that MoveTC passes to ClearHorizont after adding the
            // tribe's BaseScanRange and SubSpaceLevel.
            typ.Horizont = 7;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 15;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 200;
            // Animation is a base tile index; CreateTC and MoveTC add the tribe's BannerColor to
            // it to pick the gameBoard Middle tile.
            typ.Animation = 440;
            typ.AnimationSelect = 400;
            this.TCT.Add(typ);
            typ = new TCTyp();
            typ.Name = "Battlestation";
            typ.MaxStructure = 2000;
            typ.Horizont = 8;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 5;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 10;
            typ.Animation = 440;
            typ.AnimationSelect = 410;
            this.TCT.Add(typ);
            typ = new TCTyp();
            typ.Name = "Colony";
            typ.MaxStructure = 2000;
            typ.Horizont = 6;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 15;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 200;
            typ.Animation = 440;
            typ.AnimationSelect = 440;
            this.TCT.Add(typ);
            typ = new TCTyp();
            typ.Name = "Outpost";
            typ.MaxStructure = 1000;
            typ.Horizont = 5;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 5;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 10;
            typ.Animation = 480;
            typ.AnimationSelect = 480;
            // Outpost lands at index 3, the value CreateTC checks when a new TC is placed on a
            // live outpost's square.
            this.TCT.Add(typ);
            typ = new TCTyp();
            typ.Name = "Star Fortress";
            typ.MaxStructure = 2000;
            typ.Horizont = 10;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 5;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 10;
            typ.Animation = 440;
            typ.AnimationSelect = 440;
            this.TCT.Add(typ);
            // This block starts from the "Star Fortress" values and changes some of them; TCTyp is
            // a struct, so the list keeps two separate entries.
            typ.Name = "Metal Sphere";
            typ.MaxStructure = 10000;
            typ.Horizont = 9;
            typ.Attack = 0;
            typ.Range = 0;
            typ.MaxReload = 10;
            typ.MaxPopulation = 5;
            typ.MaxMagic = 0;
            typ.w = 1;
            typ.h = 1;
            typ.ProductionTime = 10;
            typ.Animation = 440;
            typ.AnimationSelect = 1619;
            this.TCT.Add(typ);
            // Logs each name with its list index, which is the Typ value stored in TCs of that
            // kind.
            for (int i = 0; i < this.TCT.Count; i++)
            {
                TCTyp yp2 = (TCTyp) this.TCT[i];
                this.Report(yp2.Name + ": " + i);
            }
            this.Report(this.TCT.Count + " Bases loaded.");
        }

        /// <summary>
        /// Takes a tribe index s and a peon index p into that tribe's P list. It acts only when the
        /// peon's PeonTyp has zero Engines. For each live TC sharing the peon's g, s and p
        /// coordinates, it looks for another live peon of the tribe at the same spot; if there is
        /// none, it clears Building slots 2, 3 and 4 of that TC. The report is written for every
        /// matching TC when DETAIL is above zero, whether or not the flags were cleared.
        /// </summary>
        public void CheckTC4LostBase(int s, int p)
        {
            int num2;
            Tribe tribe = (Tribe) this.TR[s];
            Peon peon = (Peon) tribe.P[p];
            PeonTyp typ = (PeonTyp) this.PT[peon.Typ];
            if (typ.Engines == 0)
            {
                for (num2 = 0; num2 < tribe.TownCenter.Count; num2++)
                {
                    TC tc = (TC) tribe.TownCenter[num2];
                    if (((tc.Live > 0) && (tc.g == peon.g)) && ((tc.s == peon.s) && (tc.p == peon.p)))
                    {
                        bool flag = false;
                        // Scans the whole P list and skips only index p itself, so any second live
                        // peon at the same location keeps the buildings, whatever its engines.
                        for (int i = 0; i < tribe.P.Count; i++)
                        {
                            if (p != i)
                            {
                                Peon peon2 = (Peon) tribe.P[i];
                                if (((peon2.Live > 0) && (peon2.g == peon.g)) && ((peon2.s == peon.s) && (peon2.p == peon.p)))
                                {
                                    flag = true;
                                }
                            }
                        }
                        if (!flag)
                        {
                            tc.Building[2] = false;
                            tc.Building[3] = false;
                            tc.Building[4] = false;
                            // Writes the TC back into its slot and the tribe back into TR, so the
                            // changed entries replace the ones read at the top.
                            tribe.TownCenter[num2] = tc;
                            this.TR[s] = tribe;
                        }
                        if (this.DETAIL > 0)
                        {
                            this.Report(tc.Name + " lost starbase");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clears bMoved on every TC of the first Universe.Players tribes; MoveTC sets it to true,
        /// so this resets the mark MoveTC leaves.
        /// </summary>
        public void StopTCs()
        {
            for (int i = 0; i < this.Universe.Players; i++)
            {
                Tribe tribe = (Tribe) this.TR[i];
                for (int j = 0; j < tribe.TownCenter.Count; j++)
                {
                    TC tc = (TC) tribe.TownCenter[j];
                    tc.bMoved = false;
                    tribe.TownCenter[j] = tc;
                }
                this.TR[i] = tribe;
            }
        }

        /// <summary>
        /// Recomputes the economy of TC tcnr of tribe spnr; a TC whose Live is zero or less is left
        /// untouched. One pass over the buildings collects bonuses into locals, which are then
        /// applied in a fixed order: upkeep and climate surcharge, per-worker rates, production and
        /// research totals, government morale, gravity penalty, waste, BC, morale scaling, leader
        /// percentages, food balance, taxes, then the optional production-to-food conversion. Each
        /// later step works on the already modified Production, so moving a step changes results.
        /// </summary>
        public void CalculateTC(int spnr, int tcnr)
        {
            Tribe tribe = (Tribe)this.TR[spnr];
            TC tc = (TC)tribe.TownCenter[tcnr];
            if (tc.Live > 0)
            {
                GalaxyStruct galaxy = (GalaxyStruct)this.Universe.Galaxy[tc.g];
                StarStruct star = (StarStruct)galaxy.Star[tc.s];
                PlanetStruct planetstruct = (PlanetStruct)star.Planet[tc.p];
                // num collects upkeep: the Maintenance of every built upgrade. It is later raised
                // on hostile climates, stored in tc.Maintenance and subtracted from BC.
                int num = 0;
                // num2 is flat BC income: the planet's Pop for FantasticTrader tribes plus the
                // leader's Megawealth.
                int num2 = 0;
                if (tribe.FantasticTrader)
                {
                    num2 += planetstruct.Pop;
                }
                // num3 is flat food from buildings, num4 flat production and num5 flat research;
                // each is added on top of the per-worker output.
                int num3 = 0;
                int num4 = 0;
                int num5 = 0;
                // num6 multiplies population income. It starts at 1 and gains 0.5 from
                // GalacticCurrencyEchange, 0.5 from building 17 and 1 from building 31, so all
                // three together give 3.
                float num6 = 1f;
                if (tribe.bGalacticCurrencyEchange)
                {
                    num6 += 0.5f;
                }
                // num7 scales waste. It is 1 by default, lowered by buildings 18 and 19 (both
                // together leave 0.25), and forced to 0 by building 38 or a Tolerant tribe.
                float num7 = 1f;
                // num8, num9 and num10 are extra food, industry and research per farmer, worker
                // and scientist; they also act as factors in android output.
                int num8 = 0;
                if (tribe.bBiomorphicFungi)
                {
                    num8++;
                }
                int num9 = 0;
                if (tribe.bMicroliteConstruction)
                {
                    num9++;
                }
                int num10 = 0;
                if (tribe.bHeightenedIntelligence)
                {
                    num10++;
                }
                // num11 becomes the planet's MaxPop. It is the starting value plus twice Size for
                // Subterran tribes. For Tolerant tribes, or Aquatic ones with Climate below 5, it
                // is replaced by (Size + 1) * 4 when Climate is above 0, which drops the Subterran
                // bonus. It then gains 5 for AdvancedCityPlanning and 2 for building 16. Example:
                // Size 2, Climate 3 and Aquatic give 12, or 17 with city planning.
                int num11 = planetstruct.MaxPopStart;
                if (tribe.Subterran)
                {
                    num11 += planetstruct.Size * 2;
                }
                if (tribe.Tolerant || (tribe.Aquatic && (planetstruct.Climate < 5)))
                {
                    if (planetstruct.Climate > 0)
                    {
                        num11 = (planetstruct.Size + 1) * 4;
                    }
                }
                if (tribe.bAdvancedCityPlanning)
                {
                    num11 += 5;
                }
                if (tc.Leader > 0)
                {
                    LeaderTyp typ = (LeaderTyp) this.L[tc.Leader];
                    num5 += typ.Researcher;
                    num2 += typ.Megawealth;
                }
                // flag turns the gravity penalty on and flag2 the climate upkeep surcharge; both
                // start off for Tolerant tribes. Building 21 clears flag, and building 24, 25 or
                // 26 clears flag2.
                bool flag = !tribe.Tolerant;
                bool flag2 = !tribe.Tolerant;
                int num13 = 0;
                int num14 = 0;
                int num15 = 0;
                // Building holds one bool per UpgradeTyp in UT, so index i both selects the
                // upgrade's Maintenance and picks its case below; indexes without a case only add
                // upkeep in this loop.
                for (int i = 0; i < tc.Building.Count; i++)
                {
                    if (((bool) tc.Building[i]) == true)
                    {
                        UpgradeTyp typ2 = (UpgradeTyp) this.UT[i];
                        num += typ2.Maintenance;
                        switch (i)
                        {
                            case 6:
                                num4 += 5;
                                num9++;
                                break;

                            case 7:
                                num5 += 5;
                                num10++;
                                break;

                            case 8:
                                num3 += 2;
                                break;

                            case 10:
                                num3 += 4;
                                break;

                            case 11:
                                num4 += 10;
                                num9 += 2;
                                break;

                            case 12:
                                // Building 12 yields production by the planet's Mineral grade: 5,
                                // 8, 10, 15 or 20 for grades 0 to 4, and 5 for any other value.
                                switch (planetstruct.Mineral)
                                {
                                    case 0:
                                        num4 += 5;
                                        break;

                                    case 1:
                                        num4 += 8;
                                        break;

                                    case 2:
                                        num4 += 10;
                                        break;

                                    case 3:
                                        num4 += 15;
                                        break;

                                    case 4:
                                        num4 += 20;
                                        break;
                                    default:
                                        num4 += 5;
                                        break;
                                }
                                break;

                            case 13:
                                num4 += 15;
                                num9 += 3;
                                break;

                            case 14:
                                num5 += 10;
                                num10 += 2;
                                break;

                            case 15:
                                num5 += 30;
                                break;

                            case 0x10:
                                num11 += 2;
                                break;

                            case 0x11:
                                num6 += 0.5f;
                                break;

                            case 0x12:
                                num7 -= 0.25f;
                                break;

                            case 0x13:
                                num7 -= 0.5f;
                                break;

                            case 20:
                                num8++;
                                break;

                            case 0x15:
                                flag = false;
                                break;

                            case 0x18:
                                flag2 = false;
                                break;

                            case 0x19:
                                flag2 = false;
                                break;

                            case 0x1a:
                                flag2 = false;
                                break;

                            case 0x1d:
                                num8++;
                                num9++;
                                num10++;
                                break;

                            case 30:
                                num8 += 2;
                                break;

                            case 0x1f:
                                num6++;
                                break;

                            case 0x24:
                                num5 += 15;
                                num10 += 3;
                                break;

                            case 0x26:
                                num7 = 0f;
                                break;
                        }
                    }
                }
                // Tolerant tribes never produce waste, regardless of buildings.
                if (tribe.Tolerant)
                {
                    num7 = 0f;
                }
                // Stores the computed MaxPop into the planet entry in star.Planet on every call,
                // so the value follows the current buildings and technologies.
                planetstruct.MaxPop = num11;
                star.Planet[tc.p] = planetstruct;
                // The surcharge uses integer division: upkeep 22 becomes 27 on Climate 8 (22 / 4 =
                // 5) and 33 on Climate 9.
                if (flag2)
                {
                    switch (planetstruct.Climate)
                    {
                        case 8:
                            num += num / 4;
                            break;

                        case 9:
                            num += num / 2;
                            break;
                    }
                }
                tc.Maintenance = num;
                // Climate sets food per farmer, each value plus the tribe's Farming and num8. The
                // base is 3 on Climate 0, 2 on Climates 1 to 3 (3 for Aquatic), 1 on Climate 4 (2
                // for Aquatic) and 1 on Climates 5 and 6; Climate 7 and above yields none.
                // Example: Climate 2, Farming 1, num8 1, not Aquatic gives 4 per farmer.
                switch (planetstruct.Climate)
                {
                    case 0:
                        tc.Foodperfarmer = 3f + (tribe.Farming + num8);
                        // num8 is a factor here, so android farmers produce nothing unless it is
                        // above zero. Two androids with num8 1 on Climate 0 give 6 food.
                        num13 = tc.iAndroidFarmers * 3 * num8;
                        break;

                    case 1:
                        if (!tribe.Aquatic)
                        {
                            tc.Foodperfarmer = 2f + (tribe.Farming + num8);
                            num13 = tc.iAndroidFarmers * 3 * num8;
                        }
                        else
                        {
                            tc.Foodperfarmer = 3f + (tribe.Farming + num8);
                            num13 = tc.iAndroidFarmers * 3 * num8;
                        }
                        break;

                    case 2:
                    case 3:
                        if (!tribe.Aquatic)
                        {
                            tc.Foodperfarmer = 2f + (tribe.Farming + num8);
                            num13 = (tc.iAndroidFarmers * 2) * num8;
                        }
                        else
                        {
                            tc.Foodperfarmer = 3f + (tribe.Farming + num8);
                            num13 = (tc.iAndroidFarmers * 2) * num8;
                        }
                        break;

                    case 4:
                        if (!tribe.Aquatic)
                        {
                            tc.Foodperfarmer = 1f + (tribe.Farming + num8);
                            num13 = tc.iAndroidFarmers * num8;
                        }
                        else
                        {
                            tc.Foodperfarmer = 2f + (tribe.Farming + num8);
                            num13 = tc.iAndroidFarmers * num8;
                        }
                        break;

                    case 5:
                    case 6:
                        tc.Foodperfarmer = 1f + (tribe.Farming + num8);
                        num13 = tc.iAndroidFarmers * num8;
                        break;

                    case 7:
                    case 8:
                    case 9:
                        tc.Foodperfarmer = 0f;
                        break;

                    default:
                        tc.Foodperfarmer = 0f;
                        break;
                }
                // Mineral grades 0 to 4 set a base of 1, 2, 3, 5 or 8 industry per worker, plus
                // Industry and num9. Android workers get the same base plus num9 but not the
                // tribe's Industry. Any other grade gives no per-worker industry, and num14 stays
                // 0.
                switch (planetstruct.Mineral)
                {
                    case 0:
                        tc.Industryperworker = 1f + (tribe.Industry + num9);
                        num14 = (1 + num9) * tc.iAndroidWorkers;
                        break;

                    case 1:
                        tc.Industryperworker = 2f + (tribe.Industry + num9);
                        num14 = (2 + num9) * tc.iAndroidWorkers;
                        break;

                    case 2:
                        tc.Industryperworker = 3f + (tribe.Industry + num9);
                        num14 = (3 + num9) * tc.iAndroidWorkers;
                        break;

                    case 3:
                        tc.Industryperworker = 5f + (tribe.Industry + num9);
                        num14 = (5 + num9) * tc.iAndroidWorkers;
                        break;

                    case 4:
                        tc.Industryperworker = 8f + (tribe.Industry + num9);
                        num14 = (8 + num9) * tc.iAndroidWorkers;
                        break;
                    default:
                        tc.Industryperworker = 0f;
                        break;
                }
                // Example: num4 5 and 4 workers at 4 per worker with no androids give 21.
                tc.Production = (num4 + (tc.Worker * tc.Industryperworker)) + num14;
                // For tribe indexes at or above SpAnz, production is scaled by Difficulty / 3, so
                // Difficulty 3 leaves it unchanged and 6 doubles it; research gets the same
                // scaling below.
                if (spnr >= this.SpAnz)
                {
                    tc.Production = (tc.Production * this.Universe.Difficulty) / 3f;
                }
                if (planetstruct.Artefacts)
                {
                    num10 += 2;
                }
                // Scientists get 3 plus Science plus num10 each, and androids get 3 plus num10.
                // Artefacts on the planet add 2 to num10 for both.
                tc.Researchperscientiest = 3f + (tribe.Science + num10);
                num15 = (3 + num10) * tc.iAndroidResearchers;
                tc.Research = (num5 + (tc.Researcher * tc.Researchperscientiest)) + num15;
                if (spnr >= this.SpAnz)
                {
                    tc.Research = (tc.Research * this.Universe.Difficulty) / 3f;
                }
                // num16 is the morale percentage that later scales BC, Food, Production and
                // Research; 100 means no change. Governments 0 and 4 also halve research. Without
                // bCapitol, governments 0 and 4 start morale at 50, 1 and 5 at 65, and 2 and 6 at
                // 75.
                float num16 = 100f;
                switch (tribe.Government)
                {
                    case 0:
                    case 4:
                        tc.Research -= tc.Research / 2f;
                        if (!tribe.bCapitol)
                        {
                            num16 = 50f;
                        }
                        break;

                    case 1:
                    case 5:
                        if (!tribe.bCapitol)
                        {
                            num16 = 65f;
                        }
                        break;

                    case 2:
                        tc.Research += tc.Research / 2f;
                        tc.BC += tc.BC / 2f;
                        if (!tribe.bCapitol)
                        {
                            num16 = 75f;
                        }
                        break;

                    case 3:
                        tc.Food += tc.Food / 2f;
                        tc.Production += tc.Production / 2f;
                        break;

                    case 6:
                        tc.Research += (tc.Research / 4f) * 3f;
                        tc.BC += (tc.BC / 4f) * 3f;
                        if (!tribe.bCapitol)
                        {
                            num16 = 75f;
                        }
                        break;

                    case 7:
                        tc.Food += tc.Food;
                        tc.Production += tc.Production;
                        break;
                }
                // Governments 3 and 7 skip every morale modifier, so num16 stays 100 for them.
                if ((tribe.Government != 3) && (tribe.Government != 7))
                {
                    if (planetstruct.PopCtr < -50)
                    {
                        num16 -= 20f;
                    }
                    // Government % 4 < 2 matches governments 0, 1, 4 and 5. Those lose 20, won
                    // back by building 5 or 40, with 10 more from Psionics.
                    if ((tribe.Government % 4) < 2)
                    {
                        num16 -= 20f;
                        if (((bool) tc.Building[5]) || ((bool) tc.Building[40]))
                        {
                            num16 += 20f;
                        }
                        if (tribe.bPsionics)
                        {
                            num16 += 10f;
                        }
                    }
                    if ((bool) tc.Building[34])
                    {
                        num16 += 20f;
                    }
                    if ((bool) tc.Building[35])
                    {
                        num16 += 30f;
                    }
                    if (tc.PartyTime > 0)
                    {
                        num16 += 30f;
                    }
                    if (tribe.bVirtualRealityNetwork)
                    {
                        num16 += 20f;
                    }
                    if (tc.Leader > 0)
                    {
                        LeaderTyp typ3 = (LeaderTyp) this.L[tc.Leader];
                        num16 += typ3.SpiritualLeader;
                    }
                }
                if (tc.Revolution > 0x63)
                {
                    tc.Moral -= (tc.Revolution - 100) / 10;
                }
                // Moral takes the morale percentage, truncated to an int.
                tc.Moral = (int) num16;
                // When flag is set, gravity cuts production. Gravity 0 costs a quarter unless the
                // tribe is LowG; Gravity 1 costs a quarter only for LowG tribes; Gravity 2 costs a
                // half for LowG tribes or any tribe without HighG. A leader's Enviromentalist
                // value is the percent of that cut that is waived.
                if (flag)
                {
                    switch (planetstruct.Gravity)
                    {
                        case 0:
                            if (tc.Leader > 0)
                            {
                                LeaderTyp typ4 = (LeaderTyp)this.L[tc.Leader];
                                if (!tribe.LowG)
                                {
                                    // Example: Production 40 with Enviromentalist 50 gives a cut
                                    // of 10 - 5, leaving 35.
                                    tc.Production -= tc.Production / 4f - (tc.Production / 4f / 100f * typ4.Enviromentalist);
                                }
                            }
                            else if (!tribe.LowG)
                            {
                                tc.Production -= tc.Production / 4f;
                            }
                            break;

                        case 1:
                            if (tc.Leader > 0)
                            {
                                LeaderTyp typ5 = (LeaderTyp)this.L[tc.Leader];
                                if (tribe.LowG)
                                {
                                    tc.Production -= tc.Production / 4f - (tc.Production / 4f / 100f * typ5.Enviromentalist);
                                }
                            }
                            else if (tribe.LowG)
                            {
                                tc.Production -= tc.Production / 4f;
                            }
                            break;

                        case 2:
                            if (tribe.LowG)
                            {
                                if (tc.Leader > 0)
                                {
                                    LeaderTyp typ2 = (LeaderTyp)this.L[tc.Leader];
                                    tc.Production -= tc.Production / 2f - (tc.Production / 2f / 100f * typ2.Enviromentalist);
                                }
                                else
                                {
                                    tc.Production -= tc.Production / 2f;
                                }
                            }
                            else if (tc.Leader > 0)
                            {
                                LeaderTyp typ6 = (LeaderTyp)this.L[tc.Leader];
                                if (!tribe.HighG)
                                {
                                    tc.Production -= tc.Production / 2f - (tc.Production / 2f / 100f * typ6.Enviromentalist);
                                }
                            }
                            else if (!tribe.HighG)
                            {
                                tc.Production -= tc.Production / 2f;
                            }
                            break;
                    }
                }
                // num17 is the waste divisor: 4, or 8 with NanoDisassemblers. Waste is Production
                // / num17 * num7, less the leader's Enviromentalist percent, truncated to an int.
                // Example: Production 40 with num7 0.75 gives 7.5, so Waste is 7 and Production
                // 33.
                int num17 = 4;
                if (tribe.bNanoDisassemblers)
                {
                    num17 *= 2;
                }
                if (tc.Leader > 0)
                {
                    LeaderTyp typ7 = (LeaderTyp)this.L[tc.Leader];
                    float num18 = ((float)tc.Production / (float)num17) * num7;
                    num18 -= (num18 / 100f) * typ7.Enviromentalist;
                    tc.Waste = (int)num18;
                }
                else
                {
                    tc.Waste = (int) ((((float) tc.Production) / ((float) num17)) * num7);
                }
                tc.Production -= tc.Waste;
                // Building 42 adds the planet's Pop to production after waste is taken, so that
                // part is never wasted.
                if ((bool) tc.Building[42])
                {
                    tc.Production += planetstruct.Pop;
                }
                // num19 is population income: Pop * (1 + Money) * num6, truncated. Example: Pop 6,
                // Money 1 and num6 1.5 give 18.
                float num19 = (int) ((planetstruct.Pop * (1f + tribe.Money)) * num6);
                if (planetstruct.GoldDeposits)
                {
                    tc.BC += 5f;
                }
                if (planetstruct.GemDeposits)
                {
                    tc.BC += 10f;
                }
                float num20 = 0f;
                // An idle TC, with CountDown 0 and an empty OrderList, turns half of its
                // Production into BC, or all of it for FantasticTrader tribes. Production itself
                // is not reduced here.
                if ((tc.CountDown == 0) && (tc.OrderList.Count == 0))
                {
                    num20 = ((float) tc.Production) / 2f;
                    if (tribe.FantasticTrader)
                    {
                        num20 = tc.Production;
                    }
                }
                // BC is rebuilt on every call as flat income plus population income plus idle
                // conversion minus upkeep, so it can come out negative when upkeep is high. Gold
                // and gem deposits then add 5 and 10.
                tc.BC = ((num2 + num19) + num20) - num;
                if (planetstruct.GoldDeposits)
                {
                    tc.BC += 5f;
                }
                if (planetstruct.GemDeposits)
                {
                    tc.BC += 10f;
                }
                // Math.Round rounds halves to the nearest even number, so 12.5 becomes 12 and 13.5
                // becomes 14.
                tc.BC = (float) Math.Round((double) ((tc.BC * num16) / 100f));
                tc.Food = (float) Math.Round((double) ((tc.Food * num16) / 100f));
                tc.Production = (float) Math.Round((double) ((tc.Production * num16) / 100f));
                // Leader percentages apply after the morale scaling: FinancialLeader 20 turns BC
                // 50 into 60. LaborLeader and ScienceLeader work the same way on Production and
                // Research.
                if (tc.Leader > 0)
                {
                    LeaderTyp typ9 = (LeaderTyp) this.L[tc.Leader];
                    tc.BC += (tc.BC * typ9.FinancialLeader) / 100f;
                    tc.Production += (tc.Production * typ9.LaborLeader) / 100f;
                    tc.Food += (tc.Food * typ9.FarmingLeader) / 100f;
                    tc.Research += (tc.Research * typ9.ScienceLeader) / 100f;
                }
                // num21 ends up as the food surplus (positive) or deficit (negative) and is stored
                // as FoodPlus.
                float num21 = 0f;
                // Lithovore tribes ignore farmers: their food comes out of Production, one point
                // of production per point of Pop.
                if (tribe.Lithovore)
                {
                    if (planetstruct.Natives)
                    {
                        // With Natives on the planet, the first 3 food are free and only Pop - 3
                        // is taken from production.
                        tc.Food = 3f;
                        int num22 = planetstruct.Pop - 3;
                        if (tc.Production >= num22)
                        {
                            tc.Food += num22;
                            num21 = 0f;
                            tc.Production -= num22;
                        }
                        else
                        {
                            tc.Food += tc.Production - 3f;
                            num21 = tc.Production - num22;
                            tc.Production = 0f;
                        }
                    }
                    else if (tc.Production >= planetstruct.Pop)
                    {
                        tc.Food = planetstruct.Pop;
                        num21 = 0f;
                        tc.Production -= planetstruct.Pop;
                    }
                    else
                    {
                        // Example: Pop 8 and Production 5 give Food 5, a deficit of 3 and
                        // Production 0.
                        tc.Food = (float) tc.Production;
                        num21 = tc.Production - planetstruct.Pop;
                        tc.Production = 0;
                    }
                }
                else if (tribe.Cybernetic)
                {
                    // Cybernetic races pay a food deficit from production, using the deficit
                    // just computed.
                    tc.Food = num3 + tc.Farmer * tc.Foodperfarmer + num13;
                    // Example: Food 4, Pop 7 and Production 10 give a deficit of 3, paid from
                    // production, leaving Production 7 and num21 0; with Production 2 the deficit
                    // stays at 1.
                    num21 = tc.Food - planetstruct.Pop;
                    if (num21 < 0f)
                    {
                        if (tc.Production >= -num21)
                        {
                            tc.Production += num21;
                            num21 = 0f;
                        }
                        else
                        {
                            num21 += tc.Production;
                            tc.Production = 0f;
                        }
                    }
                }
                else
                {
                    // Food is farmers times food per farmer, plus flat building food and android
                    // food; num21 is that total minus Pop.
                    tc.Food = num3 + tc.Farmer * tc.Foodperfarmer + num13;
                    num21 = tc.Food - planetstruct.Pop;
                }
                // TaxRate is a percentage of Production: the taxed part goes to TaxProduction and
                // half of it is added to BC. Example: Production 30 at 20 percent gives
                // TaxProduction 6, TaxBC 3, BC + 3 and Production 24.
                float num23 = tribe.TaxRate;
                num23 /= 100f;
                float num24 = (float)tc.Production;
                tc.TaxProduction = (int)(num24 * num23);
                // TaxBC halves the truncated tax with integer division while BC gets the exact
                // half, so a tax of 7 records TaxBC 3 but adds 3.5 to BC.
                tc.TaxBC = (int)(num24 * num23) / 2;
                tc.Production = (int)(num24 - num24 * num23);
                tc.BC += (num24 * num23) / 2f;
               
                // Research gets the morale scaling here, after the leader bonus, whereas BC and
                // Production were scaled before it.
                tc.Research = (float) Math.Round((double) ((tc.Research * num16) / 100f));
                // Building 46 turns production into food at 2 production per food when food falls
                // short of Pop. Example: Pop 10, Food 7, Production 10: the gap of 3 costs 6,
                // leaving Food 10, Production 4 and no deficit. With Production 4, food only rises
                // by 2 and the deficit is 1.
                if (((tc.Food < planetstruct.Pop) && ((bool) tc.Building[0x2e])) && (tc.Production > 0f))
                {
                    float num25 = ((float) planetstruct.Pop) - tc.Food;
                    if ((num25 * 2f) < tc.Production)
                    {
                        tc.Food = planetstruct.Pop;
                        tc.Production -= num25 * 2f;
                        num21 = 0f;
                    }
                    else
                    {
                        tc.Food += (float)tc.Production / 2f;
                        tc.Production = 0f;
                        num21 = tc.Food - planetstruct.Pop;
                    }
                }
                tc.FoodPlus = num21;
                // Stores the recomputed TC back into its slot in the tribe's TownCenter list.
                tribe.TownCenter[tcnr] = tc;
            }
        }

        /// <summary>
        /// Moves every live TC of the first Universe.Players tribes standing on (x1, y1) to (x2,
        /// y2), setting Dir and bMoved. The Middle tile moves with it. A Flag in the foreground is
        /// lifted, and it is put back on the new square only when the vision update below runs.
        /// </summary>
        private void MoveTC(int x1, int y1, int x2, int y2, int Dir)
        {
            for (int i = 0; i < this.Universe.Players; i++)
            {
                Tribe tribe = (Tribe) this.TR[i];
                for (int j = 0; j < tribe.TownCenter.Count; j++)
                {
                    TC tc = (TC) tribe.TownCenter[j];
                    if ((tc.X == x1) && (tc.Y == y1))
                    {
                        if (tc.Live > 0)
                        {
                            // Clears the old square before the coordinates change; after the
                            // change only the new square is known.
                            this.gameBoard[tc.X, tc.Y].Middle = TileIndex.None;
                            bool flag = false;
                            if (this.gameBoard[tc.X, tc.Y].Foreground == TileIndex.Flag)
                            {
                                this.gameBoard[tc.X, tc.Y].Foreground = TileIndex.None;
                                flag = true;
                            }
                            // Shielded or ground-fighting TCs also use the tile at X + 1, Y - 1,
                            // which is cleared here.
                            if ((tc.ShieldPhase > 0) || tc.bGroundCombat)
                            {
                                this.gameBoard[tc.X + 1, tc.Y - 1].Foreground = TileIndex.None;
                            }
                            tc.X = x2;
                            tc.Y = y2;
                            TCTyp typ = (TCTyp) this.TCT[tc.Typ];
                            this.gameBoard[tc.X, tc.Y].Middle = (TileIndex) (typ.Animation + tribe.BannerColor);
                            tc.bMoved = true;
                            tc.Dir = Dir;
                            tribe.TownCenter[j] = tc;
                            if (this.DETAIL > 1)
                            {
                                this.Report(tc.Name + " moved " + tc.X + ":" + tc.Y);
                            }
                            // Checks the tribe's Diplomacy entry at its own index. Vision is
                            // uncovered for the player with index SpNr - 1, or when that stance is
                            // 0. The radius is Horizont plus BaseScanRange plus SubSpaceLevel, for
                            // example 7 + 2 + 1 = 10 for a StarBase.
                            DiplomacyTyp typ2 = (DiplomacyTyp) tribe.Diplomacy[i];
                            if ((i == (this.SpNr - 1)) || (typ2.Stance == 0))
                            {
                                this.ClearHorizont(tc.X, tc.Y, (typ.Horizont + tribe.BaseScanRange) + this.SubSpaceLevel);
                                if (flag)
                                {
                                    this.gameBoard[tc.X, tc.Y].Foreground = TileIndex.Flag;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a TC of catalog type typ for tribe s at (tmpX, tmpY) and returns its index in the
        /// tribe's TownCenter list. The name is the type name plus t, so a Colony with t 3 becomes
        /// "Colony 3". The TC starts with Live 1, full structure, all three reload counters at
        /// MaxReload, no orders, and bAuto set when the tribe has bAutobuildOnNewPlanet.
        /// </summary>
        public int CreateTC(int s, int t, int tmpX, int tmpY, int typ)
        {
            Tribe tribe = (Tribe) this.TR[s];
            TC item = new TC();
            item.Status = 1;
            item.Typ = typ;
            TCTyp typ2 = (TCTyp) this.TCT[item.Typ];
            item.X = tmpX;
            item.Y = tmpY;
            item.Name = typ2.Name + " " + t;
            this.gameBoard[item.X, item.Y].Middle = (TileIndex) (typ2.Animation + tribe.BannerColor);
            item.ReloadF = typ2.MaxReload;
            item.ReloadG = typ2.MaxReload;
            item.ReloadM = typ2.MaxReload;
            // DX and DY start offset by +3 in X and -3 in Y from the base.
            item.DX = tmpX + 3;
            item.DY = tmpY - 3;
            item.Live = 1;
            item.StructuredRemained = typ2.MaxStructure;
            item.Magic = 0;
            item.CountDown = 0;
            item.OrderList = new ArrayList();
            item.FirstPeonPhase = 1;
            // Adds one false per UpgradeTyp in UT. CalculateTC reads Building by these indexes,
            // including fixed ones such as 5, 34, 35, 40, 42 and 46, so UT needs more entries than
            // the highest index read.
            item.Building = new ArrayList(this.UT.Count);
            for (int i = 0; i < this.UT.Count; i++)
            {
                item.Building.Add(false);
            }
            if (tribe.bAutobuildOnNewPlanet)
            {
                item.bAuto = true;
            }
            // Any live Outpost (Typ 3) of the same tribe on this square is retired with Live 0,
            // and the new TC starts with Building 5 set; the check does not look at the new TC's
            // own type.
            for (int j = 0; j < tribe.TownCenter.Count; j++)
            {
                TC tc2 = (TC) tribe.TownCenter[j];
                if (((tc2.Typ == 3) && (tc2.X == item.X)) && ((tc2.Y == item.Y) && (tc2.Live > 0)))
                {
                    tc2.Live = 0;
                    tribe.TownCenter[j] = tc2;
                    item.Building[5] = true;
                    // Only the player with index SpNr - 1 gets the upgrade message.
                    if (s == (this.SpNr - 1))
                    {
                        this.AddMsg("The Outpost on " + tc2.Name + " has been upgraded into a colony");
                    }
                }
            }
            // Records the square in the tribe's ShadowTribe OldTC list, then writes ST[s] back so
            // the change is kept.
            ShadowTribe tribe2 = (ShadowTribe) this.ST[s];
            ShadowTile tile = new ShadowTile();
            tile.X = item.X;
            tile.Y = item.Y;
            tile.CarryItem = false;
            tile.bSelected = false;
            tribe2.OldTC.Add(tile);
            this.ST[s] = tribe2;
            // ArrayList.Add returns the index of the new element, which becomes the return value.
            int num3 = tribe.TownCenter.Add(item);
            this.TR[s] = tribe;
            return num3;
        }

        /// <summary>
        /// Looks for the nearest live TC of tribe s2 that InRange reports for tribe s, by Manhattan
        /// distance from the position passed in px1, py1. On success px1 becomes the tribe index s2
        /// and py1 the TC index, not coordinates. On failure both keep their input values, so
        /// callers must check the result first. It returns false when s2 equals s or tribe s2 is
        /// out of the game.
        /// </summary>
        public bool Look4ClosestEnemyTC(int s, int s2, ref int px1, ref int py1)
        {
            bool flag = false;
            int num = px1;
            int num2 = py1;
            // 10000 is the starting best distance, so targets 10000 or more away are never chosen;
            // ties keep the first TC found.
            int num3 = 0x2710;
            if (s2 != s)
            {
                Tribe tribe = (Tribe) this.TR[s2];
                if (!tribe.bGameOver)
                {
                    for (int i = 0; i < tribe.TownCenter.Count; i++)
                    {
                        TC tc = (TC) tribe.TownCenter[i];
                        if (tc.Live > 0)
                        {
                            int num5 = tc.X;
                            int num6 = tc.Y;
                            int num7 = 0;
                            if (num < num5)
                            {
                                num7 += num5 - num;
                            }
                            else
                            {
                                num7 += num - num5;
                            }
                            if (num2 < num6)
                            {
                                num7 += num6 - num2;
                            }
                            else
                            {
                                num7 += num2 - num6;
                            }
                            // With a negative s the diplomacy check is skipped and any in-range TC
                            // can be chosen; otherwise only stance 5 or 6 allows it.
                            bool flag2 = true;
                            if (this.InRange(s, 0, num5, num6))
                            {
                                if (s >= 0)
                                {
                                    Tribe tribe2 = (Tribe) this.TR[s];
                                    DiplomacyTyp typ = (DiplomacyTyp) tribe2.Diplomacy[s2];
                                    if ((typ.Stance == 5) || (typ.Stance == 6))
                                    {
                                        flag2 = true;
                                    }
                                    else
                                    {
                                        flag2 = false;
                                    }
                                    // First contact is recorded on s's side even when the stance
                                    // rules the TC out. News goes out only when s is the player
                                    // with index SpNr - 1. The greeting, map refresh and gong go
                                    // out only when s2 is that player and tribe s2 is neither
                                    // bPirates nor bAntarans.
                                    if (!typ.Contact)
                                    {
                                        this.Report("First Contact:" + tribe2.TribeName + "-" + tribe.TribeName);
                                        if (s == (this.SpNr - 1))
                                        {
                                            this.AddNews(string.Concat(new object[] { "", tribe.Race + 1, ";", s2, ";", tribe.LeaderName, " of the ", tribe.TribeName }));
                                        }
                                        typ.Contact = true;
                                        tribe2.Diplomacy[s2] = typ;
                                        if (((s2 == (this.SpNr - 1)) && !tribe.bPirates) && !tribe.bAntarans)
                                        {
                                            this.bRaceUpdateView = true;
                                            this.AddMsg("Greetings from " + tribe2.LeaderName + " of the " + tribe2.TribeName);
                                            this.AddNews(string.Concat(new object[] { "", 1 + tribe2.Race, ";", s, ";", tribe2.LeaderName, " of the ", tribe2.TribeName }));
                                            this.OldMapRound = 0;
                                            this.bUpdateMap = true;
                                            PlayLobbySound(this.Gongsound);
                                        }
                                    }
                                }
                                if (num7 < num3)
                                {
                                    if (flag2)
                                    {
                                        num3 = num7;
                                        px1 = s2;
                                        py1 = i;
                                        flag = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Runs the same search as Look4ClosestEnemyTC, but over every tribe in TR except s and
        /// with a plain distance limit: only TCs strictly closer than Horizont count. On success
        /// px1 and py1 hold the tribe index and TC index of the nearest allowed TC.
        /// </summary>
        public bool Look4EnemyTC(int s, ref int px1, ref int py1, int Horizont)
        {
            bool flag = false;
            int num = px1;
            int num2 = py1;
            int num3 = 0x2710;
            // The loop is bounded by TR.Count, so every entry of TR is searched, not only the
            // first Universe.Players.
            for (int i = 0; i < this.TR.Count; i++)
            {
                if (i != s)
                {
                    Tribe tribe = (Tribe) this.TR[i];
                    if (!tribe.bGameOver)
                    {
                        for (int j = 0; j < tribe.TownCenter.Count; j++)
                        {
                            TC tc = (TC) tribe.TownCenter[j];
                            if (tc.Live > 0)
                            {
                                int num5 = tc.X;
                                int num6 = tc.Y;
                                int num7 = 0;
                                if (num < num5)
                                {
                                    num7 += num5 - num;
                                }
                                else
                                {
                                    num7 += num - num5;
                                }
                                if (num2 < num6)
                                {
                                    num7 += num6 - num2;
                                }
                                else
                                {
                                    num7 += num2 - num6;
                                }
                                bool flag2 = true;
                                // Distance is Manhattan, so Horizont 5 accepts |dx| + |dy| up to
                                // 4.
                                if (num7 < Horizont)
                                {
                                    if (s >= 0)
                                    {
                                        Tribe tribe2 = (Tribe) this.TR[s];
                                        DiplomacyTyp typ = (DiplomacyTyp) tribe2.Diplomacy[i];
                                        if ((typ.Stance == 5) || (typ.Stance == 6))
                                        {
                                            flag2 = true;
                                        }
                                        else
                                        {
                                            flag2 = false;
                                        }
                                        // On first contact, only the player with index SpNr - 1
                                        // gets news, the communicator sound and a race-view
                                        // refresh.
                                        if (!typ.Contact)
                                        {
                                            this.Report("First Contact:" + tribe2.TribeName + "-" + tribe.TribeName);
                                            if (s == (this.SpNr - 1))
                                            {
                                                this.AddNews(string.Concat(new object[] { "", tribe.Race + 1, ";", i, ";", tribe.LeaderName, " of the ", tribe.TribeName }));
                                                PlayLobbySound(this.CommunicatorBeepssound);
                                                this.bRaceUpdateView = true;
                                            }
                                            typ.Contact = true;
                                            tribe2.Diplomacy[i] = typ;
                                        }
                                    }
                                    if (num7 < num3)
                                    {
                                        if (flag2)
                                        {
                                            num3 = num7;
                                            px1 = i;
                                            py1 = j;
                                            flag = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Finds the nearest live TC of tribe s itself within a Manhattan distance below 200 and,
        /// unlike the other searches, returns its coordinates in px1 and py1. While iWorldPeace is
        /// above zero it returns false at once and leaves the inputs unchanged.
        /// </summary>
        public bool Look4NearestTC(int s, ref int px1, ref int py1, bool bMarine)
        {
            bool flag = false;
            if (this.iWorldPeace > 0)
            {
                return false;
            }
            int num = px1;
            int num2 = py1;
            int num3 = 0x2710;
            Tribe tribe = (Tribe) this.TR[s];
            for (int i = 0; i < tribe.TownCenter.Count; i++)
            {
                TC tc = (TC) tribe.TownCenter[i];
                if (tc.Live > 0)
                {
                    int num5 = tc.X;
                    int num6 = tc.Y;
                    int num7 = 0;
                    if (num < num5)
                    {
                        num7 += num5 - num;
                    }
                    else
                    {
                        num7 += num - num5;
                    }
                    if (num2 < num6)
                    {
                        num7 += num6 - num2;
                    }
                    else
                    {
                        num7 += num2 - num6;
                    }
                    if ((num7 < num3) && (num7 < 200))
                    {
                        num3 = num7;
                        px1 = tc.X;
                        py1 = tc.Y;
                        flag = true;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Searches with a distance limit of 200.
        /// </summary>
        public bool Look4NearestTCNr(ref int px1, ref int py1)
        {
            return this.Look4NearestTCNr(ref px1, ref py1, 200);
        }

        /// <summary>
        /// Searches every live TC of every tribe still in the game, own or foreign, and returns in
        /// px1 and py1 the tribe index and TC index of the nearest one closer than maxdist. A
        /// maxdist of 0 or less never finds anything. Ties go to the lowest tribe index, then the
        /// lowest TC index.
        /// </summary>
        public bool Look4NearestTCNr(ref int px1, ref int py1, int maxdist)
        {
            bool flag = false;
            int num = px1;
            int num2 = py1;
            int num3 = 0x2710;
            for (int i = 0; i < this.Universe.Players; i++)
            {
                Tribe tribe = (Tribe) this.TR[i];
                if (!tribe.bGameOver)
                {
                    for (int j = 0; j < tribe.TownCenter.Count; j++)
                    {
                        TC tc = (TC) tribe.TownCenter[j];
                        if (tc.Live > 0)
                        {
                            int num5 = tc.X;
                            int num6 = tc.Y;
                            int num7 = 0;
                            if (num < num5)
                            {
                                num7 += num5 - num;
                            }
                            else
                            {
                                num7 += num - num5;
                            }
                            if (num2 < num6)
                            {
                                num7 += num6 - num2;
                            }
                            else
                            {
                                num7 += num2 - num6;
                            }
                            if ((num7 < num3) && (num7 < maxdist))
                            {
                                num3 = num7;
                                px1 = i;
                                py1 = j;
                                flag = true;
                            }
                        }
                    }
                }
            }
            return flag;
        }
    }
}
