/*
 * Builds the fleet view and the selected ship's panel for the current player, and checks whether
 * computer-controlled tribes have free outpost or colony targets. ShowFleetToolBar fills lst_Shop
 * from the player's selected ships. InitShipList fills imageList48, and icon indexes there depend
 * on the order it loads files. The shi panel handlers turn clicks and key presses into text orders
 * via AddOrder, or set tooltips on the shared shi.tip. OutpostAvailable, Outpostize and
 * ColonyAvailable scan every galaxy, star and planet, and skip targets another living ship of the
 * tribe is already heading for.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Swaps the other toolbars for the ship list and sets ListMode to 2. The same index i is
		/// used for ts.OldPeon and tr.P, so the shadow list must be at least as long as the ship
		/// list. A ship is listed only if it is marked selected and is still alive.
		/// </summary>
		public void ShowFleetToolBar()
		{
			ShowButtons(false);
			ShowPlanetToolBar(false);
			ShowShipToolBar(false);

			pan_Armatur.Show();
			lst_Shop.Width = pan_Armatur.Width - 200;
			lst_Shop.TileSize = new Size(64,48);// Sets size of the list view item.
		    lst_Shop.Items.Clear();

			Tribe tr = (Tribe)TR[SpNr - 1];
			ShadowTribe ts = (ShadowTribe)ST[SpNr - 1];
			for(int i = 0; i < tr.P.Count; i++)
			{
				ShadowTile shat = (ShadowTile)ts.OldPeon[i];
				if(shat.bSelected == true)
				{
					Peon peon = (Peon)tr.P[i];
					if(peon.Live > 0)
					{
						PeonTyp typ = (PeonTyp)PT[peon.Typ];
						int ii = GetIcon(peon.Typ);
						// A ship of type 4 is listed only when its type has engines, and every
						// other type is always listed. Each item's Tag keeps the 0-based ship
						// index, while its tooltip shows that index plus one.
						if(typ.Engines > 0 || peon.Typ != 4)
						{
							ListViewItem lvi = lst_Shop.Items.Add(peon.Name, ii);
							lvi.Tag = i;
							if(peon.Leader >= 0)
							{
								LeaderTyp lt = (LeaderTyp)L[peon.Leader];
								lst_Shop.Items[lvi.Index].ToolTipText = typ.Name + "  " + (i + 1) + "\n" + lt.Name;
							}
							else
							{
								lst_Shop.Items[lvi.Index].ToolTipText = typ.Name + "  " + (i + 1);
							}

							lvi.ForeColor = Color.Orange;
							if(peon.Leader >= 0)
							{
								LeaderTyp lt = (LeaderTyp)L[peon.Leader];
								lvi.SubItems.Add(lt.Name);
							}
							else
							{
								// H and J go in as the ship's board coordinates. When
								// Look4NearestTCNr returns true, they come back as a tribe index
								// and a town center index, which then pick the town center whose
								// name is shown.
								int H = peon.X;
								int J = peon.Y;
								if(Look4NearestTCNr(ref H, ref J))
								{
									Tribe tr2 =(Tribe)TR[H];
									TC tc = (TC)tr2.TownCenter[J];
									lvi.SubItems.Add(tc.Name);
								}
								else
								{
									lvi.SubItems.Add("Out of Range");
								}
							}
						}
					}
				}
			}
			lst_Shop.Show();

			cmd_OK.Visible = false;
			cmd_PlanetBuy.Text = "All";
			cmd_PlanetBuy.Show();
			cmd_PlanetChange.Show();
			ListMode = 2;
		}


		/// <summary>
		/// Images are appended to imageList48 in a fixed order, so an image's position in the list
		/// is its icon index. Changing the order or a loop count shifts every icon after it. Each
		/// file name adds the tribe's banner colour zz to a base number, for example 530 + zz +
		/// i*10. Image.FromFile throws if a file is missing.
		/// </summary>
		public void InitShipList()
		{
			Report("Loading icons..");
			Tribe tr = (Tribe)TR[SpNr - 1];
			int zz = tr.BannerColor;

			int BC = 400 + zz;

			for(int i = 0; i < 5; i++)
			{
				BC = 530 + zz + (i * 10);
				imageList48.Images.Add(Image.FromFile("Ships/Ship" + BC + ".bmp"));
			}
			for(int i = 0; i < 3; i++)
			{
				BC = 400 + zz + (i * 10);
				// Each of these three images is appended and also written over slot 2+i. After the
				// loop, slots 2 to 4 hold the same three images as the ones just appended.
				imageList48.Images.Add(Image.FromFile("Ships/Ship" + BC + ".bmp"));

				imageList48.Images[2 + i] = Image.FromFile("Ships/Ship" + BC + ".bmp");

			}// Normal
			// Loads six groups of eight, except the last group, which has one image, so 41 images.
			// For example, j=1 and i=2 give 580 + zz + 20 + 80, which is 680 + zz.
			for(int j = 0; j < 6; j++)
			{
				int imax = 8;
				if(j==5)
				{
					imax = 1;
				}
				for(int i = 0; i < imax; i++)
				{
					BC = 580 + zz + (i * 10) + (j * 80);
					imageList48.Images.Add(Image.FromFile("Ships/Ship" + BC + ".bmp"));
				}
			}// Improved

	
			BC = 1580 + zz;
			imageList48.Images.Add(Image.FromFile("Ships/Ship" + BC + ".bmp"));

			BC = 991;
			imageList48.Images.Add(Image.FromFile("Ships/Ship" + BC + ".bmp"));

			
			//NPC ships
			imageList48.Images.Add(Image.FromFile(@"Resources\LokNar.jpg", true));
			imageList48.Images.Add(Image.FromFile(@"Resources\AncientShip.jpg", true));
			imageList48.Images.Add(Image.FromFile(@"Resources\NCCShip.jpg", true));
			imageList48.Images.Add(Image.FromFile(@"Resources\NXShip.jpg", true));
			
			for(int i = 0; i < 9; i++)
			{
				imageList48.Images.Add(Image.FromFile("Ships/Bosconian" + (i + 1) + ".bmp", true));
			}
			// With every file present, the loops and single adds give 5+3+41+1+1+4+9, or 64
			// images, and this report shows the total.
			Report("Ship Icons:" + imageList48.Images.Count);
		}


		public void cmd_Scan_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			PlayLobbySound(ViewingScreenMagnificationsound);
			// 1 - x swaps 0 and 1, so this toggles ScanModus as long as it starts at 0 or 1.
			// BoardModus below works the same way.
			ScanModus = 1 - ScanModus;
		}


		public void lst_Weapons_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		public void lst_Weapons_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}


		public void cmd_Patrol_Click(object sender, System.EventArgs e)
		{
			PlayMOOSoundAction();
			PlayLobbySound(ShuttlecraftInteriorsound);
			// PENR is the 0-based index of the shown ship, and orders use the 1-based number, so
			// PENR+1 is sent.
			AddOrder("PeonExplore" + SpNr + ";" + (PENR + 1) );
		}


		public void cmd_Board_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			PlayLobbySound(CommunicatorBeepssound);
			BoardModus = 1 - BoardModus;
		}


		public void cmd_Wait_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
		}
		public void cmd_Retreat_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			AddOrder("PeonPopulate" + SpNr + ";" + (PENR + 1) );
		}


		/// <summary>
		/// Does nothing for a dead ship. A ship whose type has Extras[39] set sends a deploy order,
		/// but only while its SpaceMiners count is 0. Otherwise type 0 opens the planet list and
		/// every other type gets a stop order.
		/// </summary>
		public void cmd_Options_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
			if(peon.Live > 0)
			{
				if((bool)((PeonTyp)PT[peon.Typ]).Extras[39]==true)
				{
					if(peon.SpaceMiners == 0)
					{
						AddOrder("PeonDeploy" + SpNr + ";" + (PENR + 1) + ";1" );
					}
					else
					{
						AddMsg("new mine not ready yet");
					}
					
				}
				else
				{
					if(peon.Typ==0)
					{
						ShowPlanets();
					}
					else
					{
						CreateStopOrder();
					}
				}
			}
		}
		
		
		public void txt_ShipName_MouseEnter(object sender, System.EventArgs e)
		{
			shi.tip.SetToolTip(shi.txt_ShipName, "Rename ship");
			shi.tip.Active = true;
		}

		/// <summary>
		/// Sends a rename only when the text box is not empty and differs from the current name.
		/// The order ends in the field ";2".
		/// </summary>
		public void txt_ShipName_MouseLeave(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];

			PlayMOOSound();
			Peon peon = (Peon)tr.P[PENR];
			if(shi.txt_ShipName.Text != peon.Name && shi.txt_ShipName.Text.Length > 0)
			{
				AddOrder("PeonPName" + SpNr + ";" + (PENR+1) + ";" + shi.txt_ShipName.Text + ";2");
			}
			shi.tip.Active = false;
		}

		/// <summary>
		/// Return sends the rename even when the name is unchanged, and an empty box sends nothing.
		/// </summary>
		public void txt_ShipName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Return)
			{
				Report("Enter");
				
				if(shi.txt_ShipName.Text.Length > 0)
				{
					AddOrder("PeonPName" + SpNr + ";" + (PENR+1) + ";" + shi.txt_ShipName.Text + ";2");
				}
			}
		}
		
		
		public void pic_Ship_Click(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
			// Stores the ship's board coordinates in Pos and raises bRepos.
			Pos = new Point(peon.X, peon.Y);
			bRepos = true;
		}

		public void pic_Ship_DoubleClick(object sender, System.EventArgs e)
		{

		}


		public void cb_Stance_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo box's selected index is passed to the stance order unchanged, so item
			// order must match the stance codes.
			CreatePeonStanceOrder(shi.cb_Stance.SelectedIndex);
		}


		public void cmd_ShipLeft_Click(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];					
			// Work order code 5 at the ship's own position. The right button sends code 6.
			CreatePeonWorkOrder(peon.X, peon.Y, 5);
		}


		public void cmd_ShipRight_Click(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
			CreatePeonWorkOrder(peon.X, peon.Y, 6);
		}




		/// <summary>
		/// Ships without a leader (Leader below 0) get no tooltip. Otherwise the heading uses
		/// LeaderRank indexed by the leader's Typ and Rank, and only skills above zero get a line.
		/// </summary>
		public void pic_ShipLeader_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
		
			if(peon.Leader >= 0)
			{
				LeaderTyp lt = (LeaderTyp)L[peon.Leader];
				string buffer = "- " + LeaderRank[lt.Typ, lt.Rank] + " " + lt.Name + " -\n";
				if(lt.FinancialLeader > 0) { buffer += "FinancialLeader " + lt.FinancialLeader + "\n"; }
				if(lt.LaborLeader > 0) { buffer += "LaborLeader " + lt.LaborLeader + "\n"; }
				if(lt.FarmingLeader > 0) { buffer += "FarmingLeader " + lt.FarmingLeader + "\n"; }
				if(lt.SpiritualLeader > 0) { buffer += "SpiritualLeader " + lt.SpiritualLeader + "\n"; }
				if(lt.ScienceLeader > 0) { buffer += "ScienceLeader " + lt.ScienceLeader + "\n"; }
				if(lt.Enviromentalist > 0) { buffer += "Enviromentalist " + lt.Enviromentalist + "\n"; }
				if(lt.Medicine > 0) { buffer += "Medicine " + lt.Medicine + "\n"; }
				if(lt.Researcher > 0) { buffer += "Researcher " + lt.Researcher + "\n"; }
				if(lt.Megawealth > 0) { buffer += "Megawealth " + lt.Megawealth + "\n"; }
				if(lt.Engineer > 0) { buffer += "Engineer " + lt.Engineer + "\n"; }
				if(lt.FighterPilot > 0) { buffer += "FighterPilot " + lt.FighterPilot + "\n"; }
				if(lt.Helmsman > 0) { buffer += "Helmsman " + lt.Helmsman + "\n"; }
				if(lt.Ordnance > 0) { buffer += "Ordnance " + lt.Ordnance + "\n"; }
				if(lt.Weaponry > 0) { buffer += "Weaponry " + lt.Weaponry + "\n"; }
				if(lt.Trader > 0) { buffer += "Trader " + lt.Trader + "\n"; }
				if(lt.Assasin > 0) { buffer += "Assasin " + lt.Assasin + "\n"; }
				if(lt.SpyMaster > 0) { buffer += "SpyMaster " + lt.SpyMaster + "\n"; }
				if(lt.Commando > 0) { buffer += "Commando " + lt.Commando + "\n"; }
				if(lt.Navigator > 0) { buffer += "Navigator " + lt.Navigator + "\n"; }
				if(lt.Security > 0) { buffer += "Security " + lt.Security + "\n"; }
				if(lt.Diplomat > 0) { buffer += "Diplomat " + lt.Diplomat + "\n"; }
				if(lt.Telepath > 0) { buffer += "Telepath " + lt.Telepath + "\n"; }
				if(lt.Instructor > 0) { buffer += "Instructor " + lt.Instructor + "\n"; }
				if(lt.Tactics > 0) { buffer += "Tactics " + lt.Tactics + "\n"; }
				if(lt.GalacticLore > 0) { buffer += "GalacticLore " + lt.GalacticLore + "\n"; }
				if(lt.Operations > 0) { buffer += "Operations " + lt.Operations + "\n"; }
				if(lt.Famous > 0) { buffer += "Famous " + lt.Famous + "\n"; }

				shi.tip.SetToolTip(shi.pic_ShipLeader, buffer);
				shi.tip.Active = true;
			}
		}

		public void pic_ShipLeader_MouseLeave(object sender, System.EventArgs e)
		{
			shi.tip.Active = false;
		}


		public void pic_ShipLeader_Click(object sender, System.EventArgs e)
		{
			ShowLeaders();
		}


		public void pic_Ship_MouseLeave(object sender, System.EventArgs e)
		{
			shi.tip.Active = false;
		}


		/// <summary>
		/// Recomputes the shown combat values on each hover from tribe bonuses, type extras, crew
		/// and leader. Each group of else-if branches adds only the first flag that matches.
		/// </summary>
		public void pic_Ship_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
			PeonTyp pt = (PeonTyp)PT[peon.Typ];
			string t = "";

			int Attack = tr.ShipAttack;
			int Defense = tr.ShipDefense;
			int Evade = 100;
		       
			// Defense
			Defense = tr.ShipDefense + BaseBeamDefense[pt.Class];
			if((bool)pt.Extras[7] == true)
			{
				Defense += 100;
			}
			else if((bool)pt.Extras[5] == true)
			{
				Defense += 50;
			}
			if((bool)pt.Extras[34] == true)
			{
				Defense += 60;
			}
			else if((bool)pt.Extras[30] == true)
			{
				Defense += 40;
			}
			else if(peon.cloaked > 0)
			{
				Defense += 30;
			}
			Defense += peon.Veteran * 15;
			if(peon.Leader>=0)
			{
				LeaderTyp lt = (LeaderTyp)L[peon.Leader];
				Defense += lt.FighterPilot;
			}
			Defense += peon.helmed;

			// Attack
			Attack = 100 + (peon.Computer * 25) + tr.ShipAttack;
			if((bool)pt.Extras[1] == true)
			{
				Attack += 50;
			}
			Attack += peon.Veteran * 15;
			if(peon.Leader>=0)
			{
				LeaderTyp lt = (LeaderTyp)L[peon.Leader];
				Attack += lt.FighterPilot;
			}
			Attack += peon.weaponed;
			if((bool)pt.Extras[25] == true)
			{
				Attack *= 3;
			}

			// Evade
			if((bool)pt.Extras[31] == true)
			{
				Evade += 130;
			}
			else if((bool)pt.Extras[6] == true)
			{
				Evade += 100;
			}
			else if((bool)pt.Extras[4] == true)
			{
				Evade += 70;
			}
			if((bool)pt.Extras[30] == true)
			{
				Evade += 25;
			}

			t =  "" +
				"Attack " + Attack + "\n" +
				"Defense " + Defense + "\n" +
				"Evasion " + Evade + "\n" +
				"Marines " + peon.Marines
				;
			shi.tip.SetToolTip(shi.pic_Ship, t);
			shi.tip.Active = true;
		}


		public void lst_ShipRank_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];
			// CrewRank is indexed by the veteran level, so Veteran must stay within its bounds.
			shi.tip.SetToolTip(shi.pic_Ship, CrewRank[peon.Veteran] + " crew");
			shi.tip.Active = true;
		}

		public void lst_ShipRank_MouseLeave(object sender, System.EventArgs e)
		{
			shi.tip.Active = false;
		}


		public void chk_ShipFollow_MouseEnter(object sender, System.EventArgs e)
		{
			shi.tip.SetToolTip(shi.chk_ShipFollow, "Follow this ship.");
			shi.tip.Active = true;
		}

		public void chk_ShipFollow_MouseLeave(object sender, System.EventArgs e)
		{
			shi.tip.Active = false;
		}


		/// <summary>
		/// Each item's first character is a colour code and the rest is the text drawn. An unknown
		/// code keeps orange. Rows are drawn 11 pixels apart at x 0, and empty items draw nothing.
		/// </summary>
		public void lst_Weapons_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			if(e.Item.Text.Length>0)
			{
				string b = e.Item.Text.Substring(1);
				string c = e.Item.Text.Substring(0, 1);
				Brush brs = Brushes.Orange;
				switch(@c)
				{
				case "O":
					brs = Brushes.Green;
					break;

				case "D":
					brs = Brushes.Orange;
					break;

				case "G":
					brs = Brushes.DarkGreen;
					break;

				case "R":
					brs = Brushes.Red;
					break;

				case "W":
					brs = Brushes.Yellow;
					break;

				case ">":
					brs = Brushes.YellowGreen;
					break;

				case "X":
					brs = Brushes.DarkGray;
					break;
				}
				e.Graphics.DrawString(b, e.Item.Font, brs, 0, e.ItemIndex * 11);
			}
		}

		public void lst_Weapons_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
		}

		public void lst_Weapons_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Uses the same 11-pixel row height as DrawItem to turn the click position into a row.
			// For example, Y=25 gives row 2. The order sends this 0-based weapon index, and only
			// when it is below the ship's weapon count.
			int idx = e.Y / 11;

			Tribe tr = (Tribe)TR[SpNr - 1];
			Peon peon = (Peon)tr.P[PENR];

			string line = "";
		    if(idx < peon.Weapon.Count)
			{
				line = "PeonWeapon" + SpNr + ";" + (PENR + 1) + ";" + idx;
				AddOrder(line);
				PlayMOOSoundAction();
			}
		}


		/// <summary>
		/// Returns true if at least one planet exists with an empty middle tile, a Climate above 9
		/// and InExtraRange for the tribe, and no living type 1 ship with engines already heading
		/// to it. The loop does not stop at the first match, so with DETAIL above 0 it reports once
		/// for each match.
		/// </summary>
		private bool OutpostAvailable(int NPCNr)
		{
			Tribe tr = (Tribe)TR[NPCNr];

			bool bOK = false;
			for(int g=0; g<Universe.Galaxy.Count; g++)
			{
				GalaxyStruct gal = (GalaxyStruct)Universe.Galaxy[g];
				for(int s=0; s<gal.Star.Count; s++)
				{
					StarStruct star = (StarStruct)gal.Star[s];
					for(int p=0; p<star.Planet.Count; p++)
					{
						PlanetStruct planet = (PlanetStruct)star.Planet[p];
						if(gameBoard[planet.X, planet.Y].Middle == TileIndex.None)
						{
							if(planet.Climate > 9)
							{
								if(InExtraRange(NPCNr, planet.X, planet.Y))
								{
									bool bDest = false;
									for(int j=0; j<tr.P.Count; j++)
									{
										if(j!=p)
										{
											Peon peon = (Peon)tr.P[j];
											if(peon.Live > 0)
											{
												if(peon.Engines > 0)
												{
													if(peon.Typ == 1)
													{
														if(peon.g == g && peon.s == s && peon.p == p)
														{
															bDest = true;
														}
													}
												}
											}
										}
									}
									if(bDest == false)
									{
										bOK = true;
										if(DETAIL>0) {Report("OUTPOSTAvailable!" + tr.TribeName);};
									}
								}
							}
						}
					}
				}
			}

			return bOK;
		}


		/// <summary>
		/// Uses the same filters as OutpostAvailable but checks range with InRange for ship pnr and
		/// skips pnr itself when looking for other ships headed there. Among the targets that pass,
		/// it picks the one farthest from the tribe's first town center, so TownCenter must not be
		/// empty.
		/// </summary>
		private void Outpostize(int NPCNr, int pnr)
		{
			Tribe tr = (Tribe)TR[NPCNr];
			Peon peon = (Peon)tr.P[pnr];

			bool go = false;
			int rg=0, rs=0, rp=0, rx=0, ry=0, ridist=0;
			TC tc = (TC)tr.TownCenter[0];
			if(DETAIL>0) {Report("Outpostize I:" + tr.TribeName);};
			for(int g=0; g<Universe.Galaxy.Count; g++)
			{
				GalaxyStruct gal = (GalaxyStruct)Universe.Galaxy[g];
				for(int s=0; s<gal.Star.Count; s++)
				{
					StarStruct star = (StarStruct)gal.Star[s];
					for(int p=0; p<star.Planet.Count; p++)
					{
						PlanetStruct planet = (PlanetStruct)star.Planet[p];
						if(gameBoard[planet.X, planet.Y].Middle == TileIndex.None)
						{
							if(planet.Climate > 9)
							{
								if(InRange(NPCNr, pnr, planet.X, planet.Y))
								{
									bool bDest = false;
									for(int j=0; j<tr.P.Count; j++)
									{
										if(j!=pnr)
										{
											Peon dest = (Peon)tr.P[j];
											if(dest.Live > 0)
											{
												if(dest.Engines > 0)
												{
													if(dest.Typ == 1)
													{
														if(dest.g == g && dest.s == s && dest.p == p)
														{
															bDest = true;
														}
													}
												}
											}
										}
									}
									if(bDest == false)
									{
										// Manhattan distance: a town center at (10,10) and a
										// planet at (13,6) give 3+4 = 7. Only a strictly larger
										// distance replaces the best so far, so ties keep the
										// first one found and a planet at distance 0 is never
										// chosen.
										int disti = System.Math.Abs(tc.X - planet.X) + System.Math.Abs(tc.Y - planet.Y);
										if(disti > ridist)
										{
											ridist = disti;
											rg = g;
											rs = s;
											rp = p;
											rx = planet.X;
											ry = planet.Y;
											go = true;
										}
									}
								}
							}
						}
					}
				}
			}
			
			if(go)
			{
				if(DETAIL>0) {Report("OUTPOSTIZE2" + tr.TribeName);};
				// Sets the target planet's galaxy, star and planet indexes and its board position
				// as both DX/DY and ResX/ResY, then stores the ship back into the list.
				peon.g = rg;
				peon.s = rs;
				peon.p = rp;
				peon.DX = peon.ResX = rx;
				peon.DY = peon.ResY = ry;
				peon.Status = 2;//orbit
				if(DETAIL>2) {Report("G" + rg + "S" + rs + "P" + rp);};

				tr.P[pnr] = peon;
			}
			else
			{
				// With no suitable target, the ship is sent to Orbit instead.
				Orbit(NPCNr, pnr);
			}
		}


		/// <summary>
		/// Checks the star's tile rather than each planet's for an empty middle. A planet counts
		/// when its Pop is 0 and its MaxPop is above 1, or above 0 for tribes with Race 10. It must
		/// also be InExtraRange and have no living type 0 or type 4 ship with engines heading
		/// there.
		/// </summary>
		private bool ColonyAvailable(int NPCNr)
		{
			Tribe tr = (Tribe)TR[NPCNr];

			bool bOK = false;
			for(int g=0; g<Universe.Galaxy.Count; g++)
			{
				GalaxyStruct gal = (GalaxyStruct)Universe.Galaxy[g];
				for(int s=0; s<gal.Star.Count; s++)
				{
					StarStruct star = (StarStruct)gal.Star[s];
					if(gameBoard[star.X, star.Y].Middle == TileIndex.None)
					{
						for(int p=0; p<star.Planet.Count; p++)
						{
							PlanetStruct planet = (PlanetStruct)star.Planet[p];
							if(planet.Pop == 0)
							{
								if(planet.MaxPop > 1 || (planet.MaxPop > 0 && tr.Race == 10))
								{
									if(InExtraRange(NPCNr, planet.X, planet.Y))
									{
										bool bDest = false;
										for(int j=0; j<tr.P.Count; j++)
										{
											if(j!=p)
											{
												Peon dest = (Peon)tr.P[j];
												if(dest.Live > 0)
												{
													if(dest.Engines > 0)
													{
														if(dest.Typ == 0 || dest.Typ == 4)
														{
															if(dest.g == g && dest.s == s && dest.p == p)
															{
																bDest = true;
															}
														}
													}
												}
											}
										}
										if(bDest == false)
										{
											bOK = true;
										}
									}
								}
							}
						}
					}
				}
			}

			// Returns true as soon as any planet matched anywhere in the scan. The loops
			// themselves run to the end.
			return bOK;
		}
	}
}
