/*
 * Builds the list in the floating `col` window for the current player's tribe (`TR[SpNr-1]`), in
 * one of two modes. In colony mode (`colmode` 0), each living town center gets an item with a
 * planet icon, a sort value, a status colour and a tooltip. In planet mode (`colmode` 1), each
 * unsettled planet within reach of the tribe gets an item, and the free colony ships are counted
 * for the title. `ShowColonies2` and `ShowPlanets2` clear and rebuild the list, sizing the window
 * from a count made first. `UpdateColonies2` rewrites the colony items in place, through the
 * town-center index kept in each item's `Tag`. The remaining methods are button handlers and the
 * ship list shown in `lst_Shop`.
 */
using System;
using System.Windows.Forms;


namespace Tribes
{

 public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rebuilds the colony list from scratch and sets the window size and position;
		/// `UpdateColonies2` later refreshes these same items by their `Tag`.
		/// </summary>
		public void ShowColonies2()
		{
			if(!col.Visible)
				col.Show();
			// Mode 0 marks the window as the colony list, as opposed to mode 1 in `ShowPlanets2`.
			colmode = 0;
			col.lst_Colonies.LargeImageList = imageList2;
			col.lst_Colonies.Items.Clear();

			//Load Colony screen based on number of colonies
			Tribe t = (Tribe)TR[SpNr-1];
			// Counts the town centers with `Live > 0` first, because the window size must be known
			// before the items are added; dead town centers get no item.
			int TCctr = 0;
			for(int i2=0;i2<t.TownCenter.Count;i2++)//Every Town Center
			{
				TC tc = (TC)t.TownCenter[i2];
				if(tc.Live > 0)
				{
					TCctr++;
				}
			}
			col.cb_Sort.Visible = true;
			col.cb_SortPlanet.Visible = false;
			col.cb_Fleet.Visible = false;
			// Steps the window size by colony count; for example, 7 colonies fall in the `<=9`
			// band and give 224 by 265, and more than 30 widen it by 20 more.
			if(TCctr<=3)
			{
				col.Width = 224;
				col.Height = 137;
			}
			else if(TCctr<=6)
			{
				col.Width = 224;
				col.Height = 201;
			}
			else if(TCctr<=9)
			{
				col.Width = 224;
				col.Height = 265;
			}
			else if(TCctr<=12)
			{
				col.Width = 288;
				col.Height = 265;
			}
			else if(TCctr<=15)
			{
				col.Width = 352;
				col.Height = 265;
			}
			else if(TCctr<=20)
			{
				col.Width = 352;
				col.Height = 329;
			}
			else if(TCctr<=24)
			{
				col.Width = 416;
				col.Height = 329;
			}
			else
			{
				col.Width = 416;
				col.Height = 393;
				if(TCctr>30)
					col.Width+=20;
			}
			// Places the window so its bottom edge sits just above `pan_Armatur` at the bottom of
			// `C`, which is why the height must be set first.
			col.Top = C.Bottom - pan_Armatur.Height - col.Height;
			// Mono leaves a hidden anchored control where it was when the window changes size:
			// the sort box is put back level with the All picture under it.
			col.cb_Sort.Top = col.pic_All.Top;
			for(int tctr=0;tctr<t.TownCenter.Count;tctr++)//Every Town Center
			{
				// `CalculateTC` runs for every town center, dead ones included, before the values
				// below are read.
				CalculateTC(SpNr-1,tctr);
				TC tc = (TC)t.TownCenter[tctr];
				if(tc.Live > 0)
				{
					GalaxyStruct g1 = (GalaxyStruct)Universe.Galaxy[tc.g];
					StarStruct s1 = (StarStruct)g1.Star[tc.s];
					PlanetStruct p1 = (PlanetStruct)s1.Planet[tc.p];
					int IcoNr=0;
					// Climates 0 to 9 each take three icons, picked by size pairs: climate 2 with
					// size 3 gives 1+6+1 = 8. Climates 10 and up map to 31 onward, so 12 gives 33.
					// A size outside 0 to 5 leaves icon 0.
					if(p1.Climate<10)
					{
						switch(p1.Size)
						{
							case 0:
							case 1:
								IcoNr=1+p1.Climate*3+0;
								break;
							case 2:
							case 3:
								IcoNr=1+p1.Climate*3+1;
								break;
							case 4:
							case 5:
								IcoNr=1+p1.Climate*3+2;
								break;
						}
					}
					else
					{
						IcoNr = 31+p1.Climate-10;
					}
					string s = "";
					// The prefix is padded with zeros so the labels line up by value. A
					// `ShowColonySort` of -1, as set by `cmd_Colonies_Click`, matches no case and
					// leaves the prefix empty.
					switch(ShowColonySort)
					{
						case 0:
							// The zero padding here tests only `p1.Pop`, although the number shown
							// adds the android farmers, researchers and workers.
							if(p1.Pop<10) 
								s = "0";
							s = s + (p1.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers) + " P";
							break;
						// Pads to three digits, so Food 7 shows as "007 F" and 42 as "042 F";
						// values of 100 and over are left as they are.
						case 2:
							if(tc.Food<10)
								s += "0";
							if(tc.Food<100)
								s += "0";
							s = s + tc.Food + " F";
							break;
						case 1:
							if(tc.Production<10)
								s += "0";
							if(tc.Production<100)
								s += "0";
							s = s + tc.Production + " P";
							break;
						case 3:
							if(tc.Research<10)
								s += "0";
							if(tc.Research<100)
								s += "0";
							s = s + tc.Research + " RP";
							break;
						case 4:
							if(tc.BC<10)
								s += "0";
							if(tc.BC<100)
								s += "0";
							s = s + tc.BC + " BC";
							break;
					}
					// The item's text is the sort prefix, a space and the planet name, with the
					// icon chosen above.
					System.Windows.Forms.ListViewItem j = col.lst_Colonies.Items.Add(s + " " + p1.Name,IcoNr);
					// The `Tag` holds the index into `t.TownCenter`, which `UpdateColonies2` casts
					// back to find the town center.
					j.Tag=tctr;
					// The variable `s` is reused for the tooltip. It starts with the best orbital
					// building flagged in `Building[2]` to `Building[4]`, or else "Outpost" for
					// `Typ` 3, or else "Colony".
					if((bool)tc.Building[2])				
						s = "Starbase";
					else if((bool)tc.Building[3])				
						s = "Battlestation";
					else if((bool)tc.Building[4])				
						s = "StarFortress";
					else if(tc.Typ==3)//Outpost				
						s = "Outpost";
					else				
						s = "Colony";
					// Ground combat takes precedence over demonstrations (`Revolution` of 90 or
					// more), which takes precedence over an idle colony that is not an outpost
					// (`CountDown` 0). Demonstrations replace the building label, and the idle
					// case clears it.
					if(tc.bGroundCombat)
					{
						j.BackColor = System.Drawing.Color.Red;
					}
					else if(tc.Revolution >= 90)				
					{
						s = "Demonstrations";
						j.BackColor = System.Drawing.Color.Orange;
					}
					else if(tc.CountDown==0 && tc.Typ != 3)				
					{
						s = "";
						j.BackColor = System.Drawing.Color.DarkGray;
					}
					s = s + " " + (p1.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers) + "/" + p1.MaxPop+"\n";
					if(p1.Artefacts)
						s += "\nArtefacts";
					if(p1.GoldDeposits)
						s += "\nGold Deposits";
					if(p1.GemDeposits)
						s += "\nGem Deposits";
					// The tooltip is first assigned only when the colony has a leader (`Leader >
					// 0`). Without one, the building, population and deposit text in `s` is
					// dropped, and only the build line below can reach the tooltip.
					if(tc.Leader>0)
						j.ToolTipText = s + PlanetTyp[p1.Climate] + " " + PlanetSize[p1.Size]+"\n" + PlanetMineral[p1.Mineral] + " " +PlanetGravity[p1.Gravity];
					if(tc.Leader>0)
					{
						LeaderTyp lt = (LeaderTyp)L[tc.Leader];
						j.ToolTipText += "\n"+lt.Name;
					}
					// A `CountDown` above zero means something is being built; its name is also
					// added as a second line of the item's text.
					if(tc.CountDown > 0)
					{
						if(tc.NextPeonTyp>=0)
						{
							PeonTyp pt = (PeonTyp)PT[tc.NextPeonTyp];
							if(tc.Production==0)
							{
								j.ToolTipText += "\n"+pt.Name + " infinite turns";
							}
							else
							{
								// Turns left are (`CountDown - ProductionNow`) / `Production`; for
								// example, 100, 40 and 15 give 60/15 = 4. Zero production is shown
								// as infinite instead of being divided.
								j.ToolTipText += "\n"+pt.Name + " " + (int)(tc.CountDown-tc.ProductionNow)/tc.Production + " turns";
							}
							j.Text += "\n"+pt.Name;
						}
						else
						{
							// A negative `NextPeonTyp` stores an upgrade: -1 maps to `UT[0]` and
							// -3 to `UT[2]`.
							int NextUpgradeTyp = -tc.NextPeonTyp-1;
							UpgradeTyp pt = (UpgradeTyp)UT[NextUpgradeTyp];
							if(tc.Production==0)
							{
								j.ToolTipText += "\n"+pt.Name + " infinite turns";
							}
							else
							{
								j.ToolTipText += "\n"+pt.Name + " " + (int)(tc.CountDown-tc.ProductionNow)/tc.Production + " turns";
							}
							j.Text += "\n"+pt.Name;
						}
					}
				}
			}
		}

		/// <summary>
		/// Refreshes the existing colony items without clearing the list, and resets the title to
		/// the number of living colonies.
		/// </summary>
		private void UpdateColonies2()
		{
			// Any exception ends the refresh silently, leaving the remaining items and the title
			// as they were.
			try
			{
				int ctr=0;
				Tribe t = (Tribe)TR[SpNr-1];

				//Load Colony screen based on number of colonies
				for(int i=0;i<col.lst_Colonies.Items.Count;i++)
				{
					System.Windows.Forms.ListViewItem lv = col.lst_Colonies.Items[i];
					// Items without a `Tag` are skipped; the cast below needs the town-center
					// index stored by `ShowColonies2`.
					if(lv.Tag!=null)
					{
					int i2 = (int)lv.Tag;//Every Town Center
					CalculateTC(SpNr-1,i2);
					TC tc = (TC)t.TownCenter[i2];
				
					if(tc.Live > 0)
					{
						ctr++;
						GalaxyStruct g1 = (GalaxyStruct)Universe.Galaxy[tc.g];
						StarStruct s1 = (StarStruct)g1.Star[tc.s];
						PlanetStruct p1 = (PlanetStruct)s1.Planet[tc.p];
						int IcoNr=0;
						if(p1.Climate<10)
						{
							switch(p1.Size)
							{
								case 0:
								case 1:
									IcoNr=1+p1.Climate*3+0;
									break;
								case 2:
								case 3:
									IcoNr=1+p1.Climate*3+1;
									break;
								case 4:
								case 5:
									IcoNr=1+p1.Climate*3+2;
									break;
							}
						}
						else
						{
							IcoNr = 31+p1.Climate-10;
						}
						string s = "";
						switch(ShowColonySort)
						{
							case 0:
								// Unlike `ShowColonies2`, this padding test includes the androids,
								// matching the number printed.
								if(p1.Pop+tc.iAndroidFarmers+tc.iAndroidResearchers+tc.iAndroidWorkers<10) 
									s = "0";
								s = s + (p1.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers) + " P";
								break;
							case 2:
								if(tc.Food<10)
									s += "0";
								if(tc.Food<100)
									s += "0";
								s = s + tc.Food + " F";
								break;
							case 1:
								if(tc.Production<10)
									s += "0";
								if(tc.Production<100)
									s += "0";
								s = s + tc.Production + " P";
								break;
							case 3:
								if(tc.Research<10)
									s += "0";
								if(tc.Research<100)
									s += "0";
								s = s + tc.Research + " RP";
								break;
							case 4:
								if(tc.BC<10)
									s += "0";
								if(tc.BC<100)
									s += "0";
								s = s + tc.BC + " BC";
								break;
						}
						// The refreshed text is made of `;`-separated fields: the sort value and
						// name, then population/max, then the build item and its status.
						string s1b = s + " " + p1.Name;

						// Each property is written only when the new value differs, so unchanged
						// items are not reassigned.
						if(lv.ImageIndex!=IcoNr)
						{
							lv.ImageIndex = IcoNr;
						}
						if((bool)tc.Building[2])				
							s = "Starbase\n";
						else if((bool)tc.Building[3])				
							s = "Battlestation\n";
						else if((bool)tc.Building[4])				
							s = "StarFortress\n";
						else if(tc.Typ==3)//Outpost				
							s = "Outpost\n";
						else				
							s = "Colony\n";
						// The background is only ever set here, never reset, so a colour stays
						// until one of the other conditions sets a different one.
						if(tc.bGroundCombat)
						{
							if(lv.BackColor!=System.Drawing.Color.Red)
							{
								lv.BackColor = System.Drawing.Color.Red;
							}
						}
						else if(tc.Revolution >= 90)				
						{
							s = "Demonstrations";
							if(lv.BackColor!=System.Drawing.Color.Orange)
							{
								lv.BackColor = System.Drawing.Color.Orange;
							}
						}
						else if(tc.CountDown==0 && tc.Typ != 3)				
						{
							s = "";
							if(lv.BackColor!=System.Drawing.Color.DarkGray)
							{
								lv.BackColor = System.Drawing.Color.DarkGray;
							}
						}
						// Population here again includes the three android counts, for example 8
						// plus 2 androids over 12 gives "10/12".
						string ss=p1.Pop + tc.iAndroidFarmers + tc.iAndroidResearchers + tc.iAndroidWorkers + "/" + p1.MaxPop+"\n";
						s1b = s1b + ";" + ss;
						s = s + PlanetTyp[p1.Climate] + " " + PlanetSize[p1.Size]+"\n" + PlanetMineral[p1.Mineral] + " " +PlanetGravity[p1.Gravity];

						if(p1.Artefacts)
							s += "\nArtefacts";
						if(p1.GoldDeposits)
							s += "\nGold Deposits";
						if(p1.GemDeposits)
							s += "\nGem Deposits";
						if(tc.Leader>0)
						{
							LeaderTyp lt = (LeaderTyp)L[tc.Leader];
							s+= "\n" + lt.Name;
						}
						if(tc.CountDown > 0)
						{
							// Build names are cut to 10 characters for the text and tooltip
							// fields; "---" is used only if neither branch below runs.
							string sold="---";
							if(tc.NextPeonTyp>=0)
							{
								PeonTyp pt = (PeonTyp)PT[tc.NextPeonTyp];
								if(pt.Name.Length>10)
								{
									sold=pt.Name.Substring(0,10);
		
								}
								else
								{
									sold=(pt.Name);
		
								}
								if(tc.Production==0)
								{
									s += "\n"+sold + " infinite";
								}
								else
								{
									s += "\n"+sold + " " + (int)(tc.CountDown-tc.ProductionNow)/tc.Production + " turns";
								}
								// The status field shows "infinite" for zero production,
								// "Completed" at one turn left, "Finished" at zero, and otherwise
								// the turn count.
								if(tc.Production==0)
								{
									s1b = s1b+";"+sold+";infinite";
								}
								else if((int)((tc.CountDown-tc.ProductionNow)/tc.Production)==1)
								{
									s1b = s1b+";"+sold+";Completed";
								}
								else if((int)((tc.CountDown-tc.ProductionNow)/tc.Production)==0)
								{
									s1b = s1b+";"+sold+";Finished";
								}
								else
								{
									s1b = s1b+";"+sold+";"+ (int)((tc.CountDown-tc.ProductionNow)/tc.Production) + " turns";
								}
							}
							else
							{
								int NextUpgradeTyp = -tc.NextPeonTyp-1;
								UpgradeTyp pt = (UpgradeTyp)UT[NextUpgradeTyp];
								if(pt.Name.Length>10)
								{
									sold=pt.Name.Substring(0,10);
		
								}
								else
								{
									sold=(pt.Name);
		
								}
								if(tc.Production==0)
								{
									s += "\n"+sold + " infinite";
								}
								else
								{
									// This tooltip line uses the full upgrade name, unlike the
									// 10-character `sold` used in the other branches.
									s += "\n"+pt.Name + " " + (int)(tc.CountDown-tc.ProductionNow)/tc.Production + " turns";
								}
								if(tc.Production==0)
								{
									s1b = s1b+";"+sold+";infinite";
								}
								else if((int)((tc.CountDown-tc.ProductionNow)/tc.Production)==1)
								{
									s1b = s1b+";"+sold+";Completed";
								}
								else if((int)((tc.CountDown-tc.ProductionNow)/tc.Production)==0)
								{
									s1b = s1b+";"+sold+";Finished";
								}
								else if(pt.Duration<9999)
								{
									s1b = s1b+";"+sold+";"+ (int)((tc.CountDown-tc.ProductionNow)/tc.Production) + " turns";
								}
								else
								{
									s1b = s1b+";"+sold+"; ";
								}																			
							}
						}
						if(s!=lv.ToolTipText)
							lv.ToolTipText = s;
						if(s1b!=lv.Text)
						{
							lv.Text=s1b;
						}
					}
					}
				}
				// The title reads "N Colonies", with the singular form only for exactly one
				// colony; zero gives "0 Colonies".
				string s2b="";
				s2b = s2b+""+ctr+" Colonies";
				if(ctr==1)
					s2b = "1 Colony";
				if(s2b!=col.lbl_Titel.Text)
					col.lbl_Titel.Text = s2b;
			}
			catch
			{
			}
	
		}
		/// <summary>
		/// Public entry point that forwards to `ShowPlanets2`.
		/// </summary>
		public void ShowPlanets()
		{
				ShowPlanets2();
		}
		/// <summary>
		/// Lists unsettled planets that the tribe can reach, sizes the window by their count and
		/// shows the number of idle colony ships in the title.
		/// </summary>
		private void ShowPlanets2()
		{
			if(!col.Visible)
			{
				col.Show();

				// The main button bars and toolbars are hidden only when the window first opens;
				// `ShowButtons()` below then runs on every call.
				ShowButtons(false);
				ShowPlanetToolBar(false);
				ShowShipToolBar(false);

			}
			colmode = 1;
			ShowButtons();

			col.lst_Colonies.LargeImageList = imageList2;
			col.lst_Colonies.Items.Clear();

			//Load Colony screen based on number of colonies
			Tribe t = (Tribe)TR[SpNr-1];
			// The first pass only counts the qualifying planets so the window size can be set. The
			// second pass must apply the same filter, or the window size will not match the number
			// of items.
			int PlanetCounter3 = 0;
			for(int gctr=0;gctr<Universe.Galaxy.Count;gctr++)//Every Galaxy
			{
				GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[gctr];
				for(int sctr=0;sctr<g.Star.Count;sctr++)//Every Star
				{
					StarStruct s = (StarStruct)g.Star[sctr];
					// Stars whose board tile has something in the `Middle` layer are skipped,
					// along with all their planets.
					if(gameBoard[s.X,s.Y].Middle==TileIndex.None)
					{
						for(int pctr=0;pctr<s.Planet.Count;pctr++)//Every Planet
						{
							PlanetStruct p = (PlanetStruct)s.Planet[pctr];
							// A planet qualifies if it has no population, can hold some (`MaxPop >
							// 0`) and has nothing on its `Foreground` tile.
							if(p.Pop==0 && p.MaxPop>0 && gameBoard[p.X,p.Y].Foreground==TileIndex.None)
							{
								// Reach is 1.5 times `FuelRange`, rounded down: a range of 5 gives
								// 5+2 = 7.
								int reach=t.FuelRange;
								reach += reach/2;
								bool fuelable=false;
								for(int i2=0;i2<t.TownCenter.Count;i2++)//Every Town Center
								{
									TC tc = (TC)t.TownCenter[i2];
									// The range test is a square box around each town center, dead
									// ones included; one match is enough.
									if(p.X>=tc.X-reach && p.X<=tc.X+reach && p.Y>=tc.Y-reach && p.Y<=tc.Y+reach)
									{
										fuelable=true;
									}
								}
								if(fuelable)
								{
									PlanetCounter3++;
								}
							}
						}
					}
				}
			}
			col.cb_SortPlanet.Visible = true;
			col.cb_Sort.Visible = false;
			col.cb_Fleet.Visible = false;
			// Same size bands as the colony list.
			if(PlanetCounter3<=3)
			{
				col.Width = 224;
				col.Height = 137;
			}
			else if(PlanetCounter3<=6)
			{
				col.Width = 224;
				col.Height = 201;
			}
			else if(PlanetCounter3<=9)
			{
				col.Width = 224;
				col.Height = 265;
			}
			else if(PlanetCounter3<=12)
			{
				col.Width = 288;
				col.Height = 265;
			}
			else if(PlanetCounter3<=15)
			{
				col.Width = 352;
				col.Height = 265;
			}
			else if(PlanetCounter3<=20)
			{
				col.Width = 352;
				col.Height = 329;
			}
			else if(PlanetCounter3<=24)
			{
				col.Width = 416;
				col.Height = 329;
			}
			else
			{
				col.Width = 416;
				col.Height = 393;
				if(PlanetCounter3>30)
					col.Width+=20;
			}
			col.Top = C.Bottom - pan_Armatur.Height - col.Height;
			// Second pass with the same filter, now adding one item per planet.
			for(int gctr=0;gctr<Universe.Galaxy.Count;gctr++)//Every Galaxy
			{
				GalaxyStruct g = (GalaxyStruct)Universe.Galaxy[gctr];
				for(int sctr=0;sctr<g.Star.Count;sctr++)//Every Star
				{
					StarStruct s = (StarStruct)g.Star[sctr];
					if(gameBoard[s.X,s.Y].Middle==TileIndex.None)
					{
						for(int pctr=0;pctr<s.Planet.Count;pctr++)//Every Planet
						{
							PlanetStruct p = (PlanetStruct)s.Planet[pctr];
							if(p.Pop==0 && p.MaxPop>0 && gameBoard[p.X,p.Y].Foreground==TileIndex.None)
							{
								int reach=t.FuelRange;
								reach += reach/2;
								bool fuelable=false;
								for(int i2=0;i2<t.TownCenter.Count;i2++)//Every Town Center
								{
									TC tc = (TC)t.TownCenter[i2];
									if(p.X>=tc.X-reach && p.X<=tc.X+reach && p.Y>=tc.Y-reach && p.Y<=tc.Y+reach)
									{
										fuelable=true;
									}
								}
								if(fuelable)
								{
									int IcoNr=0;
									if(p.Climate<10)
									{
										switch(p.Size)
										{
											case 0:
											case 1:
												IcoNr=1+p.Climate*3+0;
												break;
											case 2:
											case 3:
												IcoNr=1+p.Climate*3+1;
												break;
											case 4:
											case 5:
												IcoNr=1+p.Climate*3+2;
												break;
										}
									}
									else
									{
										IcoNr = 31+p.Climate-10;
									}
									string s1 = "";
									// A sort value of -1 shows the star's name. Cases 0 to 3 show
									// gravity, estimated production, estimated food or maximum
									// population. Case 4 leaves the prefix empty.
									switch(ShowPlanetSort)
									{
										case -1:
											s1 = s1 + s.Name;
											break;
										case 0:
											// A low-gravity tribe reads gravity 0 as normal and
											// each higher step as one worse; other tribes read 1
											// as normal.
											if(t.LowG)
											{
												switch(p.Gravity)
												{
													case 0:
														s1=s1+"Normal";
														break;
													case 1:
														s1=s1+"High Gravity";
														break;
													case 2:
														s1=s1+"Very High";
														break;
												}
											}
											else
											{
												switch(p.Gravity)
												{
													case 0:
														s1=s1+"low Gravity";
														break;
													case 1:
														s1=s1+"Normal";
														break;
													case 2:
														s1=s1+"High Gravity";
														break;
												}
											}
											break;
										case 1:
											// Production is a mineral bonus (-2, -1, 0, 2 or 5 for
											// minerals 0 to 4) plus 3 plus `t.Industry`. Mineral 3
											// with `Industry` 1 gives 2+3+1 = 6.
											int production=0;
											switch(p.Mineral)
											{
												case 4:
													production=(int)(5+3+t.Industry);
													break;
												case 3:
													production=(int)(2+3+t.Industry);
													break;
												case 2:
													production=(int)(0+3+t.Industry);
													break;
												case 1:
													production=(int)(-1+3+t.Industry);
													break;
												case 0:
													production=(int)(-2+3+t.Industry);
													break;
											}
											s1 = s1 + production + " Production";
											break;
										case 2:
											// Food is 3 plus `t.Farming`, less a climate penalty.
											// Climate 0 has none, and 5 and 6 lose 2. For climates
											// 1 to 4, an aquatic tribe loses one point less.
											// Climates without a case show 0.
											int food=0;
											switch(p.Climate)
											{
												case 5:
												case 6:
													food=(int)(-2+3+t.Farming);
													break;
												case 4:
													if(t.Aquatic)
														food=(int)(-1+3+t.Farming);
													else
														food=(int)(-2+3+t.Farming);
													break;
												case 2:
												case 3:
													if(t.Aquatic)
														food=(int)(0+3+t.Farming);
													else
														food=(int)(-1+3+t.Farming);
													break;
												case 1:
													if(t.Aquatic)
														food=(int)(0+3+t.Farming);
													else
														food=(int)(-1+3+t.Farming);
													break;
												case 0:
													food=(int)(0+3+t.Farming);
													break;
											}
											s1 = s1 + food + " Food";
											break;
										case 3:
											// Pads `MaxPop` to two digits, so 8 shows as "08 Max".
											if(p.MaxPop<10) 
												s1 = "0";
											s1 = s1 + p.MaxPop + " Max";
											break;
										case 4:
											break;
									}
									// The text is the sort value and the planet name, separated by
									// `;`.
									System.Windows.Forms.ListViewItem j = col.lst_Colonies.Items.Add(s1 + ";" + p.Name,IcoNr);
									s1 = "Max Population:";
									// The figure in parentheses is `p.Pop`, which the filter above
									// holds at zero.
									s1 = s1 + p.MaxPop + "(" + p.Pop + ")\n";
									// The gravity name is left out of the tooltip when gravity is
									// 1.
									if(p.Gravity!=1)//Normal Gravity
										j.ToolTipText = s1 + PlanetTyp[p.Climate] + " " + PlanetSize[p.Size]+"\n" + PlanetMineral[p.Mineral] + " " +PlanetGravity[p.Gravity];
									else
										j.ToolTipText = s1 + PlanetTyp[p.Climate] + " " + PlanetSize[p.Size]+"\n" + PlanetMineral[p.Mineral];
									if(p.Artefacts)
										j.ToolTipText += "\nArtefacts";
									if(p.GoldDeposits)
										j.ToolTipText += "\nGold Deposits";
									if(p.GemDeposits)
										j.ToolTipText += "\nGem Deposits";
									if(p.Natives)
										j.ToolTipText += "\nNatives";
									if(p.Splinter)
										j.ToolTipText += "\nSplinter colony";
								}
							}
						}
					}
				}
			}
			// Counts colony ships (`Typ` 0) that are alive and for which `StandStill` returns
			// true; the count is stored in `FreeColonyShipCtr`.
			int shipNr;
			int ctr=0;
			for(shipNr=0;shipNr<t.P.Count;shipNr++)
			{
				Peon p1 = (Peon)t.P[shipNr];
				if(p1.Live>0 && p1.Typ==0 && StandStill(SpNr-1,shipNr))
					ctr++;
			}
			string s2b="";
			s2b = s2b+""+ctr+" Colony Ships";
			if(ctr==1)
				s2b = "1 Colony Ship";
			// Zero ships reads "no Colony Ships" instead of a number.
			if(ctr==0)
				s2b = "no Colony Ships";
			FreeColonyShipCtr = ctr;

			// Sets the same sort-box visibility as above a second time.
			col.cb_SortPlanet.Visible = true;
			col.cb_Sort.Visible = false;
			col.cb_Fleet.Visible = false;
			if(s2b != col.lbl_Titel.Text)
			col.lbl_Titel.Text = s2b;
		}


		/// <summary>
		/// In options mode, this button fills the manual window with the `introbla` lines and shows
		/// it instead of the colony list.
		/// </summary>
		private void cmd_Colonies_Click(object sender, System.EventArgs e)
		{
			if(bOptions)
			{
				m.lst_Manual.Items.Clear();
				for(int i2=0;i2<introbla.Length;i2++)
				{
					m.lst_Manual.Items.Add(introbla[i2]);
				}
				m.Show();
				return;
			}
			PlayMOOSound();
			// Sets the sort and redraws the colony list.
			ShowColonySort = -1;
			ShowColonies2();
		}

		/// <summary>
		/// In options mode, this button opens a `Settings` window owned by this form instead of the
		/// planet list.
		/// </summary>
		private void cmd_Planets_Click(object sender, System.EventArgs e)
		{
			if(bOptions)
			{
				Settings m4 = new Settings();
				m4.Owner = this;
				m4.Show();
				return;
			}
			PlayMOOSound();
			// A sort value of -1 labels each planet with its star's name.
			ShowPlanetSort = -1;
			ShowPlanets();
		}

		/// <summary>
		/// Shows the ship list and also the fleet view.
		/// </summary>
		private void ShowAllShips()
		{
			ShowAllShips(true);
		}
		/// <summary>
		/// Fills `lst_Shop` with the tribe's movable units and switches the panel to list mode 1;
		/// `bFleet` decides whether `ShowFleet` runs first.
		/// </summary>
		private void ShowAllShips(bool bFleet)
		{

			ShowButtons(false);
			ShowPlanetToolBar(false);

			ShowShipToolBar(false);
			if(bFleet)
				ShowFleet();
			tree_Fleets.Show();
			pan_Armatur.Show();
			cmd_SortBC.Show();
			cmd_SortBC.Text = "Add Fleet";
			lst_Shop.Width = pan_Armatur.Width-200;
			lst_Shop.TileSize = new System.Drawing.Size(64,48);
			lst_Shop.Items.Clear();
			Tribe p1 = (Tribe)TR[SpNr-1];
			for(int zz=0;zz<p1.P.Count;zz++)
			{
				// `OldPeon` is read with the same index as `P`, so the two lists must stay the
				// same length; its `bSelected` flag restores each item's selection.
				ShadowTile st1 = (ShadowTile)((ShadowTribe)ST[SpNr-1]).OldPeon[zz];
				Peon p2 = (Peon)p1.P[zz];
				PeonTyp pt = (PeonTyp)PT[p2.Typ];
				// Lists units with `Live` above -98 and engines, and leaves out type 3.
				if(p2.Live>-98 && pt.Engines>0  && p2.Typ!=3)
				{
					int iconnr=GetIcon(p2.Typ);
					System.Windows.Forms.ListViewItem lx = lst_Shop.Items.Add(p2.Name,iconnr);
					if(st1.bSelected)
						lx.Selected=true;
					lx.ForeColor = System.Drawing.Color.Orange;
					if(p2.Leader>=0)
					{
						LeaderTyp leader = (LeaderTyp)L[p2.Leader];
						lx.SubItems.Add(leader.Name);
					}
					else
					{
						int iX = p2.X;
						int iY = p2.Y;
						// Units without a leader show their nearest town center. On success, the
						// code reads `iX` as the tribe index and `iY` as the town-center index;
						// otherwise it shows "Out of Range".
						if(Look4NearestTCNr(ref iX,ref iY))
						{
							Tribe t1 = (Tribe)TR[iX];
							TC tc = (TC)t1.TownCenter[iY];
							lx.SubItems.Add(tc.Name);
						}
						else
						{
							lx.SubItems.Add("Out of Range");
						}
					}
					lx.ToolTipText = p2.Name + "\n" + pt.Name;
					// The `Tag` stores the unit's index in `p1.P`.
					lx.Tag=zz;
					lst_Shop.Items[lx.Index] = lx;
				}
			}
			lst_Shop.Show();

			cmd_OK.Visible = false;
			cmd_PlanetBuy.Text = "All";
			cmd_PlanetBuy.Show();
			cmd_PlanetChange.Show();
			// List mode 1 marks `lst_Shop` as showing ships.
			ListMode=1;
		}
	}
}
