/*
 * Runs one decision pass for the tribe at index NPCNr, and only when its BCNew and BC clear limits
 * scaled by GetTCAlive. The pass then walks each living entry of Tr.TownCenter. A busy entry may
 * have its current job finished at once for a BC payment. An idle entry with an empty OrderList
 * gets text orders chosen from the tribe's upgrade flags, its wars, the entry's planet and the
 * tribe's peons. Each order is PeonCreate or PeonUpgrade followed by the one-based tribe number,
 * the one-based entry number and an item code. In the building section the order of steps matters:
 * sBuilding is stepped to follow each Building index and code, and a snapshot of the order count
 * limits most later buildings to one per pass.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// NPCNr indexes both TR and each tribe's Diplomacy list, and it is written into every
        /// order as NPCNr + 1. Nothing is returned. The effects are changes to the tribe, its
        /// entries and its peons, plus orders added to entry order lists and Report messages.
        /// </summary>
        public void KICheckTC10(int NPCNr)
        {
            // Any exception is caught below and only reported. A failure part-way through keeps
            // the changes already made and skips the remaining entries for this call.
            try
            {
                // Tr is stored back into TR[NPCNr] after a rush payment and again after the peon
                // scrapping loop.
                Tribe Tr = (Tribe)TR[NPCNr];
                // Declared outside the entry loop, so once one entry has queued a freighter order
                // (code 4), no other entry gets one during this call.
                bool bCreateFreighter = false;
                // Computed once per call and reused for the gate below and for the second lens-man
                // limit. The GetTCAlive calls further down ask again.
                int iTCalive = GetTCAlive(NPCNr);

                // Gate for the whole pass: BCNew must exceed iTCalive and BC must exceed 70 per
                // iTCalive. With iTCalive 3, BCNew must be above 3 and BC above 210. With iTCalive
                // 0, both only need to be positive.
                if (Tr.BCNew > iTCalive && Tr.BC > 70*iTCalive)
                {
                    // Entries are visited by index so that i can be used both for the write-back
                    // and for the one-based entry number in orders.
                    for (int i = 0; i < Tr.TownCenter.Count; i++)
                    {
                        TC A = (TC)Tr.TownCenter[i];
                        // Entries with Live of zero or below get neither a rush nor new orders.
                        if (A.Live <= 0) continue;

                        // CountDown above 1 means the entry is running a job, and this branch may
                        // pay BC to finish it. The order block below needs CountDown of 0, so it
                        // never runs for this entry in the same pass.
                        if (A.CountDown > 1)
                        {
                            int iBonusTime = 0;
                            bool bCost = false;
                            // A non-negative NextPeonTyp is used as an index into PT for the peon
                            // being built. A negative one encodes an upgrade index that is decoded
                            // below.
                            if (A.NextPeonTyp >= 0)
                            {
                                TCTyp B = (TCTyp)TCT[A.Typ];
                                // A peon job is rushed only while StructuredRemained is below the
                                // MaxStructure of the entry's TCTyp. Otherwise iBonusTime stays 0
                                // and nothing is paid.
                                if (A.StructuredRemained < B.MaxStructure)
                                {
                                    PeonTyp C = (PeonTyp)PT[A.NextPeonTyp];
                                    // The remaining time is the type's ProductionTime minus the
                                    // truncated ProductionNow. For example, 20 minus 12 leaves 8.
                                    iBonusTime = C.ProductionTime - (int)A.ProductionNow;
                                    bCost = true;
                                }
                            }
                            else
                            {
                                // The upgrade index is recovered as -(NextPeonTyp + 1), so -6
                                // gives 5 and -9 gives 8. Only 5 to 8 are accepted for rushing;
                                // any other negative value leaves bCost false and iBonusTime 0.
                                int iUp = -(A.NextPeonTyp + 1);
                                if (iUp < 9 && iUp > 4)
                                {
                                    UpgradeTyp U = (UpgradeTyp)UT[iUp];
                                    // For an upgrade, the remaining time is its Duration minus the
                                    // truncated ProductionNow.
                                    iBonusTime = U.Duration - (int)A.ProductionNow;
                                    bCost = true;
                                }
                            }

                            // TC Upgrade - BONUS !!! ----------------------------------------
                            if (iBonusTime * 2 <= Tr.BC - 100 && Tr.BC > 100 && iBonusTime > 0)
                            {
                                // The rush costs 2 BC per remaining unit and must leave at least
                                // 100 BC. With 8 units left the cost is 16, so BC must be at least
                                // 116. A remainder of zero or less, such as progress already past
                                // the required time, is never paid for.
                                if (bCost)
                                {
                                    Tr.BC -= iBonusTime * 2;
                                    // CountDown is set to 1 rather than 0, and progress is
                                    // cleared. The DETAIL level only decides whether the payment
                                    // is reported.
                                    A.CountDown = 1;
                                    A.ProductionNow = 0;
                                    if (DETAIL > 1)
                                        Report("KI: Prod. fin." + (iBonusTime * 2) + " BC in " + A.Name);
                                    // The entry and the tribe are both stored back here, so the
                                    // payment and the shortened job are kept together.
                                    Tr.TownCenter[i] = A;
                                    TR[NPCNr] = Tr;
                                }
                            }
                        }

                        // NEW TC BUILD ING ORDERS ***********************************************************
                        if (A.OrderList.Count == 0 && A.CountDown == 0)
                        {
                            // The entry's planet is found through its g, s and p indices into
                            // Universe.Galaxy, Star and Planet. S1 is also used later to inspect
                            // the other planets of the same star.
                            GalaxyStruct G1 = (GalaxyStruct)Universe.Galaxy[A.g];
                            StarStruct S1 = (StarStruct)G1.Star[A.s];
                            PlanetStruct P1 = (PlanetStruct)S1.Planet[A.p];
                            string Order = "";
                            int iHalfKI = 0;
                            // bBestTC stays true unless another living entry has strictly higher
                            // Production, so entries tied for the top all count as best. It gates
                            // the cybernet, dimension portal and capitol orders.
                            bool bBestTC = true;
                            for (int cc = 0; cc < Tr.TownCenter.Count; cc++)
                            {
                                if (cc != i)
                                {
                                    TC B1 = (TC)Tr.TownCenter[cc];
                                    if (B1.Live > 0 && B1.Production > A.Production)
                                        bBestTC = false;
                                }
                            }
                            // bExtraKiller starts from the two global flags and is also set by any
                            // war found below. Its effects are: a cap of 3 instead of 6 on living
                            // Typ 0 peons, iFactor forced to 1, a larger telepath team, halved
                            // ship thresholds, and skipping the BC test for ships.
                            bool bExtraKiller = bEmpireStrikeBack || bApocalypse;

                            int iStrength = 10;
                            // A tribe counts as an enemy only if it is not pirate, not Antaran and
                            // not out of the game, contact exists, and Tr's stance toward it is
                            // War. The tribe's own index is skipped.
                            for (int kk = 0; kk < Universe.Players; kk++)
                            {
                                if (kk != NPCNr)
                                {
                                    Tribe TrK = (Tribe)TR[kk];
                                    DiplomacyTyp Di1 = (DiplomacyTyp)Tr.Diplomacy[kk];
                                    if (!TrK.bPirates && !TrK.bAntarans && Di1.Contact && !TrK.bGameOver && Di1.Stance == (int)Enums.TribeStances.War)
                                    {
                                        bExtraKiller = true;
                                        iStrength += 10;
                                    }

                                }
                            }


                            // Other order is to Delete a Peon when too many exist ----------------
                            if (!(bool)A.Building[5])
                            {
                                // Order code 6 needs either Pop above 5 or a full planet, and in
                                // both cases Pop above 2. Pop 6 qualifies, and so does Pop 4 with
                                // MaxPop 4. Pop 2 at MaxPop 2 does not. The order is skipped once
                                // Building[5] is set.
                                if (P1.Pop > 5 || P1.Pop == P1.MaxPop)
                                {
                                    if (P1.Pop > 2)
                                    {
                                        // Orders are plain strings: a verb, the one-based tribe
                                        // number, a semicolon, the one-based entry number, a
                                        // semicolon and an item code. Tribe index 0, entry index 2
                                        // and code 6 give PeonUpgrade1;3;6.
                                        Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 6;
                                        A.OrderList.Add(Order);
                                    }
                                }
                            }

                            // Peon Control ------------------------------------------------
                            int LittleKills = 0;
                            // Peon trimming and colony or outpost orders need Constructorspace
                            // above 1 and Wheel above 0 in Tr.Upgrades. Otherwise iHalfKI and
                            // LittleKills stay 0.
                            if (Tr.Upgrades[(int)Loadsof.Constructorspace] > 1 && Tr.Upgrades[(int)Loadsof.Wheel] > 0)
                            {
                                for (int p = 0; p < Tr.P.Count; p++)
                                {
                                    // Every peon in the tribe's list is inspected, not only those
                                    // near this entry, so the caps below apply tribe-wide.
                                    Peon P = (Peon)Tr.P[p];
                                    if (P.Live > 0)
                                    {
                                        // Living Typ 0 peons are counted in list order. The
                                        // counter also includes the ones scrapped here, so after
                                        // the loop iHalfKI equals the number alive before it.
                                        if (P.Typ == 0)
                                        {
                                            iHalfKI++;
                                            // With 8 living Typ 0 peons and no war, the 7th and
                                            // 8th in list order are scrapped. Under bExtraKiller,
                                            // the 4th onward are scrapped.
                                            int iMaxFreighter = 6;
                                            if (bExtraKiller)
                                                iMaxFreighter = 3;
                                            if (iHalfKI > iMaxFreighter)
                                            {
                                                // Scrapping sets Live to 0 and refunds a quarter of
                                                // BaseCosts for the type's Class, so a base cost of
                                                // 40 refunds 10. The changed peon is stored back at
                                                // index p so the next entry's pass sees it as dead.
                                                P.Live = 0;
                                                PeonTyp Typ = (PeonTyp)PT[P.Typ];
                                                Report(P.Name + " of  " + Tr.TribeName + " scrapped for " + (BaseCosts[Typ.Class] / 4) + " BC.");
                                                Tr.BC += (BaseCosts[Typ.Class] / 4);
                                                Tr.P[p] = P;
                                            }
                                        }

                                        if (P.Typ == 4)
                                        {
                                            // Living Typ 4 peons are capped at 2. LittleKills
                                            // counts all that were alive, and any count above 0
                                            // later blocks a new code 5 order.
                                            LittleKills++;
                                            if (LittleKills > 2)
                                            {
                                                P.Live = 0;
                                                PeonTyp Typ = (PeonTyp)PT[P.Typ];
                                                Report(P.Name + " of  " + Tr.TribeName + " scrapped for " + (BaseCosts[Typ.Class] / 4) + " BC.");
                                                Tr.BC += (BaseCosts[Typ.Class] / 4);
                                                Tr.P[p] = P;
                                            }
                                        }
                                    }
                                }

                                // Stores the tribe with its refunds and scrapped peons before any
                                // orders are chosen.
                                TR[NPCNr] = Tr;

                                bool bColonize = false;
                                // bColonize becomes true when this planet has Pop above 1 and some
                                // other planet of the same star has Climate below 9 and Pop of 0.
                                if (P1.Pop > 1)
                                {
                                    for (int i1 = 0; i1 < S1.Planet.Count; i1++)
                                    {
                                        if (i1 != A.p)
                                        {
                                            PlanetStruct P2 = (PlanetStruct)S1.Planet[i1];
                                            if (P2.Climate < 9 && P2.Pop == 0)
                                                bColonize = true;
                                        }
                                    }
                                }
                                // Code 5 matches the Typ 4 peons counted in LittleKills, in line
                                // with the +1 offset the ship orders below add to a type. It is
                                // ordered only when none exist, the home planet is full and
                                // Production is positive.
                                if (bColonize && LittleKills == 0 && P1.Pop >= P1.MaxPop)
                                {
                                    if (A.Production > 0)
                                    {
                                        Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + 5;
                                        A.OrderList.Add(Order);
                                    }
                                }
                                else
                                {
                                    // The needed Production restarts at 5 and rises by 5 per war
                                    // enemy, using the same enemy test as above. Two enemies give
                                    // 15, so Production must then exceed 15.
                                    iStrength = 5;
                                    for (int kk = 0; kk < Universe.Players; kk++)
                                    {
                                        if (kk != NPCNr)
                                        {
                                            Tribe TrK = (Tribe)TR[kk];
                                            DiplomacyTyp Di1 = (DiplomacyTyp)Tr.Diplomacy[kk];
                                            if (!TrK.bPirates && !TrK.bAntarans && Di1.Contact && !TrK.bGameOver && Di1.Stance == (int)Enums.TribeStances.War)
                                            {
                                                bExtraKiller = true;
                                                iStrength += 5;
                                            }
                                        }
                                    }
                                    // iFactor caps living Typ 0 peons for code 1 orders.
                                    // GetTCAlive of 10 gives 2, while 3 gives 0, which is raised
                                    // to 1. bExtraKiller forces 1.
                                    int iFactor = GetTCAlive(NPCNr) / 4;
                                    if (bExtraKiller)
                                        iFactor = 1;
                                    if (iFactor < 1)
                                        iFactor = 1;
                                    // Code 1 needs a full planet with Pop above 2, fewer Typ 0
                                    // peons than iFactor, Production above iStrength, and
                                    // ColonyAvailable true.
                                    if (P1.Pop > 2 && iHalfKI < iFactor && A.Production > iStrength && ColonyAvailable(NPCNr) && P1.Pop >= P1.MaxPop)
                                    {
                                        Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + 1;
                                        A.OrderList.Add(Order);
                                    }
                                    else if (A.Production > iStrength && !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr))
                                    {
                                        // Code 2 is the fallback when ColonyAvailable is false but
                                        // OutpostAvailable is true. It has no population
                                        // condition.
                                        Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + 2;
                                        A.OrderList.Add(Order);
                                    }

                                }
                            }//Loadsof.ConstructorSpace

                            // Optional Only if Freighter Used ------------------------------------- Nomade = freighter	
                            if (Tr.Upgrades[(int)(int)Loadsof.Constructorspace] > 0)
                            {

                                // A code 4 order is placed when FreighterUsed exceeds
                                // FreighterTotal and Production exceeds 5. bCreateFreighter limits
                                // it to once per call.
                                if (!bCreateFreighter && Tr.FreighterUsed > Tr.FreighterTotal && A.Production > 5)
                                {
                                    Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + 4;
                                    A.OrderList.Add(Order);
                                    bCreateFreighter = true;
                                }

                                // Diplo Team -------------------------------------------------- Diplo Team = Telepath, Engineer
                                if (Tr.Upgrades[(int)(int)Loadsof.Constructorspace] > 1 && !Tr.Telepathic)
                                {
                                    // Telepaths are counted as living Typ 2 peons, which matches
                                    // code 3 in the order below.
                                    int iTelepathCount = 0;
                                    int iCombatShips = 0;
                                    for (int p = 0; p < Tr.P.Count; p++)
                                    {
                                        Peon P = (Peon)Tr.P[p];
                                        if (P.Typ == 2 && P.Live > 0)
                                        {
                                            iTelepathCount++;
                                        }
                                        // Combat ships are peons with Typ above 4 and Engines
                                        // above 0. Live is not tested for this count.
                                        if (P.Typ > 4 && P.Engines > 0)
                                        {
                                            iCombatShips++;
                                        }
                                    }

                                    // The team size is 3, or 4 plus GetTCAlive / 4 under
                                    // bExtraKiller; a GetTCAlive of 8 then gives 6.
                                    int iTeamKI = 3;
                                    if (bExtraKiller)
                                        iTeamKI = 4 + GetTCAlive(NPCNr) / 4;

                                    // Another telepath needs all of these: fewer than iTeamKI,
                                    // fewer than half the combat ships (6 ships allow at most 2
                                    // existing), more than 10 CommandPointsUsed, BCNew above 5,
                                    // positive Production, and iMarines of at least 4.
                                    if (iTelepathCount < iTeamKI && iTelepathCount < iCombatShips / 2 && Tr.CommandPointsUsed > 10 && Tr.BCNew > 5 && A.Production > 0 && A.iMarines >= 4)
                                    {
                                        Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + 3;
                                        A.OrderList.Add(Order);
                                    }
                                }

                                // Combatships ------------------------------------------------ Combatships = Destroyer,CommandShip,Titan,Doomstar ...
                                if (Tr.Upgrades[(int)(int)Loadsof.Constructorspace] > 0 && Tr.Upgrades[(int)(int)Loadsof.Wheel] > 0 && Tr.Upgrades[(int)(int)Loadsof.Laserbeam] > 0)
                                {
                                    // Any of Building 2, 3 or 4 opens the full ship list; these
                                    // are the slots the code 3, 4 and 5 upgrades below check.
                                    // Without them only corvettes or starfighters are tried.
                                    if ((bool)A.Building[2] || (bool)A.Building[3] || (bool)A.Building[4])
                                    {
                                        // An iCostFactor of 2 halves each Production threshold by
                                        // integer division, so 20 becomes 10 and 6 becomes 3.
                                        int iCostFactor = 1;
                                        if (bExtraKiller)
                                            iCostFactor = 2;

                                        // Ships need bExtraKiller, or BC above 10 per GetTCAlive;
                                        // with GetTCAlive 4 that means BC above 40.
                                        if (bExtraKiller || Tr.BC > GetTCAlive(NPCNr) * 10)
                                        {
                                            // The PlanetoidTyp and AntiMatterCloudTyp orders are
                                            // independent ifs. One pass can queue them alongside a
                                            // capital ship, a destroyer, and a corvette or
                                            // starfighter.
                                            if (Tr.BCNew > 7 && Tr.bBulletPlanet && A.Production > 20 / iCostFactor)
                                            {
                                                // Ship codes are a type plus 1: the tribe's
                                                // PlanetoidTyp here, and GetBestShip results below.
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + ((int)Tr.PlanetoidTyp + 1);
                                                A.OrderList.Add(Order);
                                            }

                                            if (Tr.BCNew > 7 && Tr.bAntiMatterCloud && A.Production > 20 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + ((int)Tr.AntiMatterCloudTyp + 1);
                                                A.OrderList.Add(Order);
                                            }

                                            // Doomstar, Titan and CommandShip form one else-if
                                            // chain checked from Doomstar down. At most one of
                                            // them is queued per pass: the first whose flag, BCNew
                                            // and Production limits pass.
                                            if (Tr.BCNew > 6 && Tr.bDoomStarConstruction && A.Production > 16 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Doomstar) + 1);
                                                A.OrderList.Add(Order);
                                                if (DETAIL > 0)
                                                    Report(Tr.TribeName + " DOOM!");
                                            }
                                            else if (Tr.BCNew > 5 && Tr.bTitanConstruction && A.Production > 10 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Titan) + 1);
                                                A.OrderList.Add(Order);
                                                if (DETAIL > 0)
                                                    Report(Tr.TribeName + " TITAN!");
                                            }
                                            else if (Tr.BCNew > 4 && A.Production > 8 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.CommandShip) + 1);
                                                A.OrderList.Add(Order);
                                            }

                                            // The destroyer check stands alone, so it can be added
                                            // next to a larger ship.
                                            if (Tr.BCNew > 2 && A.Production > 6 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Destroyer) + 1);
                                                A.OrderList.Add(Order);
                                            }

                                            // Corvettes are tried only in the first half of each
                                            // 100 rounds. Round 230 gives 30 and allows them;
                                            // Round 275 gives 75 and falls through to the
                                            // starfighter branch.
                                            if (Tr.BCNew > 1 && A.Production > 4 / iCostFactor && Round % 100 < 50)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Corvette) + 1);
                                                A.OrderList.Add(Order);
                                            }
                                            else if (Tr.BCNew > 0 && A.Production > 2 / iCostFactor)
                                            {
                                                Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Starfighter) + 1);
                                                A.OrderList.Add(Order);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without Building 2, 3 or 4 the limits are low. Under
                                        // bExtraKiller, 3 / 2 is 1 and 1 / 2 is 0, so any positive
                                        // Production passes the starfighter check.
                                        int iCostFactor = 1;
                                        if (bExtraKiller)
                                            iCostFactor = 2;

                                        if (Tr.BCNew > 2 && A.Production > 3 / iCostFactor)
                                        {
                                            Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Corvette) + 1);
                                            A.OrderList.Add(Order);
                                        }
                                        else if (Tr.BCNew > 1 && A.Production > 1 / iCostFactor)
                                        {
                                            Order = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, (int)Enums.ShipSizeIndex.Starfighter) + 1);
                                            A.OrderList.Add(Order);
                                        }
                                    }
                                }
                            }

                            // sBuilding must equal the Building index that the current section
                            // checks, and that section's upgrade code is sBuilding + 1. Sections
                            // below step it before their checks, so adding, removing or reordering
                            // a step shifts every later code.
                            int sBuilding = 6;


                            // AUTOMATED FACTORY -----------------------------------------------
                            if (Tr.bAutomatedFactories && (bool)A.Building[6] == false)
                            {
                                // The automated factory, hydroponic farm and research lab use
                                // literal codes 7, 9 and 8 with Building 6, 8 and 7. These still
                                // follow the index-plus-1 rule.
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 7;
                                A.OrderList.Add(Order);
                            }

                            // HYDROPONIC FARM -------------------------------------------------
                            if (Tr.bHydroponicFarms && !Tr.Lithovore && (bool)A.Building[8] == false)
                            {
                                // Skipped for Lithovore tribes, like the other farm orders below.
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 9;
                                A.OrderList.Add(Order);
                            }

                            // RESEARCH LAB ----------------------------------------------------
                            sBuilding++;
                            // sBuilding is 7 here, matching the research lab's Building slot,
                            // though the code is written as a literal.
                            if (Tr.bResearchLab && (bool)A.Building[7] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 8;
                                A.OrderList.Add(Order);
                            }

                            // STAR BASE / BATTLE STATION / STAR FORTRESS ----------------------


                            sBuilding++;
                            // The two steps bring sBuilding to 9 for the fighter garrison, passing
                            // index 8, which the hydroponic farm checks by literal. The star base
                            // chain uses literal codes 3 to 5.
                            sBuilding++;

                            // At most one of the fortress, battle station or base is ordered, and
                            // only while CommandPointsUsed exceeds CommandPointsTotal. The A.BC
                            // and Production limits rise with each tier.
                            if ((double)A.BC > 3 && Tr.bStarFortress && (bool)A.Building[4] == false && A.Production > 15 && Tr.CommandPointsTotal < Tr.CommandPointsUsed)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 5;
                                A.OrderList.Add(Order);
                            }
                            else if ((double)A.BC > 2 && Tr.bBattleStation && (bool)A.Building[3] == false && A.Production > 10 && Tr.CommandPointsTotal < Tr.CommandPointsUsed)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 4;
                                A.OrderList.Add(Order);
                            }
                            else if ((double)A.BC > 1 && (bool)A.Building[2] == false && A.Production > 5 && Tr.CommandPointsTotal < Tr.CommandPointsUsed)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 3;
                                A.OrderList.Add(Order);
                            }

                            // Spy organization keeping -----------------------------

                            int iMaxSpies = 2;
                            // The spy cap is 2, or 4 once BC passes 1000. The round limit is 1 +
                            // Round / 1000, so Round 2500 allows up to 3, trimmed to 2 below that
                            // BC.
                            if (Tr.BC > 1000)
                                iMaxSpies = 4;
                            if (Tr.DefensiveSpies < 1 + Round / 1000 && Tr.DefensiveSpies < iMaxSpies && A.Production > 2)
                            {
                                int iTrkills = 0;

                                // The code 2 order needs at least one contacted tribe that is not
                                // out of the game, Antaran or pirate. The loop runs over every
                                // index of TR.
                                for (int i1 = 0; i1 < TR.Count; i1++)
                                {
                                    DiplomacyTyp D1 = (DiplomacyTyp)Tr.Diplomacy[i1];
                                    if (D1.Contact)
                                    {
                                        Tribe Tr1 = (Tribe)TR[i1];
                                        if (!Tr1.bGameOver && !Tr1.bAntarans && !Tr1.bPirates)
                                            iTrkills++;
                                    }
                                }

                                if (iTrkills > 0)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 2;
                                    A.OrderList.Add(Order);
                                }
                            }

                            // Snapshot of the order count. Sections that test iOrder ==
                            // A.OrderList.Count add their order only if nothing was added since,
                            // so at most one of them is queued per pass. Any ungated order placed
                            // after this point also blocks the gated sections after it.
                            int iOrder = A.OrderList.Count;

                            // FIGHTER GARRISON
                            if ((double)A.BC > 2 && Tr.bFighterGarrison && (bool)A.Building[9] == false && A.Production > 5 && P1.Pop > 7 && (double)A.BC > 4)
                            {
                                // The fighter garrison is not gated by iOrder, but because it is
                                // added after the snapshot it blocks every gated section below.
                                // Its two A.BC tests combine to A.BC above 4.
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                            }

                            // SUBTERRAN FARM
                            sBuilding++;
                            // Each gated section repeats one pattern: step sBuilding, test the
                            // flag, the Building slot still false, and the A.BC, Production or
                            // population limits, then add only if iOrder still equals the count.
                            // Here sBuilding is 10, giving code 11, and Lithovore tribes are
                            // skipped.
                            if ((double)A.BC > 3 && Tr.bSubterranFarms && !Tr.Lithovore && (bool)A.Building[10] == false && A.Production > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ROBOTIC MINER PLANT
                            sBuilding++;
                            // Index 11, code 12; needs A.BC above 2 and Production above 10.
                            if ((double)A.BC > 2 && Tr.bRoboMinerPlant && (bool)A.Building[11] == false && A.Production > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ROBOTIC FACTORY
                            sBuilding++;
                            // Index 12, code 13; needs Production above 15.
                            if ((double)A.BC > 2 && Tr.bRoboticFactory && (bool)A.Building[12] == false && A.Production > 15)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // DEEP CORE MINERS
                            sBuilding++;
                            // Index 13, code 14; needs Production above 20 and A.BC above 3.
                            if ((double)A.BC > 3 && Tr.bDeepCoreMining && (bool)A.Building[13] == false && A.Production > 20)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // PLANET SUPER COMPUTER
                            sBuilding++;
                            // Index 14, code 15. The low Production limit of 3 lets small entries
                            // take it if no gated order came first.
                            if ((double)A.BC > 2 && Tr.bPlanetarySuperComputer && (bool)A.Building[14] == false && A.Production > 3)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // AUTO LAB RESEARCH
                            sBuilding++;
                            // Index 15, code 16; needs A.BC above 3 and Production above 6.
                            if ((double)A.BC > 3 && Tr.bAutoLab && (bool)A.Building[15] == false && A.Production > 6)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // CYBORG BIOSPHERES
                            sBuilding++;
                            // Index 16, code 17. It needs Pop above MaxPop - 1 instead of a
                            // Production limit, and has no A.BC test.
                            if (Tr.bBiospheres && (bool)A.Building[16] == false && P1.Pop > P1.MaxPop - 1)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }


                            // SPACEPORT
                            sBuilding++;
                            // Index 17, code 18; only Production above 1 is needed.
                            if (Tr.bSpaceport && (bool)A.Building[17] == false && A.Production > 1)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // POLLUTION PREPROCESSOR
                            sBuilding++;
                            // The pollution preprocessor at index 18 needs Waste above 2, and the
                            // atmosphere renewer at 19 needs Waste above 4. Under the one-per-pass
                            // gate, a dirty entry gets the preprocessor first and the renewer on a
                            // later pass.
                            if ((double)A.BC > 1 && (double)A.Waste > 2 && Tr.bPollutionPreprocessor && (bool)A.Building[18] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ATMOSPHERE RENEWER
                            sBuilding++;
                            if ((double)A.BC > 2 && (double)A.Waste > 4 && Tr.bAtmosphericRenewer && (bool)A.Building[19] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // SOIL ENRICHMENT CENTER
                            sBuilding++;
                            // Index 20; needs at least one Farmer and no Lithovore trait.
                            if (A.Farmer > 0 && !Tr.Lithovore && Tr.bSoilEnrichment && (bool)A.Building[20] == false && A.Production > 1)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // GRAVITY GENERATOR
                            sBuilding++;
                            // The gravity generator at index 21 never applies to HighG tribes. The
                            // two nested tests then reduce to this: a tribe without LowG needs
                            // Gravity other than 1, and a LowG tribe needs Gravity other than 0. A
                            // LowG tribe on a Gravity 0 planet gets no order.
                            if ((double)A.BC > 1 && Tr.bGravityGenerator && (bool)A.Building[21] == false && Tr.HighG == false)
                            {
                                if (Tr.LowG == true || Tr.HighG || P1.Gravity != 1)
                                {
                                    if ((!Tr.LowG || P1.Gravity != 0))
                                    {
                                        Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                        if (iOrder == A.OrderList.Count)
                                            A.OrderList.Add(Order);
                                    }
                                }
                            }

                            // GROUND BATTERIES
                            sBuilding++;
                            // Index 22; needs Pop above 9 and Production above 15.
                            if ((double)A.BC > 2 && Tr.bGroundBatteries && (bool)A.Building[22] == false && A.Production > 15 && P1.Pop > 9)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // MISSILE BASE
                            sBuilding++;
                            // Index 23; the two A.BC tests combine to A.BC above 3, and Pop must
                            // exceed 5.
                            if ((double)A.BC > 1 && Tr.bMissileBase && (bool)A.Building[23] == false && P1.Pop > 5 && (double)A.BC > 3)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // RADIATION SHIELD
                            sBuilding++;
                            // The shields form a ladder. The radiation shield at 24 needs none of
                            // 24, 25 or 26; the flux shield at 25 needs neither 25 nor 26; the
                            // barrier at 26 only checks itself. Once a stronger one exists, weaker
                            // ones are no longer ordered. Each also needs Pop above 3 or Climate
                            // above 7.
                            if ((double)A.BC > 1 && Tr.bRadiationShield && (bool)A.Building[24] == false && (bool)A.Building[25] == false && (bool)A.Building[26] == false)
                            {
                                if (P1.Pop > 3 || P1.Climate > 7)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                    if (iOrder == A.OrderList.Count)
                                        A.OrderList.Add(Order);
                                }
                            }

                            // FLUX SHIELD
                            sBuilding++;
                            if ((double)A.BC > 1 && Tr.bFLuxShield && (bool)A.Building[25] == false && (bool)A.Building[26] == false && A.Production > 10)
                            {
                                if (P1.Pop > 3 || P1.Climate > 7)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                    if (iOrder == A.OrderList.Count)
                                        A.OrderList.Add(Order);
                                }
                            }

                            // BARRIER SHIELD
                            sBuilding++;
                            if ((double)A.BC > 1 && Tr.bBarrierShield && (bool)A.Building[26] == false && A.Production > 15)
                            {
                                if (P1.Pop > 3 || P1.Climate > 7)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                    if (iOrder == A.OrderList.Count)
                                        A.OrderList.Add(Order);
                                }
                            }

                            // PLANETARY ION CANNON
                            sBuilding++;
                            // Index 27 tests Tr.Weapon[15] instead of a named flag, and has the
                            // highest Production limit so far, 25.
                            if ((double)A.BC > 3 && (bool)Tr.Weapon[15] && (bool)A.Building[27] == false && A.Production > 25)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // SPACE ACADEMY
                            sBuilding++;
                            // Index 28; A.BC must exceed 6.
                            if (Tr.bSpaceAcademy && (bool)A.Building[28] == false && A.Production > 10 && (double)A.BC > 6)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ASTRO UNIVERSITY
                            sBuilding++;
                            // Index 29; needs Pop above 5.
                            if ((double)A.BC > 1 && Tr.bAstroUniversity && (bool)A.Building[29] == false && P1.Pop > 5)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // WEATHER CONTROL SYSTEM
                            sBuilding++;
                            // Index 30; skipped for Lithovore tribes, and needs Production above
                            // 20.
                            if ((double)A.BC > 3 && Tr.bWeatherControlSystem && !Tr.Lithovore && (bool)A.Building[30] == false && A.Production > 20)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // PLANETARY STOCK-EXCHANGE
                            sBuilding++;
                            // Index 31, code 32; has no A.BC test.
                            if (Tr.bPlanetaryStockExchange && (bool)A.Building[31] == false && A.Production > 4)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // CLONING CENTER
                            sBuilding++;
                            // Code 33 needs Pop below half of MaxPop with MaxPop above 7; MaxPop
                            // 10 needs Pop below 5. Subterran tribes are skipped.
                            if ((double)A.BC > 1 && Tr.bCloningCenter && !Tr.Subterran && (bool)A.Building[MSGMAX] == false && P1.Pop < P1.MaxPop / 2 && P1.MaxPop > 7)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // TERRAFORMING - only conservers
                            sBuilding++;
                            // Terraforming at index 33, code 34, applies to six climates. This
                            // order is not gated by iOrder, and adding it also blocks the gated
                            // sections after it.
                            bool bTerraform = false;
                            switch ((int)P1.Climate)
                            {
                                case (int)Enums.ClimateTypes.Primitive:
                                case (int)Enums.ClimateTypes.Swamp:
                                case (int)Enums.ClimateTypes.Jungle:
                                case (int)Enums.ClimateTypes.Desert:
                                case (int)Enums.ClimateTypes.Barking:
                                case (int)Enums.ClimateTypes.Exotic: bTerraform = true; break;
                            }
                            if (bTerraform && Tr.bTerraforming && (bool)A.Building[33] == false)
                            {
                                if (bTerraform && A.Production > 3)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                    A.OrderList.Add(Order);
                                }
                            }

                            // HOLOSIMULATOR
                            sBuilding++;
                            // Index 34. Both this and the pleasure dome at 35 are skipped when
                            // Government modulo the Dictatorship multiple equals 3.
                            if ((double)A.BC > 3 && Tr.bHoloSimulator && (bool)A.Building[34] == false && A.Production > 10 && (Tr.Government % (int)Enums.GovernmentMultiples.Dictatorship != 3))
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // PLEASURE DOME
                            sBuilding++;
                            if ((double)A.BC > 4 && Tr.bPleasureDome && (bool)A.Building[35] == false && A.Production > 15 && (Tr.Government % (int)Enums.GovernmentMultiples.Dictatorship != 3))
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // GALACTIC CYBERNET
                            sBuilding++;
                            // Index 36; only for entries with bBestTC, as with the dimension
                            // portal at 39.
                            if (bBestTC && Tr.bGalacticCyberNet && (bool)A.Building[36] == false && A.Production > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ARTEMIS SYSTEM NET
                            sBuilding++;
                            // Index 37; needs A.BC above 8 and Production above 20.
                            if ((double)A.BC > 8 && Tr.bArtemisSystemNet && (bool)A.Building[37] == false && A.Production > 20)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // CORE WASTE DUMPS
                            sBuilding++;
                            // Index 38; needs Waste above 6, the highest waste limit.
                            if ((double)A.BC > 2 && (double)A.Waste > 6 && Tr.bCoreWasteDumps && (bool)A.Building[38] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // DIMENSION PORTAL
                            sBuilding++;
                            if ((double)A.BC > 1 && bBestTC && Tr.bDimensionPortal && (bool)A.Building[39] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ARMOR BARRACKS
                            sBuilding++;
                            // Index 40, code 41; needs Production above 5.
                            if ((double)A.BC > 2 && Tr.bArmorBarracks && (bool)A.Building[40] == false && A.Production > 5)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // PLANET CONSTRUCTION
                            sBuilding++;
                            // bSetting is true if any planet of the star, this one included, has
                            // Climate above 9. The code 42 order checks no Building slot, only the
                            // flag, bSetting and Production above 10.
                            bool bSetting = false;
                            for (int ii = 0; ii < S1.Planet.Count; ii++)
                            {
                                PlanetStruct P2 = (PlanetStruct)S1.Planet[ii];
                                if (P2.Climate > 9)
                                    bSetting = true;
                            }
                            if (Tr.bPlanetConstruction)
                            {
                                if (bSetting && A.Production > 10)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                    if (iOrder == A.OrderList.Count)
                                        A.OrderList.Add(Order);
                                }
                            }

                            // RECYCLOTRON
                            sBuilding++;
                            // Index 42, code 43; needs Pop above 3.
                            if ((double)A.BC > 1 && Tr.bRecyclotron && (bool)A.Building[42] == false && P1.Pop > 3)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ANDROID FARM
                            sBuilding++;
                            // The android orders share one slot test: Pop, plus existing android
                            // farmers, researchers and workers, plus orders already queued, must
                            // stay below MaxPop. With MaxPop 10, Pop 8, no androids and one queued
                            // order, the farmer is added; the researcher then sees 10 and is
                            // skipped. These three are not gated by iOrder.
                            if (!Tr.Lithovore && Tr.bAndroidFarmer && P1.Pop + A.iAndroidFarmers + A.iAndroidResearchers + A.iAndroidWorkers + A.OrderList.Count < P1.MaxPop)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                            }

                            // ANDROID RESEARCHER
                            sBuilding++;
                            // Researchers are allowed for Lithovore tribes, unlike farmers.
                            if (Tr.bAndroidResearcher && P1.Pop + A.iAndroidFarmers + A.iAndroidResearchers + A.iAndroidWorkers + A.OrderList.Count < P1.MaxPop)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                            }

                            // ANDROID WORKER
                            sBuilding++;
                            if (Tr.bAndroidWorker && P1.Pop + A.iAndroidFarmers + A.iAndroidResearchers + A.iAndroidWorkers + A.OrderList.Count < P1.MaxPop)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                            }

                            // FOOD REPLICATOR
                            sBuilding++;
                            // Index 46; applies only while FoodPlus is negative, and the A.BC
                            // tests combine to A.BC above 20.
                            if ((double)A.BC > 3 && Tr.bFoodReplicators && (bool)A.Building[46] == false && A.Production > 20 && (double)A.FoodPlus < 0 && (double)A.BC > 20)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // ALIEN MANAGEMENT CENTER
                            sBuilding++;
                            // Index 47; needs A.BC above 2 and Production above 10.
                            if ((double)A.BC > 2 && Tr.bAlienManagementCenter && (bool)A.Building[47] == false && A.Production > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // GAYA TRANSFORMATION
                            sBuilding++;
                            // Index 48; applies only on a planet with Climate 1.
                            if (Tr.bGayaTransformation && (bool)A.Building[48] == false && P1.Climate == 1 && A.Production > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // WARP INTERDICTOR
                            sBuilding++;
                            // Index 49; needs A.BC above 10 and Production above 25.
                            if ((double)A.BC > 3 && Tr.bWarpInterdictor && (bool)A.Building[49] == false && A.Production > 25 && (double)A.BC > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }


                            // ++++++++++++++++ Ship Upgrades ++++++++++++++++++++++++++++++

                            sBuilding++;
                            // LENS MEN
                            int iPlayerPower = 0;
                            // iPlayerPower counts peons with Typ above 4 whose PeonTyp has a Class
                            // above Destroyer and Engines above 0. Live is not tested.
                            for (int j = 0; j < Tr.P.Count; j++)
                            {
                                Peon P = (Peon)Tr.P[j];
                                PeonTyp P2 = (PeonTyp)PT[P.Typ];
                                if (P.Typ > 4 && P2.Class > (int)Enums.ShipSizeIndex.Destroyer && P2.Engines > 0)
                                    iPlayerPower++;
                            }
                            int iLens = 0;
                            // iLens counts entries of L that are visible, not eliminated, hired
                            // and tied to this tribe through TrNr.
                            for (int h = 0; h < L.Count; h++)
                            {
                                LeaderTyp L1 = (LeaderTyp)L[h];

                                if (L1.bVisible && !L1.bEliminated && L1.bHired && L1.TrNr == NPCNr)
                                    iLens++;
                            }

                            bool bAdd = false;
                            // The four orders here, codes 51 to 54, exclude each other through
                            // bAdd and are not gated by iOrder. The first allows one per 8 counted
                            // ships: 16 ships allow iLens up to 1, and fewer than 8 ships allow
                            // none.
                            if (Tr.BC > 80 && Tr.bLensMan1 && A.Production > 20 && iLens < iPlayerPower / 8)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                                bAdd = true;
                            }
                            sBuilding++;
                            // The second scales with iTCalive instead of ships, so an iTCalive of
                            // 16 allows iLens up to 1.
                            if (Tr.BC > 100 && Tr.bLensMan2 && A.Production > 25 && !bAdd && iLens < iTCalive / 8)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                                bAdd = true;
                            }
                            sBuilding++;
                            // The third uses the same ship-based limit as the first, with higher
                            // BC and Production thresholds.
                            if (Tr.BC > 120 && Tr.bLensMan3 && A.Production > 30 && !bAdd && iLens < iPlayerPower / 8)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                                bAdd = true;
                            }
                            sBuilding++;
                            // Code 54 has no iLens limit. It needs only BC above 60, Production
                            // above 15 and no earlier order in this group.
                            if (Tr.BC > 60 && Tr.bAstroMech && A.Production > 15 && !bAdd)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                A.OrderList.Add(Order);
                                bAdd = true;
                            }

                            // SPACE MONSTER CREATIONS -----------------------------
                            sBuilding++;
                            // The orders below are withheld when a Thing with Typ below 6 and
                            // Amount above 5 sits in the same galaxy and star as the entry.
                            bool bNaturalMonsterExists = false;
                            for (int j = 0; j < T.Count; j++)
                            {
                                Thing T1 = (Thing)T[j];

                                if (T1.Amount > 5 && T1.Typ < 6 && T1.g == A.g && T1.s == A.s)
                                    bNaturalMonsterExists = true;
                            }


                            // SpaceMonsterCreation selects one of five codes, 55 to 59, for levels
                            // 1 to 4 and anything above 4. The Production limit rises by 1 per
                            // level from 15, and each needs BCNew above 10.
                            if (!bNaturalMonsterExists && Tr.SpaceMonsterCreation == 1 && A.Production > 15 && Tr.BCNew > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }
                            sBuilding++;
                            if (!bNaturalMonsterExists && Tr.SpaceMonsterCreation == 2 && A.Production > 16 && Tr.BCNew > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }
                            sBuilding++;
                            if (!bNaturalMonsterExists && Tr.SpaceMonsterCreation == 3 && A.Production > 17 && Tr.BCNew > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }
                            sBuilding++;
                            if (!bNaturalMonsterExists && Tr.SpaceMonsterCreation == 4 && A.Production > 18 && Tr.BCNew > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }
                            sBuilding++;
                            if (!bNaturalMonsterExists && Tr.SpaceMonsterCreation > 4 && A.Production > 19 && Tr.BCNew > 10)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // MIND SHIELD PROJECTOR --------------------------
                            sBuilding++;
                            // Index 59, code 60; needs A.BC above 6.
                            if ((double)A.BC > 6 && Tr.bMindShield && A.Production > 9 && (bool)A.Building[59] == false)
                            {
                                Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (sBuilding + 1);
                                if (iOrder == A.OrderList.Count)
                                    A.OrderList.Add(Order);
                            }

                            // CAPITOL ALIENS -----------------------------
                            sBuilding++;
                            // The literal 61 equals sBuilding + 1 at this point. While bCapitol is
                            // false, every entry with bBestTC gets this order, so tied entries
                            // each queue one in the same pass.
                            if (!Tr.bCapitol)
                            {
                                if (bBestTC)
                                {
                                    Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 61;
                                    A.OrderList.Add(Order);
                                }
                            }

                            // Stores the entry with its new orders back at index i.
                            Tr.TownCenter[i] = A;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // The message carries only Ex.Message, prefixed with KI3.
                Report("KI3:" + Ex.Message);
            }
        }
    }
}
