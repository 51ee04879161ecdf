/*
 * Refreshes the ship toolbar for the selected peon TR[SPNR].P[PENR]: it re-centers the view when
 * following, sets the options button text, draws shield bars, fills the weapon list, updates the
 * armor and structure bars, and fills the pic_ShipLeader portrait from p.Status with a leader, an
 * enemy ship, a town center's planet or a Thing. The fields lasticon, AR2 and SR2 keep their
 * values between calls and act as caches, so images, labels and files are reloaded only when the
 * tracked value changes. GetIcon maps a peon type to an imageList48 index and supplies the pirate
 * ship images. When the peon is dead the toolbar is hidden and the buttons are shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void UpdateShipToolBar()
		{
			// Any exception in the update (a bad index, a missing image file, a division by a zero
			// maximum) is swallowed by the empty catch, so the toolbar keeps whatever was drawn
			// before the failing step.
			try
			{
				Tribe t = (Tribe) TR[SPNR];
				Peon p = (Peon) t.P[(int) PENR];
				if (p.Live > 0)
				{
					// The view is moved only after the ship has drifted more than 25 units on
					// either axis from the last re-centered point (tx, ty). For example, with tx =
					// 100 and p.X = 130 the difference is 30, so Pos is set and bRepos is raised.
					if (shi.chk_ShipFollow.Checked)
						if (Math.Abs(p.X-tx)>25 || Math.Abs(p.Y-ty)>25)
						{
							tx = p.X;
							ty = p.Y;
							Point P = new Point(p.X, p.Y);
							Pos = P;
							bRepos = true;
						}

					PeonTyp pt = (PeonTyp) PT[p.Typ];

					// Type 0 always shows "Colonize". Otherwise a set Extras[39] on the type shows
					// the SpaceMiners count, or "Deploy" when it is 0. Every other type shows
					// "Stop".
					if (p.Typ == 0)
						shi.cmd_Options.Text = "Colonize";
					else if ((bool) pt.Extras[39])
					{
						if (p.SpaceMiners>0)
							shi.cmd_Options.Text = "Mine "+p.SpaceMiners;
						else
							shi.cmd_Options.Text = "Deploy";
					}
					else
						shi.cmd_Options.Text = "Stop";

					// The shield overlays are drawn straight onto the control surface with
					// CreateGraphics rather than into its Image, so a repaint of the control wipes
					// them; they are drawn again on every call.
					if (p.Shield>0)
					{
						Graphics g = shi.pic_Ship.CreateGraphics();
						ShieldTyp s;

						s = (ShieldTyp) p.Shields[0];
						// j buckets the shield's capacity into a bar thickness from 0 to 5 pixels.
						// For example, MaxPower 3 on a Class 2 hull gives 5*3*3 = 45, which falls
						// in the over-20 band, so j = 3.
						int i = 5*s.MaxPower*(1+pt.Class);
						int j=0;
						if (i > 250)
							j = 5;
						else if (i > 50)
							j = 4;
						else if (i > 20)
							j = 3;
						else if (i > 10)
							j = 2;
						else if (i > 0)
							j = 1;

						// j2 buckets the current buffer with the same thresholds. It is reset for
						// each facing, so a facing with Buffer 0 or less shows no green part.
						int j2=0;
						if (s.Buffer > 250)
							j2 = 5;
						else if (s.Buffer > 50)
							j2 = 4;
						else if (s.Buffer > 20)
							j2 = 3;
						else if (s.Buffer > 10)
							j2 = 2;
						else if (s.Buffer > 0)
							j2 = 1;

						// Nothing is drawn when j is 0. On the left side, with j = 3 and Buffer 15
						// (j2 = 2), a 1-pixel black strip is drawn at x = 7 and a 2-pixel green
						// strip at x = 8, so green fills the inner part of a 3-pixel bar.
						if (j>0)
						{
							g.FillRectangle(Brushes.Black, 10-j, 10, j-j2, shi.pic_Ship.Height-20);
							if (j2 > 0)
								g.FillRectangle(Brushes.Green, 10-j2, 10, j2, shi.pic_Ship.Height-20);
						}

						s = (ShieldTyp) p.Shields[2];
						j2 = 0;
						if (s.Buffer > 250)
							j2 = 5;
						else if (s.Buffer > 50)
							j2 = 4;
						else if (s.Buffer > 20)
							j2 = 3;
						else if (s.Buffer > 10)
							j2 = 2;
						else if (s.Buffer > 0)
							j2 = 1;
						if (j>0)
						{
							g.FillRectangle(Brushes.Black, shi.pic_Ship.Width-10-j2, 10, j-j2, shi.pic_Ship.Height-20);
							if (j2 > 0)
								g.FillRectangle(Brushes.Green, shi.pic_Ship.Width-10, 10, j2, shi.pic_Ship.Height-20);
						}

						s = (ShieldTyp) p.Shields[1];
						j2 = 0;
						if (s.Buffer > 250)
							j2 = 5;
						else if (s.Buffer > 50)
							j2 = 4;
						else if (s.Buffer > 20)
							j2 = 3;
						else if (s.Buffer > 10)
							j2 = 2;
						else if (s.Buffer > 0)
							j2 = 1;
						if (j>0)
						{
							g.FillRectangle(Brushes.Black, 10, shi.pic_Ship.Height-10+j2, shi.pic_Ship.Width-20, j-j2);
							if (j2 > 0)
								g.FillRectangle(Brushes.Green, 10, shi.pic_Ship.Height-10, shi.pic_Ship.Width-20, j2);
						}

						s = (ShieldTyp) p.Shields[3];
						j2 = 0;
						if (s.Buffer > 250)
							j2 = 5;
						else if (s.Buffer > 50)
							j2 = 4;
						else if (s.Buffer > 20)
							j2 = 3;
						else if (s.Buffer > 10)
							j2 = 2;
						else if (s.Buffer > 0)
							j2 = 1;
						if (j>0)
						{
							g.FillRectangle(Brushes.Black, 10, 10-j, shi.pic_Ship.Width-20, j-j2);
							if (j2 > 0)
								g.FillRectangle(Brushes.Green, 10-j2, 10, shi.pic_Ship.Width-20, j2);
						}

						g.Dispose();
					}

					// A ship with no engines gets a red "Immobile" caption over its image.
					if (p.Engines==0)
					{
						Graphics g = shi.pic_Ship.CreateGraphics();

						SolidBrush redbrush = new SolidBrush(Color.Red);
						StringFormat sf = new StringFormat();
						Font font = new Font("Arial", 7, FontStyle.Bold);
						g.DrawString("Immobile", font, redbrush, 6, 0, sf);

						g.Dispose(); font.Dispose(); redbrush.Dispose();
					}

					if (p.Weapon!=null)
					{
						// The first loop finds b, the index of the ready weapon with the longest
						// Range. It skips bombs, anti-missile weapons and disabled weapons.
						// Because i starts at 0 and the comparison is strict, a weapon with Range
						// 0 is never picked and, on a tie, the earlier weapon wins. b stays -1
						// when nothing qualifies.
						int b = -1, i = 0;
						for (int j=0; j<p.Weapon.Count; j++)
						{
							Weapon w;
							WeaponTyp wt;

							w = (Weapon) p.Weapon[(int) j];
							wt = (WeaponTyp) WT[(int) w.wTyp];
							int range = w.Range;
							if ((bool) pt.Extras[28] && wt.bBeam)
								range += w.Range/2;
							if (w.Reload <= 0 && !wt.bBomb && !wt.bAntiMissile 
								&& !w.bDisabled && w.Range > i)
							{
								b = j;
								i = w.Range;
							}
						}

						for (int j=0; j<p.Weapon.Count; j++)
						{
							// f is the one-letter status prefix. "O" is the default. For missiles
							// it is "R" when none are left and "D" when the rack is full. Other
							// weapons get "G" while reloading, and "D" when Reload2 is positive,
							// which overrides "G". The text f1 is built from the amount, the type
							// name (pluralised above 1) and a suffix for each flag that is set.
							string f="O";
							Weapon w;
							WeaponTyp wt;
							string f1;

							w = (Weapon) p.Weapon[(int) j];
							wt = (WeaponTyp) WT[(int) w.wTyp];
							f1 = w.Amount+" "+wt.Name;
							if (w.Amount > 1)
								f1 += "s";
							if (w.bPD)
								f1 += " PD";
							if (w.bHeavyMount)
								f1 += " Hv";
							if (w.bCO)
								f1 += " Co";
							if (w.bAF)
								f1 += " AF";
							if (w.bSP)
								f1 += " SP";
							if (w.bAP)
								f1 += " AP";
							if (wt.bMissile)
							{
								if (w.MissilesNow < w.MissilesMax)
								{
									if (w.MissilesNow == 0)
										f="R";
									f1 = f1 + " x" + w.MissilesMax + " (x" + w.MissilesNow + ")";
								}
								else
								{
									f1 = f1 + " x" + w.MissilesMax;
									f = "D";
								}
							}
							else
							{
								if (w.Reload > 0)
									f="G";
								if (w.Reload2 > 0)
									f="D";
							}
							if (w.bNR)
								f1 += " NR";
							if (w.bEN)
								f1 += " En";
							if (w.bECCM)
								f1 += " ECCM";
							if (w.bOverloaded)
								f1 += " OVR";
							if (w.bFast)
								f1 += " Fast";
							if (w.bEG)
								f1 += " EG";
							if (w.bArmored)
								f1 += " Armored";
							if (w.bMIRV)
								f1 += " MIRV";
							if (w.Arc>0)
								f1 = f1 + " " + ArcName[(int) w.Arc];

							// These overrides run last, so the best-weapon marker ">" beats any
							// reload letter, and "X" for a disabled weapon beats everything.
							if (j==b)
								f=">";
							if (w.bDisabled)
								f="X";

							// When Reload is above 1 the prefix is joined to the text with no
							// space and the count is added, e.g. "G2 Laser (3)"; otherwise a space
							// separates them, e.g. "> 2 Lasers".
							string f2 = "";
							if (w.Reload > 1)
								f2 = f + f1 + " (" + w.Reload + ")";
							else
								f2 = f + " " + f1;

							// Only rows already in lst_Weapons are updated, and only when their
							// text differs; this loop never adds rows, so weapons past the row
							// count are not shown.
							if (shi.lst_Weapons.Items.Count > j)
								if (f2 != shi.lst_Weapons.Items[(int) j].Text)
									shi.lst_Weapons.Items[(int) j].Text = f2;
						}
					}
					else
						shi.lst_Weapons.Clear();

					// Both maxima start as BaseArmor for the hull class times ArmorMultiplier for
					// the armor level. A set Extras[3] triples the armor maximum and a set
					// Extras[2] triples the structure maximum.
					int m = BaseArmor[pt.Class]*ArmorMultiplier[p.Armor];
					int m2 = m;
					if ((bool) pt.Extras[3])
						m *= 3;
					if ((bool)pt.Extras[2])
						m2 *= 3;
					// AR2 caches the last armor value shown, so the label and bar image change
					// only when the armor changes. The bar index is AR2*18/m, e.g. 50 of 100 gives
					// 9 and full armor gives 18, and the % 19 keeps it within the first 19 images.
					if (AR2 != p.ArmorRemained)
					{
						AR2 = p.ArmorRemained;
						shi.lbl_Armor.Text = AR2+" of "+m+" Armor";
						
						int i = (AR2*18)/m;
						shi.pic_ShipLifeBar.Image = img_Armor18.Images[(int) i%19];
					}
					// Structure uses the same 0–18 scale but is offset by 19 into img_Armor18, so
					// its images are 19 to 37; e.g. 30 of 60 gives 9, which selects image 28.
					if (SR2 != p.StructuredRemained)
					{
						SR2 = p.StructuredRemained;
						shi.lbl_Structure.Text = SR2+" of "+m2+" Structure";

						int i = (SR2*18)/m2;
						shi.pic_ShipLifeBar2.Image = img_Armor18.Images[(int) 19+i%19];
					}

					// A missile warning replaces the enemy bars with img_Heros image 0. lasticon =
					// -2 marks that this image is already shown, so it is not set again on later
					// calls.
					if (p.MissileWarning>0)
					{
						shi.pic_EnemyShipLifeBar1.Hide();
						shi.pic_EnemyShipLifeBar2.Hide();
						if (lasticon != -2)
						{
							shi.pic_ShipLeader.Image = img_Heros.Images[(int) 0];
							shi.pic_ShipLeader.Show();
							lasticon = -2;
						}
					}
					else
					{
						// For the small types below 5 the portrait is hidden first. It can be
						// shown again by the status branches below, which then compare against
						// lasticon = -1.
						if (p.Typ < 5)
						{
							shi.pic_ShipLeader.Hide();
							lasticon = -1;
						}
						// Statuses 1 and 100 show the ship's own leader, if it has one, using the
						// Animation index of its LeaderTyp; lasticon = 0 stops the image from
						// being reassigned on every call.
						if (p.Status == 1 || p.Status == 100)
						{
							shi.pic_EnemyShipLifeBar1.Hide();
							shi.pic_EnemyShipLifeBar2.Hide();

							if (p.Leader >= 0)
							{
								if (lasticon != 0)
								{
									LeaderTyp lt = (LeaderTyp) L[(int) p.Leader];
									shi.pic_ShipLeader.Image = img_Heros.Images[(int) lt.Animation];
									shi.pic_ShipLeader.Show();
									lasticon = 0;
								}
							}
							else
							{
								shi.pic_ShipLeader.Hide();
								lasticon = -1;
							}
						}
						else if (p.Status == 101)
						{
							Tribe t2;
							Peon p2;
							PeonTyp pt2;

							// Status 101 reads the opponent through EnemyTribe and EnemyPeon as
							// indexes into TR and that tribe's P list.
							t2 = (Tribe) TR[(int) p.EnemyTribe];
							p2 = (Peon) t2.P[(int) p.EnemyPeon];
							pt2 = (PeonTyp) PT[(int) p2.Typ];

							if (p2.Typ < 5)
							{
								// Small enemy types use imageList48 directly. The cached value is
								// ShipOffset + type + 10, so it is kept apart from the -2, -1 and
								// 0 markers.
								if (lasticon != ShipOffset+p2.Typ+10)
								{
									shi.pic_ShipLeader.Image = imageList48.Images[(int) ShipOffset+p2.Typ];
									lasticon = ShipOffset+p2.Typ+10;
									shi.pic_ShipLeader.Show();
								}
							}
							else
							{
								// Otherwise the icon number is derived from the enemy type. For
								// example, a BannerColor 2, Typ 1, Class 3 ship with engines gives
								// 580 + 2 + 10 + 240 = 832, and its picture is read from
								// Ships\Ship832.bmp.
								int icon = 0;
						
								if (pt2.Engines == 0)
									icon = 400+p2.BannerColor + (pt2.Class - 3)*10;
								else if (pt2.Class < 6)
								{
									icon = 580 + p2.BannerColor + pt2.Typ*10 + pt2.Class*80;
									if (t2.bPirates == true)
										icon = GetIcon((int) p2.Typ);
								}
								else if (pt2.Engines == 1)
									icon = 1580 + p2.BannerColor; // doomsday machine is special case, no options like normal battlepod
								else
									icon = 991;		// xeno vessel
						
								// For an Antaran tribe the icon is replaced by AntaranFirstIcon
								// plus the hull class, whatever branch set it above.
								if (t2.bAntarans)
									icon = (int) AntaranFirstIcon + pt2.Class;
								
								// The portrait is only reloaded from disk or the image list when
								// the icon number differs from lasticon. Pirates use the GetIcon
								// index into imageList48, and four named types load their own
								// resource pictures.
								if (lasticon != icon)
								{
									lasticon = (int) icon;
									
									if (t2.bPirates == true)
									{
										icon = GetIcon((int) p2.Typ);
										shi.pic_ShipLeader.Image = imageList48.Images[(int) icon];
									}
									else if (p2.Typ == LoknarTyp)
										shi.pic_ShipLeader.Image = Image.FromFile("Resources\\LokNar.jpg", true);
									else if (p2.Typ == AncientShipTyp)
										shi.pic_ShipLeader.Image = Image.FromFile("Resources\\AncientShip.jpg", true);
									else if (p2.Typ == NCCShipTyp)
										shi.pic_ShipLeader.Image = Image.FromFile("Resources\\NCCShip.jpg", true);
									else if (p2.Typ == NXShipTyp)
										shi.pic_ShipLeader.Image = Image.FromFile("Resources\\NXShip.jpg", true);
									else
										shi.pic_ShipLeader.Image = Image.FromFile("Ships\\Ship"+icon+".bmp");
									shi.pic_ShipLeader.Show();
								}

								if (p2.Shield>0)
								{
									Graphics g = shi.pic_ShipLeader.CreateGraphics();
									ShieldTyp s;

									s = (ShieldTyp) p.Shields[0];
									int i = 5*s.MaxPower*(1+pt.Class);
									int j=0;
									if (i > 250)
										j = 5;
									else if (i > 50)
										j = 4;
									else if (i > 20)
										j = 3;
									else if (i > 10)
										j = 2;
									else if (i > 0)
										j = 1;

									int j2=0;
									if (s.Buffer > 250)
										j2 = 5;
									else if (s.Buffer > 50)
										j2 = 4;
									else if (s.Buffer > 20)
										j2 = 3;
									else if (s.Buffer > 10)
										j2 = 2;
									else if (s.Buffer > 0)
										j2 = 1;
	
									if (j>0)
									{
										g.FillRectangle(Brushes.Black, 10-j, 10, j-j2, shi.pic_Ship.Height-20);
										if (j2 > 0)
											g.FillRectangle(Brushes.Green, 10-j2, 10, j2, shi.pic_Ship.Height-20);
									}

									s = (ShieldTyp) p.Shields[2];
									j2 = 0;
									if (s.Buffer > 250)
										j2 = 5;
									else if (s.Buffer > 50)
										j2 = 4;
									else if (s.Buffer > 20)
										j2 = 3;
									else if (s.Buffer > 10)
										j2 = 2;
									else if (s.Buffer > 0)
										j2 = 1;
									if (j>0)
									{
										g.FillRectangle(Brushes.Black, shi.pic_Ship.Width-10-j2, 10, j-j2, shi.pic_Ship.Height-20);
										if (j2 > 0)
											g.FillRectangle(Brushes.Green, shi.pic_Ship.Width-10, 10, j2, shi.pic_Ship.Height-20);
									}

									s = (ShieldTyp) p.Shields[1];
									j2 = 0;
									if (s.Buffer > 250)
										j2 = 5;
									else if (s.Buffer > 50)
										j2 = 4;
									else if (s.Buffer > 20)
										j2 = 3;
									else if (s.Buffer > 10)
										j2 = 2;
									else if (s.Buffer > 0)
										j2 = 1;
									if (j>0)
									{
										g.FillRectangle(Brushes.Black, 10, shi.pic_Ship.Height-10+j2, shi.pic_Ship.Width-20, j-j2);
										if (j2 > 0)
											g.FillRectangle(Brushes.Green, 10, shi.pic_Ship.Height-10, shi.pic_Ship.Width-20, j2);
									}

									s = (ShieldTyp) p.Shields[3];
									j2 = 0;
									if (s.Buffer > 250)
										j2 = 5;
									else if (s.Buffer > 50)
										j2 = 4;
									else if (s.Buffer > 20)
										j2 = 3;
									else if (s.Buffer > 10)
										j2 = 2;
									else if (s.Buffer > 0)
										j2 = 1;
									if (j>0)
									{
										g.FillRectangle(Brushes.Black, 10, 10-j, shi.pic_Ship.Width-20, j-j2);
										if (j2 > 0)
											g.FillRectangle(Brushes.Green, 10-j2, 10, shi.pic_Ship.Width-20, j2);
									}

									g.Dispose();
								}

								// When p.targeted is set, "Target" is written in orange-red over
								// the portrait.
								if (p.targeted)
								{
									Graphics g = shi.pic_ShipLeader.CreateGraphics();
									SolidBrush redbrush = new SolidBrush(Color.OrangeRed);
									StringFormat sf = new StringFormat();
									Font font = new Font("Arial", 7, FontStyle.Bold);

									g.DrawString("Target", font, redbrush, 0, 8, sf);

									g.Dispose(); font.Dispose(); redbrush.Dispose();
								}

								if (p2.Engines==0)
								{
									Graphics g = shi.pic_ShipLeader.CreateGraphics();

									SolidBrush redbrush = new SolidBrush(Color.Red);
									StringFormat sf = new StringFormat();
									Font font = new Font("Arial", 7, FontStyle.Bold);
									g.DrawString("Immobile", font, redbrush, 6, 0, sf);

									g.Dispose(); font.Dispose(); redbrush.Dispose();
								}
							}

							// The enemy's bars are computed again on every call, with no cache.
							// They use the same BaseArmor and ArmorMultiplier rule and the same
							// Extras[2] and Extras[3] tripling as the own ship.
							m2 = BaseArmor[pt2.Class]*ArmorMultiplier[p2.Armor];
							if ((bool) pt2.Extras[2])
								m2 *= 3;

							int a = BaseArmor[pt2.Class]*ArmorMultiplier[p2.Armor];
							int a2;
							if ((bool) pt2.Extras[3])
							{
								a *= 3;
								a2 = a;
							}
							else
								a2 = a;

							int a3 = p2.ArmorRemained;
							int i2 = (a3*18)/a2;
							shi.pic_EnemyShipLifeBar1.Image = img_Armor18.Images[(int) i2%19];
							int s3 = p2.StructuredRemained;
							i2 = (s3*18)/m2;
							shi.pic_EnemyShipLifeBar2.Image = img_Armor18.Images[(int) 19+i2%19];
							shi.pic_EnemyShipLifeBar1.Show();
							shi.pic_EnemyShipLifeBar2.Show();
						}
						else if (p.Status == 102)
						{
							Tribe t2;
							TC tc2;
							GalaxyStruct galaxy;
							StarStruct star;
							PlanetStruct planet;
							TCTyp tct;

							// For status 102, EnemyPeon indexes the enemy tribe's TownCenter list.
							// The planet is then found through its g, s and p indexes in Universe.
							t2 = (Tribe) TR[(int) p.EnemyTribe];
							tc2 = (TC) t2.TownCenter[(int) p.EnemyPeon];
							galaxy = (GalaxyStruct) Universe.Galaxy[(int) tc2.g];
							star = (StarStruct) galaxy.Star[(int) tc2.s];
							planet = (PlanetStruct) star.Planet[(int) tc2.p];

							// Here lasticon holds the planet's Climate, and the picture file is
							// named after it.
							if (lasticon != planet.Climate)
							{
								lasticon = planet.Climate;
								shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Planet"+planet.Climate+".bmp", true);
								shi.pic_ShipLeader.Show();
							}

							tct = (TCTyp) TCT[tc2.Typ];

							Graphics g = shi.pic_ShipLeader.CreateGraphics();
							SolidBrush redbrush = new SolidBrush(Color.White);
							StringFormat sf = new StringFormat();
							Font font = new Font("Arial", 7, FontStyle.Regular);

							// The planet name and one line for each set building flag are drawn at
							// 8-pixel steps down the portrait on every call.
							g.DrawString(planet.Name, font, redbrush, 0, 0, sf);
							if ((bool) tc2.Building[23])
								g.DrawString("Missile Base", font, redbrush, 0, 8, sf);
							if ((bool) tc2.Building[9])
								g.DrawString("Fighter Garrison", font, redbrush, 0, 16, sf);
							if ((bool) tc2.Building[22])
								g.DrawString("Ground Batteries", font, redbrush, 0, 24, sf);
							if ((bool) tc2.Building[24])
								g.DrawString("Radiation Shield", font, redbrush, 0, 32, sf);
							if ((bool) tc2.Building[25])
								g.DrawString("Flux Shield", font, redbrush, 0, 32, sf);
							if ((bool) tc2.Building[26])
								g.DrawString("Barrier Shield", font, redbrush, 0, 32, sf);

							g.Dispose(); font.Dispose(); redbrush.Dispose();

							// A town center has only a structure bar, scaled to its type's
							// MaxStructure. Bar 1 is set to image 0, the bottom of the armor
							// scale.
							m2 = tct.MaxStructure;

							if (SR2 != tc2.StructuredRemained)
							{
								SR2 = tc2.StructuredRemained;
								int i = (SR2*18)/m2;
								shi.pic_EnemyShipLifeBar2.Image = img_Armor18.Images[(int) 19+i%19];
							}
							shi.pic_EnemyShipLifeBar1.Image = img_Armor18.Images[0];
							shi.pic_EnemyShipLifeBar1.Show();
							shi.pic_EnemyShipLifeBar2.Show();
						}
						else if (p.Status == 103)
						{
							Thing t3;
							ThingTyp tt3;

							// For status 103, EnemyPeon indexes the Thing list T, and lasticon
							// holds the Thing type plus 1000.
							t3 = (Thing) T[(int) p.EnemyPeon];
							tt3 = (ThingTyp) TT[(int) t3.Typ];

							if (lasticon != t3.Typ+1000)
							{
								lasticon = t3.Typ+1000;
	
								// A picture is loaded only for types below 6 or above 30. When
								// bApocalypse is set, type 5 takes the Doomstar or Borg image
								// depending on bEmpireStrikeBack; the other types use the same
								// files in both modes.
								if (t3.Typ < 6 || t3.Typ > 30)
								{
									if (!bApocalypse)
									{
										if(t3.Typ == MSGMAX)
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Embryo.JPG", true);
										else if(t3.Typ == 31)
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\DoomsdayMachine.JPG", true);
										else
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Monster"+t3.Typ+".bmp", true);
									}
									else
									{
										if (t3.Typ == 5)
										{
											if (bEmpireStrikeBack)
												shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Doomstar.bmp", true);
											else
												shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Borg.jpg", true);
										}
										else if (t3.Typ == MSGMAX)
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Embryo.JPG", true);
										else if (t3.Typ == 31)
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\DoomsdayMachine.JPG", true);
										else
											shi.pic_ShipLeader.Image = Image.FromFile("Resources\\Monster"+t3.Typ+".bmp", true);
									}
									shi.pic_ShipLeader.Show();
								}
							}

							// The Thing's Amount is shown on the structure bar against its type's
							// AmountMax, with the same 0–18 scale offset by 19.
							int m3 = tt3.AmountMax;

							if (SR2 != t3.Amount)
							{
								SR2 = (int) t3.Amount;
								int i = (SR2*18)/m3;
								shi.pic_EnemyShipLifeBar2.Image = img_Armor18.Images[(int) 19+i%19];
							}

							shi.pic_EnemyShipLifeBar1.Image = img_Armor18.Images[(int) 0];
							shi.pic_EnemyShipLifeBar1.Show();
							shi.pic_EnemyShipLifeBar2.Show();

							// A Thing with an Amount below 5 is captioned "Immobile".
							if (t3.Amount < 5)
							{
								Graphics g = shi.pic_ShipLeader.CreateGraphics();

								SolidBrush redbrush = new SolidBrush(Color.Red);
								StringFormat sf = new StringFormat();
								Font font = new Font("Arial", 7, FontStyle.Bold);
								g.DrawString("Immobile", font, redbrush, 6, 0, sf);

								g.Dispose(); font.Dispose(); redbrush.Dispose();
							}
						}

						shi.lbl_Eccm.Text = ""+p.Marines+" Marines";
					}
				}
				else
				{
					// With the peon dead, the ship panel and toolbar are hidden and ShowButtons
					// restores the normal buttons. shi is null-checked only here.
					pan_Armatur.Hide();
					if (shi!=null)
						shi.Hide();
					ShowButtons();
				}
			}
			catch {}
		}

		/// <summary>
		/// Maps a peon type to an index in imageList48. Types below 5 map to ShipOffset + Typ, and
		/// engineless types to ShipOffset + 5 + Class − 3. Class 6, the four named types and the
		/// listed FightAnimation values each get a fixed slot from ShipOffset + 49 upward. All
		/// remaining types use ShipOffset + 8 + Class*8 + Typ; e.g. Class 2, Typ 3 gives ShipOffset
		/// + 27.
		/// </summary>
		public int GetIcon(int Typ)
		{
			int icon = 0;
			PeonTyp pt2 = (PeonTyp) PT[Typ];

			if (Typ < 5)
				icon = ShipOffset+Typ;
			else if (pt2.Engines==0)
				icon = ShipOffset+5+pt2.Class-3;
			else if (pt2.Class==6)
			{
				if (pt2.Engines==1)
					icon = ShipOffset+8+40+1;
				else
					icon = ShipOffset+8+40+2;
			}
			else if (Typ == LoknarTyp)
				icon = ShipOffset+8+40+3;
			else if (Typ == AncientShipTyp)
				icon = ShipOffset+8+40+4;
			else if (Typ == NCCShipTyp)
				icon = ShipOffset+8+40+5;
			else if (Typ == NXShipTyp)
				icon = ShipOffset+8+40+6;
			else if (pt2.FightAnimation == 992)
				icon = ShipOffset+8+40+5+2;
			else if (pt2.FightAnimation == 979)
				icon = ShipOffset+8+40+6+2;
			else if (pt2.FightAnimation == 898)
				icon = ShipOffset+8+40+7+2;
			else if (pt2.FightAnimation == 899)
				icon = ShipOffset+8+40+8+2;
			else if (pt2.FightAnimation == 978)
				icon = ShipOffset+8+40+9+2;
			else if (pt2.FightAnimation == 968)
				icon = ShipOffset+8+40+10+2;
			else if (pt2.FightAnimation == 969)
				icon = ShipOffset+8+40+11+2;
			else if (pt2.FightAnimation == 678)
				icon = ShipOffset+8+40+12+2;
			else if (pt2.FightAnimation == 708)
				icon = ShipOffset+8+40+13+2;
			else
				icon = ShipOffset+8+pt2.Class*8+pt2.Typ;

			return icon;
		}
	}
}
