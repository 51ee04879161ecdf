/*
 * Plans production for one computer-controlled tribe. It buys out work that is already under way
 * and queues build orders in the tribe's town centers. It acts only when the tribe's income and
 * treasury are large compared with its number of living town centers. It then walks each living
 * center. First it may pay BC to finish the current item. Then, if the center is idle with an
 * empty queue, it appends order strings for government, colonization, freighters, ships,
 * buildings, leaders and monsters. Updated centers and the tribe are written back into the shared
 * TownCenter and TR lists.
 */
namespace Tribes 
{
	using System;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// NPCNr is the zero-based index into TR and into the tribe's Diplomacy list; every order
		/// string built below carries it as a one-based number.
		/// </summary>
		public void KICheckTC6(int NPCNr)
		{
			// Any exception from an index or cast lands in the catch at the end, so orders already
			// queued stay and the remaining town centers are not visited in this call.
			try
			{
				Tribe NPC=(Tribe)TR[NPCNr];
				// Declared outside the town center loop, so the marine freighter order it guards
				// is queued by at most one center per call.
				bool bSpacelab=false;
				int TCAlive=GetTCAlive(NPCNr);

				// Levelup - free BCs in Town_Centers * Star Systems
				if(NPC.BCNew>TCAlive && NPC.BC>40*TCAlive)
				{
					// Reached only when BCNew exceeds the number of living centers and BC exceeds
					// 40 per living center; with 3 living centers that needs BCNew of 4 or more
					// and BC above 120.
					for(int i=0;i<NPC.TownCenter.Count;i++)
					{
						// Dead centers are neither bought out nor given orders.
						TC Cit=(TC)NPC.TownCenter[i];
						if(Cit.Live<=0) continue;
						
						// finish current production
						if(Cit.CountDown>1)
						{
							// LeftTime stays 0 when no buyable item is found, and the LeftTime>0
							// test below then blocks the purchase.
							int LeftTime=0;
							bool bProd=false;
							// A non-negative NextPeonTyp is a unit type index into PT; negative
							// values encode an upgrade index.
							if(Cit.NextPeonTyp>=0)
							{
								TCTyp ttyp=(TCTyp)TCT[Cit.Typ];
								// A unit is bought out only while the center's StructuredRemained
								// is below its type's MaxStructure.
								if(Cit.StructuredRemained<ttyp.MaxStructure)
								{
									PeonTyp ptyp=(PeonTyp)PT[Cit.NextPeonTyp];
									// ProductionNow is truncated by the cast: ProductionTime 20
									// and ProductionNow 12.6 give LeftTime 8.
									LeftTime=ptyp.ProductionTime-(int)Cit.ProductionNow;
									bProd=true;
								}
							}
							else
							{
								// Decodes the upgrade index from the negative value: NextPeonTyp
								// -7 gives 6; only indices 5 to 8 pass the check.
								int NextUpgradeTyp=-(Cit.NextPeonTyp+1);
								if(NextUpgradeTyp<9 && NextUpgradeTyp>4) // only focus changes
								{
									UpgradeTyp utyp=(UpgradeTyp)UT[NextUpgradeTyp];
									LeftTime=utyp.Duration-(int)Cit.ProductionNow;
									bProd=true;
								}
							}

							// The price is 2 BC per remaining time unit, and the treasury must
							// keep at least 100 afterwards: LeftTime 15 costs 30 and needs BC of
							// 130 or more.
							if((LeftTime*2)<=NPC.BC-100 && NPC.BC>100 && LeftTime>0)
							{
								if(bProd)
								{
									NPC.BC=NPC.BC-LeftTime*2;
									// Once CountDown is 1 instead of 0, this center gets no new
									// orders in the same call, because the ordering block needs
									// CountDown 0.
									Cit.CountDown=1;
									Cit.ProductionNow=0;
									if(DETAIL>1) Report("KI: Prod. fin."+(LeftTime*2)+" BC in "+Cit.Name);
									// Stores the changed center and tribe back so the BC deduction
									// and the reset countdown are kept.
									NPC.TownCenter[i]=Cit;
									TR[NPCNr]=NPC;
								}
							}
						}

						// Give production order
						if(Cit.OrderList.Count==0 && Cit.CountDown==0)
						{
							// Orders are planned only for an idle center with an empty queue; Gal,
							// Sta and Plt reach the center's planet through its g, s and p
							// indices.
							GalaxyStruct Gal=(GalaxyStruct)Universe.Galaxy[Cit.g];
							StarStruct Sta=(StarStruct)Gal.Star[Cit.s];
							PlanetStruct Plt=(PlanetStruct)Sta.Planet[Cit.p];
							// Orders are "PeonUpgrade" or "PeonCreate" followed by tribe number,
							// center number and type, all one-based and separated by semicolons:
							// tribe 0, center 2 and upgrade index 5 give "PeonUpgrade1;3;6".
							string Order="";
							int Freighters=0;

							// Stays true unless another living center has strictly higher
							// Production, so centers tied for the top all count as best.
							bool bBestProduction=true;
							for(int i2=0;i2<NPC.TownCenter.Count;i2++)
							{
								if(i2!=i)
								{
									TC Cit2=(TC)NPC.TownCenter[i2];
									if(Cit2.Live>0 && Cit2.Production>Cit.Production)
									{
										bBestProduction=false;
									}
								}
							}
							
							// improve government
							if((bool)Cit.Building[5]==false)
							{
								// Queues upgrade index 5 when building 5 is missing and
								// Government%4 is 0 or 1, the planet has more than 3 pop, or the
								// planet is full.
								if(NPC.Government%4<2 || Plt.Pop>3 || Plt.Pop==Plt.MaxPop)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(5+1);
									Cit.OrderList.Add(Order);
								}
							}
							
							// war
							bool bWar=false;
							// The bApocalypse and bEmpireStrikeBack flags force war mode
							// regardless of diplomacy.
							if(bApocalypse || bEmpireStrikeBack) bWar=true;
							// Any other player that is not pirates or Antarans, has been
							// contacted, is still in the game and has Stance 5 sets bWar.
							for(int c=0;c<Universe.Players;c++)
							{
								if(c!=NPCNr)
								{
									Tribe Enemy=(Tribe)TR[c];
									DiplomacyTyp dtyp=(DiplomacyTyp)NPC.Diplomacy[c];
									if((Enemy.bPirates==false)
										&& (Enemy.bAntarans==false)
										&& (dtyp.Contact==true)
										&& (Enemy.bGameOver==false)
										&& (dtyp.Stance==5))
									{
										bWar=true;
									}
								}
							}

							// FreeMarinepods counts living type 4 peons and Freighters counts
							// living type 0 peons; both steer the colonization choice below.
							int FreeMarinepods=0;
							
							// Colonization planning needs Upgrades[4] above 1 and Upgrades[1]
							// above 0.
							if(NPC.Upgrades[4]>1 && NPC.Upgrades[1]>0)
							{
								// planet without production?
								for(int p=0;p<NPC.P.Count;p++)
								{
									Peon Pe1=(Peon)NPC.P[p];
									if(Pe1.Live>0)
									{
										if(Pe1.Typ==0) // colony
										{
											Freighters++;
											// Every living type 0 peon after the seventh is
											// scrapped: Live set to 0 and a quarter of its class
											// base cost refunded in integer division, so a base
											// cost of 100 returns 25 BC.
											if(Freighters>7) // to many colonies!
											{
												Pe1.Live=0;
												PeonTyp Pt1=(PeonTyp)PT[Pe1.Typ];
												Report(Pe1.Name+" of "+NPC.TribeName+" scrapped for "+(BaseCosts[Pt1.Class]/4)+" BC.");
												NPC.BC=NPC.BC+(BaseCosts[Pt1.Class]/4);
												NPC.P[p]=Pe1;
											}
										}
										
										if(Pe1.Typ==4) // Freighter
										{
											FreeMarinepods++;
											// Same scrapping for each living type 4 peon after the
											// second.
											if(FreeMarinepods>2) // to many freighters!
											{
												Pe1.Live=0;
												PeonTyp Pt1=(PeonTyp)PT[Pe1.Typ];
												Report(Pe1.Name+" of "+NPC.TribeName+" scrapped for "+(BaseCosts[Pt1.Class]/4)+" BC.");
												NPC.BC=NPC.BC+(BaseCosts[Pt1.Class]/4);
												NPC.P[p]=Pe1;
											}
										}
									}
								}

								// Stores the tribe with the refunds before the orders are chosen.
								TR[NPCNr]=NPC;

								// 20100609 created, at last
								// outpost always available
								bool bNeedOutpost=false;
								// An outpost is wanted when this planet has more than 1 pop and
								// another planet of the same star has Climate below 9 and no pop.
								if(Plt.Pop>1)
								{
									for(int p=0;p<Sta.Planet.Count;p++)
									{
										if(p!=Cit.p)
										{
											PlanetStruct Plt2=(PlanetStruct)Sta.Planet[p];
											if(Plt2.Climate<9 && Plt2.Pop==0) bNeedOutpost=true;
										}
									}
								}
								// The type 5 order is queued only when no living type 4 peon
								// exists; if an outpost is wanted but one exists, the else branch
								// runs instead.
								if(bNeedOutpost && FreeMarinepods==0)
								{
									if(Cit.Production>0)
									{
										// The colony number is one-based as in the other orders.
										// The type is 5.
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(1+3+1); // outpost
										Cit.OrderList.Add(Order);
									}
								}
								else
								{
									// BCMark is 10 plus 10 for each hostile tribe found below, so
									// two wars give 30.
									int BCMark=10;
									// extra freighters for war
									for(int c=0;c<Universe.Players;c++)
									{
										if(c!=NPCNr)
										{
											Tribe Enemy=(Tribe)TR[c];
											DiplomacyTyp dtyp=(DiplomacyTyp)NPC.Diplomacy[c];
											if((Enemy.bPirates==false)
												&& (Enemy.bAntarans==false)
												&& (dtyp.Contact==true)
												&& (Enemy.bGameOver==false)
												&& (dtyp.Stance==5))
											{
												bWar=true;
												BCMark=BCMark+10;
											}
										}
									}
									// A quarter of the living centers, set to 1 during war and
									// never below 1: 10 centers at peace allow 2, 3 centers give 0
									// raised to 1.
									int MaxFreighters=GetTCAlive(NPCNr)/4;
									if(bWar==true) MaxFreighters=1;
									if(MaxFreighters<1) MaxFreighters=1;
									// A colony ship (type 1) needs pop above 1, fewer living type
									// 0 peons than the limit, Production above BCMark and
									// ColonyAvailable; failing that, type 2 is queued when
									// Production is above BCMark, no colony is available and
									// OutpostAvailable holds.
									if(Plt.Pop>1 && Freighters<MaxFreighters && Cit.Production>BCMark && ColonyAvailable(NPCNr))
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(1); // colonyship
										Cit.OrderList.Add(Order);
									}
									else if(Cit.Production>BCMark && !ColonyAvailable(NPCNr) && OutpostAvailable(NPCNr))
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(2); // freighter (was outpost first)
										Cit.OrderList.Add(Order);
									}
								}
							}

							// 20100609 always build a freighter or anti freighter marine base
							if(NPC.Upgrades[4]>0)
							{
								// Queues type 4 when FreighterUsed exceeds FreighterTotal and
								// Production is above 5, then sets bSpacelab so no later center
								// repeats it.
								if(!bSpacelab && NPC.FreighterUsed>NPC.FreighterTotal && Cit.Production>5)
								{
									Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(3+1); // marine freighter
									Cit.OrderList.Add(Order);
									bSpacelab=true;
								}
								
								// 20100612 always a border or battle base
								if(NPC.Upgrades[4]>1 && NPC.Telepathic==false)
								{
									// enough?
									int FreighterMarine=0;
									// Counts living type 2 peons against the needed number.
									for(int p=0;p<NPC.P.Count;p++)
									{
										Peon Pe1=(Peon)NPC.P[p];
										if(Pe1.Typ==2 && Pe1.Live>0)
										{
											FreighterMarine++;
										}
									}
									
									int NeededMarineFreighter=5;
									if(bWar==true)
									{
										// At war the target becomes a third of the living centers,
										// floored at 5: 24 centers give 8, 9 centers give 3 raised
										// to 5.
										NeededMarineFreighter=GetTCAlive(NPCNr)/3;
									}
									if(NeededMarineFreighter<5) NeededMarineFreighter=5;
								
									// Type 3 also needs more than 3 command points used, BCNew
									// above 1, some Production and at least 4 iMarines.
									if(FreighterMarine<NeededMarineFreighter
										&& NPC.CommandPointsUsed>3
										&& NPC.BCNew>1
										&& Cit.Production>0
										&& Cit.iMarines>=4)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(2+1); // marine freighter
										Cit.OrderList.Add(Order);
									}
								}
							}

							// ships!
							if(NPC.Upgrades[4]>0 && NPC.Upgrades[1]>0 && NPC.Upgrades[3]>0)
							{
								// Having any of buildings 2, 3 or 4 allows large hulls; planetoid
								// and antimatter cloud are tested independently and may both be
								// queued alongside one hull from the chain below.
								if((bool)Cit.Building[2] || (bool)Cit.Building[3] || (bool)Cit.Building[4])
								{
									// Stern after Dr Spock from Star Trek 20110109 ;-)
									if(NPC.BCNew>7 && NPC.bBulletPlanet==true && Cit.Production>20)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(NPC.PlanetoidTyp+1);  // const Planetoid
										Cit.OrderList.Add(Order);
									}
									if(NPC.BCNew>7 && NPC.bAntiMatterCloud==true && Cit.Production>24)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(NPC.AntiMatterCloudTyp+1);  // anti matter cloud
										Cit.OrderList.Add(Order);
									}
									if(NPC.BCNew>6 && NPC.bDoomStarConstruction==true && Cit.Production>16)
									{
										// Only the first tier whose BCNew and Production
										// thresholds pass is queued, from doom star down to
										// corvette; GetBestShip(NPCNr, class) returns a type index
										// made one-based here. BCNew 5 and Production 10 without
										// titan or doom star tech select the battle tier.
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,5)+1); // doom star
										Cit.OrderList.Add(Order);
										
										if(DETAIL>0) Report(NPC.TribeName+" DOOM!");
									}
									else if(NPC.BCNew>5 && NPC.bTitanConstruction==true && Cit.Production>12)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,4)+1); // titan
										Cit.OrderList.Add(Order);
										
										if(DETAIL>0) Report(NPC.TribeName+" TITAN!");
									}
									else if(NPC.BCNew>4 && Cit.Production>8)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,3)+1); // battle
										Cit.OrderList.Add(Order);
									}
									else if(NPC.BCNew>3 && Cit.Production>4)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,2)+1); // cruiser
										Cit.OrderList.Add(Order);
									}
									else if(NPC.BCNew>2 && Cit.Production>2)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,1)+1); // destroyer
										Cit.OrderList.Add(Order);
									}
									else if(NPC.BCNew>1 && Cit.Production>1)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,0)+1); // corvette
										Cit.OrderList.Add(Order);
									}
								}
								else
								{
									// Without buildings 2, 3 or 4 only a destroyer or corvette is
									// considered.
									if(NPC.BCNew>2 && Cit.Production>2)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,1)+1); // destroyer
										Cit.OrderList.Add(Order);
									}
									else if(NPC.BCNew>1 && Cit.Production>1)
									{
										Order="PeonCreate"+(NPCNr+1)+";"+(i+1)+";"+(GetBestShip(NPCNr,0)+1); // corvette
										Cit.OrderList.Add(Order);
									}
								}
							}

							// upgrades - automated factories
							int Factories1=6;

							// Factories1 is raised after every check below so that it always
							// equals the Building index being tested, and orders use Factories1+1;
							// it is 9 at the fighter garrison and 62 at the metal sphere. Adding
							// or removing a check without its increment shifts every later order
							// type.
							if(NPC.bAutomatedFactories==true && (bool)Cit.Building[6]==false)
							{
								// The first three upgrades use literal types 7, 9 and 8, matching
								// Building indices 6, 8 and 7, while the counter catches up.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(7);
								Cit.OrderList.Add(Order);
							}

							// always since version 2.3.2 - better AI that way
							if(NPC.bHydroponicFarms==true && NPC.Lithovore==false && (bool)Cit.Building[8]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(9);
								Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// always since version 2.3.2 - better AI that way
							if(NPC.bResearchLab==true && (bool)Cit.Building[7]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(8);
								Cit.OrderList.Add(Order);
							}

							Factories1++;
							Factories1++;
							
							// new command post
							if(Cit.BC>1 &&
								(bool)Cit.Building[2]==false &&
								(bool)Cit.Building[3]==false &&
								(bool)Cit.Building[4]==false &&
								Cit.Production>10 && NPC.CommandPointsTotal<NPC.CommandPointsUsed)
							{
								// Only one command post tier is queued: type 3 when no base
								// building exists, 4 when buildings 3 and 4 are missing, 5 when
								// building 4 is missing; each needs more command points used than
								// available and rising BC and Production.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(3);
								Cit.OrderList.Add(Order);
							}
							else if(Cit.BC>2 && NPC.bBattleStation==true && (bool)Cit.Building[3]==false && (bool)Cit.Building[4]==false && Cit.Production>15 && NPC.CommandPointsTotal<NPC.CommandPointsUsed)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(4);
								Cit.OrderList.Add(Order);
							}
							else if(Cit.BC>3 && NPC.bStarFortress==true && (bool)Cit.Building[4]==false && Cit.Production>20 && NPC.CommandPointsTotal<NPC.CommandPointsUsed)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(5);
								Cit.OrderList.Add(Order);
							}

							// spies
							int MaxSpies=3;
							// Race 2 allows up to 5 defensive spies instead of 3.
							if(NPC.Race==2) MaxSpies=5;
							// The allowed count grows by one per thousand rounds in integer
							// division: Round 2500 allows 3, still capped by MaxSpies.
							if(NPC.DefensiveSpies<(1+(Round/1000)) && NPC.DefensiveSpies<MaxSpies && Cit.Production>2)
							{
								bool bWar1=false;
								// bWar1 is set by any contacted tribe that is still in play and
								// not pirates or Antarans, whatever its stance; the loop covers
								// every index of TR, including NPCNr.
								for(int z=0;z<TR.Count;z++)
								{
									DiplomacyTyp dtyp2=(DiplomacyTyp)NPC.Diplomacy[z];
									if(dtyp2.Contact)
									{
										Tribe Enemy=(Tribe)TR[z];
										if(Enemy.bGameOver==false && Enemy.bAntarans==false && Enemy.bPirates==false)
										{
											bWar1=true;
										}
									}
								}

								if(bWar1)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(2);
									Cit.OrderList.Add(Order);
								}
							}

							// Snapshot of the queue size: guarded checks below add only while the
							// size still equals it, so at most one guarded building is queued per
							// call. Unguarded checks (fighter garrison, terraformer, the androids,
							// leaders and capitol) always add and also block any guarded check
							// that follows them.
							int iAktOrder=Cit.OrderList.Count;
							
							// fighter garrison
							if(Cit.BC>2 && NPC.bFighterGarrison==true && (bool)Cit.Building[9]==false && Cit.Production>5 && Plt.Pop>7 && Cit.BC>4)
							{
								// Factories1 is 9 here, giving order type 10 for Building[9].
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
							}
							Factories1++;

							// subterran farms
							if(Cit.BC>3 && NPC.bSubterranFarms==true && NPC.Lithovore==false && (bool)Cit.Building[10]==false && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;
							
							// robominer plant
							if(Cit.BC>2 && NPC.bRoboMinerPlant==true && (bool)Cit.Building[11]==false && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							// robofactory
							if(Cit.BC>2 && NPC.bRoboticFactory==true && (bool)Cit.Building[12]==false && Cit.Production>15)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							// deepcoreminer
							if(Cit.BC>3 && NPC.bDeepCoreMining==true && (bool)Cit.Building[13]==false && Cit.Production>20)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;
							
							// Super Computer
							if(Cit.BC>2 && NPC.bPlanetarySuperComputer==true && (bool)Cit.Building[14]==false && Cit.Production>5)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							// Auto-Lab
							if(Cit.BC>3 && NPC.bAutoLab==true && (bool)Cit.Building[15]==false && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;
							
							// Biospheres
							if(NPC.bBiospheres==true && (bool)Cit.Building[16]==false && Plt.Pop>Plt.MaxPop-1)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							// Space port
							if(NPC.bSpaceport==true && (bool)Cit.Building[17]==false && Cit.Production>1)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// pollution pp
							if(Cit.BC>1 && Cit.Waste>2 && NPC.bPollutionPreprocessor==true && (bool)Cit.Building[18]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// atmospheric renewer
							if(Cit.BC>2 && NPC.bAtmosphericRenewer==true && Cit.Waste>4 && (bool)Cit.Building[19]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Soil Encrichment
							if(Cit.Farmer>0 && NPC.Lithovore==false && NPC.bSoilEnrichment==true && (bool)Cit.Building[20]==false && Cit.Production>1)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;
							
							// Anti-Grav
							if(Cit.BC>1 && NPC.bGravityGenerator==true && (bool)Cit.Building[21]==false && NPC.HighG==false)
							{
								// HighG tribes are already excluded; the generator is queued for
								// LowG tribes except on gravity 0, and for other tribes only when
								// gravity is not 1.
								if(NPC.LowG==true || NPC.HighG==true || Plt.Gravity!=1)
								{
									if(NPC.LowG!=true || Plt.Gravity!=0)
									{
										Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
										if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
									}
								}
							}
							
							Factories1++;
							
							// Ground Defenses
							if(Cit.BC>2 && NPC.bGroundBatteries==true && (bool)Cit.Building[22]==false && Cit.Production>15 && Plt.Pop>9)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Missile Base
							if(Cit.BC>1 && NPC.bMissileBase==true && (bool)Cit.Building[23]==false && Plt.Pop>5 && Cit.BC>3)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Radiation Shield
							if(Cit.BC>1 && NPC.bRadiationShield==true && (bool)Cit.Building[24]==false && (bool)Cit.Building[25]==false && (bool)Cit.Building[26]==false)
							{
								// Radiation shield (24) is skipped once 25 or 26 exists, and flux
								// shield (25) once 26 exists; each shield needs more than 3 pop or
								// Climate above 7.
								if(Plt.Pop>3 || Plt.Climate>7)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
								}
							}
							
							Factories1++;

							// Fluxshields
							if(Cit.BC>1 && NPC.bFLuxShield==true && (bool)Cit.Building[25]==false && (bool)Cit.Building[26]==false && Cit.Production>10)
							{
								if(Plt.Pop>3 || Plt.Climate>7)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
								}
							}
							
							Factories1++;

							// Barrier Shields
							if(Cit.BC>1 && NPC.bBarrierShield==true && (bool)Cit.Building[26]==false && Cit.Production>15)
							{
								if(Plt.Pop>3 || Plt.Climate>7)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
								}
							}
							
							Factories1++;

							// Defense Shield
							if(Cit.BC>3 && (bool)NPC.Weapon[15]==true && (bool)Cit.Building[27]==false && Cit.Production>25)
							{
								// Gated by the tribe's Weapon[15] flag instead of a tech flag.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Space Academy
							if(NPC.bSpaceAcademy==true && (bool)Cit.Building[28]==false && Cit.Production>10 && Cit.BC>6)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// AstroUniversity
							if(Cit.BC>1 && NPC.bAstroUniversity==true && (bool)Cit.Building[29]==false && Plt.Pop>5)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Weather Control
							if(Cit.BC>3 && NPC.bWeatherControlSystem==true && NPC.Lithovore==false && (bool)Cit.Building[30]==false && Cit.Production>20)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Stock Exchange
							if(NPC.bPlanetaryStockExchange==true && (bool)Cit.Building[31]==false && Cit.Production>4)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Cloning Center
							if(Cit.BC>1 && NPC.bCloningCenter==true && NPC.Subterran==false && (bool)Cit.Building[MSGMAX]==false && Plt.Pop<Plt.MaxPop/2 && Plt.MaxPop>7)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;
							
							// terraformer
							bool bAvailable=false;
							// Terraforming is offered only for Climate 2 through 7 and ignores the
							// iAktOrder guard.
							switch(Plt.Climate)
							{
								case 2:
								case 3:
								case 4:
								case 5:
								case 6:
								case 7:
									bAvailable=true;
									break;
							}

							if(bAvailable && NPC.bTerraforming==true && (bool)Cit.Building[33]==false)
							{
								if(bAvailable && Cit.Production>4)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									Cit.OrderList.Add(Order);
								}
							}
							
							Factories1++;

							// HoloSim
							if(Cit.BC>3 && NPC.bHoloSimulator==true && (bool)Cit.Building[34]==false && Cit.Production>10 && NPC.Government%4!=3)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Pleasure Dome
							if(Cit.BC>4 && NPC.bPleasureDome==true && (bool)Cit.Building[35]==false && Cit.Production>15 && NPC.Government%4!=3)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// GalacticCyberNet
							if(bBestProduction==true && NPC.bGalacticCyberNet==true && (bool)Cit.Building[36]==false && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Artemis System Net
							if(Cit.BC>8 && NPC.bArtemisSystemNet==true && (bool)Cit.Building[37]==false && Cit.Production>20)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// core waste dumps
							if(Cit.BC>2 && Cit.Waste>6 && NPC.bCoreWasteDumps==true && (bool)Cit.Building[38]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Dimensional Portal
							if(Cit.BC>1 && bBestProduction==true && NPC.bDimensionPortal==true && (bool)Cit.Building[39]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Armor Barracks
							if(Cit.BC>2 && NPC.bArmorBarracks==true && (bool)Cit.Building[40]==false && Cit.Production>5)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;
							
							bool bPossible=false;
							for(int plt=0;plt<Sta.Planet.Count;plt++)
							{
								PlanetStruct Plt2=(PlanetStruct)Sta.Planet[plt];
								// Planetary construction is possible only when some planet in this
								// star has Climate above 9.
								if(Plt2.Climate>9) bPossible=true; // already something in construction there!
							}

							// Planetary Construction
							if(NPC.bPlanetConstruction==true)
							{
								if(bPossible==true && Cit.Production>10)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
								}
							}
							
							Factories1++;

							// Recyclotron
							if(Cit.BC>1 && NPC.bRecyclotron==true && (bool)Cit.Building[42]==false && Plt.Pop>3)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// android farmer
							if(NPC.Lithovore==false && NPC.bAndroidFarmer==true && (Plt.Pop+Cit.iAndroidFarmers+Cit.iAndroidResearchers+Cit.iAndroidWorkers+Cit.OrderList.Count)<Plt.MaxPop)
							{
								// Each android order raises OrderList.Count, which is part of the
								// sum: pop 8, MaxPop 12, no androids and 2 queued orders admit the
								// farmer (10<12) and the researcher (11<12) but not the worker
								// (12).
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// android researcher
							if(NPC.bAndroidResearcher==true && (Plt.Pop+Cit.iAndroidFarmers+Cit.iAndroidResearchers+Cit.iAndroidWorkers+Cit.OrderList.Count)<Plt.MaxPop)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// android worker
							if(NPC.bAndroidWorker==true && (Plt.Pop+Cit.iAndroidFarmers+Cit.iAndroidResearchers+Cit.iAndroidWorkers+Cit.OrderList.Count)<Plt.MaxPop)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
							}
							
							Factories1++;
							
							// Food replicators
							if(Cit.BC>3 && NPC.bFoodReplicators==true && (bool)Cit.Building[46]==false && Cit.Production>20 && Cit.FoodPlus<0 && Cit.BC>20)
							{
								// Food replicators are added only while the center's FoodPlus is
								// negative and its BC exceeds 20.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Management Center
							if(Cit.BC>2 && NPC.bAlienManagementCenter==true && (bool)Cit.Building[47]==false && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Gaia Transformation
							if(NPC.bGayaTransformation==true && (bool)Cit.Building[48]==false && Plt.Climate==1 && Cit.Production>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// Warpinterdictor
							if(Cit.BC>3 && NPC.bWarpInterdictor==true && (bool)Cit.Building[49]==false && Cit.Production>25 && Cit.BC>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}
							
							Factories1++;

							// maintenance limit reached?
							int CruiserPlus=0;
							// CruiserPlus counts entries of P with type above 4, class above 2 and
							// engines, without checking Live.
							for(int cru=0;cru<NPC.P.Count;cru++)
							{
								Peon Pe1=(Peon)NPC.P[cru];
								PeonTyp Pt1=(PeonTyp)PT[Pe1.Typ];
								if(Pe1.Typ>4 && Pt1.Class>2 && Pt1.Engines>0)
								{
									CruiserPlus++;
								}
							}

							int FleetAdmirals=0;
							for(int li=0;li<L.Count;li++)
							{
								LeaderTyp ltyp=(LeaderTyp)L[li];
								// Counts the tribe's leaders that are visible, hired and not
								// eliminated.
								if(ltyp.bVisible==true && ltyp.bEliminated==false && ltyp.bHired==true && ltyp.TrNr==NPCNr)
								{
									FleetAdmirals++;
								}
							}

							bool bOrderAdmiral=false;
							// Fleet Admiral 1
							if(NPC.BC>80 && NPC.bLensMan1==true && Cit.Production>20 && FleetAdmirals<(CruiserPlus/8))
							{
								// Admiral 1 and 3 need fewer admirals than an eighth of
								// CruiserPlus (17 gives 2); admiral 2 compares with an eighth of
								// the living centers. bOrderAdmiral lets only one of the admirals
								// or the AstroMech be queued per call.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
								bOrderAdmiral=true;
							}

							Factories1++;

							// Admiral 2
							if(NPC.BC>100 && NPC.bLensMan2==true && Cit.Production>25 && bOrderAdmiral==false && FleetAdmirals<(GetTCAlive(NPCNr)/8))
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
								bOrderAdmiral=true;
							}

							Factories1++;

							// Admiral 3
							if(NPC.BC>120 && NPC.bLensMan3==true && Cit.Production>30 && bOrderAdmiral==false && FleetAdmirals<(CruiserPlus/8))
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
								bOrderAdmiral=true;
							}

							Factories1++;
							
							// AstroMech - create cheap personel
							if(NPC.BC>60 && NPC.bAstroMech==true && Cit.Production>15 && bOrderAdmiral==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
								bOrderAdmiral=true;
							}

							Factories1++;
							
							// Spacemonster
							bool bSpaceMonster=false;
							for(int i3=0;i3<T.Count;i3++)
							{
								Thing T1=(Thing)T[i3];
								// A Thing with Amount above 5 and Typ below 6 in this galaxy and
								// star blocks every monster order.
								if(T1.Amount>5 && T1.Typ<6 && T1.g==Cit.g && T1.s==Cit.s) bSpaceMonster=true;
							}
							
							// SpaceMonsterCreation picks the variant: 1 to 4 each select their
							// own, and any larger value selects the last; the required Production
							// rises from 16 to 20.
							if(bSpaceMonster==false && NPC.SpaceMonsterCreation==1 && Cit.Production>15 && NPC.BCNew>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1); // space monster
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							if(bSpaceMonster==false && NPC.SpaceMonsterCreation==2 && Cit.Production>16 && NPC.BCNew>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1); // massive space monster
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							if(bSpaceMonster==false && NPC.SpaceMonsterCreation==3 && Cit.Production>17 && NPC.BCNew>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1); // crystel space monster
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							if(bSpaceMonster==false && NPC.SpaceMonsterCreation==4 && Cit.Production>18 && NPC.BCNew>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1); // bird of devastation
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							if(bSpaceMonster==false && NPC.SpaceMonsterCreation>4 && Cit.Production>19 && NPC.BCNew>10)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1); // planetkiller
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;
							
							// Mind Shield
							if(Cit.BC>6 && NPC.bMindShield==true && Cit.Production>9 && (bool)Cit.Building[59]==false)
							{
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
							}

							Factories1++;

							// 20101230 Capitol better production system planet or better BC tribe planet?
							if(NPC.bCapitol==false && bBestProduction==true)
							{
								// Queued, unguarded, for a best-production center while the tribe
								// has no capitol.
								Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
								Cit.OrderList.Add(Order);
							}

							// The double increment skips index 61, so the metal sphere check uses
							// 62.
							Factories1++;
							Factories1++;
							
							// Metal Sphere
							if(Cit.BC>10 && NPC.bMetalSphere==true && (bool)Cit.Building[62]==false && Cit.Production>35)
							{
								if(Plt.Pop>10 || Plt.Climate>7)
								{
									Order="PeonUpgrade"+(NPCNr+1)+";"+(i+1)+";"+(Factories1+1);
									if(iAktOrder==Cit.OrderList.Count) Cit.OrderList.Add(Order);
								}
							}

							Factories1++;

							// Stores the center with its new queue back into the tribe's list.
							NPC.TownCenter[i]=Cit;
						}
					}
				}
			}
			catch(Exception exc)
			{
				// Only the exception message is reported, with a "KI3:" prefix.
				Report("KI3:"+exc.Message);
			}
		}
	}
}
