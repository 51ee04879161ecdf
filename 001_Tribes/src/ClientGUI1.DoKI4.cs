/*
 * Runs one turn of decisions for a computer-controlled tribe and then its diplomacy. DoKI4 shifts
 * town-center population between farmers, workers and researchers according to food and supernova
 * state, picks research, scraps spare freighters, calls KIGeneral4, and every 20 rounds runs
 * KIGoverment4 and may set up a tech exchange. It then may send an offensive spy and hires and
 * assigns leaders. KIGoverment4 updates sympathy toward each contacted tribe and moves stances
 * between tribute, peace and war. All of this reads and writes the shared TR list, so each changed
 * Tribe, TC, Peon or leader is written back into its list after it is changed.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Resources;

namespace Tribes
{
	/// <summary>
	/// Summary description for ClientGUI1.
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		private void DoKI4(int NPCNr)
		{
			// Round 5 runs the one-time InitKI3 setup, and later rounds run the idle and
			// town-center checks. Rounds below 5 do neither.
			if (Round == 5) InitKI3(NPCNr); else if (Round > 5)  {KICheckIdle4(NPCNr); KICheckTC4(NPCNr);}
			Tribe TRi = (Tribe)TR[NPCNr];
           
			//food crisis
			if (TRi.Food < 0 && !TRi.Lithovore)
			{
				// doit limits the food crisis to one job change per turn. The second loop only
				// acts if the first found no worker to move.
				bool doit = false;
				for (int i = 0; i < TRi.TownCenter.Count; i++)
					if (!doit)
				{
					TC tc = (TC)TRi.TownCenter[i];
					GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[tc.g];
					StarStruct s = (StarStruct)g.Star[tc.s];
					PlanetStruct p = (PlanetStruct)s.Planet[tc.p];
					// A worker becomes a farmer only on a planet with Climate below 5. The
					// researcher fallback below is stricter and needs Climate below 3.
					if (tc.Worker > 0 && p.Climate < 5) {Report("Work2Farm " + tc.Name); tc.Worker--; tc.Farmer++; doit = true;}
					TRi.TownCenter[i] = tc;
				}
				for (int i = 0; i < TRi.TownCenter.Count; i++)
					if (!doit)
				{
					TC tc = (TC)TRi.TownCenter[i];
					GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[tc.g];
					StarStruct s = (StarStruct)g.Star[tc.s];
					PlanetStruct p = (PlanetStruct)s.Planet[tc.p];
					if (tc.Researcher > 0 && p.Climate < 3)  {Report("Research2Farm " + tc.Name); tc.Researcher--; tc.Farmer++; doit = true;}
					TRi.TownCenter[i] = tc;
				}
			}

			//food surplus
			if (TRi.Food > 10 && !TRi.Lithovore)
			{
				bool doit = false;
				for (int i = 0; i < TRi.TownCenter.Count; i++)
					if (!doit)
					{
						TC tc = (TC)TRi.TownCenter[i];
						GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[tc.g];
						StarStruct s = (StarStruct)g.Star[tc.s];
						PlanetStruct p = (PlanetStruct)s.Planet[tc.p];
						// The first town center with a farmer loses one. It goes to work if the
						// planet's Mineral is above 1, to research if the center already has
						// workers, and otherwise to work. For example, Mineral 1 and Worker 0
						// gives one more worker.
						if (tc.Farmer > 0)
						{
							if (p.Mineral > 1){if (DETAIL > 1)Report("Farm2Work " + tc.Name); tc.Worker++; tc.Farmer--; doit = true;}
							else if (tc.Worker > 0){if (DETAIL > 1)Report("Farm2Research " + tc.Name); tc.Researcher++; tc.Farmer--; doit = true;}
							else {if (DETAIL > 1)Report("Farm2Work " + tc.Name); tc.Worker++; tc.Farmer--; doit = true;}
						}
						TRi.TownCenter[i] = tc;
					}
			}
			
			//supernova
			if (SuperNovaCtr > 0)
			{
				bool doit = false;
				for (int i = 0; i < TRi.TownCenter.Count; i++)
					if (!doit)
					{
						TC tc = (TC)TRi.TownCenter[i];
						GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[tc.g];
						StarStruct s = (StarStruct)g.Star[tc.s];
						PlanetStruct p = (PlanetStruct)s.Planet[tc.p];
						// Only the star index tc.s is compared with SuperNova. At most one worker
						// per turn moves to research.
						if (SuperNova == tc.s && tc.Worker > 0)  {if (DETAIL > 2)Report("Work2Res(NOVA) " + tc.Name); tc.Worker--; tc.Researcher++; doit = true;}
						TRi.TownCenter[i] = tc;
					}
			}
            
			//Research finished
			bool bHalf = true;
			// bHalf stays true only when all 8 upgrade categories are at level 11 or higher. In
			// that case every researcher in every town center becomes a worker and no new research
			// is chosen.
			for (int i = 0; i < 8; i++) if (TRi.Upgrades[i] < 11) bHalf = false;
			if (bHalf)
				for (int i = 0; i < TRi.TownCenter.Count; i++)
				{
					TC tc = (TC)TRi.TownCenter[i];
					tc.Worker = tc.Worker + tc.Researcher; tc.Researcher = 0;
					TRi.TownCenter[i] = tc;
				}
            
			//Research
			if (!bHalf && TRi.ResearchCategory < 0)
			{
				if(DETAIL>2)Report("KI4A");
				int cat = RandNext(8);
				// The random category is replaced by category 1 while it is at level 0, then by 3
				// at level 0, then by 4 below level 2. For example, Upgrades[1]=2 and
				// Upgrades[3]=0 gives category 3.
				if (TRi.Upgrades[1] == 0) cat = 1; else if (TRi.Upgrades[3] == 0) cat = 3; else if (TRi.Upgrades[4] < 2) cat = 4; else if (cat != TRi.BannerColor)RandNext(8);
				
				if (TRi.Upgrades[cat] < 11)
				{
					// A tribe with no food source (not Cybernetic, not Lithovore, no Farming and
					// no soil enrichment) is forced into category 6, sub 2.
					if (!TRi.Cybernetic && !TRi.Lithovore && TRi.Farming <= 0 && !TRi.bSoilEnrichment) {TRi.ResearchCategory = 6; TRi.SubResearchCategory = 2;}
					else
					{
						// With government 0 or LowG, category 0 is researched with sub 0 at level
						// 1. At level 0 it is picked below with a random sub.
						if ((TRi.Government == 0 || TRi.LowG) && TRi.Upgrades[0] == 1) {TRi.ResearchCategory = 0; TRi.SubResearchCategory = 0;}
						else 
						{
							if ((TRi.Government == 0 || TRi.LowG) && TRi.Upgrades[0] == 0) cat = 0;
							TRi.ResearchCategory = cat;
							// Uncreative tribes draw from a range of 1, so their sub is always 0.
							int ran = 3; if (TRi.Uncreative) ran = 1;
							if (DETAIL > 2)Report("KI4B");
							int sub = RandNext(ran);
							if (!TRi.Uncreative)
							{
								if (TRi.LowG && cat == 3 && TRi.Upgrades[3] == 4){sub = 1; Report(TRi.TribeName + "! LowG Extra Research !");}//LowG: forced sub research
								// Even and odd NPC numbers take different Fuel subs, at levels 1
								// and 3 respectively.
								if (NPCNr % 2 == 0 && cat == 1 && TRi.Upgrades[1] == 1){sub = 0; Report(TRi.TribeName + "! Fuel Extra Research  1 !");}
								if (NPCNr % 2 == 1 && cat == 1 && TRi.Upgrades[1] == 3){sub = 1; Report(TRi.TribeName + "! Fuel Extra Research  2 !");}
							}
							TRi.SubResearchCategory = sub;
							// An empty research name means the chosen sub has no entry at this
							// level, so sub 0 is used instead.
							if (Research[cat, TRi.Upgrades[cat], sub].Length == 0) TRi.SubResearchCategory = sub = 0;
						}
					}
					if (DETAIL > 0)Report(TRi.TribeName  + " R" + TRi.Research + " " + Research[TRi.ResearchCategory, TRi.Upgrades[TRi.ResearchCategory], TRi.SubResearchCategory]);
					TR[NPCNr] = TRi;
				}
				else Report("KI+" + NPCNr  + "techmax"+cat);
			}
			
			//freighter scrapping
			if (TRi.FreighterTotal-TRi.FreighterUsed>10)
			{
				bool doit = false;
				// At most one Typ 3 peon is scrapped per turn, and only while more than 10
				// freighters are unused.
				for (int i = 0; i < TRi.P.Count; i++)
					if (!doit)
					{
						Peon pe = (Peon)TRi.P[i];
						if (pe.Typ ==3 && pe.Live>0){pe.Live=0; TRi.P[i] = pe; doit = true; TR[NPCNr] = TRi; if (DETAIL>0)Report("KI Freighter scrapped.");}
					}
			}
            
			//general ki
			KIGeneral4(NPCNr); 
            
			//government
			if (Round % 20 == 0)
			{
				// Round % 20 == 0 also holds for round 0.
				KIGoverment4(NPCNr);
            
				//Tech exchange
				if (TRi.TechExCat < 0)
				{
					int tr = RandNext(Universe.Players);
					if (tr != NPCNr)
					{
						Tribe TRi2 = (Tribe)TR[tr];
						if (!TRi2.bGameOver && !TRi2.bAntarans && !TRi2.bPirates && !TRi2.Repulsive && !TRi.Repulsive)
						{
							DiplomacyTyp dip11 = (DiplomacyTyp)TRi.Diplomacy[tr]; 
							DiplomacyTyp dip22 = (DiplomacyTyp)TRi2.Diplomacy[NPCNr];
							if (dip11.Contact && dip22.Contact && dip11.Stance != 5 && dip22.Stance != 5)
							{
								if (DETAIL>0) Report("Ex Tech Request:" + TRi.TribeName+"-"+TRi2.TribeName);
								int cat = RandNext(8);
								bool doit = false; int sub1 = -1, sub2 = -1, lvl = 0;
								// The loop scans levels 0 to 10 of one random category for a level
								// where each tribe holds a sub the other lacks, as the pair 0/1 or
								// 1/2. The first matching level is kept. At that level, a 2/1 or
								// 1/2 match found by the second check replaces a 0/1 match found
								// by the first.
								for (int i = 0; i < 11; i++)
								{
									if (!doit)
									{
										if (TRi.Researched[cat, i, 0] && !TRi2.Researched[cat, i, 0] && !TRi.Researched[cat, i, 1] && TRi2.Researched[cat, i, 1]) {doit = true; sub1 = 0; sub2 = 1;}
										else if (TRi.Researched[cat, i, 1] && !TRi2.Researched[cat, i, 1] && !TRi.Researched[cat, i, 0] && TRi2.Researched[cat, i, 0]) {doit = true; sub1 = 1; sub2 = 0;}
										if (TRi.Researched[cat, i, 2] && !TRi2.Researched[cat, i, 2] && !TRi.Researched[cat, i, 1] && TRi2.Researched[cat, i, 1]) {doit = true; sub1 = 2; sub2 = 1;}
										else if (TRi.Researched[cat, i, 1] && !TRi2.Researched[cat, i, 1] && !TRi.Researched[cat, i, 2] && TRi2.Researched[cat, i, 2]) {doit = true; sub1 = 1; sub2 = 2;}
										if (doit) lvl = i;
									}
								}
								if (doit)
								{
									// A message, news entry and sound are only produced when the
									// partner is the player at index SpNr-1.
									if (SpNr-1 == tr) {AddMsg(TRi.LeaderName + " of the " + TRi.TribeName + " wants to exchange the tech of " + ResearchTyp[cat] + " " + Research[cat, lvl, sub1] + " with " + Research[cat, lvl, sub2]); AddNews(TRi.Race+1+";"+NPCNr+";Tech Exchange with " + TRi.LeaderName + " of the " + TRi.TribeName); PlayLobbySound(CommunicatorBeepssound);}
									if (DETAIL>0)Report("RecEx" + TRi.TribeName + "-" + TRi2.TribeName + ":" + Research[cat, lvl, sub1] + " - " + Research[cat, lvl, sub2]);
									// Partners below SpAnz get the offer stored as a pending
									// exchange on this tribe. Any other partner trades at once.
									if (tr < SpAnz)
									{
										TRi.TechExPartner = tr;
										TRi.TechExCat = cat;
										TRi.TechExLvl = lvl;
										TRi.TechExSubCat1 = sub1;
										TRi.TechExSubCat2 = sub2;
										TR[NPCNr] = TRi;
									}
									else
									{
										int Sp1 = tr; 
										int Sp2 = NPCNr;
										Tribe T1 = (Tribe)TR[Sp1];
										Tribe T2 = (Tribe)TR[Sp2];
										DiplomacyTyp dip1 = (DiplomacyTyp)T1.Diplomacy[Sp2];
										DiplomacyTyp dip2 = (DiplomacyTyp)T2.Diplomacy[Sp1];
										// Both sympathies rise by 5, or by 10 when the partner
										// (T1) is Charismatic.
										int g = 1;
										if (T1.Charismatic) g = 2;
										dip1.Sympathy = dip1.Sympathy + 5 * g;
										dip2.Sympathy = dip2.Sympathy + 5 * g;
										T1.Diplomacy[Sp2] = dip1;
										T2.Diplomacy[Sp1] = dip2;

										int cat1 = cat, lvl1 = lvl, sub1a = sub1, cat2 = cat, lvl2 = lvl, sub2a = sub2;

										if (SpNr-1 == Sp1 || SpNr-1 == Sp2) AddMsg("You trade " + Research[cat1, lvl1, sub1a] + "  for " + Research[cat2, lvl2, sub2a]);

										// The tech is granted through CheckResearch. Category, sub
										// and level are set to the traded tech, Research is filled
										// to that level's cost, and Creative is cleared. The tribe
										// is stored in TR so CheckResearch sees it and is re-read
										// afterwards. Progress, category, sub, Creative and the
										// category's upgrade level are then restored, so only the
										// other changes CheckResearch records remain.
										int ResearchStart = T1.Research;
										int ResearchCat = T1.ResearchCategory;
										int ResearchSubCat = T1.SubResearchCategory;
										int Up = T1.Upgrades[cat1];
										bool bCreativity = T1.Creative;
										T1.ResearchCategory = cat1; T1.SubResearchCategory = sub1a; T1.Upgrades[T1.ResearchCategory] = lvl1; T1.Research = ResearchCost[T1.Upgrades[T1.ResearchCategory],T1.ResearchCategory]; T1.Creative = false;
										TR[Sp1] = T1;
										CheckResearch(Sp1, false);
										T1 = (Tribe)TR[Sp1];
										T1.Research = ResearchStart; 
										T1.ResearchCategory = ResearchCat;
										T1.SubResearchCategory = ResearchSubCat;
										T1.Upgrades[cat1] = Up;
										T1.Creative = bCreativity;

										ResearchStart = T2.Research;
										ResearchCat = T2.ResearchCategory;
										ResearchSubCat = T2.SubResearchCategory;
										Up = T2.Upgrades[cat2];
										bCreativity = T2.Creative;
										T2.ResearchCategory = cat2; T2.SubResearchCategory = sub2a; T2.Upgrades[cat2] = lvl2; T2.Research = ResearchCost[T2.Upgrades[T2.ResearchCategory],T2.ResearchCategory]; T2.Creative = false;
										TR[Sp2] = T2;
										CheckResearch(Sp2, false);
										T2 = (Tribe)TR[Sp2];
										T2.Research = ResearchStart; 
										T2.ResearchCategory = ResearchCat;
										T2.SubResearchCategory = ResearchSubCat;
										T2.Upgrades[cat2] = Up;
										T2.Creative = bCreativity;
										// Clears this tribe's pending-exchange marker.
										T2.TechExCat = -1;
										// T2 is this tribe, so TR[NPCNr] now holds the state after
										// the exchange.
										TR[Sp1] = T1;
										TR[Sp2] = T2;
									}
								}
							}
						}
					}
				}
			}
            
			//offensive spy
			if (TRi.DefensiveSpies > 1+(GetTCAlive(NPCNr)/4))
			{
				int tr = RandNext(Universe.Players);
				if (tr != NPCNr)
				{
					Tribe TR2 = (Tribe)TR[tr];
					if (!TR2.bGameOver && !TR2.bAntarans && !TR2.bPirates)
					{
						DiplomacyTyp DipX2 = (DiplomacyTyp)TRi.Diplomacy[tr]; 
						if (DipX2.Spys == 0 && DipX2.Contact)
						{
							if (DETAIL>1)Report("KI Offensive Spy of " + TRi.TribeName + " activated against " + TR2.TribeName);
							DipX2.Spys++;
							TRi.DefensiveSpies--;
							// Against a tribe at war (stance 5), the spy's EspionageSabotageHide
							// mode is a random value from 0 to 2.
							if (DipX2.Stance == 5) {if (DETAIL>1)Report("dt.EspionageSabotageHide"); DipX2.EspionageSabotageHide = RandNext(3);}
							if (DETAIL>2)Report("KI Offensive Spy of " + TRi.TribeName + " activated " + DipX2.EspionageSabotageHide + " against " + TR2.TribeName);
							TRi.Diplomacy[tr] = DipX2;
							TR[NPCNr] = TRi;
						}
					}
				}
			}
            
			//Commander, assign leaders
			for (int i = 0; i < L.Count; i++)
			{
				LeaderTyp LT = (LeaderTyp)L[i];
				if (LT.bVisible && !LT.bEliminated && LT.TrNr == NPCNr)
				{
					// Repulsive doubles the fee and Charismatic halves it, so both together leave
					// it unchanged. A leader is hired only when the fee is below a tenth of BC.
					// For example, a fee of 50 with BC 600 passes, since 50 < 60.
					int costs = LT.Costs; if (TRi.Repulsive) costs *= 2; if (TRi.Charismatic) costs /= 2;
					if (costs < TRi.BC/10)
					{
						// Typ 0 leaders go to the first town center with Leader 0, and other
						// leaders go to the first such peon. The fee is paid only once, on first
						// hiring.
						if (LT.Typ == 0)
						{
							for (int j = 0; j < TRi.TownCenter.Count; j++)
								if (!LT.bAssigned)
							{
								TC tc = (TC)TRi.TownCenter[j];
								if (tc.Leader == 0)
								{
									LT.bAssigned = true;
									if (!LT.bHired)
									{
										TRi.BC -= costs;
										LT.bHired = true;
									}
									LT.TcPeNr = j;
									tc.Leader = i;
									TRi.TownCenter[j] = tc;
									Report(TRi.LeaderName  + " assigns " + LT.Name + " to " + tc.Name);
								}
							}
						}
						else
						{
							for (int j = 0; j < TRi.P.Count; j++)
								if (!LT.bAssigned)
							{
								Peon pe = (Peon)TRi.P[j];
								if (pe.Leader == 0)
								{
									LT.bAssigned = true;
									if (!LT.bHired)
									{
										TRi.BC -= costs;
										LT.bHired = true;
									}
									LT.TcPeNr = j;
									pe.Leader = i;
									TRi.P[j] = pe;
									Report(TRi.LeaderName  + " assigns " + LT.Name + " to " + pe.Name);
								}
							}
						}
						L[i] = LT;
						TR[NPCNr] = TRi;
					}
				}
			}
		}

		public void KIGoverment4(int NPCNr)
		{
			//Diplomacy
			int tr = NPCNr;
			Tribe TRi = (Tribe)TR[tr];
			// bWar also becomes true below if any active, contacted tribe other than pirates or
			// Antarans holds stance 5 toward this tribe.
			bool bWar = bApocalypse || bEmpireStrikeBack;
			int bSympatyDelay = 10;
			for (int i = 0; i < Universe.Players; i++)
				if (i != NPCNr)
			{
				Tribe TR3 = (Tribe)TR[i];
				DiplomacyTyp D = (DiplomacyTyp)TR3.Diplomacy[NPCNr];
				if (!TR3.bPirates && !TR3.bAntarans && D.Contact && !TR3.bGameOver && D.Stance == 5) {bWar = true; bSympatyDelay += 10;}
			}
			
			for (int tr2 = 0; tr2 < Universe.Players; tr2++)
				if (tr2 != tr)
			{
				Tribe TR2 = (Tribe)TR[tr2];
				DiplomacyTyp DipX2 = (DiplomacyTyp)TRi.Diplomacy[tr2]; 
				if (!TR2.bPirates && !TR2.bAntarans && DipX2.Contact && !TR2.bGameOver)
				{
					//Basis
					int cp1 = GetTCAlive(tr);
					int cp2 = GetTCAlive(tr2);
					int dipmod = 0;
					// dipmod adds Diplomat / 5 for each living peon of the other tribe that has a
					// leader. Stance 4 also adds that tribe's used command points and alive town
					// centers.
					for (int j = 0; j < TR2.P.Count; j++)
					{
						Peon pe = (Peon)TR2.P[j];
						if (pe.Live > 0 && pe.Leader >= 0)
						{
							LeaderTyp LT = (LeaderTyp)L[pe.Leader];
							dipmod += LT.Diplomat / 5;
						}
					}
					if (DipX2.Stance == 4) {dipmod += TR2.CommandPointsUsed  + cp2; if (DETAIL>1)Report("DiplomacyBonus:" + dipmod);}

					//Sympathy
					if (TR2.bUsedBWeapons) {DipX2.Sympathy = 0; TR2.bUsedBWeapons = false; TR[tr2] = TR2;}
					if (TRi.bNoRoom) {DipX2.Sympathy -= 2;}
					GalaxyStruct g0 = (GalaxyStruct)Universe.Galaxy[0];
					int cpWorld = 0; for (int j = 0; j < Universe.Players; j++) cpWorld += GetTCAlive(j);
					// Sympathy drops by 1 if the other tribe has more alive town centers.
					// Otherwise strength is command points used plus alive centers, compared with
					// a margin of 6 - Difficulty. For example, at Difficulty 3 with dipmod 0, own
					// strength 20 against 15 exceeds 15+3, so sympathy drops. Own 12 against 16
					// falls short of 16 - 3, so it rises.
					if (GetTCAlive(tr2) > GetTCAlive(NPCNr)) {DipX2.Sympathy --; if (DETAIL>2)Report("--" + TR2.TribeName + "-" + DipX2.Sympathy + " " + TR2.CommandPointsUsed);}
					else if (TRi.CommandPointsUsed + cp1 > TR2.CommandPointsUsed + cp2 + (6-Universe.Difficulty) + dipmod) {DipX2.Sympathy --; if (DETAIL>2)Report("-" + TR2.TribeName + "-" + DipX2.Sympathy + " " + TR2.CommandPointsUsed);}
					else if (TRi.CommandPointsUsed + cp1 + (6-Universe.Difficulty) < TR2.CommandPointsUsed + cp2 + dipmod) {DipX2.Sympathy ++; if (DETAIL>2)Report("+" + TR2.TribeName + "+" + DipX2.Sympathy + " " + TR2.CommandPointsUsed);}
					else {if (DETAIL>2)Report(":" + TR2.TribeName + ":" + DipX2.Sympathy + " " + TR2.CommandPointsUsed);}
					// Above difficulty 4, sympathy falls by one more point past round 2000, 3000
					// and 5000, up to 3 per call.
					if (Universe.Difficulty > 4)
					{
						if (Round > 2000) DipX2.Sympathy--;
						if (Round > 3000) DipX2.Sympathy--;
						if (Round > 5000) DipX2.Sympathy--;
					}
					// Sympathy is kept between 0 and 99.
					if (DipX2.Sympathy < 0) DipX2.Sympathy = 0;
					if (DipX2.Sympathy > 60)
					{
						if (DipX2.Sympathy > 99) DipX2.Sympathy = 99;
						// Sympathy above 60 ends a tribute demand (stance 3) by returning to
						// stance 1.
						if (DipX2.Stance == 3){DipX2.Stance = 1; if (tr2 == SpNr-1){AddMsg("The " + TRi.TribeName + " dont't want tribute from you any more.."); AddAudienceMessage("" + (SpNr-1) + ";Lets forget the past..");}}
						if (DipX2.Stance == 5) 
						{
							// The negotiation message fires only on the call where sympathy is
							// exactly 61.
							if (tr2 == SpNr-1 && DipX2.Sympathy == 61)
							{
								AddMsg("The " + TRi.TribeName + " wants to negotiate with you.");
							}
							// Peace is made automatically only with tribes at index SpAnz or
							// higher, and only when their sympathy toward this tribe is also above
							// 60. Both sides then gain 10 and return to stance 1.
							if (tr2 >= SpAnz)
							{
								DiplomacyTyp DipX1 = (DiplomacyTyp)TR2.Diplomacy[tr];
								if (DipX1.Sympathy > 60)
								{
									DipX2.Sympathy += 10; DipX1.Sympathy += 10; DipX2.Stance = 1; DipX1.Stance = 1; TR2.Diplomacy[tr] = DipX1; 
									AddMsg("The " + TR2.TribeName + " and the " + TRi.TribeName + " are now in peace again.");
								}
							}
						}
					}
					//Stance
					int basis = 10;
					// Outside war the war threshold is 30. During war it is 10, and sympathy from
					// 10 to 29 toward a tribe not at stance 3, 4 or 5 produces a 10% tribute
					// demand instead.
					if (!bWar) basis = 30;
					else if (DipX2.Sympathy >= 10 && DipX2.Sympathy < 30 && DipX2.Stance !=3 && DipX2.Stance !=4 && DipX2.Stance !=5)
					{
						//tribute
						DipX2.Stance = 3; if (tr2 == SpNr-1){AddNews(TRi.Race+1+";"+NPCNr+";" + TRi.LeaderName + " of the " + TRi.TribeName); AddMsg("Your empire is pathetic ! Emperor " + TRi.LeaderName + " demands 10% tribute."); AddAudienceMessage("" + (SpNr-1) + ";I demand 10% tribute."); AddAudienceMessage("" + (SpNr-1) + ";Your empire is pathetic !"); PlayLobbySound(CommunicatorBeepssound);}
					}
					if (DipX2.Sympathy < basis)
					{
						//war
						int warships = 0;
						for (int j = 0; j < TRi.P.Count; j++)
						{
							Peon pe = (Peon)TRi.P[j];
							PeonTyp pt = (PeonTyp)PT[pe.Typ];
							// A warship is a living peon with Typ above 3 and engines, looked up
							// in the PT type list.
							if (pe.Typ > 3 && pt.Engines > 0 && pe.Live > 0) warships++;
						}
						// War is only declared when this tribe has at least one warship. Both
						// sides are set to stance 5, trade and research agreements are cancelled,
						// and KI4Attack is started.
						if (DipX2.Stance != 5 && warships > 0)
						{
							DipX2.Stance = 5; DipX2.TradeAgreement = false; DipX2.ResearchAgreement = false;
							DiplomacyTyp DipX1 = (DiplomacyTyp)TR2.Diplomacy[tr];
							DipX1.Stance = 5; DipX1.TradeAgreement = false; DipX1.ResearchAgreement = false;
							TR2.Diplomacy[tr] = DipX1;
							TR[tr2] = TR2;
							if (tr2 == SpNr-1) {AddNews(TRi.Race+1+";"+NPCNr+";" + TRi.LeaderName + " of the " + TRi.TribeName); AddMsg(TRi.LeaderName + " of the " + TRi.TribeName + " declares war on you !"); AddAudienceMessage("" + (SpNr-1) + ";I declare war on you !"); PlayLobbySound(CommunicatorBeepssound);}
							else AddMsg("The " + TR2.TribeName + " and the " + TRi.TribeName + " are now in war.");
							KI4Attack(NPCNr, tr2);
						}
					}
					TRi.Diplomacy[tr2] = DipX2;
				}
			}
			
			// The tribe holding every updated DipX2 is stored back once, after all partners are
			// processed.
			TR[tr] = TRi;
		}		
	}
}
