/*
 * For the tribe at index NPCNr, one call walks that tribe's living TownCenter entries twice over
 * in a single loop: first it may spend BC to finish the item a city is producing, then, for each
 * city with an empty OrderList and a zero CountDown, it appends text orders. Each order is
 * "PeonCreate" or "PeonUpgrade" followed by the one-based tribe index, the one-based city index
 * and a one-based type number, separated by semicolons. Orders are tried in a fixed priority:
 * surplus unit scrapping and colonisation, transports, marines, warships by tier, defence
 * buildings, spies, then a long run of buildings and special items. The Tribe read from TR is
 * changed in place and stored back, and GetTCAlive, ColonyAvailable, OutpostAvailable and
 * GetBestShip supply counts and type choices.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Tribes
{
	partial class ClientGUI1
	{
		/// <summary>
		/// NPCNr indexes TR and each tribe's Diplomacy list; every order string carries it as NPCNr
		/// + 1, so tribe 2 appears as "3" in "PeonUpgrade3;1;6".
		/// </summary>
		public void KICheckTC7(int NPCNr)
		{
			// The try wraps the whole city loop, so an exception for one city also ends the pass
			// for every city after it; the catch only reports it.
			try
			{
				Tribe T = (Tribe)TR[NPCNr];
				bool bOrderedExtraTransport = false;
				// TCAlive is taken once for the spending gate below; later steps call GetTCAlive
				// again where they need the count.
				int TCAlive = GetTCAlive(NPCNr);

				// Finishing production is considered only with both new income and a reserve to
				// spare; with 3 living cities BCNew must exceed 3 and BC must exceed 120.
				if (T.BCNew > TCAlive && T.BC > 40 * TCAlive)
				{
					// KI: Prod.fin.

					for (int j2 = 0; j2 < T.TownCenter.Count; j2++)
					{
						TC Tcity = (TC)T.TownCenter[j2];
						// Cities with Live <= 0 get neither finished production nor new orders.
						if (Tcity.Live <= 0) continue;
						string Order;

						//Prod.fin.
						if (Tcity.CountDown > 1)
						{
							// BCcost is the production still missing; OK is set only when a valid
							// unit or upgrade target was found, and BCcost stays 0 otherwise,
							// which also fails the spend test below.
							int BCcost = 0;
							bool OK = false;

							// A non-negative NextPeonTyp is an index into PT; a negative value
							// encodes an upgrade index decoded in the else branch.
							if (Tcity.NextPeonTyp >= 0)
							{
								TCTyp Tt = (TCTyp)TCT[Tcity.Typ];

								// A unit build is finished early only while StructuredRemained is
								// below the MaxStructure of the city's TCT entry.
								if (Tcity.StructuredRemained < Tt.MaxStructure)
								{
									PeonTyp PET2 = (PeonTyp)PT[Tcity.NextPeonTyp];

									BCcost = PET2.ProductionTime - (int)Tcity.ProductionNow;
									OK = true;
								}
							}
							else
							{
								// Decoding maps -1 to 0, -2 to 1 and so on; NextPeonTyp -6 gives
								// PET1 5.
								int PET1 = -(Tcity.NextPeonTyp + 1);

								// Only PET1 values 5 to 8 (NextPeonTyp -6 to -9) are finished
								// early; other upgrades leave OK false.
								if (PET1 < 9 && PET1 > 4)
								{
									UpgradeTyp Upgrade = (UpgradeTyp)UT[PET1];

									BCcost = Upgrade.Duration - (int)Tcity.ProductionNow;
									OK = true;
								}
							}

							// Finishing costs twice the missing production and must leave at least
							// 100 BC; with ProductionTime 30 and ProductionNow 12, BCcost is 18,
							// the price 36, and T.BC must be at least 136.
							if (BCcost * 2 <= T.BC - 100 && T.BC > 100 && BCcost > 0)
							{
								if (OK)
								{
									T.BC = T.BC - BCcost * 2;
									// CountDown becomes 1, not 0, so the order step below, which
									// needs CountDown == 0, skips this city for the rest of this
									// pass.
									Tcity.CountDown = 1;
									Tcity.ProductionNow = 0;

									if (DETAIL > 1)
										Report("KI: Prod. fin." + (int)(BCcost * 2) + " BC in " + Tcity.Name);

									// Stores the changed city and tribe back into their lists so
									// the deducted BC and reset production are what the lists
									// hold.
									T.TownCenter[j2] = Tcity;
									TR[NPCNr] = T;
								}
							}
						}

						// New orders are planned only for a city with nothing queued and no
						// countdown running, so an already queued city is never given a second
						// batch.
						if (Tcity.OrderList.Count == 0 && Tcity.CountDown == 0)
						{
							// The city's planet is found by walking Universe.Galaxy by g, then
							// Star by s, then Planet by p.
							GalaxyStruct Gal = (GalaxyStruct)Universe.Galaxy[Tcity.g];
							StarStruct Star = (StarStruct)Gal.Star[Tcity.s];
							PlanetStruct Planet = (PlanetStruct)Star.Planet[Tcity.p];
							Order = "";
							int PeonCount = 0;
							// bSecondRateTC stays true unless another living city has strictly
							// higher Production, so it is true for the top producer and for cities
							// tied with it.
							bool bSecondRateTC = true;

							for (int j3 = 0; j3 < T.TownCenter.Count; j3++)
							{
								if (j3 != j2)
								{
									TC TcityCompare = (TC)T.TownCenter[j3];

									if (TcityCompare.Live > 0 && TcityCompare.Production > Tcity.Production)
									{
										bSecondRateTC = false;
									}
								}
							}

							// Building order numbers are the building index plus one: a missing
							// Building[5] is ordered as type 6, with "PeonUpgrade3;1;6" for tribe
							// index 2 and city index 0.
							if (!(bool)Tcity.Building[5])
							{
								if (T.Government % 4 < 2 || Planet.Pop > 3 || Planet.Pop == Planet.MaxPop)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 6;
									Tcity.OrderList.Add(Order);
								}
							}

							// bWar starts from the two global flags and turns true if any other
							// live, contacted tribe that is neither pirates nor Antarans has
							// Stance 5 towards this tribe.
							bool bWar = bApocalypse || bEmpireStrikeBack;

							for (int j3 = 0; j3 < Universe.Players; j3++)
							{
								if (j3 != NPCNr)
								{
									Tribe T2 = (Tribe)TR[j3];
									DiplomacyTyp D2 = (DiplomacyTyp)T.Diplomacy[j3];

									if (T2.bPirates == false && T2.bAntarans == false && D2.Contact == true && T2.bGameOver == false && D2.Stance == 5)
										bWar = true;
								}
							}

							// Counts living Typ 4 units; any such unit blocks the PeonCreate type
							// 5 order below.
							int CounterTelepathicCommandos = 0;

							//Crew
							if (T.Upgrades[4] > 1 && T.Upgrades[1] > 0)
							{
								// With Upgrades[4] > 1 and Upgrades[1] > 0, surplus units are
								// scrapped: living Typ 0 beyond 7 and living Typ 4 beyond 2, each
								// refunding a quarter of BaseCosts for its class.
								for (int j3 = 0; j3 < T.P.Count; j3++)
								{
									Peon P = (Peon)T.P[j3];

									if (P.Live > 0)
									{
										if (P.Typ == 0)
										{
											PeonCount++;

											// The count is raised before the test, so with 9
											// living Typ 0 units the 8th and 9th are scrapped
											// while PeonCount ends at 9 and is used in the
											// colonist check.
											if (PeonCount > 7)
											{
												P.Live = 0;
												PeonTyp E2 = (PeonTyp)PT[P.Typ];

												// Refund example: a class whose BaseCosts entry is
												// 40 returns 10 BC.
												Report(P.Name + " of " + T.TribeName + " scrapped for " + BaseCosts[E2.Class] / 4 + " BC."); 
												T.BC = T.BC + BaseCosts[E2.Class] / 4;
												T.P[j3] = P;
											}
										}

										if (P.Typ == 4)
										{
											CounterTelepathicCommandos++;

											if (CounterTelepathicCommandos > 2)
											{
												P.Live = 0;
												PeonTyp E2 = (PeonTyp)PT[P.Typ];

												Report(P.Name + " of " + T.TribeName + " scrapped for " + BaseCosts[E2.Class] / 4 + " BC.");
												T.BC = T.BC + BaseCosts[E2.Class] / 4;
												T.P[j3] = P;
											}
										}
									}
								}
								// The tribe is stored back after scrapping so the refunds and Live
								// changes reach TR before later steps read it again.
								TR[NPCNr] = T;

								bool bNextColony = false;

								// bNextColony is true when this planet has more than 1 Pop and
								// another planet of the same star has Climate below 9 and no Pop.
								if (Planet.Pop > 1)
								{
									for (int j3 = 0; j3 < Star.Planet.Count; j3++)
									{
										if (j3 != Tcity.p)
										{
											PlanetStruct PlanetCompare = (PlanetStruct)Star.Planet[j3];

											if (PlanetCompare.Climate < 9 && PlanetCompare.Pop == 0)
												bNextColony = true;
										}
									}
								}

								// When bNextColony holds but a Typ 4 unit was counted, control
								// falls to the colonist branch instead.
								if (bNextColony == true && CounterTelepathicCommandos == 0)
								{
									if (Tcity.Production > 0)
									{
										// The slot index here is the colony index, like every other
										// PeonCreate order in this method.
										Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 5;
										Tcity.OrderList.Add(Order);
									}
								}
								else
								{
									// ReservePop is the Production a city must exceed before
									// colonists are ordered: 10 plus 10 per hostile contact, so
									// two Stance 5 contacts give 30.
									int ReservePop = 10;

									for (int j3 = 0; j3 < Universe.Players; j3++)
									{
										if (j3 != NPCNr)
										{
											Tribe T2 = (Tribe)TR[j3];
											DiplomacyTyp D2 = (DiplomacyTyp)T.Diplomacy[j3];

											if (T2.bPirates == false && T2.bAntarans == false && D2.Contact == true && T2.bGameOver == false && D2.Stance == 5)
											{
												bWar = true;
												ReservePop = ReservePop + 10;
											}
										}
									}

									// One colonist per four living cities in peace, just 1 in war,
									// and never fewer than 1; 9 cities give 2.
									int DesiredColonist = GetTCAlive(NPCNr) / 4;

									if (bWar)
										DesiredColonist = 1;
									
									if (DesiredColonist < 1)
										DesiredColonist = 1;

									// A colonist is ordered only from a planet above 2 Pop, while
									// living Typ 0 units number fewer than DesiredColonist and a
									// colony target is available.
									if (Planet.Pop > 2 && PeonCount < DesiredColonist && Tcity.Production > ReservePop && ColonyAvailable(NPCNr) == true)
									{
										Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + ((int)CreateCosts.CreateColonist + 1);
										Tcity.OrderList.Add(Order);
									}
									else
									if (Tcity.Production > ReservePop && ColonyAvailable(NPCNr) == false && OutpostAvailable(NPCNr) == true)
									{
										// When no colony target is available but an outpost target
										// is, the CreateColonist2 type is ordered under the same
										// Production reserve.
										Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + ((int)CreateCosts.CreateColonist2 + 1);
										Tcity.OrderList.Add(Order);
									}

								}

							}


							// Special Features
							{
								// All unit orders in this block need Upgrades[4] > 0.
								if (T.Upgrades[4] > 0)
								{
									//transport
									if (bOrderedExtraTransport == false && T.FreighterUsed > T.FreighterTotal && Tcity.Production > 5)
									{
										// bOrderedExtraTransport is declared before the city loop,
										// so at most one transport is ordered per call however
										// many cities qualify.
										Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + ((int)CreateCosts.CreateTransport + 1);
										Tcity.OrderList.Add(Order);
										bOrderedExtraTransport = true;
									}

									//troops
									if (T.Upgrades[4] > 1 && T.Telepathic == false)
									{
										// Commandos count living Typ 2 units; ships count Typ > 4
										// entries with Engines > 0.
										int CounterCommandos = 0;
										int CounterShipsWithEngines = 0;

										for (int j3 = 0; j3 < T.P.Count; j3++)
										{
											Peon P = (Peon)T.P[j3];
											
											if (P.Typ == 2 && P.Live > 0)
											{
												CounterCommandos++;
											}

											if (P.Typ > 4 && P.Engines > 0)
											{
												CounterShipsWithEngines++;
											}
										}

										// Four marines in peace; in war one per four living
										// cities, but never fewer than 4, so 20 cities give 5.
										int DesiredCommandos = 4;

										if (bWar)
										{
											DesiredCommandos = GetTCAlive(NPCNr) / 4;
										}

										if (DesiredCommandos < 4)
										{
											DesiredCommandos = 4;
										}


										// Marines also stay below half the engine-equipped ships:
										// with 10 such ships, at most 4 commandos lead to a new
										// order.
										if (CounterCommandos < DesiredCommandos && CounterCommandos < CounterShipsWithEngines / 2 &&
											T.CommandPointsUsed > 3 &&
											T.BCNew > 1 &&
											Tcity.Production > 0 &&
											Tcity.iMarines >= 4)
										{
											Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + ((int)CreateCosts.CreateMarine + 1);
											Tcity.OrderList.Add(Order);
										}
									}

									// Warships need Upgrades 4, 1 and 3 all above zero; the tier
									// passed to GetBestShip grows with BCNew and city Production.
									if (T.Upgrades[4] > 0 &&
										T.Upgrades[1] > 0 &&
										T.Upgrades[3] > 0)
									{
										if ((bool)Tcity.Building[2] || (bool)Tcity.Building[3] || (bool)Tcity.Building[4])
										{
											// The two special unit types are tested independently
											// of the tier chain below, so a city can receive one
											// or both of them plus one tiered ship.
											if (T.BCNew > 7 && T.bBulletPlanet &&
												Tcity.Production > 36)
											{
												//UP1
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (T.PlanetoidTyp + 1);
												Tcity.OrderList.Add(Order);
											}

											if (T.BCNew > 7 && T.bAntiMatterCloud &&
												Tcity.Production > 40)
											{
												//UP2
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (T.AntiMatterCloudTyp + 1);
												Tcity.OrderList.Add(Order);
											}

											// Only the first matching tier is ordered; with BCNew
											// 5 and Production 20 and no Doom Star or Titan flag,
											// tier 3 is chosen because BCNew > 4 and Production >
											// 16.
											if (T.BCNew > 6 && T.bDoomStarConstruction &&
												Tcity.Production > 32)
											{
												//UP3
												int Typ = GetBestShip(NPCNr, 5);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);

												if (DETAIL > 0)
													Report(T.TribeName + " DOOM!");
											}
											else if (T.BCNew > 5 && T.bTitanConstruction &&
												Tcity.Production > 24)
											{
												//UP4
												int Typ = GetBestShip(NPCNr, 4);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);

												if (DETAIL > 0)
													Report(T.TribeName + " TITAN!");
											}
											else if (T.BCNew > 4 &&
												Tcity.Production > 16)
											{
												int Typ = GetBestShip(NPCNr, 3);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
											else if (T.BCNew > 3 &&
												Tcity.Production > 8)
											{
												int Typ = GetBestShip(NPCNr, 2);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
											else if (T.BCNew > 2 &&
												Tcity.Production > 4)
											{
												int Typ = GetBestShip(NPCNr, 1);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
											else if (T.BCNew > 1 &&
												Tcity.Production > 1)
											{
												int Typ = GetBestShip(NPCNr, 0);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
										}
										else
										{
											// No planet defense barrack
											if (T.BCNew > 2 &&
												Tcity.Production > 4)
											{
												// A city holding none of buildings 2, 3 or 4 is
												// limited to tiers 1 and 0.
												int Typ = GetBestShip(NPCNr, 1);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
											else if (T.BCNew > 1 &&
												Tcity.Production > 1)
											{
												int Typ = GetBestShip(NPCNr, 0);
												Order = "PeonCreate" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (Typ + 1);
												Tcity.OrderList.Add(Order);
											}
										}
									}
								}
							}

							// Buildings & Upgrades
							{
								// FirstExpensiveUpgrades must equal the building index of the
								// block being tested; each block orders index + 1, so the counter
								// is raised after every block whether or not it ordered.
								int FirstExpensiveUpgrades = 6;

								if (T.bAutomatedFactories)
								{
									// Same pattern with fixed numbers: missing Building[6] is
									// ordered as 7, Building[8] as 9, Building[7] as 8.
									if ((bool)Tcity.Building[6] == false)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 7;
										Tcity.OrderList.Add(Order);
									}
								}

								if (T.bHydroponicFarms)
								{
									if (T.Lithovore == false && (bool)Tcity.Building[8] == false)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 9;
										Tcity.OrderList.Add(Order);
									}
								}

								// These two raises keep the counter in step with the fixed-number
								// blocks; after the three increments it is 9 for the Building[9]
								// block.
								FirstExpensiveUpgrades++;

								if (T.bResearchLab)
								{
									if ((bool)Tcity.Building[7] == false)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 8;
										Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								FirstExpensiveUpgrades++;

								// The else-if chain orders at most one of buildings 2, 3 or 4, and
								// only while CommandPointsUsed exceeds CommandPointsTotal.
								if (Tcity.BC > 1 && (bool)Tcity.Building[2] == false && (bool)Tcity.Building[3] == false && (bool)Tcity.Building[4] == false &&
									Tcity.Production > 10 && T.CommandPointsTotal < T.CommandPointsUsed)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 3;
									Tcity.OrderList.Add(Order);
								}
								else if (Tcity.BC > 2 && T.bBattleStation == true && (bool)Tcity.Building[3] == false && (bool)Tcity.Building[4] == false &&
									Tcity.Production > 15 && T.CommandPointsTotal < T.CommandPointsUsed)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 4;
									Tcity.OrderList.Add(Order);
								}
								else if (Tcity.BC > 3 && T.bStarFortress == true && (bool)Tcity.Building[4] == false &&
									Tcity.Production > 20 && T.CommandPointsTotal < T.CommandPointsUsed)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 5;
									Tcity.OrderList.Add(Order);
								}

								// Spy limit is 2, or 5 for Race 2.
								int MaxSp = 2;

								if (T.Race == 2)
									MaxSp = 5;

								// The spy cap also grows with Round: at Round 2500 it is 3, but
								// MaxSp still stops a Race other than 2 at 2.
								if (T.DefensiveSpies < 1 + Round/1000 && T.DefensiveSpies < MaxSp && Tcity.Production > 5)
								{
									bool bSpyIt = false;

									// A spy is ordered only if the tribe has contact with at least
									// one live tribe that is neither pirates nor Antarans.
									for (int j3 = 0; j3 < TR.Count; j3++)
									{
										DiplomacyTyp D1 = (DiplomacyTyp)T.Diplomacy[j3];

										if (D1.Contact == true)
										{
											Tribe T2 = (Tribe)TR[j3];

											if (T2.bGameOver == false && T2.bAntarans == false && T2.bPirates == false)
											{
												bSpyIt = true;
											}
										}
									}

									if (bSpyIt)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + 2;
										Tcity.OrderList.Add(Order);
									}
								}


								// Snapshot of the queue length: every later block guarded by
								// comparison with it adds only if nothing was added since, so at
								// most one guarded building is queued per pass, the first that
								// qualifies in this order.
								int OrderListCount = Tcity.OrderList.Count;

								// Fighter Garrison

								if (Tcity.BC > 2 && T.bFighterGarrison == true && (bool)Tcity.Building[9] == false && Tcity.Production > 5 && Planet.Pop > 7 && Tcity.BC > 4)
								{
									// The fighter garrison is added without the guard; being first
									// after the snapshot, adding it blocks every guarded block
									// that follows.
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Subterran Farms

								if (Tcity.BC > 3 && T.bSubterranFarms == true && T.Lithovore == false && (bool)Tcity.Building[10] == false && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									// The guard leaves the Building[10] order out if the fighter
									// garrison was already queued in this pass.
									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Robo Miner Plant

								if (Tcity.BC > 2 && T.bRoboMinerPlant == true && (bool)Tcity.Building[11] == false && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Robotic Factory

								if (Tcity.BC > 2 && T.bRoboticFactory == true && (bool)Tcity.Building[12] == false && Tcity.Production > 15)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Deep Core Mining

								if (Tcity.BC > 3 && T.bDeepCoreMining == true && (bool)Tcity.Building[13] == false && Tcity.Production > 20)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Planetary Supercomputer

								if (Tcity.BC > 2 && T.bPlanetarySuperComputer == true && (bool)Tcity.Building[14] == false && Tcity.Production > 5)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Autolab

								if (Tcity.BC > 3 && T.bAutoLab == true && (bool)Tcity.Building[15] == false && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Biosphere

								if (T.bBiospheres == true && (bool)Tcity.Building[16] == false && Planet.Pop > Planet.MaxPop - 1)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Spaceport

								if (T.bSpaceport == true && (bool)Tcity.Building[17] == false && Tcity.Production > 1)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 1 && Tcity.Waste > 2 && T.bPollutionPreprocessor == true && (bool)Tcity.Building[18] == false)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 2 && Tcity.Waste > 4 && T.bAtmosphericRenewer == true && (bool)Tcity.Building[19] == false)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.Farmer > 0 && T.Lithovore == false && T.bSoilEnrichment == true && (bool)Tcity.Building[20] == false && Tcity.Production > 1)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Gravity Generator

								if (Tcity.BC > 1 && T.bGravityGenerator == true && (bool)Tcity.Building[21] == false && T.HighG == false)
								{
									// With HighG already false, this orders the generator for a
									// LowG tribe unless Gravity is 0, and for any other tribe only
									// when Gravity is not 1.
									if (T.LowG == true || T.HighG == true || Planet.Gravity != 1)
									{
										if (T.LowG != true || Planet.Gravity != 0)
										{
											Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

											if (OrderListCount == Tcity.OrderList.Count)
												Tcity.OrderList.Add(Order);
										}
									}
								}

								FirstExpensiveUpgrades++;

								// Ground Batteries

								if (Tcity.BC > 2 && T.bGroundBatteries == true && (bool)Tcity.Building[22] == false && Tcity.Production > 15 && Planet.Pop > 9)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Missile Base

								if (Tcity.BC > 1 && T.bMissileBase == true && (bool)Tcity.Building[23] == false && Planet.Pop > 5 && Tcity.BC > 3)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Radiation Shield

								if (Tcity.BC > 1 && T.bRadiationShield == true && (bool)Tcity.Building[24] == false &&
									(bool)Tcity.Building[25] == false && (bool)Tcity.Building[26] == false)
								{
									// The three shields form a ladder: Radiation needs none of
									// Buildings 24, 25 and 26, Flux none of 25 and 26, Barrier not
									// 26, so an owned higher shield stops orders for lower ones.
									if (Planet.Pop > 3 || Planet.Climate > 7)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								// Flux Shield

								if (Tcity.BC > 1 && T.bFLuxShield == true && (bool)Tcity.Building[25] == false &&
									(bool)Tcity.Building[26] == false && Tcity.Production > 10)
								{
									if (Planet.Pop > 3 || Planet.Climate > 7)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								// Barrier Shield

								if (Tcity.BC > 1 && T.bBarrierShield == true && (bool)Tcity.Building[26] == false && Tcity.Production > 15)
								{
									if (Planet.Pop > 3 || Planet.Climate > 7)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								// Hidden Fortress

								if (Tcity.BC > 3 && (bool)T.Weapon[15] == true && (bool)Tcity.Building[27] == false && Tcity.Production > 25)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Space Academy

								if (T.bSpaceAcademy == true && (bool)Tcity.Building[28] == false && Tcity.Production > 10 && Tcity.BC > 6)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Astro University

								if (Tcity.BC > 1 && T.bAstroUniversity == true && (bool)Tcity.Building[29] == false && Planet.Pop > 5)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Weather Control System

								if (Tcity.BC > 3 && T.bWeatherControlSystem && T.Lithovore == false && (bool)Tcity.Building[30] == false && Tcity.Production > 20)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Stock Exchange

								if (T.bPlanetaryStockExchange == true && (bool)Tcity.Building[31] == false && Tcity.Production > 4)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// set evac area
								if (Tcity.BC > 1 && T.bCloningCenter == true && T.Subterran == false && (bool)Tcity.Building[MSGMAX] == false && Planet.Pop < Planet.MaxPop/2 && Planet.MaxPop > 7)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Terraforming
								bool bTerraPlanet = false;
								// Only these six climates count as candidates for terraforming.
								switch(Planet.Climate)
								{
									case (int)ClimateTyp.CLIMATE_DESERT:
									case (int)ClimateTyp.CLIMATE_ARID:
									case (int)ClimateTyp.CLIMATE_SWAMP:
									case (int)ClimateTyp.CLIMATE_STEPPE:
									case (int)ClimateTyp.CLIMATE_TOXIC:
									case (int)ClimateTyp.CLIMATE_INFERNO:
										bTerraPlanet = true;
										break;
								}

								if (bTerraPlanet && T.bTerraforming == true && (bool)Tcity.Building[33] == false)
								{
									// Terraforming is added without the snapshot guard, so it can
									// join another building queued this pass and then blocks the
									// guarded blocks after it.
									if (bTerraPlanet && Tcity.Production > 5)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
										Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								// Holo Simulator

								if (Tcity.BC > 3 && T.bHoloSimulator == true && (bool)Tcity.Building[34] == false && 
									Tcity.Production > 10 && T.Government % 4 != (int)GovernmentTyp.Dictatorship)
								{
									// Holo Simulator and Pleasure Dome are skipped when Government
									// % 4 equals Dictatorship.
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 4 && T.bPleasureDome == true && (bool)Tcity.Building[35] == false && Tcity.Production > 15 && T.Government % 4 != (int)GovernmentTyp.Dictatorship)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Only the top producing city (or one tied with it) gets Building
								// 36, and likewise Building 39 below.
								if (bSecondRateTC && T.bGalacticCyberNet == true && (bool)Tcity.Building[36] == false && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 8 && T.bArtemisSystemNet == true && (bool)Tcity.Building[37] == false && Tcity.Production > 20)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 2 && Tcity.Waste > 6 && T.bCoreWasteDumps == true && (bool)Tcity.Building[38] == false)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 1)
								{
									if (bSecondRateTC && T.bDimensionPortal == true && (bool)Tcity.Building[39] == false)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 2 && T.bArmorBarracks == true && (bool)Tcity.Building[40] == false && Tcity.Production > 5)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								bool bPlanetaryConstruction = false;
								// The scan includes the city's own planet; any planet of the star
								// above CLIMATE_MARGINAL enables the order, which checks no
								// building flag.
								for (int j3 = 0; j3 < Star.Planet.Count; j3++)
								{
									PlanetStruct P = (PlanetStruct)Star.Planet[j3];

									if (P.Climate > (int)ClimateTyp.CLIMATE_MARGINAL)
									{
										bPlanetaryConstruction = true;
									}
								}

								if (T.bPlanetConstruction == true)
								{
									if (bPlanetaryConstruction && Tcity.Production > 10)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 1 && T.bRecyclotron == true && (bool)Tcity.Building[42] == false && Planet.Pop > 3)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Android orders are unguarded, and each one raises
								// OrderList.Count, tightening the next check: with MaxPop 10, Pop
								// 7, no androids and one queued order, the farmer (8 < 10) and
								// researcher (9 < 10) are added, the worker (10 < 10) is not.
								if (T.Lithovore == false && T.bAndroidFarmer == true && Planet.Pop + Tcity.iAndroidFarmers + Tcity.iAndroidResearchers +
									Tcity.iAndroidWorkers + Tcity.OrderList.Count < Planet.MaxPop)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (T.bAndroidResearcher == true && Planet.Pop + Tcity.iAndroidFarmers + Tcity.iAndroidResearchers +
									Tcity.iAndroidWorkers + Tcity.OrderList.Count < Planet.MaxPop)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (T.bAndroidWorker == true && Planet.Pop + Tcity.iAndroidFarmers + Tcity.iAndroidResearchers +
									Tcity.iAndroidWorkers + Tcity.OrderList.Count < Planet.MaxPop)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// Food replicators are ordered only when FoodPlus is negative and
								// the city holds more than 20 BC.
								if (Tcity.BC > 3 && T.bFoodReplicators == true && (bool)Tcity.Building[46] == false &&
									Tcity.Production > 20 && Tcity.FoodPlus < 0 && Tcity.BC > 20)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 2 && T.bAlienManagementCenter == true && (bool)Tcity.Building[47] == false && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (T.bGayaTransformation && (bool)Tcity.Building[48] == false && Planet.Climate == (int)ClimateTyp.CLIMATE_GAIA && Tcity.Production > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 3 && T.bWarpInterdictor == true && (bool)Tcity.Building[49] == false && Tcity.Production > 25 && Tcity.BC > 10)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}


								FirstExpensiveUpgrades++;

								// Lens Men

								int Crew = 0;

								// Crew counts T.P entries with Typ above 4 whose PT entry has
								// Class above 2 and Engines above 0.
								for (int j3 = 0; j3 < T.P.Count; j3++)
								{
									Peon P = (Peon)T.P[j3];
									PeonTyp E2 = (PeonTyp)PT[P.Typ];

									if (P.Typ > 4 && E2.Class > 2 && E2.Engines > 0)
									{
										Crew++;
									}
								}

								int CounterLens = 0;

								// CounterLens counts entries of L that are visible, hired, not
								// eliminated and whose TrNr is this tribe.
								for (int j3 = 0; j3 < L.Count; j3++)
								{
									LeaderTyp LT = (LeaderTyp)L[j3];

									if (LT.bVisible == true && LT.bEliminated == false && LT.bHired == true && LT.TrNr == NPCNr)
									{
										CounterLens++;
									}
								}

								bool bLensMenBuilt = false;

								// bLensMenBuilt lets at most one of the four following orders
								// through per pass; with Crew 17, Crew / 8 is 2, so the first is
								// ordered while fewer than 2 are counted.
								if (T.BC > 80 && T.bLensMan1 == true && Tcity.Production > 20 && CounterLens < Crew / 8)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);

									bLensMenBuilt = true;
								}

								FirstExpensiveUpgrades++;

								// The second variant is limited by living cities instead: with 16
								// cities it is ordered while fewer than 2 are counted.
								if (T.BC > 100 && T.bLensMan2 == true && Tcity.Production > 25 && !bLensMenBuilt && (CounterLens < GetTCAlive(NPCNr) / 8))
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);

									bLensMenBuilt = true;
								}

								FirstExpensiveUpgrades++;

								if (T.BC > 120 && T.bLensMan3 == true && Tcity.Production > 30 && !bLensMenBuilt && (CounterLens < Crew / 8))
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);

									bLensMenBuilt = true;
								}

								FirstExpensiveUpgrades++;

								if (T.BC > 60 && T.bAstroMech == true && Tcity.Production > 15 && !bLensMenBuilt)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);
									Tcity.OrderList.Add(Order);

									bLensMenBuilt = true;
								}

								FirstExpensiveUpgrades++;

								// Space Monster

								bool bSpaceMonster = false;

								// this.T is the class field of Thing entries, not the local tribe
								// T; a Thing with Amount over 5 and Typ below 6 in this city's g
								// and s blocks all five orders below.
								for (int j3 = 0; j3 < this.T.Count; j3++)
								{
									Thing S = (Thing)this.T[j3];

									if (S.Amount > 5 && S.Typ < 6 && S.g == Tcity.g && S.s == Tcity.s)
									{
										bSpaceMonster = true;
									}
								}

								// SpaceMonsterCreation selects one of the five orders (1 to 4, or
								// any higher value for the last), each needing BCNew above 100 /
								// 10, which is 10.
								if (bSpaceMonster == false && T.SpaceMonsterCreation == 1 && Tcity.Production > 15 && T.BCNew > 100/10)
								{
									// Ascidie
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (bSpaceMonster == false && T.SpaceMonsterCreation == 2 && Tcity.Production > 16 && T.BCNew > 100/10)
								{
									// Cromlin
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (bSpaceMonster == false && T.SpaceMonsterCreation == 3 && Tcity.Production > 17 && T.BCNew > 100/10)
								{
									// Artefact
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (bSpaceMonster == false && T.SpaceMonsterCreation == 4 && Tcity.Production > 18 && T.BCNew > 100/10)
								{
									// Bolide
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (bSpaceMonster == false && T.SpaceMonsterCreation > 4 && Tcity.Production > 19 && T.BCNew > 100/10)
								{
									// Junk Monster
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								if (Tcity.BC > 6 && T.bMindShield == true && Tcity.Production > 9 && (bool)Tcity.Building[59] == false)
								{
									Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

									if (OrderListCount == Tcity.OrderList.Count)
										Tcity.OrderList.Add(Order);
								}

								FirstExpensiveUpgrades++;

								// While the tribe's bCapitol is false, the top producing city (or
								// each tied with it) gets order 61 without the snapshot guard.
								if (T.bCapitol == false)
								{
									if (bSecondRateTC)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" +
												61;
										Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								FirstExpensiveUpgrades++;

								// Building 62 is ordered as 63 because the counter was raised
								// twice just above; the planet must have Pop above 10 or Climate
								// above 7.
								if (Tcity.BC > 10 && T.bMetalSphere == true && (bool)Tcity.Building[62] == false && Tcity.Production > 45)
								{
									if (Planet.Pop > 10 || Planet.Climate > 7)
									{
										Order = "PeonUpgrade" + (NPCNr + 1) + ";" + (j2 + 1) + ";" + (FirstExpensiveUpgrades + 1);

										if (OrderListCount == Tcity.OrderList.Count)
											Tcity.OrderList.Add(Order);
									}
								}

								FirstExpensiveUpgrades++;

								// Stores the city with its appended OrderList back at index j2 of
								// T.TownCenter.
								T.TownCenter[j2] = Tcity;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Only the message is reported, prefixed "KI3:"; the tribe keeps whatever changes
				// were made before the exception.
				Report("KI3:" + e.Message);
			}
		}
	}
}
