/*
 * Runs one tick for every shot and effect in the shared list S, and adds new explosion effects to
 * it. Shoots picks a handler from each shot's ShotTyp flags. Each handler reads its entry from S,
 * changes it, paints a frame into gameBoard's Foreground layer where there is no fog, and writes
 * the entry back. A len of -10 or lower marks a finished entry, and the Add methods reuse the
 * first such slot before appending.
 */
using System;

namespace Tribes
{
	public partial class ClientGUI1
	{
		/// <summary>
		/// Each call advances Phase and moves the beam head one tile toward its target, which is
		/// the followed peon when bPeon is set and (dx, dy) otherwise. Phases 20 and 21 clear the
		/// beam; every other phase is a flight step.
		/// </summary>
		public void PermanentBeam(int s)
		{
			Shot T = (Shot)S[s];
			ShotTyp ST = (ShotTyp)STyp[T.Typ];
			if (DETAIL > 3)
				Report("PermBeam" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
			T.Phase++;
			int PX = T.dx;
			int PY = T.dy;
			if (T.bPeon)
			{
				Tribe IR = (Tribe)TR[T.s];
				Peon P = (Peon)IR.P[T.p];
				PX = P.X;
				PY = P.Y;
			}
			switch (T.Phase)
			{
				default:
					int d = GetDir(T.x, T.y, PX, PY);
					if (d == -1)
					{
						// When GetDir returns -1 the beam is not moved again; phase 19 makes the
						// next tick start the clean-up.
						T.Phase = 19;
					}
					else
					{
						T.x += dirx[d];
						T.y += diry[d];
						T.dir = d;
					}
					// The frame offset grows every three phases and stops at 4. For example, phase
					// 7 gives 2, and phase 15 or later gives 4, which is why the clean-up clears
					// Animation to Animation+4.
					int i = T.Phase / 3;
					if (i > 4)
						i = 4;
					if (gameBoard[T.x, T.y].Middle != TileIndex.None)
					{
						// HitIt takes only the index, so the moved position is stored first, and T
						// is read back afterwards.
						S[s] = T;
						if (HitIt(s))
						{
							T = (Shot)S[s];
							WeaponTyp W;
							W = (WeaponTyp)WT[ST.wTyp];
							PlayFightSound(T.x, T.y, Hitsound);
							T.Phase = 19;
							T.len = 1;
						}
					}
					if (!IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(ST.Animation + i);
					// Setting Phase to 20 makes the next call reach 21, which is a clean-up case.
					if (T.Phase >= ST.Range)
						T.Phase = 20;
					break;
				case 20:
				case 21:
					// len -10 frees the slot and stops further calls from Shoots. Any frame of
					// this type within the 40 by 40 square is erased, whichever beam painted it.
					T.len = -10;
					for (int x = -20; x < 20; x++)
					{
						for (int y = -20; y < 20; y++)
						{
							if (!Inside(T.x + x, T.y + y) || IsFog(T.x + x, T.y + y))
								continue;
							if ((int)gameBoard[T.x + x, T.y + y].Foreground >= ST.Animation &&
								(int)gameBoard[T.x + x, T.y + y].Foreground <= ST.Animation + 4)
								gameBoard[T.x + x, T.y + y].Foreground = TileIndex.None;
						}
					}
					break;
			}
			S[s] = T;
		}

		/// <summary>
		/// Draws nine tiles around (x, y) for phases 0 to 7, then erases them and frees the slot at
		/// phase 8. Damage is applied once, at phase 2.
		/// </summary>
		public void Field(int s)
		{
			Shot T = (Shot)S[s];
			ShotTyp ST = (ShotTyp)STyp[T.Typ];
			if (DETAIL > 3)
				Report("Field" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
			int i = 0;
			switch (T.Typ)
			{
				case 57:
				case 59:
					i = PulsarImage[T.Phase % 7];
					break;

				case 58:
					i = LightningFieldImage[T.Phase % 3];
					break;
			}
			if (T.Phase < 8)
			{
				// Nothing is drawn unless both corners of the 7 by 7 square lie on the board. The
				// tiles form three diagonal groups of three, using base+0..2, base+10..12 and
				// base+20..22.
				if (Inside(T.x - 3, T.y - 3) && Inside(T.x + 3, T.y + 3))
				{
					if (!IsFog(T.x - 2, T.y + 2))
						gameBoard[T.x - 2, T.y + 2].Foreground = (TileIndex)(i + 0x01);
					if (!IsFog(T.x + 1 - 2, T.y + 1 + 2))
						gameBoard[T.x + 1 - 2, T.y + 1 + 2].Foreground = (TileIndex)(i + 0x02);
					if (!IsFog(T.x - 1 - 2, T.y - 1 + 2))
						gameBoard[T.x - 1 - 2, T.y - 1 + 2].Foreground = (TileIndex)(i + 0x00);
					if (!IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 0xb);
					if (!IsFog(T.x + 1, T.y + 1))
						gameBoard[T.x + 1, T.y + 1].Foreground = (TileIndex)(i + 0xc);
					if (!IsFog(T.x - 1, T.y - 1))
						gameBoard[T.x - 1, T.y - 1].Foreground = (TileIndex)(i + 0xa);
					if (!IsFog(T.x + 2, T.y - 2))
						gameBoard[T.x + 2, T.y - 2].Foreground = (TileIndex)(i + 0x15);
					if (!IsFog(T.x + 1 + 2, T.y + 1 - 2))
						gameBoard[T.x + 1 + 2, T.y + 1 - 2].Foreground = (TileIndex)(i + 0x16);
					if (!IsFog(T.x + 2 - 1, T.y - 1 - 2))
						gameBoard[T.x + 2 - 1, T.y - 1 - 2].Foreground = (TileIndex)(i + 0x14);
				}
			}
			else
			{
				T.len = -10;
				if (Inside(T.x - 3, T.y - 3) && Inside(T.x + 3, T.y + 3))
				{
					if (!IsFog(T.x - 2, T.y + 2))
						gameBoard[T.x - 2, T.y + 2].Foreground = TileIndex.None;
					if (!IsFog(T.x + 1 - 2, T.y + 1 + 2))
						gameBoard[T.x + 1 - 2, T.y + 1 + 2].Foreground = TileIndex.None;
					if (!IsFog(T.x - 1 - 2, T.y - 1 + 2))
						gameBoard[T.x - 1 - 2, T.y - 1 + 2].Foreground = TileIndex.None;
					if (!IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = TileIndex.None;
					if (!IsFog(T.x + 1, T.y + 1))
						gameBoard[T.x + 1, T.y + 1].Foreground = TileIndex.None;
					if (!IsFog(T.x - 1, T.y - 1))
						gameBoard[T.x - 1, T.y - 1].Foreground = TileIndex.None;
					if (!IsFog(T.x + 2, T.y - 2))
						gameBoard[T.x + 2, T.y - 2].Foreground = TileIndex.None;
					if (!IsFog(T.x + 1 + 2, T.y + 1 - 2))
						gameBoard[T.x + 1 + 2, T.y + 1 - 2].Foreground = TileIndex.None;
					if (!IsFog(T.x + 2 - 1, T.y - 1 - 2))
						gameBoard[T.x + 2 - 1, T.y - 1 - 2].Foreground = TileIndex.None;
				}
			}
			if (T.Phase == 2)
			{
				// x and y are moved to each occupied cell in turn so that HitIt and Flak see that
				// cell. The centre is restored after the scan, and Flak is tried only where HitIt
				// misses.
				int SX = T.x;
				int SY = T.y;
				for (int x = -3; x <= 3; x++)
					for (int y = -3; y <= 3; y++)
					{
						T.x = SX + x;
						T.y = SY + y;
						if (Inside(T.x, T.y) && gameBoard[T.x, T.y].Middle != TileIndex.None)
						{
							S[s] = T;
							if (DETAIL > 1)
								Report("Field PreHitit " + s);
							if (!HitIt(s))
							{
								T = (Shot)S[s];
								if (Flak(s))
								{
									if (DETAIL > 1)
										Report("Flak Field " + s);
								}
							}
							T = (Shot)S[s];
							T.len = 1;
						}
					}
				T.x = SX;
				T.y = SY;
			}
			T.Phase++;
			S[s] = T;

			if (DETAIL > 3)
				Report("--- Pulsar:" +
					T.Phase + " " +
					T.x + " " +
					T.y);
		}

		/// <summary>
		/// Uses len as the frame counter. When len passes the type's frame limit, i stays -1 for
		/// one tick and the painted tile is (TileIndex)0. The entry is then freed with len -10.
		/// </summary>
		public void ExtraExplosion(int s)
		{
			Shot T = (Shot)S[s];
			if (T.len <= 0)
				return; // All Animations must be started external on a location
			ShotTyp ST = (ShotTyp)STyp[T.Typ];
			int i = -1;
			Thing Thang;
			switch (T.Typ)// Paint the Animation on map
			{
				case 65: // Flak Explosion
					if (DETAIL > 3)
						Report("FlakExpl" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
					// Each frame lasts two ticks: len 1 shows Animation, and len 8 shows
					// Animation+4. The effect ends after len 9.
					if (T.len <= 8)
						i = ST.Animation + T.len / 2 - 1;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 1);
					if (T.len == 1)
						gameBoard[T.x, T.y].Middle = TileIndex.None;
					T.len++;
					if (T.len > 9)
						T.len = -10;
					break;

				case 66: // Astronaut Explosion
					if (DETAIL > 3)
						Report("Astronaut" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
					// Three frames cycle every four ticks. len 1 to 3 show Animation, 4 to 7 show
					// Animation+1, 8 to 11 show Animation+2, and the cycle repeats.
					if (T.len < 80)
						i = ST.Animation + T.len / 4 % 3 - 1;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 1);
					if (T.len == 1)
						gameBoard[T.x, T.y].Middle = TileIndex.None;
					T.len++;
					if (T.len > 80)
						T.len = -10;
					break;

				case 67: // Nova
					if (DETAIL > 3)
						Report("Nova" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
					// Five odd offsets cycle two ticks each. len 1 gives Animation+1, len 2 gives
					// Animation+3, and len 10 returns to Animation+1.
					if (T.len < 800)
						i = ST.Animation + T.len / 2 % 5 * 2;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 1);
					T.len++;
					if (T.len > 800)
					{
						T.len = -10;
						// If RandNext(2) returns 0, the nova leaves a type 12 Thing and mine
						// ground on its tile.
						if (RandNext(2) == 0)
						{
							Thang = new Thing();
							Thang.X = T.x;
							Thang.Y = T.y;
							Thang.Typ = 12;
							Thang.Amount = 1;
							AddThing(Thang);
							gameBoard[Thang.X, Thang.Y].Ground = TileIndex.Mine;
						}
					}
					break;

				case 68: // Missile Bomb Explosion
					if (DETAIL > 3)
						Report("MissileExpl" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
					if (T.len <= 24)
						i = ST.Animation + T.len / 2 - 1;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 1);
					T.len++;
					if (T.len > 25)
						T.len = -10;
					break;

				case 69: //SpaceDebris
				case 70:
				case 71:
					if (DETAIL > 3)
						Report("SpaceDebris" + s + " X" + T.x + "Y" + T.y + "DX" + T.dx + "dy" + T.dy);
					// Seven frames of seven ticks each, so len 7 to 13 show Animation+1. A piece
					// starting at len 1 runs for 43 ticks.
					if (T.len <= 42)
						i = ST.Animation + T.len / 7 - 1;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = TileIndex.Stern1;
					if (Inside(T.x, T.y) && !IsFog(T.x, T.y))
						gameBoard[T.x, T.y].Foreground = (TileIndex)(i + 1);
					T.len++;
					if (T.len > 43)
						T.len = -10;
					break;
			}
			S[s] = T;
		}

		/// <summary>
		/// The loop keeps going after the slot is filled but does nothing more. If no entry has len
		/// -10 or lower, the new entry is appended.
		/// </summary>
		public void AddFlakExplosion(int x, int y)
		{
			Shot T;
			T = new Shot();
			T.x = x;
			T.y = y;
			T.len = 1;
			T.Typ = 65;
			bool AddedIt = false;
			for (int i = 0; i < S.Count; i++)
			{
				if (AddedIt) continue;
				if (((Shot)S[i]).len <= -10)
				{
					AddedIt = true;
					S[i] = T;
				}
			}
			if (!AddedIt) S.Add(T);
		}

		public void AddMissileExplosion(int x, int y, int power)
		{
			Shot T;
			T = new Shot();
			T.x = x;
			T.y = y;
			if (power > 12) power = 12;
			// Stronger explosions start further into the animation and run longer. Power 12 starts
			// at len 1 and lasts 25 ticks, while power 6 starts at len 7 and lasts 19.
			T.len = 13 - power;
			T.Typ = 68;

			bool AddedIt = false;
			for (int i = 0; i < S.Count; i++)
			{
				if (AddedIt) continue;
				if (((Shot)S[i]).len <= -10)
				{
					AddedIt = true;
					S[i] = T;
				}
			}
			if (!AddedIt) S.Add(T);
		}

		public void AddDebrisExplosion(int x, int y, int power)
		{
			// Adds min(power, 8) pieces, one per direction, going round from a random start and
			// placed one step from (x, y). For example, power 3 gives directions StartDir to
			// StartDir+2 (mod 8) with len 1, 2 and 3, which staggers their frames. Power 0 adds
			// none.
			int p = 0;
			int StartDir = RandNext(8);
			for (int c = 0; c < 8 && p < power; p++, c++)
			{
				Shot T;
				T = new Shot();
				T.len = 1 + c % 4;
				if (power < 3)
					T.Typ = 69;
				else if (power < 5)
					T.Typ = 69 + RandNext(2);
				else
					T.Typ = 69 + RandNext(3);
				T.dir = (c + StartDir) % 8;
				T.x = x + dirx[T.dir];
				T.y = y + diry[T.dir];

				bool AddedIt = false;
				for (int i = 0; i < S.Count; i++)
				{
					if (AddedIt) continue;
					if (((Shot)S[i]).len <= -10)
					{
						AddedIt = true;
						S[i] = T;
					}
				}
				if (!AddedIt) S.Add(T);
			}
		}

		public void AddAstronaut(int x, int y)
		{
			Shot T;
			T = new Shot();
			T.x = x;
			T.y = y;
			T.len = 1;
			T.Typ = 66;
			bool AddedIt = false;
			for (int i = 0; i < S.Count; i++)
			{
				if (AddedIt) continue;
				if (((Shot)S[i]).len <= -10)
				{
					AddedIt = true;
					S[i] = T;
				}
			}
			if (!AddedIt) S.Add(T);
		}

		public void AddNova(int x, int y)
		{
			Shot T;
			T = new Shot();
			T.x = x;
			T.y = y;
			T.len = 1;
			T.Typ = 67;
			bool AddedIt = false;
			for (int i = 0; i < S.Count; i++)
			{
				if (AddedIt) continue;
				if (((Shot)S[i]).len <= -10)
				{
					AddedIt = true;
					S[i] = T;
				}
			}
			if (!AddedIt) S.Add(T);
		}

		/// <summary>
		/// Looks for a live fighter not owned by friend and strictly closer than len. If found, px
		/// becomes -2, py becomes its index in S, and the method returns true. Otherwise px and py
		/// stay as they were. On a tie the earlier fighter wins.
		/// </summary>
		public bool Look4NearestFighter(int friend, ref int px, ref int py, int len)
		{
			bool hit = false;
			int curlen = len;
			int curtyp = 0;
			int curobj = 0;

			for (int i = 0; i < S.Count; i++)
			{
				Shot T = (Shot)S[i];
				if (!((ShotTyp)STyp[T.Typ]).bFighter) continue;
				if (T.len <= 0) continue;
				if (T.spOwn == friend) continue;
				int l = 0;
				int cx = T.x;
				int cy = T.y;
				// The distance is truncated Euclidean. For example, from (10, 10) a fighter at
				// (13, 14) is 5 away.
				if (cx == px)
					l = System.Math.Abs(py - cy);
				else if (cy == py)
					l = System.Math.Abs(px - cx);
				else
					l = (int)(System.Math.Sqrt((System.Math.Abs(cx - px)) * (System.Math.Abs(cx - px)) +
						(System.Math.Abs(py - cy)) * (System.Math.Abs(py - cy))));
				if (l < curlen && l < curlen)
				{
					curlen = l;
					curtyp = -(2);
					curobj = i;
					hit = true;
				}
			}
			if (hit)
			{
				px = curtyp;
				py = curobj;
			}
			return hit;
		}

		/// <summary>
		/// Only the first matching flag runs. Throttled kinds act when Smooth is a multiple of
		/// their divisor, and on other ticks their Phase is reset to 0. While SpaceFlux is
		/// non-zero, missiles, fighters and torpedoes fall through to the later checks.
		/// </summary>
		public void Shoots()
		{
			for (int i = 0; i < S.Count; i++)
			{
				Shot T = (Shot)S[i];
				ShotTyp ST = (ShotTyp)STyp[T.Typ];
				if (ST.bBeam)
				{
					if (T.len > 0)
						Beam(i);
				}
				else if (ST.bSpecial) // Flak, Astronaut
				{
					ExtraExplosion(i);
				}
				else if (ST.bMissile && SpaceFlux == 0)
				{
					if (T.bFast)
					{
						if (Smooth % 2 == 0)
							Missile(i);
						else
						{
							T.Phase = 0;
							S[i] = T;
						}
					}
					else
					{
						if (Smooth % 3 == 0)
							Missile(i);
						else
						{
							T.Phase = 0;
							S[i] = T;
						}
					}
				}
				else if (ST.bBomb)
				{
					if (Smooth % 5 == 0)
						Bomb(i);
					else
					{
						T.Phase = 0;
						S[i] = T;
					}
				}
				else if (ST.bCannon)
				{
					if (Smooth % 2 == 0)
						Cannon(i);
				}
				else if (ST.bFighter && SpaceFlux == 0)
				{
					if (Smooth % 4 == 0)
					{
						Fighter(i);
					}
					else
					{
						T.Phase = 0;
						S[i] = T;
					}
				}
				else if (ST.bAntiMissile)
				{
					if (Smooth % 2 == 0)
						AntiMissile(i);
					else
					{
						T.Phase = 0;
						S[i] = T;
					}
				}
				else if (ST.bTorpedo && SpaceFlux == 0)
				{
					// Type 52 moves every third tick, 53 every second, 54 every tick, and any
					// other torpedo every fourth.
					int j = 4;
					switch (T.Typ)
					{
						case 52:
							j = 3;
							break;

						case 53:
							j = 2;
							break;

						case 54:
							j = 1;
							break;
					}
					if (Smooth % j == 0)
						Torpedo(i);
					else
					{
						T.Phase = 0;
						S[i] = T;
					}
				}
				else if (ST.bPermanentBeam)
				{
					if (T.len > 0)
						PermanentBeam(i);
				}
				else if (ST.bField && T.len > 0)
				{
					Field(i);
				}
			}
		}

		/// <summary>
		/// The local B hides the list field B, so the list has to be written as this.B.
		/// </summary>
		private void AddScore(int x, int y, int Damage, int Typ, int dir)
		{
			Bonus B;

			B = new Bonus();
			B.Round = Round;
			B.x = x;
			B.xx = Smooth;
			B.y = y;

			B.Score = Damage.ToString();
			B.dir = dir;
			if (dir == -1)
				dir = 0;

			B.Typ = Typ;

			this.B.Add(B);
		}

		private void AddTitle(int x, int y, string Title)
		{
			Bonus B;

			B = new Bonus();
			B.Round = Round;
			B.x = x;
			B.xx = 0;
			B.y = y;

			B.Score = Title;

			B.dir = 0;

			B.Typ = 100;

			this.B.Add(B);
		}

		/// <summary>
		/// Peons are tested unless bTC is set. TC objects are tested only for shots that are
		/// neither bPeon nor bShot, and monsters are tested last. The first hit skips the later
		/// tests.
		/// </summary>
		private bool HitIt(int s)
		{
			Shot T = (Shot)S[s];
			ShotTyp ST = (ShotTyp)STyp[T.Typ];
			bool hit = false;

			if (!T.bTC)
				hit = HitPeon(s);
			if (!hit && !T.bPeon && !T.bShot)
				hit = HitTC(s);
			if (!hit)
				hit = HitMonster(s);
			return hit;
		}
	}
}
