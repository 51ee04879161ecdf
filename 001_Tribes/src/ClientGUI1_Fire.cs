/*
 * Advances weapons in flight on the game board by one step per call, and works out which shot
 * types a tribe's weapons give it. Cannon, Missile, Fighter, AntiMissile and Torpedo each take an
 * index into S and copy that Shot. Each steers the shot one tile toward its target through GetDir
 * and the dirx/diry tables, redraws its tile, and writes it back to S[s] at the end. Those that
 * call HitIt or Flak, which receive only the index, first write the moved shot to S[s] and then
 * reread it, so changes made by those calls are kept. The len field drives each shot: a positive
 * len means flying and falls by one per step, and zero or below selects a short explosion or
 * removal sequence on later calls. The GetBest* methods map Tribe.Weapon flags to ShotTyp indices,
 * as Fighter uses through NewShot, and InitKI8 gives a computer tribe its opening orders.
 */
using System;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Phase 0 only puts the StartShot tile on the launch cell and does not move the shot. Each
		/// later call moves it one tile toward (dx,dy) or toward the targeted peon. A hit sets
		/// Phase 19, and once len is no longer positive the tiles 1218 and 1219 are shown on the
		/// next two calls before the tile is cleared and len set to -10.
		/// </summary>
		public void Cannon(int s) // perform cannon shot of index "s"
		{
			Shot q=(Shot) S[s];
			ShotTyp z=(ShotTyp) STyp[q.Typ];
			if(q.len>0)
			{
				int outx, outy;
				if(DETAIL > 3) Report("Cannon"+s.ToString() + " X" + q.x + "Y" + q.y + "DX" + q.dx + "dy" + q.dy);
				int index;
				if(q.Phase == 0) // Start
				{
					q.Phase = 1;
					if(!IsFog(q.x,q.y))
						gameBoard[q.x,q.y].Foreground =  TileIndex.StartShot;
				}
				else
				{
					// erase trace of cannon shot
					if(!IsFog(q.x,q.y)) 
						gameBoard[q.x,q.y].Foreground = TileIndex.None;	
					// calculate new cannon position
					outx = q.dx;
					outy = q.dy;
					// The peon target is used only when bPeon is set and q.s is a valid tribe
					// index. The peon's current position replaces the fixed (dx,dy), so the shot
					// follows a moving ship.
					if(q.bPeon && q.s < TR.Count)
					{ // Get target position
						Tribe NTR = (Tribe) TR[q.s];
						Peon NP= (Peon) NTR.P[q.p];
						outx = NP.X;
						outy = NP.Y;
					}
					// GetDir returns an index into dirx/diry, or -1 when no step is possible. With
					// -1 the shot is ended by len -10 and no step offset is added.
					int richtung = GetDir(q.x,q.y, outx, outy);
					if(richtung==-1) // Blockade
						q.len=-10;
					else
					{
						outx = q.x + dirx[richtung];
						outy = q.y + diry[richtung];
					}
					q.x = outx;
					q.y = outy;
					// Check for Flak
					S[s] = q;
					// Anything on the Middle layer at the new cell triggers a HitIt check. q was
					// written to S[s] just before this because HitIt and Flak take only the index,
					// and it is reread after them so their changes survive the final write.
					if(gameBoard[outx,outy].Middle != TileIndex.None)
					{
						if(HitIt(s))
						{
							q = (Shot) S[s];
							// Phase 19 queues the two-tile explosion for when len is no longer
							// positive.
							q.Phase = 19;
						}
						else
						{
							q = (Shot) S[s];
							// A Flak result of true also leads to the explosion, with the weapon's
							// hit sound played at the shot's cell.
							if(Flak(s))
							{
								WeaponTyp W = (WeaponTyp) WT[z.wTyp];
								PlayFightSound(q.x,q.y,W.HitSound);
								q.Phase = 19;
							}
							if(DETAIL>1) Report("Flak Field");
						}							
					}
					q.len--;
					if(q.len >= 0) // Shot alive
					{
						// The frame offset is Amount-1, capped at 9. Amount 1 draws z.Animation, 4
						// draws z.Animation+3, 11 or more draws z.Animation+9, and 0 or less draws
						// the base frame.
						index = z.Animation;
						if(q.Amount > 0)
						{
							if(q.Amount < 11)
								index += q.Amount-1;
							else
								index += 9;
						}
						if(!IsFog(q.x,q.y))
							gameBoard[q.x,q.y].Foreground = (TileIndex) index;
					}
				}
			}
			else if(q.len > -99)
			{
				// explode
				switch(q.Phase)
				{
					case 19 :
						q.Phase++;
						if(!IsFog(q.x,q.y))
							gameBoard[q.x,q.y].Foreground = (TileIndex) 1218;
						break;
					case 20 :
						q.Phase++;
						if(!IsFog(q.x,q.y))
							gameBoard[q.x,q.y].Foreground = (TileIndex) 1219;
						break;
					// Any other phase clears the tile and sets len to -10. This includes the 1
					// left by a shot that ran out of len without a hit.
					default :
						q.len = -10;
						if(!IsFog(q.x,q.y))
							gameBoard[q.x,q.y].Foreground = TileIndex.None;
						break;
				}
			}
			S[s] = q;
		}

		/// <summary>
		/// Moves a missile on the Middle layer and, after len runs out, plays a six-step explosion
		/// on the Foreground layer. If its peon target has died and the launching tribe has
		/// bDauntlessGuidanceSystem, the missile can be retargeted.
		/// </summary>
		public void Missile(int s)
		{
			Shot q=(Shot)S[s];

			if(DETAIL > 3) Report("Missile"+s.ToString() + " X" + q.x + "Y" + q.y + "DX" + q.dx + "dy" + q.dy);
			int index;
			ShotTyp z=(ShotTyp) STyp[q.Typ];
			if(q.len > 0)
			{
				// Only tiles inside this shot type's ten-frame range are erased, so another object
				// that took the cell keeps its tile.
				if((int)gameBoard[q.x,q.y].Middle >= z.Animation && (int)gameBoard[q.x,q.y].Middle <= z.Animation+9)							
					gameBoard[q.x,q.y].Middle = TileIndex.None;
				int outx = q.dx;
				int outy = q.dy;
				if(q.bPeon && q.s < TR.Count)
				{ // Get target position
					Tribe NTR = (Tribe) TR[q.s];
					Peon NP= (Peon) NTR.P[q.p];
					outx = NP.X;
					outy = NP.Y;
					// Retargeting needs a dead target (Live below zero) and an owner tribe; an
					// spOwn below zero skips it.
					if(NP.Live < 0 && q.spOwn >= 0)
					{
						Tribe Spon=(Tribe) TR[q.spOwn];
						if(Spon.bDauntlessGuidanceSystem)
						{
							if(DETAIL>1) Report("DauntlessGuidanceSystem activated !");
							// The search radius is len+2. The ref arguments come back as a tribe
							// index in outx and a peon index in outy, which is why they go into
							// q.s and q.p before the new peon's position is read.
							if(Look4NearestPeon(q.spOwn, ref outx, ref outy, q.len+2))
							{
								q.s=outx;
								q.p=outy;
								NTR = (Tribe) TR[q.s];
								NP= (Peon) NTR.P[q.p];
								outx = NP.X;
								outy = NP.Y;
								if(DETAIL>1) Report("New target selected !");
							}
							else
								if(DETAIL>1) Report("No more ships in range..");
						}
					}
				}
				int richtung = GetDir(q.x,q.y, outx, outy);
				if(richtung==-1) // Blockade
					q.len=0;
				else
				{
					outx = q.x + dirx[richtung];
					outy = q.y + diry[richtung];
					// dir and Angle record the step taken; Angle is looked up in dirz.
					q.dir = richtung;
					q.Angle = dirz[richtung];
				}
				q.x = outx;
				q.y = outy;
				S[s] = q;
				if(gameBoard[outx,outy].Middle != TileIndex.None)
				{
					// A missile that misses in HitIt is still passed to Flak, whose result is not
					// used. q is reread from S either way.
					if(!HitIt(s))
					{
						q = (Shot) S[s];
						Flak(s);
					}
				}
				q = (Shot) S[s];
				// len is lowered before drawing, so len 1 draws a last frame at 0 and the
				// explosion starts on the next call.
				if(--q.len >= 0)
				{
					index = z.Animation;
					if(q.Amount > 0)
					{
						if(q.Amount < 11)
							index += q.Amount-1;
						else
							index += 9;
					}
					// The missile is drawn only onto an empty Middle cell, so it never overwrites
					// another object's tile.
					if(gameBoard[q.x,q.y].Middle == TileIndex.None)
						gameBoard[q.x,q.y].Middle = (TileIndex) index;
				}
			}
			else
			{
				// Each call lowers len and shows Foreground tile 29 - len, so len -1 to -6 shows
				// tiles 30 to 35. At -4 the Middle layer is also cleared. At -7 the Foreground is
				// cleared and len set to -10, which fails this test, so drawing stops.
				if(q.len > -7)
				{
					switch(--q.len)
					{
						case -7 :
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = TileIndex.None;
							q.len=-10;
							break;
						default :
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = (TileIndex) (29 - q.len);
							if(q.len == -4) 
								gameBoard[q.x,q.y].Middle = TileIndex.None;
							break;
					}
				}
			}	
			S[s] = q;
		}

		/// <summary>
		/// Each call the fighter keeps or replaces its target, steps around occupied cells, and
		/// fires every ten steps of len. On its last flight (len 1) it returns to its carrier or
		/// town center. Arriving there sets len -99, which fails the -7 test in the else branch, so
		/// the fighter disappears without an explosion.
		/// </summary>
		public void Fighter(int s)
		{
			Shot q=(Shot)S[s];
			if(DETAIL > 3) Report("Fighter"+s.ToString() + " l " + q.len + ":" + q.x + " " + q.y);

			int index,richtung,x,y;
			ShotTyp z=(ShotTyp) STyp[q.Typ];
			if(q.len > 0)
			{
				bool bOK=false;
				if((int)gameBoard[q.x,q.y].Middle >= z.Animation && (int)gameBoard[q.x,q.y].Middle <= z.Animation+9)							
					gameBoard[q.x,q.y].Middle = TileIndex.None;
				int outx = q.dx;
				int outy = q.dy;
				// The last step of len forces a return home even when a target exists.
				bool bRehome = (q.len == 1);
				int irng,itrgt,richt;
				//Search for Target
				if(q.bPeon && q.s < TR.Count) // Attack other Ship
				{
					if(DETAIL > 2) Report("Fighter->Peon");
					Tribe NTR = (Tribe) TR[q.s];
					Peon NP= (Peon) NTR.P[q.p];
					if(NP.Live > 0)
						bOK=true;
					if(NP.Live <= 0)
					{ // get next enemy ship
						irng=q.x;
						itrgt=q.y;
						// A dead target ship is replaced by the nearest enemy peon within 12
						// tiles, returned as a tribe index in irng and a peon index in itrgt. If
						// none is found the fighter heads home.
						if(Look4NearestPeon(q.spOwn,ref irng,ref itrgt,12))
						{
							NTR = (Tribe)TR[irng];
							NP = (Peon) NTR.P[itrgt];
							if(DETAIL > 2) Report("Fighter next enemy");
							q.s=irng;
							q.p=itrgt;
							bOK = true;
						}
						else bRehome = true;
					}
					outx = NP.X;
					outy = NP.Y;
				}
				else if(q.bTC &&q.s < TR.Count) // Attack colony
				{
					if(DETAIL > 2) Report("Fighter->TC");
					Tribe NTR = (Tribe) TR[q.s];
					TC NP= (TC) NTR.TownCenter[q.p];
					if(NP.Live > 0)
						bOK=true;
					if(NP.Live <= 0)
					{ // get next enemy TC
						x=q.x;
						y=q.y;
						// Look4EnemyTC receives the shot index s and returns tribe and town-center
						// indices in x and y, searching within 10 tiles.
						if(Look4EnemyTC(s,ref x,ref y,10))
						{
							if(DETAIL > 2) Report("Fighter next Planet");
							NTR = (Tribe)TR[x];
							NP = (TC) NTR.TownCenter[y];
							q.s=x;
							q.p=y;
							bOK = true;
						}
						else bRehome = true;
					}
					outx = NP.X;
					outy = NP.Y;
				}
				else // Attack monster Ship ?
				{
					if(DETAIL > 2) Report("Fighter->Monster");
					// Resource types 0 to 5, and 31 up to TT.Count-1 except 38, are searched
					// within 12 tiles; y is the found index into T. Every match whose one-based
					// Friend differs from spOwn+1 overwrites outx/outy, so the last qualifying
					// match in this scan order is attacked.
					for(int i = 0; i< 6 ;i++)
					{
						x = q.x;
						y = q.y;
						if(Look4NearestRessource(i,ref x,ref y,12))
						{
							Thing NP= (Thing) T[y];	// run monster				
							if(NP.Friend != q.spOwn + 1)
							{
								q.s=-1;
								outx = NP.X;
								outy = NP.Y;
								bOK=true; // Attack possible
							}
						}
					}
					for(int i = 31; i< TT.Count;i++)
					{
						if(i != 38)
						{
							x = q.x;
							y = q.y;
							if(Look4NearestRessource(i,ref x,ref y,12))
							{
								Thing NP= (Thing) T[y];	// run monster			
								if(NP.Friend != q.spOwn + 1)
								{
									q.s=-1;
									outx = NP.X;
									outy = NP.Y;
									bOK=true; // Attack possible
								}
							}
						}
					}
					if(!bOK)
						bRehome = true;
				}
				if(bRehome) // Search TownCenter
				{ 
					q.len=1; //Last Flight
					if(q.spOwn >= 0) // No Remote Attack, search for TC/Ship
					{
						Tribe NTR = (Tribe) TR[q.spOwn];
						// A negative peOwn encodes the launching town center as -peOwn-1, so -1
						// returns to TownCenter[0] and -3 to TownCenter[2]. A tribe with bAntarans
						// returns to T[0] instead while bEmpireStrikeBack is set.
						if(q.peOwn < 0)
						{
							if(NTR.bAntarans && bEmpireStrikeBack)
							{
								Thing NP= (Thing) T[0]; //Return Antaran ship		
								outx = NP.X;
								outy = NP.Y;
							}
							else
							{ 
								richt = -q.peOwn-1;		
								TC NP = (TC) NTR.TownCenter[richt]; // run home	
								outx = NP.X;
								outy = NP.Y;
								if(DETAIL > 2) Report("Fighter home TC");
							}
						}
						else 
						{
							Peon NP= (Peon) NTR.P[q.peOwn]; // run home
							outx = NP.X;
							outy = NP.Y;
							if(DETAIL > 2) Report("Fighter home Ship");
						}
					}
				}

				//Try to Bomb or attack
				richtung = GetDir(q.x,q.y, outx, outy);
				// Steering tries direction r, then (r+1)%8, then (r+7)%8; for example r 0 tries 0,
				// 1 and 7. A step is taken only onto an empty Middle cell. If all three cells are
				// occupied the fighter stays put with Phase 0.
				if(richtung >= 0)
				{
					if(!CloseBy(q.x,q.y,outx,outy))
					{ // Check right, left and direction
					if(gameBoard[q.x + dirx[richtung],q.y + diry[richtung]].Middle == TileIndex.None)
						{
							q.x = q.x + dirx[richtung];
							q.y = q.y + diry[richtung];
							// Only fighters owned by the player numbered SpNr (spOwn is that
							// number minus one) call ClearHorizont around their new cell.
							if(q.spOwn == SpNr-1)
								ClearHorizont(q.x,q.y,4);
							q.Phase = 1;	// Search for aerial								
						}
						else if(gameBoard[q.x + dirx[(richtung+1)%8], q.y + diry[(richtung+1)%8]].Middle == TileIndex.None)
						{
							richtung = (richtung + 1)%8;
							q.x = q.x + dirx[richtung];
							q.y = q.y + diry[richtung];
							if(q.spOwn == SpNr-1)
								ClearHorizont(q.x,q.y,4);
							q.Phase = 1;	// Search for aerial								
						}
						else if(gameBoard[q.x + dirx[(richtung+7)%8], q.y + diry[(richtung+7)%8]].Middle == TileIndex.None)
						{
							richtung = (richtung + 7)%8;
							q.x = q.x + dirx[richtung];
							q.y = q.y + diry[richtung];
							if(q.spOwn == SpNr-1)
								ClearHorizont(q.x,q.y,4);
							q.Phase = 1;	// Search for aerial								
						}
						else
							q.Phase = 0;	// Wait for Aerial
						// dir and Angle are updated even when no step was taken.
						q.dir = richtung;
						q.Angle = dirz[richtung];
					}
					else
					{
						q.Phase = 0;	// Wait for Aerial
						// Being CloseBy with len 1 means the returning fighter is home: its own
						// frame is erased and len -99 removes it without an explosion.
						if(q.len == 1)
						{
							if(DETAIL>2) Report("Back home");
							// Back home -> do artificial stop 
							if((int)gameBoard[q.x,q.y].Middle >= z.Animation && (int)gameBoard[q.x,q.y].Middle <= z.Animation+9)							
								gameBoard[q.x,q.y].Middle = TileIndex.None;
							q.len = -99;
						}
					}
				}
				else
				{
					q.Phase = 0;	// Wait for Aerial
					// Arrival is handled the same way when GetDir finds no direction.
					if(q.len == 1)
					{
						if(DETAIL>2) Report("Back home");
						// Back home -> do artificial stop 
						if((int)gameBoard[q.x,q.y].Middle >= z.Animation && (int)gameBoard[q.x,q.y].Middle <= z.Animation+9)							
							gameBoard[q.x,q.y].Middle = TileIndex.None;
						q.len = -99;
					}
				}
				if(DETAIL>3) Report("Fighter:"+q.x + " "+ q.y +" " + q.dir + " " +  q.dx + " " + q.dy );
				if(q.len > 1)
				{
					--q.len;
					// len falls by one per call, so firing happens every tenth call, at len 32,
					// 22, 12 and 2 in turn.
					if(q.len % 10 == 2) // Start bomb or PD-Shot
					{
						if(bOK)
						{ //PDShot
							int PD=1;
							// With spOwn below zero, shot type 1 is used for point defence and 4
							// for bombs instead of the tribe's best.
							if(q.spOwn >= 0)
								PD = GetBestPDShot(q.spOwn);
							// The fighter fires only within 4 tiles of the target on both axes,
							// and not when q.s equals its own tribe.
							if( q.x >= outx -4 && q.x <= outx +4 && q.y >= outy -4 && q.y <= outy +4 && q.s != q.spOwn)
							{ //in range, PDS->WeaponTyp
								int B=4;
								if(q.spOwn >= 0)
									B = GetBestBomb(q.spOwn);
								ShotTyp shotTyp=(ShotTyp) STyp[PD];
								WeaponTyp weaponTypTmp=(WeaponTyp)WT[shotTyp.wTyp];
								// Payloads scale with the fighter's Amount: a bomb gets twice
								// Amount and type 51's extra point-defence shot four times Amount.
								// The attack sound always comes from the point-defence shot's
								// weapon type.
								switch(q.Typ)
								{
									case 50: // Damage Control Field
										NewShot(B,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount*2);
										PlayFightSound(q.x,q.y,weaponTypTmp.AttackSound);
										if(DETAIL>2) Report("Fighter Bomb");
										break;
									case 51: // Bomber
										NewShot(B,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount*2);
										NewShot(PD,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount*4);
										PlayFightSound(q.x,q.y,weaponTypTmp.AttackSound);
										if(DETAIL>2) Report("Fighter Bomb");
										break;
									case 14 : // Interceptor
										NewShot(PD,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount*2);
										PlayFightSound(q.x,q.y,weaponTypTmp.AttackSound);
										if(DETAIL>2) Report("Shot Interceptor");
										break;
									case 60 : // XWing
										NewShot(PD,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount*2);
										PlayFightSound(q.x,q.y,weaponTypTmp.AttackSound);
										if(DETAIL>2) Report("Shot XWing");
										break;
									case 61 : // TIEInterceptor
										PlayFightSound(q.x,q.y,weaponTypTmp.AttackSound);
										if(DETAIL>2) Report("Assault Board Now !");
										// A successful boarding sets len 0, so the fighter draws
										// once more and then starts its explosion on the next
										// call.
										if(BoardShip(q.spOwn,4,1,q.s,q.p))
											q.len=0;
										break;
								} // Switch Shottyp
							} // In range
							//search DogFight
							for(int i=0;i<S.Count;i++)
							{
								// Dogfight: every living shot of another owner with type 51 or 14
								// within 4 tiles draws a point-defence shot of strength Amount.
								// This reuses outx/outy, which are not read again later.
								Shot dog=(Shot) S[i];
								if(dog.len > 0 && q.spOwn != dog.spOwn)
									if((dog.Typ == 51) || (dog.Typ == 14)) // Dogfight
									{
										outx = dog.x;
										outy = dog.y;
										if(q.x >= outx -4 && q.x <= outx +4 && q.y >= outy -4 && q.y <= outy +4 )
										{ // Dogfight !
											if(DETAIL>1) Report("DogFight !");
											NewShot(PD,q.x,q.y,outx,outy,4,false,q.spOwn,q.peOwn,q.Amount);
										}
									}
							}
						}
					}// sbomb or PD
				} //Running

				if(q.len >= 0)
				{
					index = z.Animation;
					if(q.Amount > 0)
					{
						// Amount 1 to 9 adds Amount-1 and 10 or more adds 9, the same ten-frame
						// cap as the other shots.
						if(q.Amount < 10)
							index += q.Amount-1;
						else
							index += 9;
					}
					if(gameBoard[q.x,q.y].Middle == TileIndex.None)
						gameBoard[q.x,q.y].Middle = (TileIndex) index;
				}
			}
			else
			{
				// This is the same six-step explosion as in Missile, but starting from tile 19 -
				// len, so len -1 to -6 shows tiles 20 to 25.
				if(q.len > -7)
				{
					switch(--q.len)
					{
						case -7 : //remove here from Middleground
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = TileIndex.None;
							q.len=-10;
							break;
						default :
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = (TileIndex) (19 - q.len);
							if(q.len == -4) 
								gameBoard[q.x,q.y].Middle = TileIndex.None;
							break;
					}
				}
			}	
			S[s] = q;
			if(DETAIL > 3) Report("FighterEnd");
		}

		/// <summary>
		/// Chases another shot. When bShot is set, q.s indexes S and the target's position is
		/// followed each call; otherwise the method reports and flies to (dx,dy). It draws on the
		/// Foreground layer and hands any Middle-layer contact to Flak without a HitIt check.
		/// </summary>
		public void AntiMissile(int s)
		{
			Shot q=(Shot)S[s];

			if(DETAIL > 3) Report("AntiMis"+s.ToString() + " X" + q.x + "Y" + q.y + "DX" + q.dx + "dy" + q.dy);
			int index;
			ShotTyp z=(ShotTyp) STyp[q.Typ];
			if(q.len > 0)
			{
				if(!IsFog(q.x,q.y))
					gameBoard[q.x,q.y].Foreground = TileIndex.None;
				int outx = q.dx;
				int outy = q.dy;
				if(q.bShot && q.s < S.Count) //search correct target
				{ // Get target position
					Shot NS= (Shot) S[q.s];
					outx = NS.x;
					outy = NS.y;
				}
				else
					Report("AntiMissile no bShot!");
				int richtung = GetDir(q.x,q.y, outx, outy);
				// With no direction len becomes 0, so nothing is drawn below and the explosion
				// begins on the next call.
				if(richtung==-1) // Blockade
					q.len=0; //kill no valid target
				else
				{
					outx = q.x + dirx[richtung];
					outy = q.y + diry[richtung];
					q.dir = richtung;
					q.Angle = dirz[richtung];
				}
				q.x = outx;
				q.y = outy;
				S[s] = q;
				if(gameBoard[outx,outy].Middle != TileIndex.None)
					Flak(s);
				q = (Shot) S[s];
				if(--q.len >= 0)
				{
					index = z.Animation;
					if(q.Amount > 0)
					{
						if(q.Amount < 11)
							index += q.Amount-1;
						else
							index += 9;
					}
					if(!IsFog(q.x,q.y))
						gameBoard[q.x,q.y].Foreground = (TileIndex) index;
				}
			}
			else
			{
				// Shows Foreground tiles 19 - len for len -1 to -6. Unlike Missile and Fighter, it
				// never clears the Middle layer.
				if(q.len > -7)
				{
					switch(--q.len)
					{
						case -7 :
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = TileIndex.None;
							q.len=-10;
							break;
						default :
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = (TileIndex) (19 - q.len);
							break;
					}
				}
			}	
			S[s] = q;
		}

		/// <summary>
		/// Follows the same flight and hit handling as Cannon, but without the start phase and with
		/// five animation frames: Amount 1 to 5 adds Amount-1, and 6 or more adds 4. A hit or a
		/// true Flak sets Phase 19, which shows tiles 1218 and 1219 after len runs out.
		/// </summary>
		public void Torpedo(int s)
		{
			Shot q=(Shot)S[s];

			if(DETAIL > 3) Report("Torpedo"+s.ToString() + " X" + q.x + "Y" + q.y + "DX" + q.dx + "dy" + q.dy);
			int index;
			ShotTyp z=(ShotTyp) STyp[q.Typ];
			if(q.len > 0)
			{
				if(!IsFog(q.x,q.y)) 
					gameBoard[q.x,q.y].Foreground = TileIndex.None;												
				int outx = q.dx;
				int outy = q.dy;
				if(q.bPeon && q.s < TR.Count)
				{ // Get target position
					Tribe NTR = (Tribe) TR[q.s];
					Peon NP= (Peon) NTR.P[q.p];
					outx = NP.X;
					outy = NP.Y;
				}
				int richtung = GetDir(q.x,q.y, outx, outy);
				if(richtung==-1) // Blockade
					q.len=0;
				else
				{
					outx = q.x + dirx[richtung];
					outy = q.y + diry[richtung];
				}
				q.x = outx;
				q.y = outy;
				S[s] = q;
				if(gameBoard[outx,outy].Middle != TileIndex.None)
				{
					if(HitIt(s))
					{
						q = (Shot) S[s];
						q.Phase = 19;
					}
					else
					{
						q = (Shot) S[s];
						if(Flak(s))
						{
							WeaponTyp W = (WeaponTyp) WT[z.wTyp];
							PlayFightSound(q.x,q.y,Hitsound); // Boom
							q.Phase = 19;
						}
						if(DETAIL>1) Report("Flak Missile");
					}							
				}
				if(--q.len >= 0)
				{
					index = z.Animation;
					if(q.Amount > 0)
					{
						if(q.Amount < 6)
							index += q.Amount-1;
						else
							index += 4;
					}
					if(!IsFog(q.x,q.y))
						gameBoard[q.x,q.y].Foreground = (TileIndex) index;
				}
			}
			else
			{
				if(q.len > -99)
				{
					switch(q.Phase)
					{
						case 19 :
							q.Phase++;
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = (TileIndex) 1218; //Bsumm
							break;
						case 20 :
							q.Phase++;
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = (TileIndex) 1219; //Bummmm
							break;
						default :
							q.len = -10;
							if(!IsFog(q.x,q.y))
								gameBoard[q.x,q.y].Foreground = TileIndex.None;
							break;
					}
				}
			}
			S[s] = q;
		}

		/// <summary>
		/// Each later check overwrites the earlier ones, so the last owned weapon in this order
		/// decides. With Weapon[6] and Weapon[3] both set the result is 12. Each Weapon entry is
		/// unboxed as bool, so it must hold a boolean.
		/// </summary>
		public int GetBestPDShot(int s)
		{
			int ShotNr=1;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[6]) // HVLaser
				ShotNr=17;
			if((bool) FS.Weapon[3])// PDS
				ShotNr=12;
			if((bool) FS.Weapon[10]) // virusdetector
				ShotNr=26;
			if((bool) FS.Weapon[18]) // Decoy
				ShotNr=42;
			if((bool) FS.Weapon[14]) // TorpCount
				ShotNr=35;
			return ShotNr;
		}

		/// <summary>
		/// Returns 0 when none of the listed weapons is owned. The last match wins, so Weapon[12]
		/// outranks all others here.
		/// </summary>
		public int GetBestShot(int s)
		{
			int ShotNr=0;
			Tribe FS = (Tribe) TR[s];
			if((bool )FS.Weapon[6]) // Laser
				ShotNr=16;
			if((bool) FS.Weapon[7]) // Phaser
				ShotNr=19;
			if((bool) FS.Weapon[3])// PDS
				ShotNr=11;
			if((bool) FS.Weapon[8]) // Accelerator
				ShotNr=21;
			if((bool) FS.Weapon[9]) // Disintegrator
				ShotNr=23;
			if((bool) FS.Weapon[10]) // virusdetector
				ShotNr=25;
			if((bool) FS.Weapon[18]) // Decoy
				ShotNr=41;
			if((bool) FS.Weapon[11]) // DamageControlSys
				ShotNr=28;
			if((bool) FS.Weapon[14]) // TorpCount
				ShotNr=34;
			if((bool) FS.Weapon[12]) // Fieldrepair
				ShotNr=30;
			return ShotNr;
		}

		/// <summary>
		/// The guided and multi-battery upgrades count only when iCellarNebula is not 1; otherwise
		/// the result stays at 3, 44 or 52.
		/// </summary>
		public int GetBestMissileShot(int s)
		{
			int ShotNr=3;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[19]) // StdMissile
				ShotNr=44;
			if((bool) FS.Weapon[27]) // StdTorpedo
				ShotNr=52;
			if(iCellarNebula != 1)
			{
				if((bool) FS.Weapon[20]) // GuidedMissileTrackingMod
					ShotNr=45;
				if((bool) FS.Weapon[28]) // GuidedTorpedoTrackingMod
					ShotNr=53;
				if((bool) FS.Weapon[21]) // MultiMissileBatteryControlMod
					ShotNr=46;
				if((bool) FS.Weapon[29]) // MultiTorpedoBatteryControlMod
					ShotNr=54;
			}
			return ShotNr;
		}

		/// <summary>
		/// Weapon[12] and Weapon[16] both give 31, and since they are checked last either one
		/// overrides every earlier check.
		/// </summary>
		public int GetBestHvShot(int s)
		{
			int ShotNr=2;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[3]) // PDS
				ShotNr=13;
			if((bool) FS.Weapon[7]) // Phaser
				ShotNr=20;
			if((bool) FS.Weapon[9]) // Disintegrator
				ShotNr=24;
			if((bool) FS.Weapon[10]) // virusdetector
				ShotNr=26;
			if((bool) FS.Weapon[14]) // TorpCount
				ShotNr=35;
			if((bool) FS.Weapon[18]) // Decoy
				ShotNr=42;
			if((bool) FS.Weapon[11]) // DamageControlSys
				ShotNr=28;
			if((bool) FS.Weapon[13]) // Hypergun
				ShotNr=32;
			if((bool) FS.Weapon[12]) // Fieldrepair
				ShotNr=31;
			if((bool) FS.Weapon[16]) // Tractorbeam
				ShotNr=31;
			return ShotNr;
		}

		/// <summary>
		/// Weapon[24] outranks 23, which outranks 22; the result is 10 when none is owned.
		/// </summary>
		public int GetBestBomb(int s)
		{
			int ShotNr=10;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[22]) // WW_Eps_Bomb
				ShotNr=47;
			if((bool) FS.Weapon[23]) // Twin_Ion_Bomb
				ShotNr=48;
			if((bool) FS.Weapon[24]) // Torp_Bomb
				ShotNr=49;
			return ShotNr;
		}

		/// <summary>
		/// Later checks win, so Weapon[35] gives 60 over any other, and 14 is returned when none is
		/// owned.
		/// </summary>
		public int GetBestFighterShot(int s)
		{
			int ShotNr=14;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[36]) // Fighter
				ShotNr=61;
			if((bool) FS.Weapon[25]) // Fighter
				ShotNr=50;
			if((bool) FS.Weapon[26]) // Bomber
				ShotNr=51;
			if((bool) FS.Weapon[35]) // XWing
				ShotNr=60;
			return ShotNr;
		}

		/// <summary>
		/// Unlike the others this uses else-if, so the first owned weapon in the listed order wins
		/// and later ones are ignored; the result is 0 when none is owned.
		/// </summary>
		public int GetBestSpecialShot(int s)
		{
			int ShotNr=0;
			Tribe FS = (Tribe) TR[s];
			if((bool) FS.Weapon[15]) // GravitonBeam
				ShotNr=37;
			else if((bool) FS.Weapon[16]) //Tractorbeam
				ShotNr=38;
			else if((bool) FS.Weapon[34]) //Wasp
				ShotNr=59;
			else if((bool) FS.Weapon[37]) //Equalizer
				ShotNr=62;
			else if((bool) FS.Weapon[30]) //MirrorBeam
				ShotNr=55;
			else if((bool) FS.Weapon[31]) //Fire Device
				ShotNr=56;
			else if((bool) FS.Weapon[32]) //MOS
				ShotNr=57;
			else if((bool) FS.Weapon[33]) // Stasis Field
				ShotNr=58;
			return ShotNr;
		}

		/// <summary>
		/// Every peon with engines explores when its Typ is above 4 and orbits otherwise. Each town
		/// center gets one queued PeonCreate order.
		/// </summary>
		void InitKI8(int NPCNr)
		{
			Tribe NPC=(Tribe) TR[NPCNr]; //Your enemy
			Report("InitKI" + NPC.TribeName);
			for(int i=0;i<NPC.P.Count;i++)
			{ // Explore
				Peon NP=(Peon) NPC.P[i];
				if(NP.Engines > 0)
				{
					if(NP.Typ > 4)
						Explore(NPCNr,i);
					else
						Orbit(NPCNr, i);
				}
			}
			//Create Probes for build mode
			for(int i = 0;i<NPC.TownCenter.Count;i++)
			{
				TC TC3=(TC)NPC.TownCenter[i];
				// The order uses one-based tribe and town-center numbers; for example NPCNr 2 and
				// i 0 give "PeonCreate3;1;4".
				string Q = "PeonCreate" + (NPCNr+1).ToString() + ";" + (i+1).ToString() + ";" + 4.ToString();
				TC3.OrderList.Add(Q);
				// The town center is stored back into the list after its OrderList was changed,
				// the same copy-and-write-back pattern used for shots.
				NPC.TownCenter[i]=TC3;
			}
		}
	} //Endde Class
} //Endde Namespace
