using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Tribes{
	public partial class ClientGUI1 : System.Windows.Forms.Form {

//------------------------------------------------------------------- 
// Research

	public bool CheckResearch(int s, bool bComment){
		bool bRetBack=false;
		bool CostOk=false;
		bool BigJump=false;
		int u;
		int start;
		int end;
		Tribe T;
		T=(Tribe) TR[s];
		
		if (T.ResearchBonus > 0){
			T.Research=T.Research+T.ResearchBonus;
			T.ResearchBonus=0;
		}
		TR[s]=T;
		CostOk = ResearchCost[T.Upgrades[T.ResearchCategory],T.ResearchCategory] <= (T.Research + T.ResearchBonus);
		if (CostOk || !bComment)
		{
			if (DETAIL > 1)
			{
				Report(Round + "." + T.TribeName + ":" + T.Research + "RP(" +
					ResearchCost[T.Upgrades[T.ResearchCategory],
					T.ResearchCategory] + ")");
			}
			if (bComment)
			{
				T.Research=T.Research-ResearchCost[T.Upgrades[T.ResearchCategory],T.ResearchCategory];
			} 
			TR[s]=T;
			
			BigJump=false;
			if (T.Creative 
				|| (T.ResearchCategory==1 && T.Upgrades[T.ResearchCategory]==0)  // Infra 0
				|| (T.ResearchCategory==3 && T.Upgrades[T.ResearchCategory]==0)  // Weapons 0
				|| (T.ResearchCategory==4 && T.Upgrades[T.ResearchCategory]==0)  // Engineering 0
				|| (T.ResearchCategory==4 && T.Upgrades[T.ResearchCategory]==1)  // Engineering 1
				) BigJump=true;
			
			if (BigJump){
				start=0;
				end=2;

				if (s==SpNr-1){
					if (bComment) {
						AddMsg("Your scientists have completed their research in "+ResearchTitel[T.ResearchCategory,T.Upgrades[T.ResearchCategory]]);
						if (ListMode==6) bPrepare=true;
						}
				}
			}else{
				start=T.SubResearchCategory;
				end=T.SubResearchCategory;
				if (s==SpNr-1){
					if (bComment){
					if (T.ResearchCategory==5 && T.Upgrades[T.ResearchCategory]==4){
						switch (T.Government){
						case 0:
							AddMsg("Your scientists have completed their research in " + "Confederation: An advanced form of feudal government on a galactic scale. Eliminates automatic assimilation into enemy empires and reduces cost of building ships to 1/3 normal costs.");break;
						case 1:
							AddMsg("Your scientists have completed their research in "	+ "Imperium: Advanced form of dictatorship. Total command points generated are increased by +50% and all defensive spy rolls are at +20.");break;
						case 2:
							AddMsg("Your scientists have completed their research in "	+ "Federation:Advanced form of democracy. The research and income bonus is increased to 75%");break;
						case 3:
							AddMsg("Your scientists have completed their research in "	+ "Galactic Unification: Connects all beings within the race in a collective consciousness, alowing each to act in total harmony. Farmers and worker production is increased by +100%. Only races that began with unification can research it.");break;
						} 
					}else
						AddMsg("Your scientists have completed their research in " + 
						ResearchTitel[T.ResearchCategory,T.Upgrades[T.ResearchCategory]] +
						": " + Research[T.ResearchCategory,T.Upgrades[T.ResearchCategory],T.SubResearchCategory]); }
					}
				}
			for(u=start;u<=end;u++){
				if (T.Upgrades[T.ResearchCategory]<12){
					T.Researched[T.ResearchCategory,T.Upgrades[T.ResearchCategory],u]=true;
					if (s==SpNr-1){
						AddMsg(ResearchInfo[T.ResearchCategory,T.Upgrades[T.ResearchCategory],u]);
						PlayLobbySound(SickbayScannersound);
						}
                    Report(T.TribeName + ":" + Research[T.ResearchCategory, T.Upgrades[T.ResearchCategory], u]);
					switch (T.ResearchCategory){
						case 0:  // WEAPONRY
							switch (T.Upgrades[T.ResearchCategory]){
								case 0: switch (u){
									case 0: T.Weapon[5]=true;break; // beam
									case 1: T.Extras[2]=true;break; // sentry tower
									case 2: T.Weapon[4]=true;break; // bombs
									}bRetBack=true;break;
								case 1: switch (u){
									case 0: T.bAutomatedFactories=true;break; // automated factories
									case 1: T.Extras[3]=true;bRetBack=true;break; // emp tower
									case 2: T.bMissileBase=true;break; // missile base
									};break;
								case 2: switch (u){
									case 0: T.Extras[13]=true;bRetBack=true;break; // chaplain
									case 1: T.bSurvivalPods=true;break; // survival pods
									case 2: T.Extras[15]=true;break; // holo theater
									};break;
								case 3: switch (u){
									case 0: T.bArmorBarracks=true;break; // Armory
									case 1: T.bFighterGarrison=true;break; // Fighter Garrison
									case 2: T.bSpaceport=true;break; // Space SHipyard
									};break;
								case 4: switch (u){
									case 0: T.bBattleStation=true;break; // Battle Station
									case 1: T.bPoweredArmor=true;break; // Powered Armor
									case 2: T.bRoboMinerPlant=true;break; // Robominerplant
									};break;
								case 5: switch (u){
									case 0: T.bAdvancedDamageControl=true;break; // AdvDamageControl
									case 1: T.Weapon[36]=true;bRetBack=true;break; // Atmospheric Bomb
									case 2: T.Extras[21]=true;break; // Cyclon Batter
									};break;
								case 6: switch (u){
									case 0: T.bBattleoids=true;break; // Battleoids
									case 1:T.bGroundBatteries=true;break; // Ground Batteries
									case 2:T.bTitanConstruction=true;bRetBack=true;break; // Titan Construct
									};break;
								case 7: switch (u){
										case 0:T.bPlanetConstruction=true;break; // planet construction
										case 1:T.Extras[18]=true;bRetBack=true;break; // Hypnetic Receiver
										case 2:T.bRecyclotron=true;break; //recycloton
										};break;
								case 8: switch (u){
										case 0:T.Weapon[25]=true;bRetBack=true;break; // planetary Char
										case 1:T.bRoboticFactory=true;break; // robotic factory
										};break;
								case 9: switch (u){
										case 0:T.bDeepCoreMining=true;break; //deepcore mining
										case 1:T.bCoreWasteDumps=true;break; //core waste dumps
										};break;
								case 10: switch (u){
										case 0:T.bAdvancedCityPlanning=true;break; // advanced city planning
										case 1:T.Weapon[26]=true;bRetBack=true;break; // planetoid infector
										case 2:T.bStarFortress=true;break; // star fortress
										};break;
								case 11: switch (u){
										case 0:T.bArtemisSystemNet=true;break; // artemis nets
										case 1:T.bDoomStarConstruction=true;bRetBack=true;break; // doomstar construct
										}break;						
								}break;
							case 1:	switch (T.Upgrades[T.ResearchCategory]){ // Hullstructure
								case 0: switch (u){
									case 0: T.iFuelTanks=0;T.FuelRange=20;break;
									case 1: T.Weapon[1]=true;break;
									case 2: T.iArmor=0;break;
									};break;
								case 1: switch (u){
									case 2:break;
									case 0: T.iFuelTanks=1;T.FuelRange=30;break;
									case 1: T.iArmor=1;break;
									};break;
								case 2: switch (u){
									case 0: T.Weapon[19]=true;bRetBack=true;break;
									case 1: T.bPollutionPreprocessor=true;break;
									case 2:break;
									};break;
								case 3: switch (u){
									case 0: T.bAtmosphericRenewer=true;break;
									case 1: T.iFuelTanks=2;T.FuelRange=45;break;
									case 2: T.Weapon[20]=true;bRetBack=true;break;
									};break;
								case 4: switch (u){
									case 0: T.bMicroliteConstruction=true;break; // microlite
									case 1: T.bNanoDisassemblers=true;break; // nanodisassseblers
									case 2: T.iArmor=2;break; // doom armor
									};break;
								case 5: switch (u){
									case 2: T.Weapon[21]=true;bRetBack=true;break;
									case 0: T.iArmor=3;break; // thuriameter
									case 1: T.iFuelTanks=3;T.FuelRange=60;break; // moon esrs into fuel
									};break;
								case 6: switch (u){
									case 2:break;
									case 0: T.iArmor=4;break; //heridium
									case 1: T.iFuelTanks=4;T.FuelRange=80;break; // gas tanks
									};break;
								case 7: switch (u){
									case 2:break;
									case 0:T.Extras[37]=true;break; // moon projector
									case 1: T.bMetalSphere=true;break;//metal sphere
									};break;
								case 8: switch (u){
									case 1:break;
									case 2:break;
									case 0: T.Extras[39]=true;break; // tholian thread
									};break;
								case 9: switch (u){
									case 1:break;
									case 2:break;
									case 0:T.iFuelTanks=4;T.FuelRange=100;break; // supergas tanks
									};break;
								case 10: switch (u){
									case 1:break;
									case 2:break;
									case 0:T.iFuelTanks=4;T.FuelRange=200;break; // dark matter tnak
									};break;
								};break;
							case 2:
								switch (T.Upgrades[T.ResearchCategory]){  // computers
								case 0:switch (u){
									case 0:T.iComputer=1;break; // comp 1
									};break;
								case 1: switch (u){
									case 0:T.bDauntlessGuidanceSystem=true;break; //gaurance dauntless
									case 1:T.iComputer=2;break; // comp 2
									case 2:T.bResearchLab=true;break; // research lab
									};break;
								case 2:switch (u){
									case 0:T.SpyBonus=T.SpyBonus+10;break; // +10 spybonus
									case 1:T.Extras[16]=true;break; // teralizer
									case 2:T.Extras[22]=true;break; // holo trainer
									};break;
								case 3:switch (u){
									case 0:T.bHoloSimulator=true;break; // holosim
									case 1:T.bPlanetarySuperComputer=true;break; // super comp
									case 2:T.iComputer=3;break; // comp 3
									};break;
								case 4:switch (u){
									case 0:T.SpyBonus=T.SpyBonus+10;break; // +10 spy
									case 1:T.bEmissionsGuidanceSystem=true;break; // eg
									};break;
								case 5:switch (u){
									case 0:T.bAutoLab=true;break; // autolab
									case 1:T.iComputer=4;break; // comp 4
									case 2:T.Extras[24]=true;break; // ano
									};break;
								case 6:switch (u){
									case 0:T.bAndroidFarmer=true;break; // android farmer
									case 1:T.bAndroidResearcher=true;break; // android researcher
									case 2:T.bAndroidWorker=true;break; // android worker
									};break;
								case 7:switch (u){
									case 0:T.bGalacticCyberNet=true;break; // gal cyber net
									case 1:T.bVirtualRealityNetwork=true;break; // virtual reality
									};break;
								case 8:switch (u){
									case 0:T.Extras[25]=true;break; // dataflux
									case 1:T.iComputer=5;break; // comp 5
									case 2:T.bPleasureDome=true;break; // Pleasure Dome
									};break;
								case 9:switch (u){
									case 0:T.bAstroMech=true;break; // astromech
									};break;

								};break;
							case 3: switch (T.Upgrades[T.ResearchCategory]){ // Communcation
								case 0: switch (u){
									case 0: T.Weapon[0]=true;break; // pulse laser
									case 1: T.iRifle=1;break; // pistio
									case 2: T.iScanner=1;T.BaseScanRange=5;break; // scan 1
									};break;
								case 1: switch (u){
									case 0: T.Weapon[6]=true;bRetBack=true;break; // blackhole 
									case 1: T.iRifle=2;break; //autolaser
									case 2:break;
									}break;
								case 2:switch (u){
									case 0: T.Extras[1]=true;bRetBack=true;break; //warp jammer
									case 1: T.iCommunication=1;break; // com 1
									case 2: T.iScanner=2;T.BaseScanRange=7;break; // scan 2
									};break;
								case 3: switch(u){
									case 0:T.Weapon[7]=true;bRetBack=true;break;
									case 1: T.iScanner=3;T.BaseScanRange=9;break;
									case 2:break;
									};break;
								case 4: switch (u){
									case 0: T.Weapon[9]=true;bRetBack=true;break; //singluarity torp
									case 1: T.bGravityGenerator=true;break; // gravity generator
									case 2: T.Weapon[30]=true;bRetBack=true;break; // ion disruptor
									};break;
								case 5: switch(u){
									case 2:break;
									case 0: T.bJumpGate=true;break; // jump gate
									case 1: T.iCommunication=2;break; // com 2
									};break;
								case 6: switch(u){
									case 0:T.Extras[11]=true;break; // ionizer
									case 1:T.Weapon[10]=true;bRetBack=true;break;
									case 2: T.iRifle=3;break; // blue ray
									};break;
								case 7: switch (u){
									case 0: T.Weapon[17]=true;bRetBack=true;break; // anti matter cannon
									case 1: T.iRifle=4;break; // mass driver
									case 2: T.Weapon[37]=true;bRetBack=true;break; // gamma torp
									};break;
								case 8: switch(u){
									case 0:T.bDimensionPortal=true;break; // dimension portal
									case 1:T.Weapon[11]=true;bRetBack=true;break; // massive torp
									case 2:break;
									};break;
								case 9: switch(u){
									case 0:T.iCommunication=3;break; //com 3
									case 1:T.Weapon[12]=true;bRetBack=true;break; // blob
									case 2:T.iScanner=4;T.BaseScanRange=11;break; // scan 4
									};break;
								case 10: switch(u){
									case 0:T.bStarGate=true;break; // stargate
									case 1:T.Weapon[15]=true;bRetBack=true;break; // blackhle cannon
									case 2: T.Extras[26]=true;bRetBack=true;break; // scopingcenter
									};break;
								case 11: switch(u){case 0:T.bBulletPlanet=true;break;} // bulletplanet
								break;
								}break;
							case 4: switch(T.Upgrades[T.ResearchCategory]){// engineering
								case 0:switch(u){
									case 0:break;
									case 1: T.iBomb=1;T.Weapon[2]=true;break;
									case 2: T.iDrive=1;break;
									};
									break;
								case 2: switch(u){
									case 0:T.Extras[14]=true;break; // teraformer
									case 1: T.iBomb=2;T.Weapon[22]=true;bRetBack=true;break;
									case 2:T.iDrive=2;break;
									};
									break;
								case 3: switch(u){
									case 0:T.iDrive=3;break; //trans light
									case 1:T.Weapon[8]=true;bRetBack=true;break; // ion torp
									case 2:T.Extras[9]=true;break; // Gate vortex
									};break;
								case 4: switch(u){
									case 0:T.iBomb=3;T.Weapon[23]=true;bRetBack=true;break; //anti matter bomb
									case 1: T.iDrive=4;break; // warp
									case 2: T.Weapon[27]=true;bRetBack=true;break; // amspread
									};break;
								case 5: switch(u){
									case 0: T.bFoodReplicators=true;break; //food  replica
									case 1: T.Extras[20]=true;bRetBack=true;break; // robot factory
									};break;
								case 6: switch(u){
									case 0: T.Extras[27]=true;bRetBack=true;break; // energy plant
									case 1: T.Extras[10]=true;bRetBack=true;break; // bio lab
									case 2: T.bMegafluxers=true;break; // megafluxers
									};break;
								case 7: switch(u){
									case 0: T.iDrive=6;break; //space drives
									case 1: T.Extras[28]=true;bRetBack=true;break; // meta damepner
									case 2: T.Weapon[28]=true;bRetBack=true;break; //am cloud
									};break;
								case 8: switch(u){
									case 0:T.iDrive=8;break;
									case 1:T.iBomb=4;T.Weapon[24]=true;bRetBack=true;break;
									case 2: T.Weapon[29]=true;bRetBack=true;break; // blackhole bund
									};break;
								case 10: switch(u){case 0:T.bAntiMatterCloud=true;break;} // amcloud
									break;
							} //engineering
							break;
						case 5: switch(T.Upgrades[T.ResearchCategory]){ // planetary structures
								case 0: switch(u){
									case 0: T.bSpaceAcademy=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 1: switch(u){
									case 0: T.bAlienManagementCenter=true;break;
									case 1:for(int p=0;p<Universe.Players;p++){
										if (s!=p){
											Tribe T3;
											T3=(Tribe)TR[p];
											if (!T3.bAntarans && !T3.bPirates){
												DiplomacyTyp Z;
												Z=(DiplomacyTyp) T3.Diplomacy[s];
												Z.Sympathy=Z.Sympathy+10;
												T3.Diplomacy[s]=Z;
												TR[p]=T3;
												if (s==SpNr-1)AddMsg("The diplomatic relations with the " + T3.TribeName+ " have been improved.");
											}
											}}
											break;
									case 2: break;
									};break;
								case 2: switch(u){
									case 0: T.bPlanetaryStockExchange=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 3: switch(u){
									case 0:T.bAstroUniversity=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 4: switch(u){
									case 0: T.Government=T.Government+4;break;
									case 1: break;
									case 2: break;
									};break;
								case 5: switch(u){
									case 0: T.bGalacticCurrencyEchange=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 6: switch(u){
									case 0: T.bLensMan1=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 7: switch(u){
									case 0: T.bLensMan2=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 8: switch(u){
									case 0: T.bLensMan3=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 9: switch(u){
									case 0: T.Telepathic=true;break;
									case 1: break;
									case 2: break;
									};break;
								case 10: switch(u){
									case 0: if (SpNr-1==s)
												{TC TC=(TC)T.TownCenter[0];
												ClearHorizont(TC.X,TC.Y,200);}break;
									case 1: break;
									case 2: break;
									};break;
								};break;
						case 6: switch(T.Upgrades[T.ResearchCategory]){ // biology
								case 0: switch(u){
									case 0:T.bBiospheres=true;break; // Biosphere
									case 1:T.bHydroponicFarms=true;break; // hydrotanks
									};break;
								case 1: switch(u){
									case 0:T.bCloningCenter=true;break; // cloning center
									case 1:T.Extras[12]=true;break; // institue
									case 2:T.bSoilEnrichment=true;break; // soil enrichemnt
									};break;
								case 2: switch(u){
									case 0: T.bMicrobiotics=true;break; // microbiotics
									case 1: if (!T.bTelepathicTraining){
											T.bTelepathicTraining=true;
											T.SpyBonus=T.SpyBonus+5;
											}break; // telepatic training +5 spy
									}break;
								case 3: switch(u){
									case 0: T.bTerraforming=true;break; // terraformning
									}break;
								case 4: switch(u){
									case 0:T.bSubterranFarms=true;break; // sub farms
									case 1:T.bWeatherControlSystem=true;break; // weather control
									}break;
								case 5: switch(u){
									case 0:T.bHeightenedIntelligence=true;break; // heighten int
									case 1:T.bPsionics=true;T.SpyBonus=T.SpyBonus+10;break; // psionics +10 spybonus
									};break;
								case 6: switch(u){
									case 0:T.Extras[17]=true;break; // mind broker
									case 1:T.bAntiDote=true;break; // anti dote
									};break;
								case 7: switch(u){
									case 0:T.bBiomorphicFungi=true;break; // fungi
									case 1:T.bEvolutionaryMutation=true;T.ShipDefense=T.ShipDefense+50;T.ShipAttack=T.ShipAttack+40;break; // mutation + 50 def and 40 attck
									case 2:T.bGayaTransformation=true;break; // gaya
									};break;
								case 8: switch(u){
									case 0:T.SpaceMonsterCreation=1;break; // spacemonsters
									};break;
								case 9: switch(u){
									case 0:T.SpaceMonsterCreation=2;break; // spacemonsters
									};break;
								case 10: switch(u){
									case 0:T.SpaceMonsterCreation=3;break; // spacemonsters
									};break;
								case 11: switch(u){
									case 0:T.SpaceMonsterCreation=4;break; // spacemonsters
									};break;
								case 12: switch(u){
									case 0:T.SpaceMonsterCreation=5;break; // spacemonsters
									};break;

								};break;
						case 7: switch(T.Upgrades[T.ResearchCategory]){  // Weapon Defence
								case 0:switch(u){
									case 0:T.iShield=1;break; // shield
									case 1:T.Extras[4]=true;bRetBack=true;break; // missile roclets
									case 2:T.Weapon[3]=true;bRetBack=true;break; //thorium cap    
									}break;
								case 1: switch(u){
									case 0:T.bAntiGravHarness=true;break; 
									case 1:T.Weapon[31]=true;bRetBack=true;break; //lasermine
									case 2:T.Extras[5]=true;bRetBack=true;break; //jammer
									}break;
								case 2: switch(u){
									case 0:T.iShield=2;break; // solsys shield
									case 1:T.bRadiationShield=true;break; // radsheild
									case 2:T.Extras[40]=true;bRetBack=true;break; // tachyon
									}break;
								case 3: switch(u){
									case 0:T.bPersonalShield=true;break; // personal shield
									case 1:T.Extras[29]=true;bRetBack=true;break; // stealth
									case 2:T.SpyBonus=T.SpyBonus+10;break; // +10 Spybonus
									}break;
								case 4: switch(u){
									case 0:T.Extras[19]=true;bRetBack=true;break; // thorium plating
									case 1:T.Weapon[32]=true;bRetBack=true;break; // photon torp
									case 2:T.bWarpInterdictor=true;break; // warp interdictor
									}break;
								case 5: switch(u){
									case 0:T.iShield=3;break; // Zorn 05strahlen boden
									case 1:T.Weapon[18]=true;bRetBack=true;break; // ion cannon
									case 2:T.Extras[6]=true;bRetBack=true;break; // ship scanner
									}break;
								case 6: switch(u){
									case 0:T.Extras[30]=true;bRetBack=true;break; // floating scan station !! Doppelt
									case 1: T.Extras[8]=true;break; // improvedamr
									case 2: T.Weapon[38]=true;break; // emp mine layer, i.e. mine layer
									}break;
								case 7: switch(u){
									case 0:T.iShield=4;break; // kleban
									case 1:T.bFLuxShield=true;break; // flux shield
									case 2:T.Extras[31]=true;bRetBack=true;break; //emp jammer, i.e. jammer
									}break;
								case 8: switch(u){
									case 0:T.Extras[32]=true;bRetBack=true;break; // iolon jammer, i.e. jammer
									case 1:T.Extras[7]=true;bRetBack=true;break; // particle streamer
									case 2:T.Extras[33]=true;bRetBack=true;break; // floating bomb
									}break;
								case 9: switch(u){
									case 0:T.iShield=5;break; // Absorber
									case 1:T.Extras[34]=true;bRetBack=true;break; // quantum encruter
									case 2:T.bBarrierShield=true;break; // barrier shield
									}break;
								case 10: switch(u){
									case 0:T.bMindShield=true;break;
									};break;
								}
								break;
						}
					}
				}
					TR[s]=T;
			if (bRetBack)ConstructNewShipTyp(s);
		}
		
	return CostOk;
	}// check research
	}
}
