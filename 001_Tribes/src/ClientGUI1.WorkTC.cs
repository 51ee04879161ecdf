/*
 * Runs one game round for the town centers of every tribe still in play. For each living town
 * center on a populated planet whose star has no TimeSpaceAnomaly, it calls CalculateTC and then,
 * in order: advances its leader, drills nearby ships, settles pollution on inventory rounds, works
 * its production queue of "PeonCreate" and "PeonUpgrade" order strings, fires its automatic
 * weapons, resolves ground combat and applies warp interdiction. A finished upgrade is applied
 * through one large switch that can change the planet, spawn units, Things or leaders, or set
 * tribe flags. A town center that fails the check instead triggers the tribe's elimination once
 * none of its town centers lives. State is shared through the form's lists (TR, L, PT, UT, TT, T)
 * and the planet records; each record is read into a local, changed, and written back by index.
 */
namespace Tribes
{
	using System;
	using System.Windows.Forms;

	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Expected to be called once per game round. Every timer it touches (leader RoundCtr,
		/// PartyTime, Blockaded, the reload counters, drill) moves one step per call, and the
		/// pollution, drill-building and production bookkeeping is keyed to Round. Helpers that
		/// receive only indices and can change TR or L (LevelLeader, AutoTC, StealTech) are
		/// followed by a re-read of the affected locals, so the later stores do not write stale
		/// copies back.
		/// </summary>
		public void WorkTC()
		{
			int tribeNr;
			for (tribeNr = 0; tribeNr < TR.Count; tribeNr++)
			{
				Tribe tribe = (Tribe)TR[tribeNr];
				// Eliminated tribes are skipped here but are still stored back at the end of the
				// loop body.
				if (!tribe.bGameOver)
				{
					for (int i = 0; i < tribe.TownCenter.Count; i++)
					{
						TC tc = (TC)tribe.TownCenter[i];
						TCTyp tCTyp = (TCTyp)TCT[tc.Typ];
						// Each town center names its planet by galaxy, star and planet indices (g,
						// s, p). Planet edits below are kept by storing planetStruct back with
						// starStruct.Planet[tc.p] = planetStruct.
						GalaxyStruct galaxyStruct = (GalaxyStruct)Universe.Galaxy[tc.g];
						StarStruct starStruct = (StarStruct)galaxyStruct.Star[tc.s];
						PlanetStruct planetStruct = (PlanetStruct)starStruct.Planet[tc.p];
						// Only living town centers on a populated planet whose star has no
						// TimeSpaceAnomaly are simulated. Any other one falls into the else
						// branch, which checks whether the whole tribe has been wiped out.
						if ((tc.Live > 0) && (starStruct.TimeSpaceAnomaly == 0) && (planetStruct.Pop > 0))
						{
							CalculateTC(tribeNr, i);
							if (tc.Leader > 0)
							{
								LeaderTyp leaderTyp = (LeaderTyp)L[tc.Leader];
								// The leader's RoundCtr counts every round it sits at a living
								// town center. On the 1001st increment it exceeds 1000, resets to
								// 0 and, below rank 5, the rank rises by one. Example: RoundCtr
								// 1000 becomes 1001, so it is reset and Rank 3 becomes 4. At rank
								// 5 the counter still resets but nothing else changes.
								if (++leaderTyp.RoundCtr > 1000)
								{
									leaderTyp.RoundCtr = 0;
									if (leaderTyp.Rank < 5)
									{
										leaderTyp.Rank++;
										// The new rank is stored before LevelLeader, which is
										// given only the leader index. The entry is read again
										// afterwards so that the store below keeps whatever
										// LevelLeader wrote into L.
										L[tc.Leader] = leaderTyp;
										LevelLeader(tc.Leader);
										if (tribeNr == (SpNr - 1))
										{
											AddMsg(string.Concat(new string[] { leaderTyp.Name, " ", leaderTyp.Name2, " at ", tc.Name, " gained a level" }));
										}
										leaderTyp = (LeaderTyp)L[tc.Leader];
									}
								}
								// Runs on every round that has a leader, so the incremented
								// RoundCtr is kept even when no level is gained.
								L[tc.Leader] = leaderTyp;
							}
							if (tc.Leader > 0)
							{
								LeaderTyp tacticsLeader = (LeaderTyp)L[tc.Leader];
								// A leader with Tactics above 0 trains this tribe's ships in range
								// every round; at Tactics 0 nothing happens.
								if (tacticsLeader.Tactics > 0)
								{
									for (int j = 0; j < tribe.P.Count; j++)
									{
										Peon peon = (Peon)tribe.P[j];
										PeonTyp peonTyp = (PeonTyp)PT[peon.Typ];
										// Only living peons whose type has Typ above 4 and that
										// lie within 9 tiles on both axes (a 19 by 19 square
										// centred on the town center) are affected.
										if (((peon.Live > 0) && (peonTyp.Typ > 4)) && ((Math.Abs(tc.X - peon.X) < 10) && (Math.Abs(tc.Y - peon.Y) < 10)))
										{
											// tactified only ever rises to this leader's value
											// here; a peon that already has a higher value keeps
											// it.
											if (peon.tactified < tacticsLeader.Tactics)
											{
												peon.tactified = tacticsLeader.Tactics;
											}
											// Veteran levels stop at 2, or at 3 for a Warlord
											// tribe. The drill building below uses the same cap.
											int maxVeteran = 2;
											if (tribe.Warlord)
											{
												maxVeteran = 3;
											}
											if (peon.Veteran < maxVeteran)
											{
												// Drill grows by the leader's Instructor value each
												// round. Once it passes 10 it is reset to 0,
												// dropping any excess, and Veteran rises by one.
												// Example: Instructor 4 gives 4, 8, 12, so the third
												// round promotes and clears Drill. With Instructor 0
												// there is no progress.
												peon.Drill += tacticsLeader.Instructor;
												if (peon.Drill > 10)
												{
													peon.Drill = 0;
													peon.Veteran++;
													if (tribeNr == (SpNr - 1))
													{
														// CrewRank is indexed by the new Veteran level,
														// which the cap above keeps at 3 or less.
														AddMsg(string.Concat(new string[] { "The crew of ", peon.Name, " advanced to ", CrewRank[peon.Veteran], " level !" }));
													}
												}
												tribe.P[j] = peon;
											}
											tribe.P[j] = peon;
										}
									}
								}
							}
							// Building 0x1c drills nearby ships without a leader. Every tenth
							// round, each living ship of type above 4 within 7 tiles on both axes
							// gains one Drill point. From Drill 0 it takes 11 such rounds (110
							// game rounds) to pass 10 and gain a level. Leader drill above adds to
							// the same counter.
							if ((bool)tc.Building[0x1c])
							{
								if ((Round % 10) == 0)
								{
									for (int k = 0; k < tribe.P.Count; k++)
									{
										Peon trainee = (Peon)tribe.P[k];
										PeonTyp traineeTyp = (PeonTyp)PT[trainee.Typ];
										if (((trainee.Live > 0) && (traineeTyp.Typ > 4)) && ((Math.Abs(tc.X - trainee.X) < 8) && (Math.Abs(tc.Y - trainee.Y) < 8)))
										{
											int maxVeteran = 2;
											if (tribe.Warlord)
											{
												maxVeteran = 3;
											}
											if (trainee.Veteran < maxVeteran)
											{
												if (++trainee.Drill > 10)
												{
													trainee.Drill = 0;
													trainee.Veteran++;
													if (tribeNr == (SpNr - 1))
													{
														AddMsg(string.Concat(new string[] { "The crew of ", trainee.Name, " advanced to ", CrewRank[trainee.Veteran], " level !" }));
													}
												}
												tribe.P[k] = trainee;
											}
										}
									}
								}
							}
							// PartyTime and Blockaded are countdowns that fall by one per
							// simulated round and stop at 0.
							if (tc.PartyTime > 0)
							{
								tc.PartyTime--;
							}
							if (tc.Blockaded > 0)
							{
								tc.Blockaded--;
							}
							// Economy and pollution are settled only once every Inventur rounds,
							// on the rounds where Round modulo Inventur is 1.
							if ((Round % Inventur) == 1)
							{
								if ((tc.CountDown > 0) || (tc.OrderList.Count > 0))
								{
									// ProductionNow accumulates net production (Production minus
									// the three android counts) only while something is being
									// built or queued. An idle town center is reset to 0, so it
									// carries nothing into its next order.
									tc.ProductionNow += ((tc.Production - tc.iAndroidFarmers) - tc.iAndroidResearchers) - tc.iAndroidWorkers;
								}
								else
								{
									tc.ProductionNow = 0f;
								}
								// Each pollution threshold takes effect on the inventory round
								// where the old TotalWaste is below it and adding this round's
								// Waste reaches it. Thresholds are divided by Universe.Difficulty
								// with integer division. At Difficulty 2, the warning comes at
								// 4500, the first mineral loss at 5000, climate 7 at 10000 and
								// climate 9 at 25000. The second mineral loss at 100000 is not
								// scaled.
								if (((tc.TotalWaste < (9000 / Universe.Difficulty)) && ((tc.TotalWaste + tc.Waste) >= (9000 / Universe.Difficulty))) && ((SpNr - 1) == tribeNr))
								{
									AddMsg("Due to Overworking the pollution level of " + tc.Name + " has become extremly high. Scientist are predicting a global disaster !");
								}
								if ((tc.TotalWaste < (10000 / Universe.Difficulty)) && ((tc.TotalWaste + tc.Waste) >= (10000 / Universe.Difficulty)))
								{
									// Mineral class never drops below 0; the message is still sent
									// when it was already 0.
									if (planetStruct.Mineral > 0)
									{
										planetStruct.Mineral--;
									}
									starStruct.Planet[tc.p] = planetStruct;
									if ((SpNr - 1) == tribeNr)
									{
										AddMsg(string.Concat(new string[] { "Due to Overworking the mineral class of ", tc.Name, " has been lowered to ", PlanetMineral[planetStruct.Mineral], "." }));
									}
								}
								// Applies only while Climate is below 7, so a planet already at 7
								// or above keeps its class. The planet image Typ is picked by Size
								// bucket (0–1, 2–3, 4); any other Size keeps the old Typ.
								if (((tc.TotalWaste < (20000 / Universe.Difficulty)) && ((tc.TotalWaste + tc.Waste) >= (20000 / Universe.Difficulty))) && (planetStruct.Climate < 7))
								{
									planetStruct.Climate = 7;
									if ((SpNr - 1) == tribeNr)
									{
										AddMsg(string.Concat(new string[] { "Due to Pollution the Climate class of ", tc.Name, " has been lowered to ", PlanetTyp[planetStruct.Climate], "." }));
									}
									switch (planetStruct.Size)
									{
										case 0:
										case 1:
											planetStruct.Typ = 15;
											break;

										case 2:
										case 3:
											planetStruct.Typ = 12;
											break;

										case 4:
											planetStruct.Typ = 0x10;
											break;
									}
									// AnimationStart steps by 40 per Size: Size 3 gives 0xe10 +
									// 120 = 3720, with a length of 0x27 (39).
									planetStruct.AnimationStart = 0xe10 + (planetStruct.Size * 40);
									planetStruct.AnimationLength = 0x27;
									starStruct.Planet[tc.p] = planetStruct;
								}
								if (((tc.TotalWaste < (50000 / Universe.Difficulty)) && ((tc.TotalWaste + tc.Waste) >= (50000 / Universe.Difficulty))) && (planetStruct.Climate < 9))
								{
									planetStruct.Climate = 9;
									if ((SpNr - 1) == tribeNr)
									{
										AddMsg(string.Concat(new string[] { "Due to Pollution the Climate class of ", tc.Name, " has been lowered to ", PlanetTyp[planetStruct.Climate], "." }));
									}
									switch (planetStruct.Size)
									{
										case 0:
										case 1:
											planetStruct.Typ = 8;
											break;

										case 2:
										case 3:
											planetStruct.Typ = 0;
											break;

										case 4:
											planetStruct.Typ = 0x12;
											break;
									}
									planetStruct.AnimationStart = 0xc80 + (planetStruct.Size * 40);
									planetStruct.AnimationLength = 0x27;
									starStruct.Planet[tc.p] = planetStruct;
								}
								if ((tc.TotalWaste < 100000f) && ((tc.TotalWaste + tc.Waste) >= 100000f))
								{
									if (planetStruct.Mineral > 0)
									{
										planetStruct.Mineral--;
									}
									starStruct.Planet[tc.p] = planetStruct;
									if ((SpNr - 1) == tribeNr)
									{
										AddMsg(string.Concat(new string[] { "Due to Overworking the mineral class of ", tc.Name, " has been lowered to ", PlanetMineral[planetStruct.Mineral], "." }));
									}
								}
								// Waste is added only after all threshold tests, so those tests
								// compare against the previous total. The total then shrinks by
								// the planet's Size when it exceeds Size, loses the leader's
								// Enviromentalist value and is clamped at 0. Example: TotalWaste
								// 100, Waste 5, Size 3 and Enviromentalist 2 give 105, then 102,
								// then 100.
								tc.TotalWaste += tc.Waste;
								if (tc.TotalWaste > planetStruct.Size)
								{
									tc.TotalWaste -= planetStruct.Size;
								}
								if (tc.Leader > 0)
								{
									LeaderTyp envLeader = (LeaderTyp)L[tc.Leader];
									tc.TotalWaste -= envLeader.Enviromentalist;
								}
								if (tc.TotalWaste < 0f)
								{
									tc.TotalWaste = 0f;
								}
							}
							// The town center and tribe are stored before the production queue is
							// handled. AutoTC further down is given only indices.
							tribe.TownCenter[i] = tc;
							TR[tribeNr] = tribe;
							// A negative CountDown is reported and treated as idle.
							if (tc.CountDown < 0)
							{
								tc.CountDown = 0;
								Report("tc.countown<0");
							}
							// NextPeonTyp holds either a peon type index (0 or more) for a unit in
							// production, or an upgrade number n encoded as -1 - n. This line
							// decodes the upgrade form. Example: upgrade 0x3f is stored as -64 and
							// decodes back to 63.
							int pendingUpgrade = -tc.NextPeonTyp - 1;
							// Upgrade 0x3f, which sets its Building flag as soon as it starts, is
							// abandoned once other orders are queued or the planet reaches MaxPop.
							// CountDown 0 then makes the block below take the next order in the
							// same round.
							if ((pendingUpgrade == 0x3f) && ((tc.OrderList.Count > 0) || (planetStruct.Pop == planetStruct.MaxPop)))
							{
								tc.CountDown = 0;
								tc.Building[0x3f] = false;
								if (tribeNr == (SpNr - 1))
								{
									AddMsg("Housing at " + tc.Name + " stopped.");
									if (ListMode == 6)
									{
										bPrepare = true;
									}
								}
							}
							// CountDown 0 means the town center is idle: it takes the next order,
							// repeats the last one, or falls back to AutoTC.
							if (tc.CountDown == 0)
							{
								// With bRepeat set, LastOrder is reused and the queue is left
								// untouched. Otherwise the head of OrderList is removed and
								// remembered as LastOrder for later repeats.
								if ((tc.OrderList.Count > 0) || tc.bRepeat)
								{
									string order = string.Empty;
									if (tc.bRepeat)
									{
										order = tc.LastOrder;
									}
									else
									{
										order = tc.LastOrder = (string)tc.OrderList[0];
										tc.OrderList.RemoveAt(0);
									}
									// An order string is the 10-character prefix "PeonCreate"
									// followed by ';'-separated fields, the third of which is a
									// 1-based peon type number. Example: a remainder "x;y;7" gives
									// parts[2] = "7" and type index 6. A missing third field makes
									// the indexer throw, and non-numeric text makes
									// Convert.ToInt32 throw.
									if ((order != null) && order.StartsWith("PeonCreate"))
									{
										string args = order.Substring(10);
										char[] separator = new char[] { ';' };
										string[] parts = args.Split(separator);
										int peonTypNr = Convert.ToInt32(parts[2]) - 1;
										PeonTyp newPeonTyp = (PeonTyp)PT[peonTypNr];
										// Types above 4 with Class above 1 need one of Building 2,
										// 3 or 4, the three mutually exclusive bases that the
										// completion switch below creates. Without them the
										// already-dequeued order is dropped, repeat is switched
										// off and CountDown stays 0.
										if (((peonTypNr > 4) && (newPeonTyp.Class > 1)) && (!(bool)tc.Building[2] && !(bool)tc.Building[3] && !(bool)tc.Building[4]))
										{
											if (DETAIL > 0)
											{
												Report(string.Concat(new string[] { "The Ship ", newPeonTyp.Name, " at ", tc.Name, " cant be build due to non existing Starbase" }));
											}
											if (tribeNr == (SpNr - 1))
											{
												AddMsg(string.Concat(new string[] { "The Ship ", newPeonTyp.Name, " at ", tc.Name, " can't be build due to non existing Starbase !" }));
											}
											tc.bRepeat = false;
										}
										else
										{
											// CountDown is not decremented while the job runs. It
											// is compared against the accumulated ProductionNow
											// further down.
											tc.CountDown = newPeonTyp.ProductionTime;
											tc.NextPeonTyp = peonTypNr;
											tribe.TownCenter[i] = tc;
											TR[tribeNr] = tribe;
										}
									}
									if ((order != null) && order.StartsWith("PeonUpgrade"))
									{
										// "PeonUpgrade" is 11 characters, so the same field layout
										// follows; the third field is a 1-based upgrade number.
										string args = order.Substring(11);
										char[] separator = new char[] { ';' };
										string[] parts = args.Split(separator);
										int upgradeNr = Convert.ToInt32(parts[2]) - 1;
										UpgradeTyp upgradeTyp = (UpgradeTyp)UT[upgradeNr];
										tc.CountDown = upgradeTyp.Duration;
										if (upgradeNr == 0x21)
										{
											// The Terraformer takes 250 extra per earlier
											// terraforming of this planet. Example: Duration 500
											// on a planet with Terraformed 2 gives CountDown 1000.
											tc.CountDown = upgradeTyp.Duration + (planetStruct.Terraformed * 250);
											if (DETAIL > 1)
											{
												Report("Terraforming:" + tc.CountDown);
											}
											// Upgrades 0x21, 0x3f and 0x29 set their Building flag
											// as soon as they start; the others set it only on
											// completion. The planet view is refreshed when this
											// town center belongs to the tribe at SpNr - 1 and its
											// index equals TCNR.
											tc.Building[0x21] = true;
											if (((tribeNr + 1) == SpNr) && (i == TCNR))
											{
												bUpatePlanetView = true;
											}
										}
										if (upgradeNr == 0x3f)
										{
											tc.Building[0x3f] = true;
											if (((tribeNr + 1) == SpNr) && (i == TCNR))
											{
												bUpatePlanetView = true;
											}
										}
										if (upgradeNr == 0x29)
										{
											tc.Building[0x29] = true;
											if (((tribeNr + 1) == SpNr) && (i == TCNR))
											{
												bUpatePlanetView = true;
											}
										}
										// Encodes the running upgrade as a negative NextPeonTyp,
										// which the completion branch decodes.
										tc.NextPeonTyp = -1 - upgradeNr;
										tribe.TownCenter[i] = tc;
										TR[tribeNr] = tribe;
										if (DETAIL > 1)
										{
											object[] reportParts = new object[6];
											reportParts[0] = tc.Name;
											reportParts[1] = ": ";
											reportParts[2] = upgradeTyp.Name;
											reportParts[3] = " costs";
											reportParts[4] = upgradeTyp.Duration;
											reportParts[5] = " ordered";
											Report(string.Concat(reportParts));
										}
									}
								}
								else
								{
									// With no order, the town center is marked idle with -1 and,
									// when bAuto is set, AutoTC chooses work. The records are
									// stored first and read back afterwards, so changes AutoTC
									// makes through TR are not overwritten by the locals.
									tc.NextPeonTyp = -1;
									tribe.TownCenter[i] = tc;
									TR[tribeNr] = tribe;
									if (tc.bAuto)
									{
										AutoTC(tribeNr, i);
									}
									tribe = (Tribe)TR[tribeNr];
									tc = (TC)tribe.TownCenter[i];
								}
							}
							else if (tc.CountDown == 1)
							{
								// CountDown 1 marks a finished job; the else-if further down sets
								// it once the accumulated ProductionNow exceeds the job's
								// CountDown. A negative NextPeonTyp means an upgrade finished;
								// otherwise a unit did.
								if (tc.NextPeonTyp < 0)
								{
									int finishedUpgrade = -tc.NextPeonTyp - 1;
									UpgradeTyp finishedTyp = (UpgradeTyp)UT[finishedUpgrade];
									// The finished upgrade's Building flag is set here. The switch
									// below clears it again for one-shot upgrades whose result is
									// kept elsewhere, such as spies, leaders and spawned
									// resources.
									tc.Building[finishedUpgrade] = true;
									if (((tribeNr + 1) == SpNr) && (i == TCNR))
									{
										bUpatePlanetView = true;
									}
									if (DETAIL > 0)
									{
										Report(tribe.TribeName + ":" + finishedTyp.Name);
									}
									// The next queued order is only peeked at, to name it in the
									// message. It is taken off the queue on a later round, once
									// CountDown is 0.
									if (tc.OrderList.Count > 0)
									{
										string nextOrder = (string)tc.OrderList[0];
										string nextInfo = ". Next in queue was ";
										if (nextOrder.StartsWith("PeonCreate"))
										{
											string args = nextOrder.Substring(10);
											char[] separator = new char[] { ';' };
											string[] parts = args.Split(separator);
											int nextNr = Convert.ToInt32(parts[2]) - 1;
											PeonTyp nextPeonTyp = (PeonTyp)PT[nextNr];
											nextInfo = nextInfo + nextPeonTyp.Name + ".";
										}
										if (nextOrder.StartsWith("PeonUpgrade"))
										{
											string args = nextOrder.Substring(11);
											char[] separator = new char[] { ';' };
											string[] parts = args.Split(separator);
											int nextNr = Convert.ToInt32(parts[2]) - 1;
											UpgradeTyp nextUpgradeTyp = (UpgradeTyp)UT[nextNr];
											nextInfo = nextInfo + nextUpgradeTyp.Name + ".";
										}
										if (tribeNr == (SpNr - 1))
										{
											if (!tc.bRepeat)
											{
												AddMsg(tc.Name + " finished construction: " + finishedTyp.Name + nextInfo);
											}
											else
											{
												AddMsg(tc.Name + " finished another " + finishedTyp.Name);
											}
										}
									}
									else
									{
										tc.CountDown = 0;
										tc.NextPeonTyp = -1;
										if (tribeNr == (SpNr - 1))
										{
											if (tc.bRepeat)
											{
												AddMsg(tc.Name + " finished another " + finishedTyp.Name);
											}
											else
											{
												AddMsg(tc.Name + " finished construction: " + finishedTyp.Name + ". Place your orders for future production.");
											}
										}
									}
									tc.CountDown = 0;
									tc.NextPeonTyp = -1;
									// Applies the effect of the finished upgrade, keyed by its
									// number; numbers without a case only keep the flag set above.
									switch (finishedUpgrade)
									{
										case 1:
											// Spies are counted on the tribe, and the flag is
											// cleared so the upgrade does not stay on the town
											// center.
											tribe.DefensiveSpies++;
											tc.Building[1] = false;
											break;

										case 2:
											// Building 2, 3 and 4 exclude each other: finishing
											// one clears the other two. tc.Typ changes only while
											// it is below 5, so a town center of Typ 5 or more
											// keeps its type. Each PeonTyp created by this tribe
											// and named "Starbase" has DeleteOldBases clear the
											// bases at this planet, then spawns one next to the
											// town center, before UpgradeStarBases runs.
											if (tc.Typ < 5)
											{
												tc.Typ = 0;
											}
											tc.Building[3] = false;
											tc.Building[4] = false;
											for (int baseTypNr = 0; baseTypNr < PT.Count; baseTypNr++)
											{
												PeonTyp baseTyp = (PeonTyp)PT[baseTypNr];
												if ((baseTyp.Creator == tribeNr) && (baseTyp.Name == "Starbase"))
												{
													DeleteOldBases(tribeNr, tc.g, tc.s, tc.p);
													int peonNr = PeonMax++;
													CreatePeon(tribeNr, peonNr, tc.X, tc.Y, tc.X + 1, tc.Y, 1, baseTypNr, tc.g, tc.s, tc.p);
												}
											}
											UpgradeStarBases(tribeNr);
											tc.Building[2] = true;
											break;

										case 3:
											// Same pattern as the case above, with Building 3 and
											// the tribe's "Battlestation" type.
											if (tc.Typ < 5)
											{
												tc.Typ = 1;
											}
											tc.Building[2] = false;
											tc.Building[4] = false;
											for (int baseTypNr = 0; baseTypNr < PT.Count; baseTypNr++)
											{
												PeonTyp baseTyp = (PeonTyp)PT[baseTypNr];
												if ((baseTyp.Creator == tribeNr) && (baseTyp.Name == "Battlestation"))
												{
													DeleteOldBases(tribeNr, tc.g, tc.s, tc.p);
													int peonNr = PeonMax++;
													CreatePeon(tribeNr, peonNr, tc.X, tc.Y, tc.X + 1, tc.Y, 1, baseTypNr, tc.g, tc.s, tc.p);
												}
											}
											UpgradeStarBases(tribeNr);
											tc.Building[3] = true;
											break;

										case 4:
											// Same pattern again, with Building 4 and the tribe's
											// "Starfortress" type.
											if (tc.Typ < 5)
											{
												tc.Typ = 4;
											}
											tc.Building[3] = false;
											tc.Building[2] = false;
											for (int baseTypNr = 0; baseTypNr < PT.Count; baseTypNr++)
											{
												PeonTyp baseTyp = (PeonTyp)PT[baseTypNr];
												if ((baseTyp.Creator == tribeNr) && (baseTyp.Name == "Starfortress"))
												{
													DeleteOldBases(tribeNr, tc.g, tc.s, tc.p);
													int peonNr = PeonMax++;
													CreatePeon(tribeNr, peonNr, tc.X, tc.Y, tc.X + 1, tc.Y, 1, baseTypNr, tc.g, tc.s, tc.p);
												}
											}
											UpgradeStarBases(tribeNr);
											tc.Building[4] = true;
											break;

										case 5:
											// Marines are set, not added: 4, or 8 for a Warlord
											// tribe. Each unit of type 2 produced below consumes
											// 4.
											tc.iMarines = 4;
											if (tribe.Warlord)
											{
												tc.iMarines = 8;
											}
											break;

										// Upgrades 27 (0x1b), 0x1a and 0x19 replace earlier ones.
										// Each clears the flag it supersedes, so only the latest
										// in the chain stays set.
										case 27:
											tc.Building[0x16] = false;
											break;

										case 0x1a:
											tc.Building[0x19] = false;
											tc.Building[0x18] = false;
											break;

										case 0x19:
											tc.Building[0x18] = false;
											break;

										//Terraformer
										case 0x21:
											tc.Building[0x21] = false;
											if (((tribeNr + 1) == SpNr) && (i == TCNR))
											{
												bUpatePlanetView = true;
											}
											// Climate moves one step per terraforming: 7 becomes 4
											// on even rounds or 6 on odd rounds, 6 becomes 5, 4
											// becomes 2, and 2, 3 and 5 become 1. Climates 0, 1
											// and 8 upward stay unchanged.
											switch (planetStruct.Climate)
											{
												case 7:
													if ((Round % 2) == 0)
													{
														planetStruct.Climate = 4;
													}
													else
													{
														planetStruct.Climate = 6;
													}
													break;

												case 6:
													planetStruct.Climate = 5;
													break;

												case 4:
													planetStruct.Climate = 2;
													break;

												case 2:
												case 3:
												case 5:
													planetStruct.Climate = 1;
													break;
											}
											// The planet's Typ and animation are reset from the
											// new climate and Size bucket, in the same way as in
											// the pollution code above.
											switch (planetStruct.Climate)
											{
												case 7:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 15;
															break;

														case 2:
														case 3:
															planetStruct.Typ = 12;
															break;

														case 4:
															planetStruct.Typ = 0x10;
															break;
													}
													planetStruct.AnimationStart = 0xe10 + (planetStruct.Size * 40);
													planetStruct.AnimationLength = 0x27;
													break;

												case 6:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 0x1c;
															break;

														case 2:
														case 3:
															planetStruct.Typ = 0x1a;
															break;

														case 4:
															planetStruct.Typ = 0x18;
															break;
													}
													planetStruct.AnimationStart = 0xed0 + (planetStruct.Size * 40);
													planetStruct.AnimationLength = 0x27;
													break;

												case 5:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 11;
															break;

														case 2:
														case 3:
															planetStruct.Typ = 0x13;
															break;

														case 4:
															planetStruct.Typ = 0x16;
															break;
													}
													planetStruct.AnimationStart = 0x11f0 + (planetStruct.Size * 40);
													planetStruct.AnimationLength = 0x27;
													break;

												case 3:
												case 4:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 0x1b;
															break;

														case 2:
															planetStruct.Typ = 2;
															break;

														case 3:
															planetStruct.Typ = 9;
															break;

														case 4:
															planetStruct.Typ = 20;
															break;
													}
													if (planetStruct.Climate == 4)
													{
														planetStruct.AnimationStart = 0xfa0 + (planetStruct.Size * 40);
													}
													else
													{
														planetStruct.AnimationStart = 0x1068 + (planetStruct.Size * 40);
													}
													planetStruct.AnimationLength = 40;
													break;

												case 2:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 10;
															break;

														case 2:
														case 3:
															planetStruct.Typ = 14;
															break;

														case 4:
															planetStruct.Typ = 0x19;
															break;
													}
													planetStruct.AnimationStart = 0x1130 + (planetStruct.Size * 40);
													planetStruct.AnimationLength = 0x27;
													break;

												case 1:
													switch (planetStruct.Size)
													{
														case 0:
														case 1:
															planetStruct.Typ = 0x15;
															break;

														case 2:
														case 3:
															planetStruct.Typ = 4;
															planetStruct.AnimationStart = 0xaa0;
															planetStruct.AnimationLength = 40;
															break;

														case 4:
															planetStruct.Typ = 0x17;
															break;
													}
													planetStruct.AnimationStart = 0xaf0 + (planetStruct.Size * 40);
													planetStruct.AnimationLength = 40;
													break;
											}
											// MaxPop is (Size + 1) times a climate factor: 5 for
											// climate 0, 4 for 1, 3 for 5, 2 for 2, and 1 for 3, 4
											// and 6 to 9; any other climate gives 0. Example: a
											// Size 2 planet reaching climate 1 gets MaxPop 12.
											// MaxPopStart is set to the same value.
											switch (planetStruct.Climate)
											{
												case 3:
												case 4:
												case 6:
												case 7:
												case 8:
												case 9:
													planetStruct.MaxPop = planetStruct.Size + 1;
													break;

												case 2:
													planetStruct.MaxPop = (planetStruct.Size + 1) * 2;
													break;

												case 5:
													planetStruct.MaxPop = (planetStruct.Size + 1) * 3;
													break;

												case 1:
													planetStruct.MaxPop = (planetStruct.Size + 1) * 4;
													break;

												case 0:
													planetStruct.MaxPop = (planetStruct.Size + 1) * 5;
													break;

												default:
													planetStruct.MaxPop = 0;
													break;
											}
											planetStruct.MaxPopStart = planetStruct.MaxPop;
											if (planetStruct.Climate > 1)
											{
												tc.Building[0x21] = false;
											}
											// Terraformed counts completed runs and adds 250 to
											// the duration of the next one.
											planetStruct.Terraformed++;
											starStruct.Planet[tc.p] = planetStruct;
											break;

										// Finishing this upgrade clears Building 0x13 and 0x12.
										case 0x26:
											tc.Building[0x13] = false;
											tc.Building[0x12] = false;
											break;

										case 0x25:
											{
												// Eight Things of Typ 0x1c with Amount 0x3e8 (1000)
												// are placed in a ring around the star, six tiles
												// away along each axis and diagonal. The same local
												// is repositioned and passed to AddThing each time,
												// and each tile gets Planetnodestroyed1 as its
												// Middle layer. Friend marks them as this tribe's
												// (tribeNr + 1), which the weapon code below uses to
												// skip own Things.
												Thing thing = new Thing();
												thing.Amount = 0x3e8;
												thing.Typ = 0x1c;
												thing.X = starStruct.X - 6;
												thing.Y = starStruct.Y - 6;
												thing.s = tc.s;
												thing.g = tc.g;
												thing.p = tc.p;
												thing.Friend = tribeNr + 1;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X + 6;
												thing.Y = starStruct.Y - 6;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X + 6;
												thing.Y = starStruct.Y + 6;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X - 6;
												thing.Y = starStruct.Y + 6;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X + 6;
												thing.Y = starStruct.Y;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X - 6;
												thing.Y = starStruct.Y;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X;
												thing.Y = starStruct.Y + 6;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												thing.X = starStruct.X;
												thing.Y = starStruct.Y - 6;
												AddThing(thing);
												gameBoard[thing.X, thing.Y].Middle = TileIndex.Planetnodestroyed1;
												break;
											}
										//Build Dimension Portal
										case 0x27:
											{
												// The portal Thing is added directly to T, six tiles
												// up and left of the town center, and that tile gets
												// Flowers as ground. bDimensionPortalBuild is then
												// set on the tribe.
												Thing portal = new Thing();
												portal.Amount = 0x3e8;
												portal.Typ = 0x1a;
												portal.X = tc.X - 6;
												portal.Y = tc.Y - 6;
												T.Add(portal);
												Report("Portal at " + tc.Name);
												gameBoard[portal.X, portal.Y].Ground = TileIndex.Flowers;
												tribe.bDimensionPortalBuild = true;
												break;
											}
										case 0x28:
											// Tanks are set to 2, or 4 for a Warlord tribe,
											// replacing any previous count.
											tc.iTanks = 2;
											if (tribe.Warlord)
											{
												tc.iTanks = 4;
											}
											break;

										//Bio Terraformer
										case 0x29:
											{
												// Only the first planet in this star system with
												// Climate above 9 is converted, to a fixed planet of
												// Size 2, climate 7, mineral 2 and MaxPop 3. The
												// star is stored back into the galaxy so the change
												// is kept for a planet other than this town
												// center's.
												bool found = false;
												for (int planetNr = 0; planetNr < starStruct.Planet.Count; planetNr++)
												{
													if (!found)
													{
														PlanetStruct planet = (PlanetStruct)starStruct.Planet[planetNr];
														if (planet.Climate > 9)
														{
															found = true;
															planet.Climate = 7;
															planet.Size = 2;
															planet.Typ = 12;
															planet.MaxPop = 3;
															planet.MaxPopStart = 3;
															planet.Mineral = 2;
															planet.AnimationStart = 0xe10 + (planet.Size * 40);
															planet.AnimationLength = 0x27;
															starStruct.Planet[planetNr] = planet;
															galaxyStruct.Star[tc.s] = starStruct;
														}
													}
												}
												tc.Building[0x29] = false;
												if (((tribeNr + 1) == SpNr) && (i == TCNR))
												{
													bUpatePlanetView = true;
												}
												break;
											}
										case 0x2b:
											// Each android upgrade adds one android while Pop plus
											// all androids is below MaxPop. The flag is cleared
											// only if room remains after the increment; when the
											// planet is full it stays set. Example: Pop 5, one
											// android and MaxPop 7: 6 < 7 adds one, then 7 < 7
											// fails and the flag stays.
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.iAndroidFarmers++;
											}
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.Building[0x2b] = false;
											}
											break;

										//Android Researcher
										case 0x2c:
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.iAndroidResearchers++;
											}
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.Building[0x2c] = false;
											}
											break;

										//Android Worker
										case 0x2d:
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.iAndroidWorkers++;
											}
											if ((planetStruct.Pop + (((tc.iAndroidFarmers + tc.iAndroidResearchers) + tc.iAndroidWorkers))) < planetStruct.MaxPop)
											{
												tc.Building[0x2d] = false;
											}
											break;

										//Unpollute Planet
										case 0x30:
											// Resets the planet to climate 0, the largest MaxPop
											// factor in the table above: (Size + 1) * 5, for
											// example 15 for Size 2.
											planetStruct.Climate = 0;
											switch (planetStruct.Size)
											{
												case 0:
												case 1:
													planetStruct.Typ = 5;
													break;

												case 2:
												case 3:
													planetStruct.Typ = 0x11;
													break;

												case 4:
													planetStruct.Typ = 13;
													break;
											}
											planetStruct.AnimationStart = 0xbb8 + (planetStruct.Size * 40);
											planetStruct.AnimationLength = 0x27;
											planetStruct.MaxPop = (planetStruct.Size + 1) * 5;
											planetStruct.MaxPopStart = planetStruct.MaxPop;
											starStruct.Planet[tc.p] = planetStruct;
											break;

										case 50:
											{
												// Each of the following leader upgrades clears its
												// own flag and appends to L a new, hired leader of
												// this tribe with fixed skills. The name number is
												// L.Count - 0x37, taken before the add, so it grows
												// by one with each leader added.
												tc.Building[0x32] = false;
												LeaderTyp newLeader = new LeaderTyp();
												newLeader.Name = "Lensman " + (L.Count - 0x37);
												newLeader.Typ = 1;
												newLeader.Rank = 1;
												newLeader.Name2 = " the Spacefarer";
												newLeader.Costs = 0;
												newLeader.Maintenance = 4;
												newLeader.FighterPilot = 30;
												newLeader.Helmsman = 30;
												newLeader.Ordnance = 30;
												newLeader.FighterPilot2 = 5;
												newLeader.Helmsman2 = 5;
												newLeader.Ordnance2 = 5;
												newLeader.Navigator = 1;
												newLeader.Operations = 1;
												newLeader.Assasin = 1;
												newLeader.SpyMaster = 1;
												newLeader.Animation = 0x5d;
												newLeader.bExist = true;
												newLeader.bHired = true;
												newLeader.TrNr = tribeNr;
												newLeader.bVisible = true;
												L.Add(newLeader);
												Report("Lensman ready.");
												break;
											}
										case 0x33:
											{
												tc.Building[0x33] = false;
												LeaderTyp newLeader = new LeaderTyp();
												newLeader.Name = "Lensman II " + (L.Count - 0x37);
												newLeader.Typ = 0;
												newLeader.Rank = 1;
												newLeader.Name2 = " the children of the Lens";
												newLeader.Costs = 0;
												newLeader.Maintenance = 6;
												newLeader.LaborLeader = 20;
												newLeader.FarmingLeader = 20;
												newLeader.Operations = 2;
												newLeader.Assasin = 2;
												newLeader.SpyMaster = 2;
												newLeader.Animation = 0x5e;
												newLeader.LaborLeader2 = 5;
												newLeader.FarmingLeader2 = 5;
												newLeader.Operations2 = 1;
												newLeader.bExist = true;
												newLeader.bHired = true;
												newLeader.TrNr = tribeNr;
												newLeader.bVisible = true;
												L.Add(newLeader);
												break;
											}
										case 0x34:
											{
												tc.Building[0x34] = false;
												LeaderTyp newLeader = new LeaderTyp();
												newLeader.Name = "Lensman III " + (L.Count - 0x37);
												newLeader.Typ = 1;
												newLeader.Rank = 2;
												newLeader.Name2 = " the grandchildren of the Lens";
												newLeader.Costs = 0;
												newLeader.Maintenance = 8;
												newLeader.FighterPilot = 50;
												newLeader.Helmsman = 50;
												newLeader.Ordnance = 50;
												newLeader.FighterPilot2 = 5;
												newLeader.Helmsman2 = 5;
												newLeader.Ordnance2 = 5;
												newLeader.Navigator2 = 0;
												newLeader.Operations2 = 1;
												newLeader.Assasin = 5;
												newLeader.SpyMaster = 5;
												newLeader.Animation = 0x5f;
												newLeader.Tactics = 50;
												newLeader.bExist = true;
												newLeader.bHired = true;
												newLeader.TrNr = tribeNr;
												newLeader.bVisible = true;
												L.Add(newLeader);
												break;
											}
										case 0x35:
											{
												tc.Building[0x35] = false;
												LeaderTyp newLeader = new LeaderTyp();
												newLeader.Name = "AstroMech " + (L.Count - 0x37);
												newLeader.Typ = 1;
												newLeader.Rank = 0;
												newLeader.Name2 = " computer copilot";
												newLeader.Costs = 0;
												newLeader.Maintenance = 1;
												newLeader.Navigator = 1;
												newLeader.Engineer = 1;
												newLeader.Engineer2 = 1;
												newLeader.Commando = 1;
												newLeader.Animation = 0x11;
												newLeader.bExist = true;
												newLeader.bHired = true;
												newLeader.TrNr = tribeNr;
												newLeader.bVisible = true;
												L.Add(newLeader);
												break;
											}
										case 0x36:
										case 0x37:
										case 0x38:
										case 0x39:
										case 0x3a:
											{
												// Upgrades 0x36 to 0x3a each spawn one resource
												// Thing of type finishedUpgrade - 0x36 (0 to 4),
												// filled to that type's AmountMax, next to the town
												// center and owned by this tribe. Example: 0x38
												// yields type 2.
												tc.Building[finishedUpgrade] = false;
												Thing resource = new Thing();
												ThingTyp resourceTyp = (ThingTyp)TT[finishedUpgrade - 0x36];
												resource.g = tc.g;
												resource.s = tc.s;
												resource.p = tc.p;
												resource.Typ = finishedUpgrade - 0x36;
												resource.X = tc.X + 1;
												resource.Y = tc.Y - 1;
												resource.Amount = resourceTyp.AmountMax;
												resource.Friend = tribeNr + 1;
												AddThing(resource);
												break;
											}
										case 60:
											// bCapitol is set on the tribe, and the Building flag
											// stays set.
											tribe.bCapitol = true;
											break;

										case 0x3d:
											{
												// Like the resource upgrades above, but always
												// spawns type 5.
												tc.Building[finishedUpgrade] = false;
												Thing resource = new Thing();
												ThingTyp resourceTyp = (ThingTyp)TT[5];
												resource.g = tc.g;
												resource.s = tc.s;
												resource.p = tc.p;
												resource.Typ = 5;
												resource.X = tc.X + 1;
												resource.Y = tc.Y - 1;
												resource.Amount = resourceTyp.AmountMax;
												resource.Friend = tribeNr + 1;
												AddThing(resource);
												break;
											}
										case 0x3e:
											// The town center becomes Typ 5, with
											// StructuredRemained 0x2710 (10000) and Blockaded 10,
											// which counts down by one per round above.
											tc.Typ = 5;
											tc.StructuredRemained = 0x2710;
											PlayFightSound(tc.X, tc.Y, MOMsound);
											tc.Blockaded = 10;
											break;
									}
									// Clears the finished job and stores the town center and tribe
									// with all effects applied.
									tc.CountDown = 0;
									tribe.TownCenter[i] = tc;
									TR[tribeNr] = tribe;
								}
								else
								{
									// A finished unit is placed on the first free of the eight
									// neighbouring tiles, trying direction index 1 first and index
									// 0 last. If none is free, nothing is placed and CountDown
									// stays 1, so placement is retried every round.
									bool placed = false;
									for (int dir = 0; dir < 8; dir++)
									{
										if (!placed)
										{
											PeonTyp builtTyp = (PeonTyp)PT[tc.NextPeonTyp];
											if (FreePeon(tribeNr, PeonMax, tc.X + dirx[(dir + 1) % 8], tc.Y + diry[(dir + 1) % 8]))
											{
												int phase = tc.FirstPeonPhase;
												int spawnY = tc.Y + diry[(dir + 1) % 8];
												int spawnX = tc.X + dirx[(dir + 1) % 8];
												// Starting Veteran level: 1 with Building 0x1c, plus
												// 1 for a Warlord tribe, so 0 to 2.
												int veteran = 0;
												if ((bool)tc.Building[0x1c])
												{
													veteran = 1;
												}
												if (tribe.Warlord)
												{
													veteran++;
												}
												bool noMarines = false;
												// Type 2 consumes 4 marines from the town center.
												// With fewer, the unit is not created and repeat
												// stops, while CountDown is still cleared below.
												if (tc.NextPeonTyp == 2)
												{
													if (tc.iMarines >= 4)
													{
														tc.iMarines -= 4;
														tribe.TownCenter[i] = tc;
													}
													else
													{
														noMarines = true;
													}
												}
												if (noMarines)
												{
													tc.bRepeat = false;
													tribe.TownCenter[i] = tc;
													if (tribeNr == (SpNr - 1))
													{
														AddMsg("Transport production in " + tc.Name + " canceled: No more marines!");
													}
												}
												else if (((tc.NextPeonTyp == 4) || (tc.NextPeonTyp == 0)) && (planetStruct.Pop < 2))
												{
													tc.bRepeat = false;
													tribe.TownCenter[i] = tc;
													if (tribeNr == (SpNr - 1))
													{
														AddMsg("Conlony Ship production in " + tc.Name + " canceled: Not enough Population!");
													}
												}
												else
												{
													if ((tc.NextPeonTyp == 4) || (tc.NextPeonTyp == 0))
													{
														planetStruct.Pop--;
														starStruct.Planet[tc.p] = planetStruct;
														if (tc.Researcher > 0)
														{
															tc.Researcher--;
														}
														else if (tc.Worker > 0)
														{
															tc.Worker--;
														}
														else if (tc.Farmer > 0)
														{
															tc.Farmer--;
														}
														tribe.TownCenter[i] = tc;
													}
													// Type 4 heads two tiles diagonally from its spawn
													// tile; all other units head for the town center's
													// DX, DY.
													if (tc.NextPeonTyp == 4)
													{
														int peonNr = ++PeonMax;
														CreatePeon(tribeNr, peonNr, spawnX, spawnY, spawnX + 2, spawnY + 2, phase, tc.NextPeonTyp, tc.g, tc.s, tc.p, veteran);
													}
													else
													{
														int peonNr = ++PeonMax;
														CreatePeon(tribeNr, peonNr, spawnX, spawnY, tc.DX, tc.DY, phase, tc.NextPeonTyp, tc.g, tc.s, tc.p, veteran);
													}
												}
												// The job ends here whether or not a unit was
												// created. NextPeonTyp is left as it is; it is
												// overwritten when the next order starts or set to
												// -1 when idle.
												tc.CountDown = 0;
												if (tc.OrderList.Count > 0)
												{
													string nextOrder = (string)tc.OrderList[0];
													string nextInfo = ". Next in queue was ";
													if (nextOrder.StartsWith("PeonCreate"))
													{
														string args = nextOrder.Substring(10);
														char[] separator = new char[] { ';' };
														string[] parts = args.Split(separator);
														int nextNr = Convert.ToInt32(parts[2]) - 1;
														PeonTyp nextPeonTyp = (PeonTyp)PT[nextNr];
														nextInfo = nextInfo + nextPeonTyp.Name + ".";
													}
													if (nextOrder.StartsWith("PeonUpgrade"))
													{
														string args = nextOrder.Substring(11);
														char[] separator = new char[] { ';' };
														string[] parts = args.Split(separator);
														int nextNr = Convert.ToInt32(parts[2]) - 1;
														UpgradeTyp nextUpgradeTyp = (UpgradeTyp)UT[nextNr];
														nextInfo = nextInfo + nextUpgradeTyp.Name + ".";
													}
													if (tribeNr == (SpNr - 1))
													{
														AddMsg(tc.Name + " finished construction: " + builtTyp.Name + nextInfo);
													}
												}
												else if (tribeNr == (SpNr - 1))
												{
													if (tc.bRepeat)
													{
														AddMsg(tc.Name + " finished another " + builtTyp.Name);
													}
													else
													{
														AddMsg(tc.Name + " finished construction " + builtTyp.Name + ". Place your orders for future production");
													}
												}
												// Stops the direction loop after the first free
												// tile.
												placed = true;
											}
										}
									}
								}
							}
							else if (tc.ProductionNow > tc.CountDown)
							{
								// Completion test: once ProductionNow exceeds CountDown, it is
								// used up and CountDown becomes 1, which the branch above handles
								// on the next round. Example: CountDown 300 with a net 40 per
								// inventory round passes after eight inventory rounds (320).
								tc.ProductionNow = 0f;
								tc.CountDown = 1;
								tribe.TownCenter[i] = tc;
							}
							// Range used by all automatic weapons: the town center type's
							// Horizont, plus the tribe's BaseScanRange, plus 2 with Extras[1],
							// plus the leader's Navigator, plus SubSpaceLevel. Example: 5 + 3 + 2
							// + 1 + 0 gives 11.
							int scanBonus = 0;
							if ((bool)tribe.Extras[1])
							{
								scanBonus = 2;
							}
							if (tc.Leader > 0)
							{
								LeaderTyp navLeader = (LeaderTyp)L[tc.Leader];
								scanBonus += navLeader.Navigator;
							}
							int scanRange = (tCTyp.Horizont + tribe.BaseScanRange) + scanBonus;
							scanRange += SubSpaceLevel;
							// Each weapon system has its own reload counter, lowered by one per
							// round. It fires only at 0 and then reloads to 100 (fighters), 20
							// (missiles) or 10 (heavy weapon), so with a target always available
							// they fire every 100, 20 and 10 rounds.
							if (tc.ReloadF > 0)
							{
								tc.ReloadF--;
							}
							// Fighters need Building 9. Targets are tried in order: the Status
							// target, then the nearest peon, then Things.
							if ((tc.ReloadF == 0) && (bool)tc.Building[9])
							{
								bool fired = false;
								int targetX = tc.X;
								int targetY = tc.Y;
								int shot = GetBestFighterShot(tribeNr);
								// A fighter salvo is 4 shots; for pirates it is 1 + Difficulty / 2
								// with integer division, for example 3 at Difficulty 5.
								int shotCount = 4;
								if (tribe.bPirates)
								{
									shotCount = 1 + (Universe.Difficulty / 2);
								}
								// Status 0x65 names an enemy peon by EnemyTribe and EnemyPeon;
								// 0x66 uses EnemyPeon as an index into the enemy's TownCenter
								// list. A dead target sets Status back to 1 and lets the fallback
								// searches run this round.
								switch (tc.Status)
								{
									case 0x65:
										{
											Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
											Peon enemyPeon = (Peon)enemyTribe.P[tc.EnemyPeon];
											if (enemyPeon.Live > 0)
											{
												// With the flag argument true, NewShot's two target
												// arguments are a tribe and a peon index; with
												// false, they are map coordinates. The town center
												// identifies itself as -1 - i.
												NewShot(shot, tc.X, tc.Y, tc.EnemyTribe, tc.EnemyPeon, 20, true, tribeNr, -1 - i, shotCount);
												WeaponTyp weaponTyp = (WeaponTyp)WT[4];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadF = 100;
												fired = true;
											}
											else
											{
												tc.Status = 1;
											}
											break;
										}
									case 0x66:
										{
											Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
											TC enemyTc = (TC)enemyTribe.TownCenter[tc.EnemyPeon];
											if (enemyTc.Live > 0)
											{
												NewShot(shot, tc.X, tc.Y, enemyTc.X, enemyTc.Y, 20, false, tribeNr, -1 - i, shotCount);
												WeaponTyp weaponTyp = (WeaponTyp)WT[4];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadF = 100;
												fired = true;
											}
											else
											{
												tc.Status = 1;
											}
											break;
										}
								}
								if (!fired)
								{
									if (DETAIL > 3)
									{
										Report(string.Concat(new object[] { "MB", tc.Name, " Range:", scanRange, " X:", targetX, " Y:", targetY }));
									}
									// Look4NearestPeon returns the found tribe index in targetX
									// and the peon index in targetY, which is how the lookups
									// below use them.
									if (Look4NearestPeon(tribeNr, ref targetX, ref targetY, scanRange))
									{
										Tribe targetTribe = (Tribe)TR[targetX];
										Peon targetPeon = (Peon)targetTribe.P[targetY];
										int offsetX = 0;
										int offsetY = 0;
										if (DETAIL > 0)
										{
											Report("TC FG " + targetPeon.Name);
										}
										NewShot(shot, tc.X + offsetX, tc.Y + offsetY, targetX, targetY, 20, true, tribeNr, -1 - i, shotCount);
										WeaponTyp weaponTyp = (WeaponTyp)WT[4];
										PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
										tc.ReloadF = 100;
										fired = true;
									}
								}
								// Fallback: shoot at the nearest Thing of types 0 to 5, then of
								// types from 0x1f up, skipping type 0x26 unless the tribe is
								// Antaran or pirate. Look4NearestRessource leaves the Thing index
								// in resY. Things owned by this tribe (Friend == tribeNr + 1) are
								// not shot.
								if (!fired)
								{
									int resX = tc.X;
									int resY = tc.Y;
									for (int thingTyp = 0; thingTyp < 6; thingTyp++)
									{
										if (!fired && Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
										{
											Thing target = (Thing)T[resY];
											if (target.Friend != (tribeNr + 1))
											{
												WeaponTyp weaponTyp = (WeaponTyp)WT[4];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadF = 100;
												NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, shotCount);
												fired = true;
											}
										}
									}
									// The search position is reset to the town center before the
									// second group of Thing types.
									resX = tc.X;
									resY = tc.Y;
									for (int thingTyp = 0x1f; thingTyp < TT.Count; thingTyp++)
									{
										if ((!fired && ((thingTyp != 0x26) || (tribe.bAntarans || tribe.bPirates))) && Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
										{
											Thing target = (Thing)T[resY];
											if (target.Friend != (tribeNr + 1))
											{
												WeaponTyp weaponTyp = (WeaponTyp)WT[4];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadF = 100;
												NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, shotCount);
												fired = true;
											}
										}
									}
								}
							}
							if (tc.ReloadM > 0)
							{
								tc.ReloadM--;
							}
							// The missile battery (Building 0x17) uses the same target order, with
							// WT[1] and 3 shots per salvo.
							if ((tc.ReloadM == 0) && (bool)tc.Building[0x17])
							{
								bool fired = false;
								int targetX = tc.X;
								int targetY = tc.Y;
								int shot = GetBestMissileShot(tribeNr);
								switch (tc.Status)
								{
									case 0x65:
										{
											Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
											Peon enemyPeon = (Peon)enemyTribe.P[tc.EnemyPeon];
											if (enemyPeon.Live > 0)
											{
												NewShot(shot, tc.X, tc.Y, tc.EnemyTribe, tc.EnemyPeon, 20, true, tribeNr, -1 - i, 3);
												WeaponTyp weaponTyp = (WeaponTyp)WT[1];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadM = 20;
												fired = true;
											}
											else
											{
												tc.Status = 1;
											}
											break;
										}
									case 0x66:
										{
											Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
											TC enemyTc = (TC)enemyTribe.TownCenter[tc.EnemyPeon];
											if (enemyTc.Live > 0)
											{
												NewShot(shot, tc.X, tc.Y, enemyTc.X, enemyTc.Y, 20, false, tribeNr, -1 - i, 3);
												WeaponTyp weaponTyp = (WeaponTyp)WT[1];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadM = 20;
												fired = true;
											}
											else
											{
												tc.Status = 1;
											}
											break;
										}
								}
								if (!fired && Look4NearestPeon(tribeNr, ref targetX, ref targetY, scanRange))
								{
									Tribe targetTribe = (Tribe)TR[targetX];
									Peon targetPeon = (Peon)targetTribe.P[targetY];
									int offsetX = 0;
									int offsetY = 0;
									if (DETAIL > 0)
									{
										Report(string.Concat(new object[] { "TC ", tc.Name, " MB ", targetPeon.Name, " H:", scanRange }));
									}
									NewShot(shot, tc.X + offsetX, tc.Y + offsetY, targetX, targetY, 20, true, tribeNr, -1 - i, 3);
									WeaponTyp weaponTyp = (WeaponTyp)WT[1];
									PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
									tc.ReloadM = 20;
									fired = true;
								}
								if (!fired)
								{
									int resX = tc.X;
									int resY = tc.Y;
									for (int thingTyp = 0; thingTyp < 6; thingTyp++)
									{
										if (!fired && Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
										{
											Thing target = (Thing)T[resY];
											if (target.Friend != (tribeNr + 1))
											{
												NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, 3);
												WeaponTyp weaponTyp = (WeaponTyp)WT[1];
												PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
												tc.ReloadM = 20;
												fired = true;
											}
										}
									}
									resX = tc.X;
									resY = tc.Y;
									for (int thingTyp = 0x1f; thingTyp < TT.Count; thingTyp++)
									{
										if (!fired && ((thingTyp != 0x26) || (tribe.bAntarans || tribe.bPirates)))
										{
											if (Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
											{
												Thing target = (Thing)T[resY];
												if (target.Friend != (tribeNr + 1))
												{
													NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, 3);
													WeaponTyp weaponTyp = (WeaponTyp)WT[1];
													PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
													tc.ReloadM = 20;
													fired = true;
													fired = true;
												}
											}
										}
									}
								}
							}
							if (tc.ReloadG > 0)
							{
								tc.ReloadG--;
							}
							if (tc.ReloadG == 0)
							{
								// The heavy weapon needs Building 0x16 or 0x1b. With 0x1b, shot
								// 0x25 is always used, and the sound comes from the chosen shot's
								// own weapon type.
								if ((bool)tc.Building[0x16] || (bool)tc.Building[0x1b])
								{
									bool fired = false;
									int targetX = tc.X;
									int targetY = tc.Y;
									int shot = GetBestHvShot(tribeNr);
									if ((bool)tc.Building[0x1b])
									{
										shot = 0x25;
									}
									ShotTyp shotData = (ShotTyp)STyp[shot];
									WeaponTyp weaponTyp = (WeaponTyp)WT[shotData.wTyp];
									switch (tc.Status)
									{
										case 0x65:
											{
												Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
												Peon enemyPeon = (Peon)enemyTribe.P[tc.EnemyPeon];
												if (enemyPeon.Live > 0)
												{
													NewShot(shot, tc.X, tc.Y, tc.EnemyTribe, tc.EnemyPeon, 20, true, tribeNr, -1 - i, 5);
													PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
													tc.ReloadG = 10;
													fired = true;
												}
												else
												{
													tc.Status = 1;
												}
												break;
											}
										case 0x66:
											{
												Tribe enemyTribe = (Tribe)TR[tc.EnemyTribe];
												TC enemyTc = (TC)enemyTribe.TownCenter[tc.EnemyPeon];
												if (enemyTc.Live > 0)
												{
													NewShot(shot, tc.X, tc.Y, enemyTc.X, enemyTc.Y, 20, false, tribeNr, -1 - i, 5);
													PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
													tc.ReloadG = 10;
													fired = true;
												}
												else
												{
													tc.Status = 1;
												}
												break;
											}
									}
									if (!fired && Look4NearestPeon(tribeNr, ref targetX, ref targetY, scanRange))
									{
										Tribe targetTribe = (Tribe)TR[targetX];
										Peon targetPeon = (Peon)targetTribe.P[targetY];
										int offsetX = 0;
										int offsetY = 0;
										if (DETAIL > 0)
										{
											Report("TC MB " + targetPeon.Name);
										}
										NewShot(shot, tc.X + offsetX, tc.Y + offsetY, targetX, targetY, 20, true, tribeNr, -1 - i, 5);
										PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
										tc.ReloadG = 10;
										fired = true;
									}
									if (!fired)
									{
										int resX = tc.X;
										int resY = tc.Y;
										for (int thingTyp = 0; thingTyp < 6; thingTyp++)
										{
											if (!fired && Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
											{
												Thing target = (Thing)T[resY];
												if (target.Friend != (tribeNr + 1))
												{
													NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, 5);
													PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
													tc.ReloadG = 10;
													fired = true;
												}
											}
										}
										resX = tc.X;
										resY = tc.Y;
										for (int thingTyp = 0x1f; thingTyp < TT.Count; thingTyp++)
										{
											if (!fired && ((thingTyp != 0x26) || (tribe.bAntarans || tribe.bPirates)))
											{
												if (Look4NearestRessource(thingTyp, ref resX, ref resY, scanRange))
												{
													Thing target = (Thing)T[resY];
													if (target.Friend != (tribeNr + 1))
													{
														NewShot(shot, tc.X, tc.Y, target.X, target.Y, 20, false, tribeNr, -1 - i, 5);
														PlayFightSound(tc.X, tc.Y, weaponTyp.AttackSound);
														tc.ReloadG = 10;
														fired = true;
													}
												}
											}
										}
									}
								}
							}
							// Ground combat with tc.Invasor, a tribe index, first forces stance 5
							// in both directions and sets the invader's Sympathy toward this tribe
							// to 0, whenever either side is not yet at 5.
							if (tc.bGroundCombat)
							{
								Tribe invader = (Tribe)TR[tc.Invasor];
								DiplomacyTyp ourRelation = (DiplomacyTyp)tribe.Diplomacy[tc.Invasor];
								DiplomacyTyp theirRelation = (DiplomacyTyp)invader.Diplomacy[tribeNr];
								if ((ourRelation.Stance != 5) || (theirRelation.Stance != 5))
								{
									ourRelation.Stance = 5;
									theirRelation.Stance = 5;
									theirRelation.Sympathy = 0f;
									tribe.Diplomacy[tc.Invasor] = ourRelation;
									invader.Diplomacy[tribeNr] = theirRelation;
									if ((SpNr - 1) == tribeNr)
									{
										if (invader.bPirates)
										{
											AddMsg("Now there is War between you and the people of " + tc.Name + ".");
										}
										else
										{
											AddMsg("Now there is War between you and " + invader.LeaderName + " of the " + invader.TribeName);
										}
									}
								}
								// One exchange of ground combat is fought per round while the town
								// center still has marines or tanks.
								if ((tc.iMarines > 0) || (tc.iTanks > 0))
								{
									// Strength is 100 + GroundCombat + a rifle bonus (5, 10, 20,
									// 30 for levels 1–4) + an armor bonus (5, 10, 15, 20, 30 for
									// levels 1–5) + 10 for antigrav + 20 for shields; powered
									// armor adds 10 and then doubles. Only the defender gets 10
									// for Race 10 and, after the doubling, the leader's Commando.
									// Example: a defender with GroundCombat 0, rifle 2, armor 1
									// and powered armor has (100 + 10 + 5 + 10) * 2 = 250.
									int attackStrength = 100 + invader.GroundCombat;
									int defenseStrength = 100 + tribe.GroundCombat;
									switch (tribe.iRifle)
									{
										case 1:
											defenseStrength += 5;
											break;

										case 2:
											defenseStrength += 10;
											break;

										case 3:
											defenseStrength += 20;
											break;

										case 4:
											defenseStrength += 30;
											break;
									}
									switch (tribe.iArmor)
									{
										case 1:
											defenseStrength += 5;
											break;

										case 2:
											defenseStrength += 10;
											break;

										case 3:
											defenseStrength += 15;
											break;

										case 4:
											defenseStrength += 20;
											break;

										case 5:
											defenseStrength += 30;
											break;
									}
									if (tribe.bAntiGravHarness)
									{
										defenseStrength += 10;
									}
									if (tribe.Race == 10)
									{
										defenseStrength += 10;
									}
									if (tribe.bPersonalShield)
									{
										defenseStrength += 20;
									}
									if (tribe.bPoweredArmor)
									{
										defenseStrength += 10;
										defenseStrength *= 2;
									}
									if (tc.Leader > 0)
									{
										LeaderTyp commandoLeader = (LeaderTyp)L[tc.Leader];
										defenseStrength += commandoLeader.Commando;
									}
									switch (invader.iArmor)
									{
										case 1:
											attackStrength += 5;
											break;

										case 2:
											attackStrength += 10;
											break;

										case 3:
											attackStrength += 15;
											break;

										case 4:
											attackStrength += 20;
											break;

										case 5:
											attackStrength += 30;
											break;
									}
									switch (invader.iRifle)
									{
										case 1:
											attackStrength += 5;
											break;

										case 2:
											attackStrength += 10;
											break;

										case 3:
											attackStrength += 20;
											break;

										case 4:
											attackStrength += 30;
											break;
									}
									if (invader.bAntiGravHarness)
									{
										attackStrength += 10;
									}
									if (invader.bPersonalShield)
									{
										attackStrength += 20;
									}
									if (invader.bPoweredArmor)
									{
										attackStrength += 10;
										attackStrength *= 2;
									}
									int attackRoll = RandNext(attackStrength);
									int defenseRoll = RandNext(defenseStrength);
									// When only tanks are left, the defender's roll is doubled, or
									// raised by 10 and tripled against an invader with bBattleoids
									// set.
									if ((tc.iMarines == 0) && (tc.iTanks > 0))
									{
										if (invader.bBattleoids)
										{
											defenseRoll += 10;
											defenseRoll *= 3;
										}
										else
										{
											defenseRoll *= 2;
										}
									}
									if (DETAIL > 1)
									{
										Report(string.Concat(new object[] { "GC A:", attackRoll, "(", attackStrength, ") D:", defenseRoll, "(", defenseStrength, ")" }));
									}
									// The invader must roll strictly higher, so ties go to the
									// defender. An invader win costs the defender one marine, or
									// one tank once the marines are gone.
									if (attackRoll > defenseRoll)
									{
										// The sound is picked by the winner's rifle level and
										// played at an offset of +3 for an invader win and -3 for
										// a defender win. Rifle levels outside 0–4 play nothing.
										int offset = 3;
										switch (invader.iRifle)
										{
											case 0:
												PlayFightSound(tc.X + offset, tc.Y + offset, 4);
												break;

											case 1:
												PlayFightSound(tc.X + offset, tc.Y + offset, 0);
												break;

											case 2:
												PlayFightSound(tc.X + offset, tc.Y + offset, 7);
												break;

											case 3:
												PlayFightSound(tc.X + offset, tc.Y + offset, 11);
												break;

											case 4:
												PlayFightSound(tc.X + offset, tc.Y + offset, 0x11);
												break;
										}
										if (tc.iMarines > 0)
										{
											tc.iMarines--;
										}
										else if (tc.iTanks > 0)
										{
											tc.iTanks--;
										}
									}
									else
									{
										int offset = -3;
										switch (tribe.iRifle)
										{
											case 0:
												PlayFightSound(tc.X + offset, tc.Y + offset, 4);
												break;

											case 1:
												PlayFightSound(tc.X + offset, tc.Y + offset, 0);
												break;

											case 2:
												PlayFightSound(tc.X + offset, tc.Y + offset, 7);
												break;

											case 3:
												PlayFightSound(tc.X + offset, tc.Y + offset, 11);
												break;

											case 4:
												PlayFightSound(tc.X + offset, tc.Y + offset, 0x11);
												break;
										}
										// Each defender win removes one invading marine. At 0 the
										// invasion ends and the town center's Foreground tile is
										// cleared.
										tc.iInvasionMarines--;
										if (tc.iInvasionMarines <= 0)
										{
											tc.bGroundCombat = false;
											if (((SpNr - 1) == tribeNr) || ((SpNr - 1) == tc.Invasor))
											{
												AddMsg(tc.Name + " succesfully defended by " + tribe.TribeName + " troops.");
											}
											gameBoard[tc.X, tc.Y].Foreground = TileIndex.None;
										}
									}
									if (DETAIL > 1)
									{
										if (tc.iTanks > 0)
										{
											Report(string.Concat(new object[] { "Ground Combat on ", tc.Name, " ", tc.iMarines, "(", tc.iTanks, "):", tc.iInvasionMarines }));
										}
										else
										{
											Report(string.Concat(new object[] { "Ground Combat on ", tc.Name, " ", tc.iMarines, ":", tc.iInvasionMarines }));
										}
									}
								}
								else if (tc.iInvasionMarines > 0)
								{
									// With no defenders left and invaders remaining, the town
									// center changes hands. The invader gets a new TownCenter
									// entry holding this record, with repeat off and the surviving
									// invaders as its marines, plus 200 Fame, and AddScore is
									// called when the invader's index is below SpAnz. The old
									// entry gets Live -99, which sends it to the else branch from
									// the next round on. StealTech runs after the tribe is stored,
									// hence the re-read.
									tc.bGroundCombat = false;
									tc.Revolution = 10;
									Report(tc.Name + " was taken by " + invader.TribeName + " troops.");
									if (((SpNr - 1) == tribeNr) || ((SpNr - 1) == tc.Invasor))
									{
										AddMsg(tc.Name + " was taken by " + invader.TribeName + " troops.");
									}
									int newTcNr = CreateTC(tc.Invasor, invader.TownCenter.Count, tc.X, tc.Y, 0);
									TC newTc = (TC)invader.TownCenter[newTcNr];
									newTc = tc;
									newTc.bRepeat = false;
									newTc.iMarines = newTc.iInvasionMarines;
									newTc.iInvasionMarines = 0;
									newTc.bGroundCombat = false;
									invader.TownCenter[newTcNr] = newTc;
									invader.Fame += 200;
									if (tc.Invasor < SpAnz)
									{
										AddScore(tc.X, tc.Y, 200, 0x63, 0);
									}
									TR[tc.Invasor] = invader;
									tc.Live = -99;
									gameBoard[tc.X, tc.Y].Foreground = TileIndex.None;
									tribe.TownCenter[i] = tc;
									TR[tribeNr] = tribe;
									StealTech(tc.Invasor, tribeNr, true);
									tribe = (Tribe)TR[tribeNr];
									tc = (TC)tribe.TownCenter[i];
								}
							}
							// Building 0x31 sets WarpInterdicted to 20, every round, on the
							// nearest peon within 25 (0x19) tiles, and writes it back into that
							// peon's tribe.
							if ((bool)tc.Building[0x31])
							{
								int targetX = tc.X;
								int targetY = tc.Y;
								if (Look4NearestPeon(tribeNr, ref targetX, ref targetY, 0x19))
								{
									Tribe targetTribe = (Tribe)TR[targetX];
									Peon targetPeon = (Peon)targetTribe.P[targetY];
									targetPeon.WarpInterdicted = 20;
									targetTribe.P[targetY] = targetPeon;
									TR[targetX] = targetTribe;
									if (DETAIL > 2)
									{
										Report("WarpInterdict " + targetPeon.Name);
									}
								}
							}
							// Stores the town center after the weapon, combat and interdiction
							// steps.
							tribe.TownCenter[i] = tc;
						}
						else
						{
							// Checks all of the tribe's town centers, not just this one.
							bool allLost = true;
							for (int tcNr = 0; tcNr < tribe.TownCenter.Count; tcNr++)
							{
								TC otherTc = (TC)tribe.TownCenter[tcNr];
								if (otherTc.Live > 0)
								{
									allLost = false;
								}
							}
							// The tribe falls when none of its town centers lives. bGameOver, set
							// at the end of this block, stops the block from running again for the
							// tribe's remaining town centers in this same loop, and the check at
							// the top skips the tribe in later rounds.
							if (allLost && !tribe.bGameOver)
							{
								if (tribe.bPirates)
								{
									AddNews(string.Concat(new object[] { "", 100, ";", Universe.Players - 2, ";GNN: Newscast" }));
									GNNBot = 10;
									bBosconian = false;
									if (bFinalWave)
									{
										// With bFinalWave, the pirates' fall gives 10000 (0x2710)
										// Fame to every tribe still in play that is neither
										// Antaran nor pirate.
										for (int otherNr = 0; otherNr < TR.Count; otherNr++)
										{
											Tribe otherTribe = (Tribe)TR[otherNr];
											if (!((otherTribe.bGameOver || otherTribe.bAntarans) || otherTribe.bPirates))
											{
												otherTribe.Fame += 0x2710;
												TR[otherNr] = otherTribe;
											}
										}
										AddMsg("Yeah man , you have saved the galaxy !");
									}
									else
									{
										AddMsg("All people were celebrating the elimination of the pirates that have been plaguing the whole galaxy !");
									}
								}
								else if (tribe.bAntarans)
								{
									// The Antaran fall starts ArmageddonCtr at 50 unless
									// bEmpireStrikeBack is set.
									if (!bEmpireStrikeBack)
									{
										ArmageddonCtr = 50;
										AddMsg("The Antaran Homeworld has been destroyed !");
									}
								}
								else
								{
									// FallenEmpireMsg is indexed by Round % 4, so it must hold at
									// least four entries.
									AddMsg("The " + tribe.TribeName + FallenEmpireMsg[Round % 4]);
									AddNews(string.Concat(new object[] { "", 1 + tribe.Race, ";", tribeNr, ";Bye" }));
									AddNews(string.Concat(new object[] { "", 0x65, ";", Universe.Players - 2, ";GNN: Newscast" }));
									EmpireFallen = 15;
								}
								// The falling tribe (its bGameOver is only set below) and the
								// Antarans are not counted.
								int survivors = 0;
								int lastSurvivor = 0;
								for (int rivalNr = 0; rivalNr < TR.Count; rivalNr++)
								{
									Tribe rival = (Tribe)TR[rivalNr];
									if (!rival.bGameOver && !rival.bAntarans && rivalNr != tribeNr)
									{
										survivors++;
										lastSurvivor = rivalNr;
									}
								}
								// With one survivor, ArmageddonCtr is set to 30 unless bApocalypse
								// is set. When DeathStarDestroyed and bFinalWave both hold, the
								// survivor is announced. If it is the tribe at SpNr - 1 and Phase
								// is 10, FinalFame = Fame * Bonus / 100 (for example 5000 * 120 /
								// 100 = 6000), Phase advances and that tribe is also marked game
								// over.
								if (survivors == 1)
								{
									if (!bApocalypse)
									{
										ArmageddonCtr = 30;
									}
									if (DeathStarDestroyed && bFinalWave)
									{
										Tribe winner = (Tribe)TR[lastSurvivor];
										AddMsg(winner.TribeName + " has conquered the whole galaxy !");
										if ((lastSurvivor == (SpNr - 1)) && (Phase == 10))
										{
											FinalFame = (winner.Fame * winner.Bonus) / 100;
											ClearHorizont(tc.X, tc.Y, 0x3e8);
											Phase++;
											winner.bGameOver = true;
											TR[lastSurvivor] = winner;
										}
									}
								}
								// With no survivors, the closing message depends on bApocalypse
								// and bEmpireStrikeBack.
								if (survivors == 0)
								{
									if (!bApocalypse)
									{
										AddMsg("The Antarans have been victorious.");
									}
									else if (!bEmpireStrikeBack)
									{
										AddMsg("The Borg have assimilated the whole galaxy");
									}
									else
									{
										AddMsg("Darth Vader has been victorious.");
									}
								}
								// A regular tribe leaves its ruler behind as a new leader in L
								// without bHired, with Costs set to the current Round and an
								// animation chosen by Race.
								if (!tribe.bAntarans && !tribe.bPirates)
								{
									LeaderTyp fallenLeader = new LeaderTyp();
									fallenLeader.Name = tribe.LeaderName;
									fallenLeader.Typ = 1;
									fallenLeader.Rank = 0;
									fallenLeader.Name2 = " the " + tribe.TribeName;
									fallenLeader.Costs = Round;
									fallenLeader.Maintenance = 1;
									fallenLeader.Navigator = 1;
									fallenLeader.Engineer = 2;
									fallenLeader.Operations = 5;
									fallenLeader.Helmsman = 100;
									fallenLeader.Animation = 1 + tribe.Race;
									fallenLeader.bExist = true;
									fallenLeader.bVisible = true;
									fallenLeader.TrNr = tribeNr;
									fallenLeader.bVisible = true;
									L.Add(fallenLeader);
									Report("Fallen emporer now leader");
								}
								// All of the tribe's living peons die with it.
								for (int peonNr = 0; peonNr < tribe.P.Count; peonNr++)
								{
									Peon lostPeon = (Peon)tribe.P[peonNr];
									if (lostPeon.Live > 0)
									{
										lostPeon.Live = 0;
										tribe.P[peonNr] = lostPeon;
									}
								}
								tribe.bGameOver = true;
								// If the fallen tribe is the one at SpNr - 1 during Phase 10, its
								// final score is frozen the same way and Phase advances.
								if ((tribeNr == (SpNr - 1)) && (Phase == 10))
								{
									FinalFame = (tribe.Fame * tribe.Bonus) / 100;
									ClearHorizont(tc.X, tc.Y, 0x3e8);
									Phase++;
								}
							}
						}
					}
				}
				// Stores the tribe every iteration, including the changes made through the
				// town-center loop.
				TR[tribeNr] = tribe;
			}
		}
	}
}
