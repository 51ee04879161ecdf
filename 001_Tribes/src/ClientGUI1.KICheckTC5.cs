/*
 * Plans production for one computer-controlled tribe, chosen by NPCNr, by walking its town centers
 * in turn. For each live center it may first spend BC to finish the current job at double cost.
 * When the center is idle with an empty OrderList, it appends order strings that start with
 * "PeonCreate" or "PeonUpgrade", followed by the tribe number, the center number and a type code,
 * with both numbers one-based. Unit orders (settlers, freighters, leaders, warships) are planned
 * before building orders, and most building orders are rationed so that one pass adds at most one
 * of them. Changed locals are stored back into TR and the town-center list, and any exception is
 * only reported.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using Tribes;

namespace Tribes {
public partial class ClientGUI1 : System.Windows.Forms.Form {

    /// <summary>
    /// NPCNr is the zero-based index into TR and into each tribe's Diplomacy list, while the
    /// emitted order strings carry NPCNr + 1.
    /// </summary>
    public void KICheckTC5(int NPCNr) {
        // Any exception ends planning for the whole tribe and is only reported with the prefix
        // "KI3:". Changes already stored back, such as rush-buys and scrapped peons, are not
        // undone.
        try {
			Tribe MyTribe = (Tribe)TR[NPCNr];
            
			// Declared once per call, so at most one freighter order is queued per call across all
			// town centers of this tribe.
			bool bFreighter = false;
            
            // Nothing below runs unless income and stock both scale with TileCount. With TileCount
            // 4, BCNew must exceed 4 and BC must exceed 200; with TileCount 0, any positive BCNew
            // and BC pass.
            int TileCount = GetTCAlive(NPCNr);
			if (MyTribe.BCNew > TileCount && MyTribe.BC > 50 * TileCount)
			{

            int i = 0;
            // i also serves as the one-based center number (i + 1) inside every order string, so
            // each order names the center that is being planned.
            for (i = 0; i < MyTribe.TownCenter.Count; i++) {
                TC TownCenter = (TC)MyTribe.TownCenter[i];
                // Dead centers are skipped entirely: they get no rush-buy and no orders.
                if (TownCenter.Live <= 0) continue;

                // Rush-buy step, which runs only while the countdown is above 1. A non-negative
                // NextPeonTyp selects an entry of PT, and a negative one encodes an index into UT.
                if (TownCenter.CountDown > 1) {
                    int iBCNeeded = 0;
                    bool bCheck = false;
                    if (TownCenter.NextPeonTyp >= 0) {
                        TCTyp MyTownCenterTyp = (TCTyp)TCT[TownCenter.Typ];

                        // A unit job is considered only while StructuredRemained is below the
                        // type's MaxStructure. Otherwise iBCNeeded stays 0 and the purchase below
                        // is skipped.
                        if (TownCenter.StructuredRemained < MyTownCenterTyp.MaxStructure) {
                            PeonTyp MyProduction = (PeonTyp)PT[TownCenter.NextPeonTyp];
                            // The remaining cost is the production time still missing. For
                            // example, ProductionTime 40 with ProductionNow 25 gives 15, which is
                            // later charged twice as 30 BC.
                            iBCNeeded = (MyProduction.ProductionTime - (int)TownCenter.ProductionNow);
                            bCheck = true;
                        }
                    }
                    else {
                        // Negative codes map back to non-negative indexes: NextPeonTyp -6 gives
                        // iNr 5, and -9 gives 8. Only indexes 5 to 8 are bought; any other value
                        // leaves bCheck false.
                        int iNr = -(TownCenter.NextPeonTyp + 1);
                        if (iNr < 9 & iNr > 4) {
                            UpgradeTyp MyUpgrade = (UpgradeTyp)UT[iNr];
                            iBCNeeded = MyUpgrade.Duration - (int)TownCenter.ProductionNow;
                            bCheck = true;
                        }
                    }

                    // The purchase must leave a 100 BC reserve after paying double. With iBCNeeded
                    // 30 and BC 170, the test 60 <= 70 holds and BC drops to 110; with BC 150 it
                    // fails. A zero or negative remainder never buys. The & operators evaluate
                    // every operand but give the same result as && here.
                    if (iBCNeeded * 2 <= MyTribe.BC - 100 & MyTribe.BC > 100 & iBCNeeded > 0) {
                        if (bCheck) {
                            MyTribe.BC = MyTribe.BC - iBCNeeded * 2;
                            // CountDown 1 marks the job as finishing. The order block below
                            // requires CountDown 0, so a center that was just rushed gets no new
                            // orders in this pass.
                            TownCenter.CountDown = 1;
                            TownCenter.ProductionNow = 0;
                            if (DETAIL > 1) Report("KI: Prod. fin." + iBCNeeded * 2 + " BC in " + TownCenter.Name);
                            // The changed center and tribe are stored back at their indexes before
                            // planning moves on.
                            MyTribe.TownCenter[i] = TownCenter;
                            TR[NPCNr] = MyTribe;
                        }
                    }
                }

                    // Planning starts only for a center that is idle (CountDown 0) with nothing
                    // queued. Every order below goes into this same OrderList, so later checks
                    // that read OrderList.Count see the orders added earlier in this pass.
                    if (TownCenter.OrderList.Count == 0 && TownCenter.CountDown == 0) {
                        // Finds this center's planet through its g, s and p indexes. MyStar is
                        // also reused below to scan the other planets of the same star.
                        GalaxyStruct MyGalaxy = (GalaxyStruct)Universe.Galaxy[TownCenter.g];
                        StarStruct MyStar = (StarStruct)MyGalaxy.Star[TownCenter.s];
                        PlanetStruct MyPlanet = (PlanetStruct)MyStar.Planet[TownCenter.p];

                        string s = "";
                        int iSettlers = 0;
                        // bBestProduction stays true unless another live center has strictly
                        // higher Production, so centers tied at the top all count as best. It
                        // later gates the cybernet, dimension portal and capitol orders.
                        bool bBestProduction = true;
                        for (int j=0;j<MyTribe.TownCenter.Count;j++) 
                        {
                            if (j!=i) 
                            {
                                TC MyTownCenter = (TC)MyTribe.TownCenter[j];
                                if (MyTownCenter.Live>0)
                                {
                                    if (MyTownCenter.Production>TownCenter.Production) bBestProduction = false;
                                }
                            }
                        }

                        // Code 6 is requested while Building[5] is missing and one of these holds:
                        // Government modulo 4 is 0 or 1, the planet has more than 3 Pop, or the
                        // planet is full.
                        if (!(bool)TownCenter.Building[5]) 
                        {
                            if (MyTribe.Government%4<2 || MyPlanet.Pop>3 || MyPlanet.Pop==MyPlanet.MaxPop)
                            {
                                // With NPCNr 2 and i 0 this yields "PeonUpgrade3;1;6".
                                s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 6;
                                TownCenter.OrderList.Add(s);
                            }
                        }

                            // Build Settlers
                        int iPirates = 0;
                        // Peon counting runs only when Upgrades[4] is above 1 and Upgrades[1] is
                        // above 0. Otherwise iSettlers and iPirates stay 0 for the checks that
                        // follow.
                        if (MyTribe.Upgrades[4]>1 && MyTribe.Upgrades[1]>0)
                        { 
                            for (int j = 0; j < MyTribe.P.Count; j++) {
                                Peon MyPeon = (Peon)MyTribe.P[j];
                                if (MyPeon.Live>0) {
                                    if (MyPeon.Typ==0) {
                                        iSettlers++;
                                        // Live Typ 0 peons beyond the third are scrapped. The
                                        // fourth and later ones get Live 0 and refund a quarter of
                                        // BaseCosts for their class by integer division, so 100
                                        // gives 25 BC. iSettlers still counts the scrapped peons.
                                        if (iSettlers>3) {
                                            MyPeon.Live = 0;
                                            PeonTyp MyPeonTyp=(PeonTyp)PT[MyPeon.Typ];
                                            Report(MyPeon.Name + " of " + MyTribe.TribeName + " scrapped for " + BaseCosts[MyPeonTyp.Class]/4 + " BC.");
											MyTribe.BC = MyTribe.BC + BaseCosts[MyPeonTyp.Class]/4;
                                            MyTribe.P[j] = MyPeon;
                                        }
                                    }
                                    if (MyPeon.Typ==4) {
                                        iPirates++;
                                        // The same rule applies to Typ 4 peons, keeping two, so
                                        // the third and later are scrapped. Any counted Typ 4 peon
                                        // leaves iPirates above 0, which blocks the empty-planet
                                        // order below.
                                        if (iPirates>2) {
                                            MyPeon.Live = 0;
                                            PeonTyp MyPeonTyp=(PeonTyp)PT[MyPeon.Typ];
                                            Report(MyPeon.Name + " of " + MyTribe.TribeName + " scrapped for " + BaseCosts[MyPeonTyp.Class]/4 + " BC.");
											MyTribe.BC = MyTribe.BC + BaseCosts[MyPeonTyp.Class]/4;
                                            MyTribe.P[j] = MyPeon;
                                        }
                                    }
                                }
                            }
                            // Stored back so that the scrapped peons and refunded BC are in TR
                            // before planning continues.
                            TR[NPCNr] = MyTribe;

                            bool bEmptyPlanet=false;
                            // Only a planet with more than 1 Pop looks for a target to settle:
                            // another planet of the same star with Climate below 9 and Pop 0.
                            if (MyPlanet.Pop>1) 
                            {
                                for (int j = 0; j < MyStar.Planet.Count; j++) 
                                {
                                    if (j!=TownCenter.p)
                                    {
                                        PlanetStruct MyPlanet2 = (PlanetStruct)MyStar.Planet[j];
                                        if (MyPlanet2.Climate<9 && MyPlanet2.Pop==0) 
                                        {
                                            bEmptyPlanet=true;    
                                        }
                                    }
                                }
                            }

                            // The unit type is 5.
                            if (bEmptyPlanet && iPirates==0)
                            {
                                // Code 5 goes out when such a planet exists, no Typ 4 peons were
                                // counted and the center has any Production. If Typ 4 peons were
                                // counted, the colony and outpost branch runs instead.
                                if (TownCenter.Production>0)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + ((i + 1)) + ";" + (5);
                                    TownCenter.OrderList.Add(s);
                                }
                            } else
                            {
                                // Otherwise the expansion thresholds are set, with bExpand
                                // starting from bApocalypse or bEmpireStrikeBack.
                                bool bExpand = bApocalypse || bEmpireStrikeBack;

                                // best1 is the Production a center must exceed to order colony or
                                // outpost units. It grows by 10 for each other contacted tribe
                                // with Stance 5 that is not flagged bPirates, bAntarans or
                                // bGameOver, so two such tribes give 30 and also force bExpand.
                                int best1 = 10;
                                // Universe.Players bounds this loop, and j indexes both TR and
                                // this tribe's Diplomacy.
                                for (int j = 0; j < Universe.Players; j++)
                                {
                                    if (j != NPCNr)
                                    {
                                        Tribe MyTribe2 = (Tribe)TR[j];
                                        DiplomacyTyp Dip = (DiplomacyTyp)MyTribe.Diplomacy[j];
                                        if (!MyTribe2.bPirates && !MyTribe2.bAntarans && Dip.Contact && !MyTribe2.bGameOver && Dip.Stance==5)
                                        {
                                            bExpand = true;
                                            best1 = best1+10;
                                        }
                                    }
                                }

                                // best2 caps existing settlers: with bExpand the order needs
                                // iSettlers to be 0, otherwise at most 1.
                                int best2 = 2;
                                if (bExpand) best2=1;
                                // Code 1 needs more than 3 Pop, fewer settlers than best2,
                                // Production above best1 and ColonyAvailable true. For example,
                                // best1 30 with Production 31, Pop 5 and iSettlers 0 qualifies.
                                if (MyPlanet.Pop > 3 && iSettlers < best2 && TownCenter.Production > best1 && ColonyAvailable(NPCNr))
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + ((i + 1)) + ";" + (1);
                                    TownCenter.OrderList.Add(s);
                                }
                                else
                                {
                                    // Code 2 is the fallback, used only when ColonyAvailable is
                                    // false and OutpostAvailable is true, with the same Production
                                    // threshold.
                                    if (TownCenter.Production>best1 &&  !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr))
                                    {
                                        s = "PeonCreate" + (NPCNr + 1) + ";" + ((i + 1)) + ";" + (2);
                                        TownCenter.OrderList.Add(s);
                                    } 
                                }
                            }
                        }

                            // Build Freighter
                        if (MyTribe.Upgrades[4] > 0)
                        {
                            // Code 4 is ordered when FreighterUsed exceeds FreighterTotal and the
                            // center has Production above 5. bFreighter then blocks the same order
                            // for every later center in this call.
                            if (!bFreighter && MyTribe.FreighterUsed > MyTribe.FreighterTotal && TownCenter.Production > 5)
                            {
                                s = "PeonCreate" + (NPCNr + 1) + ";" + ((i + 1)) + ";" + (4);
                                TownCenter.OrderList.Add(s);
                                bFreighter = true;
                            }

                            // The leader check is skipped for Telepathic tribes and until
                            // Upgrades[4] reaches 2.
                            if (MyTribe.Upgrades[4] > 1 && !MyTribe.Telepathic)
                            {
                                int iLeaders = 0;
                                int iSmallShips = 0;
                                for (int j = 0; j < MyTribe.P.Count; j++)
                                {
                                    Peon MyPeon = (Peon)MyTribe.P[j];
                                    if (MyPeon.Typ == 2 && MyPeon.Live > 0) iLeaders++;
                                    // iLeaders counts live Typ 2 peons. iSmallShips counts peons
                                    // with Typ above 4 and engines, without any Live check.
                                    if (MyPeon.Typ>4 && MyPeon.Engines>0) iSmallShips++;
                                }
                                int iLeadersNeeded = 2;
                                // Code 3 needs fewer than 2 leaders and fewer leaders than half
                                // the small ships; with 5 ships, 5/2 is 2, so 0 or 1 leaders pass.
                                // It also needs more than 10 CommandPointsUsed, BCNew above 5,
                                // some Production and at least 4 iMarines.
                                if (iLeaders < iLeadersNeeded && iLeaders < iSmallShips/2 && MyTribe.CommandPointsUsed > 10 && (MyTribe.BCNew > 5 && TownCenter.Production > 0 && TownCenter.iMarines >= 4))
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + ((i + 1)) + ";" + (3);
                                    TownCenter.OrderList.Add(s);
                                }
                            }
                        }


                            // Build Weapons
                        if (MyTribe.Upgrades[4] > 0 && MyTribe.Upgrades[1] > 0 && MyTribe.Upgrades[3]>0)
                        {
                            // Warship orders need Upgrades[4], [1] and [3] all positive. Which
                            // ships are offered depends on whether any of Building[2], [3] or [4]
                            // exists.
                            if ((bool)TownCenter.Building[2] || (bool)TownCenter.Building[3] || (bool)TownCenter.Building[4])
                            {
                                // The planetoid and cloud orders use the tribe's stored type index
                                // plus one as the code. They are independent of each other, so
                                // both can be added.
                                if (MyTribe.BCNew > 7 && MyTribe.bBulletPlanet && TownCenter.Production > 21)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (MyTribe.PlanetoidTyp+1);
                                    TownCenter.OrderList.Add(s);
                                }
                                if (MyTribe.BCNew > 7 && MyTribe.bAntiMatterCloud && TownCenter.Production > 18)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (MyTribe.AntiMatterCloudTyp+1);
                                    TownCenter.OrderList.Add(s);
                                }

                                // This chain picks one large ship: GetBestShip with class 5, else
                                // 4, else 3, each with its own BCNew and Production thresholds.
                                // The returned index plus one becomes the code; for example, BCNew
                                // 6 and Production 13 with only bTitanConstruction set pick class
                                // 4.
                                if (MyTribe.BCNew > 6 && MyTribe.bDoomStarConstruction && TownCenter.Production > 15)
                                {
                                    
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 5)+1);
                                    TownCenter.OrderList.Add(s);
                                    if (DETAIL > 0) Report(MyTribe.TribeName + " DOOM!");
                                }
                                else if (MyTribe.BCNew > 5 && MyTribe.bTitanConstruction && TownCenter.Production > 12)
                                {

                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 4)+1);
                                    TownCenter.OrderList.Add(s);
                                    if (DETAIL > 0) Report(MyTribe.TribeName + " TITAN!");
                                }
                                else if (MyTribe.BCNew > 4 && TownCenter.Production > 9)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 3)+1);
                                    TownCenter.OrderList.Add(s);
                                }

                                // A second, separate chain adds one smaller ship from class 2, 1
                                // or 0. A center with those buildings can therefore queue up to
                                // four warship orders in one pass.
                                if (MyTribe.BCNew > 3 && TownCenter.Production > 6)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 2)+1);
                                    TownCenter.OrderList.Add(s);
                                } else if (MyTribe.BCNew > 2 && TownCenter.Production > 3)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 1)+1);
                                    TownCenter.OrderList.Add(s);
                                }
                                else if (MyTribe.BCNew > 1 && TownCenter.Production > 1)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 0)+1);
                                    TownCenter.OrderList.Add(s);
                                }
                            }
                            else
                            {
                                // Without Building[2] to [4], only a class 1 or class 0 ship is
                                // offered.
                                if (MyTribe.BCNew > 2 && TownCenter.Production > 3)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 1)+1);
                                    TownCenter.OrderList.Add(s);
                                }
                                else if (MyTribe.BCNew > 1 && TownCenter.Production > 1)
                                {
                                    s = "PeonCreate" + (NPCNr + 1) + ";" + (i + 1) + ";" + (GetBestShip(NPCNr, 0)+1);
                                    TownCenter.OrderList.Add(s);
                                }

                                }
                        }

                        // iFutureTyp tracks the Building index being checked, and each order sends
                        // iFutureTyp + 1. Every increment below must stay in place, or all later
                        // codes and indexes shift. The first building codes (7, 9, 8, then 3 to 5
                        // and 2) are literals that follow the same index + 1 rule.
                        int iFutureTyp = 6;

                        // ########### Buildings

                        #region Buildings

							// Automated Factories
						if (MyTribe.bAutomatedFactories && (bool)TownCenter.Building[6]==false)
						{
							// Literal code 7 pairs with Building[6].
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 7;
							TownCenter.OrderList.Add(s);
						}

							// Hydroponic Farms
						if (MyTribe.bHydroponicFarms && !MyTribe.Lithovore && (bool)TownCenter.Building[8]==false)
						{
							// Literal code 9 pairs with Building[8]; Lithovore tribes never
							// request it.
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 9;
							TownCenter.OrderList.Add(s);
						}


						// The counter reaches 7 here and 9 after the research lab, staying in step
						// with the literal codes around it.
						iFutureTyp++;

							// Research Lab
						if (MyTribe.bResearchLab && (bool)TownCenter.Building[7]==false)
						{
							// Literal code 8 pairs with Building[7].
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 8;
							TownCenter.OrderList.Add(s);
						}

						iFutureTyp++;
						iFutureTyp++;

						// At most one of the three defense orders (codes 3, 4, 5) is chosen per
						// pass, trying the smallest first, and only when CommandPointsUsed exceeds
						// CommandPointsTotal. Each higher order needs its flag, more center BC and
						// higher Production.
						if (TownCenter.BC > 1 && (bool)TownCenter.Building[2]==false && (bool)TownCenter.Building[3]==false && (bool)TownCenter.Building[4]==false && TownCenter.Production > 10 && MyTribe.CommandPointsTotal < MyTribe.CommandPointsUsed) {
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 3;    
							TownCenter.OrderList.Add(s);
						}
						else if (TownCenter.BC > 2 && MyTribe.bBattleStation && (bool)TownCenter.Building[3]==false && (bool)TownCenter.Building[4]==false && TownCenter.Production > 15 && MyTribe.CommandPointsTotal < MyTribe.CommandPointsUsed) {
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 4;
							TownCenter.OrderList.Add(s);
						}
						else if (TownCenter.BC > 3 && MyTribe.bStarFortress && (bool)TownCenter.Building[4]==false && TownCenter.Production > 20 && MyTribe.CommandPointsTotal < MyTribe.CommandPointsUsed) {
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 5;
							TownCenter.OrderList.Add(s);
						}

						// The allowed number of DefensiveSpies grows with Round: 1 + Round / 100
						// is 1 below round 100 and 2 from round 100. The cap is 3, or 9 when Race
						// is 2.
						int iSpies = 3;
						if (MyTribe.Race == 2) iSpies=9;
						if (MyTribe.DefensiveSpies < 1 + Round / 100 && MyTribe.DefensiveSpies < iSpies && TownCenter.Production > 2)
						{
							bool bContact = false;
							// j runs over TR.Count and also indexes Diplomacy, so Diplomacy needs
							// an entry for every TR index. This loop does not skip NPCNr itself.
							for (int j = 0; j < TR.Count; j++)
							{
								DiplomacyTyp Dip = (DiplomacyTyp)MyTribe.Diplomacy[j];
								if (Dip.Contact)
								{
									Tribe MyOtherTribe = (Tribe)TR[j];
									if (!MyOtherTribe.bGameOver && !MyOtherTribe.bAntarans && !MyOtherTribe.bPirates)
									{
										bContact = true;
									}
								}
							}
							if (bContact)						
							{ 
								// Code 2 is sent only if at least one contacted tribe is not
								// game-over and is neither bPirates nor bAntarans.
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + 2;
								TownCenter.OrderList.Add(s);
							}
						}
						// Snapshot of the queue length. Most building checks below add only while
						// OrderList.Count still equals it, so at most one of those gated buildings
						// joins per pass. Ungated orders (fighter garrison, terraforming,
						// androids, lens, capitol) still add, and once one is added it blocks
						// every gated check that follows.
						int iOrders = TownCenter.OrderList.Count;
						if (TownCenter.BC > 2 && MyTribe.bFighterGarrison && (bool)TownCenter.Building[9]==false && TownCenter.Production > 5 && MyPlanet.Pop > 7 && TownCenter.BC > 4)
						{
							// The fighter garrison is the first counter-coded order: iFutureTyp is
							// 9 here, so it checks Building[9] and sends code 10. It requires
							// TownCenter.BC above 4, which already implies the BC > 2 test.
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";"+(iFutureTyp+1);
							TownCenter.OrderList.Add(s);
						}

						iFutureTyp++;
						if (TownCenter.BC > 3 && MyTribe.bSubterranFarms && !MyTribe.Lithovore && (bool)TownCenter.Building[10]==false && TownCenter.Production > 10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);																					
						}

						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bRoboMinerPlant && (bool)TownCenter.Building[11]==false && TownCenter.Production>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);						
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bRoboticFactory && (bool)TownCenter.Building[12]==false && TownCenter.Production > 15)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 3 && MyTribe.bDeepCoreMining && (bool)TownCenter.Building[13]==false && TownCenter.Production > 20)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bPlanetarySuperComputer && (bool)TownCenter.Building[14]==false && TownCenter.Production > 5)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 3 && MyTribe.bAutoLab && (bool)TownCenter.Building[15]==false && TownCenter.Production > 10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// Biospheres are requested only on a full planet: since Pop must exceed
						// MaxPop - 1, a MaxPop of 8 needs Pop 8 or more.
						if (MyTribe.bBiospheres && (bool)TownCenter.Building[16]==false && MyPlanet.Pop > MyPlanet.MaxPop-1)	
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
	
						iFutureTyp++;
						if (MyTribe.bSpaceport && (bool)TownCenter.Building[17]==false && TownCenter.Production>1)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);						
						}
						iFutureTyp++;
						// The waste-driven orders step up in need: Waste above 2 here, above 4 for
						// the next one, and above 6 for core waste dumps later.
						if (TownCenter.BC > 1 && TownCenter.Waste > 2 && MyTribe.bPollutionPreprocessor && (bool)TownCenter.Building[18]==false)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && TownCenter.Waste > 4 && MyTribe.bAtmosphericRenewer && (bool)TownCenter.Building[19]==false)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.Farmer > 0 && !MyTribe.Lithovore && MyTribe.bSoilEnrichment && (bool)TownCenter.Building[20]==false && TownCenter.Production>1)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 1 && MyTribe.bGravityGenerator && (bool)TownCenter.Building[21]==false && MyTribe.HighG==false)
						{ 
							// HighG is already false, so the first test reduces to LowG or Gravity
							// not 1. Together the two tests mean a LowG tribe orders unless
							// Gravity is 0, and any other tribe orders unless Gravity is 1.
							if (MyTribe.LowG || MyTribe.HighG || MyPlanet.Gravity!=1)
								if (!MyTribe.LowG || MyPlanet.Gravity!=0)							
								{
									s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
									if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
								}
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bGroundBatteries && (bool)TownCenter.Building[22]==false && TownCenter.Production > 15 && MyPlanet.Pop>9)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 1 && MyTribe.bMissileBase && (bool)TownCenter.Building[23]==false && MyPlanet.Pop>5 && TownCenter.BC > 3)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// The radiation shield is skipped once Building[25] or [26] exists, and
						// the next shield is skipped once Building[26] exists. All three shields
						// need more than 3 Pop or Climate above 7.
						if (TownCenter.BC > 1 && MyTribe.bRadiationShield && (bool)TownCenter.Building[24]==false && (bool)TownCenter.Building[25]==false && (bool)TownCenter.Building[26]==false)
						{
							if (MyPlanet.Pop > 3 || MyPlanet.Climate > 7)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						}
						iFutureTyp++;
						if (TownCenter.BC > 1 && MyTribe.bFLuxShield && (bool)TownCenter.Building[25]==false && (bool)TownCenter.Building[26]==false && TownCenter.Production > 10)
						{
							if (MyPlanet.Pop > 3 || MyPlanet.Climate > 7)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						} 
						iFutureTyp++; 
						if (TownCenter.BC > 1 && MyTribe.bBarrierShield && (bool)TownCenter.Building[26]==false && TownCenter.Production > 15)
						{								                                                  
							if (MyPlanet.Pop > 3 || MyPlanet.Climate > 7)
							{                                                                             
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						} 
						iFutureTyp++; 
						// This order is unlocked by the tribe's Weapon[15] entry instead of a
						// b-flag; it checks Building[27] and sends code 28.
						if (TownCenter.BC > 3 && (bool)MyTribe.Weapon[15]==true && (bool)TownCenter.Building[27]==false && TownCenter.Production>25)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (MyTribe.bSpaceAcademy && (bool)TownCenter.Building[28]==false && TownCenter.Production>10 && TownCenter.BC > 6)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 1 && MyTribe.bAstroUniversity && (bool)TownCenter.Building[29]==false && MyPlanet.Pop > 5)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 3 && MyTribe.bWeatherControlSystem && !MyTribe.Lithovore && (bool)TownCenter.Building[30]==false && TownCenter.Production > 20)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (MyTribe.bPlanetaryStockExchange && (bool)TownCenter.Building[31]==false && TownCenter.Production > 4)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// The counter is 32 here, so the code sent is 33. The order needs MaxPop
						// above 7 and Pop below half of MaxPop by integer division; with MaxPop 9,
						// Pop must be 3 or less.
						if (TownCenter.BC > 1 && MyTribe.bCloningCenter && !MyTribe.Subterran && (bool)TownCenter.Building[MSGMAX]==false && MyPlanet.Pop<MyPlanet.MaxPop/2 && MyPlanet.MaxPop>7)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;

						
						bool bTerraform=false;
						// Climates 2 to 7 count as terraformable. The terraforming order
						// (Building[33], code 34) is ungated, so it is queued even after another
						// building order.
						switch(MyPlanet.Climate)
						{
							case 2:case 3:case 4:case 5:case 6:case 7:
							bTerraform=true;
							break;
						}
						
						if (bTerraform && MyTribe.bTerraforming && (bool)TownCenter.Building[33]==false)
						{
							if (bTerraform && TownCenter.Production > 2)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								TownCenter.OrderList.Add(s);
							}
						}
						iFutureTyp++;
						// The holo and pleasure orders are skipped when Government modulo 4 is 3.
						if (TownCenter.BC > 3 && MyTribe.bHoloSimulator && (bool)TownCenter.Building[34]==false && TownCenter.Production > 10 && MyTribe.Government%4!=3)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 4 && MyTribe.bPleasureDome && (bool)TownCenter.Building[35]==false && TownCenter.Production > 15 && MyTribe.Government%4!=3)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// The cybernet, and the dimension portal further down, are only requested
						// at a best-producing center.
						if (bBestProduction && MyTribe.bGalacticCyberNet && (bool)TownCenter.Building[36]==false && TownCenter.Production>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 8 && MyTribe.bArtemisSystemNet && (bool)TownCenter.Building[37]==false && TownCenter.Production > 20)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && TownCenter.Waste > 6 && MyTribe.bCoreWasteDumps && (bool)TownCenter.Building[38]==false)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 1)
						{
							if (bBestProduction && MyTribe.bDimensionPortal && (bool)TownCenter.Building[39]==false)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bArmorBarracks && (bool)TownCenter.Building[40]==false && TownCenter.Production>5)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
							
						bool bPlanets=false;
						// bPlanets is set if any planet of the star, this one included, has
						// Climate above 9. The planet construction order (code 42) checks no
						// Building entry.
						for (int j = 0; j < MyStar.Planet.Count; j++) 
						{
							PlanetStruct MyPlanet3 = (PlanetStruct)MyStar.Planet[j];										
							if (MyPlanet3.Climate>9) 
							{
								bPlanets=true;    
							}
						}
						
						if (MyTribe.bPlanetConstruction)
						{
							if (bPlanets && TownCenter.Production > 10)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						}
						iFutureTyp++;
						if (TownCenter.BC > 1 && MyTribe.bRecyclotron && (bool)TownCenter.Building[42]==false && MyPlanet.Pop>3)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;

						// Android Farmer
						if (!MyTribe.Lithovore && MyTribe.bAndroidFarmer && MyPlanet.Pop+TownCenter.iAndroidFarmers+TownCenter.iAndroidResearchers+TownCenter.iAndroidWorkers+TownCenter.OrderList.Count<MyPlanet.MaxPop)
						{
							// Android orders treat queued orders as future population. With MaxPop
							// 10, Pop 7, no androids and 1 queued order, the farmer is added (8 <
							// 10) and then the researcher (9 < 10), but not the worker (10). None
							// of these three is gated by the snapshot.
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// Android Researcher
						if (MyTribe.bAndroidResearcher && MyPlanet.Pop+TownCenter.iAndroidFarmers+TownCenter.iAndroidResearchers+TownCenter.iAndroidWorkers+TownCenter.OrderList.Count<MyPlanet.MaxPop)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// Android Worker
						if (MyTribe.bAndroidWorker && MyPlanet.Pop+TownCenter.iAndroidFarmers+TownCenter.iAndroidResearchers+TownCenter.iAndroidWorkers+TownCenter.OrderList.Count<MyPlanet.MaxPop)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// Food Replicator
						if (TownCenter.BC > 3 && MyTribe.bFoodReplicators && (bool)TownCenter.Building[46]==false && TownCenter.Production>20 && TownCenter.FoodPlus<0 && TownCenter.BC > 20)
						{
							// The food replicator needs negative FoodPlus and TownCenter.BC above
							// 20.
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 2 && MyTribe.bAlienManagementCenter && (bool)TownCenter.Building[47]==false && TownCenter.Production > 10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						// Requested only on a planet with Climate 1.
						if (MyTribe.bGayaTransformation && (bool)TownCenter.Building[48]==false && MyPlanet.Climate==1 && TownCenter.Production > 10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (TownCenter.BC > 3 && MyTribe.bWarpInterdictor && (bool)TownCenter.Building[49]==false && TownCenter.Production > 25 && TownCenter.BC > 10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;

							// ########### LensMan potential

						int iItelligentShips=0;		// count the H.I. ships for Leadership check
						for (int j = 0; j < MyTribe.P.Count; j++) 
						{
							Peon MyPeon = (Peon)MyTribe.P[j];
							PeonTyp MyPeonTyp=(PeonTyp)PT[MyPeon.Typ];
							// Counts every peon in P with Typ above 4, a class above 2 and
							// engines, with no Live check.
							if (MyPeon.Typ>4 && MyPeonTyp.Class>2 && MyPeonTyp.Engines>0) iItelligentShips++;
						}
						int iEberius=0;		// count my leaders
						for (int j = 0; j < L.Count; j++) 
						{
							LeaderTyp MyLeaderTyp=(LeaderTyp)L[j];
							// Counts entries of L that are visible, hired, not eliminated and
							// whose TrNr is this tribe.
							if (MyLeaderTyp.bVisible && !MyLeaderTyp.bEliminated && MyLeaderTyp.bHired && MyLeaderTyp.TrNr==NPCNr)
							{
								iEberius++;        
							}
						}

						// bLens lets at most one of the four orders (codes 51 to 54) through per
						// pass, and each needs a larger tribe BC stock. With 17 counted ships,
						// 17/8 is 2, so this order qualifies while iEberius is 0 or 1.
						bool bLens=false;
						if (MyTribe.BC > 80 && MyTribe.bLensMan1 && TownCenter.Production>20 && iEberius < iItelligentShips/8)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
							bLens=true;
						}
						iFutureTyp++;
						// This one compares the count against GetTCAlive / 8 instead of the ship
						// count.
						if (MyTribe.BC > 100  && MyTribe.bLensMan2 && TownCenter.Production>25 && !bLens && iEberius < GetTCAlive(NPCNr)/8)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
							bLens=true;
						}
						iFutureTyp++;
						if (MyTribe.BC > 120 && MyTribe.bLensMan3 && TownCenter.Production>30  && !bLens && iEberius < iItelligentShips/8)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
							bLens=true;
						}
						iFutureTyp++;
						if (MyTribe.BC > 60 && MyTribe.bAstroMech && TownCenter.Production > 15 && !bLens)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
							bLens=true;
						}
						iFutureTyp++;

							// ############# Space Monster
						bool bSpaceMonster=false;
						// Any T entry in this center's g and s with Amount above 5 and Typ below 6
						// blocks all five monster orders.
						for (int j = 0; j < T.Count; j++) 
						{
							Thing MyThing = (Thing)T[j];
							if (MyThing.Amount>5 && MyThing.Typ<6  && MyThing.g==TownCenter.g && MyThing.s==TownCenter.s)
							{
								bSpaceMonster=true;        
							}
						}

						// SpaceMonsterCreation selects at most one code from 55 to 59. Values
						// above 4 all use the last code, and values of 0 or less add none.
						if (!bSpaceMonster && MyTribe.SpaceMonsterCreation == 1 && TownCenter.Production > 15  && MyTribe.BCNew>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (!bSpaceMonster && MyTribe.SpaceMonsterCreation == 2 && TownCenter.Production > 16 && MyTribe.BCNew>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (!bSpaceMonster && MyTribe.SpaceMonsterCreation == 3 && TownCenter.Production > 17 && MyTribe.BCNew>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (!bSpaceMonster && MyTribe.SpaceMonsterCreation == 4 && TownCenter.Production > 18 && MyTribe.BCNew>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
						if (!bSpaceMonster && MyTribe.SpaceMonsterCreation > 4 && TownCenter.Production > 19 && MyTribe.BCNew>10)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;
							// ############ Mind Shield
						if (TownCenter.BC > 6 && MyTribe.bMindShield && TownCenter.Production > 9 && (bool)TownCenter.Building[59]==false)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
						}
						iFutureTyp++;

						// The capitol order (code 61) is ungated and goes to every best-producing
						// center while bCapitol is false, so tied centers can each queue one.
						if (!MyTribe.bCapitol && bBestProduction)
						{
							s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
							TownCenter.OrderList.Add(s);
						}
						// Two increments skip index 61, so the metal sphere check uses
						// Building[62] and code 63.
						iFutureTyp++;
						iFutureTyp++;

						if (TownCenter.BC > 10 && MyTribe.bMetalSphere && (bool)TownCenter.Building[62]==false && TownCenter.Production>35)
						{
							if (MyPlanet.Pop > 10 || MyPlanet.Climate > 7)
							{
								s = "PeonUpgrade" + (NPCNr + 1) + ";" + (i + 1) + ";" + (iFutureTyp+1);
								if (iOrders==TownCenter.OrderList.Count) TownCenter.OrderList.Add(s);
							}
						}
						iFutureTyp++;
                        

                        #endregion

                        // Stores the planned center back at index i after all of its orders have
                        // been appended.
                        MyTribe.TownCenter[i] = TownCenter;
                    }
                }
			}
			} catch (Exception ex)
             { Report("KI3:" + ex.Message); };

		}

}

}
