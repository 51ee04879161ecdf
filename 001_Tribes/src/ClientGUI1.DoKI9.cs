/*
 * Runs one turn of computer-controlled play for the tribe at an index in TR. DoKI9 moves
 * population between farming, work and research, and picks the next research when none is set. It
 * also scraps a spare freighter, proposes tech trades, sends spies and places leaders. Every 20
 * rounds it calls KIGoverment9, which shifts sympathy and stance toward each other tribe; a new
 * war declaration there triggers KI9Attack. Each step loads a Tribe, TC, Peon or DiplomacyTyp
 * entry, edits it and stores it back at the same index, so an edit without that write-back is
 * lost.
 */
using System;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.Remoting;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Each block below runs in a fixed order on the same local Tr. Tr is written back to
		/// TR[NPCNr] only in the research, freighter, tech-exchange, spy and leader steps.
		/// </summary>
		private void DoKI9(int NPCNr)
		{
			// Round 5 sets up this tribe once; from round 6 on, the idle and TownCenter checks run
			// first, so their results are in place before Tr is read below.
			if ((this.Round == 5))
			{
				this.InitKI9(NPCNr);
			}
			else
			{
				if ((this.Round > 5))
				{
					this.KICheckIdle9(NPCNr);
					this.KICheckTC9(NPCNr);
				}
			}
			
			// Tr is read after InitKI9, KICheckIdle9 and KICheckTC9, so it includes whatever they
			// stored in TR[NPCNr].
			ClientGUI1.Tribe Tr = (ClientGUI1.Tribe)TR[NPCNr];
			
			// On a food deficit, at most one person becomes a farmer per call; bdo is shared by
			// both loops, so the researcher loop runs only when no worker could be moved.
			if (((Tr.Food < 0) 
				&& (Tr.Lithovore != true)))
			{
				bool bdo = false;
				
				// Takes a worker from the first TownCenter whose planet Climate is below 5.
				for (int a = 0; (a < Tr.TownCenter.Count); a++)
				{
					if ((bdo == false))
					{
						ClientGUI1.TC T = (ClientGUI1.TC)Tr.TownCenter[a];
						ClientGUI1.GalaxyStruct g = ((ClientGUI1.GalaxyStruct)(this.Universe.Galaxy[T.g]));
						ClientGUI1.StarStruct s = ((ClientGUI1.StarStruct)(g.Star[T.s]));
						ClientGUI1.PlanetStruct p = ((ClientGUI1.PlanetStruct)(s.Planet[T.p]));
						
						if (((T.Worker > 0) 
							&& (p.Climate < 5)))
						{
							if ((this.DETAIL > 2))
							{
								this.Report(("Work2Farm " + T.Name));
							}
							
							T.Worker = (T.Worker - 1);
							T.Farmer = (T.Farmer + 1);
							bdo = true;
						}
						
						// T is stored back at index a even when unchanged, so the counter edits
						// above reach the list.
						Tr.TownCenter[a] = T;
					}
				}
				
				// Fallback with a stricter rule: only planets with Climate below 3 may turn a
				// researcher into a farmer.
				for (int a = 0; (a < Tr.TownCenter.Count); a++)
				{
					if ((bdo == false))
					{
						ClientGUI1.TC T = (ClientGUI1.TC)Tr.TownCenter[a];
						ClientGUI1.GalaxyStruct g = ((ClientGUI1.GalaxyStruct)(this.Universe.Galaxy[T.g]));
						ClientGUI1.StarStruct s = ((ClientGUI1.StarStruct)(g.Star[T.s]));
						ClientGUI1.PlanetStruct p = ((ClientGUI1.PlanetStruct)(s.Planet[T.p]));
						
						if (((T.Researcher > 0) 
							&& (p.Climate < 3)))
						{
							if ((this.DETAIL > 2))
							{
								this.Report(("Research2Farm " + T.Name));
							}
							
							T.Researcher = (T.Researcher - 1);
							T.Farmer = (T.Farmer + 1);
							bdo = true;
						}
						
						Tr.TownCenter[a] = T;
					}
				}
			}
			
			// With more than 10 food, one farmer in the first TownCenter that has any is moved
			// away from farming.
			if (((Tr.Food > 10) 
				&& (Tr.Lithovore != true)))
			{
				bool bdo = false;
				
				for (int a = 0; (a < Tr.TownCenter.Count); a++)
				{
					if ((bdo == false))
					{
						ClientGUI1.TC T = (ClientGUI1.TC)Tr.TownCenter[a];
						ClientGUI1.GalaxyStruct g = ((ClientGUI1.GalaxyStruct)(this.Universe.Galaxy[T.g]));
						ClientGUI1.StarStruct s = ((ClientGUI1.StarStruct)(g.Star[T.s]));
						ClientGUI1.PlanetStruct p = ((ClientGUI1.PlanetStruct)(s.Planet[T.p]));
						
						if ((T.Farmer > 0))
						{
							if ((p.Mineral > 1))
							{
								// Example: Mineral 2, Worker 3, Researcher 1 gives a researcher;
								// Mineral 4 without Artefacts gives a worker instead.
								if (((T.Worker > T.Researcher) 
									&& ((p.Mineral < 3) || (p.Artefacts == true))))
								{
									if (((this.DETAIL > 2) 
										&& (this.DETAIL > 1)))
									{
										this.Report(("Farm2Research2 " + T.Name));
									}
									
									T.Researcher = (T.Researcher + 1);
									T.Farmer = (T.Farmer - 1);
								}
								else
								{
									if (((this.DETAIL > 2) 
										&& (this.DETAIL > 1)))
									{
										this.Report(("Farm2Work " + T.Name));
									}
									
									T.Worker = (T.Worker + 1);
									T.Farmer = (T.Farmer - 1);
								}
								
								bdo = true;
							}
							else
							{
								// On planets with Mineral 1 or less the farmer goes to research if
								// the TownCenter has workers, otherwise to work.
								if ((T.Worker > 0))
								{
									if (((this.DETAIL > 2) 
										&& (this.DETAIL > 1)))
									{
										this.Report(("Farm2Research " + T.Name));
									}
									
									T.Researcher = (T.Researcher + 1);
									T.Farmer = (T.Farmer - 1);
									bdo = true;
								}
								else
								{
									if (((this.DETAIL > 2) 
										&& (this.DETAIL > 1)))
									{
										this.Report(("Farm2Work " + T.Name));
									}
									
									T.Worker = (T.Worker + 1);
									T.Farmer = (T.Farmer - 1);
									bdo = true;
								}
							}
						}
						
						Tr.TownCenter[a] = T;
					}
				}
			}
			
			// While SuperNovaCtr is positive, one worker in the first TownCenter whose star index
			// equals SuperNova becomes a researcher; only the star index is compared.
			if ((this.SuperNovaCtr > 0))
			{
				bool bdo = false;
				
				for (int a = 0; (a < Tr.TownCenter.Count); a++)
				{
					if ((bdo == false))
					{
						ClientGUI1.TC T = (ClientGUI1.TC)Tr.TownCenter[a];
						ClientGUI1.GalaxyStruct g = ((ClientGUI1.GalaxyStruct)(this.Universe.Galaxy[T.g]));
						ClientGUI1.StarStruct s = ((ClientGUI1.StarStruct)(g.Star[T.s]));
						ClientGUI1.PlanetStruct p = ((ClientGUI1.PlanetStruct)(s.Planet[T.p]));
						
						if (((this.SuperNova == T.s) 
							&& (T.Worker > 0)))
						{
							if ((this.DETAIL > 2))
							{
								this.Report(("Work2Res(NOVA) " + T.Name));
							}
							
							T.Worker = (T.Worker - 1);
							T.Researcher = (T.Researcher + 1);
							bdo = true;
						}
						
						Tr.TownCenter[a] = T;
					}
				}
			}
			
			// bds stays true only if all 8 Upgrades entries are at 11 or more.
			bool bds = true;
			
			for (int a = 0; (a < 8); a++)
			{
				if ((Tr.Upgrades[a] < 11))
				{
					bds = false;
				}
			}
			
			// With every category at 11 or more, research has nothing left to buy, so each
			// TownCenter's researchers are added to its workers.
			if ((bds == true))
			{
				for (int a = 0; (a < Tr.TownCenter.Count); a++)
				{
					ClientGUI1.TC T = (ClientGUI1.TC)Tr.TownCenter[a];
					T.Worker = (T.Worker + T.Researcher);
					T.Researcher = 0;
					Tr.TownCenter[a] = T;
				}
			}
			
			// A negative ResearchCategory means no research is set, so a new category and
			// sub-category are chosen here.
			if (((bds != true) 
				&& (Tr.ResearchCategory < 0)))
			{
				if ((this.DETAIL > 2))
				{
					this.Report("KI3A");
				}
				
				// med starts at a random value and is then replaced by the category whose next
				// level is cheapest in ResearchCost[level, category]; 100000 is the starting bound
				// for that minimum.
				int med = this.RandNext(8);
				int mind = 100000;
				
				for (int a = 0; (a < 8); a++)
				{
					if (((Tr.Upgrades[a] < 11) 
						&& (this.ResearchCost[Tr.Upgrades[a], a] < mind)))
					{
						med = a;
						mind = this.ResearchCost[Tr.Upgrades[a], a];
					}
				}
				
				// Fixed priorities override the cheapest choice: category 1 while it is at level
				// 0, then category 3 at level 0, then category 4 below level 2.
				if ((Tr.Upgrades[1] == 0))
				{
					med = 1;
				}
				else
				{
					if ((Tr.Upgrades[3] == 0))
					{
						med = 3;
					}
					else
					{
						if ((Tr.Upgrades[4] < 2))
						{
							med = 4;
						}
						else
						{
							if ((med != Tr.BannerColor))
							{
								this.RandNext(8);
							}
						}
					}
				}
				
				// Guards the chosen med against a category already at level 11.
				if ((Tr.Upgrades[med] < 11))
				{
					// Two prerequisites come before med: category 6 sub 2 for a tribe with no
					// Cybernetic, Lithovore, Farming or bSoilEnrichment, then category 2 sub 2
					// while bResearchLab is unset.
					if (((Tr.Cybernetic != true) 
						&& (Tr.Lithovore != true) 
						&& (!(Tr.Farming > 0)) 
						&& (Tr.bSoilEnrichment != true)))
					{
						Tr.ResearchCategory = 6;
						Tr.SubResearchCategory = 2;
					}
					else if ((Tr.bResearchLab != true))
					{
						Tr.ResearchCategory = 2;
						Tr.SubResearchCategory = 2;
					}
					else
					{
						// Government 0 or LowG sends research to category 0 while that category is
						// still at level 0.
						if (((Tr.Government == 0) || (Tr.LowG == true)))
						{
							if ((Tr.Upgrades[0] == 0))
							{
								med = 0;
							}
						}
						
						Tr.ResearchCategory = med;
						int b = 3;
						if ((Tr.Uncreative == true))
						{
							b = 1;
						}
						
						if ((this.DETAIL > 2))
						{
							this.Report("KI3B");
						}
						
						// The sub-category is drawn with bound 3, or bound 1 for an Uncreative
						// tribe.
						int c = this.RandNext(b);
						// LowG tribes researching category 3 at level 4 get sub-category 1.
						if ((((Tr.LowG == true) 
									&& (med == 3)) 
									&& (Tr.Upgrades[3] == 4)))
						{
							c = 1;
							this.Report((Tr.TribeName + "! LowG Extra Research !"));
						}
						
						Tr.SubResearchCategory = c;
						
						// An empty name in Research for that slot falls back to sub-category 0.
						if ((this.Research[med, Tr.Upgrades[med], c].Length == 0))
						{
							Tr.SubResearchCategory = (c = 0);
						}
					}
					
					if ((this.DETAIL > 0))
					{
						this.Report((Tr.TribeName + " R" + Tr.Research + " " 
									+ this.Research[Tr.ResearchCategory, Tr.Upgrades[Tr.ResearchCategory], Tr.SubResearchCategory]));
					}
					
					// Stores the new research choice; in the techmax branch nothing is written.
					TR[NPCNr] = Tr;
				}
				else
				{
					if ((this.DETAIL > 0))
					{
						this.Report(("KI+" + NPCNr + "techmax" + med));
					}
				}
			}
			
			// With more than 10 unused freighters, the first live Peon of Typ 3 gets Live 0; at
			// most one is scrapped per call.
			if (((Tr.FreighterTotal - Tr.FreighterUsed) > 10))
			{
				bool bdo = false;
				
				for (int a = 0; (a < Tr.P.Count); a++)
				{
					if ((bdo == false))
					{
						ClientGUI1.Peon P = (ClientGUI1.Peon)Tr.P[a];
						
						if (((P.Typ == 3) 
							&& (P.Live > 0)))
						{
							P.Live = 0;
							Tr.P[a] = P;
							bdo = true;
							TR[NPCNr] = Tr;
							if ((this.DETAIL > 0))
							{
								this.Report(("KI " + Tr.TribeName + " Freighter scrapped."));
							}
						}
					}
				}
			}
			
			// KIGeneral9 runs every round, after the research and freighter steps.
			this.KIGeneral9(NPCNr);
			
			// Every 20th round (round 20, 40, …) diplomacy is updated and, when no trade is
			// pending, a tech exchange may be proposed.
			if (((this.Round % 20) == 0))
			{
				this.KIGoverment9(NPCNr);
				
				// A negative TechExCat means no exchange is pending for this tribe.
				if ((Tr.TechExCat < 0))
				{
					// The partner index b is drawn with bound Players - 2.
					int b = this.RandNext((this.Universe.Players - 2));
					
					if ((b != NPCNr))
					{
						ClientGUI1.Tribe Tr2 = (ClientGUI1.Tribe)TR[b];
						
						if (((Tr2.bGameOver != true) 
							&& (Tr2.bAntarans != true) 
							&& (Tr2.bPirates != true) 
							&& (Tr2.Repulsive != true) 
							&& (Tr.Repulsive != true)))
						{
							ClientGUI1.DiplomacyTyp dt = ((ClientGUI1.DiplomacyTyp)(Tr.Diplomacy[b]));
							ClientGUI1.DiplomacyTyp dt2 = ((ClientGUI1.DiplomacyTyp)(Tr2.Diplomacy[NPCNr]));
							
							// Both sides must have contact with each other, and neither may hold
							// stance 5, the stance set together with the war messages in
							// KIGoverment9.
							if (((dt.Contact == true) 
								&& (dt2.Contact == true) 
								&& (dt.Stance != 5) 
								&& (dt2.Stance != 5)))
							{
								if ((this.DETAIL > 0))
								{
									this.Report(("Ex Tech Request:" + Tr.TribeName + "-" + Tr2.TribeName));
								}
								
								int med = this.RandNext(8);
								bool bfound = false;
								int giveSub = -1;
								int takeSub = -1;
								int lvl = 0;
								
								// Scans levels 0 to 10 of one random category for a swap: giveSub
								// is a sub-category only this tribe has, takeSub one only the
								// partner has.
								for (int a = 0; (a < 11); a++)
								{
									if ((bfound == false))
									{
										if ((((Tr.Researched[med, a, 0] == true) 
													&& (Tr2.Researched[med, a, 0] != true)) 
													&& ((Tr.Researched[med, a, 1] != true) && (Tr2.Researched[med, a, 1] == true))))
										{
											bfound = true;
											giveSub = 0;
											takeSub = 1;
										}
										else if ((((Tr.Researched[med, a, 1] == true) 
													&& (Tr2.Researched[med, a, 1] != true)) 
													&& ((Tr.Researched[med, a, 0] != true) && (Tr2.Researched[med, a, 0] == true))))
										{
											bfound = true;
											giveSub = 1;
											takeSub = 0;
										}
										
										// This check is not gated by bfound, so at one level a
										// match on the 1/2 pair replaces a match on the 0/1 pair.
										if ((((Tr.Researched[med, a, 2] == true) 
													&& (Tr2.Researched[med, a, 2] != true)) 
													&& ((Tr.Researched[med, a, 1] != true) && (Tr2.Researched[med, a, 1] == true))))
										{
											bfound = true;
											giveSub = 2;
											takeSub = 1;
										}
										else if ((((Tr.Researched[med, a, 1] == true) 
													&& (Tr2.Researched[med, a, 1] != true)) 
													&& ((Tr.Researched[med, a, 2] != true) && (Tr2.Researched[med, a, 2] == true))))
										{
											bfound = true;
											giveSub = 1;
											takeSub = 2;
										}
										
										// Once bfound is true, later levels are skipped and lvl
										// keeps the first matching level.
										if ((bfound == true))
										{
											lvl = a;
										}
									}
								}
								
								// Example: at level 2 this tribe has sub 0 and not sub 1 while the
								// partner has sub 1 and not sub 0; this gives giveSub 0, takeSub
								// 1, lvl 2.
								if ((bfound == true))
								{
									if (((this.SpNr - 1) == b))
									{
										this.AddMsg((Tr.LeaderName + " of the " + Tr.TribeName 
													+ " wants to exchange the tech of " + this.ResearchTyp[med] 
													+ " " + this.Research[med, lvl, giveSub] 
													+ " with " + this.Research[med, lvl, takeSub]));
										this.AddNews(((Tr.Race + 1) + ";" + NPCNr + ";Tech Exchange with " 
													+ Tr.LeaderName + " of the " + Tr.TribeName));
										PlayLobbySound(this.CommunicatorBeepssound);
									}
									if ((this.DETAIL > 0))
									{
										this.Report(("RecEx" + Tr.TribeName + "-" + Tr2.TribeName + ":" 
												+ this.Research[med, lvl, giveSub] 
												+ " - " + this.Research[med, lvl, takeSub]));
									}
									
									// A partner below SpAnz gets no immediate trade; the offer is
									// stored in the TechEx fields of this tribe.
									if ((b < this.SpAnz))
									{
										Tr.TechExPartner = b;
										Tr.TechExCat = med;
										Tr.TechExLvl = lvl;
										Tr.TechExSubCat1 = giveSub;
										Tr.TechExSubCat2 = takeSub;
										TR[NPCNr] = Tr;
									}
									else
									{
										// For a partner at or above SpAnz the trade happens at
										// once: both sides gain sympathy, then each receives the
										// other's sub-category.
										int partnerNr = b;
										int ownNr = NPCNr;
										ClientGUI1.Tribe TrP = (ClientGUI1.Tribe)TR[partnerNr];
										ClientGUI1.Tribe TrO = (ClientGUI1.Tribe)TR[ownNr];
										ClientGUI1.DiplomacyTyp dtP = ((ClientGUI1.DiplomacyTyp)(TrP.Diplomacy[ownNr]));
										ClientGUI1.DiplomacyTyp dtO = ((ClientGUI1.DiplomacyTyp)(TrO.Diplomacy[partnerNr]));
										// Each side gains 5 sympathy, or 10 when the partner is
										// Charismatic.
										int factor = 1;
										if ((TrP.Charismatic == true))
										{
											factor = 2;
										}
										
										dtP.Sympathy = (dtP.Sympathy + (5 * factor));
										dtO.Sympathy = (dtO.Sympathy + (5 * factor));
										TrP.Diplomacy[ownNr] = dtP;
										TrO.Diplomacy[partnerNr] = dtO;
										
										if ((((this.SpNr - 1) == partnerNr) 
													|| ((this.SpNr - 1) == ownNr)))
										{
											this.AddMsg(("You trade " + this.Research[med, lvl, giveSub] 
														+ "  for " + this.Research[med, lvl, takeSub]));
										}
										
										// To grant a tech, the tribe's research state is pointed
										// at med, lvl and giveSub with Research set to that
										// level's full cost. CheckResearch then runs, and
										// afterwards the saved category, sub-category, level,
										// Research and Creative values are put back.
										int oldResearch = TrP.Research;
										int oldCategory = TrP.ResearchCategory;
										int oldSubCategory = TrP.SubResearchCategory;
										int oldUpgrade = TrP.Upgrades[med];
										bool oldCreative = TrP.Creative;
										TrP.ResearchCategory = med;
										TrP.SubResearchCategory = giveSub;
										TrP.Upgrades[TrP.ResearchCategory] = lvl;
										TrP.Research = this.ResearchCost[TrP.Upgrades[TrP.ResearchCategory], TrP.ResearchCategory];
										TrP.Creative = false;
										TR[partnerNr] = TrP;
										// TrP is stored before the call so CheckResearch works on
										// the staged state.
										this.CheckResearch(partnerNr, false);
										// Reloaded after CheckResearch, so the restore builds on
										// what that call stored rather than on the older local
										// copy.
										TrP = ((ClientGUI1.Tribe)(TR[partnerNr]));
										TrP.Research = oldResearch;
										TrP.ResearchCategory = oldCategory;
										TrP.SubResearchCategory = oldSubCategory;
										TrP.Upgrades[med] = oldUpgrade;
										TrP.Creative = oldCreative;
										oldResearch = TrO.Research;
										oldCategory = TrO.ResearchCategory;
										oldSubCategory = TrO.SubResearchCategory;
										oldUpgrade = TrO.Upgrades[med];
										oldCreative = TrO.Creative;
										TrO.ResearchCategory = med;
										TrO.SubResearchCategory = takeSub;
										TrO.Upgrades[med] = lvl;
										TrO.Research = this.ResearchCost[TrO.Upgrades[TrO.ResearchCategory], TrO.ResearchCategory];
										TrO.Creative = false;
										TR[ownNr] = TrO;
										this.CheckResearch(ownNr, false);
										TrO = ((ClientGUI1.Tribe)(TR[ownNr]));
										TrO.Research = oldResearch;
										TrO.ResearchCategory = oldCategory;
										TrO.SubResearchCategory = oldSubCategory;
										TrO.Upgrades[med] = oldUpgrade;
										TrO.Creative = oldCreative;
										// Clears TechExCat on the stored own tribe, so this tribe
										// can propose again later.
										TrO.TechExCat = -1;
										TR[partnerNr] = TrP;
										TR[ownNr] = TrO;
									}
								}
							}
						}
					}
				}
			}
			
			// Spare defensive spies are needed: the threshold is 5 plus one per 8 live
			// TownCenters, so 16 TownCenters need at least 8 spies.
			if ((Tr.DefensiveSpies > (5 + (this.GetTCAlive(NPCNr) / 8))))
			{
				int a = this.RandNext(this.Universe.Players);
				
				if ((a != NPCNr))
				{
					ClientGUI1.Tribe Tr2 = (ClientGUI1.Tribe)TR[a];
					
					if (((Tr2.bGameOver != true) 
						&& (Tr2.bAntarans != true) 
						&& (Tr2.bPirates != true)))
					{
						ClientGUI1.DiplomacyTyp dt = ((ClientGUI1.DiplomacyTyp)(Tr.Diplomacy[a]));
						
						// A spy is sent only to a tribe in contact that has no spy from this tribe
						// yet, so each call adds at most one.
						if (((dt.Spys == 0) 
							&& (dt.Contact == true)))
						{
							if ((this.DETAIL > 1))
							{
								this.Report(("KI Offensive Spy of " 
											+ (Tr.TribeName + (" activated against " + Tr2.TribeName))));
							}
							
							dt.Spys = (dt.Spys + 1);
							Tr.DefensiveSpies = (Tr.DefensiveSpies - 1);
							
							// Against a tribe at stance 5, a random EspionageSabotageHide value
							// with bound 3 is set.
							if (dt.Stance == 5)
							{
								if ((this.DETAIL > 1))
								{
									this.Report("dt.EspionageSabotageHide");
								}
								dt.EspionageSabotageHide = RandNext(3);
							}
							
							if ((this.DETAIL > 2))
							{
								this.Report(("KI Offensive Spy of " 
											+ (Tr.TribeName 
											+ (" activated " 
											+ (dt.EspionageSabotageHide + (" against " + Tr2.TribeName))))));
							}
							
							Tr.Diplomacy[a] = dt;
							TR[NPCNr] = Tr;
						}
					}
				}
			}
			
			// Places each visible, not eliminated leader whose TrNr is this tribe, if it is
			// affordable.
			for (int a = 0; (a < this.L.Count); a++)
			{
				ClientGUI1.LeaderTyp L = ((ClientGUI1.LeaderTyp)(this.L[a]));
				if ((((L.bVisible == true) && (L.bEliminated != true)) 
					&& (L.TrNr == NPCNr)))
				{
					// The cost doubles for Repulsive and halves, by integer division, for
					// Charismatic; a tribe with both ends near the base cost.
					int b = L.Costs;
					if (Tr.Repulsive)
					{
						b = (b * 2);
					}
					
					if (Tr.Charismatic)
					{
						b = (b / 2);
					}
					
					// Example: Costs 30 and Repulsive gives 60, which needs BC of 305 or more (305
					// / 5 = 61 > 60).
					if ((b < (Tr.BC / 5)))
					{
						if ((L.Typ == 0))
						{
							for (int c = 0; (c < Tr.TownCenter.Count); c++)
							{
								// bAssigned stops the loop after the first TownCenter with Leader
								// 0; later entries are still visited but skipped.
								if ((L.bAssigned == false))
								{
									ClientGUI1.TC TC = (ClientGUI1.TC)Tr.TownCenter[c];
									
									if ((TC.Leader == 0))
									{
										L.bAssigned = true;
										// BC is charged only the first time a leader is hired;
										// reassigning a hired leader costs nothing.
										if ((L.bHired != true))
										{
											Tr.BC = (Tr.BC - b);
											L.bHired = true;
										}
										
										L.TcPeNr = c;
										TC.Leader = a;
										Tr.TownCenter[c] = TC;
										this.Report((Tr.LeaderName 
													+ (" assigns " + (L.Name + (" to " + TC.Name)))));
									}
								}
							}
						}
						else
						{
							for (int c = 0; (c < Tr.P.Count); c++)
							{
								if ((L.bAssigned == false))
								{
									ClientGUI1.Peon P = (ClientGUI1.Peon)Tr.P[c];
									
									if ((P.Leader == 0))
									{
										L.bAssigned = true;
										if ((L.bHired != true))
										{
											Tr.BC = (Tr.BC - b);
											L.bHired = true;
										}
										
										L.TcPeNr = c;
										P.Leader = a;
										Tr.P[c] = P;
										this.Report((Tr.LeaderName 
													+ (" assigns " 
													+ (L.Name + (" to " + P.Name)))));
									}
								}
							}
						}
						
						this.L[a] = L;
						TR[NPCNr] = Tr;
					}
				}
			}
		}

		

		/// <summary>
		/// Updates this tribe's sympathy and stance toward each other tribe in contact that is not
		/// pirate, Antaran or game over. Tr is changed in place and written once at the end, while
		/// Tr2 entries are written as they change.
		/// </summary>
		public void KIGoverment9(int NPCNr)
		{
			int SpNr = NPCNr;
			ClientGUI1.Tribe Tr = ((ClientGUI1.Tribe)(this.TR[SpNr]));
			
			for (int bs = 0; (bs < this.Universe.Players); bs++)
			{
				if ((bs != SpNr))
				{
					int bds = 0;
					ClientGUI1.Tribe Tr2 = ((ClientGUI1.Tribe)(this.TR[bs]));
					ClientGUI1.DiplomacyTyp dt = ((ClientGUI1.DiplomacyTyp)(Tr.Diplomacy[bs]));
					
					if ((((Tr2.bPirates != true) && (Tr2.bAntarans != true)) 
						&& ((dt.Contact == true) && (Tr2.bGameOver != true))))
					{
						//alliances and pacts
						int SpTCs = this.GetTCAlive(SpNr);
						int Sp2TCs = this.GetTCAlive(bs);
						// mymind adds Diplomat / 5 for each leader on a live Peon of the other
						// tribe, which makes this tribe tolerate a stronger neighbour more.
						int mymind = 0;
						for (int b = 0; (b < Tr2.P.Count); b++)
						{
							ClientGUI1.Peon P = ((ClientGUI1.Peon)(Tr2.P[b]));
							if (((P.Live > 0) && (P.Leader >= 0)))
							{
								ClientGUI1.LeaderTyp L = ((ClientGUI1.LeaderTyp)(this.L[P.Leader]));
								mymind = (mymind + (L.Diplomat / 5));
							}
						}
						
						// Stance 4 adds the other tribe's used command points and live TownCenters
						// to that tolerance.
						if ((dt.Stance == 4))
						{
							mymind = (mymind + (Tr2.CommandPointsUsed + Sp2TCs));
							if ((this.DETAIL > 1))
							{
								this.Report(("DiplomacyBonus:" + mymind));
							}
							
						}
						
						// Using B weapons resets sympathy to 0 and clears the flag, so only the
						// first tribe that reaches this check applies the reset.
						if ((Tr2.bUsedBWeapons == true))
						{
							dt.Sympathy = 0;
							Tr2.bUsedBWeapons = false;
							this.TR[bs] = Tr2;
						}
						
						// Counts tribes that are not game over among the first Players - 2
						// indexes.
						int opponents = 0;
						
						for (int b = 0; (b < (this.Universe.Players - 2)); b++)
						{
							ClientGUI1.Tribe fintribe = ((ClientGUI1.Tribe)(this.TR[b]));
							if ((fintribe.bGameOver != true))
							{
								opponents++;
							}
							
						}
						
						if ((Tr.bNoRoom == true))
						{
							dt.Sympathy--;
						}
						
						// bds is reused as a loop index; its earlier value is not used again.
						int totalTCs = 0;
						
						for (bds = 0; (bds < this.Universe.Players); bds++)
						{
							totalTCs = (totalTCs + this.GetTCAlive(bds));
						}
						
						// A tribe holding more than half of all live TownCenters always loses one
						// sympathy.
						if ((this.GetTCAlive(bs) > (totalTCs / 2)))
						{
							dt.Sympathy--;
							if ((this.DETAIL > 2))
							{
								this.Report(("--" + Tr2.TribeName + "-" + dt.Sympathy + " " + Tr2.CommandPointsUsed));
							}
							
						}
						else
						{
							// Strength test with a margin of 6 - Difficulty. Example: Difficulty
							// 4, own 20, other 15: 20 > 17 is the hostile case, and sympathy drops
							// only with bNoRoom. Own 14, other 17: 16 < 17 adds one sympathy. Own
							// 16, other 17 changes nothing.
							if (((Tr.CommandPointsUsed + SpTCs) > ((Tr2.CommandPointsUsed * (opponents / 2)) 
									+ (Sp2TCs 
									+ ((6 - this.Universe.Difficulty) + mymind)))))
							{
								if ((Tr.bNoRoom == true))
								{
									dt.Sympathy--;
								}
								
								if ((this.DETAIL > 2))
								{
									this.Report(("-" + Tr2.TribeName + "-" + dt.Sympathy + " " + Tr2.CommandPointsUsed));
								}
								
							}
							else
							{
								if ((((Tr.CommandPointsUsed + SpTCs) 
											+ (6 - this.Universe.Difficulty)) < ((Tr2.CommandPointsUsed * (opponents / 2)) + (Sp2TCs + mymind))))
								{
									dt.Sympathy++;
									if ((this.DETAIL > 2))
									{
										this.Report(("+" + Tr2.TribeName + "+" + dt.Sympathy + " " + Tr2.CommandPointsUsed));
									}
									
								}
								else
								{
									if ((this.DETAIL > 2))
									{
										this.Report((":" + Tr2.TribeName + ":" + dt.Sympathy + " " + Tr2.CommandPointsUsed));
									}
								}
							}
						}
						
						//wars
						if ((this.Universe.Difficulty > 4))
						{
							// At Difficulty above 4, sympathy drops by 1, 2 or 3 more per call
							// after rounds 2000, 8000 and 12000.
							if ((this.Round > 2000))
							{
								dt.Sympathy--;
							}
							
							if ((this.Round > 8000))
							{
								dt.Sympathy--;
							}
							
							if ((this.Round > 12000))
							{
								dt.Sympathy--;
							}
							
						}
						
						// Sympathy is kept at 0 or more, so the war test below with threshold 1
						// needs sympathy of exactly 0.
						if ((dt.Sympathy < 0))
						{
							dt.Sympathy = 0;
						}
						
						// Above 60, sympathy is capped at 99 and a stance-3 tribute demand is
						// dropped back to stance 1.
						if ((dt.Sympathy > 60))
						{
							if ((dt.Sympathy > 99))
							{
								dt.Sympathy = 99;
							}
							
							if ((dt.Stance == 3))
							{
								dt.Stance = 1;
								if ((bs == (this.SpNr - 1)))
								{
									this.AddMsg(("The " + Tr.TribeName + " dont't want tribute from you any more.."));
									this.AddAudienceMessage(("" + (this.SpNr - 1) + ";Lets forget the past.."));
								}
							}
							
							// At stance 5, the message fires only when sympathy is exactly 61, so
							// it is not repeated while sympathy stays higher.
							if (dt.Stance == 5)
							{
								if ((bs == (this.SpNr - 1)))
								{
									if ((dt.Sympathy == 61))
									{
										this.AddMsg(("The " + Tr.TribeName + " wants to negotiate with you."));
									}
									
								}
								
								// Peace is made only with a tribe at index SpAnz or above, and
								// only when its sympathy toward this tribe is also above 60; both
								// sides gain 10.
								if ((bs >= this.SpAnz))
								{
									ClientGUI1.DiplomacyTyp dt2 = ((ClientGUI1.DiplomacyTyp)(Tr2.Diplomacy[SpNr]));
									
									if ((dt2.Sympathy > 60))
									{
										dt.Sympathy = (dt.Sympathy + 10);
										dt2.Sympathy = (dt2.Sympathy + 10);
										dt.Stance = 1;
										dt2.Stance = 1;
										Tr2.Diplomacy[SpNr] = dt2;
										this.AddMsg(("The " + Tr2.TribeName + " and the " + Tr.TribeName + " are now in peace again."));
									}
								}
							}
						}
						
						// Sympathy from 20 to 39 leads to a tribute demand, stance 3, unless the
						// stance is already 3, 4 or 5.
						if ((((dt.Sympathy >= 20) && (dt.Sympathy < 40)) 
							&& (((dt.Stance != 3) && (dt.Stance != 4)) 
							&& (dt.Stance != 5))))
						{
							dt.Stance = 3;
							if ((bs == (this.SpNr - 1)))
							{
								this.AddNews(((Tr.Race + 1)
											+ (";" 
											+ (SpNr + (";" 
											+ (Tr.LeaderName 
											+ (" of the " + Tr.TribeName)))))));
								this.AddMsg(("Your empire needs protection ! Emperor " + Tr.LeaderName + " demands 10% tribute."));
								this.AddAudienceMessage(("" + (this.SpNr - 1) + ";I demand 10% tribute."));
								this.AddAudienceMessage(("" + (this.SpNr - 1) + ";Your empire is pathetic !"));
								PlayLobbySound(this.CommunicatorBeepssound);
							}
							
						}
						
						// Races 3, 8 and 10 go to war below 10 sympathy, races 11 and 12 below 5,
						// all others below 1.
						int me = 1;
						
						if ((((Tr.Race == 3) 
							|| (Tr.Race == 10)) 
							|| (Tr.Race == 8)))
						{
							me = 10;
						}
						
						if (((Tr.Race == 11) || (Tr.Race == 12)))
						{
							me = 5;
						}
						
						// War also needs more than 3 live own Peons with Typ above 4 whose PeonTyp
						// has engines.
						if ((dt.Sympathy < me))
						{
							int mf = 0;
							for (int c = 0; (c < Tr.P.Count); c++)
							{
								ClientGUI1.Peon P = ((ClientGUI1.Peon)(Tr.P[c]));
								ClientGUI1.PeonTyp PT2 = ((ClientGUI1.PeonTyp)(this.PT[P.Typ]));
								if ((((P.Typ > 4) 
									&& (PT2.Engines > 0)) 
									&& (P.Live > 0)))
								{
									mf++;
								}
							}
							
							// Stance 5 and the cancelled agreements are set on both sides, and Tr2
							// is stored at once.
							if (((dt.Stance != 5) && (mf > 3)))
							{
								dt.Stance = 5;
								dt.TradeAgreement = false;
								dt.ResearchAgreement = false;
								ClientGUI1.DiplomacyTyp dt2 = ((ClientGUI1.DiplomacyTyp)(Tr2.Diplomacy[SpNr]));
								dt2.Stance = 5;
								dt2.TradeAgreement = false;
								dt2.ResearchAgreement = false;
								Tr2.Diplomacy[SpNr] = dt2;
								this.TR[bs] = Tr2;
								if ((bs == (this.SpNr - 1)))
								{
									this.AddNews(((Tr.Race + 1)
												+ ((";" + SpNr) 
												+ (";"
												+ (Tr.LeaderName 
												+ (" of the " + Tr.TribeName))))));
									this.AddMsg((Tr.LeaderName + " of the " + Tr.TribeName + " declares war on you !"));
									this.AddAudienceMessage(("" + (this.SpNr - 1) + ";We need more room. I declare war on you !"));
									PlayLobbySound(this.CommunicatorBeepssound);
								}
								else
								{
									this.AddMsg(("The " + Tr2.TribeName + " and the " + Tr.TribeName + " are now in war."));
								}
								
								// KI9Attack reads TR[NPCNr] before Tr is written at the end of
								// this method.
								this.KI9Attack(NPCNr, bs);
							}
						}
						
						Tr.Diplomacy[bs] = dt;
					}
				}
			}
			
			// Single write of Tr, carrying every dt change made in the loop.
			TR[SpNr] = Tr;
		}
		
		

		/// <summary>
		/// Sends this tribe's idle ships toward the enemy TownCenter that Look4ClosestEnemyTC
		/// returns. Typ-2 Peons go to that TownCenter's planet and position, and healthy warships
		/// gather on a grid around Battletx/Battlety.
		/// </summary>
		public void KI9Attack(int NPCNr, int d2)
		{
			ClientGUI1.Tribe Tr = ((ClientGUI1.Tribe)(this.TR[NPCNr]));
			ClientGUI1.TC TC = ((ClientGUI1.TC)(Tr.TownCenter[0]));
			int enemyNr = TC.X;
			int enemyTC = TC.Y;
			int sent = 0;
			// enemyNr and enemyTC are passed by ref and hold the result only when the call returns
			// true; otherwise no ship is sent.
			if ((this.Look4ClosestEnemyTC(NPCNr, d2, ref enemyNr, ref enemyTC) == true))
			{
				ClientGUI1.Tribe Tr2 = ((ClientGUI1.Tribe)(this.TR[enemyNr]));
				ClientGUI1.TC TC2 = ((ClientGUI1.TC)(Tr2.TownCenter[enemyTC]));
				int idleShips = 0;
				
				// Counts live Peons with Typ above 4 and engines that are at Status 1 and
				// StandStill, to size the grid below.
				for (int a = 0; (a < Tr.P.Count); a++)
				{
					ClientGUI1.Peon P = ((ClientGUI1.Peon)(Tr.P[a]));
					ClientGUI1.PeonTyp PT = ((ClientGUI1.PeonTyp)(this.PT[P.Typ]));
					
					if ((((((P.Typ > 4) 
								&& (PT.Engines > 0)) 
								&& (P.Engines > 0)) 
								&& (P.Live > 0)) 
								&& ((P.Status == 1) 
								&& this.StandStill(NPCNr, a))))
					{
						idleShips++;
					}
				}
				
				// The send loop also takes Peons at Status 100, which the count above leaves out.
				for (int a = 0; (a < Tr.P.Count); a++)
				{
					ClientGUI1.Peon P = ((ClientGUI1.Peon)(Tr.P[a]));
					ClientGUI1.PeonTyp PT = ((ClientGUI1.PeonTyp)(this.PT[P.Typ]));
					
					if (((((PT.Engines > 0) 
								&& (P.Engines > 0)) 
								&& (P.Live > 0)) 
								&& (((P.Status == 1) 
								&& this.StandStill(NPCNr, a)) 
								|| (P.Status == 100))))
					{
						int rowLen;
						int armor;
						
						// Types 0, 1, 3 and 4 are never sent; every type from 5 up uses the
						// default branch.
						switch (P.Typ)
						{
							case 0:
							case 1:
							case 3:
							case 4:
								break;
								
							// A Typ-2 Peon is sent to the enemy TownCenter with Status 8, unless
							// that TownCenter's Typ is 3.
							case 2:
								if ((TC2.Typ != 3))
								{
									P.g = TC2.g;
									P.s = TC2.s;
									P.p = TC2.p;
									P.DX = (P.ResX = TC2.X);
									P.DY = (P.ResY = TC2.Y);
									P.Status = 8;
									Tr.P[a] = P;
									sent++;
								}
								break;
							
							default: 
								// Example: BaseArmor 10 and multiplier 2 give 20, and Extras[2]
								// makes it 60; the ship joins only with StructuredRemained of 45
								// or more.
								armor = (this.BaseArmor[PT.Class] * this.ArmorMultiplier[P.Armor]);
								
								if (((bool)PT.Extras[2] == true))
								{
									armor = (armor * 3);
								}
								
								if ((P.StructuredRemained >= ((armor * 3) / 4)))
								{
									// The row length is the integer square root of idleShips, but
									// at least 2.
									rowLen = ((int)(System.Math.Sqrt(idleShips)));
									
									if ((rowLen < 2))
									{
										rowLen = 2;
									}
									
									// Ships sit 2 apart. Example: rowLen 3 and sent 4 give DX + 2
									// and DY + 2. The row index wraps at rowLen, so ship 9 takes
									// ship 0's spot.
									P.DX = (Tr.Battletx + ((sent % rowLen) * 2));
									P.DY = (Tr.Battlety + (((sent / rowLen) % rowLen) * 2));
									P.Status = 1;
									P.Stance = 2;
									Tr.P[a] = P;
									sent++;
								}
								
								break;
						}
					}
				}
			}
			
			// The attack is reported only when more than one Peon was sent.
			if ((sent > 1))
			{
				this.Report(("Attack with " + sent + " ships"));
			}
			
		}
	}
}
