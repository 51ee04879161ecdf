/*
 * Runs two per-turn town center routines for the client form. AnimateTCs picks each living town
 * center's map tiles: a base sprite from pirate, blockade or banner color, then one overlay for a
 * shield, ground combat or poison. TaxTC totals each active tribe's income, research, food,
 * freighter use and command points from its units and town centers. Along the way it runs growth,
 * starvation, plague, garrison and revolution for each populated town center. On inventory rounds
 * (Round % Inventur == 1) it books BC and tribute, scraps units while BC is negative, and advances
 * research. Every modified entry is stored back into its list, and the tribe goes back into TR
 * before UpgradeStarBases runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes {
	 public partial class ClientGUI1 : Form {

	/// <summary>
	/// Meant to be called repeatedly: ShieldPhase advances one step per call, and the poison
	/// overlay cycles with Round.
	/// </summary>
	public void AnimateTCs()
	{
		int i;
		for (i = 0; i < Universe.Players; i++)
		{
			Tribe T1 = (Tribe)TR[i];
			if (!T1.bGameOver)
			{
				for (int j = 0; j < T1.TownCenter.Count; j++)
				{
					TC T2 = (TC)T1.TownCenter[j];
					TCTyp TT = (TCTyp)TCT[T2.Typ];
					if (T2.Live > 0)
					{
						if (T1.bPirates)
						{
							gameBoard[T2.X, T2.Y].Middle = TileIndex.PirateFort;
						}
						else if (T2.Blockaded > 0 && ((bool)T2.Building[62]))
						{
							gameBoard[T2.X, T2.Y].Middle = (TileIndex)(TT.AnimationSelect);
						}
						else
						{
							gameBoard[T2.X, T2.Y].Middle = (TileIndex)(TT.Animation + T1.BannerColor);
						}
						if (T2.ShieldPhase > 0)
						{
							// The shield overlay is drawn one tile right and one up, only at phase
							// 2 (tile 1210 + 2 - 1 = 1211). Phases 3 to 8 only count, and past 8
							// the phase returns to 0 and the overlay is cleared.
							if (T2.ShieldPhase == 2 && (!IsFog(T2.X, T2.Y)))
							{
								gameBoard[T2.X + 1, T2.Y - 1].Foreground = (TileIndex)(1210 + T2.ShieldPhase - 1);
							}
							T2.ShieldPhase++;
							if (T2.ShieldPhase > 8)
							{
								T2.ShieldPhase = 0;
								if (!IsFog(T2.X + 1, T2.Y - 1))
								{
									gameBoard[T2.X + 1, T2.Y - 1].Foreground = TileIndex.None;
								}
							}
							T1.TownCenter[j] = T2;
						}
						else if (T2.bGroundCombat)
						{
							Tribe T4 = (Tribe)TR[T2.Invasor];
							// During ground combat the overlay on the town center's own tile uses
							// the invader's banner color, offset by -10 from the base animation.
							gameBoard[T2.X, T2.Y].Foreground = (TileIndex)(TT.Animation + T4.BannerColor - 10);
						}
						else if (T2.Poisened > 0)
						{
							if (!IsFog(T2.X, T2.Y))
							{
								// While Poisened is above 1 the overlay steps through five frames,
								// 1375 to 1379, by Round % 5. At 1 it is cleared, because the
								// count is about to run out in TaxTC.
								if (T2.Poisened > 1)
								{
									gameBoard[T2.X + 1, T2.Y - 1].Foreground = (TileIndex)(1375 + Round % 5);
								}
								else
								{
									gameBoard[T2.X + 1, T2.Y - 1].Foreground = TileIndex.None;
								}
							}
							T1.TownCenter[j] = T2;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Recomputed every call, but BC, tribute, research and the population counters only change on
	/// inventory rounds. BCNew and ResearchNow from the previous call feed the trade and research
	/// agreement shares before they are overwritten.
	/// </summary>
	public void TaxTC()
	{
		int i, j;
		for (i = 0; i < TR.Count; i++)
		{
			Tribe T1 = (Tribe)TR[i];
			if (!T1.bGameOver)
			{
				int wSum = 0;
				int ResSum = 0;
				int fSum = 0;
				// cpSum starts at 5 base command points. fTotal is freighter capacity, fUsed is
				// freighter demand, and fTrader is a percentage added to trade income.
				int cpSum = 5;
				int cpUsed = 0;
				int fUsed = 0;
				int fTotal = 0;
				float fTrader = 0.0F;
				for (j = 0; j < T1.P.Count; j++)
				{
					Peon WP1 = (Peon)T1.P[j];
					PeonTyp WT3 = (PeonTyp)PT[WP1.Typ];
					// Units count while Live is above -99, not only while it is positive.
					if (WP1.Live > -99)
					{
						if (WT3.Engines > 0)
						{
							// Engine-equipped units with Typ above 4 use Class + 1 command points;
							// a class 2 ship uses 3.
							if (WP1.Typ > 4)
							{
								cpUsed += WT3.Class + 1;
							}
							if (WP1.Typ == 3)   // Transport
							{
								fTotal += 5;
							}
						}
						if (WP1.Leader >= 0)
						{
							LeaderTyp LT = (LeaderTyp)L[WP1.Leader];
							wSum += LT.Megawealth;
							ResSum += LT.Researcher;
							fTrader += LT.Trader;
						}
						if ((bool)WT3.Extras[16])   // Scout Lab
						{
							ResSum += ScoutLabResearchBonus[WT3.Class];
						}
						if (WP1.Leader >= 0)
						{
							LeaderTyp LT2 = (LeaderTyp)L[WP1.Leader];
							cpSum += LT2.Operations;
						}
					}
				}
				for (j = 0; j < T1.TransferList.Count; j++)
				{
					TransferOrder TO = (TransferOrder)T1.TransferList[j];
					// Each transfer still under way (ETA > 0) uses 4 freighter units.
					if (TO.ETA > 0)
					{
						fUsed += 4;
					}
				}
				int ii;
				for (ii = 0; ii < T1.TownCenter.Count; ii++)
				{
					TC TC1 = (TC)T1.TownCenter[ii];
					GalaxyStruct GS = (GalaxyStruct)Universe.Galaxy[TC1.g];
					StarStruct SS = (StarStruct)GS.Star[TC1.s];
					PlanetStruct PS = (PlanetStruct)SS.Planet[TC1.p];
					// Type 3 town centers only get a fixed BC from deposits: 5 for gold plus 10
					// for gems, so 15 with both. They skip CalculateTC and are not added to wSum
					// here.
					if (TC1.Live > 0 && TC1.Typ == 3 && SS.TimeSpaceAnomaly == 0)
					{
						PlanetStruct PS2 = (PlanetStruct)SS.Planet[TC1.p];
						TC1.BC = 0.0F;
						if (PS2.GoldDeposits)
						{
							TC1.BC += 5.0F;
						}
						if (PS2.GemDeposits)
						{
							TC1.BC += 10.0F;
						}
						T1.TownCenter[ii] = TC1;
					}
					if (TC1.Live > 0 && TC1.Typ != 3 && SS.TimeSpaceAnomaly == 0 && PS.Pop > 0)
					{
						// CalculateTC updates the entry in the list, so TC3 must be read after the
						// call, not taken from TC1.
						CalculateTC(i, ii);
						TC TC3 = (TC)T1.TownCenter[ii];
						TCTyp TT2 = (TCTyp)TCT[TC3.Typ];
						wSum += (int)TC3.BC;
						ResSum += (int)TC3.Research;
						if (SuperNovaCtr > 0 && SuperNovaTribe == i && TC3.s == SuperNova)
						{
							// The threatened tribe's research from the super nova system is
							// subtracted from the remaining requirement; reaching zero ends the
							// countdown and announces it.
							SuperNovaResearch -= (int)TC3.Research;
							if (SuperNovaResearch <= 0)
							{
								SuperNovaResearch = 0;
								SuperNovaCtr = 0;
								AddNews("" + 100 + ";" + (Universe.Players - 2) + ";GNN: Newscast");
								GNNBot = 10;
								AddNews("" + 106 + ";" + (Universe.Players - 2) + ";Bye");
								AddMsg("GNN Newscast: Scientists in the " + SS.Name + " system have developed a solar rejuvenator that has ended the threat of their star going super nova.");
							}
						}
						fSum += (int)TC3.FoodPlus;
						if (TC3.FoodPlus < 0)
						{
							// A negative food balance is counted as freighter demand, to compare
							// against fTotal later.
							fUsed += -(int)TC3.FoodPlus;
						}
						int cpmul = 1;
						if (T1.Warlord)
						{
							cpmul = 2;
						}
						// Only the first of buildings 2, 3, 4 found counts, at 1, 2 or 3 times
						// cpmul. A Warlord with Building[3] and iCommunication 1 gains 2*2 + 1 =
						// 5.
						if ((bool)TC3.Building[2])
						{
							cpSum += cpmul + T1.iCommunication;
						}
						else if ((bool)TC3.Building[3])
						{
							cpSum += (2 * cpmul) + T1.iCommunication;
						}
						else if ((bool)TC3.Building[4])
						{
							cpSum += (3 * cpmul) + T1.iCommunication;
						}
						if (TC3.Leader > 0)
						{
							LeaderTyp LT3 = (LeaderTyp)L[TC3.Leader];
							cpSum += LT3.Operations;
						}
						PlanetStruct PS1 = (PlanetStruct)SS.Planet[TC3.p];
						if (TC3.Leader > 0)
						{
							LeaderTyp LT = (LeaderTyp)L[TC3.Leader];
							wSum += LT.Megawealth;
							ResSum += LT.Researcher;
							fTrader += LT.Trader;
						}
						TT2 = (TCTyp)TCT[TC3.Typ];
						int maxBC = TT2.MaxStructure;
						if (TC3.StructuredRemained < maxBC)
						{
							// Structure regrows by 1 + planet size per call, capped at
							// MaxStructure. At size 3, 98 of 100 becomes 100, not 102.
							TC3.StructuredRemained += 1 + PS1.Size;
							if (TC3.StructuredRemained > maxBC)
							{
								TC3.StructuredRemained = maxBC;
							}
						}
						if (Round % Inventur == 1)
						{
							// PopCtr gains 2 when this town center feeds itself, or when tribe
							// food is not negative and freighters cover demand. Otherwise it loses
							// 1.
							if (TC3.FoodPlus >= 0 || (T1.Food >= 0 && fUsed <= fTotal))
							{
								PS1.PopCtr += 2;
							}
							else
							{
								if (PS1.Pop > 0)
								{
									PS1.PopCtr -= 1;
									// Starvation messages go only to the local player (SpNr - 1 ==
									// i), and only when the negative counter is a multiple of 10.
									if (PS1.PopCtr < 0 && Math.Abs(PS1.PopCtr) % 10 == 0 && SpNr - 1 == i)
									{
										if (bFreightersHint)
										{
											AddMsg(PS1.Name + " had Starvation ( Short " + -TC3.FoodPlus + " food ). Build Freighters and transform workers to farmers.");
											bFreightersHint = false;
										}
										else
										{
											AddMsg(PS1.Name + " had Starvation ( Short " + -TC3.FoodPlus + " food )");
										}
									}
									if (PS1.PopCtr < -20 && Math.Abs(PS1.PopCtr) % 10 == 0 && SpNr - 1 == i)
									{
										AddMsg(PS1.Name + " had Starvation ( Short " + -TC3.FoodPlus + " food). Population stagnation feared");
									}
									// From below -40, every tenth step removes one inhabitant for
									// any tribe: a researcher first, then a worker, then a farmer.
									if (PS1.PopCtr < -40 && Math.Abs(PS1.PopCtr) % 10 == 0)
									{
										PS1.Pop -= 1;
										if (TC3.Researcher > 0)
										{
											TC3.Researcher -= 1;
										}
										else if (TC3.Worker > 0)
										{
											TC3.Worker -= 1;
										}
										else if (TC3.Farmer > 0)
										{
											TC3.Farmer -= 1;
										}
										if (SpNr - 1 == i)
										{
											if (PS1.Pop == 0)
											{
												AddMsg("Starvation on " + PS1.Name + ": All people have left the planet.");
											}
											else
											{
												AddMsg("Starvation on " + PS1.Name + " : Population declines");
											}
										}
										// An emptied planet kills the town center and clears its
										// tiles.
										if (PS1.Pop == 0)
										{
											TC3.Live = 0;
											if (!IsFog(TC3.X, TC3.Y))
											{
												gameBoard[TC3.X + 1, TC3.Y - 1].Foreground = TileIndex.None;
											}
											gameBoard[TC3.X, TC3.Y].Middle = TileIndex.None;
											PlayFightSound(TC3.X, TC3.Y, Stasissound);
										}
									}
								}
							}

							// PopBonus is the PopCtr value needed for growth, so lowering it
							// speeds growth. Microbiotics cuts a quarter: 40 becomes 30.
							int PopBonus = T1.PopGrowth;
							if (T1.bMicrobiotics)
							{
								PopBonus -= PopBonus / 4;
							}  // Microbiotics
							// popn 63 means NextPeonTyp is -64. Production then lowers the
							// threshold by an amount clamped between PopBonus/8 and PopBonus/4:
							// with 40, Production 2 cuts 5 and Production 20 cuts 10.
							int popn = -TC1.NextPeonTyp - 1;
							if (popn == 63 && TC1.Production > 0)
							{
								int crash = (int)TC1.Production;
								if (crash < PopBonus / 8)
								{
									crash = PopBonus / 8;
								}
								if (crash > PopBonus / 4)
								{
									crash = PopBonus / 4;
								}
								PopBonus -= crash;
							}
							if ((bool)TC3.Building[MSGMAX])
							{
								PopBonus -= T1.PopGrowth / 2;
							}
							if (TC3.Leader > 0)
							{
								LeaderTyp LT10 = (LeaderTyp)L[TC3.Leader];
								PopBonus -= LT10.Medicine;
							}
							// The threshold never drops below 10, except during a birth boom,
							// which sets it to 7.
							if (PopBonus < 10)
							{
								PopBonus = 10;
							}
							if (TC3.BirthBoom > 0)
							{
								PopBonus = 7;
							}
							// Food surplus or shortfall against population accumulates into
							// FreighterFood or FreighterHungry.
							if (TC3.Food > PS1.Pop)
							{
								TC3.FreighterFood += (TC3.Food - PS1.Pop);
								if (DETAIL > 1)
								{
									Report("" + TC3.Name + " Food:" + TC3.FreighterFood);
								}
							}
							else if (PS1.Pop > TC3.Food)
							{
								TC3.FreighterHungry += (PS1.Pop - TC3.Food);
								if (DETAIL > 1)
								{
									Report("" + TC3.Name + " Hungry:" + TC3.FreighterHungry);
								}
							}
							if (PS1.PopCtr >= PopBonus)
							{
								// The counter resets on reaching the threshold even when the
								// planet is full. Androids count against MaxPop.
								PS1.PopCtr = 0;
								if (PS1.Pop + TC3.iAndroidFarmers + TC3.iAndroidResearchers + TC3.iAndroidWorkers < PS1.MaxPop && PS1.Pop > 0)
								{
									if (SpNr - 1 == i)
									{
										AddMsg("Population growth on " + PS1.Name);
										bUpatePlanetView = true;
									}
									// People is padded with the tribe's race up to Pop. The
									// newcomer copies the entry at Round % Pop, which is safe
									// because Pop is above 0 here.
									while (PS1.Pop > PS1.People.Count)
									{
										PS1.People.Add(T1.Race);
									}
									PS1.People.Add(PS1.People[Round % PS1.Pop]);

									if (TC3.BirthBoom > 0)
									{
										TC3.BirthBoom -= 1;
									}

									PS1.Pop += 1;
									// A new inhabitant becomes a researcher while half the workers
									// outnumber researchers and Mineral is below 3, else a worker.
									// Farmers are added only when food is not in surplus, the
									// tribe is not Lithovore and Foodperfarmer is positive.
									if (T1.Lithovore)
									{
										if ((TC3.Worker / 2) > TC3.Researcher && PS1.Mineral < 3)
										{
											TC3.Researcher += 1;
										}
										else
										{
											TC3.Worker += 1;
										}
									}
									else if (TC3.FoodPlus > 0)
									{
										if ((TC3.Worker / 2) > TC3.Researcher && PS1.Mineral < 3)
										{
											TC3.Researcher += 1;
										}
										else
										{
											TC3.Worker += 1;
										}
									}
									else if (TC3.Foodperfarmer > 0)
									{
										TC3.Farmer += 1;
									}
									else
									{
										if ((TC3.Worker / 2) > TC3.Researcher && PS1.Mineral < 3)
										{
											TC3.Researcher += 1;
										}
										else
										{
											TC3.Worker += 1;
										}
									}
								}
							}
							// Each inventory round of poison removes one inhabitant, in the same
							// order as starvation. An antidote halves how long the poison lasts.
							if (TC3.Poisened > 0)
							{
								TC3.Poisened -= 1;
								if (T1.bAntiDote)
								{
									TC3.Poisened -= 1;
								}
								PS1.Pop -= 1;
								if (TC3.Researcher > 0)
								{
									TC3.Researcher -= 1;
								}
								else if (TC3.Worker > 0)
								{
									TC3.Worker -= 1;
								}
								else if (TC3.Farmer > 0)
								{
									TC3.Farmer -= 1;
								}
								if (PS1.Pop == 0)
								{
									TC3.Live = 0;
									if (!IsFog(TC3.X, TC3.Y))
									{
										gameBoard[TC3.X + 1, TC3.Y - 1].Foreground = TileIndex.None;
									}
									gameBoard[TC3.X, TC3.Y].Middle = TileIndex.None;
									PlayFightSound(TC3.X, TC3.Y, Stasissound);
									if (SpNr - 1 == i && PS1.Pop == 0)
									{
										AddMsg("Plague on " + PS1.Name + ": All people have left the planet.");
									}
								}
							}
						}
						// Every Inventur*5 rounds, Building[5] adds a marine up to Pop and
						// Building[40] adds a tank up to Pop/2. Both caps double for a Warlord.
						if (Round % (Inventur * 5) == 1)
						{
							if ((bool)TC3.Building[5])
							{
								int iMaxMarines = PS1.Pop;
								if (T1.Warlord)
								{
									iMaxMarines *= 2;
								}
								if (iMaxMarines > TC3.iMarines)
								{
									TC3.iMarines += 1;
									if (DETAIL > 2)
									{
										Report("New Marine on " + PS1.Name);
									}
								}
							}
							if ((bool)TC3.Building[40])
							{
								int iMaxMarines2 = PS1.Pop / 2;
								if (T1.Warlord)
								{
									iMaxMarines2 *= 2;
								}
								if (iMaxMarines2 > TC3.iTanks)
								{
									TC3.iTanks += 1;
									if (DETAIL > 2)
									{
										Report("New Tank on " + PS1.Name);
									}
								}
							}
						}
						// newRevo counts foreign-race people unless Building[47] is present,
						// capped at 5, less marines, floored at 0, less (Moral - 100) / 10. With 7
						// foreign, 2 marines and Moral 80: 5 - 2 = 3, then 3 + 2 = 5.
						if ((Round % (Inventur * 4)) == 1 && !T1.bPirates && !T1.bAntarans)
						{
							int newRevo = 0;
							if (!(bool)TC3.Building[47])
							{
								for (j = 0; j < PS1.People.Count; j++)
								{
									int PopRace = (int)PS1.People[j];
									if (PopRace != T1.Race)
									{
										newRevo += 1;
									}
								}
							}
							if (newRevo > 4)
							{
								newRevo = 5;
							}
							newRevo -= TC1.iMarines;
							if (newRevo < 0)
							{
								newRevo = 0;
							}
							newRevo -= (TC3.Moral - 100) / 10;
							TC3.Revolution += newRevo;
							// Unrest drops to 0 when no new pressure arises and Moral is not
							// negative.
							if (newRevo == 0 && TC3.Moral >= 0)
							{
								TC3.Revolution = 0;
							}
							if (TC3.Revolution < 0)
							{
								TC3.Revolution = 0;
							}
							if (DETAIL > 1)
							{
								Report(PS1.Name + " Revol." + TC3.Revolution + " :" + newRevo);
							}
							// The demonstration message fires only on the round Revolution crosses
							// 89.
							if (TC3.Revolution > 89 && TC3.Revolution - newRevo <= 89 && i == SpNr - 1)
							{
								if (bMarineBarracksHint)
								{
									bMarineBarracksHint = false;
									AddMsg("There are Demonstrations on " + TC3.Name + " ! Build a Marine Barracks to calm down the riots.");
								}
								else
								{
									AddMsg("There are Demonstrations on " + TC3.Name + " !");
								}
								PlayLobbySound(Gelugsound);
							}
							// Past 99 with no building 5 or 40, a random tribe, or the last player
							// under bBosconian, may take over. It must be at war (stance 5) or
							// pirates, not this tribe, at index SpAnz or above, and still active.
							if (TC3.Revolution > 99 && !(bool)TC3.Building[5] && !(bool)TC3.Building[40])
							{
								int rTribe = RandNext(Universe.Players);
								if (bBosconian)
								{
									rTribe = Universe.Players - 1;
								}
								DiplomacyTyp DT1 = (DiplomacyTyp)T1.Diplomacy[rTribe];
								Tribe STemp = (Tribe)TR[rTribe];
								if (DT1.Stance == 5 || STemp.bPirates)
								{
									if (rTribe != i && rTribe >= SpAnz && !STemp.bAntarans && !STemp.bGameOver)
									{
										Report("Revolution on " + TC3.Name + " by " + STemp.TribeName);
										if (TC3.iMarines < 1)
										{
											// Ground combat starts with invasion marines equal to
											// the defenders, or the whole population if none.
											// Revolution is set back to 99.
											TC3.iMarines = PS1.Pop;
										}
										TC3.iInvasionMarines = TC3.iMarines;
										TC3.Invasor = rTribe;
										TC3.bGroundCombat = true;
										if (i == SpNr - 1)
										{
											if (STemp.bPirates)
											{
												AddMsg("Anarchy on " + TC3.Name + " !");
											}
											else
											{
												AddMsg("Revolution on " + TC3.Name + ": " + STemp.TribeName + " Influence suggested!");
											}
										}
										if (DETAIL > 0)
										{
											Report("Revolution on " + PS1.MoveCtr);
										}
										TC3.Revolution = 99;
									}
								}
							}
						}
						SS.Planet[TC3.p] = PS1;
						T1.TownCenter[ii] = TC3;
					}
				}
				if (T1.Food > 0)
				{
					// Positive food stock adds half its value as income, plus a quarter for a
					// FantasticTrader: 40 food gives 20 + 10.
					wSum += T1.Food / 2;
					if (T1.FantasticTrader)
					{
						wSum += T1.Food / 4;
					}
				}
				T1.CommandPointsUsed = cpUsed;
				if (T1.Government == 5)
				{
					// Government 5 adds half again: 10 command points become 15.
					cpSum += cpSum / 2;
				}
				T1.CommandPointsTotal = cpSum;
				// This is skipped only for pirates under bBosconian. Each command point over the
				// limit costs 10 BC: 11 used of 8 gives -30.
				if (!T1.bPirates || !bBosconian)
				{
					if (T1.CommandPointsTotal < T1.CommandPointsUsed)
					{
						wSum += (T1.CommandPointsTotal - T1.CommandPointsUsed) * 10;
					}
				}
				int BCTradeAdd = 0;
				int j2;
				for (j2 = 0; j2 < Universe.Players; j2++)
				{
					DiplomacyTyp DT = (DiplomacyTyp)T1.Diplomacy[j2];
					if (DT.TradeAgreement)
					{
						Tribe STemp = (Tribe)TR[j2];
						// Each trade agreement yields a tenth of both tribes' BCNew, plus a
						// fortieth for a FantasticTrader. fTrader is then applied as a percentage
						// of the running total.
						BCTradeAdd += (T1.BCNew + STemp.BCNew) / 10;
						if (T1.FantasticTrader)
						{
							BCTradeAdd += (T1.BCNew + STemp.BCNew) / 40;
						}
						float TradeBasis = (float)BCTradeAdd;
						BCTradeAdd += (int)(((float)TradeBasis / 100.0F) * fTrader);
					}
				}
				if (T1.FantasticTrader)
				{
					BCTradeAdd *= 2;
				}
				for (j2 = 0; j2 < L.Count; j2++)
				{
					LeaderTyp LT1 = (LeaderTyp)L[j2];
					// Maintenance is charged for every hired, visible, not eliminated leader
					// belonging to this tribe.
					if (LT1.bVisible && !LT1.bEliminated && LT1.bHired && LT1.TrNr == i)
					{
						wSum -= LT1.Maintenance;
					}
				}
				wSum += BCTradeAdd;
				for (j2 = 0; j2 < Universe.Players; j2++)
				{
					Tribe STemp = (Tribe)TR[j2];
					DiplomacyTyp DT = (DiplomacyTyp)STemp.Diplomacy[i];
					if (DT.Stance == 4)
					{
						// Each tribute is a tenth of the already-reduced sum: 200 with two
						// receivers loses 20, then 18, leaving 162.
						int TTax = wSum / 10;
						if (TTax > 0)
						{
							wSum -= TTax;
						}
						if (DETAIL > 1)
						{
							Report("Tribute1 " + i + "-" + j2 + ":" + TTax + "BC");
						}
					}
				}
				// BCNew is projected income; it reaches BC only on inventory rounds.
				T1.BCNew = wSum;
				if (Round % Inventur == 1)
				{
					T1.BC += T1.BCNew;
					for (j2 = 0; j2 < Universe.Players; j2++)
					{
						Tribe STemp = (Tribe)TR[j2];
						DiplomacyTyp DT = (DiplomacyTyp)STemp.Diplomacy[i];
						if (DT.Stance == 4)
						{
							// Payment uses the reduced wSum, so in the example above each receiver
							// gets 16, taken from this tribe's BC.
							int TTax = wSum / 10;
							if (TTax > 0)
							{
								STemp.BC += TTax;
								TR[j2] = STemp;
								T1.BC -= TTax;
							}
							if (DETAIL > 0)
							{
								Report("Tribute2 " + i + "-" + j2 + ":" + TTax + "BC");
							}
						}
					}
					if (T1.BC < 0 && !T1.bAntarans)
					{
						if (T1.bPirates && bFinalWave)
						{
							T1.BC = 0;
						}
						else
						{
							// While BC is negative, units are scrapped for a quarter of BaseCosts
							// by class, stopping once BC is no longer negative. First go units
							// whose type has Typ 2.
							for (j2 = 0; T1.BC < 0 && j2 < T1.P.Count; j2++)
							{
								Peon WP2 = (Peon)T1.P[j2];
								if (WP2.Live > 0)
								{
									PeonTyp WT = (PeonTyp)PT[WP2.Typ];
									if (WT.Typ == 2)
									{
										WP2.Live = 0;
										if (SpNr - 1 == i)
										{
											AddMsg(WP2.Name + " scrapped for " + BaseCosts[WT.Class] / 4 + " BC.");
										}
										T1.BC += BaseCosts[WT.Class] / 4;
										T1.P[j2] = WP2;
									}
								}
							}
							for (j2 = 0; j2 < 7; j2++)
							{
								for (int jj = 0; T1.BC < 0 && jj < T1.P.Count; jj++)
								{
									Peon WP2 = (Peon)T1.P[jj];
									if (WP2.Live > 0)
									{
										PeonTyp WT2 = (PeonTyp)PT[WP2.Typ];
										// Second, by ascending class, engine units with Status 1,
										// no leader, and Typ neither 3 nor 0.
										if (WT2.Class == j2 && WT2.Engines > 0 && WP2.Status == 1 && WP2.Leader <= 0 && WP2.Typ != 3 && WP2.Typ != 0)
										{
											WP2.Live = 0; // No Escort, no Leader, no Transport
											if (SpNr - 1 == i)
											{
												AddMsg(WP2.Name + " scrapped for " + BaseCosts[WT2.Class] / 4 + " BC.");
											}
											T1.BC += BaseCosts[WT2.Class] / 4;
											T1.P[jj] = WP2;
										}
									}
								}
							}
							if (!T1.bAntarans)
							{
								// Last, any living unit, by ascending class.
								for (j2 = 0; j2 < 7; j2++)
								{
									for (int jj = 0; T1.BC < 0 && jj < T1.P.Count; jj++)
									{
										Peon WP2 = (Peon)T1.P[jj];
										if (WP2.Live > 0)
										{
											PeonTyp WT3 = (PeonTyp)PT[WP2.Typ];
											if (WT3.Class == j2)
											{
												WP2.Live = 0;
												if (SpNr - 1 == i)
												{
													AddMsg(WP2.Name + " scrapped for " + BaseCosts[WT3.Class] / 4 + " BC.");
												}
												T1.BC += BaseCosts[WT3.Class] / 4;
												T1.P[jj] = WP2;
											}
										}
									}
								}
							}
						}
					}
				}
				int researchadd = 0;
				for (j2 = 0; j2 < Universe.Players; j2++)
				{
					DiplomacyTyp DT = (DiplomacyTyp)T1.Diplomacy[j2];
					if (DT.ResearchAgreement)
					{
						Tribe STemp = (Tribe)TR[j2];
						// Research agreements add a tenth of both tribes' previous ResearchNow.
						researchadd += (T1.ResearchNow + STemp.ResearchNow) / 10;
					}
				}
				T1.ResearchNow = ResSum + researchadd;
				if (T1.ResearchCategory >= 0)
				{
					if (Round % Inventur == 1)
					{
						T1.Research += T1.ResearchNow;
					}
					// The tribe is stored before CheckResearch, which gets only the index, and
					// reloaded afterwards.
					TR[i] = T1;
					if (CheckResearch(i, true))
					{
						T1 = (Tribe)TR[i];
						if (T1.ResearchCategory >= 0 && T1.Upgrades[T1.ResearchCategory] < 11)
						{
							// The finished category gains a level, at most 11. Then any category
							// whose first FinCOunt entries (3, or 1 if Uncreative) at its level
							// are all researched or empty advances automatically until one is
							// open.
							T1.Upgrades[T1.ResearchCategory]++;
							int FinCOunt = 3;
							if (T1.Uncreative)
							{
								FinCOunt = 1;
							}
							for (int sCtr = 0; sCtr < 8; sCtr++)
							{
								bool again = true;
								while (again)
								{
									bool got = false;
									for (int iRes = 0; iRes < FinCOunt; iRes++)
									{
										if (!T1.Researched[sCtr, T1.Upgrades[sCtr], iRes] &&
										Research[sCtr, T1.Upgrades[sCtr], iRes].Length > 0)
										{
											got = true;
										}
									}
									if (!got && T1.Upgrades[sCtr] < 11)
									{
										// Auto Inc Upgrade
										T1.Upgrades[sCtr]++;
										if (DETAIL > 0)
										{
											Report(T1.Name + " Auto inc Upgrade:" + ResearchTyp[sCtr]);
										}
										if (SpNr - 1 == i)
										{
											AddMsg("You advanced a level in " + ResearchTyp[sCtr]);
										}
									}
									else
									{
										again = false;
									}
								}
							}
						}
						// Clearing the category means a new research target must be chosen; the
						// local player's view is flagged for refresh.
						T1.ResearchCategory = -1;
						TR[i] = T1;
						if (i == SpNr - 1)
						{
							bResearchUpdate = true;
						}

					}
					T1 = (Tribe)TR[i];
				}
				else if (Round % Inventur == 1)
				{
					// Without a research target, points accumulate in ResearchBonus on inventory
					// rounds.
					T1.ResearchBonus += T1.ResearchNow;
				}
				T1.Food = fSum;
				T1.FreighterUsed = fUsed;
				T1.FreighterTotal = fTotal;
				// The tribe is stored before UpgradeStarBases, which is given only the index.
				TR[i] = T1;
				UpgradeStarBases(i);
			} // Not GameOver
		}
	}
}
}
