/*
 * Applies game commands that arrive as semicolon-separated strings (attack, transport, unload,
 * travel, production mode, population transfer, job change, rename, research) and settles the
 * emperor election. Each Peon* parser drops a fixed-length command prefix, splits the rest on ';',
 * turns 1-based tribe and unit numbers into 0-based indexes, and checks them against TR and the
 * tribe's lists before acting. Each entry it changes is read from its list, modified and stored
 * back, and then the tribe is stored back into TR. Player messages are shown only when the acting
 * tribe is the local one (SpNr - 1). Vote calls FinalVote once all eligible tribes have voted, and
 * a winning vote calls EmporerVoted to move the supporters' assets to the winner.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;         // BinaryReader
using System.Text;       // StringBuilder
using System.Net;        // WebResponse

namespace Tribes
{
	public partial class ClientGUI1
	{
		// Vote for Emporer
		public void Vote(int spnr1, int spnr2)
		{
			// Stays true only if every tribe that is not Antarans, not Pirates and not out of the
			// game has bVoted set; each tribe still pending is reported by index.
			bool bOk = true;
			for (int pass = 0; pass < Universe.Players; pass++)
			{
				Tribe T = (Tribe)TR[pass];
				if (!T.bAntarans && !T.bPirates && !T.bVoted && !T.bGameOver)
				{
					bOk = false;
					Report(pass + " not ready");
				}
			}
			// Passing true makes FinalVote set Elections to 9 as well as counting the result.
			if (bOk)
				FinalVote(true);
		}

		public void EmporerVoted(int nr, int candidateNr)
		{
			// Starts at SpAnz, so tribes below that index never surrender. candidateNr is 1 or 2
			// as passed by FinalVote, and it is compared with each tribe's iVoted.
			for (int pass = SpAnz; pass < Universe.Players; pass++)
			{
				if (pass != nr)
				{
					Tribe Ripper = (Tribe)TR[pass];
					if (Ripper.iVoted == candidateNr && !Ripper.bAntarans && !Ripper.bPirates)
					{
						// The voting tribe (Ripper) hands every live asset to the elected tribe nr
						// (Ripped).
						int Ripper_Nr = pass;
						Tribe RipperT = (Tribe)TR[Ripper_Nr];
						int Ripped_Nr = nr;
						Tribe Ripped = (Tribe)TR[Ripped_Nr];
						// Surrender
						for (int Tc = 0; Tc < RipperT.TownCenter.Count; Tc++)
						{
							TC T = (TC)RipperT.TownCenter[Tc];
							if (T.Live > 0)
							{
								// CreateTC adds a new entry at the end of the winner's list at the
								// same coordinates and type. That slot is then overwritten with
								// the voter's town center, and the voter's original is marked dead
								// with Live = 0.
								int nr1 = CreateTC(Ripped_Nr, Ripped.TownCenter.Count, T.X, T.Y, T.Typ);
								TC T2 = (TC)Ripped.TownCenter[nr1];
								T2 = T;
								Ripped.TownCenter[nr1] = T2;
								TR[Ripped_Nr] = Ripped;
                                T.Live = 0;
                                RipperT.TownCenter[Tc] = T;
								TR[Ripper_Nr] = RipperT;
							}
						}
						for (int Pn = 0; Pn < RipperT.P.Count; Pn++)
						{
							Peon P = (Peon)RipperT.P[Pn];
							if (P.Live > 0)
							{
								// Units move the same way: a new unit is created for the winner at
								// the same position, destination, type and g/s/p location, its
								// slot takes the voter's unit, and the voter's copy gets Live 0.
								int nr2 = CreatePeon(Ripped_Nr, Ripped.P.Count, P.X, P.Y, P.DX, P.DY, 0, P.Typ, P.g, P.s, P.p);
								Peon P2 = (Peon)Ripped.P[nr2];
								P2 = P;
                                Ripped.P[nr2] = P2;
								TR[Ripped_Nr] = Ripped;
								P.Live = 0;
								RipperT.P[Pn] = P;
								TR[Ripper_Nr] = RipperT;
							}
						}
						Report("Surrender:" + RipperT.TribeName + "-" + Ripped.TribeName);
					}
				}
			}
		}

		/// <summary>
		/// Candidate 1 is checked before candidate 2, so at most one candidate wins. Both branches
		/// need the winner to own TownCenter[0], which sets the camera, the score position and the
		/// bonus ship's spawn point.
		/// </summary>
		public void FinalVote(bool nine)
		{
			bElection = false;
			Tribe T1 = (Tribe)TR[candidate1];
			Tribe T2 = (Tribe)TR[candidate2];
			if (nine)
				Elections = 9;
			// more than 66%
			if (PlanetsMax1 > PlanetsTotal * 2 / 3)
			{
				T1.Fame += 2000;
				TR[candidate1] = T1;
				EmporerVoted(candidate1, 1);
				TC T;
				T = (TC)T1.TownCenter[0];
				// Camera and score effects apply only when the winner is the local player. With
				// bDoubleDisplay the view is shifted 10 up and left of the town center.
				if (candidate1 == SpNr - 1)
				{
					Point p = new Point(T.X, T.Y);
					if (bDoubleDisplay)
					{
						p.X -= 10;
						p.Y -= 10;
					}
					C.Pos = p;
					C.bRepos = true;
					AddScore(T.X, T.Y, 2000, 99, 0);
					// Info sprite 19 is placed at the screen position that
					// CalculateVideoPosFromPos leaves in vx/vy, and it is stamped with the current
					// round.
					int i = 19;
					CalculateVideoPosFromPos(T.X, T.Y);
					InfoSprite[i].position.X = vx;
					InfoSprite[i].position.Y = vy;
					InfoSprite[i].Visible = true;
					InfoSprite[i].Round = Round;
				}
				// Game year is 3500 plus a tenth of the round count, so round 250 prints 3525.
				AddMsg("In the year " + (3500 + Round / 10) + " the high council elected " + T1.LeaderName + " of the " + T1.TribeName + " new emperor of the galaxy !");
				PlayOwnSound(candidate1, Applausesound);

				LeaderTyp LT4 = (LeaderTyp)L[73];
				LeaderTyp LT5 = (LeaderTyp)L[74];
				LeaderTyp LT6 = (LeaderTyp)L[75];

				// When the winner is the tribe listed as TrNr on any of leader entries 73, 74 or
				// 75, an NXShipTyp unit with index argument 2013 is created one cell right of the
				// first town center. It is created whether or not the winner is local.
				if (candidate1 == LT4.TrNr || candidate1 == LT5.TrNr || candidate1 == LT6.TrNr)
				{
					if (candidate1 == SpNr - 1)
					{
						AddMsg("the NX-1 joins your imperial forces");
					}

					CreatePeon(candidate1, 2013, T.X + 1, T.Y, T.X + 1, T.Y + 1, 0, NXShipTyp, T.g, T.s, T.p);
				}
                // ArmageddonCtr is set to 50 in both winning branches, but not when no candidate
                // has a majority.
                ArmageddonCtr = 50;
			}
			// 2nd place more than 66%
			else if (PlanetsMax2 > PlanetsTotal * 2 / 3)
			{
				T2.Fame += 2000;
				TR[candidate2] = T2;
				EmporerVoted(candidate2, 2);
				TC T;
				T = (TC)T2.TownCenter[0];
				if (candidate2 == SpNr - 1)
				{
					Point p = new Point(T.X, T.Y);
					if (bDoubleDisplay)
					{
						p.X -= 10;
						p.Y -= 10;
					}
					C.Pos = p;
					C.bRepos = true;
					AddScore(T.X, T.Y, 2000, 99, 0);
					int i = 19;
					CalculateVideoPosFromPos(T.X, T.Y);
					InfoSprite[i].position.X = vx;
					InfoSprite[i].position.Y = vy;
					InfoSprite[i].Visible = true;
					InfoSprite[i].Round = Round;
				}
				AddMsg("In the year " + (3500 + Round / 10) + " the high council elected " + T2.LeaderName + " of the " + T2.TribeName + " new emperor of the galaxy !");
                ArmageddonCtr = 50;
				PlayOwnSound(candidate2, Applausesound);

				LeaderTyp LT4 = (LeaderTyp)L[73];
				LeaderTyp LT5 = (LeaderTyp)L[74];
				LeaderTyp LT6 = (LeaderTyp)L[75];

				if (candidate2 == LT5.TrNr || candidate2 == LT6.TrNr || candidate2 == LT4.TrNr)
				{
					if (candidate2 == SpNr - 1)
					{
						AddMsg("NX-1 ready to join the imperial forces");
					}
					CreatePeon(candidate2, 2013, T.X + 1, T.Y, T.X + 1, T.Y + 1, 0, NXShipTyp, T.g, T.s, T.p);
				}
			}
			else
			{
				AddMsg(T1.LeaderName + " of the " + T1.TribeName + " has " + PlanetsMax1 + " Votes.  " + T2.LeaderName + " of the " + T2.TribeName + " has " + PlanetsMax2 + " Votes.  None of the Nominated has a 66% majority.");
			}
		}

		public void PeonAttack (string resp3)
		{
			// Drops a 10-character command prefix. The remaining fields are attacker tribe,
			// attacker unit, target tribe, target index (all 1-based) and attack type.
			// Convert.ToInt32 throws FormatException on non-numeric fields, and missing fields
			// throw IndexOutOfRangeException before any bounds check runs.
			string resp2 = resp3.Substring(10);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			int nr2 = Convert.ToInt32(field[2]) - 1;
			int pnr2 = Convert.ToInt32(field[3]) - 1;
			int att = Convert.ToInt32(field[4]);
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				if (nr2 >= 0 && nr2 < TR.Count)
				{
					Tribe T1 = (Tribe)TR[nr1];
					Tribe T2 = (Tribe)TR[nr2];
					// Types 0–1 send a unit against a unit or town center, 2–3 set a town center's
					// target, 4 targets an object in T, and 5 starts boarding. Any other value
					// changes nothing, but T1 is still written back.
					switch (att)
					{
						// attack peon
						case 0:
							if (pnr1 >= 0 && pnr1 < T1.P.Count)
							{
								if (pnr2 >= 0 && pnr2 < T2.P.Count)
								{
									Peon P1 = (Peon)T1.P[pnr1];
									Peon P2 = (Peon)T2.P[pnr2];
									P1.EnemyTribe = nr2;
									P1.EnemyPeon = pnr2;
									// Status 101 marks a unit attack; targeted is set only in this
									// case.
									P1.Status = 101;	// attack
									P1.targeted = true;
									// Every weapon is re-enabled so the unit can fire on its new
									// target.
									for (int pass = 0; pass < P1.Weapon.Count; pass++)
									{
										Weapon w = (Weapon)P1.Weapon[pass];
										w.bDisabled = false;
										P1.Weapon[pass] = w;
									}
									// Stances above 1 also move the unit to the target's current
									// position. Stance 2 additionally stores the current position
									// in ResX/ResY, while lower stances keep their destination
									// unchanged.
									if (P1.Stance > 1)
									{
										P1.DX = P2.X;
										P1.DY = P2.Y;
										if (P1.Stance == 2)
										{
											P1.ResX = P1.X;
											P1.ResY = P1.Y;
										}
									}
									T1.P[pnr1] = P1;
									Report("Attack Order Peon received");
									// The cockpit line appears only for the local player's unit
									// that is currently selected (PENR) in list mode 4.
									if (SpNr - 1 == nr1 && ListMode == 4 && PENR == pnr1)
										AddCockpitMessage("Attacking " + P2.Name);
									DeclareWar(nr1, nr2); // Declare War
								}
							}
							break;
						// attack TC
						case 1:
							if (pnr1 >= 0 && pnr1 < T1.P.Count)
							{
								if (pnr2 >= 0 && pnr2 < T2.TownCenter.Count)
								{
									Peon P1 = (Peon)T1.P[pnr1];
									TC T3 = (TC)T2.TownCenter[pnr2];
									P1.EnemyTribe = nr2;
									P1.EnemyPeon = pnr2;
									// Status 102 marks an attack on a town center; EnemyPeon here
									// holds the town center index.
									P1.Status = 102;	// attack TC
									for (int pass = 0; pass < P1.Weapon.Count; pass++)
									{
										Weapon w = (Weapon)P1.Weapon[pass];
										w.bDisabled = false;
										P1.Weapon[pass] = w;
									}
									if (P1.Stance > 1)
									{
										P1.DX = T3.X;
										P1.DY = T3.Y;
										if (P1.Stance == 2)
										{
											P1.ResX = P1.X;
											P1.ResY = P1.Y;
										}
									}
									T1.P[pnr1] = P1;
									Report("Attack Order on TC received");
									if (SpNr - 1 == nr1 && ListMode == 4 && PENR == pnr1)
										AddCockpitMessage("Attacking " + T3.Name);
									DeclareWar(nr1, nr2); // Declare War
								}
							}
							break;
						// attack peon with TC
						// legacy feature:
						// now to be handled directly in the sever via SR messages
						case 2:
							if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count)
							{
								if (pnr2 >= 0 && pnr2 < T2.P.Count)
								{
									// The attacker here is a town center of tribe nr1, so pnr1 is
									// checked against TownCenter rather than P.
									TC T3 = (TC)T1.TownCenter[pnr1];
									T3.EnemyTribe = nr2;
									T3.EnemyPeon = pnr2;
									T3.Status = 101;	// attack
									T1.TownCenter[pnr1] = T3;
									Report("TC Attack Order on Peon received");
									DeclareWar(nr1, nr2); // Declare War
								}
							}
							break;
						// attack TC with TC
						// legacy feature:
						// now to be handled directly in the sever via SR messages
						case 3:
							if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count)
							{
								if (pnr2 >= 0 && pnr2 < T2.TownCenter.Count)
								{
									TC T3 = (TC)T1.TownCenter[pnr1];
									T3.EnemyTribe = nr2;
									T3.EnemyPeon = pnr2;
									T3.Status = 102;	// attack TC
									T1.TownCenter[pnr1] = T3;
									Report("TC Attack Order on TC received");
									DeclareWar(nr1, nr2); // Declare War
								}
							}
							break;
						// attack MOB
						case 4:
							if (pnr1 >= 0 && pnr1 < T1.P.Count)
							{
								// The target index is checked against the object list T, not
								// against tribe nr2. nr2 still has to be a valid tribe index to
								// get here, and no war is declared for this case.
								if (pnr2 >= 0 && pnr2 < T.Count)
								{
									Peon P1 = (Peon)T1.P[pnr1];
									Thing Th = (Thing)T[pnr2];
									P1.EnemyTribe = nr2;
									P1.EnemyPeon = pnr2;
									P1.Status = 103;	// attack alien
									for (int pass = 0; pass < P1.Weapon.Count; pass++)
									{
										Weapon w = (Weapon)P1.Weapon[pass];
										w.bDisabled = false;
										P1.Weapon[pass] = w;
									}
									if (P1.Stance > 1)
									{
										P1.DX = Th.X;
										P1.DY = Th.Y;
										if (P1.Stance == 2)
										{
											P1.ResX = P1.X;
											P1.ResY = P1.Y;
										}
									}
									T1.P[pnr1] = P1;
									Report("Attack Order MOB received");
									if (SpNr - 1 == nr1 && ListMode == 4 && PENR == pnr1)
										AddCockpitMessage("Attacking Object");
								}
							}
							break;

						// peon board
						case 5:
							if (pnr1 >= 0 && pnr1 < T1.P.Count)
							{
								if (pnr2 >= 0 && pnr2 < T2.P.Count)
								{
									Report("Boarding Order Peon received");
									Peon PeonFrom = (Peon)T1.P[pnr1];
									Peon PeonTo = (Peon)T2.P[pnr2];
									PeonTyp pFrom = (PeonTyp)PT[PeonFrom.Typ];
									PeonTyp pTo = (PeonTyp)PT[PeonTo.Typ];
									if (SpNr - 1 == nr1 && ListMode == 4 && PENR == pnr1)
										AddCockpitMessage("Boarding " + PeonTo.Name);
									// Boarding needs the two units to be CloseBy. Otherwise the
									// attacker's type must have Extras[20], the target's type must
									// lack Extras[8], and both axes must differ by less than 12.
									if (CloseBy(PeonFrom.X, PeonFrom.Y, PeonTo.X, PeonTo.Y) || ((bool)pFrom.Extras[20] && !((bool)pTo.Extras[8]) &&
							Math.Abs(PeonFrom.X - PeonTo.X) < 12 && Math.Abs(PeonFrom.Y - PeonTo.Y) < 12))
									{
										DeclareWar(nr1, nr2); // Declare War
										// Half the marines, rounded down, are sent and the
										// attacker keeps half: 10 marines sends 5 and leaves 5.
										int marines = PeonFrom.Marines / 2;
										PeonFrom.Marines = PeonFrom.Marines / 2;
										T1.P[pnr1] = PeonFrom;
										Report("Boarding Started:" + marines);
										BoardShip(nr1, marines, PeonFrom.Veteran, nr2, pnr2);
										// The transport sound plays only for Extras[20] types,
										// with a different sound when the attacker is the local
										// player.
										if ((bool)pFrom.Extras[20])
										{
											if (nr1 == SpNr - 1)
												PlayFightSound(PeonFrom.X, PeonFrom.Y, Transport2sound);
											else
												PlayFightSound(PeonFrom.X, PeonFrom.Y, Transportsound);
										}
									}
								}
							}
							break;
					}
					// Only the attacker's tribe is stored back, because T2 is only read in every
					// case.
					TR[nr1] = T1;
				}
			}
		}

		// Inter System Transport
		public void PeonTransport(string resp3)
		{
			// Uses a 13-character prefix; the fields are tribe, unit, target tribe and target
			// unit, all 1-based.
			string resp2 = resp3.Substring(13);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			int nr2 = Convert.ToInt32(field[2]) - 1;
			int pnr2 = Convert.ToInt32(field[3]) - 1;
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				if (nr2 >= 0 && nr2 < TR.Count)
				{
					Tribe T1 = (Tribe)TR[nr1];
					Tribe T2 = (Tribe)TR[nr2];
					if (pnr1 >= 0 && pnr1 < T1.P.Count)
					{
						if (pnr2 >= 0 && pnr2 < T2.P.Count)
						{
							Peon P1 = (Peon)T1.P[pnr1];
							Peon P2 = (Peon)T2.P[pnr2];
							P1.EnemyTribe = nr2;
							P1.EnemyPeon = pnr2;
							// Status 106 sends the unit to where the target unit is now. The
							// destination is not updated here if the target later moves.
							P1.Status = 106;	// transport
							P1.DX = P2.X;
							P1.DY = P2.Y;
							T1.P[pnr1] = P1;
						}
					}
				}
			}
		}

		// Unload Ship
		public void PeonUnload(string resp3)
		{
			// Only tribe and ship number are read; the units to release are found by searching
			// every tribe.
			string resp2 = resp3.Substring(10);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			bool bOk = false;
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				Tribe T1 = (Tribe)TR[nr1];
				if (pnr1 >= 0 && pnr1 < T1.P.Count)
				{
					Peon P1 = (Peon)T1.P[pnr1];
					// look for peons from gtribe
					for (int ATNr = 0; ATNr < TR.Count; ATNr++)
					{
						Tribe T2 = (Tribe)TR[ATNr];
						for (int AENr = 0; AENr < T2.P.Count; AENr++)
						{
							Peon Enemy = (Peon)T2.P[AENr];
							// A unit counts as carried by this ship when its Status is 107 and its
							// EnemyTribe/EnemyPeon point at the ship.
							if (Enemy.Status == 107 && nr1 == Enemy.EnemyTribe && pnr1 == Enemy.EnemyPeon)
							{
								// try all locations
								bool b2 = false;
								// The eight neighbour offsets in dirx/diry are tried in order. b2
								// stops the search after the first free cell, so each carried unit
								// is placed once and OnBoard drops by one per unit placed.
								for (int ang = 0; ang < 8; ang++)
								{
									if (!b2)
									{
										if (FreePeon(ATNr, AENr, P1.X + dirx[ang], P1.Y + diry[ang]))
										{
											// Status 1 returns the unit to normal play, and its
											// destination is set equal to its position so it stays
											// where it is dropped.
											Enemy.Status = 1;
											Enemy.X = Enemy.DX = P1.X + dirx[ang];
											Enemy.Y = Enemy.DY = P1.Y + diry[ang];
											T2.P[AENr] = Enemy;
											ShowPeon(ATNr, AENr);
											bOk = b2 = true;
											P1.OnBoard = P1.OnBoard - 1;
											T1.P[pnr1] = P1;
										}
									}
								}
							}
						}

					}
				}
			}
			// bOk is set when at least one unit got out; the message appears only to the local
			// player when none could be placed.
			if (nr1 == SpNr - 1 && !bOk)
			{
				AddMsg("No room to unload unit");
			}
		}

		// Travel to position
		public void PeonTravel(string resp3)
		{
			string resp2 = resp3.Substring(10);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				int destx = Convert.ToInt32(field[2]);
				int desty = Convert.ToInt32(field[3]);
				Tribe T1 = (Tribe)TR[nr1];
				if (pnr1 >= 0 && pnr1 < T1.P.Count)
				{
					Peon P1 = (Peon)T1.P[pnr1];
					// Destination is an absolute map position. Waypoints are cleared so the travel
					// order is not overridden, and the bored and restless counters start again
					// from zero.
					P1.DX = destx;
					P1.DY = desty;
					P1.WP.Clear();
					P1.Status = 108;
					P1.BoredCtr = 0;
					P1.RestlessCtr = 0;
					T1.P[pnr1] = P1;
					TR[nr1] = T1;
				}
			}
		}

		// Repeat Production
		public void PeonRepeat(string resp3)
		{
			string resp2 = resp3.Substring(10);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			int mode = Convert.ToInt32(field[2]);
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				Tribe T1 = (Tribe)TR[nr1];
				if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count)
				{
					TC T3 = (TC)T1.TownCenter[pnr1];
					// Mode 0 turns off both repeat and auto, 1 turns on repeat only, and 2 turns
					// on auto only, so at most one flag is set. Other modes leave both flags as
					// they were.
					switch (mode)
					{
						// Disable
						case 0:
							T3.bRepeat = false;
							T3.bAuto = false;
							if (nr1 == SpNr - 1)
								AddMsg(T3.Name + " has Manual Production activated.");
							break;
						// Repeat Production
						case 1:
							if (nr1 == SpNr - 1)
								AddMsg(T3.Name + " has Production Repeat activated.");
							T3.bRepeat = true;
							T3.bAuto = false;
							break;
						// Automatic Control of Projects.
						case 2:
							if (nr1 == SpNr - 1)
								AddMsg(T3.Name + " has Auto Production activated.");
							T3.bRepeat = false;
							T3.bAuto = true;
							break;
					}
					T1.TownCenter[pnr1] = T3;
					TR[nr1] = T1;
				}
			}
		}

		// Transfer to/from Planet
		public void PeonTransfer(string resp3)
		{
			// Uses a 12-character prefix; the fields are tribe, source town center, destination
			// town center and job type (0 farmer, 1 worker, 2 scientist).
			string resp2 = resp3.Substring(12);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			int pnr2 = Convert.ToInt32(field[2]) - 1;
			int mode = Convert.ToInt32(field[3]);
			// nr1 always same, no need to send
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				Tribe T1 = (Tribe)TR[nr1];
				if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count && pnr2 >= 0 && pnr2 < T1.TownCenter.Count)
				{
					// Each transfer ties up 4 freighters, so it is refused unless at least 4 are
					// unused.
					if (T1.FreighterTotal - T1.FreighterUsed >= 4)
					{
						string ofield = "Peon";
						TC T3 = (TC)T1.TownCenter[pnr1];
						TC T4 = (TC)T1.TownCenter[pnr2];
						// not blockaded
						if (T3.Blockaded == 0 && T4.Blockaded == 0)
						{
							// An unknown job code removes no one from a job count, but the
							// transfer, cargo and population changes below still happen.
							switch (mode)
							{
								case 0:
									T3.Farmer--;
									ofield = "Farmer";
									break;
								case 1:
									ofield = "Worker";
									T3.Worker--;
									break;
								case 2:
									ofield = "Scientist";
									T3.Researcher--;
									break;
							}
							// get 10 cargo bay units or 4 freighters
							T3.FreighterFood += 10;
							T1.TownCenter[pnr1] = T3;
							// subtract - add 10 hungry
							T4.FreighterHungry += 10;
							T1.TownCenter[pnr2] = T4;
							TransferOrder TO = new TransferOrder();
							// ETA is the Manhattan distance between the two town centers: from
							// (3,4) to (10,1) it is 7 + 3 = 10.
							TO.ETA = Math.Abs(T3.X - T4.X) + Math.Abs(T3.Y - T4.Y);
							TO.tcnr1 = pnr1;
							TO.tcnr2 = pnr2;
							TO.Typ = mode;
							T1.TransferList.Add(TO);
							T1.FreighterUsed += 4;

							TR[nr1] = T1;

							GalaxyStruct G = (GalaxyStruct)Universe.Galaxy[T3.g];
							StarStruct Sta = (StarStruct)G.Star[T3.s];
							PlanetStruct P = (PlanetStruct)Sta.Planet[T3.p];
							// The source planet's population in the galaxy data drops by one, and
							// its planet entry is stored back into the star's list.
							P.Pop--;
							Sta.Planet[T3.p] = P;

							PlayOwnSound(nr1, Dudu2sound);
							if (nr1 == SpNr - 1)
							{
								AddMsg(ofield + " transfer from " + T3.Name + " to " + T4.Name + " ETA:" + TO.ETA);
							}
						}
						else
						{
							if (nr1 == SpNr - 1)
							{
								// In this branch the job switch never ran, so the message always
								// says Peon.
								AddMsg(ofield + " transfer from " + T3.Name + " to " + T4.Name + " Bloacked");
							}
						}
					}
					else
					{
						if (nr1 == SpNr - 1)
						{
							AddMsg("You need more Freighters !");
						}
					}
				}
			}
		}

		// Change Jobs
		public void PeonChange(string resp3)
		{
			string resp2 = resp3.Substring(10);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			// The fields are tribe, town center, old job and new job, using the same 0/1/2 codes
			// as transfers.
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			int jo = Convert.ToInt32(field[2]);
			int jn = Convert.ToInt32(field[3]);
			// nr1 always same, no need to send
			if (nr1 >= 0 && nr1 < TR.Count)
			{
				Tribe T1 = (Tribe)TR[nr1];
				if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count)
				{
					string ofield = "Peon";
					string nfield = "Peon";
					TC T3 = (TC)T1.TownCenter[pnr1];
					// The old job count is decremented and the new one incremented. An unknown
					// code leaves its side unchanged and keeps the word Peon (old side) or Peon
					// (new side) in the message.
					switch (jo)
					{
						case 0:
							T3.Farmer--;
							ofield = "Farmer";
							break;
						case 1:
							ofield = "Worker";
							T3.Worker--;
							break;
						case 2:
							ofield = "Scientist";
							T3.Researcher--;
							break;
					}
					switch (jn)
					{
						case 0:
							nfield = "farmer";
							T3.Farmer++;
							break;
						case 1:
							nfield = "worker";
							T3.Worker++;
							break;
						case 2:
							nfield = "scientist";
							T3.Researcher++;
							break;
					}
					T1.TownCenter[pnr1] = T3;
					TR[nr1] = T1;
					PlayOwnSound(nr1, Dudu1sound);
					if (nr1 == SpNr - 1)
					{
						AddMsg(ofield + " becomes " + nfield + " on Planet " + T3.Name);
					}
				}
			}
		}

		// Rename Planet
		public void PeonPName(string resp3)
		{
			// Uses a 9-character prefix; the fields are tribe, index, new name and kind (1 planet,
			// 2 ship). Because the text is split on ';', a name cannot contain one.
			string resp2 = resp3.Substring(9);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int pnr1 = Convert.ToInt32(field[1]) - 1;
			// The kind is parsed before any bounds check; any value other than 1 or 2 does
			// nothing.
			int ty = Convert.ToInt32(field[3]);
			switch (ty)
			{
				// Planet
				case 1:
					if (nr1 >= 0 && nr1 < TR.Count)
					{
						Tribe T1 = (Tribe)TR[nr1];
						if (pnr1 >= 0 && pnr1 < T1.TownCenter.Count)
						{
							TC T3 = (TC)T1.TownCenter[pnr1];
							GalaxyStruct G = (GalaxyStruct)Universe.Galaxy[T3.g];
							StarStruct Sta = (StarStruct)G.Star[T3.s];
							PlanetStruct P = (PlanetStruct)Sta.Planet[T3.p];
							AddMsg("The planet formerly known as " + P.Name + " is now called " + field[2]);
							// The town center and the planet record in the galaxy data both
							// receive the new name, so both stay in step.
							T3.Name = P.Name = field[2];
							Sta.Planet[T3.p] = P;
							T1.TownCenter[pnr1] = T3;
							TR[nr1] = T1;
							PlayOwnSound(nr1, Dudu1sound);
						}
					}
					break;
				// Peon
				case 2:
					if (nr1 >= 0 && nr1 < TR.Count)
					{
						Tribe T1 = (Tribe)TR[nr1];
						if (pnr1 >= 0 && pnr1 < T1.P.Count)
						{
							Peon P2 = (Peon)T1.P[pnr1];
							AddMsg("The ship formerly known as " + P2.Name + " is now called " + field[2]);
							P2.Name = field[2];
							T1.P[pnr1] = P2;
							TR[nr1] = T1;
							PlayOwnSound(nr1, Dudu2sound);
						}
					}
					break;
			}
		}

		// Research
		public void PeonResearch(string resp3)
		{
			// Uses a 12-character prefix; the fields are tribe, research category and subcategory.
			// Negative category values are ignored as a whole command.
			string resp2 = resp3.Substring(12);
			string resps = resp2;
			string[] field;
			field = resps.Split(';');
			int nr1 = Convert.ToInt32(field[0]) - 1;
			int rg = Convert.ToInt32(field[1]);
			int s_rg = Convert.ToInt32(field[2]);
			if (nr1 >= 0 && nr1 < TR.Count && rg >= 0 && s_rg >= 0)
			{
				Tribe T1 = (Tribe)TR[nr1];
				PlayOwnSound(nr1, Dudu1sound);
				T1.ResearchCategory = rg;
				T1.SubResearchCategory = s_rg;
                //convert 8, 9 and 10 to 7
                if (T1.ResearchCategory > 7)
                  T1.ResearchCategory = 7;
				if (nr1 == SpNr - 1)
				{
					// Categories 1 and 3 at upgrade level 0, and category 4 at levels 0 or 1, are
					// announced with ResearchTitel. Every other case uses the Research table
					// indexed by the subcategory.
					if ((T1.ResearchCategory == 1 && T1.Upgrades[T1.ResearchCategory] == 0) ||
			(T1.ResearchCategory == 3 && T1.Upgrades[T1.ResearchCategory] == 0) ||
			(T1.ResearchCategory == 4 && T1.Upgrades[T1.ResearchCategory] == 0) ||
			(T1.ResearchCategory == 4 && T1.Upgrades[T1.ResearchCategory] == 1))
					{
						// When the title equals the category name, only the name is printed so it
						// does not appear twice.
						if (ResearchTyp[T1.ResearchCategory] == ResearchTitel[T1.ResearchCategory,T1.Upgrades[T1.ResearchCategory]]) 
							AddMsg(ResearchTyp[T1.ResearchCategory] + " Research started");
						else
							AddMsg(ResearchTyp[T1.ResearchCategory] + " Research " + ResearchTitel[T1.ResearchCategory, T1.Upgrades[T1.ResearchCategory]] + " started");
					}
					else
					{
						if (T1.ResearchCategory > 7)
						    T1.ResearchCategory = 7;
						AddMsg(ResearchTyp[T1.ResearchCategory] + " Research "+Research[T1.ResearchCategory,T1.Upgrades[T1.ResearchCategory],T1.SubResearchCategory]+" started");
					}
				}
				// The tribe is stored back even when it is not local, so the new category takes
				// effect for every tribe; only the messages are limited to the local player.
				TR[nr1] = T1;
			}
		}
	}
}
