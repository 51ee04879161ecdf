/*
 * Runs one decision pass for the computer-controlled tribe at index NPCNr, but only when the
 * tribe's income and treasury are high enough for its number of living colonies. For each living
 * town center it may first pay BC to finish the running production. If the center is idle, it then
 * appends order strings to that center's OrderList; each string is "PeonCreate" or "PeonUpgrade"
 * followed by the one-based tribe number, the town center number and a type code. The choices read
 * shared state in TR, PT, UT, TCT, L, T and Universe, and call GetTCAlive, ColonyAvailable,
 * OutpostAvailable and GetBestShip. Changed peons, BC and town centers are written back into TR
 * and tribe.TownCenter, and any exception ends the pass with a "KI3:" report.
 */
using System;
using System.Drawing.Text;

using System.Windows.Forms;

namespace Tribes {
 public partial class ClientGUI1 : System.Windows.Forms.Form { 
  /// <summary>
  /// NPCNr is a zero-based index into TR and into every tribe's Diplomacy list, while the order
  /// strings below carry NPCNr+1.
  /// </summary>
  public void KICheckTC9(int NPCNr) {
    try {
      ClientGUI1.Tribe tribe = (ClientGUI1.Tribe) TR[NPCNr];
      // This flag is declared once per call, not once per town center, so after one center queues
      // the code 4 order below, no later center in the same call queues another.
      bool attacklerIsNeeded = false;
      int NumberOfLivingTCs = GetTCAlive(NPCNr);
      
      // Entry gate, for example with 4 living centers: BCNew must be at least 5 and BC at least
      // 141, otherwise the method returns without touching anything.
      if (tribe.BCNew > NumberOfLivingTCs && tribe.BC > 35*NumberOfLivingTCs) {
        for (int TCNr=0; TCNr<tribe.TownCenter.Count; TCNr++) {
          ClientGUI1.TC townCenter = (ClientGUI1.TC) tribe.TownCenter[TCNr];
          // Centers with Live at 0 or below are skipped for both rush-buying and new orders.
          if (townCenter.Live <= 0) continue;
          
          // Rush-buying is only considered while CountDown is above 1; a CountDown of 0 or 1 is
          // left alone.
          if (townCenter.CountDown > 1) {
            int buildingCost = 0;
            bool slowbuy = false;
            
            // A non-negative NextPeonTyp is an index into PT, while a negative value encodes an
            // upgrade index.
            if (townCenter.NextPeonTyp >= 0) {
              ClientGUI1.TCTyp townCenterType = (ClientGUI1.TCTyp) TCT[townCenter.Typ];
              // Peon production is only bought while StructuredRemained is below the center type's
              // MaxStructure; otherwise buildingCost stays 0 and the purchase test below fails.
              if (townCenter.StructuredRemained < townCenterType.MaxStructure) {
                ClientGUI1.PeonTyp peonType = (ClientGUI1.PeonTyp) PT[townCenter.NextPeonTyp];
                // The remaining production points are the type's ProductionTime minus the
                // production already done, with ProductionNow truncated to int.
                buildingCost = peonType.ProductionTime - (int) townCenter.ProductionNow;
                slowbuy = true;
              }
            } else {
              int I = -(townCenter.NextPeonTyp+1);
              
              if ((I < 9) && (I >  4)) {
                ClientGUI1.UpgradeTyp upgradeType = (ClientGUI1.UpgradeTyp) UT[I];
                
                buildingCost = upgradeType.Duration - (int) townCenter.ProductionNow;
                slowbuy=true;  
              }  
            }
            
            // The price is twice the remaining points and must leave at least 100 BC. Example: 30
            // points left with BC 200 gives a price of 60, which is at most 100, so BC drops to
            // 140; with BC 150 the 60 exceeds 50 and nothing is bought. Zero or negative remaining
            // points never buy.
            if (((buildingCost*2) <= tribe.BC-100) && (tribe.BC > 100) && (buildingCost > 0)) {
              if (slowbuy) {
                tribe.BC = tribe.BC - (buildingCost*2);
                
                // CountDown 1 lets the production complete, and because the order block below
                // needs CountDown 0, a center rushed here gets no new orders in this pass.
                townCenter.CountDown = 1;
                townCenter.ProductionNow = 0;
                
                if (DETAIL > 1) {
                  Report("KI: Prod. fin."+(buildingCost*2)+" BC in "+townCenter.Name);
                }
                
                // The paid center and the reduced BC are written back into the tribe's list and
                // into TR right away.
                tribe.TownCenter[TCNr] = townCenter;
                TR[NPCNr] = tribe;
              }
            }    
          }
          
          // New orders are only planned for an idle center with an empty queue and CountDown 0.
          // Its planet is found through the center's g, s and p indices into Universe.
          if ((townCenter.OrderList.Count == 0) && (townCenter.CountDown == 0)) {
            ClientGUI1.GalaxyStruct galaxyStruct = (ClientGUI1.GalaxyStruct) Universe.Galaxy[townCenter.g];
            ClientGUI1.StarStruct starStruct = (ClientGUI1.StarStruct) galaxyStruct.Star[townCenter.s];
            ClientGUI1.PlanetStruct planetStruct = (ClientGUI1.PlanetStruct) starStruct.Planet[townCenter.p];
            
            string text = "";
            int NumberOfColonyShips = 0;
            
            // maxProduction stays true unless some other living center has strictly higher
            // Production, so a tie leaves several centers marked as top producer. The CyberNet,
            // Dimension Portal and capitol orders below depend on it.
            bool maxProduction = true;
            
            for (int TCNrLauf=0; TCNrLauf < tribe.TownCenter.Count; TCNrLauf++) {
              if (TCNrLauf != TCNr) {
                ClientGUI1.TC TCLaufStruct = (ClientGUI1.TC) tribe.TownCenter[TCNrLauf];
                
                if (TCLaufStruct.Live > 0) {
                  if (TCLaufStruct.Production > townCenter.Production) {
                    maxProduction = false;
                  }
                }
              }
            }
            
            // An enemy exists when either global flag is set or any other contacted tribe that is
            // not pirate, not Antaran and not out of the game has Stance 5.
            bool IHaveEnemies = bApocalypse || bEmpireStrikeBack;
            
            for (int targetTribeNr=0; targetTribeNr < Universe.Players; targetTribeNr++) {
              if (targetTribeNr != NPCNr) {
                ClientGUI1.Tribe targetTribe = (ClientGUI1.Tribe)TR[targetTribeNr];
                ClientGUI1.DiplomacyTyp Diplomacy = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[targetTribeNr];
                
                if (!targetTribe.bPirates && !targetTribe.bAntarans && Diplomacy.Contact && !targetTribe.bGameOver && Diplomacy.Stance == 5) {
                  IHaveEnemies=true;
                }
              }
            }
            
            // The checked Building index and the order code differ by one (index 5 gives code 6);
            // most PeonUpgrade orders below keep that pairing.
            if (!(bool) townCenter.Building[5]) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+6;  
              townCenter.OrderList.Add(text);
            }
            
            // Tank "scrapping"
            int NumberOfTanks = 0;
            // Scrapping, colony and outpost orders all run inside this gate; when it fails,
            // NumberOfColonyShips and NumberOfTanks stay 0 for the rest of the pass.
            if (tribe.Upgrades[4]>1 && tribe.Upgrades[1]>0) {
              for (int I=0; I<tribe.P.Count; I++) {
                ClientGUI1.Peon peon = (ClientGUI1.Peon) tribe.P[I];
                
                if (peon.Live > 0) {
                  if (peon.Typ == 0) {
                    // The counter rises before the limit test, so it ends as the total of living
                    // Typ 0 peons, scrapped ones included. Example: 8 such ships and no enemies,
                    // so the 7th and 8th are scrapped and the counter ends at 8.
                    NumberOfColonyShips++;
                    
                    int MaximumNuberOfColonyShips = 6;  
                    if (IHaveEnemies) {
                      MaximumNuberOfColonyShips = 3;  
                    }
                    if (NumberOfColonyShips > MaximumNuberOfColonyShips) {
                      peon.Live = 0;
                      
                      ClientGUI1.PeonTyp peonType=(ClientGUI1.PeonTyp) PT[peon.Typ];
                      
                      Report(peon.Name+" of "+tribe.TribeName+" scrapped for "+BaseCosts[peonType.Class]/4+" BC.");
                      // The refund is a quarter of BaseCosts for the peon's class, using integer
                      // division, so a base cost of 150 returns 37 BC.
                      tribe.BC=tribe.BC + (BaseCosts[peonType.Class]/4);
                      
                      tribe.P[I] = peon;
                    }  
                  }
                  
                  if (peon.Typ == 4) {
                    // Only the first two living Typ 4 peons survive. Because the counter includes
                    // scrapped ones, any living Typ 4 peon keeps the new-colony order below from
                    // being queued.
                    NumberOfTanks++;
                    if (NumberOfTanks > 2) {
                      peon.Live=0;
                      ClientGUI1.PeonTyp peonType=(ClientGUI1.PeonTyp) PT[peon.Typ];
                      
                      Report(peon.Name+" of "+tribe.TribeName+" scrapped for "+BaseCosts[peonType.Class]/4+" BC.");
                      tribe.BC=tribe.BC + (BaseCosts[peonType.Class]/4);
                      
                      tribe.P[I] = peon;
                    }  
                  }
                }
              }
              
              // Stores the killed peons and refunded BC in TR before the colony decision.
              TR[NPCNr] = tribe;
              bool startNewColony = false;
              
              // A colony in the same star is wanted when this planet has more than 1 pop and some
              // other planet there has Climate below 9 and Pop 0.
              if (planetStruct.Pop > 1) {
                for (int I=0; I< starStruct.Planet.Count; I++) {
                  if (I != townCenter.p) {
                    ClientGUI1.PlanetStruct otherPlanetStruct = (ClientGUI1.PlanetStruct) starStruct.Planet[I];
                    if (otherPlanetStruct.Climate < 9) {
                      if (otherPlanetStruct.Pop == 0) {
                        startNewColony = true;
                      }
                    }
                  }
                }	
              }
              
              if (startNewColony && (NumberOfTanks == 0)) {
                // trigger start a new colony remote
                if (townCenter.Production > 0) {
                  // Code 5 is queued, and the second field is TCNr+1+4, not the TCNr+1 that every
                  // other order in this method uses.
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1+4)+";"+5;
                  
                  townCenter.OrderList.Add(text);
                }
              } else {
                // The production threshold for expansion starts at 10 and grows by 10 for each
                // hostile contacted tribe, so two such tribes give 30. This loop repeats the enemy
                // test from above and only adds to the threshold.
                int maximumProduction = 10;
                
                for (int targetTribeNr=0; targetTribeNr < Universe.Players; targetTribeNr++) {
                  if (targetTribeNr != NPCNr) {
                    ClientGUI1.Tribe targetTribe = (ClientGUI1.Tribe)TR[targetTribeNr];
                    ClientGUI1.DiplomacyTyp Diplomacy = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[targetTribeNr];
                    
                    if (!targetTribe.bPirates && !targetTribe.bAntarans && Diplomacy.Contact && !targetTribe.bGameOver && Diplomacy.Stance == 5) {
                      IHaveEnemies=true;
                      maximumProduction += 10;
                    }
                  }
                }
                
                // Colony ship cap example: 9 living centers give 3, which is halved to 1 when
                // enemies exist; the cap never drops below 1.
                int MaximumNumberOfPeons = GetTCAlive(NPCNr)/3;
                if (IHaveEnemies) {
                  MaximumNumberOfPeons /= 2;
                }
                if (MaximumNumberOfPeons < 1) { MaximumNumberOfPeons=1; }
                
                // trigger expansion of the empire
                if ((planetStruct.Pop > 3) && (NumberOfColonyShips < MaximumNumberOfPeons)
                  && (townCenter.Production > maximumProduction) && ColonyAvailable(NPCNr)) {
                  // A colony ship (code 1) is queued when this planet has more than 3 pop, the cap
                  // is not reached, production beats the threshold and a colony is available.
                  // Otherwise an outpost (code 2) is queued when no colony is available but an
                  // outpost is.
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+1;
                  
                  townCenter.OrderList.Add(text);
                }  else if ((townCenter.Production > maximumProduction) && !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr)) {
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+2;
                  
                  townCenter.OrderList.Add(text);
                }
              }
            }
            
            if (tribe.Upgrades[4] > 0) {
              if (!attacklerIsNeeded) {
                // Code 4 is queued once FreighterUsed exceeds FreighterTotal and Production is
                // above 5, at most once per call because of the flag declared at entry.
                if (tribe.FreighterUsed > tribe.FreighterTotal && townCenter.Production > 5) {
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+4;
                  
                  townCenter.OrderList.Add(text);
                  
                  attacklerIsNeeded=true;
                }
              }
              
              // Telepathic tribes skip this. The loop counts living Typ 2 peons against the
              // required support.
              if ((tribe.Upgrades[4] > 1) && !tribe.Telepathic) {
                int NumberOfMediumCruiserAndTitan = 0;
                for (int I=0; I<tribe.P.Count; I++) {
                  ClientGUI1.Peon peon = (ClientGUI1.Peon) tribe.P[I];
                  if (peon.Typ == 2) {
                    if (peon.Live > 0) {
                      NumberOfMediumCruiserAndTitan++;
                    }
                  }
                }
                
                int requiredMediumCruiserSupport = 1;
                if (IHaveEnemies) {
                  // Example: 8 living centers with enemies need 2+8/4 = 4 of them; without enemies
                  // only 1 is needed.
                  requiredMediumCruiserSupport = 2+GetTCAlive(NPCNr)/4;
                }
                // Code 3 also needs more than 10 command points in use, BCNew above 5, some
                // production and at least 4 iMarines.
                if ((NumberOfMediumCruiserAndTitan < requiredMediumCruiserSupport) && (tribe.CommandPointsUsed > 10) && (tribe.BCNew > 5) && (townCenter.Production > 0) && (townCenter.iMarines >= 4)) {
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+3;
                  
                  townCenter.OrderList.Add(text);
                }
              }
            }
            
            // trigger build of warmachines
            if ((tribe.Upgrades[4] > 0) && (tribe.Upgrades[1] > 0) && (tribe.Upgrades[3] > 0)) {
              // Warship orders require positive Upgrades 1, 3 and 4. The full ship range is only
              // open when Building 2, 3 or 4 stands at this center.
              if ((bool) townCenter.Building[2] 
               || (bool) townCenter.Building[3] 
               || (bool) townCenter.Building[4]) {
                
                // The factor halves each production threshold with integer division, so against
                // enemies the doom-star limit 50 becomes 25 and Production 26 is enough.
                int attacklerNecessityFactor = 1;
                if (IHaveEnemies) {
                  attacklerNecessityFactor = 2;
                }
                
                // Without enemies, ships are ordered only while BC exceeds 150 per living center.
                // Each tier is tested separately, so one pass can queue several ships. Example:
                // Production 30 and BCNew 8 with no enemies queues dreadnought, battleship and
                // frigate.
                if (IHaveEnemies || (tribe.BC > GetTCAlive(NPCNr)*150)) {
                  if (tribe.BCNew > 7 && tribe.bBulletPlanet && townCenter.Production > 55/attacklerNecessityFactor) {
                    // PlanetoidTyp and AntiMatterCloudTyp are zero-based type indices, so +1 turns
                    // them into the one-based code.
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(tribe.PlanetoidTyp+1);
                    
                    townCenter.OrderList.Add(text);
                  }
                  
                  if (tribe.BCNew > 7  && tribe.bAntiMatterCloud && townCenter.Production > 60/attacklerNecessityFactor) {
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(tribe.AntiMatterCloudTyp+1);
                    
                    townCenter.OrderList.Add(text);
                  }
                  
                  // Doom star is tried first, and a titan is only considered when the doom-star
                  // test fails.
                  if (tribe.BCNew > 6 && tribe.bDoomStarConstruction && townCenter.Production > 50/attacklerNecessityFactor) {  // Doom-Star
                    // GetBestShip(NPCNr, n) yields a type index for size class n, from 0 for scout
                    // up to 5 for doom star; +1 makes the order code.
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 5)+1);
                    
                    townCenter.OrderList.Add(text);
                    
                    if (DETAIL > 0) {
                      Report(tribe.TribeName+" DOOM!");
                    }
                  } else if (tribe.BCNew > 5 && tribe.bTitanConstruction && townCenter.Production > 40/attacklerNecessityFactor) {  // Titan
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 4)+1);
                    
                    townCenter.OrderList.Add(text);
                    
                    if (DETAIL > 0) {
                      Report(tribe.TribeName+" TITAN!");
                    }
                  }
                  
                  if (tribe.BCNew > 4 && townCenter.Production > 24/attacklerNecessityFactor) { // Dreadnought
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 3)+1);
                    
                    townCenter.OrderList.Add(text);
                  }
                  
                  if (tribe.BCNew > 3 && townCenter.Production > 16/attacklerNecessityFactor) { // Battleship
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 2)+1);
                    
                    townCenter.OrderList.Add(text);
                  }
                  
                  // Frigate and scout are exclusive, so at most one of them is queued per pass.
                  if (tribe.BCNew > 2 && townCenter.Production > 8/attacklerNecessityFactor) { // Frigate
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 1)+1);
                    
                    townCenter.OrderList.Add(text);
                  } else if (tribe.BCNew > 1 && townCenter.Production > 4/attacklerNecessityFactor) { // Scout
                    text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 0)+1);
                    
                    townCenter.OrderList.Add(text);
                  }
                }
              } else {
                // Without any of those three buildings, only a frigate or a scout can be queued,
                // with no BC reserve test.
                int attacklerNecessityFactor = 1;
                if (IHaveEnemies) {
                  attacklerNecessityFactor = 2;
                }
                if (tribe.BCNew > 2 && townCenter.Production > 8/attacklerNecessityFactor) { // Frigate
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 1)+1);
                  
                  townCenter.OrderList.Add(text);
                }	else if (tribe.BCNew > 1 && townCenter.Production > 4/attacklerNecessityFactor) { // Scout
                  text = "PeonCreate"+(NPCNr+1)+";"+(TCNr+1)+";"+(GetBestShip(NPCNr, 0)+1);
                  
                  townCenter.OrderList.Add(text);
                }
              }
            } // Ende Bau von Raumschiffen
            
            // BuildingTyp tracks the building slot, and the guarded orders below send
            // BuildingTyp+1, which matches the Building index they check plus one. Every slot must
            // advance it exactly once, because adding or removing an increment shifts every later
            // code. The first three orders use the literal codes 7, 9 and 8 instead.
            int BuildingTyp = 6;
            
            if (tribe.bAutomatedFactories&& !(bool) townCenter.Building[6]) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+7;
              townCenter.OrderList.Add(text);
            }
            
            if (tribe.bHydroponicFarms && !tribe.Lithovore
              && !(bool) townCenter.Building[8]) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+9;
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            
            if (tribe.bResearchLab && !(bool) townCenter.Building[7]) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+8;
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            
            // These increments bring BuildingTyp to 9, so the fighter garrison below sends code 10
            // for Building[9].
            BuildingTyp++;
            
            ///////////////////////////////////////////////////
            // TRIGGER BUILD OF DEFENCE STRUCTURE FOR UNITS  //
            ///////////////////////////////////////////////////
            
            if (townCenter.BC >  3 && tribe.bStarFortress
              && !(bool) townCenter.Building[4]
              && townCenter.Production > 20
              && (tribe.CommandPointsTotal < tribe.CommandPointsUsed)) {  // Starfortress
              // This chain is reached only when CommandPointsUsed exceeds CommandPointsTotal. It
              // queues at most one of Starfortress (code 5, Building[4]), Battlestation (code 4,
              // Building[3]) and Space Center (code 3, Building[2]), taking the first whose
              // conditions hold.
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+5;
              townCenter.OrderList.Add(text);
            } else if (townCenter.BC > 2 && tribe.bBattleStation
                    && !(bool) townCenter.Building[3]
                    && townCenter.Production > 15
                    && (tribe.CommandPointsTotal < tribe.CommandPointsUsed)) { // Battlestation
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+4;
              townCenter.OrderList.Add(text);
            } else if (townCenter.BC > 1 && !(bool) townCenter.Building[2]
                    && townCenter.Production > 10
                    && (tribe.CommandPointsTotal < tribe.CommandPointsUsed)) { // Space Center
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+3;
              townCenter.OrderList.Add(text);
            }
            
            int maximumDefensiveSpies = 5;
            // The spy target rises by one per 1000 rounds and is capped at 5, so Round 2500 allows
            // up to 4. A spy is only ordered when the tribe has contact with a tribe in TR that is
            // still in the game and is neither Antaran nor pirate; the loop covers every entry of
            // TR.
            if (tribe.DefensiveSpies < 2 + Round/1000 && tribe.DefensiveSpies < maximumDefensiveSpies && townCenter.Production > 2) {
              bool hasContact = false;
              for (int targetTribeNr=0; targetTribeNr < TR.Count; targetTribeNr++) {
                ClientGUI1.DiplomacyTyp Diplomacy = (ClientGUI1.DiplomacyTyp)tribe.Diplomacy[targetTribeNr];
                if (Diplomacy.Contact) {
                  ClientGUI1.Tribe targetTribe = (ClientGUI1.Tribe)TR[targetTribeNr];
                  if (!targetTribe.bGameOver && !targetTribe.bAntarans && !targetTribe.bPirates) {
                    hasContact = true;
                  }
                }
              }
              if (hasContact) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+2;
                townCenter.OrderList.Add(text);
              }
            }
            
            // Snapshot of the queue length. Each guarded building below is only added while the
            // count is unchanged, so at most one guarded building is queued per pass, the first
            // that qualifies in this order. Unguarded orders added after this point (fighter
            // garrison, terraforming, androids, leaders, capitol) also raise the count and block
            // every guarded building checked after them.
            int OrderListCounterBeforeBuilding=townCenter.OrderList.Count;
            
            if (townCenter.BC > 2 && tribe.bFighterGarrison
              && !(bool) townCenter.Building[9]
              && townCenter.Production > 5
              && planetStruct.Pop > 7 && townCenter.BC > 4) { // PlanetaryFortr
              // The fighter garrison is not guarded by the snapshot. It needs BC above 4 and
              // planet Pop above 7.
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 3 && tribe.bSubterranFarms
              && !tribe.Lithovore
              && !(bool) townCenter.Building[10]
              && townCenter.Production > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              // Code 11 for Building[10], skipped for Lithovore tribes, as are the other farm
              // buildings.
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            };
            
            BuildingTyp++;
            
            if (townCenter.BC > 2 && tribe.bRoboMinerPlant
              && !(bool) townCenter.Building[11]
              && townCenter.Production > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 2 && tribe.bRoboticFactory
              && !(bool) townCenter.Building[12]
              && townCenter.Production > 15) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 3 && tribe.bDeepCoreMining
              && !(bool) townCenter.Building[13]
              && townCenter.Production > 20) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 2 && tribe.bPlanetarySuperComputer
              && !(bool) townCenter.Building[14]
              && townCenter.Production > 3) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 3 && tribe.bAutoLab
              && !(bool) townCenter.Building[15]
              && townCenter.Production > 6) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (tribe.bBiospheres && !(bool) townCenter.Building[16]) {
              // Biospheres are only ordered once Pop exceeds MaxPop-1, that is, when the planet is
              // full.
              if (planetStruct.Pop > planetStruct.MaxPop-1) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            };
            
            BuildingTyp++;
            
            if (tribe.bSpaceport
              && !(bool) townCenter.Building[17]
              && townCenter.Production > 1) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); }
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 1 && townCenter.Waste > 2 && tribe.bPollutionPreprocessor
              && !(bool) townCenter.Building[18]) { // Recyclingplant
              // The waste thresholds rise along this group: recycling needs Waste above 2,
              // atmospheric renewal above 4, and core waste dumps further down above 6.
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            if (townCenter.BC > 2 && townCenter.Waste > 4 && tribe.bAtmosphericRenewer
              && !(bool) townCenter.Building[19]) { // AtmoRegen
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.Farmer > 0
              && !tribe.Lithovore && tribe.bSoilEnrichment
              && !(bool) townCenter.Building[20]
              && townCenter.Production > 1) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bGravityGenerator
              && !(bool) townCenter.Building[21]
              && !tribe.HighG
              && (tribe.LowG ||tribe.HighG || planetStruct.Gravity != 1)) {
              // HighG tribes never build this. Example: a LowG tribe on Gravity 0 skips it, and a
              // tribe with neither flag on Gravity 1 fails the outer test.
              if (!tribe.LowG || planetStruct.Gravity != 0) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            
            BuildingTyp++;
            if (townCenter.BC > 2 && tribe.bGroundBatteries
              && !(bool) townCenter.Building[22]
              && townCenter.Production > 15
              && planetStruct.Pop > 9) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bMissileBase
              && !(bool) townCenter.Building[23]
              && planetStruct.Pop > 5
              && townCenter.BC > 3) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bRadiationShield
              && !(bool) townCenter.Building[24]
              && !(bool) townCenter.Building[25]
              && !(bool) townCenter.Building[26]) {
              // Each lower shield is skipped once a higher one stands: radiation needs none of
              // Building 24 to 26, flux needs neither 25 nor 26, and barrier needs no 26. All
              // three also need Pop above 3 or Climate above 7.
              if (planetStruct.Pop > 3 || planetStruct.Climate > 7) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bFLuxShield
              && !(bool) townCenter.Building[25]
              && !(bool) townCenter.Building[26]
              && townCenter.Production > 10) {
              if (planetStruct.Pop > 3 || planetStruct.Climate > 7) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bBarrierShield
              && !(bool) townCenter.Building[26]
              && townCenter.Production > 15) {
              if (planetStruct.Pop > 3 || planetStruct.Climate > 7) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            BuildingTyp++;
            // Building[27] is gated by the tribe's Weapon[15] entry and not by a b-flag.
            if (townCenter.BC > 3 && (bool) tribe.Weapon[15]
              && !(bool) townCenter.Building[27]
              && townCenter.Production > 25) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (tribe.bSpaceAcademy && !(bool) townCenter.Building[28]
              && townCenter.Production > 10 && townCenter.BC > 6) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bAstroUniversity
              && !(bool) townCenter.Building[29]
              && planetStruct.Pop > 5) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 3 && tribe.bWeatherControlSystem
              && !tribe.Lithovore
              && !(bool) townCenter.Building[30]
              && townCenter.Production > 20) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (tribe.bPlanetaryStockExchange
              && !(bool) townCenter.Building[31]
              && townCenter.Production > 4) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC >  1 && tribe.bCloningCenter
              && !tribe.Subterran
              && !(bool) townCenter.Building[MSGMAX]
              && planetStruct.Pop < planetStruct.MaxPop/2
              && planetStruct.MaxPop > 7) {
              // BuildingTyp is 32 here, so the code is 33, while the checked index is MSGMAX.
              // Cloning needs a non-Subterran tribe, MaxPop above 7 and Pop below half of MaxPop.
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            bool maxClimate = false;
            // Only Climate 2 to 7 qualifies for terraforming. That order is not guarded by the
            // snapshot, so it can be queued next to a guarded building.
            switch (planetStruct.Climate) {
              case 2 :
              case 3 :
              case 4 :
              case 5 :
              case 6 :
              case 7 :
                maxClimate=true;
                break;
            }
            
            if (maxClimate && tribe.bTerraforming && !(bool) townCenter.Building[33]) {
              if (maxClimate && townCenter.Production > 2) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                townCenter.OrderList.Add(text);
            }}
            
            BuildingTyp++;
            if (townCenter.BC > 3 && tribe.bHoloSimulator
              && !(bool) townCenter.Building[34]
              && townCenter.Production > 10 && tribe.Government%4 != 3) { // Holodeck
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 4 && tribe.bPleasureDome
              && !(bool) townCenter.Building[35]
              && townCenter.Production > 15 && tribe.Government%4 != 3) { // Pleasure Dome
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            // CyberNet and, further down, the Dimension Portal are only queued at a center marked
            // as top producer.
            if (maxProduction && tribe.bGalacticCyberNet
              && !(bool) townCenter.Building[36]
              && townCenter.Production > 10) { // CyberNet
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 8 && tribe.bArtemisSystemNet
              && !(bool) townCenter.Building[37]
              && townCenter.Production > 20) { // Artemis System Network
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 2 && townCenter.Waste > 6 && tribe.bCoreWasteDumps
              && !(bool) townCenter.Building[38]) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if ((townCenter.BC >  1) && maxProduction && tribe.bDimensionPortal
              && !(bool) townCenter.Building[39]) { // Stargate
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }  
            
            BuildingTyp++;
            if (townCenter.BC > 2 && tribe.bArmorBarracks
              && !(bool) townCenter.Building[40]
              && townCenter.Production > 5) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            bool isPollutedPlanet=false;
            
            // Planet construction triggers when any planet of the star, this one included, has
            // Climate above 9. It has no Building check, so it is queued again on each idle pass
            // while that holds.
            for (int I=0; I < starStruct.Planet.Count; I++) { // is there a planet in orbit that could be converted to have own planets in my colonie?
              ClientGUI1.PlanetStruct otherPlanetStruct = (ClientGUI1.PlanetStruct) starStruct.Planet[I];
              if (otherPlanetStruct.Climate > 9) {
                isPollutedPlanet = true;
              }
            }
            
            if (tribe.bPlanetConstruction) {
              if (isPollutedPlanet && townCenter.Production > 10) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            
            BuildingTyp++;
            if (townCenter.BC > 1 && tribe.bRecyclotron
              && !(bool) townCenter.Building[42]
              && planetStruct.Pop > 3) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            // Pending orders count against MaxPop, so each android order reserves a slot. Example:
            // MaxPop 10, Pop 7, 1 android and 1 queued order give 9, so a farmer is added; the
            // next test sees 7+1+2 = 10 and stops.
            if (!tribe.Lithovore && tribe.bAndroidFarmer
              && (planetStruct.Pop + townCenter.iAndroidFarmers + townCenter.iAndroidResearchers + townCenter.iAndroidWorkers+townCenter.OrderList.Count < planetStruct.MaxPop)) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            if (tribe.bAndroidResearcher && (planetStruct.Pop + townCenter.iAndroidFarmers + townCenter.iAndroidResearchers + townCenter.iAndroidWorkers+townCenter.OrderList.Count < planetStruct.MaxPop)) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            if (tribe.bAndroidWorker && (planetStruct.Pop + townCenter.iAndroidFarmers + townCenter.iAndroidResearchers + townCenter.iAndroidWorkers+townCenter.OrderList.Count < planetStruct.MaxPop)) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
            }
            
            BuildingTyp++;
            // Food replicators are ordered only while FoodPlus is negative and the center's BC is
            // above 20.
            if (townCenter.BC > 3 && tribe.bFoodReplicators
              && !(bool) townCenter.Building[46]
              && townCenter.Production > 20 && townCenter.FoodPlus < 0 && townCenter.BC > 20) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            };
            
            BuildingTyp++;
            if (townCenter.BC > 2 && tribe.bAlienManagementCenter
              && !(bool) townCenter.Building[47]
              && townCenter.Production >10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            };
            
            BuildingTyp++;
            // Gaia transformation only applies to planets with Climate exactly 1.
            if (tribe.bGayaTransformation
              && !(bool) townCenter.Building[48]
              && planetStruct.Climate == 1
              && townCenter.Production > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            if (townCenter.BC > 3 && tribe.bWarpInterdictor
              && !(bool) townCenter.Building[49]
              && townCenter.Production > 25
              && townCenter.BC > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            // Counts every peon of Typ above 4 whose type has Class above 2 and Engines above 0,
            // without testing Live.
            int FreePeonTypeVanguard = 0;
            
            for (int PeonNr=0; PeonNr < tribe.P.Count; PeonNr++) {
              ClientGUI1.Peon PeonStructure = (ClientGUI1.Peon) tribe.P[PeonNr];
              ClientGUI1.PeonTyp PeonTypeStructure = (ClientGUI1.PeonTyp) PT[PeonStructure.Typ];
              
              if ((PeonStructure.Typ > 4) && (PeonTypeStructure.Class > 2) && (PeonTypeStructure.Engines > 0)) {
                FreePeonTypeVanguard++;
              }
            }
            
            int NumberOfFreeVanguards = 0;
            
            // Counts leaders in L that are visible, not eliminated, hired and assigned to this
            // tribe.
            for (int I=0; I < L.Count; I++) {
              ClientGUI1.LeaderTyp LeaderTypLocalStructure = (ClientGUI1.LeaderTyp) L[I];
              if (LeaderTypLocalStructure.bVisible && !LeaderTypLocalStructure.bEliminated
                                                   && LeaderTypLocalStructure.bHired
                                                   && LeaderTypLocalStructure.TrNr == NPCNr) {
                NumberOfFreeVanguards++;
              }
            }
            
            bool fleetCommanderHired = false;
            
            // Example: 24 counted peons allow up to 2 leaders, since 24/8 = 3, so with 2 hired
            // leaders code 51 is queued. The flag lets at most one of the four leader orders
            // through per center, and the second variant compares against living centers divided
            // by 8.
            if (tribe.BC > 80 && tribe.bLensMan1 && townCenter.Production > 20
              && NumberOfFreeVanguards < FreePeonTypeVanguard/8) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
              
              fleetCommanderHired = true;
            }
            
            BuildingTyp++;
            
            if (tribe.BC > 100 && tribe.bLensMan2 && townCenter.Production > 25
              && !fleetCommanderHired && NumberOfFreeVanguards < GetTCAlive(NPCNr)/8) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
              
              fleetCommanderHired = true;
            }
            
            BuildingTyp++;
            
            if (tribe.BC > 120 && tribe.bLensMan3 && townCenter.Production > 30
              && !fleetCommanderHired && NumberOfFreeVanguards < FreePeonTypeVanguard/8) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
              
              fleetCommanderHired = true;
            }
            
            BuildingTyp++;
            
            // AstroMech is code 54 and is skipped once any leader order was queued for this
            // center.
            if (tribe.BC > 60 && tribe.bAstroMech && townCenter.Production >15 && !fleetCommanderHired) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              townCenter.OrderList.Add(text);
              
              fleetCommanderHired = true;
            }
            
            BuildingTyp++;
            
            bool MonsterNestExist = false;
            // A Thing in the same galaxy and star with Amount above 5 and Typ below 6 blocks all
            // five monster orders.
            for (int I=0; I < T.Count; I++) {
              ClientGUI1.Thing thing = (ClientGUI1.Thing) T[I];
              if (thing.Amount > 5
                && thing.Typ < 6
                && thing.g == townCenter.g && thing.s == townCenter.s) {
                MonsterNestExist = true;
              }
            }
            
            // SpaceMonsterCreation values 1 to 4 select codes 55 to 58, and any value above 4
            // selects 59. The production threshold rises from 15 to 19 along the way, and each
            // needs BCNew above 10.
            if (!MonsterNestExist && tribe.SpaceMonsterCreation == 1 && townCenter.Production > 15 && tribe.BCNew > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            if (!MonsterNestExist && tribe.SpaceMonsterCreation == 2 && townCenter.Production > 16 && tribe.BCNew > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            if (!MonsterNestExist && tribe.SpaceMonsterCreation == 3 && townCenter.Production > 17 && tribe.BCNew > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            if (!MonsterNestExist && tribe.SpaceMonsterCreation == 4 && townCenter.Production > 18 && tribe.BCNew > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            if (!MonsterNestExist && tribe.SpaceMonsterCreation > 4 && townCenter.Production > 19 && tribe.BCNew > 10) {
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
            }
            
            BuildingTyp++;
            
            // Code 60 for Building[59].
            if (townCenter.BC > 6 && tribe.bMindShield && townCenter.Production > 9
              && !(bool) townCenter.Building[59]) { // ChronosReflector
              text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
              if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text);}
            }
            BuildingTyp++;
            
            // The capitol order uses the literal code 61 and is not guarded by the snapshot. It
            // goes to each top-producing center while the tribe lacks bCapitol, so a tie can queue
            // it at several centers.
            if (!tribe.bCapitol) {
            
              if (maxProduction) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+61;
                townCenter.OrderList.Add(text);
            }}
            
            // Two increments bring BuildingTyp to 62, so the metal sphere sends code 63 for
            // Building[62].
            BuildingTyp++;
            BuildingTyp++;
            
            if (townCenter.BC > 10 && tribe.bMetalSphere
              && !(bool) townCenter.Building[62]
              && townCenter.Production > 35) {
              if (planetStruct.Pop > 10 || planetStruct.Climate > 7) {
                text = "PeonUpgrade"+(NPCNr+1)+";"+(TCNr+1)+";"+(BuildingTyp+1);
                if (OrderListCounterBeforeBuilding == townCenter.OrderList.Count) { townCenter.OrderList.Add(text); };
              }
            }
            
            BuildingTyp++;
            
            // Stores the center with its newly queued orders back into the tribe's list.
            tribe.TownCenter[TCNr]=townCenter;
          }
        }
      }
    }
    catch (System.Exception exc) // error indicator
    {
      // Any exception ends the whole pass, leaving the remaining centers unvisited; writes already
      // made stay in place.
      Report("KI3:"+exc.Message);
    }
  }
 }
}
