/*
 * Drives computer-player attacks and the map's tile-info and text display for the client form.
 * KI10Attack asks Look4ClosestEnemyTC for an enemy town, then sends the NPC tribe's eligible armed
 * units off in two passes: it counts them first, then gives them orders, with a shared counter
 * setting each unit's formation slot. UpdateItemInfo rebuilds twelve label strings for the tile at
 * tx,ty. It looks for a live town on that tile, then a live unit, then falls back to ShowItemInfo,
 * and finally posts at most one attack warning per MSGMAX rounds. The three text writers fill
 * visibleTiles from a given index and return the next free one. CalculateSmoothPos moves screen
 * coordinates one smoothed step in one of eight directions.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;


namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		public void KI10Attack(int NPCNr, int d2)
		{
			Tribe thisTribe=(Tribe)TR[NPCNr];
			TC thisTown=(TC)thisTribe.TownCenter[0];
			// destNr and destNr2 go in as the first town's X and Y, but after a true result from
			// Look4ClosestEnemyTC they are read as a tribe index and a town index.
			int destNr=thisTown.X;
			int destNr2=thisTown.Y;
			int inc=0;
			if(Look4ClosestEnemyTC(NPCNr,d2,ref destNr, ref destNr2))
			{
				Tribe thatTribe=(Tribe)TR[destNr];
				TC thatTown=(TC)thatTribe.TownCenter[destNr2];
				// The first pass only counts eligible units, so that the formation width is known
				// before any unit is placed in the second pass.
				int peoncnt=0;
				for(int a=0;a<thisTribe.P.Count;a++)
				{
					Peon thisPeon=(Peon)thisTribe.P[a];
					// A living unit with engines is counted when it stands still with Status 1, or
					// with Status 100 even while it moves.
					if((thisPeon.Engines>0)&&(thisPeon.Live>0)&&((thisPeon.Status==1)&&(StandStill(NPCNr,a))||(thisPeon.Status==100)))
					{
						peoncnt++;
					}
				}
				for(int a=0;a<thisTribe.P.Count;a++)
				{
					Peon thisPeon=(Peon)thisTribe.P[a];
					if((thisPeon.Engines>0)&&(thisPeon.Live>0)&&((thisPeon.Status==1)&&(StandStill(NPCNr,a))||(thisPeon.Status==100)))
					{
						switch(thisPeon.Typ)
						{
							case 0:	// KI Peon
									break;
							case 1:	// Outpost Peon
									break;
							case 2:	// Battle Unit
								// Battle units fly straight at the target town, copying its
								// galaxy, star and planet indices and its tile, but only when the
								// target is not an outpost.
								if(thatTown.Typ!=3)			// not Outpost
								{
									thisPeon.g=thatTown.g;
									thisPeon.s=thatTown.s;
									thisPeon.p=thatTown.p;
									thisPeon.DX=thisPeon.ResX=thatTown.X;
									thisPeon.DY=thisPeon.ResY=thatTown.Y;
									thisPeon.Status=8;
									thisTribe.P[a]=thisPeon;
									// inc is shared with the default branch, so battle units also
									// use up formation slots.
									inc++;
								}
								break;
							case 3:	// Transport SpaceShip
								break;
							case 4:	// Ent
									break;
							default:					
								PeonTyp thisPeonTyp=(PeonTyp)PT[thisPeon.Typ];
								// A unit joins only if its structure is at least three quarters of
								// its armor; for example base 10 times multiplier 2 gives 20,
								// tripled to 60 if armored, so it needs StructuredRemained of at
								// least 45.
								int armor=(int)BaseArmor[thisPeonTyp.Class]*ArmorMultiplier[thisPeon.Armor];
								if((bool)thisPeonTyp.Extras[2])			// if Structure Armored
									armor*=3;
								if(thisPeon.StructuredRemained>=armor*3/4)
								{
									// Formation width is the truncated square root of the counted
									// units, at least 2; with 9 units the width is 3.
									int formation=(int)System.Math.Sqrt(peoncnt);
									if(formation<2)
										formation=2;
									// Slot inc sets column inc%formation and row
									// inc/formation%formation, each spaced two tiles from the
									// battle point; with width 3, inc 4 gives an offset of
									// (+2,+2).
									thisPeon.DX=(int)thisTribe.Battletx+inc%formation*2;
									thisPeon.DY=(int)thisTribe.Battlety+inc/formation%formation*2;
									thisPeon.Status=1;			// Move
									thisPeon.Stance=2;			// Engage and Pursue
									thisTribe.P[a]=thisPeon;
									inc++;
								}
								break;
						}
					}
				}
			}
			// A single ship sent out is not reported.
			if(inc>1)
				Report("Attack with "+inc+" ships");
		}


		private void UpdateItemInfo()
		{
			// All labels are reset on each call, so nothing from the last tile stays on screen.
			TileInfoLabel1=" ";
			TileInfoLabel2=" ";
			TileInfoLabel3=" ";
			TileInfoLabel4=" ";
			TileInfoLabel5=" ";
			TileInfoLabel6=" ";
			TileInfoLabel7=" ";
			TileInfoLabel8=" ";
			TileInfoLabel9=" ";
			TileInfoLabel10=" ";
			TileInfoLabel11=" ";
			TileInfoLabel12=" ";
			bool found=false;
			// DebugPhase is set to 900 to 903 as the method passes each stage.
			DebugPhase=900;
			// SpNr is read as 1-based, and the player's own tribe is TR[SpNr-1].
			if(C.SpNr>0 && C.SpNr<=C.TR.Count)
			{
				for(int a=0;a<C.Universe.Players;a++)
				{
					// The found flag stands in for a break, so later tribes, towns and units are
					// skipped after the first match.
					if(!found)
					{
						Tribe thisTribe=(Tribe)C.TR[a];
						for(int b=0;b<thisTribe.TownCenter.Count;b++)
						{
							if(!found)
							{
								TC thisTown=(TC)thisTribe.TownCenter[b];
								if(thisTown.Live>0)
								{
									if((thisTown.X==tx)&&(thisTown.Y==ty))		// Town
									{
										UniverseStruct u=C.Universe;
										GalaxyStruct g=(GalaxyStruct)u.Galaxy[thisTown.g];
										StarStruct s=(StarStruct)g.Star[thisTown.s];
										PlanetStruct p=(PlanetStruct)s.Planet[thisTown.p];
										if(thisTribe.bAntarans)
										{
											if(b==0)			// first town is Antaran
												TileInfoLabel1=p.Name+" ("+thisTribe.TribeName+")";
											else	 			// all others are Borg
												TileInfoLabel1=p.Name+" ("+"BORG"+")";
										}
										else
											TileInfoLabel1=p.Name+" ("+thisTribe.TribeName+")";
										// A gravity of 1 adds no gravity text.
										if(p.Gravity!=1)
											TileInfoLabel2=C.PlanetTyp[p.Climate]+" "+C.PlanetSize[p.Size]+"  "+C.PlanetMineral[p.Mineral]+" "+C.PlanetGravity[p.Gravity];
										else
											TileInfoLabel2=C.PlanetTyp[p.Climate]+" "+C.PlanetSize[p.Size]+"  "+C.PlanetMineral[p.Mineral];
										TileInfoLabel3="Population "+p.Pop+" of "+p.MaxPop;
										TileInfoLabel4="";
										// Each deposit adds its text to label 4 with a leading
										// space, but the production or troop text further down can
										// overwrite it.
										if(p.GoldDeposits)
											TileInfoLabel4+=" Gold Deposits";
										if(p.GemDeposits)
											TileInfoLabel4+=" Gem Deposits";
										if(p.Artefacts)
											TileInfoLabel4+=" Ancient Artefacts";
										if(p.Natives)
											TileInfoLabel4+=" Natives";
										// Only the first of Building[2], [3] and [4] that is set
										// is shown, checked in that order; without any, the town
										// type decides.
										if((bool)thisTown.Building[2])		// Starbase
											TileInfoLabel5="Starbase";
										else if((bool)thisTown.Building[3])	// Battlestation
											TileInfoLabel5="Battlestation";
										else if((bool)thisTown.Building[4])	// StarFortress
											TileInfoLabel5="StarFortress";
										else if(thisTown.Typ==3)				// Outpost
											TileInfoLabel5="Outpost";
										else									// or City Town
											TileInfoLabel5="Colony";
										if((bool)thisTown.Building[9])
											TileInfoLabel6="Fighter Garrison";
										if((bool)thisTown.Building[22])
											TileInfoLabel7="Ground Batteries";
										if((bool)thisTown.Building[23])
											TileInfoLabel8="Missile Base";
										// Later shields override earlier ones on label 9, so
										// Building[26] wins over [25] and [24].
										if((bool)thisTown.Building[24])
											TileInfoLabel9="Radiation Shield";
										if((bool)thisTown.Building[25])
											TileInfoLabel9="Flux Shield";
										if((bool)thisTown.Building[26])
											TileInfoLabel9="Barrier Shield";
										if((bool)thisTown.Building[59])
											TileInfoLabel10="Ground Batteries";
										if((bool)thisTown.Building[49])
											TileInfoLabel11="Warp Interdictor";
										if((bool)thisTown.Building[37])
											TileInfoLabel12="Artemis System Net";
										// The player's own towns show their current production,
										// while other towns show their marine and tank garrison.
										if(a==C.SpNr-1)						// TownCenter
										{
											if(thisTown.CountDown>0)
											{
												int peonNr=thisTown.NextPeonTyp;
												// A negative NextPeonTyp encodes an upgrade index as
												// -(n+1): -1 gives upgrade 0, -3 gives upgrade 2.
												if(peonNr<0)
												{
													int upg=-(peonNr+1);
													UpgradeTyp thisUpg=(UpgradeTyp)C.UT[upg];
													// Remaining turns are
													// (CountDown-ProductionNow)/Production, truncated;
													// for example 100, 40 and 25 give 2 turns. A
													// production of zero is shown as infinite.
													if(thisTown.Production>0)
														TileInfoLabel4=thisUpg.Name+" "+(int)((thisTown.CountDown-thisTown.ProductionNow)/thisTown.Production)+" turns";
													else
														TileInfoLabel4=thisUpg.Name+" "+"infinite turns";
												}
												else
												{
													PeonTyp thisPeon=(PeonTyp)C.PT[thisTown.NextPeonTyp];
													if(thisTown.Production>0)
														TileInfoLabel4=thisPeon.Name+" "+(int)((thisTown.CountDown-thisTown.ProductionNow)/thisTown.Production)+" turns";
													else
														TileInfoLabel4=thisPeon.Name+" "+"infinite turns";
												}
											}
										}
										else if(thisTown.iMarines>0)
										{
											if(thisTown.iTanks>0)
												TileInfoLabel4=thisTown.iTanks+" Tanks "+thisTown.iMarines+" Marines";
											else
												TileInfoLabel4=thisTown.iMarines+" Marines";
										}
										found=true;
									}
								}
							}
						}
						DebugPhase=901;
						// Units are only searched in a tribe whose towns gave no match.
						if(!found)
						{
							for(int c=0;c<thisTribe.P.Count;c++)	
							{
								if(!found)
								{
									Peon thisPeon=(Peon)thisTribe.P[c];
									PeonTyp thisPeonTyp=(PeonTyp)C.PT[thisPeon.Typ];
									if((thisPeon.X==tx)&&(thisPeon.Y==ty)&&(thisPeon.Live>0))		
									{
										found=true;
										TileInfoLabel1=thisPeon.Name;
										TileInfoLabel2=thisTribe.TribeName;
										// A negative Leader means the unit has no leader, and
										// labels 3 and 4 stay blank.
										if(thisPeon.Leader>=0)
										{
											LeaderTyp thisLeader=(LeaderTyp)C.L[thisPeon.Leader];
											TileInfoLabel3=thisLeader.Name;
											TileInfoLabel4=thisLeader.Name2;
										}
									}
								}
							}
						}
					}
				}
			}
			if(!found)
			{
				if(RoundOld>1)
				{
					DebugPhase=902;
					// If ShowItemInfo finds nothing on the tile, the eight neighbours given by
					// dirx/diry are tried until one succeeds. tx and ty are then restored to the
					// clicked tile.
					if(!ShowItemInfo())
					{
						int ttx;
						int tty;
						ttx=tx;
						tty=ty;
						bool found2=false;
						for(int d=0;d<8;d++)
						{
							if(!found2)
							{
								tx=ttx+C.dirx[d];
								ty=tty+C.diry[d];
								found2=ShowItemInfo();
							}
						}
						tx=ttx;
						ty=tty;
					}


					DebugPhase=903;
					// The else below belongs to the inner condition, so the monster message is
					// only tried when no recent battle qualifies.
					if((C.BattleRound>0 && RoundOld<C.BattleRound+MSGMAX) || (C.HuntRound>0 && RoundOld<C.HuntRound+MSGMAX))
						if(C.BattleRound>0 && Round<C.BattleRound+10)
						{
							// Messages are rate-limited: one per MSGMAX rounds after
							// LastBattleMsg.
							if(RoundOld>LastBattleMsg+MSGMAX)
							{
								// The battle coordinates go into Look4NearestTCNr by ref, and
								// after a true result they are read as a tribe index and a town
								// index, with 10 passed as the search distance.
								int destNr=C.Battletx;
								int destNr2=C.Battlety;
								if(C.BattleParty>=0)
								{
									Tribe thisTribe=(Tribe)C.TR[(int)C.BattleParty];

									if(C.Look4NearestTCNr(ref destNr,ref destNr2,10))
									{
										Tribe thatTribe=(Tribe)C.TR[(int)destNr];
										TC thatTC=(TC)thatTribe.TownCenter[(int)destNr2];
										if(thisTribe.bPirates)
										{
											// Pirates fighting at their own town get only a
											// region-name message.
											if(C.BattleParty==destNr)
											{
												if(!bBosconian)
													C.AddMsg("The Pirate Bay");
												else
													C.AddMsg("Bosconian System");
											}
											else
											{
												// After the news item, the first pirate raid on a
												// town without Building[2], [3] or [4] gives the
												// long freighter message, sets Pirates and sets the
												// counter to 20. Later raids get the short message.
												AddNews("+"+107+";"+(Universe.Players-2)+";Pirates");
												PiratesCtr=10;
												if(Pirates)
													C.AddMsg("You have been attacked near "+thatTC.Name+" by Pirates.");
												else if(!(bool)thatTC.Building[2] && !(bool)thatTC.Building[3] && !(bool)thatTC.Building[4])
												{
													C.AddMsg("Pirates operating in the " + thatTC.Name + " star system have begun to target freighters. Citizen call for more ships to be placed in the area to stop the thievery");
													Pirates=true;
													PiratesCtr=20;
												}
											}
										}
										else if(thisTribe.bAntarans)
											C.AddMsg("You have been attacked near "+thatTC.Name+" by the Antarans !");
										else if(C.BattleParty!=(int)C.SpNr-1)
											if(((DiplomacyTyp)thisTribe.Diplomacy[(int)C.SpNr-1]).Stance==5)		// war
												C.AddMsg("You have been attacked near "+thatTC.Name+" by the "+thisTribe.TribeName);
											else
												C.AddMsg("You have been attacked near "+thatTC.Name);
									}
									else
									{
										// The coordinates are loaded again from the battle point
										// before the nearest-planet lookup, which also takes them
										// by ref.
										destNr=C.Battletx;
										destNr2=C.Battlety;
										if(((DiplomacyTyp)thisTribe.Diplomacy[(int)C.SpNr-1]).Stance==5)		// war
											C.AddMsg("You have been attacked at "+C.Look4NearestPlanet(ref destNr, ref destNr2)+" by the "+thisTribe.TribeName);
										else
											C.AddMsg("You have been attacked at "+C.Look4NearestPlanet(ref destNr, ref destNr2));

									}
								
								}
								else
								{
									if(C.Look4NearestTCNr(ref destNr,ref destNr2,10))
									{
										Tribe thatTribe=(Tribe)C.TR[(int)destNr];
										TC thatTC=(TC)thatTribe.TownCenter[(int)destNr2];
										C.AddMsg("You have been attacked near "+thatTC.Name);
									}
									else
									{
										destNr=C.Battletx;
										destNr2=C.Battlety;
										C.AddMsg("You have been attacked at "+C.Look4NearestPlanet(ref destNr, ref destNr2));
									}
								}
								// Stamping LastBattleMsg starts the MSGMAX quiet period that the
								// check above enforces.
								LastBattleMsg=RoundOld;
								PlayLobbySound(Alarmsound);
								return;
							}
						}
						else if(C.HuntRound>0 && RoundOld<C.HuntRound+MSGMAX && RoundOld>LastBattleMsg+MSGMAX)
						{
							int destNr=C.Hunttx;
							int destNr2=C.Huntty;
							// Monster attacks search up to 20 for a town, twice the battle
							// distance, and play no alarm.
							if(C.Look4NearestTCNr(ref destNr,ref destNr2,20))
							{
								Tribe thatTribe=(Tribe)C.TR[destNr];
								TC thatTC=(TC)thatTribe.TownCenter[destNr2];
								C.AddMsg("You have been attacked by Monsters near "+thatTC.Name+" !");
							}
							else
							{
								destNr=C.Hunttx;
								destNr2=C.Huntty;
								C.AddMsg("You have been attacked at "+C.Look4NearestPlanet(ref destNr, ref destNr2)+" by monsters");
							}
							LastBattleMsg=RoundOld;
						}
				}
			}
		}




		public int VideoTextOut(string txt,int ti1,int plx,int ply)
		{
			// One tile is written per character, starting at ti1. Characters past numTiles are
			// dropped, and the return value is the next free tile index.
			int ti=ti1;
			for(int a=0;a<txt.Length;a++)
			{
				if(ti<numTiles)
				{
					// The font index defaults to 45 for unlisted characters. Letters map to 0-25,
					// ". , ! ?" to 26-29, digits to 30-39, and "; : + % -" to 40-44; for example
					// 'B' gives tile 3961 and '7' gives 3997.
					int nr=45;
					String txt2=txt.ToUpper();
					char l=txt2[a];
					if((l>='A') && (l<='Z'))
						nr=l-'A';
					if((l>='0') && (l<='9'))
						nr=30+l-'0';
					if(l=='.')
						nr=26;
					if(l==',')
						nr=27;
					if(l=='!')
						nr=28;
					if(l=='?')
						nr=29;
					if(l==';')
						nr=40;
					if(l==':')
						nr=41;
					if(l=='%')
						nr=43;
					if(l=='+')
						nr=42;
					if(l=='-')
						nr=44;
					visibleTiles[ti].TileIndex=3960+nr;		// text font tiles
					// An asterisk uses tile 145 in place of any font tile.
					if(l=='*')
						visibleTiles[ti].TileIndex=145;
					visibleTiles[ti].X=(int)(plx);
					visibleTiles[ti].Y=(int)(ply);
					visibleTiles[ti].Z=0;
					visibleTiles[ti].Color=Color.White;
					visibleTiles[ti].W=16;
					visibleTiles[ti].ZF=zoomFactorFont;
					visibleTiles[ti].H=20;
					visibleTiles[ti].Step48=false;
					ti++;
					// Each character moves the pen 14 pixels scaled by zoomFactorFont, truncated
					// to int.
					plx+=(int)(14*zoomFactorFont);
				}
			}
			return ti;
		}

		public int VideoScoreOut2(string txt,int ti1,int plx,int ply)
		{
			int ti=ti1;
			for(int a=0;a<txt.Length;a++)
			{
				if(ti<numTiles)
				{
					// Only digits have glyphs here; every other character maps to index 44.
					int nr=44;
					String txt2=txt.ToUpper();
					char l=txt2[a];
					if((l>='0') && (l<='9'))
						nr=30+l-'0';
					visibleTiles[ti].TileIndex=3915+nr;		// second score font tiles
					if(l=='*')
						visibleTiles[ti].TileIndex=145;
					visibleTiles[ti].X=(int)(plx);
					visibleTiles[ti].Y=(int)(ply);
					visibleTiles[ti].Z=0;
					visibleTiles[ti].Color=Color.White;
					visibleTiles[ti].W=16;
					visibleTiles[ti].ZF=zoomFactor;
					visibleTiles[ti].H=20;
					visibleTiles[ti].Step48=false;
					ti++;
					// The score fonts advance 12 pixels scaled by zoomFactor rather than the font
					// zoom.
					plx+=(int)(12*zoomFactor);
				}
			}
			return ti;
		}
		public int VideoScoreOut(string txt,int ti1,int plx,int ply)
		{
			int ti=ti1;
			for(int a=0;a<txt.Length;a++)
			{
				if(ti<numTiles)
				{
					int nr=44;
					String txt2=txt.ToUpper();
					char l=txt2[a];
					if((l>='0') && (l<='9'))
						nr=30+l-'0';
					// Same layout as VideoScoreOut2 but drawn from the font block based at 3900.
					visibleTiles[ti].TileIndex=3900+nr;		// score font tiles
					if(l=='*')
						visibleTiles[ti].TileIndex=145;
					visibleTiles[ti].X=(int)(plx);
					visibleTiles[ti].Y=(int)(ply);
					visibleTiles[ti].Z=0;
					visibleTiles[ti].Color=Color.White;
					visibleTiles[ti].W=16;
					visibleTiles[ti].ZF=zoomFactor;
					visibleTiles[ti].H=20;
					visibleTiles[ti].Step48=false;
					ti++;
					plx+=(int)(12*zoomFactor);
				}
			}
			return ti;
		}

		private void CalculateSmoothPos(ref int xx,ref int yy,int dir,int Speed)
		{
			// Uses the global C.Smooth as the smoothing amount.
			CalculateSmoothPos(ref xx,ref yy,dir,Speed,C.Smooth);
		}
		private void CalculateSmoothPos(ref int xx,ref int yy,int dir,int Speed,int smooth)
		{
			int cx=GetVideoWidth();
			int cy=GetVideoHeight();
			float wx=48*zoomFactor;
			float wy=48*zoomFactor;
			// Step sizes come from the 48-pixel tile scaled by zoom, truncated and then multiplied
			// by Speed: w is a full width, w2 half a width, w4 a quarter height and w8 half a
			// height.
			int w=(int)wx*Speed;
			int w2=(int)wx/2*Speed;
			int w4=(int)wy/4*Speed;
			int w8=(int)wy/2*Speed;
			// Directions run 0 up-right, 1 up, 2 up-left, 3 left, 4 down-left, 5 down, 6
			// down-right and 7 right, each step shortened by the smoothing term. With zoom 1,
			// Speed 1 and smooth 4, direction 0 moves x by +16 and y by -8.
			switch(dir)
			{
				case 0:	xx+=(w2)-(int)(smooth*2*zoomFactor)*Speed;
					yy-=(w4)-(int)(smooth*zoomFactor)*Speed;
					break;
				case 1:	yy-=(w8)-(int)(smooth*2*zoomFactor)*Speed;
					break;
				case 2:	xx-=(w2)-(int)(smooth*2*zoomFactor)*Speed;
					yy-=(w4)-(int)(smooth*zoomFactor)*Speed;
					break;
				case 3:	xx-=(w)-(int)(smooth*4*zoomFactor)*Speed;
					break;
				case 4:	xx-=(w2)-(int)(smooth*2*zoomFactor)*Speed;
					yy+=(w4)-(int)(smooth*zoomFactor)*Speed;
					break;
				case 5:	yy+=(w8)-(int)(smooth*2*zoomFactor)*Speed;
					break;
				case 6:	xx+=(w2)-(int)(smooth*2*zoomFactor)*Speed;
					yy+=(w4)-(int)(smooth*zoomFactor)*Speed;
					break;
				case 7:	xx+=(w)-(int)(smooth*4*zoomFactor)*Speed;
					break;
			}
		}
	}
}
