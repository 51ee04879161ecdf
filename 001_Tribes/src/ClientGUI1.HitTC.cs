/*
 * Resolves a shot landing on a town center of any tribe other than the shot's owner. HitTC looks
 * up the shot and its type, then scans the other tribes' live town centers for one on the shot's
 * tile. On a match it rolls whether the shot gets through, builds damage from the weapon type,
 * owner upgrades, leader and shields, and applies it. When a town center falls it clears the board
 * tile and planet data, settles the resident leader, awards fame and score, and may make a
 * weakened tribe hand everything to the shooter. Tribes, town centers, leaders and the shot are
 * stored back into TR, TownCenter, L and S.
 */
using System;
using System.Linq;

using System.Windows.Forms;

using System.Drawing.Drawing2D;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true once the shot sits on a live town center of another tribe, even when the
		/// hit roll then fails; false otherwise. The shot is stored back into S[s] at the end, so
		/// changes to b.len persist.
		/// </summary>
		bool HitTC(int s)
		{
			
			
			Shot b=(Shot)S[s];
			ShotTyp d=(ShotTyp)STyp[(int)b.Typ];

			int x=b.x;
			int y=b.y;
			bool bf=false;
			
			if (bf==false)
			{
				// Once bf is set, the inner check skips every further town center in this and
				// later tribes, so at most one town center is struck per call.
				for (int s2=0; s2<TR.Count; s2++)
				{
					if (s2!=b.spOwn)
					{
						Tribe R=(Tribe)TR[s2];
						for (int h=0; h<R.TownCenter.Count; h++)
						{
							if (bf==false)
							{
								TC T=(TC)R.TownCenter[h];
								if (T.Live>0 && T.X==x && T.Y==y)
								{
									bf=true;
									
									if (DETAIL>0)
										Report("Shot "+s+" "+d.Name+" hits TC "+T.Name+" "+R.TribeName);
									
									// For tribes at or above SpAnz, Cry4Help runs first, and R and
									// T are read again from TR so the code below works on what it
									// left there.
									if (s2>=SpAnz)
									{
										Cry4Help(s2, x, y, 2);
										R=(Tribe)TR[s2];
										T=(TC)R.TownCenter[h];
									}
									
									// When the target is tribe SpNr-1, the global battle position
									// and round are recorded as well as the per-tribe ones below.
									if (s2==SpNr-1)
									{
										Battletx=T.X;
										Battlety=T.Y;
										BattleRound=Round;
										BattleParty=(int)b.spOwn;
									}
									
									R.Battletx=T.X;
									R.Battlety=T.Y;
									R.BattleRound=Round;
									
									// scanassist is the defender's argument to the hit roll and at
									// the attacker's. pha scales the phase or range penalty and
									// drops from 3 to 1 when the firing peon's type has
									// Extras[23].
									int scanassist=50;
									int at=b.Attack;
									int pha=3;
									
									
									if (b.spOwn>=0 && b.peOwn>=0)
									{
										Tribe N=(Tribe)TR[(int)b.spOwn];
										Peon P=(Peon)N.P[(int)b.peOwn];
										PeonTyp H4=(PeonTyp)PT[(int)P.Typ];

										if ((bool)H4.Extras[23])
											pha=1;
										
										// The bonus is applied before the beam modifiers below, so
										// an Attack of 40 becomes 60.
										if (d.bBeam && (bool)H4.Extras[1])		// Phaser Effectiveness
											at+=at/2;
									}
									
									if (d.bBeam)
									{
										// Example: Attack 30, Phase 5 and pha 3 give 30+4-15=19.
										// Weapon types 12, 15 and 16 replace this with 1000, and
										// the PD, CO and AF flags then adjust whichever value is
										// in place.
										at=at+4-b.Phase*pha;
										
										if (d.wTyp==12 || d.wTyp==16 || d.wTyp==15)
											at=1000;
										
										if (b.bPD)
											at=at+25;
										if (b.bCO)
											at=at+25;
										if (b.bAF)
											at=at-20;
									}
									if (d.bCannon)
									{
										// Cannons lose pha for each unit b.len falls short of
										// d.Range. With Range 10, len 6 and pha 3, the attack
										// drops by 12.
										at=at-(d.Range-b.len)*pha;
										
										if (b.bPD)
											at=at+25;
										if (b.bAF)
											at=at-20;
									}
									// Missiles and torpedoes discard b.Attack and every modifier
									// above in favour of a fixed 300. The defender's argument
									// shrinks by 20 per owner scanner level, so iScanner 2 gives
									// 60.
									if (d.bMissile || d.bTorpedo)
									{
										scanassist=100;
										
										if (b.spOwn>=0 && b.peOwn>=0)
										{
											Tribe N=(Tribe)TR[(int)b.spOwn];
											scanassist=100-(N.iScanner*20);
										}
										at=300;
									}
									// Bombs also use fixed values: 100 for the attacker against 10
									// for the defender.
									if (d.bBomb)
									{
										scanassist=10;
										at=100;
									}
									
									int i1=RandNext(scanassist);
									int i2=RandNext(at);
									
									if (DETAIL>1)
										Report("TC:"+i1+"("+scanassist+")  Att:"+i2+"("+at+")");
									
									
									// The shot lands only when the draw taken with at exceeds the
									// draw taken with scanassist. A tie counts as a miss.
									if (i2>i1)
									{
										// Base damage is a RandNext draw from MinDam and MaxDam,
										// multiplied by the shot's Amount.
										int xc=RandNext((int)d.MinDam, (int)d.MaxDam)*b.Amount;
										
										if (DETAIL>1)
											Report("TCDamA:"+xc);
										
										bf=true;
										
										if (d.bBeam)
										{
											float dist=100;
											
											float fc=xc;
											
											if (b.spOwn>=0 && b.peOwn>=0)
											{
												Tribe N=(Tribe)TR[(int)b.spOwn];
												Peon P=(Peon)N.P[(int)b.peOwn];
												PeonTyp H4=(PeonTyp)PT[(int)P.Typ];
												
												// Damage is multiplied by 1.5 when the firing peon's
												// type has Extras[10].
												if ((bool)H4.Extras[10])		// HEF
												{
													fc=fc * 1.5f;
													Report("HEF doubles dam "+fc);
												}
											}
											
											// Beam falloff applies past phase 2, except for weapon
											// type 11 or shots flagged bNR. Example: Phase 6 with
											// f2 2.5 gives dist 90, so 40 damage becomes 36. Types
											// 6, 12 and 17 fade twice as fast.
											if (b.Phase>2 && d.wTyp!=11 && b.bNR==false)
											{
												float f2=2.5f;
												if (d.wTyp==6 || d.wTyp==12 || d.wTyp==17)
													f2=5;
												
												dist=100-(((float)b.Phase-2f)*f2);
												
												// The result is rounded and kept at least 1, so
												// falloff alone never cancels a landed beam.
												fc=(int)System.Math.Round((double)(fc*dist/100));
												if (fc<=0)
													fc=1;
											}
											
											if (b.bEN)
												fc=fc*4;
											
											xc=(int)fc;
											
											// Weapon type 15 replaces all beam damage with 10000,
											// after the multipliers.
											if (d.wTyp==15)
											xc=10000;
										}
										if (d.bTorpedo)
										{
											// Torpedo type 54 loses 2 per unit short of range. A
											// negative result becomes 1, but a result of exactly 0
											// stays 0.
											if (b.Typ==54 && b.bNR==false)
											{
												xc=xc-((d.Range-b.len)*2);
												if (xc<0)
													xc=1;
											}
											if (b.bEN)
												xc=xc*4;
											
											if (b.bOverloaded)
												xc=xc*2;
											
											// The explosion size uses damage as it stands here,
											// before the leader, absorbed-energy and shield
											// adjustments below.
											AddMissileExplosion(b.x, b.y, 1+xc/10);
										}
										if (d.bMissile)
										{
											if (b.bMIRV)
												xc=xc*4;
											
											AddMissileExplosion(b.x, b.y, 1+xc/10);
										}
										if (d.bBomb)
										{
											if (DETAIL>2)
												Report("Bomb hits:"+xc+" from "+T.StructuredRemained);
											
											AddMissileExplosion(b.x, b.y, 1+xc/20);
										}
										
										// The leader's Ordnance and any stored EnergyAbsorbed
										// above 1 add flat damage. Absorbed energy is spent by
										// resetting it to 1 and storing the peon back.
										if (b.spOwn>=0 && b.peOwn>=0)
										{
											Tribe N=(Tribe)TR[(int)b.spOwn];
											Peon P=(Peon)N.P[(int)b.peOwn];
											if (P.Leader>=0)
											{
												LeaderTyp L5=(LeaderTyp)L[(int)P.Leader];
												xc+=L5.Ordnance;
											}
											if (P.EnergyAbsorbed>1)
											{
												xc+=P.EnergyAbsorbed;
												
												P.EnergyAbsorbed=1;
												N.P[(int)b.peOwn]=P;
											}
										}
										
										// Buildings 24 to 26 give a shield unless the weapon type
										// is 14 or the shot has bSP. The shield faces back along
										// the shot: dir 1 gives (1+4)%8/2=2, so the angle is
										// dirz[4]. It absorbs 5, 10 or 20, with the later check
										// winning, and damage never goes below 0.
										if ((bool)T.Building[24] || (bool)T.Building[25] || (bool)T.Building[26])
										{
											if (d.wTyp!=14 && b.bSP==false)
											{
												int i=(b.dir+4)%8 / 2;
												T.ShieldAngle=dirz[i*2];
												T.ShieldPhase=1;
												
												int xx=5;
												if ((bool)T.Building[25])
													xx=10;
												if ((bool)T.Building[26])
													xx=20;
												
												if (DETAIL>1)
													Report("Shield takes "+xx+"of"+xc);
												if (xx>xc)
													xc=0;
												else
													xc=xc-xx;
											}
										}
										
										
										if (DETAIL>1)
											Report("TCDamB:"+xc);
										
										if (xc>0)
										{
											AddScore(T.X,T.Y,xc,d.wTyp,0);

											T.StructuredRemained=T.StructuredRemained-xc;
											if (T.StructuredRemained<=0)
												T.Live=0;
											
											// Unless building 62 is present, damage also adds to
											// GroundDamage. Passing 100 resets it to 0 and drops
											// the excess, so 90+15 gives 0. Each reset costs one
											// marine, or, when there are no marines, the building
											// in a random slot if one stands there.
											if ((bool)T.Building[62]==false)
											{
												T.GroundDamage=T.GroundDamage + xc;
												if (T.GroundDamage>100)
												{
													T.GroundDamage=0;
													if (T.iMarines>0)
													{
														T.iMarines=T.iMarines-1;
													}
													else
													{
														int xpos=RandNext(T.Building.Count);
														
														if ((bool)T.Building[xpos])
														{
															UpgradeTyp Uz=(UpgradeTyp)UT[xpos];
															Report(Uz.Name+" destroyed !");

															if (s2==SpNr-1)
															{
																AddMsg(Uz.Name+" on "+T.Name+" destroyed !");
																bUpatePlanetView=true;
															}

															T.Building[xpos]=false;
														}
													}	
												}
											}
										}

										
										// Handling for a destroyed town center follows.
										b.len=0;
										if (T.Live<=0)
										{
											AddDebrisExplosion(T.X, T.Y, 8);
											
											if (DETAIL>1)
												Report("TCDead"+T.Name);

											// Building 60 marks the capitol. Losing it clears
											// bCapitol, and the warning is skipped when
											// Government%4 is 3.
											if ((bool)T.Building[60])
											{
												R.bCapitol=false;
												if (s2==SpNr-1 && R.Government%4!=3)
													AddMsg("Your capitol on "+T.Name+" has been destroyed !!!");
											}
											
											if (s2==SpNr-1)
											{
												if (T.Typ==3)
													AddMsg("Your ôutpost on "+T.Name+" has been destroyed !");
												else
													AddMsg("Your colony on "+T.Name+" has been destroyed !");
											}
											
											// Destroying a town center of a tribe at or above
											// SpAnz costs the shooter 20 Sympathy with it, but
											// only while Sympathy exceeds 20.
											if (s2>=SpAnz && b.spOwn>=0)
											{
												DiplomacyTyp DT_R2B=(DiplomacyTyp)R.Diplomacy[(int)b.spOwn];
												if (DT_R2B.Sympathy>20)
												{
													DT_R2B.Sympathy=DT_R2B.Sympathy-20;
													R.Diplomacy[(int)b.spOwn]=DT_R2B;
													
													if (DT_R2B.Stance!=5)
													if (b.spOwn==SpNr-1)
														AddMsg("The "+R.TribeName+" blames you for a missing colony.");
												}
											}


											
											T.Live=0;
											
											// A Leader value of 0 is not handled here. With
											// survival pods the leader escapes and becomes
											// unassigned; without them the leader is lost.
											if (T.Leader>0)
											{
												LeaderTyp L7=(LeaderTyp)L[(int)T.Leader];

												if (R.bSurvivalPods)
												{
													int xx=T.X;
													int yy=T.Y;
													
													AddAstronaut(xx, yy);
													PlayFightSound(xx, yy, RightOnsound);
													
													bool good=false;
													// On success, xx and yy are replaced by the tribe
													// index and town center index of the nearest town
													// center.
													if (Look4NearestTCNr(ref xx, ref yy))
													{
														Tribe R5=(Tribe)TR[xx];
														TC T5=(TC)R5.TownCenter[yy];
														
														if (s2==SpNr-1)
														{
															AddMsg(T.Name+" destroyed. "+L7.Name+" did make his escape to "+T5.Name+".");
															good=true;
														}
														
													}
													
													if (good==false)
													if (s2==SpNr-1)
													{
														AddMsg(T.Name+" destroyed. "+L7.Name+" did make his escape.");
													}
													
													L7.bAssigned=false;
												}
												else
												{
													// Leader 52 is removed without being marked
													// eliminated; every other leader is eliminated.
													if (T.Leader==52)
													{
														L7.bEliminated=false;
														L7.bExist=false;
														
														if (s2==SpNr-1)
															AddMsg(L7.Name+" on "+T.Name+" went away !");
													}
													else
													{
														PlayFightSound(T.X, T.Y, Nosound);
														L7.bEliminated=true;
														
														if (s2==SpNr-1)
															AddMsg(L7.Name+" on "+T.Name+" died !");
													}
													L7.bVisible=false;
													L7.bHired=false;
												}
												L[T.Leader]=L7;
											}
											
											
											// The tile is cleared and the planet depopulated
											// whether or not the planet itself survives.
											gameBoard[T.X, T.Y].Middle=TileIndex.None;
											
											T.Status=0;
											GalaxyStruct A=(GalaxyStruct)Universe.Galaxy[T.g];
											StarStruct B=(StarStruct)A.Star[T.s];
											PlanetStruct C=(PlanetStruct)B.Planet[T.p];
											C.Pop=0;
											C.Race=-1;
											C.TribeName="None";
											
											// Weapon type 15 destroys the planet unless building
											// 62 is present. It sets Climate 11, which the
											// shooter's messages below test.
											if (d.wTyp==15)
											if ((bool)T.Building[62]==false)
											{
												C.Climate=11;	// destructed
												C.MaxPop=0;
												C.Pop=0;
												
												AddDebrisExplosion(C.X, C.Y, 8);
											}
											
											B.Planet[T.p]=C;

											
										
											if (b.spOwn==SpNr-1)
											{
												
												if (C.Climate==11)		// destructed
												{
													if (s2>=0)
													{
														Tribe R6=(Tribe)TR[(int)b.spOwn];
														AddMsg("The planet of "+T.Name+" has been destructed by "+R6.TribeName);
													}
													else
														AddMsg("The planet of "+T.Name+" has been destructed.");
												}
												else
												{
													if (s2>=0)
													{
															Tribe R6=(Tribe)TR[(int)b.spOwn];
														if (T.Typ==3)
															AddMsg("The outpost of "+T.Name+" has been destroyed by "+R6.TribeName);
														else
															AddMsg("The colony of "+T.Name+" has been destroyed by "+R6.TribeName);
													}
													else
													{
														if (T.Typ==3)
															AddMsg("The outpost of "+T.Name+" has been destroyed.");
														else
															AddMsg("The colony of "+T.Name+" has been destroyed.");
													}
												}
											}
											
											
											Report("Colony "+T.Name+" destroyed.");
											
											PlayFightSound(T.X, T.Y, Tonsound);
											
											// Fame is awarded only when the shot has a known
											// owning peon.
											if (b.spOwn>=0 && b.peOwn>=0)
											{
												Tribe N=(Tribe)TR[(int)b.spOwn];
												
												if (R.bAntarans)
												{
													// Against Antarans, index 0 counts as the capitol.
													// It is worth 10000 fame, with a one-in-two chance
													// that leader 62 appears for the shooter, unhired
													// with HireCtr 3.
													if (h==0)	// capitol
													{
														N.Fame=N.Fame+10000;

														if (b.spOwn<SpAnz)
															AddScore(T.X,T.Y,10000,99,0);
														
														if (RandNext(2)==0)
														{
															LeaderTyp L8=(LeaderTyp)L[62];
															Report(N.Name+" "+L8.Name);
															L8.bExist=true;
															L8.TrNr=b.spOwn;
															L8.bVisible=true;
															L8.bHired=false;
															L8.HireCtr=3;
															L[62]=L8;
															AddNews(""+L8.Animation+";"+L8.Animation+";"+LeaderRank[L8.Typ , L8.Rank]+" "+L8.Name+", "+L8.Name2);
															PlayLobbySound(CommunicatorBeepssound);
															if (Inside(T.X+1, T.Y+1))
																AddAstronaut(T.X+1, T.Y+1);
														}
													}
													else
													{
														N.Fame=N.Fame+150;
														
														if (b.spOwn<SpAnz)
															AddScore(T.X,T.Y,150,99,0);
													}
													
													if (bApocalypse)
														CheckForEmpire();
												}
												else
												{
													// T is stored before GetTCAlive is called so that
													// the count excludes this town center.
													R.TownCenter[h]=T;
													int Tocki=GetTCAlive(s2);
						
													if (Tocki>0)	// if not only one
													{
														if (b.spOwn<SpAnz)
															AddScore(T.X,T.Y,100,99,0);
		
														N.Fame=N.Fame+100;
														
														// Surrender needs the target to keep fewer than half
														// the shooter's live town centers. Example: 1 left
														// against 4 gives 1<2. It also needs Government%4
														// below 3 and an index at or above SpAnz.
														if (Tocki<(GetTCAlive(b.spOwn)/2) && R.Government%4<3 && s2>=SpAnz)
														{
															// Surrender
															
															if (Tocki==1 && R.bAntarans==false && R.bPirates==false)
															{	
																// Each live town center and peon gets a new slot
																// from CreateTC or CreatePeon under the shooter, and
																// the original is copied into that slot. The
																// original is then marked dead, and both tribes are
																// written to TR after each step.
																for (int h5=0; h5<R.TownCenter.Count; h5++)
																{
																	TC T6=(TC)R.TownCenter[h5];
																	if (T6.Live>0)
																	{
																		int h6=CreateTC(b.spOwn, N.TownCenter.Count, T6.X, T6.Y, (int)T6.Typ);
																		TC T7=(TC)N.TownCenter[h6];
																		T7=T6;
																		N.TownCenter[h6]=T7;
																		TR[(int)b.spOwn]=N;
																		T6.Live=0;
																		R.TownCenter[h5]=T6;
																		TR[s2]=R;
																	}
																}
																
																
																// pods
																for (int h5=0; h5<R.P.Count; h5++)
																{
																	Peon P6=(Peon)R.P[h5];
																	if (P6.Live>0)
																	{
																		int h6=CreatePeon((int)b.spOwn, N.P.Count, P6.X, P6.Y, P6.DX, P6.DY, 0, (int)P6.Typ, P6.g, P6.s, P6.p);
																		Peon P7=(Peon)N.P[h6];
																		P7=P6;
																		N.P[h6]=P7;
																		TR[(int)b.spOwn]=N;
																		P6.Live=0;
																		R.P[h5]=P6;
																		TR[s2]=R;
																	}
																}
																
																if ((SpNr-1)==(int)b.spOwn)
																{
																		AddMsg(""+R.LeaderName+" of the "+R.TribeName+"  surrenders to you.");
																}
																else
																{
																	AddMsg(""+R.LeaderName+" of the "+R.TribeName+"  surrenders to "+N.LeaderName);
																}
																Report("Surrender:"+R.TribeName+"-"+N.TribeName);
															}
														}
													}
													else
													{
														// Destroying a tribe's last town center is worth
														// 1000 fame.
														N.Fame=N.Fame+1000;
														
														if (b.spOwn<SpAnz)
															AddScore(T.X,T.Y,1000,99,0);
													}
												}
												TR[(int)b.spOwn]=N;
											}

										}
										R.TownCenter[h]=T;
										
										// b.len is set whether the town center survived or not: 1
										// for bombs, 0 otherwise.
										if (d.bBomb)
											b.len=1;
										else
											b.len=0;
										
										if (DETAIL>1)
											Report("TC:"+T.Name+" DamC:"+xc);
									}
								}
							}
						}
						// Every scanned tribe is written back to TR, whether or not it was hit.
						TR[s2]=R;
					}
				}
			}
			
			S[s]=b;
			
			
			return(bf);
		}
	
	}
	
}
