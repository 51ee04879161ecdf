/*
 * Runs one turn of decision-making for the computer-controlled tribe at index NPCNr in TR. DoKI3
 * first runs set-up or idle and town-center checks, depending on the round. It then shifts one
 * worker, farmer or researcher at a time according to food and a pending supernova, and picks a
 * new research target. It also retires one spare freighter, may turn a defensive spy into an
 * offensive one, and assigns affordable leaders. Every 20th round it calls KIGoverment, which
 * moves sympathy and stance toward each contacted tribe and calls KI3Attack when it declares war.
 * Every change is made on a local value and then written back into TR, L or the owning list.
 */
using System;
using System.Windows.Forms;
     
namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// NPCNr is used as the tribe's index into TR and into other tribes' Diplomacy lists.
        /// Before round 5 only the later steps run, with no InitKI3, KICheckIdle3 or KICheckTC3
        /// call.
        /// </summary>
        private void DoKI3(int NPCNr)
        {
            int x, y;
            Tribe Npc,Npc2;
            bool einmal;
            TC TCNpc;
            GalaxyStruct G;
            StarStruct S;
            PlanetStruct Pl;
            bool UpgradeMax;
            
            //KI Grundvoraussetzungen
            if (Round == 5)
            {
            	// InitKI3 runs in round 5 only, one round before the idle and town-center checks
            	// start.
            	InitKI3(NPCNr);
            }

            if (Round > 5)
            {
            	//Idle
                KICheckIdle3(NPCNr);
            	//Town Centers
            	KICheckTC3(NPCNr);
            }
            //global die temporäre Variable wieder verwendbar machen.
            Npc = (Tribe)TR[NPCNr];
            
            //TownCenter Arbeiter-Farmer Wechsel

            if ((Npc.Food < 0) && (! Npc.Lithovore))
            {
                // The flag is shared by both passes, so at most one person in one town center
                // becomes a farmer per call while food is negative.
                einmal = false;
                // After the flag is set, the remaining iterations do nothing, so the first town
                // center in list order that qualifies gets the change.
                for (x = 0; x < Npc.TownCenter.Count; x++)
                {
                    if (einmal == false)
                    {
                        TCNpc = (TC)Npc.TownCenter[x];
                        G = (GalaxyStruct)Universe.Galaxy[TCNpc.g];
                        S = (StarStruct)G.Star[TCNpc.s];
                        Pl = (PlanetStruct)S.Planet[TCNpc.p];
                        // Workers are moved only on planets with Climate below 5. Researchers, in
                        // the next pass, are moved only where Climate is below 3.
                        if ((TCNpc.Worker > 0) && (Pl.Climate < 5))
                        {
                            if (DETAIL > 2) Report("Work2Farm " + TCNpc.Name);
                            TCNpc.Worker--;
                            TCNpc.Farmer++;
                            einmal = true;
                        }
                        // The entry is stored back on every iteration, whether it changed or not.
                        Npc.TownCenter[x] = TCNpc;
                    }
                }
                // This researcher pass only has an effect when the worker pass found no town
                // center to change.
                for (x = 0; x < Npc.TownCenter.Count; x++)
                {
                    if (einmal == false)
                    {
                        TCNpc = (TC)Npc.TownCenter[x];
                        G = (GalaxyStruct)Universe.Galaxy[TCNpc.g];
                        S = (StarStruct)G.Star[TCNpc.s];
                        Pl = (PlanetStruct)S.Planet[TCNpc.p];
                        if ((TCNpc.Researcher > 0) && (Pl.Climate < 3))
                        {
                            if (DETAIL > 2) Report("Research2Farm " + TCNpc.Name);
                            TCNpc.Researcher--;
                            TCNpc.Farmer++;
                            einmal = true;
                        }
                        Npc.TownCenter[x] = TCNpc;
                    }
                }
            }

            // Food between 0 and 10 triggers neither block. Above 10, one farmer leaves the first
            // town center that has any farmers.
            if ((Npc.Food > 10) && (! Npc.Lithovore))
            {
                einmal = false;
                for (x = 0; x < Npc.TownCenter.Count; x++)
                {
                    if (einmal == false)
                    {
                        TCNpc = (TC)Npc.TownCenter[x];
                        G = (GalaxyStruct)Universe.Galaxy[TCNpc.g];
                        S = (StarStruct)G.Star[TCNpc.s];
                        Pl = (PlanetStruct)S.Planet[TCNpc.p];
                        if (TCNpc.Farmer > 0)
                        {
                            // Destination of the freed farmer: with Mineral above 1 it becomes a
                            // worker; otherwise a researcher if the center already has a worker,
                            // else a worker. Example: Mineral 1 and Worker 2 gives Farm2Research,
                            // while Mineral 1 and Worker 0 gives Farm2Work.
                            if (Pl.Mineral > 1)
                            {
                                if (DETAIL > 2) Report("Farm2Work " + TCNpc.Name);
                                TCNpc.Worker++;
                                TCNpc.Farmer--;
                                einmal = true;
                            }
                            else if (TCNpc.Worker > 0)
                            {
                                if (DETAIL > 2) Report("Farm2Research " + TCNpc.Name);
                                TCNpc.Researcher++;
                                TCNpc.Farmer--;
                                einmal = true;
                            }
                            else
                            {
                                if (DETAIL > 2) Report("Farm2Work " + TCNpc.Name);
                                TCNpc.Worker++;
                                TCNpc.Farmer--;
                                einmal = true;
                            }
                        }
                        Npc.TownCenter[x] = TCNpc;
                    }
                }
            }

            //Supernova-Flucht
            if (SuperNovaCtr > 0)
            {
                // While SuperNovaCtr is positive, one worker per call moves to research in the
                // first town center that sits on the star index held in SuperNova.
                einmal = false;
                for (x = 0; x < Npc.TownCenter.Count; x++)
                {
                    if (einmal == false)
                    {
                        TCNpc = (TC)Npc.TownCenter[x];
                        G = (GalaxyStruct)Universe.Galaxy[TCNpc.g];
                        S = (StarStruct)G.Star[TCNpc.s];
                        Pl = (PlanetStruct)S.Planet[TCNpc.p];
                        // Only the star index s is compared here. The galaxy index g is not
                        // checked.
                        if (SuperNova == TCNpc.s)
                        {
                            if (TCNpc.Worker > 0)
                            {
                                if (DETAIL > 2) Report("Work2Res(NOVA) " + TCNpc.Name);
                                TCNpc.Worker--;
                                TCNpc.Researcher++;
                                einmal = true;
                            }
                        }
                        Npc.TownCenter[x] = TCNpc;
                    }
                }
            }

            //ResearchCategory
            UpgradeMax = true;
            // Categories 0 to 7 are checked. UpgradeMax stays true only if every one of the eight
            // has reached level 11 or more.
            for (x = 0; x <= 7; x++)
            {
                if (Npc.Upgrades[x] < 11)
                {
                    UpgradeMax = false;
                }
            }

            //Alle bis Max entwickelt
            if (UpgradeMax)
            {
                // Once every category is maxed, all researchers in every town center are merged
                // into workers. This repeats on each call.
                for (x = 0; x < Npc.TownCenter.Count; x++)
                {
                    TCNpc = (TC)Npc.TownCenter[x];
                    TCNpc.Worker = TCNpc.Worker + TCNpc.Researcher;
                    TCNpc.Researcher = 0;
                    Npc.TownCenter[x] = TCNpc;
                }
            }

            // A new research target is chosen only when research is not maxed and ResearchCategory
            // is negative. Otherwise the current choice is kept.
            if ((UpgradeMax == false) && (Npc.ResearchCategory < 0))
            {
                if (DETAIL > 2) Report("KI3A");
                // The random category is overridden in priority order: category 1 while its level
                // is 0, else category 3 while its level is 0, else category 4 while its level is
                // below 2.
                y = RandNext(8);
                if (Npc.Upgrades[1] == 0) y = 1;
                else if (Npc.Upgrades[3] == 0) y = 3;
                else if (Npc.Upgrades[4] < 2) y = 4;
                // If the chosen category is already at level 11, nothing is picked and
                // ResearchCategory stays negative, so another random pick happens on the next
                // call.
                if (Npc.Upgrades[y] < 11)
                {
                    // A tribe with none of these traits and with Farming at 0 or below always
                    // targets category 6, sub-choice 2, whatever y holds.
                    if ((Npc.Cybernetic == false) && (Npc.Lithovore == false) && (Npc.Farming <= 0f)
                        && (Npc.bSoilEnrichment == false) && (Npc.Uncreative == false))
                    {
                            Npc.ResearchCategory = 6;
                            Npc.SubResearchCategory = 2;
                    }
                    else
                    {
                        //KI immer erst Soft-Culture beginnen
                        if (((Npc.Government == 0) || (Npc.LowG)) && (Npc.Upgrades[0] == 1))
                        {
                            // With Government 0 or LowG, category 0 sub-choice 0 is forced while
                            // its level is exactly 1.
                            Npc.ResearchCategory = 0;
                            Npc.SubResearchCategory = 0;
                        }
                        else
                        {
                            if (((Npc.Government == 0) || (Npc.LowG)) && (Npc.Upgrades[0] == 0))
                            {
                                // At category-0 level 0 the category is forced to 0 as well, but
                                // the sub-choice is still drawn at random below.
                                y = 0;
                            }
                            Npc.ResearchCategory = y;
                            // x is the argument to RandNext for the sub-choice: 3 normally, 1 for
                            // an Uncreative tribe.
                            x = 3;
                            if (Npc.Uncreative) x = 1;
                            if (DETAIL > 2) Report("KI3B");
                            y = RandNext(x);
                            if (Npc.Uncreative == false)
                            {
                            	// The extra-research overrides look at the sub-choice and at
                            	// levels of categories 3 and 1, whichever category was chosen.
                            	// Even tribe numbers and odd tribe numbers use different rules for
                            	// category 1.
                            	if (Npc.LowG && y == 3 && Npc.Upgrades[3] == 4)
                                {
                                	y = 1;  //Extra Research
                                	Report(Npc.TribeName + "! LowG Extra Research !");
                                }
                                // Example: an even NPCNr that drew sub-choice 1 while Upgrades[1]
                                // is 1 switches to sub-choice 0.
                                if (NPCNr % 2 == 0 && y == 1 && Npc.Upgrades[1] == 1)
                                {
                            		y = 0;  //Extra Research
                            		Report(Npc.TribeName + "! Fuel Extra Research  1 !");
                                }
                                // For odd tribe numbers at Upgrades[1] equal to 3, this branch
                                // keeps sub-choice 1 and only adds the report.
                                if (NPCNr % 2 == 1 && y == 1 && Npc.Upgrades[1] == 3)
                                {
                                	y = 1;  //Extra Research
                                	Report(Npc.TribeName + "! Fuel Extra Research  2 !");
                        		}

                            }
                            Npc.SubResearchCategory = y;
                            // The Research name table is indexed by category, the tribe's current
                            // level in that category, and sub-choice. An empty name at that slot
                            // makes the code fall back to sub-choice 0. Example: category 2 at
                            // level 5 with sub-choice 2 and an empty entry becomes sub-choice 0.
                            if (Research[Npc.ResearchCategory, Npc.Upgrades[Npc.ResearchCategory], Npc.SubResearchCategory].Length == 0)
                            {
                                Npc.SubResearchCategory = y = 0;
                            }
                        }
                    }
                    if (DETAIL > 0) Report(Npc.TribeName + " " + Research[Npc.ResearchCategory,
                            Npc.Upgrades[Npc.ResearchCategory], Npc.SubResearchCategory]);
                    // The chosen category and sub-choice take effect only once the tribe is stored
                    // back into TR.
                    TR[NPCNr] = Npc;
                }
                else
                {
		            // Reached when the selected category was already at level 11. y names the
		            // category that was rejected.
		            if (DETAIL > 0) Report("KI+" + NPCNr + "techmax" + y);
                }
            }
			
            //scrap Freighters
        	if (Npc.FreighterTotal - Npc.FreighterUsed > 10)
        	{
    			// More than 10 unused freighters triggers this. One living unit of Typ 3 per call
    			// has its Live set to 0.
    			einmal = false;
    			for (x = 0; x < Npc.P.Count; x++)
    			{
    				if (einmal == false)
    				{
    					var Pe = (Peon)Npc.P[x];
    					if ((Pe.Typ == 3) && (Pe.Live > 0))
    					{
    						Pe.Live = 0;
    						Npc.P[x] = Pe;
    						einmal = true;
    						TR[NPCNr] = Npc;
    						if (DETAIL > 0) Report("KI " + Npc.TribeName + " Freighter scrapped.");
    					}
    				}
    			}
        	}
        	
            // KIGeneral3 runs every turn, between the per-turn adjustments above and the 20-round
            // diplomacy block below.
            KIGeneral3(NPCNr);

            //Dinge die nur aller X Runden sein müssen.
            if (Round % 20 == 0)
            {
                //Regierung
                KIGoverment(NPCNr);
                //Techexchange
                //wenn bereit
                if (Npc.TechExCat < 0)
                {
                    // Only a tribe whose TechExCat is negative, meaning no exchange is pending,
                    // looks for a partner. The partner is drawn with RandNext(Universe.Players -
                    // 2), and drawing itself ends the attempt for this cycle.
                    int TradeRace = RandNext(Universe.Players - 2);
                    //wenn noch am leben und Kontakt
                    if (TradeRace != NPCNr)
                    {
                        // Both tribes must be in play and not Repulsive, and the partner must be
                        // neither Antarans nor Pirates. The next check also needs contact in both
                        // directions and no stance 5 on either side.
                        Tribe Npc3 = (Tribe)TR[TradeRace];
                        if ((Npc3.bGameOver == false) && (Npc3.bAntarans == false)
                            && (Npc3.bPirates == false) && (Npc3.Repulsive == false) && (Npc.Repulsive == false))
                        {
                            DiplomacyTyp DT2b = (DiplomacyTyp)Npc.Diplomacy[TradeRace];
                            DiplomacyTyp DT2c = (DiplomacyTyp)Npc3.Diplomacy[NPCNr];
                            if ((DT2b.Contact) && (DT2c.Contact) && (DT2b.Stance != 5) && (DT2c.Stance != 5))
                            {
                                    if (DETAIL > 0)
                                        Report("Ex Tech Request:" + Npc.TribeName
                                            + "-" + Npc3.TribeName);
                                    //random select
                                    int Cat = RandNext(8);
                                    // The search walks levels 0 to 10 of the random category,
                                    // looking for sub-choices where each tribe holds one that the
                                    // other lacks. fst is the sub-choice held by this tribe; snd
                                    // is the one held by the partner.
                                    bool Found = false;
                                    int fst = -1;
                                    int snd = -1;
                                    int Level = 0;
                                    for (x = 0; x <= 10; x++)
                                    {
                                        if (!Found)
                                        {
                                            // Pairs 0/1 and 1/0 are tested first. The 2/1 and 1/2
                                            // tests that follow can overwrite fst and snd at the
                                            // same level.
                                            if ((Npc.Researched[Cat, x, 0]) && (!Npc3.Researched[Cat, x, 0]) && (!Npc.Researched[Cat,x,1]) && (Npc3.Researched[Cat,x,1]))
                                            {
                                                Found = true;
                                                fst = 0;
                                                snd = 1;
                                            }
                                            else if ((Npc.Researched[Cat, x, 1]) && (!Npc3.Researched[Cat, x, 1]) && (!Npc.Researched[Cat,x,0]) && (Npc3.Researched[Cat,x,0]))
                                            {
                                                Found = true;
                                                fst = 1;
                                                snd = 0;
                                            }

                                            // Example: this tribe has subs 0 and 2, and the
                                            // partner has only sub 1. The first test sets 0/1,
                                            // then this test replaces it with 2/1, so the exchange
                                            // offers sub 2.
                                            if ((Npc.Researched[Cat, x, 2]) && (!Npc3.Researched[Cat, x, 2]) && (!Npc.Researched[Cat,x,1]) && (Npc3.Researched[Cat,x,1]))
                                            {
                                                Found = true;
                                                fst = 2;
                                                snd = 1;
                                            }
                                            else if ((Npc.Researched[Cat, x, 1]) && (!Npc3.Researched[Cat, x, 1]) && (!Npc.Researched[Cat,x,2]) && (Npc3.Researched[Cat,x,2]))
                                            {
                                                Found = true;
                                                fst = 1;
                                                snd = 2;
                                            }

                                            // Once Found is set, later levels are skipped, so
                                            // Level is the lowest level with a tradable pair.
                                            if (Found) Level = x;
                                        }
                                    }
                                    if (Found)
                                    {
                                        // A human player at slot SpNr - 1 is only told of the
                                        // offer. The message and news describe the trade of fst
                                        // for snd at Level.
                                        if ((SpNr - 1) == TradeRace)
                                        {
                                            AddMsg(Npc.LeaderName + " of the " + Npc.TribeName
                                                + " wants to exchange the tech of " + ResearchTyp[Cat] + " "
                                                + Research[Cat,Level,fst] + " with " + Research[Cat,Level,snd]);
                                            //breakNewsmit Einverständnis
                                            AddNews((Npc.Race + 1) + ";"
                                                + NPCNr + ";Tech Exchange with " + Npc.LeaderName + " of the "
                                                + Npc.TribeName);
                                            PlayLobbySound(CommunicatorBeepssound);
                                        }
                                        if (DETAIL > 0)
                                            Report("RecEx" + Npc.TribeName + "-" + Npc3.TribeName + ":"
                                            + Research[Cat, Level, fst] + " - "
                                            + Research[Cat, Level, snd]);
                                        //TradeRace bleibt bei denen mit denen es verhandelt wurde wenn es keine KI Spieler sind(Spieler weiter oben gefiltert)
                                        if (TradeRace < SpAnz)
                                        {
                                            //bereit
                                            Npc.TechExPartner = TradeRace;
                                            Npc.TechExCat = Cat;
                                            Npc.TechExLvl = Level;
                                            Npc.TechExSubCat1 = fst;
                                            Npc.TechExSubCat2 = snd;
                                            TR[NPCNr] = Npc;
                                        }
                                        else
                                        {
                                            //KIs handeln gleich miteinander
                                            //austauschen
                                            int NpcNrh = TradeRace;
                                            // NpcNrh is the partner and NpcNrp is this tribe.
                                            // Npc3b is freshly reloaded from TR, not taken from
                                            // the local Npc.
                                            int NpcNrp = NPCNr;
                                            Npc2 = (Tribe)TR[NpcNrh];
                                            Tribe Npc3b = (Tribe)TR[NpcNrp];
                                            DiplomacyTyp DTF = (DiplomacyTyp)Npc2.Diplomacy[NpcNrp];
                                            DiplomacyTyp DTPL = (DiplomacyTyp)Npc3b.Diplomacy[NpcNrh];
                                            int f = 1;
                                            // Each side's sympathy toward the other rises by 5, or
                                            // by 10 when the partner is Charismatic.
                                            if (Npc2.Charismatic) f = 2;
                                            DTF.Sympathy = DTF.Sympathy + (5 * f);
                                            DTPL.Sympathy = DTPL.Sympathy + (5 * f);
                                            Npc2.Diplomacy[NpcNrp] = DTF;
                                            Npc3b.Diplomacy[NpcNrh] = DTPL;
                                            int fCat = Cat;
                                            int fLevel = Level;
                                            int fSubCat1 = fst;
                                            int aCat = Cat;
                                            int aLevel = Level;
                                            int aSubCat1 = snd;
                                            if (((SpNr - 1) == NpcNrh) || ((SpNr - 1) == NpcNrp))
                                                AddMsg("You trade " + Research[fCat, fLevel,fSubCat1] + "  for " + Research[aCat, aLevel, aSubCat1]);
                                            //Forschung !weg, Schutz...
                                            int bSubR = Npc2.Research;
                                            int bResCat = Npc2.ResearchCategory;
                                            int bSubResCat = Npc2.SubResearchCategory;
                                            int bResLvl = Npc2.Upgrades[Cat];
                                            bool Crea = Npc2.Creative;
                                            Npc2.ResearchCategory = fCat;
                                            Npc2.SubResearchCategory = fSubCat1;
                                            Npc2.Upgrades[Npc2.ResearchCategory] = aLevel;
                                            Npc2.Research = ResearchCost[Npc2.Upgrades[Npc2.ResearchCategory], Npc2.ResearchCategory];
                                            Npc2.Creative = false;
                                            TR[NpcNrh] = Npc2;
                                            //CheckResearch//obwohl er es sonst abelent(Preissteigerung) hier durchführen
                                            CheckResearch(NpcNrh, false);
                                            Npc2 = (Tribe)TR[NpcNrh];
                                            // The saved research, category, sub-choice, level of
                                            // Cat and Creative are put back. Whatever else
                                            // CheckResearch changed is kept.
                                            Npc2.Research = bSubR;
                                            Npc2.ResearchCategory = bResCat;
                                            Npc2.SubResearchCategory = bSubResCat;
                                            Npc2.Upgrades[Cat] = bResLvl;
                                            Npc2.Creative = Crea;
                                            //andere Richtung
                                            bSubR = Npc3b.Research;
                                            bResCat = Npc3b.ResearchCategory;
                                            bSubResCat = Npc3b.SubResearchCategory;
                                            bResLvl = Npc3b.Upgrades[Cat];
                                            Crea = Npc3b.Creative;
                                            Npc3b.ResearchCategory = aCat;
                                            Npc3b.SubResearchCategory = aSubCat1;
                                            Npc3b.Upgrades[Npc3b.ResearchCategory] = aLevel;
                                            Npc3b.Research = ResearchCost[Npc3b.Upgrades[Npc3b.ResearchCategory], Npc3b.ResearchCategory];
                                            Npc3b.Creative = false;
                                            TR[NpcNrp] = Npc3b;
                                            //CheckResearch obwohl er es sonst abelent(Preissteigerung) hier durchführen
                                            CheckResearch(NpcNrp, false);
                                            Npc3b = (Tribe)TR[NpcNrp];
                                            Npc3b.Research = bSubR;
                                            Npc3b.ResearchCategory = bResCat;
                                            Npc3b.SubResearchCategory = bSubResCat;
                                            Npc3b.Upgrades[Cat] = bResLvl;
                                            Npc3b.Creative = Crea;

                                            // Clearing TechExCat lets this tribe seek another
                                            // exchange in a later 20-round cycle.
                                            Npc3b.TechExCat = -1;
                                            TR[NpcNrh] = Npc2;
                                            TR[NpcNrp] = Npc3b;
                                        }
                                    } //found
                            }//npc
                        }//discontact+pirates
                    }//self
                }//bereit
            }//ende 20 Runden
            
            //Espionage Def.Spy segeln lassen


            if (Npc.DefensiveSpies > (1 + GetTCAlive(NPCNr) / 4))
            {
            	// Surplus defensive spies are spies beyond 1 plus a quarter of living town
            	// centers, using integer division. Example: 9 centers give a limit of 1 + 2 = 3,
            	// so 4 or more spies trigger an attempt against one random tribe.
            	x = RandNext(Universe.Players);
	            if (x != NPCNr)
            	{
                    Npc2 = (Tribe)TR[x];
    	            if ((Npc2.bGameOver == false) && (Npc2.bAntarans == false) && (Npc2.bPirates == false))
        	        {
	                    DiplomacyTyp DT2b = (DiplomacyTyp)Npc.Diplomacy[x];
	                    // A spy is sent only if none is already placed against that tribe and
	                    // contact exists. Each successful call moves a single spy from defensive
	                    // to offensive.
	                    if ((DT2b.Spys == 0) && (DT2b.Contact))
	                    {
	                        if (DETAIL > 1) Report("KI Offensive Spy of " + Npc.TribeName + " activated against " + Npc2.TribeName);
	                        DT2b.Spys = DT2b.Spys + 1;
	                        Npc.DefensiveSpies = Npc.DefensiveSpies - 1;
	                        // At stance 5 the offensive spy is also given a random
	                        // EspionageSabotageHide value from RandNext(3).
	                        if (DT2b.Stance == 5)
	                        {
	                            if (DETAIL > 1) Report("dt.EspionageSabotageHide");
	                            DT2b.EspionageSabotageHide = RandNext(3);
	                        }
	                        if (DETAIL > 2) Report("KI Offensive Spy of " + Npc.TribeName + " activated " +DT2b.EspionageSabotageHide+ " against " + Npc2.TribeName);
	                        Npc.Diplomacy[x] = DT2b;
	                        TR[NPCNr] = Npc;
	                    }
					}
				}
			}


        	
            //KI setzt Leader sofort auf City
            for (x = 0; x < L.Count; x++)
            {
                var leaderTyp = (LeaderTyp)L[x];
                // Each visible, non-eliminated leader in the global list L whose TrNr is this
                // tribe is considered, including leaders already assigned.
                if (leaderTyp.bVisible && (leaderTyp.bEliminated == false) && (leaderTyp.TrNr == NPCNr))
                {
                    // Example: cost 30 with Repulsive becomes 60, and with Charismatic as well it
                    // is halved back to 30. Charismatic alone halves it with integer division.
                    int cos = leaderTyp.Costs;
                    //Repulsive, Charismatic
                    if (Npc.Repulsive) cos = cos * 2;
                    if (Npc.Charismatic) cos = cos / 2;

                    // The leader is used only if the adjusted cost is below a tenth of the tribe's
                    // BC, even when the leader was hired before.
                    if (cos < (Npc.BC / 10))
                    {
                        // Typ 0 leaders go to the first town center whose Leader is 0. All other
                        // types go to the first unit whose Leader is 0 and whose PeonTyp Class is
                        // above 1.
                        if (leaderTyp.Typ == 0)
                        {
                            for (y = 0; y < Npc.TownCenter.Count; y++)
                            {
                                if (!leaderTyp.bAssigned)
                                {
                                    var tc = (TC)Npc.TownCenter[y];
                                    if (tc.Leader == 0)
                                    {
                                        leaderTyp.bAssigned = true;
                                        // BC is charged only on the first hire. An already-hired
                                        // leader is reassigned without further cost.
                                        if (! leaderTyp.bHired)
                                        {
                                            Npc.BC = Npc.BC - cos;
                                            leaderTyp.bHired = true;
                                        }
                                        // TcPeNr records the town-center or unit index, and the
                                        // target stores the leader's index x from L.
                                        leaderTyp.TcPeNr = y;
                                        tc.Leader = x;
                                        Npc.TownCenter[y] = tc;
                                        Report(Npc.LeaderName + " assigns " + leaderTyp.Name + " to " + tc.Name);
                                    }
                                }
                            }
                        }
                        else
                        {
                            for (y = 0; y < Npc.P.Count; y++)
                            {
                                if (!leaderTyp.bAssigned)
                                {
                                    var p = (Peon)Npc.P[y];
                                    var pStruct = (PeonTyp)PT[p.Typ];
                                    if ((p.Leader == 0) && (pStruct.Class > 1))
                                    {
                                        leaderTyp.bAssigned = true;
                                        if (! leaderTyp.bHired)
                                        {
                                            Npc.BC = Npc.BC - cos;
                                            leaderTyp.bHired = true;
                                        }
                                        leaderTyp.TcPeNr = y;
                                        p.Leader = x;
                                        Npc.P[y] = p;
                                        Report(Npc.LeaderName + " assigns " + leaderTyp.Name + " to " + p.Name);
                                    }
                                }
                            }
                        }
                        // Stored even when no free slot was found, so an already-assigned leader
                        // is written back unchanged.
                        L[x] = leaderTyp;
                        TR[NPCNr] = Npc;
                    }
                }
            }
        }
        //Diplomacy
        public void KIGoverment(int NPCNr)
        {
            // Moves this tribe's sympathy toward each contacted, living tribe that is not Pirates
            // or Antarans. Sympathy is then clamped to 0 to 99, and the stance follows it: tribute
            // demand, end of tribute, peace, or war followed by KI3Attack. Each DiplomacyTyp is
            // stored back at the end of its iteration, and the tribe is stored once after the
            // loop.
            int NPCNrb = NPCNr;
            //eigenen NPC laden
            Tribe Npc = (Tribe)TR[NPCNrb];
            //mit den anderen
            for (int x = 0; x < Universe.Players; x++)
            {
                if (x != NPCNrb)
                {
                    //anderen Npc laden
                    Tribe Npc2 = (Tribe)TR[x];
                    DiplomacyTyp DT2 = (DiplomacyTyp)Npc.Diplomacy[x];
                    if ((Npc2.bPirates == false) && (Npc2.bAntarans == false) && (DT2.Contact) && (Npc2.bGameOver == false))
                    {
                        //sicherstellen das die Bonuss nur positiv sind
                        int SumTC = GetTCAlive(NPCNrb);
                        int SumTC2 = GetTCAlive(x);
                        int DipBonus = 0;
                        // DipBonus sums Diplomat / 5, with integer division, over the partner's
                        // living units whose Leader is 0 or more. The leader is looked up in L by
                        // that index.
                        for (int y = 0; y < Npc2.P.Count; y++)
                        {
                            var p = (Peon)Npc2.P[y];
                            if ((p.Live > 0) && (p.Leader >= 0))
                            {
                                var leader = (LeaderTyp)L[p.Leader];
                                DipBonus = DipBonus + leader.Diplomat / 5;
                            }
                        }

                        //Calculate
                        if (DT2.Stance == 4)
                        {
                            //CP+SumTC+DiplomatBonus
                            DipBonus = DipBonus + Npc2.CommandPointsUsed + SumTC2;
                            // At stance 4, the partner's command points and town-center count are
                            // added to DipBonus, on top of the same values already used in the
                            // comparison below. Stance 4 therefore adds a large margin on the
                            // partner's side.
                            if (DETAIL > 1) Report("DiplomacyBonus:" + DipBonus);
                        }
                        //UsedBWeapons
                        if (Npc2.bUsedBWeapons)
                        {
                            // Biological-weapon use resets sympathy to 0. The flag is cleared and
                            // stored on the partner, so tribes evaluated after this one no longer
                            // see it.
                            DT2.Sympathy = 0f;
                            Npc2.bUsedBWeapons = false;
                            TR[x] = Npc2;
                        }

                        //NoRoom
                        if (Npc.bNoRoom) DT2.Sympathy = DT2.Sympathy - 2f;

                        //Vergleich zum eigenen Cp
                        int noPlayers = 0;
                        // noPlayers sums living town centers over all players, including this
                        // tribe and the partner.
                        for (int y = 0; y < Universe.Players; y++)
                        {
                            //vergleich zum totalen TCs
                            noPlayers = noPlayers + GetTCAlive(y);
                        }

                        // Example: with 30 centers in total, a partner holding 11 (more than 30 /
                        // 3 = 10) loses 1 sympathy regardless of the strength comparisons.
                        if (GetTCAlive(x) > (noPlayers / 3))
                        {
                            //vergleich zum totalen TCs
                            DT2.Sympathy = DT2.Sympathy - 1f;
                            if (DETAIL > 2) Report("--" + Npc2.TribeName + "-" + DT2.Sympathy + " " + Npc2.CommandPointsUsed);
                        }
						else if (Npc.CommandPointsUsed + (SumTC) > (Npc2.CommandPointsUsed + SumTC2) + (6 - Universe.Difficulty) + DipBonus)
                        {
                            // Strength is command points used plus living town centers. With
                            // Difficulty 4 the margin is 2: own 20 against partner 17 and DipBonus
                            // 0 gives 20 > 19, so sympathy drops by 1.
                            DT2.Sympathy = DT2.Sympathy - 1f;
                            if (DETAIL > 2) Report("-" + Npc2.TribeName + "-" + DT2.Sympathy + " " + Npc2.CommandPointsUsed);
                        }
						else if (Npc.CommandPointsUsed + (SumTC) + (6 - Universe.Difficulty)
                            < Npc2.CommandPointsUsed + SumTC2 + DipBonus)
                        {
                            // Continuing the example: a partner at 23 gives 20 + 2 = 22 < 23, so
                            // sympathy rises by 1. Partners from 18 to 22 leave it unchanged.
                            DT2.Sympathy = DT2.Sympathy + 1f;
                            if (DETAIL > 2) Report("+" + Npc2.TribeName + "+" + DT2.Sympathy + " " + Npc2.CommandPointsUsed);
                        }
                        else
                        {
                            if (DETAIL > 2) Report(":" + Npc2.TribeName + ":" + DT2.Sympathy + " " + Npc2.CommandPointsUsed);
						} //endif
							
						//Erniedrigung am spätenSpielende
                        if (Universe.Difficulty > 4)
                        {
                            // Above Difficulty 4, late rounds take up to 3 more points per call
                            // after round 8000.
                            if (Round > 4000) DT2.Sympathy = DT2.Sympathy - 1f;
                            if (Round > 6000) DT2.Sympathy = DT2.Sympathy - 1f;
                            if (Round > 8000) DT2.Sympathy = DT2.Sympathy - 1f;
                        }

                        //Einschränung
                        if (DT2.Sympathy < 0f) DT2.Sympathy = 0f;
                        if (DT2.Sympathy > 60f) 
                        {
						
	                        // From here on sympathy is held at most 99, and the peace steps below
	                        // apply only above 60.
	                        if (DT2.Sympathy > 99f) DT2.Sympathy = 99f;
							
                        	
                            //Frieden
                            //wenn Tribute
                            if (DT2.Stance == 3)
                            {
                                // Stance 3 is the tribute stance set further down. High sympathy
                                // returns it to stance 1.
                                DT2.Stance = 1;
                                if (x == (SpNr - 1))
                                {
                                    AddMsg("The " + Npc.TribeName + " dont't want tribute from you any more..");
                                    AddAudienceMessage("" + (SpNr - 1) + ";Lets forget the past..");
                                }
                            }
                            //wenn noch im Krieg
                            if (DT2.Stance == 5)
                            {
                                // The negotiation message is sent only when sympathy is exactly
                                // 61, so it does not repeat while sympathy stays higher.
                                if ((x == (SpNr - 1)) && (DT2.Sympathy == 61))
                                {
                                    AddMsg("The " + Npc.TribeName + " wants to negotiate with you.");
                                }
                                // Only partners at SpAnz or above make peace here automatically.
                                // They do so when the partner's own sympathy toward this tribe is
                                // also above 60, and both sides gain 10 sympathy and move to
                                // stance 1.
                                if (x >= SpAnz)
                                {
                                    //wenn von mir aus die Kriegsbedingungen erfüllt sind
                                    DiplomacyTyp DT2b = (DiplomacyTyp)Npc2.Diplomacy[NPCNrb];
                                    if (DT2b.Sympathy > 60f)
                                    {
                                        DT2.Sympathy = DT2.Sympathy + 10f;
                                        DT2b.Sympathy = DT2b.Sympathy + 10f;
                                        DT2.Stance = 1;
                                        DT2b.Stance = 1;
                                        Npc2.Diplomacy[NPCNrb] = DT2b;
                                        AddMsg("The " + Npc2.TribeName + " and the " + Npc.TribeName + " are now in peace again.");
                                    }
                                }
                            }
                        }



                        //Angebot eines Tributes
                        if ((DT2.Sympathy >= 10) && (DT2.Sympathy < 30) &&
                            (DT2.Stance != 3) && (DT2.Stance != 4) && (DT2.Stance != 5))
                        {
                            // Sympathy from 10 up to, but not including, 30, with no stance of 3,
                            // 4 or 5, sets the tribute stance. The human at slot SpNr - 1 gets
                            // news, messages and a sound.
                            DT2.Stance = 3; //tributepaid
                            if (x == (SpNr - 1))
                            {
                                AddNews((Npc.Race + 1) + ";" + NPCNrb + ";"
                                    + Npc.LeaderName + " of the " + Npc.TribeName);
                                AddMsg("Your empire is pathetic ! Emperor " + Npc.LeaderName +" demands 10% tribute.");

                                AddAudienceMessage("" + (SpNr - 1) + ";I demand 10% tribute.");
                                AddAudienceMessage("" + (SpNr - 1) + ";Your empire's fleet is no protection !");
                                PlayLobbySound(CommunicatorBeepssound);
                            }
                        }

                        //Krieg
                        int v = 1;
                        // v is the war threshold: 1 by default, 10 for races 3, 10 and 8, and 5
                        // for races 11 and 12.
                        if ((Npc.Race == 3) || (Npc.Race == 10) || (Npc.Race == 8)) v = 10;
                        if ((Npc.Race == 11) || (Npc.Race == 12)) v = 5;
                        //wenn Krieg //Isis,Salthiner,Borr ~ spricht gerne emotional persönlich
                        if (DT2.Sympathy < v)
                        {
                            //Wenn Spaceship vorhanden
                            int Spaceships = 0;
                            for (int y = 0; y < Npc.P.Count; y++)
                            {

                                var p = (Peon)Npc.P[y];
                                var pStruct = (PeonTyp)PT[p.Typ];
                                // Only living units with a Typ above 4 whose PeonTyp has engines
                                // are counted as spaceships.
                                if ((p.Typ > 4) && (pStruct.Engines > 0) && (p.Live > 0))
                                {
                                    Spaceships++;
                                }
                            }
							//zumindest ein Spaceship anbringen
                            if ((DT2.Stance != 5) && (Spaceships > 1))
                            {
                                // War needs at least two such ships. Both sides switch to stance 5
                                // and lose their trade and research agreements, and the partner is
                                // stored at once.
                                DT2.Stance = 5; //wenn nicht schon im krieg auf Krieg schalten
                                DT2.TradeAgreement = false;
                                DT2.ResearchAgreement = false;
                                var DT2b = (DiplomacyTyp)Npc2.Diplomacy[NPCNrb];
                                DT2b.Stance = 5;
                                DT2b.TradeAgreement = false;
                                DT2b.ResearchAgreement = false;
                                Npc2.Diplomacy[NPCNrb] = DT2b;
								TR[x] = Npc2;
                                if (x == (SpNr - 1))
                                {
                                    AddNews((Npc.Race + 1) + ";" + NPCNrb + ";"
                                        + Npc.LeaderName + " of the " + Npc.TribeName);
                                    AddMsg(Npc.LeaderName + " of the " + Npc.TribeName + " declares war on you !");
                                    AddAudienceMessage("" + (SpNr - 1) + ";I declare war on you !");
                                    PlayLobbySound(CommunicatorBeepssound);
                                }
                                else
                                {
                                    //KI gibt sich gegenseitig Bescheid
                                    AddMsg("The " + Npc2.TribeName + " and the " + Npc.TribeName + " are now in war.");
                                }
                                //KI startet ASS Angriff auf die NPS des Empire
                                KI3Attack(NPCNrb, x);
                            }
                        }
                        // Sympathy and stance changes for this partner are kept only through this
                        // store.
                        Npc.Diplomacy[x] = DT2;
                    } //eof Contact
                }  //eofif asNpc != NPCNrb
            }
            // The tribe is stored once after all partners, so Diplomacy changes from every
            // iteration are saved together.
            TR[NPCNrb] = Npc;
        }

        /// <summary>
        /// Sends this tribe's idle ships toward the closest town center of tribe d2. Type 2 units
        /// fly straight at the target center; other engine-bearing types gather in a square grid
        /// around Battletx and Battlety. Town center 0 must exist, because its coordinates seed the
        /// search.
        /// </summary>
        public void KI3Attack(int NPCNr, int d2)
        {
            int d1; //Attack from  NPCNr to d2
            Tribe Npc, Npc2;
            int DefX, DefY;
            int Zaehler;
            bool Gefunden;
            TC TCDest;

            d1 = NPCNr;
            Npc = (Tribe)TR[d1];
            // DefX and DefY start as this tribe's first town-center coordinates. After a
            // successful search, the code uses DefX as an index into TR and DefY as an index into
            // that tribe's TownCenter list.
            TCDest = (TC)(Npc.TownCenter[0]);
            DefX = TCDest.X;
            DefY = TCDest.Y;

            Zaehler = 0;

            Gefunden = Look4ClosestEnemyTC(NPCNr, d2, ref DefX, ref DefY);

            if (Gefunden)
            {
                Npc2 = (Tribe)TR[DefX];
                TCDest = (TC)Npc2.TownCenter[DefY];
                // pl counts every qualifying unit, including the types that the switch later
                // skips, and sets the grid size.
                int pl = 0;
                for (int x = 0; x < Npc.P.Count; x++)
                {
                    var p = (Peon)Npc.P[x];
                    var ps = (PeonTyp)PT[p.Typ];
                    // pl counts living ships with engines that are idle or have Status 100, and
                    // sets the size of the attack formation.
                    if ((ps.Engines > 0) && (p.Engines > 0) && (p.Live > 0) && (((p.Status == 1) && (StandStill(NPCNr,x))) || (p.Status == 100)))
                    {
                        pl++;
                    }
                }
                for (int x = 0; x < Npc.P.Count; x++)
                {
                    var p = (Peon)Npc.P[x];
                    var ps = (PeonTyp)PT[p.Typ];
                    // A living unit with engines and Status 100 qualifies even while it moves.
                    if ((ps.Engines > 0) && (p.Engines > 0) && (p.Live > 0) && (((p.Status == 1) && (StandStill(NPCNr,x))) || (p.Status == 100)))
                    {
                        
                        var pType = p.Typ;
                        // Types 0, 1, 3 and 4 are counted in pl but get no order.
                        switch (pType)
                        {
                            case 0: //leader
                                break;
                            case 1: //Q
                                break;
                            case 3: //Freighter
                                break;
                            case 4: //ASS selber
                                break;
                            case 2: //ASS
                                // A target center of Typ 3 gets no type 2 attackers. Otherwise the
                                // unit takes the center's galaxy, star, planet and coordinates as
                                // destination, with Status 8.
                                if (TCDest.Typ != 3) //nicht industry (viel probl. Tor bei missed)
                                {   // Engine, Destination 
                                    p.g = TCDest.g;
                                    p.s = TCDest.s;
                                    p.p = TCDest.p;
                                    p.DX = TCDest.X;
                                    p.DY = TCDest.Y;
                                    p.ResX = TCDest.X;
                                    p.ResY = TCDest.Y;
                                    p.Status = 8;
                                    Npc.P[x] = p;
                                    Zaehler++;
                                }

                                break;
                            default:
                                //Anzahl schiffe / Wurzel auf X
       	                        int Squareroot = (int)Math.Sqrt(pl); //anz shipseite s=root(a)
       	                        if (Squareroot < 2)
                                    Squareroot = 2;
                                // Zaehler is also advanced by type 2 units, so grid slots are
                                // skipped for those units.
                                p.DX = Npc.Battletx + ((Zaehler % Squareroot) * 2);
                                p.DY = Npc.Battlety + (((Zaehler / Squareroot) % Squareroot) * 2);
                                p.Status = 1;
                                p.Stance = 2;
                                Npc.P[x] = p;
                                Zaehler++;
                                break;
                        }
                    }
                }
            }
            // The report appears only when more than one unit was given an order.
            if (Zaehler > 1)
            {
                Report("Attack with " + Zaehler+" ships");
            }
        }
    }
}
