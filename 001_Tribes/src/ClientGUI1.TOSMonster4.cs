/*
 * Runs one round of behaviour for a single cloud-like monster, the entry in T at index t, using
 * its type record from TT. Each method skips the active part when Amount is 5 or less, and then
 * counts Amount down as a fading wreck. While active, a cloud acts only on rounds where Round + t
 * is even. On those rounds it looks for a nearby ship or town center, hits it when the next step
 * lands on it, may fire a shot, and moves one tile toward a target or back to its home star.
 * Changes are written back into T, TR, L and the planet records, so later code sees them. Board
 * tiles are cleared and redrawn as the cloud moves.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Summary description for ClientGUI1.
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Two jobs: this cloud hunts ships within 14 tiles, and it attacks enemy town centers
		/// within reach while above half of AmountMax. If it finds no town center, it heads home,
		/// and on reaching its star it drops to Amount 4 and starts fading.
		/// </summary>
		private void TOSMonster4(int t)
		{
			// T1 and the other records read here are written back later (T[t] = T1 and so on); an
			// edit that skips the write-back is lost.
			ClientGUI1.Thing T1 = (ClientGUI1.Thing) T[t];
			ClientGUI1.ThingTyp TTyp1 = (ClientGUI1.ThingTyp) TT[T1.Typ];
			int tx, ty, base_Renamed, u, v, AmountDam;
			ClientGUI1.LeaderTyp LeaTyp;
			int nx, ny;
			ClientGUI1.Tribe nTr;
			ClientGUI1.TC nTC;
			ClientGUI1.ShotTyp ST1;
			ClientGUI1.WeaponTyp WT1;
			ClientGUI1.Tribe nTR;
			ClientGUI1.TC nTC2;
			ClientGUI1.GalaxyStruct nGal;
			ClientGUI1.StarStruct nStar;
			ClientGUI1.PlanetStruct nPlanet;
			ClientGUI1.ShotTyp ST2;
			ClientGUI1.WeaponTyp WT2;
			
			// Amount above 5 means an active cloud, 1 to 5 a fading countdown, and 0 means nothing
			// happens.
			if (T1.Amount > 5)
			{
				// cloud
				if ((Round + t) % 2 == 0)
				{
					// The home star comes from the galaxy index g and the star index s.
					ClientGUI1.GalaxyStruct Gal1 = (ClientGUI1.GalaxyStruct) Universe.Galaxy[T1.g];
					ClientGUI1.StarStruct Star1 = (ClientGUI1.StarStruct) Gal1.Star[T1.s];
					int dir = - 1;
					int dx = 0;
					int dy = 0;
					tx = T1.X;
					ty = T1.Y;
					u = tx;
					v = ty;
					// tx and ty only feed the report text below; a docked cloud reports its star's
					// position.
					if (! T1.bTravelling)
					{
						tx = Star1.X;
						ty = Star1.Y;
					}
					int RANGE = 14;
					// u and v go in as the cloud position; on success they come back as the tribe
					// index and the peon index, as the TR[u] and NTR1.P[v] reads show.
					if (Look4NearestPeon(T1.Friend - 1, ref u, ref v, RANGE))
					{
						if (DETAIL > 0)
						{
							Report("Monster Aggro Ship " + (tx) + " " + (ty));
						}
						// found an other Peon
						ClientGUI1.Tribe NTR1 = (ClientGUI1.Tribe) TR[u];
						ClientGUI1.Peon P = (ClientGUI1.Peon) NTR1.P[v];
						ClientGUI1.PeonTyp PT1 = (ClientGUI1.PeonTyp) PT[P.Typ];
						
						// if cloud is healthy it moves cloud towards the ship otherwise cloud moves back home
						if (T1.Amount > TTyp1.AmountMax / 2 || PT1.Engines > 0 || T1.bTravelling)
						{
							// If GetDir returns -1, dir stays -1, dx and dy stay 0 and the cloud
							// does not move this round.
							dir = GetDir(T1.X, T1.Y, P.X, P.Y);
							if (dir >= 0)
							{
								dx = dirx[dir];
								dy = diry[dir];
							}
						}
						else
						{
							dir = GetDir(T1.X, T1.Y, Star1.X, Star1.Y);
							if (dir >= 0)
							{
								dx = dirx[dir];
								dy = diry[dir];
							}
						}
						// Contact means the next step would land on the ship's tile; only then is
						// damage dealt.
						if (T1.X + dx == P.X && T1.Y + dy == P.Y)
						{
							// The hunt position and round are recorded only when the hit tribe
							// index equals SpNr - 1.
							if (u == SpNr - 1)
							{
								Hunttx = P.X;
								Huntty = P.Y;
								HuntRound = Round;
							}
							// ship damaged
							AmountDam = 4;
							
							AddScore(T1.X, T1.Y, AmountDam, 0, 0);
							
							// Armor absorbs damage first and any overflow goes to structure. With
							// armor 3 and damage 4, structure loses 4 - 3 = 1 and armor becomes 0.
							// With armor 5, armor simply drops to 1.
							if (P.ArmorRemained > 0)
							{
								if (P.ArmorRemained > AmountDam)
								{
									P.ArmorRemained = P.ArmorRemained - AmountDam;
								}
								else
								{
									P.StructuredRemained = P.StructuredRemained - AmountDam + P.ArmorRemained;
									P.ArmorRemained = 0;
								}
							}
							else
							{
								P.StructuredRemained = P.StructuredRemained - AmountDam;
							}

							// ship destroyed
							if (P.StructuredRemained <= 0)
							{
								// Live 0 marks the ship dead; the leader logic runs only when a
								// leader is attached (index 0 or more).
								P.Live = 0;
								if (P.Leader >= 0)
								{
									LeaTyp = (ClientGUI1.LeaderTyp) L[P.Leader];
									// With survival pods, an astronaut is placed at the wreck.
									// Look4NearestTCNr then turns nx and ny into a tribe index and
									// a town center index, which are used only for the message.
									if (NTR1.bSurvivalPods)
									{
										// have survival pods
										nx = P.X;
										ny = P.Y;
										AddAstronaut(nx, ny);
										PlayFightSound(T1.X, T1.Y, RightOnsound);
										if (Look4NearestTCNr(ref nx, ref ny))
										{
											nTr = (ClientGUI1.Tribe) TR[nx];
											nTC = (ClientGUI1.TC) nTr.TownCenter[ny];
											if (u == SpNr - 1)
											{
												AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " did make his escape to " + nTC.Name + ".");
											}
										}
										else if (u == SpNr - 1)
										{
											AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " did make his escap2.");
										}
										LeaTyp.bAssigned = false;
									}
									else
									{
										// have no survival pods
										PlayFightSound(T1.X, T1.Y, Nosound);
										// Leader index 38 is removed outright (bExist false, not
										// eliminated); any other leader is marked eliminated. Both
										// cases then clear visible, hired and assigned.
										if (P.Leader == 38)
										{
											// AstroMech
											LeaTyp.bEliminated = false;
											LeaTyp.bExist = false;
											if (u == SpNr - 1)
											{
												AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " vanished.");
											}
										}
										else
										{
											// normal captain
											if (u == SpNr - 1)
											{
												if (P.Leader == 0 || LeaTyp.Name.StartsWith("AstroMech"))
												{
													AddMsg(P.Name + " with " + LeaTyp.Name + " destroyed.");
												}
												else
												{
													AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " died");
												}
											}
											LeaTyp.bEliminated = true;
										}
										LeaTyp.bVisible = false;
										LeaTyp.bHired = false;
										LeaTyp.bAssigned = false;
									}
									// The leader record is stored back and the peon is unlinked
									// from it with -1.
									L[P.Leader] = LeaTyp;
									P.Leader = - 1;
								}
							}

							if (DETAIL > 2)
							{
								Report("Monster ATTACK Peon " + (1 + ty) + " for " + (5 * (T1.Typ + 1)) + " to " + (P.Live));
							}
							
							// The frame cycles through the type's animation. For example, with
							// AnimationStart 200, AnimationLength 4 and Round 10, the tile is 202.
							gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + Round % TTyp1.AnimationLength);
							// The peon is stored into its tribe, then the tribe into TR, so the
							// damage persists.
							NTR1.P[v] = P;
							TR[u] = NTR1;
						}
						// This block only runs on even Round + t, so the shot fires when Round + t
						// is a multiple of 8 and the ship is less than 18 tiles away on both axes.
						// It aims at tribe u, peon v.
						if ((Round + t) % 8 == 0 && System.Math.Abs(T1.X - P.X) < 18 && System.Math.Abs(T1.Y - P.Y) < 18)
						{
							NewShot(TTyp1.ShotTyp, T1.X + dx, T1.Y + dy, u, v, 7, true, T1.Friend - 1, - 1,
								Universe.Difficulty);
							ST1 = (ClientGUI1.ShotTyp) STyp[TTyp1.ShotTyp];
							WT1 = (ClientGUI1.WeaponTyp) WT[ST1.wTyp];
							PlayFightSound(T1.X, T1.Y, WT1.AttackSound);
						}
						if (DETAIL > 3)
						{
							Report("Lion Aggro" + (dx) + " " + (dy));
						}
					}
					
					// The town center phase runs whether or not a ship was found; it can overwrite
					// dir, dx and dy from the ship phase.
					tx = Star1.X;
					ty = Star1.Y;
					RANGE = 24;
					if (T1.Amount < TTyp1.AmountMax / 2)
					{
						RANGE = 20;
					}
					// On success, tx and ty come back as the tribe index and the town center
					// index.
					if (T1.Amount > TTyp1.AmountMax / 2 && Look4EnemyTC(T1.Friend - 1, ref tx, ref ty, RANGE))
					{
						if (DETAIL > 2)
						{
							Report("Monster Aggro TC " + (ty + 1) + " of Tribe " + (tx + 1));
						}
						// found an other TC
						nTR = (ClientGUI1.Tribe) TR[tx];
						nTC2 = (ClientGUI1.TC) nTR.TownCenter[ty];
						ClientGUI1.TCTyp TCT1 = (ClientGUI1.TCTyp) TCT[nTC2.Typ];
						dir = GetDir(T1.X, T1.Y, nTC2.X, nTC2.Y);
						if (dir >= 0)
						{
							dx = dirx[dir];
							dy = diry[dir];
						}
						// Town centers have no armor step: each contact takes 6 straight from
						// structure.
						if (T1.X + dx == nTC2.X && T1.Y + dy == nTC2.Y)
						{
							if (tx == SpNr - 1)
							{
								Hunttx = nTC2.X;
								Huntty = nTC2.Y;
								HuntRound = Round;
							}

							// TC damage
							AmountDam = 6;
							
							AddScore(T1.X, T1.Y, AmountDam, 0, 0);
							
							nTC2.StructuredRemained = nTC2.StructuredRemained - AmountDam;
							
							// TC destroyed
							if (nTC2.StructuredRemained <= 0)
							{
								nTC2.Live = 0;
								gameBoard[nTC2.X, nTC2.Y].Middle = ClientGUI1.TileIndex.None;
							}

							// Live is kept at 0 or above.
							if (nTC2.Live < 0)
							{
								nTC2.Live = 0;
							}
							
							if (DETAIL > 3)
							{
								Report("Monster ATTACK TC " + (1 + ty) + " for " + (5 * (T1.Typ - 49)) + " to " + (nTC2.Live));
							}
							// LastBark is a shared field, so all monsters together play at most
							// one siege sound per 21 rounds. Types below 52 use the stasis sound.
							if (LastBark + 20 < Round)
							{
								LastBark = Round;
								if (T1.Typ < 52)
								{
									PlayFightSound(nTC2.X, nTC2.Y, Stasissound);
								}
								else
								{
									PlayFightSound(nTC2.X, nTC2.Y, Horrorsound);
								}
							}
							// A dead town center is cleared from the board, its status is zeroed,
							// and its planet's Pop is set to 0 and stored back into the star's
							// planet list.
							if (nTC2.Live <= 0)
							{
								gameBoard[nTC2.X, nTC2.Y].Middle = ClientGUI1.TileIndex.None;
								nTC2.Live = 0;
								nTC2.Status = 0;
								nGal = (ClientGUI1.GalaxyStruct) Universe.Galaxy[nTC2.g];
								nStar = (ClientGUI1.StarStruct) nGal.Star[nTC2.s];
								nPlanet = (ClientGUI1.PlanetStruct) nStar.Planet[nTC2.p];
								nPlanet.Pop = 0;
								nStar.Planet[nTC2.p] = nPlanet;
								if (DETAIL > 3)
								{
									Report(nTC2.Name + " destroyed.");
								}
								PlayFightSound(nTC2.X, nTC2.Y, Tonsound);
							}
							nTR.TownCenter[ty] = nTC2;
							TR[tx] = nTR;
							// Zeroing dx and dy keeps the later move step aiming at the attacked
							// town center's tile.
							dx = 0;
							dy = 0;
						}
						// Every 16 rounds, offset by 8, shot type 50 is fired at the town center's
						// coordinates, passed in u and v. The sound still comes from the weapon of
						// the type's own ShotTyp.
						if ((Round + t) % 16 == 8)
						{
							u = nTC2.X;
							v = nTC2.Y;
							if (System.Math.Abs(T1.X - nTC2.X) < 24 && System.Math.Abs(T1.Y - nTC2.Y) < 24)
							{
								NewShot(50, T1.X + dx, T1.Y + dy, u, v, 7, false, T1.Friend - 1, - 1,
									Universe.Difficulty);
								ST2 = (ClientGUI1.ShotTyp) STyp[TTyp1.ShotTyp];
										WT2 = (ClientGUI1.WeaponTyp) WT[ST2.wTyp];
								PlayFightSound(T1.X, T1.Y, WT2.AttackSound);
							}
						}
					}
					else
					{
						// With no town center target, the cloud heads home; once at its star
						// (CloseBy, or no direction) it drops to Amount 4, which starts the fade,
						// and triggers an Earthquake.
						dir = GetDir(T1.X, T1.Y, Star1.X, Star1.Y);
						if (dir >= 0)
						{
							dx = dirx[dir];
							dy = diry[dir];
						}
						if (CloseBy(Star1.X, Star1.Y, T1.X, T1.Y) || dir == -1)
						{
							T1.Amount = 4;
							T[t] = T1;
							Earthquake(T1.X, T1.Y, 10, 5, 10);
						}
					}
					// cloud moves to the next location
					if (T1.Amount > 5)
					{
						T1.bMoved = false;
						if (dir >= 0)
						{
							// have to move
							T1.dir = dir;
							base_Renamed = 1;
							// The cloud moves only when FreePeon accepts the destination: the old
							// tile is cleared, then the new tile is drawn.
							if (FreePeon(T1.X + dx, T1.Y + dy))
							{
								gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
								T1.X = T1.X + (base_Renamed * dx);
								T1.Y = T1.Y + (base_Renamed * dy);
								T1.dir = dir;
								T1.bMoved = true;
								gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + Round % TTyp1.AnimationLength);
							}
						}
					}
					else
					{
						// A cloud that just entered the fade is redrawn in place and not marked as
						// moved.
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + Round % TTyp1.AnimationLength);
						T1.bMoved = false;
					}
				}
				else
				{
					// On odd Round + t the cloud only animates in place.
					T1.bMoved = false;
					gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + Round % TTyp1.AnimationLength);
					T[t] = T1;
				}
				T[t] = T1;
			}
			else
			{
				// Fading: each call lowers Amount by 1 and shows tile 90 - Amount. For example, 5
				// becomes 4 and shows tile 86, and 1 becomes 0 and clears the tile.
				if (T1.Amount > 0)
				{
					if ((T1.Amount = T1.Amount - 1) > 0)
					{
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (90 - T1.Amount);
					}
					else
					{
						gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
					}
					T[t] = T1;
				}
			}
		}
		
		/// <summary>
		/// A cloud that drifts toward planet p of its star and never deals damage. After round 100
		/// × Difficulty, a ship within 8 tiles from a tribe that is neither Antaran nor pirate
		/// triggers the peace event once. While fading, it counts down to 0, is then reset to 1000
		/// and becomes active again.
		/// </summary>
		private void Organia(int t)
		{
			ClientGUI1.Thing T1 = (ClientGUI1.Thing) T[t];
			ClientGUI1.ThingTyp TTyp1 = (ClientGUI1.ThingTyp) TT[T1.Typ];
			int tx, ty, u, v;
			if (T1.Amount > 5)
			{
				// cloud
				if ((Round + t) % 2 == 0)
				{
					ClientGUI1.GalaxyStruct Gal1 = (ClientGUI1.GalaxyStruct) Universe.Galaxy[T1.g];
					ClientGUI1.StarStruct Star1 = (ClientGUI1.StarStruct) Gal1.Star[T1.s];
					ClientGUI1.PlanetStruct Planet1 = (ClientGUI1.PlanetStruct) Star1.Planet[T1.p];
					int dir = - 1;
					int dx = 0;
					int dy = 0;
					tx = T1.X;
					ty = T1.Y;
					u = tx;
					v = ty;
					
					// check for nearby WTPs
					if (Round > 100 * Universe.Difficulty)
					{
						int RANGE = 8;
						if (Look4NearestPeon(T1.Friend - 1, ref u, ref v, RANGE))
						{
							ClientGUI1.Tribe NTR1 = (ClientGUI1.Tribe) TR[u];
							// bOrganiaEvent makes the news, message and iWorldPeace = 100 happen
							// at most once per game.
							if (!NTR1.bAntarans && !NTR1.bPirates && !bOrganiaEvent)
							{
								AddNews("" + 104 + ";" + (Universe.Players - 2) + ";Orion Newscast");
								AddMsg("GNN Newscast: The people of Organia wanted peace !");
								bOrganiaEvent = true;
								iWorldPeace = 100;
								// CalculateVideoPosFromPos fills vx and vy, which place info
								// sprite 17 over the cloud.
								CalculateVideoPosFromPos(T1.X, T1.Y);
								int NR = 17;
								this.InfoSprite[NR].position.X = vx;
								this.InfoSprite[NR].position.Y = vy;
								InfoSprite[NR].Visible = ! IsFog(T1.X, T1.Y) && tx == SpNr - 1;
								InfoSprite[NR].Round = Round;
							}
						}
					}
					
					// The target is the planet's position, not the star's.
					dir = GetDir(T1.X, T1.Y, Planet1.X, Planet1.Y);
					if (dir >= 0)
					{
						dx = dirx[dir];
						dy = diry[dir];
					}
					// cloud moves to the next location
					if (T1.Amount > 5)
					{
						T1.bMoved = false;
						if (dir >= 0)
						{
							// have to move
							T1.dir = dir;
							if (FreePeon(T1.X + dx, T1.Y + dy))
							{
								gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
								T1.X = T1.X + (dx);
								T1.Y = T1.Y + (dy);
								T1.bMoved = true;
								T1.dir = dir;
								// The frame here is always AnimationStart; this cloud does not
								// cycle its animation.
								gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) TTyp1.AnimationStart;
							}
						}
					}
					else
					{
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) TTyp1.AnimationStart;
						T1.bMoved = false;
					}
				}
				else
				{
					T1.bMoved = false;
					gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) TTyp1.AnimationStart;
					T[t] = T1;
				}
				T[t] = T1;
			}
			else
			{
				if (T1.Amount > 0)
				{
					if ((T1.Amount = T1.Amount - 1) > 0)
					{
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (90 - T1.Amount);
					}
					else
					{
						gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
					}
				}
				else
				{
					// organian wrecks are eternal
					T1.Amount = 1000;
				}
				T[t] = T1;
			}
		}
		
		/// <summary>
		/// A ship hunter within 10 tiles: each contact deals 3, a shot fires every 16 rounds and an
		/// Earthquake every 8 while a ship is in range. It has no town center attack. At its home
		/// star it regains 1 Amount per active round, and at AmountMax it picks a new star.
		/// </summary>
		private void TOSMonster5(int t)
		{
			ClientGUI1.Thing T1 = (ClientGUI1.Thing) T[t];
			ClientGUI1.ThingTyp TTyp1 = (ClientGUI1.ThingTyp) TT[T1.Typ];
			int tx, ty, base_Renamed, u, v, AmountDam;
			ClientGUI1.LeaderTyp LeaTyp;
			int nx, ny;
			ClientGUI1.Tribe nTr;
			ClientGUI1.TC nTC;
			ClientGUI1.ShotTyp ST1;
			ClientGUI1.WeaponTyp WT1;
			
			if (T1.Amount > 5)
			{
				// cloud
				if ((Round + t) % 2 == 0)
				{
					ClientGUI1.GalaxyStruct Gal1 = (ClientGUI1.GalaxyStruct) Universe.Galaxy[T1.g];
					ClientGUI1.StarStruct Star1 = (ClientGUI1.StarStruct) Gal1.Star[T1.s];
					int dir = - 1;
					int dx = 0;
					int dy = 0;
					tx = T1.X;
					ty = T1.Y;
					u = tx;
					v = ty;
					if (! T1.bTravelling)
					{
						tx = Star1.X;
						ty = Star1.Y;
					}
					// This range is smaller than the 14 used by TOSMonster4.
					int RANGE = 10;
					if (Look4NearestPeon(T1.Friend - 1, ref u, ref v, RANGE))
					{
						if (DETAIL > 0)
						{
							Report("Monster Aggro Ship " + (tx) + " " + (ty));
						}
						// found an other Peon
						ClientGUI1.Tribe NTR1 = (ClientGUI1.Tribe) TR[u];
						ClientGUI1.Peon P = (ClientGUI1.Peon) NTR1.P[v];
						ClientGUI1.PeonTyp PT1 = (ClientGUI1.PeonTyp) PT[P.Typ];
						
						// if cloud is healthy it moves cloud towards the ship otherwise cloud moves back home
						if (T1.Amount > TTyp1.AmountMax / 2 || PT1.Engines > 0 || T1.bTravelling)
						{
							dir = GetDir(T1.X, T1.Y, P.X, P.Y);
							if (dir >= 0)
							{
								dx = dirx[dir];
								dy = diry[dir];
							}
						}
						else
						{
							dir = GetDir(T1.X, T1.Y, Star1.X, Star1.Y);
							if (dir >= 0)
							{
								dx = dirx[dir];
								dy = diry[dir];
							}
						}
						if (T1.X + dx == P.X && T1.Y + dy == P.Y)
						{
							if (u == SpNr - 1)
							{
								Hunttx = P.X;
								Huntty = P.Y;
								HuntRound = Round;
							}
							
							// ship damaged
							AmountDam = 3;
							
							AddScore(T1.X, T1.Y, AmountDam, 0, 0);
							if (P.ArmorRemained > 0)
							{
								if (P.ArmorRemained > AmountDam)
								{
									P.ArmorRemained = P.ArmorRemained - AmountDam;
								}
								else
								{
									P.StructuredRemained = P.StructuredRemained - AmountDam + P.ArmorRemained;
									P.ArmorRemained = 0;
								}
							}
							else
							{
								P.StructuredRemained = P.StructuredRemained - AmountDam;
							}

							// ship destroyed
							if (P.StructuredRemained <= 0)
							{
								P.Live = 0;
								if (P.Leader >= 0)
								{
									LeaTyp = (ClientGUI1.LeaderTyp) L[P.Leader];
									if (NTR1.bSurvivalPods)
									{
										// has survival pods
										nx = P.X;
										ny = P.Y;
										AddAstronaut(nx, ny);
										PlayFightSound(T1.X, T1.Y, RightOnsound);
										if (Look4NearestTCNr(ref nx, ref ny))
										{
											nTr = (ClientGUI1.Tribe) TR[nx];
											nTC = (ClientGUI1.TC) nTr.TownCenter[ny];
											if (u == SpNr - 1)
											{
												AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " did make his escape to " + nTC.Name + ".");
											}
										}
										else if (u == SpNr - 1)
										{
											AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " did make his escap2.");
										}
										LeaTyp.bAssigned = false;
									}
									else
									{
										// has no survival pods
										if (P.Leader == 38)
										{
											LeaTyp.bEliminated = false;
											LeaTyp.bExist = false;
											if (u == SpNr - 1)
											{
												AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " vanished.");
											}
										}
										else
										{
											if (u == SpNr - 1)
											{
												if (P.Leader == 0 || LeaTyp.Name.StartsWith("AstroMech"))
												{
													AddMsg(P.Name + " with " + LeaTyp.Name + " destroyed.");
												}
												else
												{
													AddMsg(P.Name + " destroyed. " + LeaTyp.Name + " died");
													
													// Unlike TOSMonster4, the death sound plays only in
													// this branch: a non-AstroMech leader dying on the
													// SpNr - 1 tribe.
													PlayFightSound(T1.X, T1.Y, Nosound);
												}
											}
											LeaTyp.bEliminated = true;
										}
										LeaTyp.bVisible = false;
										LeaTyp.bHired = false;
										LeaTyp.bAssigned = false;
									}
									L[P.Leader] = LeaTyp;
									P.Leader = - 1;
								}
							}

							if (DETAIL > 2)
							{
								Report("Monster ATTACK Peon " + (1 + ty) + " for " + (5 * (T1.Typ + 1)) + " to " + (P.Live));
							}
							
							// % and * bind left to right, so the frame is AnimationStart +
							// (((Round + t) / 2) % AnimationLength) × 10. For example, Round + t =
							// 14 with length 3 gives 7 % 3 = 1, so AnimationStart + 10.
							gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + ((Round + t) / 2) % TTyp1.AnimationLength * 10);
							NTR1.P[v] = P;
							TR[u] = NTR1;
						}
						if ((Round + t) % 16 == 0 && System.Math.Abs(T1.X - P.X) < 18 && System.Math.Abs(T1.Y - P.Y) < 18)
						{
							NewShot(TTyp1.ShotTyp, T1.X + dx, T1.Y + dy, u, v, 7, true, T1.Friend - 1, - 1,
								Universe.Difficulty);
							ST1 = (ClientGUI1.ShotTyp) STyp[TTyp1.ShotTyp];
							WT1 = (ClientGUI1.WeaponTyp) WT[ST1.wTyp];
							PlayFightSound(T1.X, T1.Y, WT1.AttackSound);
						}
						// earthquake
						if ((Round + t) % 8 == 0)
						{
							// The Earthquake runs on rounds where Round + t is a multiple of 8,
							// but only while a ship was found this round.
							Earthquake(T1.X, T1.Y, 16, 1, Universe.Difficulty);
						}
						if (DETAIL > 3)
						{
							Report("Lion Aggro" + (dx) + " " + (dy));
						}
					}
					
					tx = Star1.X;
					ty = Star1.Y;
					// After the ship phase, the step always aims at the home star, replacing any
					// chase direction.
					dir = GetDir(T1.X, T1.Y, Star1.X, Star1.Y);
					if (dir >= 0)
					{
						dx = dirx[dir];
						dy = diry[dir];
					}
					// At the star, Amount rises by 1 per active round up to AmountMax. At the cap,
					// a RandNext(10) result of 0 picks a random galaxy and star; otherwise a new
					// star is picked in the same galaxy, which can be the same one.
					if (CloseBy(Star1.X, Star1.Y, T1.X, T1.Y) || dir == - 1)
					{
						if (T1.Amount >= TTyp1.AmountMax)
						{
							T1.Amount = TTyp1.AmountMax;
							if (RandNext(10) == 0)
							{
								T1.g = RandNext(Universe.Galaxy.Count);
								ClientGUI1.GalaxyStruct NGal = (ClientGUI1.GalaxyStruct) Universe.Galaxy[T1.g];
								T1.s = RandNext(NGal.Star.Count);
								Report("Cloud Retarget I");
							}
							else
							{
								ClientGUI1.GalaxyStruct NGal = (ClientGUI1.GalaxyStruct) Universe.Galaxy[T1.g];
								T1.s = RandNext(NGal.Star.Count);
								if (DETAIL > 0)
								{
									Report("Cloud Retarget II");
								}
							}
						}
						else
						{
							T1.Amount = T1.Amount + 1;
						}
						// The new target is stored at once, but the move below still uses the dir
						// computed toward the old star.
						T[t] = T1;
					}
					// cloud moves to the next location
					if (T1.Amount > 5)
					{
						T1.bMoved = false;
						if (dir >= 0)
						{
							// have to move
							T1.dir = dir;
							base_Renamed = 1;
							if (FreePeon(T1.X + dx, T1.Y + dy))
							{
								gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
								T1.X = T1.X + (base_Renamed * dx);
								T1.Y = T1.Y + (base_Renamed * dy);
								T1.bMoved = true;
								T1.dir = dir;
								gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + ((Round + t) / 2) % TTyp1.AnimationLength * 10);
							}
						}
					}
					else
					{
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + ((Round + t) / 2) % TTyp1.AnimationLength * 10);
						T1.bMoved = false;
					}
				}
				else
				{
					T1.bMoved = false;
					gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (TTyp1.AnimationStart + ((Round + t) / 2) % TTyp1.AnimationLength * 10);
					T[t] = T1;
				}
				T[t] = T1;
			}
			else
			{
				// The fade countdown works as in TOSMonster4: tile 90 - Amount until it reaches 0,
				// then the tile is cleared.
				if (T1.Amount > 0)
				{
					if ((T1.Amount = T1.Amount - 1) > 0)
					{
						gameBoard[T1.X, T1.Y].Middle = (ClientGUI1.TileIndex) (90 - T1.Amount);
					}
					else
					{
						gameBoard[T1.X, T1.Y].Middle = ClientGUI1.TileIndex.None;
					}
					T[t] = T1;
				}
			}
		}
	}
}
