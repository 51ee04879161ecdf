/*
 * Runs one turn of computer-opponent logic for tribe NPCNr. It moves workers, farmers and
 * researchers between town centers according to food and supernova state, picks a research project
 * when none is running, scraps a surplus freighter, sends spare defensive spies abroad and assigns
 * affordable leaders. Every 20 rounds KIGoverment5 adjusts sympathy and stance toward each known
 * tribe, which can lead to a tribute demand or a war. In the same rounds a tech swap with a random
 * tribe is tried, applied at once or stored as a pending offer. State is shared through the TR
 * tribe list, the L leader list and Universe, and records read from them are written back by index
 * so their changes persist. The nested DiplomacyTyp holds the per-pair diplomacy state used
 * throughout.
 */
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
public partial class ClientGUI1 : System.Windows.Forms.Form
{
/// <summary>
/// Runs its steps in a fixed order, and most steps change at most one unit per call because a
/// shared OK flag stops a loop after its first change. Round 5 runs the setup call, later rounds
/// first run the idle and town-center checks, and rounds before 5 skip all three.
/// </summary>
private void DoKI5(int NPCNr) 
	{
		int Z, P, T, Tech;
		bool OK;
		Tribe T1;
		TC TC1;
		GalaxyStruct G1;
		StarStruct S1;
		PlanetStruct P1;
		//////////////////////////////////////////////////////////////////////////
		// Initialisierung                                                      //
		//////////////////////////////////////////////////////////////////////////
		if (Round == 5) InitKI5(NPCNr);
		if (Round > 5) KICheckIdle5(NPCNr);
		if (Round > 5) KICheckTC5(NPCNr);
		// Read after the setup calls so it includes whatever they stored; T1 is then edited and
		// written back to TR[NPCNr] at several points below.
		T1 = (Tribe)TR[NPCNr];
		//////////////////////////////////////////////////////////////////////////
		// Nahrungsmittel                                                       //
		//////////////////////////////////////////////////////////////////////////
		if ((T1.Food < 0) && (!T1.Lithovore)) 
		{
			// OK is shared by both loops below, so at most one citizen becomes a farmer per call;
			// the researcher search acts only when no worker could be moved.
			OK = false;
			for (Z=0; Z<T1.TownCenter.Count; Z++) 
			{
				if (!OK)
				{ 
					TC1 = (TC)T1.TownCenter[Z];
					G1 = (GalaxyStruct)Universe.Galaxy[TC1.g];
					S1 = (StarStruct)G1.Star[TC1.s];
					P1 = (PlanetStruct)S1.Planet[TC1.p];
					// A worker moves only on a planet with Climate below 5, while the researcher
					// fallback needs Climate below 3. Example: a center with 2 workers on a
					// Climate 4 planet gives up one worker, and the second loop then does nothing.
					if ((TC1.Worker > 0) && (P1.Climate < 5)) 
					{
						if (DETAIL > 2) Report("Work2Farm " + TC1.Name);
						TC1.Worker = TC1.Worker - 1;
						TC1.Farmer = TC1.Farmer + 1;
						OK = true;
					}
					// Stored back even when unchanged, so the list entry always holds the current
					// TC1 record.
					T1.TownCenter[Z] = TC1;
				}
			}
			for (P=0; P<T1.TownCenter.Count; P++) 
			{
				if (!OK)
				{ 
					TC1 = (TC)T1.TownCenter[P];
					G1 = (GalaxyStruct)Universe.Galaxy[TC1.g];
					S1 = (StarStruct)G1.Star[TC1.s];
					P1 = (PlanetStruct)S1.Planet[TC1.p];
					if ((TC1.Researcher > 0) && (P1.Climate < 3)) 
					{
						if (DETAIL > 2) Report("Research2Farm " + TC1.Name);
						TC1.Researcher = TC1.Researcher - 1;
						TC1.Farmer = TC1.Farmer + 1;
						OK = true;
					}
					T1.TownCenter[P] = TC1;
				}
			}
		}
		// With a food surplus above 10, the first town center that has a farmer loses one, and the
		// planet and staff decide where he goes. Example: Mineral 1 with 3 workers sends him to
		// research, and Mineral 1 with 1 worker sends him to work.
		if ((T1.Food > 10) && (!T1.Lithovore)) 
		{
			OK = false;
			for (Z=0; Z<T1.TownCenter.Count; Z++) 
			{
				if (!OK)
				{ 
					TC1 = (TC)T1.TownCenter[Z];
					G1 = (GalaxyStruct)Universe.Galaxy[TC1.g];
					S1 = (StarStruct)G1.Star[TC1.s];
					P1 = (PlanetStruct)S1.Planet[TC1.p];
					if (TC1.Farmer > 0)
					{
						// Planets with Mineral above 1 always get the farmer as a worker; only
						// poorer planets consider research.
						if (P1.Mineral > 1)
						{
							if (DETAIL > 1) Report("Farm2Work " + TC1.Name);
							TC1.Worker = TC1.Worker + 1;
							TC1.Farmer = TC1.Farmer - 1;
							OK = true;
						}
						else if (TC1.Worker > 1) 
						{
							// Reported only when DETAIL exceeds 2, since the inner test against 1
							// is then always true.
							if (DETAIL > 2) if (DETAIL > 1) Report("Farm2Research " + TC1.Name);
							TC1.Researcher = TC1.Researcher + 1;
							TC1.Farmer = TC1.Farmer - 1;
							OK = true;
						}
						else
						{
							if (DETAIL > 2) if (DETAIL > 1) Report("Farm2Work " + TC1.Name);
							TC1.Worker = TC1.Worker + 1;
							TC1.Farmer = TC1.Farmer - 1;
							OK = true;
						}
					}
					T1.TownCenter[Z] = TC1;
				}
			}
		}
		//////////////////////////////////////////////////////////////////////////
		// Supernova?                                                           //
		//////////////////////////////////////////////////////////////////////////
		if (SuperNovaCtr > 0)
		{
			// During a supernova countdown, one worker in the first affected town center becomes a
			// researcher; centers are matched by comparing the star index TC1.s with SuperNova,
			// without checking the galaxy.
			OK = false;
			for (Z=0; Z<T1.TownCenter.Count; Z++)
			{
				if (!OK)
				{ 
					TC1 = (TC)T1.TownCenter[Z];
					G1 = (GalaxyStruct)Universe.Galaxy[TC1.g];
					S1 = (StarStruct)G1.Star[TC1.s];
					P1 = (PlanetStruct)S1.Planet[TC1.p];
					if ((SuperNova == TC1.s) && (TC1.Worker > 0))
					{
						if (DETAIL > 2) Report("Work2Res(NOVA) " + TC1.Name);
						TC1.Worker = TC1.Worker - 1;
						TC1.Researcher = TC1.Researcher + 1;
						OK = true;
					}
					T1.TownCenter[Z] = TC1;
				}
			}
		}
		//////////////////////////////////////////////////////////////////////////
		// Alle Forschungen max?                                               //
		//////////////////////////////////////////////////////////////////////////
		OK = true;
		// OK ends true only when all eight categories have reached level 11 or more. It then gates
		// the research block, which runs only while some category is still below 11.
		for (T=0; T<8; T++) if (T1.Upgrades[T] < 11) OK = false;
		if (OK)
		{
			// With nothing left to research, every researcher in every town center is turned into
			// a worker.
			for (Z=0; Z<T1.TownCenter.Count; Z++) 
			{
				TC1 = (TC)T1.TownCenter[Z];
				TC1.Worker = TC1.Worker + TC1.Researcher;
				TC1.Researcher = 0;
				T1.TownCenter[Z] = TC1;
			}
		}
		//////////////////////////////////////////////////////////////////////////
		// Forschung                                                            //
		//////////////////////////////////////////////////////////////////////////
		if (!OK)
			if (T1.ResearchCategory < 0)
			{
				// A new project is chosen only while ResearchCategory is negative, which means no
				// research is running.
				if (DETAIL > 2) Report("KI5A");
				//////////////////////////////////////////////////////////////////////////
				// Billigstes Kat wählen, im Zweifelsfall zufällig                      //
				//////////////////////////////////////////////////////////////////////////
				Tech = RandNext(8);
				// Finds the cheapest unfinished category by ResearchCost[level, category]. The
				// strict less-than keeps the lowest index on ties, and the random draw above
				// survives only if no category costs less than 100000. Example: costs 300, 200,
				// 200 pick category 1.
				int LowestT = 100000;
				for (T=0; T<8; T++) 
					if (T1.Upgrades[T] < 11 && ResearchCost[T1.Upgrades[T], T] < LowestT) { Tech = T; LowestT=ResearchCost[T1.Upgrades[T], T];}
				// Fixed priorities override the cheapest pick: category 1 while its level is 0,
				// then category 3 while its level is 0, then category 4 until it reaches level 2.
				if (T1.Upgrades[1] == 0) Tech = 1;
				else if (T1.Upgrades[3] == 0) Tech = 3;
				else if (T1.Upgrades[4] < 2) Tech = 4;
				else if (Tech != T1.BannerColor) RandNext(8);
				// An overridden choice can point at a category already at 11; then nothing is
				// started this call and only a report is made.
				if (T1.Upgrades[Tech] < 11)
				{
					int SubTech;
					// A tribe with none of cybernetics, lithovory, a farming bonus or soil
					// enrichment always gets category 6, sub-category 2, whatever Tech is.
					if ((!T1.Cybernetic) && (!T1.Lithovore) && (T1.Farming <= 0) && (!T1.bSoilEnrichment)) 
					{
						// Android Forschung
						T1.ResearchCategory = 6; 
						T1.SubResearchCategory = 2;
					}
					else
					{
						// Tribes with Government 0 or LowG must take category 0. At level 1 the
						// sub-category is forced to 0, and at level 0 Tech is replaced by 0 below
						// while the sub-category is still drawn.
						if (((T1.Government == 0) || (T1.LowG)) && (T1.Upgrades[0] == 1)) 
						{
							T1.ResearchCategory = 0;
							T1.SubResearchCategory = 0;
						}
						else
						{
							if (((T1.Government == 0) || (T1.LowG)) && (T1.Upgrades[0] == 0)) Tech = 0;
							T1.ResearchCategory = Tech;
							// Limit bounds the random sub-category draw. Uncreative tribes use 1,
							// and the extra overrides below are skipped for them.
							int Limit = 3;
							if (T1.Uncreative) Limit = 1;
							//////////////////////////////////////////////////////////////////////////
							// Unterforschung                                                       //
							//////////////////////////////////////////////////////////////////////////
							if (DETAIL > 2) Report("KI3B");
							SubTech = RandNext(Limit);
							//////////////////////////////////////////////////////////////////////////
							// extra Forschungen bei lowg und geologie                              //
							//////////////////////////////////////////////////////////////////////////
							if (!T1.Uncreative)
							{
								// These overrides replace the random sub-category at specific
								// levels. Even and odd tribe numbers get different fuel
								// sub-categories, at category 1 levels 1 and 3.
								if ((T1.LowG) && (Tech == 3) && (T1.Upgrades[3] == 4)) 
								{
									SubTech = 1;
									Report(T1.TribeName + "! LowG Extra Research !");
								}
								if ((NPCNr % 2 == 0) && (Tech == 1) && (T1.Upgrades[1] == 1)) 
								{
									SubTech = 0;
									Report(T1.TribeName + "! Fuel Extra Research  1 !");
								}
								if ((NPCNr % 2 == 1) && (Tech == 1) && (T1.Upgrades[1] == 3)) 
								{
									SubTech = 1;
									Report(T1.TribeName + "! Fuel Extra Research  2 !");
								}
							}
							// Stored before the check below, which falls back to sub-category 0
							// when the Research table holds an empty name for that category, level
							// and sub-category.
							T1.SubResearchCategory = SubTech;
							//////////////////////////////////////////////////////////////////////////
							// Wenn es keine Forschung gibt, dann halt die andere wählen            //
							//////////////////////////////////////////////////////////////////////////
							if (Research[Tech, T1.Upgrades[Tech], SubTech].Length == 0) T1.SubResearchCategory = SubTech = 0;
						}
					}
					// The updated T1 is stored only in this branch, so the chosen category and
					// sub-category persist only here.
					if (DETAIL > 0) Report(T1.TribeName + " R" + T1.Research + " " + Research[T1.ResearchCategory, T1.Upgrades[T1.ResearchCategory], T1.SubResearchCategory]);
					TR[NPCNr] = T1;
				}
				else
					if (DETAIL > 0) Report("KI+" + NPCNr + "techmax" + Tech);
			}
		//////////////////////////////////////////////////////////////////////////
		// Freieren löschen?                                                    //
		//////////////////////////////////////////////////////////////////////////
		if (T1.FreighterTotal - T1.FreighterUsed > 10)
		{
			// When more than 10 freighters are unused, the first living peon of Typ 3 in list
			// order is set to Live 0, one per call.
			OK = false;
			for (P=0; P<T1.P.Count; P++)
			{
				if (!OK) 
				{
					Peon Peon1 = (Peon)T1.P[P];
					if ((Peon1.Typ == 3) && (Peon1.Live > 0)) 
					{
						Peon1.Live = 0;
						T1.P[P] = Peon1;
						OK = true;
						TR[NPCNr] = T1;
						if (DETAIL > 0) Report("KI " + T1.TribeName + " Freighter scrapped.");
					}
				}
			}
		}
		//////////////////////////////////////////////////////////////////////////
		// Allgemein                                                            //
		//////////////////////////////////////////////////////////////////////////
		KIGeneral3(NPCNr);
		//////////////////////////////////////////////////////////////////////////
		// Alle 20 Runden                                                       //
		//////////////////////////////////////////////////////////////////////////
		if (Round % 20 == 0)
		{
			// Runs on every 20th round, including round 0 since 0 % 20 is 0; KIGoverment5 stores
			// its own copy of this tribe into TR.
			KIGoverment5(NPCNr);
			//////////////////////////////////////////////////////////////////////////
			// Handel mit Forschung                                                 //
			//////////////////////////////////////////////////////////////////////////
			if (T1.TechExCat < 0)
			{
				// A swap is tried only when no exchange is pending, that is, when TechExCat is
				// negative. The partner comes from a single random draw, and drawing this tribe
				// itself ends the attempt for this round.
				Z = RandNext(Universe.Players);
				if (Z != NPCNr)
				{
					Tribe Tribe1 = (Tribe)TR[Z];
					if ((!Tribe1.bGameOver) && (!Tribe1.bAntarans) && (!Tribe1.bPirates))
					{
						DiplomacyTyp Dip1a = (DiplomacyTyp)T1.Diplomacy[Z];
						DiplomacyTyp Dip1b = (DiplomacyTyp)Tribe1.Diplomacy[NPCNr];
						// Both sides need contact, and neither may have the other at Stance 5,
						// which KIGoverment5 sets for war.
						if ((Dip1a.Contact) && (Dip1b.Contact) && 
							(Dip1a.Stance != 5) && (Dip1b.Stance != 5))
						{
							if (DETAIL > 0) Report("Ex Tech Request:" + T1.TribeName + "-" + Tribe1.TribeName);
							//////////////////////////////////////////////////////////////////////////
							// Sinnvolle Forschung austüfteln                                       //
							//////////////////////////////////////////////////////////////////////////
							Tech = RandNext(8);
							// Tech is a random category and levels 0 to 10 are scanned; the first
							// level with a complementary pair wins because the !OK guard skips
							// later levels. In a pair each tribe has a sub-category the other
							// lacks, either 0 against 1 or 2 against 1.
							OK = false;
							int Sub1 = -1;
							int Sub2 = -1;
							int S = 0;
							for (T=0; T<11; T++)
							{
								if (!OK)
								{
									if ((T1.Researched[Tech, T, 0]) && (!Tribe1.Researched[Tech, T, 0]) && 
										(!T1.Researched[Tech, T, 1]) && (Tribe1.Researched[Tech, T, 1])) 
									{ OK = true; Sub1 = 0; Sub2 = 1;}
									else if ((T1.Researched[Tech, T, 1]) && (!Tribe1.Researched[Tech, T, 1]) && 
										(!T1.Researched[Tech, T, 0]) && (Tribe1.Researched[Tech, T, 0]))
									{ OK = true; Sub1 = 1; Sub2 = 0;}
									// Not chained to the test above, so when both pairs match at
									// one level the 2-and-1 pair overwrites Sub1 and Sub2.
									// Example: T1 owns subs 0 and 2 at level 4 and the partner
									// only sub 1; the result is Sub1 2, Sub2 1, S 4.
									if ((T1.Researched[Tech, T, 2]) && (!Tribe1.Researched[Tech, T, 2]) && 
										(!T1.Researched[Tech, T, 1]) && (Tribe1.Researched[Tech, T, 1]))
									{ OK = true; Sub1 = 2; Sub2 = 1;}
									else if ((T1.Researched[Tech, T, 1]) && (!Tribe1.Researched[Tech, T, 1]) && 
										(!T1.Researched[Tech, T, 2]) && (Tribe1.Researched[Tech, T, 2])) 
									{ OK = true; Sub1 = 1; Sub2 = 2;}
									if (OK) S = T;
								}
							}
							if (OK)
							{
								// Only the human player at index SpNr-1 is told of the offer, by
								// message, news entry and sound.
								if (SpNr-1 == Z)
								{
									AddMsg(T1.LeaderName + " of the " + T1.TribeName + " wants to exchange the tech of " +
										ResearchTyp[Tech] + " " + Research[Tech, S, Sub1] + " with " + Research[Tech, S, Sub2]);
									AddNews(T1.Race + 1 + ";" + NPCNr + ";Tech Exchange with " + T1.LeaderName + " of the " + T1.TribeName);
									PlayLobbySound(CommunicatorBeepssound);
								}
								if (DETAIL > 0) 
									Report("RecEx" + T1.TribeName + "-" + Tribe1.TribeName + ":" +
										Research[Tech, S, Sub1] + " - " + Research[Tech, S, Sub2]);
								// A partner below SpAnz gets a pending offer stored in this
								// tribe's TechEx fields; any other partner trades at once in the
								// branch below.
								if (Z < SpAnz)
								{
									T1.TechExPartner = Z;
									T1.TechExCat = Tech;
									T1.TechExLvl = S;
									T1.TechExSubCat1 = Sub1;
									T1.TechExSubCat2 = Sub2;
									TR[NPCNr] = T1;
								}
								else
								{
									int TX1 = Z;
									int TX2 = NPCNr;
									Tribe Tribe1a = (Tribe)TR[TX1];
									Tribe Tribe1b = (Tribe)TR[TX2];
									DiplomacyTyp Dip1c = (DiplomacyTyp)Tribe1a.Diplomacy[TX2];
									DiplomacyTyp Dip1d = (DiplomacyTyp)Tribe1b.Diplomacy[TX1];
									// Both sides gain 5 sympathy toward each other, or 10 when the
									// partner Tribe1a is Charismatic; the NPC's own traits do not
									// count here.
									int F = 1;
									if (Tribe1a.Charismatic) F = 2;
									Dip1c.Sympathy = Dip1c.Sympathy + 5*F;
									Dip1d.Sympathy = Dip1d.Sympathy + 5*F;
									Tribe1a.Diplomacy[TX2] = Dip1c;
									Tribe1b.Diplomacy[TX1] = Dip1d;
									int T1Cat = Tech;
									int T1Lvl = S;
									int T1cat1 = Sub1;
									int T2Cat = Tech;
									int T2Lvl = S;
									int T2cat2 = Sub2;
									if ((SpNr-1 == TX1) || (SpNr-1 == TX2)) 
										AddMsg("You trade " + Research[T1Cat, T1Lvl, T1cat1] + "  for " + Research[T2Cat, T2Lvl, T2cat2]);
									//////////////////////////////////////////////////////////////////////////
									//  False=kein Bonus                                                     //
									//////////////////////////////////////////////////////////////////////////
									int T3Research             = Tribe1a.Research; 
									// Each side goes through the same steps. Its research
									// progress, category, sub-category, the level of the traded
									// category and Creative are saved, and the tribe is set to
									// research exactly the traded entry with Research at that
									// entry's full ResearchCost. It is then stored, checked with
									// CheckResearch, reloaded and given its saved values back. The
									// partner receives Sub1 and this tribe Sub2, both at level S
									// of category Tech.
									int T3ResearchCategory     = Tribe1a.ResearchCategory;
									int T3SubResearchCategory  = Tribe1a.SubResearchCategory;
									int T3Upgrade              = Tribe1a.Upgrades[T1Cat];
									bool T3Shareware           = Tribe1a.Creative;
									Tribe1a.ResearchCategory      = T1Cat;
									Tribe1a.SubResearchCategory   = Sub1;
									Tribe1a.Upgrades[Tribe1a.ResearchCategory] = T1Lvl;
									Tribe1a.Research = ResearchCost[Tribe1a.Upgrades[Tribe1a.ResearchCategory], Tribe1a.ResearchCategory];
									Tribe1a.Creative = false;
									// Must be stored before CheckResearch, which receives only the
									// tribe index; reloading afterwards picks up whatever it
									// changed.
									TR[TX1]                    = Tribe1a;
									CheckResearch(TX1, false);
									Tribe1a = (Tribe)TR[TX1];
									Tribe1a.Research           = T3Research;
									Tribe1a.ResearchCategory   = T3ResearchCategory;
									Tribe1a.SubResearchCategory= T3SubResearchCategory;
									Tribe1a.Upgrades[T1Cat] = T3Upgrade;
									Tribe1a.Creative           = T3Shareware;
									// The same save, set-up, check and restore sequence now runs
									// for this tribe with the sub-category it lacks.
									T3Research                 = Tribe1b.Research; 
									T3ResearchCategory         = Tribe1b.ResearchCategory;
									T3SubResearchCategory      = Tribe1b.SubResearchCategory;
									T3Upgrade                  = Tribe1b.Upgrades[T2Cat];
									T3Shareware                = Tribe1b.Creative;
									Tribe1b.ResearchCategory      = T2Cat;
									Tribe1b.SubResearchCategory   = Sub2;
									Tribe1b.Upgrades[Tribe1b.ResearchCategory] = T2Lvl;
									Tribe1b.Research = ResearchCost[Tribe1b.Upgrades[Tribe1b.ResearchCategory], Tribe1b.ResearchCategory];
									Tribe1b.Creative           = false;
									TR[TX2]                    = Tribe1b;
									CheckResearch(TX2, false);
									Tribe1b = (Tribe)TR[TX2];
									Tribe1b.Research           = T3Research;
									Tribe1b.ResearchCategory   = T3ResearchCategory;
									Tribe1b.SubResearchCategory= T3SubResearchCategory;
									Tribe1b.Upgrades[T2Cat] = T3Upgrade;
									Tribe1b.Creative           = T3Shareware;
									//////////////////////////////////////////////////////////////////////////
									// Handel Verarbeitung                                                  //
									//////////////////////////////////////////////////////////////////////////
									Tribe1b.TechExCat = -1;
									// TechExCat is cleared on the freshly loaded record, and both
									// records are stored last so the restored fields persist.
									TR[TX1] = Tribe1a;
									TR[TX2] = Tribe1b;
								}
							}
						}
					}
				}
			}
		}
			//////////////////////////////////////////////////////////////////////////
			// Spyangriffe                                                          //
			//////////////////////////////////////////////////////////////////////////
			int F1 = 0;
			// Spare defensive spies go abroad while more than 1 + alive town centers / 8 (integer
			// division) remain. There are at most nine attempts, because F1 is pre-incremented and
			// tested against 10. Example: 20 alive centers give a threshold of 3, so 5 spies send
			// at most 2 abroad.
			while ((T1.DefensiveSpies > 1 + GetTCAlive(NPCNr)/8) && (++F1 < 10))
			{
				Z = RandNext(Universe.Players); 
				if (Z!=NPCNr)
				{
					Tribe Tribe1 = (Tribe)TR[Z];
					if ((!Tribe1.bGameOver) && (!Tribe1.bAntarans) && (!Tribe1.bPirates))
					{
						DiplomacyTyp Dip1 = (DiplomacyTyp)T1.Diplomacy[Z];
						// A target needs contact and fewer than 10 spies already placed; a draw
						// that fails still uses up one of the nine attempts.
						if ((Dip1.Spys < 10) && (Dip1.Contact))
						{
							if (DETAIL > 1) Report("KI Offensive Spy of " + T1.TribeName + " activated against " + Tribe1.TribeName);
							Dip1.Spys++;
							T1.DefensiveSpies--;
							//////////////////////////////////////////////////////////////////////////
							// Krieg -> ziivilisationen                                             //
							//////////////////////////////////////////////////////////////////////////
							if (Dip1.Stance == 5) 
							{
								if (DETAIL > 1) Report("dt.EspionageSabotageHide");
								// At war the mode is drawn at random; otherwise it is reset to 0.
								Dip1.EspionageSabotageHide = RandNext(2);
							}
							else
								Dip1.EspionageSabotageHide = 0;
							if (DETAIL > 2) Report("KI Offensive Spy of " + T1.TribeName +
								" activated " + Dip1.EspionageSabotageHide + " against " + Tribe1.TribeName);
							// Stored on each success. The while condition reads T1 directly, so
							// the lowered DefensiveSpies also brings the loop to its end.
							T1.Diplomacy[Z] = Dip1;
							TR[NPCNr] = T1;
						}
					}
				}

			}
			//////////////////////////////////////////////////////////////////////////
			// Regierungschefs                                                      //
			//////////////////////////////////////////////////////////////////////////
			for (Z=0; Z<L.Count; Z++)
			{
				LeaderTyp L1 = (LeaderTyp)L[Z];
				// Only visible, not eliminated leaders of this tribe are considered; an already
				// assigned leader keeps its post because both loops test bAssigned.
				if ((L1.bVisible) && (!L1.bEliminated) && (L1.TrNr == NPCNr))
				{
					// Cost is doubled for Repulsive and halved with integer division for
					// Charismatic tribes, and the leader is taken only if that cost is below a
					// tenth of BC. Example: cost 50 with BC 600 passes (50 < 60), but a Repulsive
					// tribe would need 100 < 60 and fails.
					int Costs = L1.Costs;
					if (T1.Repulsive) Costs = Costs * 2;
					if (T1.Charismatic) Costs = Costs / 2;
					if (Costs < T1.BC/10)
					{
						// Typ 0 leaders go to the first town center with Leader 0, and other types
						// to the first peon with Leader 0. Payment is taken once, only while
						// bHired is still false.
						if (L1.Typ == 0)
						{
							for (P=0; P<T1.TownCenter.Count; P++)
							{
								if (!L1.bAssigned) 
								{
									TC1 = (TC)T1.TownCenter[P];
									if (TC1.Leader == 0) 
									{
										L1.bAssigned = true;
										if (!L1.bHired)
										{
											T1.BC = T1.BC - Costs;
											L1.bHired = true;
										}
										L1.TcPeNr = P;
										// The leader's list index Z is stored on the post, and the
										// post's slot index is stored in TcPeNr.
										TC1.Leader = Z; 
										T1.TownCenter[P] = TC1;
										Report(T1.LeaderName + " assigns " + L1.Name + " to " + TC1.Name);
									} 
								}
							}
						}
						else
						{
							for (P=0; P<T1.P.Count; P++)
							{
								if (!L1.bAssigned)
								{
									Peon Peon1 = (Peon)T1.P[P];
									if (Peon1.Leader == 0) 
									{
										L1.bAssigned = true;
										if (!L1.bHired)
										{
											T1.BC = T1.BC - Costs;
											L1.bHired = true;
										}
										L1.TcPeNr = P;
										Peon1.Leader = Z; 
										T1.P[P] = Peon1;
										Report(T1.LeaderName + " assigns " + L1.Name + " to " + Peon1.Name);
									} 
								}
							}
						}
						// Stored even when no free post was found; BC is then unchanged and
						// bAssigned stays false, leaving the leader for a later round.
						L[Z] = L1;
						TR[NPCNr] = T1;
					}
				}
			}
		//////////////////////////////////////////////////////////////////////////
		// Ende                                                                 //
		//////////////////////////////////////////////////////////////////////////
	}
//----------------------------------------------------------------------------
public void KIGoverment5(int NPCNr)
{
	//////////////////////////////////////////////////////////////////////////
	// Friedenmachen                                                        //
	//////////////////////////////////////////////////////////////////////////
	int Z, P, CmdALL;
	// Recomputes this tribe's sympathy toward every other tribe it has contact with, other than
	// pirates, Antarans and tribes out of the game, and then derives the stance. The edited
	// DiplomacyTyp is stored per tribe, and the whole tribe record is stored once at the end.
	int TrNr                                = NPCNr;
	Tribe MyTribe                            = (Tribe)TR[TrNr];
	for (Z=0; Z<Universe.Players; Z++)
	{
		if (Z != TrNr)
		{
			Tribe OtherTribe                = (Tribe)TR[Z];
			DiplomacyTyp Dip1         = (DiplomacyTyp)MyTribe.Diplomacy[Z];
			if ((!OtherTribe.bPirates) && (!OtherTribe.bAntarans) && (Dip1.Contact) && (!OtherTribe.bGameOver))
			{
				//////////////////////////////////////////////////////////////////////////
				// Command points used                                                  //
				//////////////////////////////////////////////////////////////////////////
				CmdALL             = GetTCAlive(TrNr); 
				// CmdALL and CmdEN are the alive town-center counts of the two sides. LP adds
				// Diplomat/5 for each living peon of the other tribe whose leader index is 0 or
				// more.
				int CmdEN          = GetTCAlive(Z);
				int LP             = 0;
				for (P=0; P<OtherTribe.P.Count; P++)
				{
					Peon Peon1 = (Peon)OtherTribe.P[P];
					if ((Peon1.Live > 0) && (Peon1.Leader >= 0))
					{
						LeaderTyp Leader1 = (LeaderTyp)L[Peon1.Leader];
						LP                = LP + Leader1.Diplomat/5;
					}
				}
				// Under a Stance 4 pact the other tribe's strength is added into LP as well, which
				// raises its side of the comparison below.
				if (Dip1.Stance == 4) 
				{
					LP          = LP + OtherTribe.CommandPointsUsed + CmdEN;
					if (DETAIL > 1) Report("DiplomacyBonus:" + LP);
				}
				// Use of B weapons wipes sympathy to 0 and clears the flag on the other tribe,
				// which is stored at once.
				if (OtherTribe.bUsedBWeapons) {Dip1.Sympathy = 0; OtherTribe.bUsedBWeapons = false; TR[Z] = OtherTribe;}
				//////////////////////////////////////////////////////////////////////////
				// Anzahl Völker                                                        //
				//////////////////////////////////////////////////////////////////////////
				int P1= 0;
				// P1 counts the tribes still in the game among the first Players-2 slots; P1/2 is
				// integer division, so 3 living tribes give a factor of 1.
				for (P=0; P<Universe.Players-2; P++) 
				{
					Tribe CountTribe                     = (Tribe)TR[P];
					if (!CountTribe.bGameOver) P1++;
				}
				//////////////////////////////////////////////////////////////////////////
				// Platzmangel                                                          //
				//////////////////////////////////////////////////////////////////////////
				if (MyTribe.bNoRoom) 
				{
					// A tribe marked bNoRoom loses 2 sympathy toward everyone at each update.
					Dip1.Sympathy = Dip1.Sympathy - 2;
				}
				//////////////////////////////////////////////////////////////////////////
				// Zu großes Volk                                                       //
				//////////////////////////////////////////////////////////////////////////
				int All            = 0;
				// A tribe holding more than a fifth of all alive town centers loses 1 sympathy and
				// skips the comparison below. Example: with 100 centers in total, 21 or more
				// counts as too large.
				for (P=0; P<Universe.Players; P++) All = All + GetTCAlive(P);
				if (GetTCAlive(Z) > All / 5)
				{
					Dip1.Sympathy = Dip1.Sympathy - 1.0F;
					if (DETAIL > 2) Report("--" + OtherTribe.TribeName + "-" + Dip1.Sympathy + " " + OtherTribe.CommandPointsUsed);
				}
				else
				{
					//////////////////////////////////////////////////////////////////////////
					// Sympathie erniedrigen                                                //
					//////////////////////////////////////////////////////////////////////////
					if (MyTribe.CommandPointsUsed + CmdALL > OtherTribe.CommandPointsUsed*(P1/2) 
						+ CmdEN + 6-Universe.Difficulty + LP)
					{
						// Own command points plus centers are compared with the other side's
						// weighted command points, centers and LP, with a dead band of 6 -
						// Difficulty. Example at Difficulty 3 with the other side at 15: own 20
						// exceeds 18 and loses 1, own 10 gives 13 < 15 and gains 1, own 16 changes
						// nothing.
						Dip1.Sympathy = Dip1.Sympathy - 1;
						if (DETAIL > 2)
							Report("-" + OtherTribe.TribeName + "-" + Dip1.Sympathy + " " + OtherTribe.CommandPointsUsed);
					}
					else
					{
						//////////////////////////////////////////////////////////////////////////
						// Sympathie erhöhen                                                    //
						//////////////////////////////////////////////////////////////////////////
						if (MyTribe.CommandPointsUsed + CmdALL + 6-Universe.Difficulty < OtherTribe.CommandPointsUsed*(P1/2) 
							+ CmdEN +LP)
						{
							Dip1.Sympathy = Dip1.Sympathy + 1;
							if (DETAIL > 2)
								Report("+" + OtherTribe.TribeName + "+" + Dip1.Sympathy + " " + OtherTribe.CommandPointsUsed);
						}
						else
							if (DETAIL > 2) Report(":" + OtherTribe.TribeName + ":" + Dip1.Sympathy  + " " + OtherTribe.CommandPointsUsed);
					}
				}
				//////////////////////////////////////////////////////////////////////////
				// Malus in higher difficulties                                         //
				//////////////////////////////////////////////////////////////////////////
				if (Universe.Difficulty > 4)
				{
					// Above Difficulty 4, sympathy drops by one more after each of rounds 1000,
					// 2000 and 3000, so late in the game up to 3 per update.
					if (Round > 1000) Dip1.Sympathy = Dip1.Sympathy - 1;
					if (Round > 2000) Dip1.Sympathy = Dip1.Sympathy - 1;
					if (Round > 3000) Dip1.Sympathy = Dip1.Sympathy - 1;
				}
				//////////////////////////////////////////////////////////////////////////
				// Check stance                                                         //
				//////////////////////////////////////////////////////////////////////////
				if (Dip1.Sympathy  < 0) Dip1.Sympathy = 0;
				// Sympathy is first floored at 0. Above 60 it is capped at 99, a tribute demand
				// (Stance 3) turns back to peace, and an existing war may end.
				if (Dip1.Sympathy  > 60) 
				{
					if (Dip1.Sympathy  > 99) Dip1.Sympathy = 99;
					if (Dip1.Stance == 3) 
					{
						Dip1.Stance               = 1;
						if (Z == SpNr-1)
						{
							AddMsg("The " + MyTribe.TribeName + " dont't want tribute from you any more..");
							AddAudienceMessage(""+(SpNr-1)+";Lets forget the past..");
						}
					}
					if (Dip1.Stance == 5) 
					{
						// The human is told only when sympathy equals exactly 61.
						if ((Z == SpNr-1) && (Dip1.Sympathy == 61)) 
							AddMsg("The " + MyTribe.TribeName + " wants to negotiate with you.");
						// Peace with a computer tribe at index SpAnz or above also needs that
						// tribe's sympathy back above 60; then both sympathies rise by 10 and both
						// stances become 1.
						if (Z >= SpAnz)
						{
							DiplomacyTyp Dip2    = (DiplomacyTyp)OtherTribe.Diplomacy[TrNr];
							if (Dip2.Sympathy > 60) 
							{
								Dip1.Sympathy        = Dip1.Sympathy + 10;
								Dip2.Sympathy        = Dip2.Sympathy + 10;
								Dip1.Stance          = 1;
								Dip2.Stance          = 1;
								OtherTribe.Diplomacy[TrNr]    = Dip2;
								AddMsg("The " + OtherTribe.TribeName + " and the " + MyTribe.TribeName + " are now in peace again.");
							}
						}
					}
				}
				// Sympathy from 10 up to below 30 turns any stance other than tribute, pact or war
				// into a tribute demand (Stance 3).
				if ((Dip1.Sympathy >= 10) && (Dip1.Sympathy < 30) && 
					(Dip1.Stance != 3) && (Dip1.Stance != 4) && (Dip1.Stance != 5))
				{
					Dip1.Stance       = 3;
					if (Z == SpNr-1) 
					{
						AddNews(MyTribe.Race + 1 + ";" + TrNr + ";" + MyTribe.LeaderName + " of the " + MyTribe.TribeName);
						AddMsg("Your empire is pathetic ! Emperor " + MyTribe.LeaderName + " demands 10% tribute.");
						AddAudienceMessage(""+(SpNr-1)+";I demand 10% tribute.");
						AddAudienceMessage(""+(SpNr-1)+";Your empire is pathetic !");
						PlayLobbySound(CommunicatorBeepssound);
					}
				}
				//////////////////////////////////////////////////////////////////////////
				// Sympathie unter 1 = Krieg                                            //
				//////////////////////////////////////////////////////////////////////////
				if (Dip1.Sympathy < 1) 
				{
					// War needs sympathy below 1 and more than 2 living own peons with Typ above 3
					// and Engines above 0, as read from the PT type table.
					int X                 = 0;
					for (P=0; P<MyTribe.P.Count; P++)
					{
						Peon Peon1 = (Peon)MyTribe.P[P];
						PeonTyp pt1 = (PeonTyp)PT[Peon1.Typ];
						if ((Peon1.Typ > 3) && (pt1.Engines > 0) && (Peon1.Live > 0))
						{
							X++;
						}
					}
					if ((Dip1.Stance != 5) && (X > 2)  && (Dip1.Stance != 5))
					{
						// War is set on both sides and both trade and research agreements are
						// cancelled; the other tribe is stored before KI3Attack starts the attack.
						Dip1.Stance       = 5;
						Dip1.TradeAgreement = false;
						Dip1.ResearchAgreement = false;
						DiplomacyTyp Dip2 = (DiplomacyTyp)OtherTribe.Diplomacy[TrNr];
						Dip2.Stance       = 5;
						Dip2.TradeAgreement = false;
						Dip2.ResearchAgreement = false;
						OtherTribe.Diplomacy[TrNr] = Dip2;
						TR[Z]                 = OtherTribe;
						if (Z == SpNr-1)
						{
							AddNews(MyTribe.Race + 1 + ";" + TrNr + ";" + MyTribe.LeaderName + " of the " + MyTribe.TribeName);
							AddMsg(MyTribe.LeaderName + " of the " + MyTribe.TribeName + " declares war on you !");
							AddAudienceMessage(""+(SpNr-1)+";I declare war on you !");
							PlayLobbySound(CommunicatorBeepssound);
						}
						else
							AddMsg("The " + OtherTribe.TribeName + " and the " + MyTribe.TribeName + " are now in war.");
						KI3Attack(NPCNr, Z);
					}
				}
				// Stored on every pass so the changes reach this tribe's copy, which is written to
				// TR once after the loop.
				MyTribe.Diplomacy[Z] = Dip1;
			}
		}
	}
	TR[TrNr]   = MyTribe;
}

	/// <summary>
	/// A value type, so a copy read from a collection must be stored back for its changes to
	/// persist.
	/// </summary>
	public struct Bonus
	{
		public int        Typ;
		public int        x;
		public int        xx;
		public int        y;
		public int        dir;
		public int        Round;
		public string      Score;
	};

		/// <summary>
		/// Kept in Tribe.Diplomacy, indexed by the other tribe's number. As a struct it is copied
		/// out, edited and stored back. The code above only adds Spys while fewer than 10 are
		/// placed, and resets EspionageSabotageHide to 0 outside war.
		/// </summary>
		public struct DiplomacyTyp
		{
			public bool       Contact;
			public float      Sympathy;			 // 0 ... 99
			public int        Stance;				 // 0 Amb, 1 Peace, 2 ?, 3 Tribute, 4 Pact, 5 War 
			public bool       TradeAgreement;
			public bool       ResearchAgreement;
			public int        EspionageSabotageHide; // 0 offense, 1 def+off, 
			public int        Spys;                  // Wieviele Spione im Ausland (defensiv+offensiv)
		};

/// <summary>
/// Each member has an explicit value and the values run from 0 to 63 without gaps, so reordering
/// the members keeps the numbers.
/// </summary>
public enum Building
	{
		TradeGoods = 0, 
		Spy = 1, 
		Starbase = 2, 
		Battlestation = 3, 
		Starfortress = 4, 
		MarineBarracks = 5, 
		AutomatedFactories = 6, 
		ResearchLab = 7, 
		HydroponicFarms = 8, 
		FighterGarrison = 9, 
		SubterranFarms = 10, 
		RoboMinerPlant = 11, 
		RoboticFactory = 12, 
		DeepCoreMining = 13, 
		PlanetarySuperComputer = 14, 
		AutoLab = 15, 
		Biospheres = 16, 
		Spaceport = 17, 
		PollutionPreprocessor = 18, 
		AtmosphericRenewer = 19, 
		SoilEnrichment = 20, 
		GravityGenerator = 21, 
		GroundBatteries = 22, 
		MissileBase = 23, 
		RadiationShield = 24, 
		FLuxShield = 25, 
		Barriershield = 26, 
		StellarConverter = 27, 
		SpaceAcademy = 28, 
		AstroUniversity = 29, 
		WeatherControlSystem = 30, 
		PlanetaryStockExchange = 31, 
		CloningCenter = 32, 
		Terraforming = 33, 
		HoloSimulator = 34, 
		PleasureDome = 35, 
		GalacticCyberNet = 36, 
		ArtemisSystemNet = 37, 
		CoreWasteDumps = 38, 
		DimensionPortal = 39, 
		ArmorBarracks = 40, 
		ArtifcialPlanet = 41, 
		Recyclotron = 42, 
		AndroidFarmer = 43, 
		AndroidResearcher = 44, 
		AndroidWorker = 45, 
		FoodReplicators = 46, 
		AlienManagementCenter = 47, 
		GayaTransformation = 48, 
		WarpInterdictor = 49, 
		LensMan1 = 50, 
		LensMan2 = 51, 
		LensMan3 = 52, 
		AstroMech = 53, 
		SpaceEel = 54, 
		SpaceCrystal = 55, 
		SpaceAmoebea = 56, 
		SpaceHydra = 57,
		SpaceDragon = 58,
		MindShield = 59,
		Capitol = 60,
		BorgCube = 61,
		MetallSphere = 62,
		Housing = 63
	};

	/// <summary>
	/// Static, so one Mutex object is shared by all ClientGUI1 instances; it is created when the
	/// class is initialised.
	/// </summary>
	public static Mutex mut2 = new Mutex();
}
}
