/*
 * Plans production for one computer-controlled tribe, and runs only while the tribe's BCNew
 * exceeds its live hub count and its BC exceeds 70 per live hub. For each living entry in the
 * tribe's TownCenter list it may first pay BC to finish a running production. If the hub's queue
 * is then empty and idle, it appends order strings built as prefix + tribe number + ";" + hub
 * number + ";" + item number, using "PeonCreate" for ships and "PeonUpgrade" for buildings and
 * other items, with both numbers written one-based. The decisions read the tribe record, its
 * diplomacy entries, the planet under the hub, the peon list P, the leader list L and the thing
 * list T. Changed hubs, peons and the tribe record are stored back into their lists, and any
 * exception ends the pass with a report.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// NPCNr is a 0-based index into TR and tribe.Diplomacy and is compared with a leader's
		/// TrNr, while the order strings carry NPCNr + 1. The method returns nothing; its only
		/// effects are the queued orders, BC changes, scrapped peons and reports.
		/// </summary>
		public void KICheckTC8(int NPCNr)
		{
			try
			{
				Tribe tribe = (Tribe)this.TR[NPCNr];
				// Declared outside the hub loop, so at most one freighter order (item 4) is queued
				// per call across all hubs.
				bool freighterOrdered = false;
				int tcalive = this.GetTCAlive(NPCNr);
				// Gate for the whole pass. Example: with 4 live hubs, BCNew must be at least 5 and
				// BC above 280, otherwise nothing is bought or queued for any hub.
				if (tribe.BCNew > tcalive && tribe.BC > 70 * tcalive)
				{
					for (int i = 0; i < tribe.TownCenter.Count; i++)
					{
						// TownCenter entries are cast to TC; the index i also becomes the hub
						// number in every order string, written as i + 1.
						TC tc = (TC)tribe.TownCenter[i];
						if (tc.Live <= 0)
						{
							continue;
						}
						// Buy-out path for a hub still counting down. remainingTime stays 0 and
						// canFinish false unless a known production is found, so the purchase test
						// below fails in every other case.
						if (tc.CountDown > 1)
						{
							int remainingTime = 0;
							bool canFinish = false;
							// A non-negative NextPeonTyp is an index into PT; the remaining time
							// is that type's ProductionTime minus the progress so far, and it only
							// counts while StructuredRemained is below the hub type's
							// MaxStructure.
							if (tc.NextPeonTyp >= 0)
							{
								TCTyp tctyp = (TCTyp)TCT[tc.Typ];
								if (tc.StructuredRemained < tctyp.MaxStructure)
								{
									PeonTyp peonTyp = (PeonTyp)PT[(int)tc.NextPeonTyp];
									remainingTime = peonTyp.ProductionTime - (int)tc.ProductionNow;
									canFinish = true;
								}
							}
							else
							{
								// A negative NextPeonTyp encodes an upgrade number: -1 maps to 0
								// and -7 maps to 6. Only upgrade numbers 5 to 8 may be bought out.
								int upgradeNr = -(tc.NextPeonTyp + 1);
								if (upgradeNr < 9 && upgradeNr > 4)
								{
									UpgradeTyp upgradeTyp = (UpgradeTyp)UT[upgradeNr];
									remainingTime = upgradeTyp.Duration - (int)tc.ProductionNow;
									canFinish = true;
								}
							}
							// Finishing costs two BC per remaining unit, and at least 100 BC must
							// remain after paying; a remainingTime of 0 or less buys nothing.
							// Example: 30 remaining costs 60, so BC must be at least 160.
							// CountDown is set to 1, not 0, so the order block below, which needs
							// CountDown == 0, does not run for this hub in the same call.
							if (remainingTime * 2 <= tribe.BC - 100 && tribe.BC > 100 && remainingTime > 0 && canFinish)
							{
								tribe.BC = tribe.BC - remainingTime * 2;
								tc.CountDown = 1;
								tc.ProductionNow = 0f;
								if (this.DETAIL > 1)
								{
									this.Report(string.Concat(new object[]
									{
										"KI: Prod. fin.",
										remainingTime * 2,
										" BC in ",
										tc.Name
									}));
								}
								// Stores the changed hub and the reduced tribe BC back into their
								// lists.
								tribe.TownCenter[i] = tc;
								this.TR[NPCNr] = tribe;
							}
						}
						// Orders are only planned for a hub with an empty OrderList and a
						// CountDown of exactly 0. Every later step appends to this one queue, so
						// several orders can be queued for the hub in one call.
						if (tc.OrderList.Count == 0 && tc.CountDown == 0)
						{
							// Looks up the planet the hub sits on through its g, s and p indexes,
							// and keeps the star so its other planets can be scanned below.
							GalaxyStruct galaxyStruct = (GalaxyStruct)this.Universe.Galaxy[(int)tc.g];
							StarStruct starStruct = (StarStruct)galaxyStruct.Star[(int)tc.s];
							PlanetStruct planetStruct = (PlanetStruct)starStruct.Planet[(int)tc.p];
							string order = "";
							int colonyShips = 0;
							bool bestProducer = true;
							// bestProducer stays true unless another living hub has strictly
							// higher Production, so two hubs tied at the top both count. It gates
							// the capitol, GalacticCyberNet and DimensionPortal orders.
							for (int j = 0; j < tribe.TownCenter.Count; j++)
							{
								if (j != i)
								{
									TC otherTc = (TC)tribe.TownCenter[j];
									if (otherTc.Live > 0 && otherTc.Production > tc.Production)
									{
										bestProducer = false;
									}
								}
							}
							// atWar starts from the two global flags and turns true when any other
							// tribe that is not pirates, not Antarans, not game over and in
							// contact has Stance 5 in this tribe's diplomacy entry. It lowers the
							// colony limits, raises the troop cap and halves the warship
							// production thresholds.
							bool atWar = this.bApocalypse || this.bEmpireStrikeBack;
							int minProduction = 10;
							for (int k = 0; k < this.Universe.Players; k++)
							{
								if (k != NPCNr)
								{
									Tribe otherTribe = (Tribe)this.TR[k];
									DiplomacyTyp diplomacy = (DiplomacyTyp)tribe.Diplomacy[k];
									if (!otherTribe.bPirates && !otherTribe.bAntarans && diplomacy.Contact && !otherTribe.bGameOver && diplomacy.Stance == 5)
									{
										atWar = true;
										minProduction += 10;
									}
								}
							}
							// Queues item 6, which matches Building index 5, once the planet has
							// more than 5 population or is full, and in either case more than 2.
							// Example: MaxPop 4 with Pop 4 qualifies; MaxPop 2 with Pop 2 does
							// not.
							if (!(bool)tc.Building[5] && (planetStruct.Pop > 5 || planetStruct.Pop == planetStruct.MaxPop) && planetStruct.Pop > 2)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 6.ToString();
								tc.OrderList.Add(order);
							}
							// Peon scrapping, colonization and outpost orders only run once
							// Upgrades[4] is above 1 and Upgrades[1] above 0.
							int typeFourShips = 0;
							if (tribe.Upgrades[4] > 1 && tribe.Upgrades[1] > 0)
							{
								// Counts living type-0 peons; each one past the limit of 6, or 3
								// while atWar, is set dead and refunds a quarter of BaseCosts for
								// its class. Example: a class with BaseCosts 200 refunds 50 BC.
								// The counter also includes the scrapped peons, so colonyShips
								// ends as the number of type-0 peons that were alive at the start.
								for (int l = 0; l < tribe.P.Count; l++)
								{
									Peon peon = (Peon)tribe.P[l];
									if (peon.Live > 0)
									{
										if (peon.Typ == 0)
										{
											colonyShips++;
											int maxColonyShips = 6;
											if (atWar)
											{
												maxColonyShips = 3;
											}
											if (colonyShips > maxColonyShips)
											{
												// Live is set to 0 and the peon is stored back into
												// P, so it no longer passes the Live > 0 test on
												// later scans.
												peon.Live = 0;
												PeonTyp scrappedTyp = (PeonTyp)PT[(int)peon.Typ];
												this.Report(string.Concat(new object[]
												{
													peon.Name,
													" of  ",
													tribe.TribeName,
													" scrapped for ",
													this.BaseCosts[(int)scrappedTyp.Class] / 4,
													" BC."
												}));
												tribe.BC += this.BaseCosts[(int)scrappedTyp.Class] / 4;
												tribe.P[l] = peon;
											}
										}
										// Type-4 peons are capped at two the same way;
										// typeFourShips also counts the scrapped ones, so it is
										// nonzero whenever any type-4 peon was alive.
										if (peon.Typ == 4)
										{
											typeFourShips++;
											if (typeFourShips > 2)
											{
												peon.Live = 0;
												PeonTyp scrappedTyp = (PeonTyp)PT[(int)peon.Typ];
												this.Report(string.Concat(new object[]
												{
													peon.Name,
													" of  ",
													tribe.TribeName,
													" scrapped for ",
													this.BaseCosts[(int)scrappedTyp.Class] / 4,
													" BC."
												}));
												tribe.BC += this.BaseCosts[(int)scrappedTyp.Class] / 4;
												tribe.P[l] = peon;
											}
										}
									}
								}
								// Stores the tribe back so the scrapping refunds stay in its BC.
								this.TR[NPCNr] = tribe;
								// The search only runs when the hub's own planet has more than 1
								// population; it succeeds if another planet of the same star has
								// Climate below 9 and no population.
								bool freePlanet = false;
								if (planetStruct.Pop > 1)
								{
									for (int m = 0; m < starStruct.Planet.Count; m++)
									{
										if (m != (int)tc.p)
										{
											PlanetStruct otherPlanet = (PlanetStruct)starStruct.Planet[m];
											if (otherPlanet.Climate < 9 && otherPlanet.Pop == 0)
											{
												freePlanet = true;
											}
										}
									}
								}
								// Orders ship type 5 when a free planet exists and no type-4 ship
								// is alive. The hub number here is i+1, as in every other
								// order.
								if (freePlanet && typeFourShips == 0)
								{
									// The type-5 order also needs Production above 0; with no free
									// planet, or with any type-4 peon alive, the branch below
									// tries a colony or outpost order instead.
									if (tc.Production > 0f)
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 5.ToString();
										tc.OrderList.Add(order);
									}
								}
								else
								{
									// minProduction restarts at 5 and grows by 5 for each tribe
									// passing the stance test. Example: facing two such tribes, a
									// hub needs Production above 15 for a colony or outpost order.
									minProduction = 5;
									for (int n = 0; n < this.Universe.Players; n++)
									{
										if (n != NPCNr)
										{
											Tribe otherTribe = (Tribe)this.TR[n];
											DiplomacyTyp diplomacy = (DiplomacyTyp)tribe.Diplomacy[n];
											if (!otherTribe.bPirates && !otherTribe.bAntarans && diplomacy.Contact && !otherTribe.bGameOver && diplomacy.Stance == 5)
											{
												atWar = true;
												minProduction += 5;
											}
										}
									}
									// The colony cap is a quarter of the live hubs, at least 1,
									// and exactly 1 while atWar. Example: 9 live hubs give 2,
									// while 3 live hubs give 0, which is raised to 1.
									int colonyShipLimit = this.GetTCAlive(NPCNr) / 4;
									if (atWar)
									{
										colonyShipLimit = 1;
									}
									if (colonyShipLimit < 1)
									{
										colonyShipLimit = 1;
									}
									// Item 1 needs more than 2 population, colonyShips under the
									// cap, Production above minProduction and ColonyAvailable.
									// Item 2 is the fallback only when ColonyAvailable is false
									// and OutpostAvailable is true.
									if (planetStruct.Pop > 2 && colonyShips < colonyShipLimit && (float)minProduction < tc.Production && this.ColonyAvailable(NPCNr))
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 1.ToString();
										tc.OrderList.Add(order);
									}
									else if ((float)minProduction < tc.Production && !this.ColonyAvailable(NPCNr) && this.OutpostAvailable(NPCNr))
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 2.ToString();
										tc.OrderList.Add(order);
									}
								}
							}
							if (tribe.Upgrades[4] > 0)
							{
								// FreighterUsed must strictly exceed FreighterTotal; equal values
								// queue nothing.
								if (!freighterOrdered && tribe.FreighterUsed > tribe.FreighterTotal && tc.Production > 5f)
								{
									string prefix = "PeonCreate";
									order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 4.ToString();
									tc.OrderList.Add(order);
									freighterOrdered = true;
								}
								// Troop orders (item 3) are skipped for Telepathic tribes.
								// troopShips counts living type-2 peons, while armedShips counts
								// every peon of a type above 4 with Engines above 0, without a
								// Live check.
								if (tribe.Upgrades[4] > 1 && !tribe.Telepathic)
								{
									int troopShips = 0;
									int armedShips = 0;
									for (int shipIndex = 0; shipIndex < tribe.P.Count; shipIndex++)
									{
										Peon ship = (Peon)tribe.P[shipIndex];
										if (ship.Typ == 2 && ship.Live > 0)
										{
											troopShips++;
										}
										if ((int)ship.Typ > 4 && ship.Engines > 0)
										{
											armedShips++;
										}
									}
									// The troop cap is 3, or 4 plus a quarter of the live hubs
									// while atWar, so 9 hubs give 6. Troops must also stay under
									// half the armed count: with 7 armed ships, 7 / 2 is 3, so an
									// order is placed only while fewer than 3 troops exist. The
									// hub also needs at least 4 iMarines.
									int maxTroopShips = 3;
									if (atWar)
									{
										maxTroopShips = 4 + this.GetTCAlive(NPCNr) / 4;
									}
									if (troopShips < maxTroopShips && troopShips < armedShips / 2 && tribe.CommandPointsUsed > 10 && tribe.BCNew > 5 && tc.Production > 0f && tc.iMarines >= 4)
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 3.ToString();
										tc.OrderList.Add(order);
									}
								}
							}
							// Warship orders need Upgrades 4, 1 and 3 all above 0. Hubs with
							// Building 2, 3 or 4 go through the full tiered list, and other hubs
							// only get the two cheapest tiers.
							if (tribe.Upgrades[4] > 0 && tribe.Upgrades[1] > 0 && tribe.Upgrades[3] > 0)
							{
								if ((bool)tc.Building[2] || (bool)tc.Building[3] || (bool)tc.Building[4])
								{
									// While atWar, divisor 2 halves the thresholds with integer
									// division: 20 / 2 is 10, 3 / 2 is 1 and 1 / 2 is 0. So at war
									// the cheapest tier in the other branch only needs Production
									// above 0.
									int divisor = 1;
									if (atWar)
									{
										divisor = 2;
									}
									// Outside war the tiered list also needs BC above ten per live
									// hub, for example over 50 BC with 5 live hubs.
									if (atWar || tribe.BC > this.GetTCAlive(NPCNr) * 10)
									{
										// Several tiers can be queued in one call. The GetBestShip
										// class argument, from 5 down to 0, comes with falling
										// BCNew and Production requirements, and the item number
										// is a type index plus one, like PlanetoidTyp + 1 here.
										if (tribe.BCNew > 7 && tribe.bBulletPlanet && tc.Production > 20 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (tribe.PlanetoidTyp + 1).ToString();
											tc.OrderList.Add(order);
										}
										if (tribe.BCNew > 7 && tribe.bAntiMatterCloud && tc.Production > 20 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (tribe.AntiMatterCloudTyp + 1).ToString();
											tc.OrderList.Add(order);
										}
										// Class 5 and class 4 exclude each other through else if,
										// as do classes 1 and 0 below, so at most one of each pair
										// is queued.
										if (tribe.BCNew > 6 && tribe.bDoomStarConstruction && tc.Production > 16 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 5) + 1).ToString();
											tc.OrderList.Add(order);
											if (this.DETAIL > 0)
											{
												this.Report(tribe.TribeName + " DOOM!");
											}
										}
										else if (tribe.BCNew > 5 && tribe.bTitanConstruction && tc.Production > 12 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 4) + 1).ToString();
											tc.OrderList.Add(order);
											if (this.DETAIL > 0)
											{
												this.Report(tribe.TribeName + " TITAN!");
											}
										}
										if (tribe.BCNew > 4 && tc.Production > 8 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 3) + 1).ToString();
											tc.OrderList.Add(order);
										}
										if (tribe.BCNew > 3 && tc.Production > 4 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 2) + 1).ToString();
											tc.OrderList.Add(order);
										}
										if (tribe.BCNew > 2 && tc.Production > 3 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 1) + 1).ToString();
											tc.OrderList.Add(order);
										}
										else if (tribe.BCNew > 1 && tc.Production > 2 / divisor)
										{
											string prefix = "PeonCreate";
											order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 0) + 1).ToString();
											tc.OrderList.Add(order);
										}
									}
								}
								else
								{
									// Without Building 2, 3 or 4, only class 1 is tried, with
									// class 0 as the fallback.
									int divisor = 1;
									if (atWar)
									{
										divisor = 2;
									}
									if (tribe.BCNew > 2 && tc.Production > 3 / divisor)
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 1) + 1).ToString();
										tc.OrderList.Add(order);
									}
									else if (tribe.BCNew > 1 && tc.Production > 1 / divisor)
									{
										string prefix = "PeonCreate";
										order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (this.GetBestShip(NPCNr, 0) + 1).ToString();
										tc.OrderList.Add(order);
									}
								}
							}
							// buildingNr tracks the Building index each step checks. It is raised
							// after every step whether or not the step queues anything, so the
							// item number buildingNr + 1 stays aligned with it. It starts at 6,
							// and after the three increments below the fighter step sees 9, checks
							// Building[9] and queues item 10.
							float buildingNr = 6f;
							// The fixed-number items follow the same rule of Building index plus
							// one: item 7 for Building[6], item 9 for Building[8] and item 8 for
							// Building[7].
							if (tribe.bAutomatedFactories && !(bool)tc.Building[6])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 7.ToString();
								tc.OrderList.Add(order);
							}
							if (tribe.bHydroponicFarms && !tribe.Lithovore && !(bool)tc.Building[8])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 9.ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							if (tribe.bResearchLab && !(bool)tc.Building[7])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 8.ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							buildingNr += 1f;
							// At most one of items 3, 4 and 5 is queued, and only while
							// CommandPointsTotal is below CommandPointsUsed. Each later option
							// needs more hub BC and Production, and each is skipped when its own
							// building or a later one is already present.
							if (tc.BC > 1f && !(bool)tc.Building[2] && !(bool)tc.Building[3] && !(bool)tc.Building[4] && tc.Production > 10f && (float)tribe.CommandPointsTotal < tribe.CommandPointsUsed)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 3.ToString();
								tc.OrderList.Add(order);
							}
							else if (tc.BC > 2f && tribe.bBattleStation && !(bool)tc.Building[3] && !(bool)tc.Building[4] && tc.Production > 15f && (float)tribe.CommandPointsTotal < tribe.CommandPointsUsed)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 4.ToString();
								tc.OrderList.Add(order);
							}
							else if (tc.BC > 3f && tribe.bStarFortress && !(bool)tc.Building[4] && tc.Production > 20f && (float)tribe.CommandPointsTotal < tribe.CommandPointsUsed)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 5.ToString();
								tc.OrderList.Add(order);
							}
							// Items of number 2 are capped both by 1 plus Round / 1000 and by
							// maxSpies. Example: at round 2500 the first cap is 3, so a tribe with
							// 1000 BC or less still stops at 2. The hub also needs Production
							// above 2.
							int maxSpies = 2;
							if (tribe.BC > 1000)
							{
								maxSpies = 4;
							}
							if (tribe.DefensiveSpies < 1 + this.Round / 1000 && tribe.DefensiveSpies < maxSpies && tc.Production > 2f)
							{
								bool hasRival = false;
								// The loop covers every TR index, the tribe's own included, and
								// needs one contacted tribe that is not game over, Antarans or
								// pirates.
								for (int tribeIndex = 0; tribeIndex < this.TR.Count; tribeIndex++)
								{
									DiplomacyTyp diplomacy = (DiplomacyTyp)tribe.Diplomacy[tribeIndex];
									if (diplomacy.Contact)
									{
										Tribe otherTribe = (Tribe)this.TR[tribeIndex];
										if (!otherTribe.bGameOver && !otherTribe.bAntarans && !otherTribe.bPirates)
										{
											hasRival = true;
										}
									}
								}
								if (hasRival)
								{
									string prefix = "PeonUpgrade";
									order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 2.ToString();
									tc.OrderList.Add(order);
								}
							}
							// Records the queue length. Each gated step below adds its order only
							// if the queue has not grown since, so at most one of those buildings
							// is queued per call. Ungated steps such as terraforming, androids,
							// leaders and the capitol always add, and they also block every gated
							// step after them.
							int ordersBefore = tc.OrderList.Count;
							// This first step has no ordersBefore check, but nothing has been
							// added since the length was recorded, so the effect is the same.
							if (tc.BC > 2f && tribe.bFighterGarrison && !(bool)tc.Building[9] && tc.Production > 5f && planetStruct.Pop > 7 && tc.BC > 4f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							// Lithovore tribes skip this step, as they skip hydroponic farms, soil
							// enrichment, weather control and android farmers.
							if (tc.BC > 3f && tribe.bSubterranFarms && !tribe.Lithovore && !(bool)tc.Building[10] && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bRoboMinerPlant && !(bool)tc.Building[11] && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bRoboticFactory && !(bool)tc.Building[12] && tc.Production > 15f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 3f && tribe.bDeepCoreMining && !(bool)tc.Building[13] && tc.Production > 20f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bPlanetarySuperComputer && !(bool)tc.Building[14] && tc.Production > 3f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 3f && tribe.bAutoLab && !(bool)tc.Building[15] && tc.Production > 6f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Needs no BC or Production; the planet's population must be within 1
							// of MaxPop.
							if (tribe.bBiospheres && !(bool)tc.Building[16] && (float)planetStruct.Pop > (float)planetStruct.MaxPop - 1f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tribe.bSpaceport && !(bool)tc.Building[17] && tc.Production > 1f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// The three waste steps need rising Waste: above 2 here, above 4 for
							// the atmospheric renewer and above 6 for the core waste dumps.
							if (tc.BC > 1f && tc.Waste > 2f && tribe.bPollutionPreprocessor && !(bool)tc.Building[18])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tc.Waste > 4f && tribe.bAtmosphericRenewer && !(bool)tc.Building[19])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.Farmer > 0 && !tribe.Lithovore && tribe.bSoilEnrichment && !(bool)tc.Building[20] && tc.Production > 1f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Since HighG must be false, the test reduces to this: a LowG tribe
							// needs Gravity other than 0, and any other tribe needs Gravity other
							// than 1. Example: LowG on Gravity 2 qualifies, while a tribe without
							// LowG on Gravity 1 does not.
							if (tc.BC > 1f && tribe.bGravityGenerator && !(bool)tc.Building[21] && !tribe.HighG && (tribe.LowG || tribe.HighG || planetStruct.Gravity != 1) && (!tribe.LowG || planetStruct.Gravity != 0))
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bGroundBatteries && !(bool)tc.Building[22] && tc.Production > 15f && planetStruct.Pop > 9)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && tribe.bMissileBase && !(bool)tc.Building[23] && planetStruct.Pop > 5 && tc.BC > 3f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Each of the three shield steps is skipped when a later shield
							// building is present, so a hub with Building[26] gets none of them.
							// All three need Pop above 3 or Climate above 7.
							if (tc.BC > 1f && tribe.bRadiationShield && !(bool)tc.Building[24] && !(bool)tc.Building[25] && !(bool)tc.Building[26] && (planetStruct.Pop > 3 || planetStruct.Climate > 7))
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && tribe.bFLuxShield && !(bool)tc.Building[25] && !(bool)tc.Building[26] && tc.Production > 10f && (planetStruct.Pop > 3 || planetStruct.Climate > 7))
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && tribe.bBarrierShield && !(bool)tc.Building[26] && tc.Production > 15f && (planetStruct.Pop > 3 || planetStruct.Climate > 7))
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// This step checks entry 15 of the tribe's Weapon list in place of a
							// b-flag.
							if (tc.BC > 3f && (bool)tribe.Weapon[15] && !(bool)tc.Building[27] && tc.Production > 25f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tribe.bSpaceAcademy && !(bool)tc.Building[28] && tc.Production > 10f && tc.BC > 6f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && tribe.bAstroUniversity && !(bool)tc.Building[29] && planetStruct.Pop > 5)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 3f && tribe.bWeatherControlSystem && !tribe.Lithovore && !(bool)tc.Building[30] && tc.Production > 20f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tribe.bPlanetaryStockExchange && !(bool)tc.Building[31] && tc.Production > 4f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// The Building index here is MSGMAX, while the item number comes from
							// buildingNr + 1 as in the other steps. Pop must be below half of
							// MaxPop with integer division: MaxPop 9 gives 4, so Pop must be 3 or
							// less. Subterran tribes are skipped.
							if (tc.BC > 1f && tribe.bCloningCenter && !tribe.Subterran && !(bool)tc.Building[MSGMAX] && planetStruct.Pop < planetStruct.MaxPop / 2 && planetStruct.MaxPop > 7)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Climates 2 to 7 count. The order is added without the ordersBefore
							// check.
							bool terraformable = false;
							switch (planetStruct.Climate)
							{
							case 2:
							case 3:
							case 4:
							case 5:
							case 6:
							case 7:
								terraformable = true;
								break;
							}
							if (terraformable && tribe.bTerraforming && !(bool)tc.Building[33] && terraformable && tc.Production > 6f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							// Government values whose remainder after division by 4 is 3, such as
							// 3 or 7, skip this step and the next.
							if (tc.BC > 3f && tribe.bHoloSimulator && !(bool)tc.Building[34] && tc.Production > 10f && tribe.Government % 4 != 3)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 4f && tribe.bPleasureDome && !(bool)tc.Building[35] && tc.Production > 15f && tribe.Government % 4 != 3)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Like DimensionPortal below, this only goes to a hub with
							// bestProducer true.
							if (bestProducer && tribe.bGalacticCyberNet && !(bool)tc.Building[36] && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 8f && tribe.bArtemisSystemNet && !(bool)tc.Building[37] && tc.Production > 20f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tc.Waste > 6f && tribe.bCoreWasteDumps && !(bool)tc.Building[38])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && bestProducer && tribe.bDimensionPortal && !(bool)tc.Building[39])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bArmorBarracks && !(bool)tc.Building[40] && tc.Production > 5f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							bool constructionSite = false;
							// Scans every planet of the star, the hub's own included, for Climate
							// above 9. No Building flag is checked for this step.
							for (int planetIndex = 0; planetIndex < starStruct.Planet.Count; planetIndex++)
							{
								PlanetStruct systemPlanet = (PlanetStruct)starStruct.Planet[planetIndex];
								if (systemPlanet.Climate > 9)
								{
									constructionSite = true;
								}
							}
							if (tribe.bPlanetConstruction && constructionSite && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 1f && tribe.bRecyclotron && !(bool)tc.Building[42] && planetStruct.Pop > 3)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Each android step adds the planet's population, the existing android
							// farmers, researchers and workers, and every queued order, and
							// compares the sum with MaxPop. Example: Pop 8, 1 android and 2 queued
							// orders give 11, under MaxPop 12, so an order is added, and the next
							// android step then sees 12 and stops.
							if (!tribe.Lithovore && tribe.bAndroidFarmer && (float)(planetStruct.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count) < (float)planetStruct.MaxPop)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							if (tribe.bAndroidResearcher && (float)(planetStruct.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count) < (float)planetStruct.MaxPop)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							if (tribe.bAndroidWorker && (float)(planetStruct.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + tc.OrderList.Count) < (float)planetStruct.MaxPop)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
							}
							buildingNr += 1f;
							// Needs a negative FoodPlus, so only hubs losing food get item 47, and
							// the hub BC must be above 20.
							if (tc.BC > 3f && tribe.bFoodReplicators && !(bool)tc.Building[46] && tc.Production > 20f && tc.FoodPlus < 0f && tc.BC > 20f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 2f && tribe.bAlienManagementCenter && !(bool)tc.Building[47] && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tribe.bGayaTransformation && !(bool)tc.Building[48] && planetStruct.Climate == 1 && tc.Production > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 3f && tribe.bWarpInterdictor && !(bool)tc.Building[49] && tc.Production > 25f && tc.BC > 10f)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Counts peons of a type above 4 whose PeonTyp has Class above 2 and
							// Engines above 0, with no Live check.
							int warships = 0;
							for (int shipIndex = 0; shipIndex < tribe.P.Count; shipIndex++)
							{
								Peon ship = (Peon)tribe.P[shipIndex];
								PeonTyp shipTyp = (PeonTyp)PT[(int)ship.Typ];
								if ((int)ship.Typ > 4 && shipTyp.Class > 2 && shipTyp.Engines > 0)
								{
									warships++;
								}
							}
							int hiredLeaders = 0;
							// Counts visible, hired, non-eliminated leaders whose TrNr is this
							// tribe.
							for (int leaderIndex = 0; leaderIndex < this.L.Count; leaderIndex++)
							{
								LeaderTyp leaderTyp = (LeaderTyp)this.L[leaderIndex];
								if (leaderTyp.bVisible && !leaderTyp.bEliminated && leaderTyp.bHired && (int)leaderTyp.TrNr == NPCNr)
								{
									hiredLeaders++;
								}
							}
							// leaderOrdered lets at most one of the leader items 51 to 54 be
							// queued, tried in this order. The first and third allow one leader
							// per 8 warships, so 16 warships allow 2, while the second allows one
							// per 8 live hubs.
							bool leaderOrdered = false;
							if (tribe.BC > 80 && tribe.bLensMan1 && tc.Production > 20f && hiredLeaders < warships / 8)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
								leaderOrdered = true;
							}
							buildingNr += 1f;
							if (tribe.BC > 100 && tribe.bLensMan2 && tc.Production > 25f && !leaderOrdered && hiredLeaders < this.GetTCAlive(NPCNr) / 8)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
								leaderOrdered = true;
							}
							buildingNr += 1f;
							if (tribe.BC > 120 && tribe.bLensMan3 && tc.Production > 30f && !leaderOrdered && hiredLeaders < warships / 8)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
								leaderOrdered = true;
							}
							buildingNr += 1f;
							if (tribe.BC > 60 && tribe.bAstroMech && tc.Production > 15f && !leaderOrdered)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								tc.OrderList.Add(order);
								leaderOrdered = true;
							}
							buildingNr += 1f;
							// True when some thing with Typ below 6 and Amount above 5 is in the
							// hub's galaxy and star.
							bool monsterPresent = false;
							for (int thingIndex = 0; thingIndex < this.T.Count; thingIndex++)
							{
								Thing thing = (Thing)this.T[thingIndex];
								if (thing.Amount > 5 && thing.Typ < 6 && (int)thing.g == (int)tc.g && (int)thing.s == (int)tc.s)
								{
									monsterPresent = true;
								}
							}
							// SpaceMonsterCreation selects exactly one of items 55 to 59: values 1
							// to 4 map to 55 to 58 with Production thresholds 15 to 18, and any
							// value above 4 maps to 59 at 19.
							if (!monsterPresent && tribe.SpaceMonsterCreation == 1 && tc.Production > 15f && tribe.BCNew > 10)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (!monsterPresent && tribe.SpaceMonsterCreation == 2 && tc.Production > 16f && tribe.BCNew > 10)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (!monsterPresent && tribe.SpaceMonsterCreation == 3 && tc.Production > 17f && tribe.BCNew > 10)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (!monsterPresent && tribe.SpaceMonsterCreation == 4 && tc.Production > 18f && tribe.BCNew > 10)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (!monsterPresent && tribe.SpaceMonsterCreation > 4 && tc.Production > 19f && tribe.BCNew > 10)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							if (tc.BC > 6f && tribe.bMindShield && tc.Production > 9f && !(bool)tc.Building[59])
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Item 61 is written as a literal. Without bCapitol set, every hub
							// with bestProducer true queues it, whatever else is in the queue.
							if (!tribe.bCapitol && bestProducer)
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + 61.ToString();
								tc.OrderList.Add(order);
							}
							// Two increments skip index 61, so the next step checks Building[62]
							// and queues item 63.
							buildingNr += 1f;
							buildingNr += 1f;
							if (tc.BC > 10f && tribe.bMetalSphere && !(bool)tc.Building[62] && tc.Production > 30f && (planetStruct.Pop > 10 || planetStruct.Climate > 7))
							{
								string prefix = "PeonUpgrade";
								order = prefix + (NPCNr + 1).ToString() + ";" + (i + 1).ToString() + ";" + (buildingNr + 1f).ToString();
								if (ordersBefore == tc.OrderList.Count)
								{
									tc.OrderList.Add(order);
								}
							}
							buildingNr += 1f;
							// Stores the hub with its new queue back into TownCenter.
							tribe.TownCenter[i] = tc;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception stops the whole pass, including hubs not yet visited. It is only
				// reported, with the KI3 prefix.
				this.Report("KI3:" + ex.Message);
			}
		}
	}
}
