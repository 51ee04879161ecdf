/*
 * Advances every peon of every tribe that is not game-over by one animation tick. Living peons
 * build up movement progress and call MovePeon once their Smooth counter reaches 12, cycle shield
 * and status overlays on gameBoard, pick a sprite, and turn their Angle toward the heading stored
 * in dirz. Dead peons run a countdown in Live: each call draws the frame of an explosion, landing
 * or return sequence that matches the current Live value, then decrements Live until it drops
 * below -99. Each changed peon is written back into its tribe and the tribe back into TR, so
 * MovePeon and CheckTC4LostBase, which take indices, read current values. An exception for one
 * peon is caught so the remaining peons are still animated.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
  public partial class ClientGUI1 : System.Windows.Forms.Form
  {

	 /// <summary>
	 /// Every counter below (Smooth, shield phases, Gyromania, Live) moves one step per call, so
	 /// the length of each effect is counted in calls to this method.
	 /// </summary>
	 public void AnimatePeons()
    {
        for (int i = 0; i < this.TR.Count; i++)
        {
            // Tribes with bGameOver set are skipped entirely, so their peons freeze on their last
            // frame.
            Tribe tr = (Tribe)this.TR[i];
            if (!tr.bGameOver)
            {
                for (int nr = 0; nr < tr.P.Count; nr++)
                {
                    Peon p;
                    try
                    {
                        // Reloaded on every iteration because the previous peon's write-back and
                        // MovePeon replace TR[i]; storing an outdated tr later would undo those
                        // changes.
                        tr = (Tribe)this.TR[i];
                        p = (Peon)tr.P[nr];
                        // Dir indexes dirz in the turning code below, so a Dir of -1 is reset to
                        // heading 0 and logged.
                        if (p.Dir == -1)
                        {
                            p.Dir = 0;
                            this.Report("AnimatePeon Correction");
                        }
                        PeonTyp pt = (PeonTyp)this.PT[p.Typ];
                        int i2;
                        int i3;
						int i4;
						int i5;
						int i6;
                        float f;
                        int j;
                        int k;
                        bool bKnow;
                        bool bLoonGoForIt;
						int m;
						int n;
						int o;
						Thing t;
						LeaderTyp lt;
						// Live above 0 with any Status other than 107 takes the living path.
						// Anything else with Live above -100 takes the death branch, including a
						// Status 107 peon with positive Live, which matches none of that branch's
						// ranges and only has Live decremented once per call.
						if (p.Live > 0 && p.Status != 107)
						{
							if (p.Smooth < 12)
							{
								// Example: Engines 3, Tractorized 1, Extras[14] set and a
								// non-transdimensional tribe give speed 3, so Smooth goes 0, 3, 6,
								// 9, 12 and the peon steps on the fourth call.
								int speed = p.Engines - p.Tractorized;
								if ((bool)pt.Extras[14])
									speed++;
								if (tr.TransDimensional)
									speed++;
								// While WarpInterdicted counts down, any positive speed is capped
								// at 1, so a step takes 12 calls.
								if (p.WarpInterdicted > 0)
								{
									p.WarpInterdicted--;
									if (speed > 0)
										speed = 1;
								}
								// Stasis or a black hole stops progress completely, and a speed
								// made negative by tractoring is clamped so Smooth never
								// decreases.
								if (p.Stasifed > 0 || p.BlackHoled > 0)
									speed = 0;
								if (speed < 0)
									speed = 0;
								if (speed > 0)
									p.Smooth = p.Smooth + speed;
								// This test reads the form's Smooth, not p.Smooth, so a peon whose
								// type has no engines gains one extra point whenever the form's
								// Smooth is even, even when its speed is 0.
								if (pt.Engines == 0 && Smooth % 2 == 0)
									p.Smooth = p.Smooth + 1;
							}
							// Reaching 12 completes a step. p and tr are stored before MovePeon
							// because it works on TR by index, and both are reloaded afterwards so
							// the rest of this tick uses whatever MovePeon left there.
							if (p.Smooth >= 12)
							{
								p.Smooth = 12;
								tr.P[nr] = p;
								this.TR[i] = tr;
								this.MovePeon(i, nr);
								tr = (Tribe)this.TR[i];
								p = (Peon)tr.P[nr];
							}
							// ReflectionShieldPhase runs 1 to 5 and shows tiles 1090, 1091, 1092,
							// 1091, 1090. The sound plays on phase 2, and after phase 5 it returns
							// to 0 and the foreground tile is cleared. Tiles are only drawn
							// outside fog.
							if (p.ReflectionShieldPhase > 0)
							{
								if (p.ReflectionShieldPhase == 2)
									this.PlayFightSound(p.X, p.Y, Shieldsound);
								if (!IsFog(p.X, p.Y))
								{
									switch (p.ReflectionShieldPhase)
									{
										case 1:
										case 5:
                                            gameBoard[p.X, p.Y].Foreground = (TileIndex)1090;
											break;
										case 2:
										case 4:
                                            gameBoard[p.X, p.Y].Foreground = (TileIndex)1091;
											break;
										case 3:
                                            gameBoard[p.X, p.Y].Foreground = (TileIndex)1092;
											break;
									}
								}
								p.ReflectionShieldPhase++;
								if (p.ReflectionShieldPhase > 5)
								{
									p.ReflectionShieldPhase = 0;
									if (!IsFog(p.X, p.Y))
									{
                                        gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                    }
                                }
							}
							else if (p.Shield > 0 && p.ShieldPhase > 0)
							{
								// Checked only when no reflection shield is animating. ShieldPhase
								// 1 to 8 shows tiles 1210 to 1217, and after phase 8 it resets to
								// 0 and clears the tile. A phase of 0 means idle until something
								// else sets it.
								if (p.ShieldPhase == 2)
									this.PlayFightSound(p.X, p.Y, Shieldsound);
								if (!IsFog(p.X, p.Y))
								{
                                    gameBoard[p.X, p.Y].Foreground = (TileIndex)(1210 + p.ShieldPhase - 1);
                                }
								p.ShieldPhase++;
								if (p.ShieldPhase > 8)
								{
									p.ShieldPhase = 0;
									if (!IsFog(p.X, p.Y))
									{
                                        gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                    }
								}
							}
							// Stasis and black-hole overlays go on the Ground layer and are
							// redrawn every call. The black hole cycles through 5 tiles and the
							// plasma web through 8, both driven by the form's Smooth.
							if (p.Stasifed > 0)
							{
                                gameBoard[p.X, p.Y].Ground = (TileIndex)1080;
                            }
							if (p.PlasmaWebbed > 0)
							{
                                gameBoard[p.X, p.Y].Foreground = (TileIndex)(1540 + Smooth % 8);
                            }
							if (p.BlackHoled > 0)
							{
                                gameBoard[p.X, p.Y].Ground = (TileIndex)(1390 + Smooth % 5);
                            }
							// EnergyAbsorbed is not counted down here. A value of 1 clears the
							// overlay and ends the effect, and any larger value draws one of 3
							// frames only when the ground is empty, so other ground tiles are not
							// overwritten.
							if (p.EnergyAbsorbed > 0 && !IsFog(p.X, p.Y))
							{
								if (p.EnergyAbsorbed == 1)
								{
									p.EnergyAbsorbed = 0;
                                    gameBoard[p.X, p.Y].Ground = TileIndex.None;
                                }
                                else if (gameBoard[p.X, p.Y].Ground == TileIndex.None)
								{
                                    gameBoard[p.X, p.Y].Ground = (TileIndex)(1070 + Smooth % 3);
                                }
							}
							// Checked again because p was reloaded after MovePeon.
							if (p.Live > 0)
							{
								// The standing branch and the moving branch pick the same sprite.
								// They differ only in the Gyromania spin rate, 0.02 here and 0.03
								// when moving.
								if (p.DX == p.X && p.DY == p.Y)
								{
									// Sprite priority: Antaran tribes first, then singular types,
									// then Bosconian pirate ships for Typ below 5, then the idle
									// frame for Status 1, otherwise the walk frame. Both of the
									// last two are offset by BannerColor.
									if (tr.bAntarans)
									{
										if (pt.Engines == 0)
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)423;
                                        }
                                        else
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)(this.AntaranFirstIcon + pt.Class);
                                        }
                                    }
                                    else if (pt.bSingular)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)pt.WalkAnimation;
                                        if (p.Typ == this.BosconianBattleShip)
                                        {
                                            j = 1;
                                            if ((bool)pt.Extras[2])
                                                j = 3;
                                            // Damage frames for the Bosconian battleship,
                                            // evaluated left to right in integer math. Example:
                                            // BaseArmor 30, multiplier 2, j 1 gives 60*1/3*2 = 40
                                            // and 60*1/3 = 20. StructuredRemained 35 shows +10,
                                            // and 15 passes both tests, so +20 overwrites it.
                                            if (p.StructuredRemained <= BaseArmor[pt.Class] * ArmorMultiplier[p.Armor] * j / 3 * 2)
                                            {
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + 10);
                                            }
                                            if (p.StructuredRemained <= BaseArmor[pt.Class] * ArmorMultiplier[p.Armor] * j / 3)
                                            {
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + 20);
                                            }
                                        }
                                    }
                                    else if (tr.bPirates && this.bBosconian && p.Typ < 5)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)this.BosconianStandardShip[p.Typ];
                                    }
                                    else if (p.Status == 1)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.IdleAnimation + p.BannerColor);
                                    }
                                    else
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + p.BannerColor);
                                    }
                                    // A type without engines slowly rotates while idle.
                                    if (pt.Engines == 0 && p.Status == 1)
										p.Angle = p.Angle + 0.001f;
									// Gyromania spins the peon faster the higher its value and
									// counts down once per call. A bPopulate peon whose count
									// reaches 10 gets Live 0 and enters the explosion branch on
									// the next call.
									if (p.Gyromania > 0)
									{
										p.Angle = p.Angle + 0.02f * p.Gyromania;
										p.Gyromania--;
										if (p.bPopulate && p.Gyromania == 10)
										{
											p.Live = 0;
										}
									}
									// Angle above 2π is reset to 0, not reduced by 2π, so any
									// excess past a full turn is dropped.
									if (p.Angle > 6.2831855f)
										p.Angle = 0.0f;
								}
								else
								{
									if (tr.bAntarans)
									{
										if (pt.Engines == 0)
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)423;
                                        }
                                        else
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)(this.AntaranFirstIcon + pt.Class);
                                        }
                                    }
                                    else if (pt.bSingular)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)pt.WalkAnimation;
                                        if (p.Typ == this.BosconianBattleShip)
                                        {
											i2 = 1;
											if ((bool)pt.Extras[2])
												i2 = 3;
											if (p.StructuredRemained <= BaseArmor[pt.Class] * ArmorMultiplier[p.Armor] * i2 / 3 * 2)
                                            {
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + 10);
                                            }
                                            if (p.StructuredRemained <= BaseArmor[pt.Class] * ArmorMultiplier[p.Armor] * i2 / 3)
                                            {
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + 20);
                                            }
                                        }
                                    }
                                    else if (tr.bPirates && this.bBosconian && p.Typ < 5)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)this.BosconianStandardShip[p.Typ];
                                    }
                                    else if (p.Status == 1)
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.IdleAnimation + p.BannerColor);
                                    }
                                    else
                                    {
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(pt.WalkAnimation + p.BannerColor);
                                    }
                                    if (pt.Engines == 0 && p.Status == 1)
										p.Angle = p.Angle + 0.001f;
									if (p.Gyromania > 0)
									{
										// Same Gyromania handling as the standing branch, at the
										// faster moving rate.
										p.Angle = p.Angle + 0.03f * p.Gyromania;
										p.Gyromania--;
										if (p.bPopulate && p.Gyromania == 10)
										{
											p.Live = 0;
										}
									}
									if (p.Angle > 6.2831855f)
										p.Angle = 0.0f;
								}
							}
							// Turning happens only for types without engines or peons with working
							// engines, and never while tractored. The step is 0.05 radians per
							// call, or 0.1 with Extras[5], and Extras[7] snaps straight to the
							// target.
							if (pt.Engines == 0 || p.Engines > 0)
							{
								if (p.Tractorized <= 0)
								{
									f = 0.05f;
									if ((bool)pt.Extras[5])
										f = 0.1f;
									// The turn takes the shorter way round. Example: Angle 0.1
									// with target 6.0 is a gap of 5.9, more than π, so Angle goes
									// down by 0.05 to 0.05, then 0.0, then wraps from -0.05 to
									// about 6.233. From there Angle is above the target by less
									// than π and steps down to 6.0.
									if (p.Angle < this.dirz[p.Dir])
									{
										if ((this.dirz[p.Dir] - p.Angle < f) || (bool)pt.Extras[7])
											p.Angle = this.dirz[p.Dir];
										else if (this.dirz[p.Dir] - p.Angle > 3.1415927f)
										{
											p.Angle = p.Angle - f;
											if (p.Angle < 0.0f)
												p.Angle = p.Angle + 6.2831855f;
										}
										else
											p.Angle = p.Angle + f;
									}
									else if (p.Angle > this.dirz[p.Dir])
									{
										if (((p.Angle - this.dirz[p.Dir]) < f) || (bool)pt.Extras[7])
											p.Angle = this.dirz[p.Dir];
										else if (p.Angle - this.dirz[p.Dir] > 3.1415927f)
										{
											p.Angle = p.Angle + f;
											if (p.Angle > 6.2831855f)
												p.Angle = p.Angle - 6.2831855f;
										}
										else
											p.Angle = p.Angle - f;
									}
								}
							}
							// Writes back the living peon's changes so later peons and the next
							// call see them.
							tr.P[nr] = p;
							this.TR[i] = tr;
						}
						else if (p.Live > -100)
						{
							// bKnow marks the single call in which a destroyed peon is passed to
							// CheckTC4LostBase. It is set at a different Live value for each kind
							// of explosion.
							bKnow = false;
							if (p.Live == 0)
							{
								if (DETAIL > 0)
									Report(p.Name + " explodes");
								// Live 0 starts the death sequence. The big explosion happens when
								// (Round + Smooth) % 7 is 0, for bPopulate peons, or for types
								// with Extras[38], and it jumps Live to -10. Any other peon plays
								// the small detonation, keeps Live 0 and runs its class animation
								// below in this same call.
								if ((this.Round + this.Smooth) % 7 == 0 || p.bPopulate || (bool)pt.Extras[38])
								{
									this.PlayFightSound(p.X, p.Y, this.Detonation2sound);
									p.Live = -10;
									if ((bool)pt.Extras[37])
									{
										// The bounds check covers a 13x13 area, but the ground
										// scan covers offsets -6 to +5. A sun is generated only if
										// every scanned Ground value is 7 or less.
										if (Inside(p.X - 6, p.Y - 6) && Inside(p.X + 6, p.Y + 6))
										{
											bLoonGoForIt = true; ;
											for (m = 0; m < 12; m++)
												for (n = 0; n < 12; n++)
													if ((int)gameBoard[p.X - 6 + m, p.Y - 6 + n].Ground > 7)
														bLoonGoForIt = false;
											if (bLoonGoForIt)
												this.GenerateSun(0, p.X, p.Y, 0);
										}
									}
									else if (this.bDoomsdayMachine)
									{
										// Looks for a type-31 Thing with Amount above 4 whose
										// point (X+4, Y+4) is close to the exploding peon.
										for (o = 0; o < this.T.Count; o++)
										{
											t = (Thing)this.T[o];
											if (t.Amount > 4 && t.Typ == 31 && this.CloseBy(t.X + 4, t.Y + 4, p.X, p.Y))
											{
												// Ships of class below 3 cannot destroy it, and only
												// the local player's tribe (index SpNr - 1) gets the
												// message.
												if (pt.Class < 3)
												{
													if (this.SpNr - 1 == i)
														AddMsg("Good Idea..");
												}
												else
												{
													// Setting Amount to 1 stops the object from matching
													// the Amount > 4 test again. The tribe gains 2500
													// Fame, and a floating score is shown only for tribe
													// indices below SpAnz.
													t.Amount = 1;
													this.T[o] = t;
													tr.Fame = tr.Fame + 2500;
													if (i < this.SpAnz)
														AddScore(p.X, p.Y, 2500, 99, 0);
													this.TR[i] = tr;
													AddMsg("The dreadfull Doomsday Machine has been destroyed by the forces of " + tr.TribeName);
													// Leader entry 75 is marked as existing, visible and
													// hired by tribe i. The message, news item, sound
													// and astronaut appear only when i is the local
													// player.
													lt = (LeaderTyp)this.L[75];
													Report(tr.Name + " " + lt.Name);
													lt.bExist = true;
													lt.TrNr = i;
													lt.bVisible = true;
													lt.bHired = true;
													lt.HireCtr = 9;
													this.L[75] = lt;
													if (i == this.SpNr - 1)
													{
														AddMsg(LeaderRank[lt.Typ, lt.Rank] + " " + lt.Name + ", " + lt.Name2 + " joins you.");
														AddNews(lt.Animation + ";" + lt.Animation + ";" + LeaderRank[lt.Typ, lt.Rank] + " " + lt.Name + ", " + lt.Name2);
														PlayLobbySound(CommunicatorBeepssound);
														if (Inside(t.X + 1, t.Y + 1))
															AddAstronaut(t.X + 1, t.Y + 1);
													}
												}
											}
										}
									}
								}
								else
									this.PlayFightSound(p.X, p.Y, this.Detonation1sound);
							}
							// The big explosion runs over 11 calls, from Live -10 to -20. i2 picks
							// the tile base for the frame: 1056 for -12/-13, 1086 for -14/-15,
							// 1083 for -16/-17, 1023 for -18, 1026 for -19, and 1053 otherwise.
							if (p.Live >= -20 && p.Live <= -10)
							{
								i2 = 1056;
								switch (p.Live)
								{
									case -12:
									case -13:
										i2 = 1056;
										break;
									case -14:
									case -15:
										i2 = 1086;
										break;
									case -16:
									case -17:
										i2 = 1083;
										break;
									case -18:
										i2 = 1023;
										break;
									case -19:
										i2 = 1026;
										break;
									default:
										i2 = 1053;
										break;
								}
								// On -10 and -11 only the peon's own cell gets a flash tile,
								// because the nine-cell pattern below needs Live below -11.
								if (p.Live == -10)
                                    gameBoard[p.X, p.Y].Foreground = (TileIndex)1006;
								if (p.Live == -11)
                                    gameBoard[p.X, p.Y].Foreground = (TileIndex)1007;
								// At -14 the shock is applied and the ship sprite and any status
								// ground overlay are removed. With Extras[38] the radius is 3 and
								// the strength is Class+2, capped at 5; otherwise the radius is 2
								// and the strength is the class.
								if (p.Live == -14)
								{
									if ((bool)pt.Extras[38])
									{
										k = pt.Class + 2;
										if (k > 5)
											k = 5;
										Earthquake(p.X, p.Y, 3, k);
									}
									else
										Earthquake(p.X, p.Y, 2, pt.Class);
                                    gameBoard[p.X, p.Y].Middle = TileIndex.None;
                                    if (p.BlackHoled > 0 || p.EnergyAbsorbed > 0 || p.Stasifed > 0)
                                        gameBoard[p.X, p.Y].Ground = TileIndex.None;
                                }
                                // For Live -12 to -19, draws nine cells along the diagonal from
                                // (X-2, Y+2) through (X, Y) to (X+2, Y-2), each with its two
                                // diagonal neighbours. The tile offsets are i2+0..2, +10..12 and
                                // +20..22. The ±3 bounds check keeps every index on the board, and
                                // fogged cells are skipped.
                                if (p.Live > -20 && p.Live < -11 && Inside(p.X - 3, p.Y - 3) && Inside(p.X + 3, p.Y + 3))
								{
									if (!IsFog((p.X - 2), p.Y + 2))
                                        gameBoard[p.X - 2, p.Y + 2].Foreground = (TileIndex)(i2 + 1);
                                    if (!IsFog(p.X + 1 - 2, p.Y + 1 + 2))
                                        gameBoard[p.X + 1 - 2, p.Y + 1 + 2].Foreground = (TileIndex)(i2 + 2);
                                    if (!IsFog(p.X - 1 - 2, p.Y - 1 + 2))
                                        gameBoard[p.X - 1 - 2, p.Y - 1 + 2].Foreground = (TileIndex)i2;
                                    if (!IsFog(p.X, p.Y))
                                        gameBoard[p.X, p.Y].Foreground = (TileIndex)(i2 + 11);
                                    if (!IsFog(p.X + 1, p.Y + 1))
                                        gameBoard[p.X + 1, p.Y + 1].Foreground = (TileIndex)(i2 + 12);
                                    if (!IsFog(p.X - 1, p.Y - 1))
                                        gameBoard[p.X - 1, p.Y - 1].Foreground = (TileIndex)(i2 + 10);
                                    if (!IsFog(p.X + 2, p.Y - 2))
                                        gameBoard[p.X + 2, p.Y - 2].Foreground = (TileIndex)(i2 + 21);
                                    if (!IsFog(p.X + 1 + 2, p.Y + 1 - 2))
                                        gameBoard[p.X + 1 + 2, p.Y + 1 - 2].Foreground = (TileIndex)(i2 + 22);
                                    if (!IsFog(p.X + 2 - 1, p.Y - 1 - 2))
                                        gameBoard[p.X + 2 - 1, p.Y - 1 - 2].Foreground = (TileIndex)(i2 + 20);
                                }
                                // Clears the same nine cells, reports the loss and parks Live at
                                // -99, which the decrement below turns into -100 so the peon is
                                // never processed again.
                                if (p.Live == -20)
								{
									if (Inside(p.X - 3, p.Y - 3) && Inside(p.X + 3, p.Y + 3))
									{
										if (!IsFog((p.X - 2), p.Y + 2))
                                            gameBoard[p.X - 2, p.Y + 2].Foreground = TileIndex.None;
                                        if (!IsFog(p.X + 1 - 2, p.Y + 1 + 2))
                                            gameBoard[p.X + 1 - 2, p.Y + 1 + 2].Foreground = TileIndex.None;
                                        if (!IsFog(p.X - 1 - 2, p.Y - 1 + 2))
                                            gameBoard[p.X - 1 - 2, p.Y - 1 + 2].Foreground = TileIndex.None;
                                        if (!IsFog(p.X, p.Y))
                                            gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                        if (!IsFog(p.X + 1, p.Y + 1))
                                            gameBoard[p.X + 1, p.Y + 1].Foreground = TileIndex.None;
                                        if (!IsFog(p.X - 1, p.Y - 1))
                                            gameBoard[p.X - 1, p.Y - 1].Foreground = TileIndex.None;
                                        if (!IsFog(p.X + 2, p.Y - 2))
                                            gameBoard[p.X + 2, p.Y - 2].Foreground = TileIndex.None;
                                        if (!IsFog(p.X + 1 + 2, p.Y + 1 - 2))
                                            gameBoard[p.X + 1 + 2, p.Y + 1 - 2].Foreground = TileIndex.None;
                                        if (!IsFog(p.X + 2 - 1, p.Y - 1 - 2))
                                            gameBoard[p.X + 2 - 1, p.Y - 1 - 2].Foreground = TileIndex.None;
                                    }
                                    bKnow = true;
									p.Live = -99;
								}
							}
							else
							{
								// Small explosions are animated by class. Their ranges start at 0
								// and go down, so they do not overlap the big explosion's -10 to
								// -20 or the -30 to -50 sequences.
								switch (pt.Class)
								{
									case 0:
										// Class 0 shows tiles 30 to 37 for Live 0 to -7. At -8 it
										// clears all three layers, reports the loss and ends with
										// -99.
										if (p.Live >= -8 && p.Live <= 0)
										{
											if (p.Live > -8)
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(30 - p.Live);
                                            if (p.Live == -8)
											{
												if (p.BlackHoled > 0 || p.EnergyAbsorbed > 0 || p.Stasifed > 0)
                                                    gameBoard[p.X, p.Y].Ground = TileIndex.None;
                                                gameBoard[p.X, p.Y].Middle = TileIndex.None;
                                                gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                                bKnow = true;
												p.Live = -99;
											}
										}
										break;
									case 1:
									case 2:
										if (p.Live > -10 && p.Live <= 0)
										{
											// Class 1 and 2: Live 0 to -2 shows 30 to 32, -3 to -5
											// shows 1190 to 1192 (for example, -4 gives 1190+4-3 =
											// 1191), and -6/-7 shows 1196/1197. At -8 no tile is
											// set, so the previous frame stays.
											if (p.Live <= -3 && p.Live > -6)
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(1190 - p.Live - 3);
                                            else if (p.Live <= -6 && p.Live > -8)
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(1190 - p.Live);
											else if (p.Live > -3)
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(30 - p.Live);
											// The loss is reported halfway through, at -5, while
											// the wreck is still drawn. The last frame, at -9,
											// clears the cell and ends with -99.
											if (p.Live == -5)
											{
												if (p.BlackHoled > 0 || p.EnergyAbsorbed > 0 || p.Stasifed > 0)
                                                    gameBoard[p.X, p.Y].Ground = TileIndex.None;
                                                bKnow = true;
											}
											if (p.Live == -9)
											{
                                                gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                                gameBoard[p.X, p.Y].Middle = TileIndex.None;
                                                p.Live = -99;
											}
										}
										break;
									default:
										// Larger classes show tiles 1190 to 1198 for Live 0 to -8,
										// report the loss at -5, and clear and finish at -9.
										if (p.Live <= 0 && p.Live > -10)
										{
											if (p.Live > -10)
                                                gameBoard[p.X, p.Y].Middle = (TileIndex)(1190 - p.Live);
                                            if (p.Live == -5)
											{
												if (p.BlackHoled > 0 || p.EnergyAbsorbed > 0 || p.Stasifed > 0)
                                                    gameBoard[p.X, p.Y].Ground = TileIndex.None;
												bKnow = true;
											}
											if (p.Live == -9)
											{
                                                gameBoard[p.X, p.Y].Middle = TileIndex.None;
                                                gameBoard[p.X, p.Y].Foreground = TileIndex.None;
												p.Live = -99;
											}
										}
										break;
								}
							}
							// Landing sequence for Typ 0, 1 and 4 once Live has been set to the
							// -30 to -35 range. bMoved is set on every frame. -30 clears the
							// foreground, -31 to -34 show 1016 to 1019, and -35 plays the landing
							// sound, leaves a landed sprite by type and banner, and ends at -99.
							if (p.Typ == 0 || p.Typ == 4 || p.Typ == 1)
							{
								if (p.Live >= -35 && p.Live <= -30)
								{
									p.bMoved = true;
									i3 = -p.Live - 30;
									if (p.Live == -30)
                                        gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                    if (p.Live == -35)
									{
										this.PlayFightSound(p.X, p.Y, this.Landing2sound);
										if (p.Typ == 1)
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)(480 + p.BannerColor);
                                        }
                                        else
                                        {
                                            gameBoard[p.X, p.Y].Middle = (TileIndex)(440 + p.BannerColor);
                                        }
                                        p.Live = -99;
									}
									else
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(1015 + i3);
                                }
                            }
                            // Typ 2 with structure left uses frames 470 to 474, with the index
                            // capped at 4, and ends at -35 with the landing sound and -99 without
                            // leaving a sprite.
                            if (p.Typ == 2 && p.StructuredRemained > 0)
							{
								if (p.Live >= -35 && p.Live <= -30)
								{
									p.bMoved = true;
									i4 = -p.Live - 30;
									if (i4 > 4)
										i4 = 4;
									if (p.Live == -30)
                                        gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                    if (p.Live == -35)
									{
										this.PlayFightSound(p.X, p.Y, this.Landing2sound);
										p.Live = -99;
									}
									else
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(470 + i4);
                                }
                            }
                            // Typ 3 with structure left runs a two-part sequence that ends alive.
                            // -30 to -35 plays frames 1385 to 1389; at -35 it shows Stern1 and
                            // turns the heading round by half of the eight directions.
                            if (p.Typ == 3 && p.StructuredRemained > 0)
							{
								if (p.Live >= -35 && p.Live <= -30)
								{
									p.bMoved = true;
									i5 = -p.Live - 30;
									if (p.Live == -30)
                                        gameBoard[p.X, p.Y].Foreground = TileIndex.None;
                                    if (p.Live == -35)
									{
                                        gameBoard[p.X, p.Y].Middle = TileIndex.Stern1;
										p.Dir = (p.Dir + 4) % 8;
										p.Angle = this.dirz[p.Dir];
									}
									else
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(1385 + i5);
                                }
								// After calls with no drawing from -36 to -44, -45 to -49 show
								// 1389 down to 1386 … 1385. At -50 Live is set to 2, which the
								// decrement below turns into 1, so the peon is alive again on the
								// next call.
								if (p.Live >= -50 && p.Live <= -45)
								{
									p.bMoved = true;
									i6 = -p.Live - 45;
									if (p.Live == -50)
									{
										p.Live = 2;
									}
									else
                                        gameBoard[p.X, p.Y].Middle = (TileIndex)(1390 - i6 - 1);
                                }
							}
							// Runs for every death-branch peon, so -99 becomes -100 and drops out
							// of every branch, and each sequence above moves one frame per call.
							p.Live--;
							tr.P[nr] = p;
							this.TR[i] = tr;
							// CheckTC4LostBase is called after the write-back so it reads the
							// peon's final state for this call.
							if (bKnow)
								this.CheckTC4LostBase(i, nr);
						}
					}
					catch  (Exception e)
					{
						// The exception is swallowed so one bad peon does not stop the loop.
						// Details are logged only when DETAIL is above 1, and that report reads
						// the peon again from tr.P.
						if (DETAIL > 1)
						{
							Peon dp = (Peon)tr.P[nr];
							PeonTyp dpt = (PeonTyp)this.PT[dp.Typ];
							Report("AniPeon:" + dp.Name + " " + dp.Live + " " + i + "-" + nr + " " + e.Message);
						}
					}
				}
			}
		}
	 }
  }
}
