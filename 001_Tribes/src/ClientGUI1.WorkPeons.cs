/*
 * Advances every ship of each tribe not marked bGameOver by one step. Counters run down, leaders
 * gain rank, ships without engines train marines and repair hangars, radar reveals the map, and
 * weapons and shields reload. Hulls are repaired and timed effects such as black holes, plasma
 * webs and stasis expire. Each ship is then handed to the routine for its Status, and armed ships
 * on alert look for ships, then monsters, then enemy colonies. Tribes and ships are read from TR
 * and P into locals and stored back; around calls that take indices the locals are stored first
 * and re-read after.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Tribes
{
	#region global struct
	
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void WorkPeons()
		{
			for(int c= 0; c <TR.Count; c++)
			{
				Tribe a = (Tribe)TR[c];
				if(DETAIL>3)
					Report(a.P.Count+" Ships of "+a.TribeName);
				if(!a.bGameOver)
					for(int d = 0; d<a.P.Count; d++)
					{
						
						
						Peon A = (Peon)a.P[d];
						PeonTyp TYP = (PeonTyp)PT[A.Typ];
						if( A.Live>0)
							{
								if(DETAIL>3 && !a.bAntarans)
									Report(A.Name+" "+d+" X"+A.X+" Y"+A.Y);

									
								
								if(A.Leader>0)
								{
									LeaderTyp L1= (LeaderTyp)L[A.Leader];


									// Each living ship with a leader adds a round to the leader's
									// counter. Past 1000 the counter restarts and Rank rises by
									// one, up to 5. L1 is stored before LevelLeader and re-read
									// after it, so its changes to the same entry are kept.
									if((L1.RoundCtr = L1.RoundCtr +1)>1000)
									{
										L1.RoundCtr = 0;
										if(L1.Rank<5)
										{
											L1.Rank = L1.Rank+1;
											L[A.Leader] = L1;
											LevelLeader(A.Leader);
											if(c == SpNr-1)
												AddMsg(L1.Name+" "+L1.Name2+" gained a level");
											L1 = (LeaderTyp)L[A.Leader];
										}
									}
									L[A.Leader] = L1;

								}
								if(A.Moral>0)
									A.Moral --;
								
								// For ships without engines this runs every tenth round, with d
								// offsetting the phase per ship. Warlord tribes get the marine
								// increase twice.
								if(TYP.Engines == 0 && (Round+d)%10==0)
								{
									a.P[d] = A; TR[c] = a;
									IncreaseMarines(c,A.X,A.Y, TYP.Horizont);
									if(a.Warlord)
										IncreaseMarines(c,A.X,A.Y, TYP.Horizont);
									HangarRepair(c, A.X,A.Y, TYP.Horizont);
									A = (Peon)a.P[d]; a = (Tribe)TR[c];
								}
								
								if(A.FillingUpCrew > 0)
									A.FillingUpCrew --;
								
								if(A.SpaceMiners >0)
									A.SpaceMiners	--;
								
								if(A.RadarReload>0)
									A.RadarReload --;
								// Radar refreshes when its 8-round reload runs out, or at once
								// after a move. The radius adds Horizont, BaseScanRange, 2 for
								// Extras[1], the leader's Navigator and SubSpaceLevel; 5+1+2+1+0
								// reveals 9. Only tribe SpNr-1, or a tribe whose own Diplomacy
								// entry has Stance 0, clears the map.
								if(A.RadarReload<= 0 || A.bMoved)
								{
									A.RadarReload = 8;
									DiplomacyTyp Dip = (DiplomacyTyp)a.Diplomacy[c];
									if(c == SpNr-1 || Dip.Stance == 0)
									{
										int add = 0;
										if((bool)TYP.Extras[1]) add = 2;
										if(A.Leader>=0)
										{
											LeaderTyp Navi = (LeaderTyp)L[A.Leader];
											add += Navi.Navigator;		
										}
										ClearHorizont(A.X, A.Y, TYP.Horizont+a.BaseScanRange+add+SubSpaceLevel);
									}
								}
								
								// Every tenth round, other living ships of the tribe within 12
								// tiles on both axes get a 10-round ECM jam or cloak. Those
								// counters run down near the loop's end, so the effect lasts about
								// until it is renewed.
								if(A.Stasifed==0 && (d+Round)%10 == 0)
								{
									if((bool)TYP.Extras[31] || (bool)TYP.Extras[34])
									{
										for(int e2 = 0; e2 <a.P.Count; e2++)
										{
											if(d != e2)
											{
																		
												Peon A2 = (Peon)a.P[e2];
												if(A2.Live >0 && Math.Abs(A.X-A2.X)< 12 && Math.Abs(A.Y-A2.Y)< 12)
												{
													if((bool)TYP.Extras[31])	
														A2.EcmJammed = 10;
													if((bool)TYP.Extras[34])	
														A2.cloaked = 10;
																										
													a.P[e2] = A2;
												}
											}
										}
									}
								}
							
								if(A.Stasifed == 0)
								{
									if(A.Weapon != null)
										for(int f= 0; f<A.Weapon.Count;f++)
									{
										Weapon W = (Weapon)A.Weapon[f];
										WeaponTyp WTYP = (WeaponTyp)WT[W.wTyp];
										if(W.Reload>0)
										{
											// Reload2 advances only while Reload is above 0 and
											// the magazine is short; past 100 it refills the
											// magazine. With an empty magazine Reload drops only
											// when Reload2 is a multiple of 10, ten times slower.
											if(WTYP.bMissile)
											{
												if(W.MissilesNow < W.MissilesMax)
												{
													W.Reload2 ++;
													if(W.Reload2 >100)
													{
														W.Reload2 = 0;
														W.MissilesNow = W.MissilesMax;
													}
												}
												if(W.MissilesNow > 0)
													W.Reload --;
												else
												{
													if(W.Reload2 %10==0)
														W.Reload --;
												}
											}
											else W.Reload --;
													
											A.Weapon[f]= W;
										}
									}
													
									// This is the repair interval in rounds: MSGMAX, or 16 without
									// engines. It is halved for damage control, cybernetic tribes
									// or Close2StarBase, quartered for Extras[18], then reduced by
									// Engineer. For example 16 becomes 8, then 2, then 1 with
									// Engineer 1. The floor of 1 applies only with a leader.
									int howtorepair = MSGMAX;
									if(TYP.Engines == 0)
										howtorepair = 16;
									if(a.bAdvancedDamageControl || a.Cybernetic || A.Close2StarBase>0)
										howtorepair = howtorepair/2;
									if((bool)TYP.Extras[18])
										howtorepair = howtorepair/4;
									if(A.Leader>=0)
									{
										LeaderTyp Navi = (LeaderTyp)L[A.Leader];
										howtorepair -= Navi.Engineer;
										if(howtorepair <1)	howtorepair= 1;
										if(A.weaponed<Navi.Weaponry)	A.weaponed = Navi.Weaponry;
										// Raises tactified, helmed and weaponed of nearby living
										// ships, this one included, to at least the leader's
										// values; it never lowers them. The current ship comes
										// from local A so its unsaved changes survive.
										for(int s2 = 0; s2 <a.P.Count; s2++)
										{
											Peon A2 = s2 == d ? A : (Peon)a.P[s2];
											if(A2.Live >0 && Math.Abs(A.X-A2.X)< 12 && Math.Abs(A.Y-A2.Y)< 12)
											{
												if(Navi.Tactics>0)
												{
													if(A2.tactified<Navi.Tactics)	A2.tactified = Navi.Tactics;	
													a.P[s2] = A2;
												}
												if(Navi.Helmsman>0)
												{
													if(A2.helmed<Navi.Helmsman)	A2.helmed = Navi.Helmsman;	
													a.P[s2] = A2;
												}
												if(Navi.FighterPilot>0)
												{
													if(A2.weaponed<Navi.FighterPilot)	A2.weaponed = Navi.FighterPilot;	
													a.P[s2] = A2;
												}
												if(s2 == d) A = A2;
											}
										}
									}
									// Classes 3, 4 and 5 lift nearby weaponed to 5, 10 and 29.
									// Other classes use 0, which leaves non-negative values as
									// they are.
									if(TYP.Engines == 0)
									{
										int wanted = 0;
										switch(TYP.Class)
										{
											case 3: wanted = 5; break;
											case 4: wanted = 10; break;
											case 5: wanted = 29; break;
										}
										for(int s2 = 0; s2 <a.P.Count; s2++)
										{
											Peon A2 = s2 == d ? A : (Peon)a.P[s2];
											if(A2.Live >0 && Math.Abs(A.X-A2.X)< 12 && Math.Abs(A.Y-A2.Y)< 12)
											{
												if(A2.weaponed<wanted)	A2.weaponed = wanted;	
												a.P[s2] = A2;
												if(s2 == d) A = A2;
											}
										}
										A.Stance = 1;
									}
									// Repairs only ships that are standing still, engineless or
									// cybernetic, one point per interval. Structure is repaired
									// first, up to BaseArmor times the multiplier (tripled for
									// Extras[2]). Armor follows, up to the same product (tripled
									// for Extras[3]).
									if((StandStill(c,d) || TYP.Engines == 0 || a.Cybernetic))
									{
										if(Round % howtorepair == 0)
										{
											int aSR = BaseArmor[TYP.Class]*ArmorMultiplier[A.Armor];
											if((bool)TYP.Extras[2]) aSR *= 3;
											int aAR = BaseArmor[TYP.Class]*ArmorMultiplier[A.Armor];

											if((bool)TYP.Extras[3]) aAR *= 3;

											if(A.StructuredRemained< aSR)
											{
												A.LastRepairTime = howtorepair;
												A.Repairing = 10;
												A.StructuredRemained = A.StructuredRemained +1;
												// Engines return once structure passes a quarter of
												// the untripled maximum. With BaseArmor 10 and
												// multiplier 2 that happens at 6.
												if(A.StructuredRemained>BaseArmor[TYP.Class]*ArmorMultiplier[A.Armor]/4 && A.Engines == 0 && TYP.Engines>0)
												{
													A.Engines = TYP.Engines;
													if(SpNr-1 == c)
														AddMsg(A.Name+" Engines repaired.");
												}
											}
											else if(A.ArmorRemained< aAR)
											{
												A.ArmorRemained = A.ArmorRemained +1;
												A.LastRepairTime = howtorepair;
												A.Repairing = 10;
											}

										}
												
									}
									if(A.Repairing>0)
										A.Repairing --;
											
															
									// Each of the four shields gains a buffer point when reload
									// hits 0. While below MaxBuffer it restarts a 30-round wait,
									// or 10 with tribe Extras[9]. An empty shield with MaxBuffer 3
									// fills in about 90 rounds.
									for(int f = 0; f<4; f++)
									{
										ShieldTyp Sh = (ShieldTyp)A.Shields[f];
										if(Sh.reload>0)
										{
											if((Sh.reload = Sh.reload -1) <= 0 && Sh.Buffer<Sh.MaxBuffer)
												Sh.Buffer ++;
										}
										if(Sh.Buffer<Sh.MaxBuffer && Sh.reload == 0)
										{
											Sh.reload = 30;	
											if((bool)a.Extras[9]) Sh.reload = 10;
										}
										A.Shields[f] = Sh;
									}
										
									if(A.Tractorized>0)
										A.Tractorized --;
										
									if(A.MissileWarning>0)
										A.MissileWarning --;
									if(A.teleported>0)
										A.teleported --;
								}
								
								// The hold lasts while ship BlackHoleShip of tribe BlackHoleTribe
								// lives within 20 tiles. Otherwise it ends early; if it counts
								// down to 0, this ship dies. Either way Ground is cleared.
								if(A.BlackHoled>0)
								{
									Tribe Black = (Tribe)TR[A.BlackHoleTribe];
									Peon Hole = (Peon)Black.P[A.BlackHoleShip];
									if(Hole.Live <=0 || Math.Abs(A.X-Hole.X)>20 || Math.Abs(A.Y-Hole.Y)>20)
									{
										A.BlackHoled=0;
										gameBoard[A.X, A.Y].Ground = TileIndex.None;
									}
									else 
									{
										if((A.BlackHoled = A.BlackHoled -1)==0)
										{
											A.Live = 0;
											gameBoard[A.X, A.Y].Ground = TileIndex.None;
										}


									}

								}
								// While the web runs, structure drops by half the counter at each
								// multiple of 10, with the same amount passed to AddScore. From
								// 30, the ship loses 10 at 20 and 5 at 10. Expiry clears Ground.
								if(A.PlasmaWebbed>0)
								{
									if((A.PlasmaWebbed = A.PlasmaWebbed -1)>0)
									{
											if(A.PlasmaWebbed%10 == 0)
											{
												A.StructuredRemained -= A.PlasmaWebbed / 2;
												AddScore(A.X, A.Y, A.PlasmaWebbed / 2, 0, 0);


												if(A.StructuredRemained<=0)
												{
													A.StructuredRemained=0;
													A.Live=0;
												}
											}
										
									}
									else gameBoard[A.X, A.Y].Ground = TileIndex.None;

								}
								// Stasis counts down here even though reloads, repairs and shields
								// above are skipped while it lasts.
								if(A.Stasifed>0)
								{
									if((A.Stasifed = A.Stasifed -1)==0)
										gameBoard[A.X, A.Y].Ground = TileIndex.None;

								}
								if(A.EcmJammed>0)
									A.EcmJammed --;
								if(A.cloaked>0)
									A.cloaked --;
								if(A.tactified>0)
									A.tactified --;
								if(A.helmed>0)
									A.helmed --;


								if((bool)TYP.Extras[40])
								{
									int x = A.X, y = A.Y;
									// Look4NearestPeon returns the tribe index in x and the ship
									// index in y. The ship found is warp-interdicted for 20
									// rounds.
									if(Look4NearestPeon(c, ref x, ref y,12))													//WarpInterdictionDetection
									{
										Tribe t = (Tribe)TR[x];
										Peon p  = (Peon)t.P[y];
										p.WarpInterdicted = 20;
										t.P[y] = p;
										TR[x] = t;
									}
								}
											
								a.P[d] = A;
								TR[c] = a;

								//------------------------Transports--------------------------------------------
								if(A.Typ == 3)
								{
									// Status 1 calls Look4FoodTC and Status 4 calls Look4HungryTC,
									// orbiting if they fail. Status 0 or above 99 resets to 1. The
									// locals are re-read after each call.
									if(DETAIL>1)
										Report(A.Name+" of "+a.TribeName+" StatusA:"+A.Status);
									if(A.Status ==1 )
									{
										if(!Look4FoodTC(c,d))
											Orbit(c, d);
									}
									a = (Tribe)TR[c]; A = (Peon)a.P[d];
									if(A.Status ==4 )
									{
										if(!Look4HungryTC(c,d))
											Orbit(c, d);
									}
									a = (Tribe)TR[c]; A = (Peon)a.P[d];
									if(A.Status == 0 || A.Status>99)
									{	
										A.Status = 1;
										a.P[d] = A;
										TR[c] = a;
										if(DETAIL>1)
											Report(A.Name+" of "+a.TribeName+" Status reset!");
									}
									if(StandStill(c,d))
										Orbit(c, d);
									if(DETAIL>1)
										Report(A.Name+" of "+a.TribeName+" StatusB:"+A.Status);
								}
								a = (Tribe)TR[c]; A = (Peon)a.P[d];
								// Status 2 to 99 goes to WorkPeon. The listed 100+ statuses are
								// dispatched only outside stasis, and other values do nothing.
								// Statuses set below act at the next dispatch.
								if(A.Status >1 && A.Status<100)
									WorkPeon(c, d);
								else if(A.Stasifed==0)
									switch(A.Status)
									{
										case 100: ExplorePeon(c, d);		break;
										case 101: FightPeon(c, d);		break;
										case 102: FightTC(c, d);			break;
										case 103:FightMob(c, d);			break;
										case 106:BoardingPeon(c, d);		break;
                                        case 107: TransportPeon(c, d); break;
									}
								a = (Tribe)TR[c]; A = (Peon)a.P[d];
								// Armed, untargeted ships in Stance 1 to 3 search within radar
								// radius h. The first hit sets aggroed and skips later searches;
								// with none, MissileDefenseFire runs.
								if(!A.targeted && A.Stance >0 && A.Stance <4 && A.Typ >4)
								{
									int x2 = A.X, y2 = A.Y;
									bool aggroed = false;
									int add    = 0;
									if((bool)TYP.Extras[1]) add = 2;
									if(A.Leader>=0)
									{
											LeaderTyp Navi = (LeaderTyp)L[A.Leader];
											add += Navi.Navigator;		
									}


									int h = TYP.Horizont+a.BaseScanRange+add+SubSpaceLevel;


									if(TYP.Class !=6 || TYP.Engines == 2)
									{
										if(A.Typ >4 && Look4NearestPeon(c, ref x2, ref y2, h))
										{
											A.EnemyTribe = x2;
											A.EnemyPeon = y2;
											Tribe E =(Tribe) TR[A.EnemyTribe];
											Peon E1 =(Peon) E.P[A.EnemyPeon];
											if(DETAIL >2)
												Report(A.Name+" detects"+E1.Name+" of "+E.TribeName+"-"+h);

											if(A.Status == 1 && SpNr-1 == c && ListMode ==4 && PENR == d)
												AddCockpitMessage("Enemy ship "+E1.Name+" of "+E.TribeName+ " detected.");

											// Tribes from SpAnz up, except Antarans, pick Stance 3
											// when they outnumber an engineless target in marines
											// and can move; otherwise they pick Stance 1.
											if(c >= SpAnz && !a.bAntarans)
											{
													if(A.Marines>E1.Marines && E1.Engines == 0 && A.Engines >0 && TYP.Engines >0)
														A.Stance =3;
													else
														A.Stance =1;
											}
														
											PeonTyp TYPE = (PeonTyp)PT[E1.Typ];
													
											if(A.Stance == 3 && !a.bAntarans && TYP.Class !=6 && (CloseBy(A.X, A.Y, E1.X, E1.Y) && E1.Engines == 0 ||
												((bool)TYP.Extras[20] && !(bool)TYPE.Extras[8] && Math.Abs(A.X-E1.X)<12 && Math.Abs(A.Y-E1.Y)<12)))
											{
												// Half the marines board by integer division: 8
												// sends 4 and keeps 4.
												int nof = A.Marines/2;
												A.Marines = A.Marines/2;
												if(DETAIL>1)
													Report("Boarding"+nof+" "+E1.Name);
												BoardShip(c, nof, A.Veteran, x2, y2);	
												if((bool)TYP.Extras[20])
												{
													if(c == SpNr-1)
														PlayFightSound(A.X, A.Y, Transport2sound);
													else
														PlayFightSound(A.X, A.Y, Transportsound);
												}
											}

											// Takes over an adjacent engineless ship whose type
											// has engines, from a non-telepathic, non-Antaran
											// tribe.
											if(a.Telepathic && !E.Telepathic && !E.bAntarans && A.Stance>0 && !a.bAntarans  && TYP.Class !=6 &&
												TYP.Class >1 && TYPE.Engines > 0 && E1.Engines == 0 && CloseBy(A.X, A.Y, E1.X, E1.Y))
											{
												if(TEST >0)
													Report("mIND cONTROL "+E1.Name);
												a.P[d] = A; TR[c] = a;
												ControlShip(c,x2,y2);
												a = (Tribe)TR[c]; A = (Peon)a.P[d];
												PlayFightSound(E1.X, E1.Y,Cloaksound);
											}
											

											// Stance 2 records the post in ResX/ResY. A ship with
											// engines heads for the target when InRange allows and
											// the coordinates are above 0.
											if(A.Stance >1 && StandStill(c,d))
											{
												if(A.Stance == 2)
												{
													A.ResX = A.X;
													A.ResY = A.Y;
												}
												
												if(TYP.Engines >0 && InRange(c,d,E1.X,E1.Y) && E1.X>0 && E1.Y>0)
												{
													A.DX = E1.X;
													A.DY = E1.Y;
												}
											}
											// Both die if the target is the same kind; otherwise
											// this one loses 100 structure.
											if(TYP.Class == 6 && TYP.Engines == 2 && CloseBy(A.X, A.Y, E1.X, E1.Y))
											{
												PeonTyp TYP2 = (PeonTyp)PT[E1.Typ];
												Report("Anti Matter Cloud Collison");
												E1.Live = 0;
												E.P[A.EnemyPeon] = E1;
												TR[A.EnemyTribe] = E;
												if(TYP2.Class == 6 && TYP2.Engines == 2)
													A.Live = 0;
												else
												{
													A.StructuredRemained -= 100;
													if(A.StructuredRemained < 0)
														A.Live = 0;
												}
														
											}
											if(A.Status == 100)
											{
												A.WP.Clear();
												if(c == SpNr-1)
													AddMsg(A.Name+ ": Enemy Ship "+E1.Name+" of the "+E.TribeName+" detected !");
												// Aims two steps short along its own heading: target
												// X 30 with dirx[Dir] 1 gives DX 28.
												A.DX = E1.X - 2*dirx[A.Dir];
												A.DY = E1.Y - 2*diry[A.Dir];
											}
											A.Status = 101;
											a.P[d] = A;
											a.Battletx = E1.X;
											a.Battlety = E1.Y;
											a.BattleRound = Round;
											if(DETAIL >2)
												Report("Battle:"+a.Battletx+"-"+a.Battlety+" "+a.BattleRound);
											TR[c] = a;
											aggroed = true;
										}
									}

									if(!aggroed && A.Typ >4 && !aggroed)
									{
										x2 = A.X; y2 = A.Y;
										// y2 returns the monster index. Monsters with Friend c+1
										// are ignored, and type 38 is hunted only by pirates.
										// EnemyTribe 0 and Status 103 route the ship to FightMob.
										if(Look4NearestMonster(ref x2, ref y2, h))
										{
											Thing G = (Thing)T[y2];
											ThingTyp TYPE =(ThingTyp)TT[G.Typ];
											if(G.Friend != c+1)
												if(G.Typ != 38 || a.bPirates)
												{
													if(A.EnemyPeon != y2 && SpNr-1 == c && ListMode ==4 && PENR == d)
														AddCockpitMessage(TYPE.Name+" detected.");
													A.EnemyTribe = 0;
													A.EnemyPeon = y2;


													if(A.Stance >1 && StandStill(c,d))
													{
														if(A.Stance == 2)
														{
															A.ResX = A.X;
															A.ResY = A.Y;
														}
												
														if(TYP.Engines >0 && InRange(c, d, G.X, G.Y))
														{
															A.DX = G.X;
															A.DY = G.Y;
														}
													}

													a.Hunttx = G.X;
													a.Huntty = G.Y;
													a.HuntRound = Round;
													if(DETAIL >2)
														Report("Hunt:"+a.Hunttx+"-"+a.Huntty+" "+a.HuntRound);
													aggroed= true;
													A.Status = 103;
													a.P[d] = A;
													TR[c] = a;
												}
										}
									}

									if(!aggroed && A.Typ >4)
									{
										if(TYP.Class != 6 || TYP.Engines == 1)
										{
											x2 = A.X; y2 = A.Y;
											// x2 returns the tribe index and y2 the TownCenter
											// index. Status 102 routes the ship to FightTC.
											if(Look4EnemyTC(c,ref x2,ref y2, h))
											{
												if(DETAIL >3)
													Report("New Enemy TC ! "+(y2+1)+" of Tribe "+(x2+1));
												if(c >= SpAnz)
													A.Stance =2;
												A.EnemyTribe = x2;
												A.EnemyPeon = y2;
												Tribe E =(Tribe) TR[A.EnemyTribe];
												TC E1 =(TC) E.TownCenter[A.EnemyPeon];

												if(A.Stance >1 && StandStill(c,d))
												{
												
													if(A.Status == 1 && SpNr-1 == c && ListMode ==4 && PENR == d)
														AddCockpitMessage("Enemy colony "+E1.Name+" of "+E.TribeName+ " detected.");

													if(A.Stance == 2)
													{
														A.ResX = A.X;
														A.ResY = A.Y;
													}
												
													if(TYP.Engines >0 && InRange(c,d,E1.X, E1.Y))
													{
														A.DX = E1.X;
														A.DY = E1.Y;
													}
												}
												a.Battletx = E1.X;
												a.Battlety = E1.Y;
												a.BattleRound = Round;
												if(DETAIL >2)
													Report(E1.Name+" Raid:"+a.Battletx+"-"+a.Battlety+" "+a.BattleRound);
												A.Status = 102;
												a.P[d] = A;
												TR[c] = a;
												aggroed= true;
											}
										}
									}
									if(!aggroed && A.Typ >4)
										MissileDefenseFire(c, d);
								}
							}
					}
				
				
				
			}
		
		}
    }
	#endregion
}
