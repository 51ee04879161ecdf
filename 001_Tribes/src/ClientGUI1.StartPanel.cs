/*
 * Drives the client's start screen, the pre-game setup dialogs, and two views of the selected town
 * center: a planet tooltip and a list of its buildings. Phase1 slides panel1 in by growing Step,
 * or cycles loading and connecting text while WorkerAlive is set. Phase2, Phase3 and Phase4 are
 * built to be called again and again: the first pass creates a dialog and returns, and later
 * passes read that dialog's State to decide the next screen. The host and join handlers set
 * GameMode, txt_IPAdr and bSpaceNet before HostGame or ClientGame starts the game, and a joined
 * address is kept in JoinIP.txt for the next join.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace Tribes
{

	public partial class ClientGUI1
	{
		/// <summary>
		/// Builds the tooltip only while ListMode is 3 and the selected town center has Live above
		/// zero; in any other case the tooltip is left as it was.
		/// </summary>
		private void pic_Planet_MouseEnter(object sender, EventArgs e)
		{

			// SpNr is 1-based, so player 1 reads TR[0].
			Tribe tribe = (Tribe)TR[SpNr - 1];
			if (this.ListMode == 3)
			{
				TC tC2 = (TC)tribe.TownCenter[TCNR];
				TCTyp tCTyp = (TCTyp)this.TCT[tC2.Typ];
				if (tC2.Live > 0)
				{
					// The town center's g, s and p fields index down the Universe tree from galaxy
					// to star to planet.
					GalaxyStruct galaxyStruct = (GalaxyStruct)this.Universe.Galaxy[tC2.g];
					StarStruct starStruct = (StarStruct)galaxyStruct.Star[tC2.s];
					PlanetStruct planetStruct = (PlanetStruct)starStruct.Planet[tC2.p];
					this.pic_Planet.BorderStyle = BorderStyle.Fixed3D;
					this.pic_Planet.BorderStyle = BorderStyle.None;
					this.pic_Planet.ResumeLayout();
					// Pollution is TotalWaste divided by 100 as a float, so a TotalWaste of 250 is
					// shown as "2.5% Pollution".
					string text = string.Concat(new object[]
					{
						tCTyp.Name,
						" ",
						planetStruct.Name,
						"\nMax Population: ",
						planetStruct.MaxPop,
						"\nFood per farmer: ",
						tC2.Foodperfarmer,
						"\nIndustry per worker: ",
						tC2.Industryperworker,
						"\nResearch per scientiest: ",
						tC2.Researchperscientiest,
						"\n",
						(float)tC2.TotalWaste / 100f,
						"% Pollution"
					});
					// A Leader of 0 means no leader is attached; a positive value indexes L.
					if (tC2.Leader > 0)
					{
						LeaderTyp leaderTyp = (LeaderTyp)this.L[tC2.Leader];
						text = string.Concat(new object[]
						{
							text,
							"\n- ",
							this.LeaderRank[leaderTyp.Typ, leaderTyp.Rank],
							" ",
							leaderTyp.Name,
							" -\n"
						});
						// Each skill adds its own line only when its value is above zero, always
						// in this fixed order, so a leader with no skills shows just the name
						// line.
						if (leaderTyp.FinancialLeader > 0)
						{
							text += "FinancialLeader " + leaderTyp.FinancialLeader + "\n";
						}
						if (leaderTyp.LaborLeader > 0)
						{
							text += "LaborLeader " + leaderTyp.LaborLeader + "\n";
						}
						if (leaderTyp.FarmingLeader > 0)
						{
							text += "FarmingLeader " + leaderTyp.FarmingLeader + "\n";
						}
						if (leaderTyp.SpiritualLeader > 0)
						{
							text += "SpiritualLeader " + leaderTyp.SpiritualLeader + "\n";
						}
						if (leaderTyp.ScienceLeader > 0)
						{
							text += "ScienceLeader " + leaderTyp.ScienceLeader + "\n";
						}
						if (leaderTyp.Enviromentalist > 0)
						{
							text += "Enviromentalist " + leaderTyp.Enviromentalist + "\n";
						}
						if (leaderTyp.Medicine > 0)
						{
							text += "Medicine " + leaderTyp.Medicine + "\n";
						}
						if (leaderTyp.Researcher > 0)
						{
							text += "Researcher " + leaderTyp.Researcher + "\n";
						}
						if (leaderTyp.Megawealth > 0)
						{
							text += "Megawealth " + leaderTyp.Megawealth + "\n";
						}
						if (leaderTyp.Engineer > 0)
						{
							text += "Engineer " + leaderTyp.Engineer + "\n";
						}
						if (leaderTyp.FighterPilot > 0)
						{
							text += "FighterPilot " + leaderTyp.FighterPilot + "\n";
						}
						if (leaderTyp.Helmsman > 0)
						{
							text += "Helmsman " + leaderTyp.Helmsman + "\n";
						}
						if (leaderTyp.Ordnance > 0)
						{
							text += "Ordnance " + leaderTyp.Ordnance + "\n";
						}
						if (leaderTyp.Weaponry > 0)
						{
							text += "Weaponry " + leaderTyp.Weaponry + "\n";
						}
						if (leaderTyp.Trader > 0)
						{
							text += "Trader " + leaderTyp.Trader + "\n";
						}
						if (leaderTyp.Assasin > 0)
						{
							text += "Assasin " + leaderTyp.Assasin + "\n";
						}
						if (leaderTyp.SpyMaster > 0)
						{
							text += "SpyMaster " + leaderTyp.SpyMaster + "\n";
						}
						if (leaderTyp.Commando > 0)
						{
							text += "Commando " + leaderTyp.Commando + "\n";
						}
						if (leaderTyp.Navigator > 0)
						{
							text += "Navigator " + leaderTyp.Navigator + "\n";
						}
						if (leaderTyp.Security > 0)
						{
							text += "Security " + leaderTyp.Security + "\n";
						}
						if (leaderTyp.Diplomat > 0)
						{
							text += "Diplomat " + leaderTyp.Diplomat + "\n";
						}
						if (leaderTyp.Telepath > 0)
						{
							text += "Telepath " + leaderTyp.Telepath + "\n";
						}
						if (leaderTyp.Instructor > 0)
						{
							text += "Instructor " + leaderTyp.Instructor + "\n";
						}
						if (leaderTyp.Tactics > 0)
						{
							text += "Tactics " + leaderTyp.Tactics + "\n";
						}
						if (leaderTyp.GalacticLore > 0)
						{
							text += "GalacticLore " + leaderTyp.GalacticLore + "\n";
						}
						if (leaderTyp.Operations > 0)
						{
							text = text + "Operations " + leaderTyp.Operations + "\n";
						}
						if (leaderTyp.Famous > 0)
						{
							text = text + "Famous " + leaderTyp.Famous + "\n";
						}
					}
					// One shared tip object serves every control here, so this replaces whatever
					// text it held for pic_Planet.
					this.tip.SetToolTip(this.pic_Planet, text);
					this.tip.Active = true;
				}
			}
		}

		/// <summary>
		/// Counts the true entries in the town center's Building list and rebuilds the view only
		/// when that count differs from the number of rows in lst_Shop. For example, three true
		/// entries against two rows calls ShowSurface. ShowSurface adds one row per true entry, so
		/// after it runs the counts match.
		/// </summary>
		public void UpdateSurface()
		{
			int num = 0;
			Tribe tribe = (Tribe)this.TR[this.SpNr - 1];
			TC tC = (TC)tribe.TownCenter[this.TCNR];
			for (int i = 0; i < tC.Building.Count; i++)
			{
				if ((bool)tC.Building[i])
				{
					num++;
				}
			}
			if (num != lst_Shop.Items.Count)
			{
				ShowSurface();
				Report("Updated Surface");
			}
		}

		/// <summary>
		/// Switches the shared panel to building mode: ListMode becomes 11 and the buy button is
		/// relabelled "Scrap". lst_Shop is then refilled with one row per building the town center
		/// has.
		/// </summary>
		public void ShowSurface()
		{
			this.pan_Armatur.Show();
			this.ShowPlanetToolBar(false);
			// The shop list takes the panel's width less 190 pixels, which leaves that strip for
			// the other controls.
			this.lst_Shop.Width = this.pan_Armatur.Width - 190;
			this.lst_Shop.Show();
			this.lst_PlanetQueue.Show();
			this.cmd_SortBC.Hide();
			Tribe tribe = (Tribe)this.TR[this.SpNr - 1];
			TC tC = (TC)tribe.TownCenter[this.TCNR];
			// The star and planet are looked up here but not used in the rows below.
			StarStruct starStruct = (StarStruct)((GalaxyStruct)this.Universe.Galaxy[tC.g]).Star[tC.s];
			PlanetStruct planetStruct = (PlanetStruct)starStruct.Planet[tC.p];
			this.ListMode = 11;
			this.cmd_PlanetChange.Visible = true;
			this.cmd_PlanetBuy.Text = "Scrap";
			this.cmd_PlanetBuy.Visible = true;
			this.lst_Shop.Items.Clear();
			// The position i in Building is also the index into UT, the image index of the row and
			// the row's Tag, so all four must stay aligned.
			for (int i = 0; i < tC.Building.Count; i++)
			{
				if ((bool)tC.Building[i])
				{
					UpgradeTyp upgradeTyp = (UpgradeTyp)this.UT[i];
					ListViewItem listViewItem = new ListViewItem();
					// A cat of zero or more names the building through the Research and
					// ResearchInfo tables at [cat, lvl, subcat]. A negative cat falls back to the
					// upgrade's own Name and Info.
					if (upgradeTyp.cat >= 0)
					{
						// The second argument of Items.Add is the image index, so row images
						// follow the upgrade index.
						listViewItem = this.lst_Shop.Items.Add(this.Research[upgradeTyp.cat, upgradeTyp.lvl, upgradeTyp.subcat], i);
						listViewItem.ToolTipText = this.ResearchInfo[upgradeTyp.cat, upgradeTyp.lvl, upgradeTyp.subcat] + " Costs " + upgradeTyp.Duration + "  Maintenance " + upgradeTyp.Maintenance;
					}
					else
					{
						listViewItem = this.lst_Shop.Items.Add(upgradeTyp.Name, i);
						listViewItem.ToolTipText = string.Concat(new object[]
						{
							upgradeTyp.Name,
							":",
							upgradeTyp.Info,
							" Costs ",
							upgradeTyp.Duration,
							"  Maintenance ",
							upgradeTyp.Maintenance
						});
					}
					// The sell price shown is half of Duration, the same value the tooltip labels
					// as the cost.
					listViewItem.SubItems.Add("Sell " + (upgradeTyp.Duration / 2));
					// Tag keeps the upgrade index, so a selected row can be mapped back to UT and
					// Building.
					listViewItem.Tag = i;
				}
			}
		}

		private void pic_Planet_DoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Changing the selection in either list redraws the building view through ShowSurface.
		/// </summary>
		private void lst_PlanetBC_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSurface();
		}

		private void lst_PlanetGovernment_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSurface();
		}

		/// <summary>
		/// Closes the host/join sub-panel and gives control back to the main start panel.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			this.panel1.Enabled = true;
			this.panel2.Hide();
			PlayMOOSound();
		}

		/// <summary>
		/// While the worker is alive only the status text animates. Otherwise each call advances
		/// Step by one and widens panel1, until Step reaches 186.
		/// </summary>
		private void Phase1()
		{
			if (WorkerAlive)
			{
				if (!this.bSoundsLoaded)
				{
					// Before the sounds finish loading, the only change is "Loading.." becoming
					// "Loading...".
					if (ChatText == "Loading..")
					{
						ChatText = "Loading...";
					}
				}
				else
				{
					ChatText = "";
					// The label cycles ". → .. → ... → .. → ...", so after the first pass it
					// swings between two and three dots. Any other text, such as a status message,
					// restarts at one dot and reloads the Galaxy1 background.
					if (label1.Text == "Connecting .")
					{
						label1.Text = "Connecting ..";
					}
					else if (label1.Text == "Connecting ..")
					{
						label1.Text = "Connecting ...";
					}
					else if (label1.Text == "Connecting ...")
					{
						label1.Text = "Connecting ..";
					}
					else
					{
						label1.Text = "Connecting .";
						// The path is relative, so it resolves against the process's working
						// directory.
						this.pictureBox1.Image = Image.FromFile("Resources\\Galaxy1.jpg");
					}
				}
				return;
			}
			if (Step < 186)
			{
				// At Step 20 the form is shown. Sound is set up and the intro sound played only
				// once, guarded by bIntro.
				if (Step == 20)
				{
					Show();
					if (!this.bIntro)
					{
						tmph = (int)Handle;
						InitDirectSound(tmph);
						PlayLobbySound(MOMsound);
						this.bIntro = true;
					}
					this.cmd_StartPanelCont.Focus();
					this.cmd_StartPanelCont.Select();
				}
				// A negative Step only counts up toward zero without moving the panel, which
				// delays the slide-in.
				if (Step >= 0)
				{
					Step++;
					if (Step > 187)
					{
						Step = 187;
					}
					// Left is computed from the current Right before Width changes, so the right
					// edge stays fixed and the panel grows leftward. For example, with Right 800
					// and Step 50, Left becomes 750 and Width 50.
					this.panel1.Left = this.panel1.Right - Step;
					this.panel1.Width = Step;
					this.panel1.Visible = true;
					this.panel1.Show();
				}
				else
				{
					Step++;
				}
			}
			else
			{
				// From Step 186 on, panel1 is only kept visible and its size is no longer touched.
				this.panel1.Show();
			}
		}

		private void Phase2()
		{
			// Nothing runs until SpNr has a player number above zero.
			if (SpNr > 0)
			{
				if (bOffline)
				{
					label1.Text = "Disconnected from Server !";
				}
				else if (bLoading)
				{
					label1.Text = VersionText + " Client loading..";
				}
				else if (SpAnz > 0)
				{
					label1.Text = string.Concat(new object[]
					{
						VersionText,
						" Client ",
						SpNr,
						" of ",
						SpAnz,
						" on server at ",
						txt_IPAdr.Text
					});
				}
				else
				{
					label1.Text = string.Concat(new object[]
					{
						VersionText,
						" Client ",
						SpNr,
						" on server at ",
						txt_IPAdr.Text
					});
				}
				// First pass: creates the NewGame window and stores the same default settings in
				// both Universe and NG through chained assignments, so the comparison below starts
				// out equal. It then returns without polling.
				if (NG == null)
				{
					NG = new NewGame();
					NG.Owner = this;
					NG.NewGameAge = (this.Universe.Age = 2);
					NG.NewGameAntarans = (this.Universe.Antarans = 1);
					NG.NewGameDiff = (this.Universe.Difficulty = 1);
					NG.NewGameEvents = (this.Universe.Events = 1);
					NG.NewGamePlayers = (this.Universe.Players = 2);
					NG.NewGameSize = (this.Universe.Size = 2);
					NG.NewGameTactical = (this.Universe.Tactical = 1);
					NG.NewGameTech = (this.Universe.TechLevel = 2);
					NG.Show();
					NG.ShowSettings();
					// With TEST above 1, the window starts in State 4 and is accepted without user
					// input.
					if (TEST > 1)
					{
						NG.State = 4;
					}
					cmd_OK.Text = "Cancel";
					cmd_OK.Show();
					this.pan_Armatur.Show();
					return;
				}
				if (ChatText.Length > 0)
				{
					label1.Text = ChatText;
				}
				// A ChatState of 2 clears the dialog's chat text and resets ChatState to 0.
				if (this.NG.ChatState == 2)
				{
					NG.ChatState = 0;
					NG.ChatText = "";
				}
				// Chat controls appear only when more than one player is counted, and label1 only
				// when exactly one player is counted.
				this.NG.txt_NewGameChat.Visible = (SpAnz > 1);
				this.NG.cmd_chatIntro.Visible = (SpAnz > 1);
				this.NG.label1.Visible = (SpAnz == 1);
				NG.bconnected = (SpAnz > 0);
				switch (NG.State)
				{
					// State -1 leaves setup: hosted SpaceNet games drop their listing, and Phase
					// is set to 12 before Close.
					case -1:
						NG.Hide();
						if (GameMode == 1 && bSpaceNet)
						{
							this.lobby.DeleteGameIP();
						}
						Phase = 12;
						Close();
						break;
					// If Universe now differs from NG's copy, the copy is refreshed and shown
					// again. An acceptance already given in State 4 is withdrawn: State returns to
					// 0, the accept button reappears and bIamReadyNow is cleared. If nothing
					// changed and State is 4, the player is marked ready.
					case 0:
					case 4:
						if (NG.NewGameAge != this.Universe.Age || NG.NewGameAntarans != this.Universe.Antarans ||
							NG.NewGameDiff != this.Universe.Difficulty || NG.NewGameEvents != this.Universe.Events ||
							NG.NewGamePlayers != this.Universe.Players || NG.NewGameSize != this.Universe.Size ||
							NG.NewGameTactical != this.Universe.Tactical || NG.NewGameTech != this.Universe.TechLevel)
						{
							NG.NewGameAge = this.Universe.Age;
							NG.NewGameAntarans = this.Universe.Antarans;
							NG.NewGameDiff = this.Universe.Difficulty;
							NG.NewGameEvents = this.Universe.Events;
							NG.NewGamePlayers = this.Universe.Players;
							NG.NewGameSize = this.Universe.Size;
							NG.NewGameTactical = this.Universe.Tactical;
							NG.NewGameTech = this.Universe.TechLevel;
							NG.ShowSettings();
							if (NG.State == 4)
							{
								NG.State = 0;
								NG.cmd_NewGameAccept.Visible = true;
								this.bIamReadyNow = false;
								PlayLobbySound(Apertsound);
								break;
							}
							break;
						}
						else if (NG.State == 4)
						{
							this.bIamReadyNow = true;
							if (GameMode == 1 && bSpaceNet)
							{
								this.lobby.DeleteGameIP();
							}
							break;
						}
						else
						{
							break;
						}
					// State 3 is reset to 0 on the next poll.
					case 3:
						NG.State = 0;
						break;
				}
			}
		}

		/// <summary>
		/// Runs the race screens in sequence. It creates SelectRace first; once SR.State passes 13
		/// it opens either the custom race dialog (State 14) or, for a chosen MyRace, SelectBanner;
		/// banner State 9 then opens RulerName. Each screen swaps the background image.
		/// </summary>
		private void Phase3()
		{
			if (SpNr > 0)
			{
				if (bOffline)
				{
					label1.Text = "Disconnected from Server !";
				}
				else if (SpAnz > 0)
				{
					label1.Text = string.Concat(new object[]
					{
						VersionText,
						" Client ",
						SpNr,
						" of ",
						SpAnz
					});
				}
				else
				{
					label1.Text = string.Concat(new object[]
					{
						VersionText,
						" Client ",
						SpNr
					});
				}
				if (SR == null)
				{
					NG.Hide();
					SR = new SelectRace();
					SR.Owner = this;
					if (Universe.Difficulty == 1)
					{
						SR.label2.Show();
					}
					SR.Show();
					if (TEST > 1)
					{
						SR.State = 1;
					}
					this.pictureBox1.Image = Image.FromFile("Resources\\bg5.jpg");
					return;
				}
				if (ChatText.Length > 0)
				{
					label1.Text = ChatText;
				}
				if (SR.ChatState == 2)
				{
					SR.ChatState = 0;
					SR.ChatText = "";
				}
				this.SR.txt_NewGameChat.Visible = (SpAnz > 1);
				if (SR.State > 13)
				{
					SR.Hide();
					if (SR.State == 14)
					{
						if (custom == null)
						{
							custom = new CustomRace1();
							this.custom.cb_RacePicture.Items.Clear();
							// The race picture combo is filled with TribeName entries 0 to 12.
							for (int i = 0; i < 13; i++)
							{
								this.custom.cb_RacePicture.Items.Add(TribeName[i]);
							}
						}
						// The custom dialog is hidden once its done flag is set and shown on every
						// poll before that.
						if (custom.done)
						{
							custom.Hide();
						}
						else
						{
							this.custom.Show();
						}
					}
					else if (MyRace > 0)
					{
						if (SB == null)
						{
							SB = new SelectBanner();
							SB.Owner = this;
							SB.race = MyRace;
							this.pictureBox1.Image = Image.FromFile("Resources\\Galaxy3.jpg");
							SB.Show();
							SB.ShowBanner();
							if (TEST > 1)
							{
								SB.State = 1;
								return;
							}
						}
						else
						{
							if (SB.ChatState == 2)
							{
								SB.ChatState = 0;
								SB.ChatText = "";
							}
							this.SB.txt_NewGameChat.Visible = (SpAnz > 1);
							// A banner State of 0 redraws the banner on every poll.
							if (SB.State == 0)
							{
								SB.ShowBanner();
							}
							if (SB.State == 9)
							{
								SB.Hide();
								if (RN == null)
								{
									RN = new RulerName();
									RN.Owner = this;
									// Leader names are grouped five per race: race 3 starts at
									// index 10, and RandNext(5) adds an offset to that start.
									RN.RName = LeaderName[(MyRace - 1) * 5 + RandNext(5)];
									RN.Portrait = MyRace - 1;
									RN.pic_RaceDescription.BackgroundImage = Image.FromFile("Resources\\RaceDescription" + MyRace + ".jpg");
									this.pictureBox1.Image = Image.FromFile("Resources\\Galaxy2.jpg");
									RN.Show();
									if (MyRace > 0)
									{
										this.RN.pic_Ruler1.BackgroundImage = this.rac.img_Diplomat.Images[MyRace - 1];
									}
									if (TEST > 1)
									{
										RN.RName = "Test " + TEST;
										RN.State = 1;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Moves the ruler name dialog from State 2 to State 3 and hides it, so this hand-off
		/// happens only once. It also mirrors any chat text into label1.
		/// </summary>
		private void Phase4()
		{
			if (RN != null)
			{
				if (this.RN.State == 2)
				{
					this.RN.State = 3;
					if (RN.Visible)
					{
						RN.Hide();
					}
				}
			}
			if (ChatText.Length > 0)
			{
				this.label1.Text = ChatText;
			}
		}

		/// <summary>
		/// Setting Step to 187 puts Phase1 past its 186 limit at once, ending the slide without
		/// resizing panel1.
		/// </summary>
		private void pictureBox2_Click(object sender, EventArgs e)
		{
			Step = 187;
		}

		/// <summary>
		/// Only a close started by the user sets Phase 12 and calls SayBye; other close reasons
		/// skip both.
		/// </summary>
		private void ClientGUI1_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Phase = 12;
				SayBye();
			}
		}

		private void checkBoxPause_CheckedChanged(object sender, EventArgs e)
		{
			this.bPause = this.checkBoxPause.Checked;
		}

		/// <summary>
		/// Opens ServerForm1 and, if no address was typed, uses the selected entry of comboBoxIP.
		/// The server is started only if bServerStarted is false, then bHost is set before
		/// StartGame runs.
		/// </summary>
		public void HostGame()
		{
			this.sf = new ServerForm1();
			this.sf.Show();
			if (this.txt_IPAdr.Text == string.Empty)
			{
				this.txt_IPAdr.Text = (string)this.comboBoxIP.Items[this.comboBoxIP.SelectedIndex];
			}
			this.sf.SetIPText(this.txt_IPAdr.Text);
			PlayMOOSound();
			if (!this.bServerStarted)
			{
				this.sf.StartServer();
				System.Threading.Thread.Sleep(200);
			}
			this.bHost = true;
			this.StartGame();
			this.panel2.Hide();
			this.panel1.Hide();
		}

		private void button3_Click(object sender, EventArgs e)
		{
			this.bSpaceNet = false;
			this.HostGame();
		}

		/// <summary>
		/// Keeps panel1 vertically centred at 175 pixels high, with panel2 just left of it and 36
		/// pixels lower.
		/// </summary>
		private void ClientGUI1_SizeChanged(object sender, EventArgs e)
		{
			this.panel1.Top = this.Height / 2 - 88;
			this.panel1.Height = 175;
			this.panel2.Left = this.panel1.Left - this.panel2.Width;
			this.panel2.Top = this.panel1.Top + 36;
		}

		private void cmd_StartPanelCont_Click(object sender, EventArgs e)
		{
			this.PlayMOOSound();
			this.Step = 183;

			this.GameMode = 1;
			// The chained assignment puts the same address into both IP and the text box.
			IP =this.txt_IPAdr.Text = "127.0.0.1";
			
			this.bSpaceNet = false;

			this.HostGame();

		}

		/// <summary>
		/// Opens the lobby, creating it on first use, and copies the address list and selection
		/// into it. It disables panel1 and sets Phase to 0.
		/// </summary>
		private void cmd_StartPanelLoad_Click(object sender, EventArgs e)
		{
			if (this.lobby == null)
			{
				this.lobby = new Lobby1();
			}
			this.lobby.Owner = this;
			this.lobby.comboBoxIP.Items.Clear();
			for (int i = 0; i < this.comboBoxIP.Items.Count; i++)
			{
				this.lobby.comboBoxIP.Items.Add(this.comboBoxIP.Items[i]);
			}
			this.lobby.comboBoxIP.SelectedIndex = this.comboBoxIP.SelectedIndex;
			this.Step = 183;
			this.panel1.Enabled = false;
			this.panel2.Hide();
			PlayMOOSound();
			this.lobby.Status = 0;
			this.lobby.Show();
			this.label1.Text = "entering SpaceTribes.Net..";
			this.label1.Refresh();
			this.Phase = 0;
		}

		private void cmd_StartPanelStart_Click(object sender, EventArgs e)
		{
			PlayMOOSound();
			// Step 183 fixes panel1's width here; Phase1 then carries it on to 186.
			this.Step = 183;
			this.panel1.Left = this.panel1.Right - this.Step;
			this.panel1.Width = this.Step;
			this.panel1.Enabled = false;
			this.panel2.Left = this.panel1.Left - this.panel2.Width;
			this.panel2.Top = this.panel1.Top + 30;
			this.panel2.Show();
			this.cmd_Host.Select();
			this.cmd_Host.Show();
			this.cmd_Start.Hide();
			this.comboBoxIP.Show();
			this.GameMode = 1;
			// The selected address is copied into the text box; this assumes comboBoxIP has a
			// selection.
			this.txt_IPAdr.Text = (string)this.comboBoxIP.Items[this.comboBoxIP.SelectedIndex];
		}
		/// <summary>
		/// Sets up the join sub-panel: GameMode 2, the Start button instead of Host, and no address
		/// list, so the address is typed or loaded from file.
		/// </summary>
		public void JoinGame()
		{
			this.panel1.Enabled = false;
			this.Step = 183;
			this.panel1.Left = this.panel1.Right - this.Step;
			this.panel1.Width = this.Step;
			this.panel1.Enabled = false;
			this.panel2.Left = this.panel1.Left - this.panel2.Width;
			this.panel2.Top = this.panel1.Top + 36;
			this.panel2.Show();
			this.cmd_Host.Hide();
			this.cmd_Start.Show();
			this.cmd_Start.Select();
			this.comboBoxIP.Hide();
			this.GameMode = 2;
			PlayMOOSound();
		}
		private void cmd_StartPanelJoin_Click(object sender, EventArgs e)
		{
			PlayMOOSound();
			this.JoinGame();
			// This default is kept when JoinIP.txt is missing, empty or unreadable; otherwise the
			// file's first line replaces it.
			string text = "192.168.2.1";
			try
			{
				using (StreamReader streamReader = new StreamReader("JoinIP.txt"))
				{
					string text2;

					if ((text2 = streamReader.ReadLine()) != null)
					{
						this.Report("JoinIP" + text2);
						text = text2;
					}
				}
			}
			catch (Exception)
			{
				Report("The JoinIP file could not be read.");
			}
			this.txt_IPAdr.Text = text;
		}

		/// <summary>
		/// Starts the client game and then writes the used address to JoinIP.txt, overwriting any
		/// earlier contents, so the next join can read it back. A write failure is only reported.
		/// </summary>
		private void ClientGame()
		{
			PlayMOOSound();
			StartGame();
			panel1.Hide();
			panel2.Hide();
			try
			{
				string text = "JoinIP.txt";
				FileStream fileStream = new FileStream(text, FileMode.Create, FileAccess.Write);
				StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.Default);
				streamWriter.WriteLine(this.txt_IPAdr.Text);
				streamWriter.Flush();
				streamWriter.Close();
			}
			catch (Exception ex)
			{
				Report("Error saving JoinIP.txt" + ex.Message);
			}
		}

		public void cmd_StartGame_Click(object sender, EventArgs e)
		{
			this.bSpaceNet = false;
			// An empty address stops here with a message box and no connection is attempted.
			if (this.txt_IPAdr.Text == string.Empty)
			{
				MessageBox.Show("Please enter the Game Server IP !", "Not enough data to analyze object");
			}
			else
			{
				ClientGame();
			}
		}

		private void cmd_StartPanelHall_Click(object sender, EventArgs e)
		{
			PlayMOOSound();
			this.ShowHallOfFame();
		}

		private void cmd_StartPanelQuit_Click(object sender, EventArgs e)
		{
			panel1.Hide();
			PlayMOOSound();
			// Phase is set to 12 before Close, as on the other exit paths.
			Phase = 12;
			Close();
		}

		private void comboBoxIP_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Keeps the text box and status label in step with the chosen address.
			this.txt_IPAdr.Text = this.comboBoxIP.Items[this.comboBoxIP.SelectedIndex].ToString();
			this.label1.Text = this.VersionText + " at " + this.txt_IPAdr.Text;
		}

		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Shuts down in order: shows the farewell text, sets Phase 12, waits 500 ms, stops the
		/// worker, releases input, says goodbye, closes DirectX, waits again and closes the form.
		/// An exception ends the sequence silently, so the steps after it are skipped.
		/// </summary>
		public void Quit()
		{
			try
			{
				this.label1.Text = (this.ChatText = "Thank you for playing Master of Organia " + this.VersionText);
				this.label1.Show();
				PlayMOOSound();
				this.Phase = 12;
				this.C.Show();
				System.Threading.Thread.Sleep(500);
				this.WorkerAlive = false;
				FreeDirectInput();
				SayBye();
				this.D.Hide();
				this.CloseDX();
				System.Threading.Thread.Sleep(500);
				this.Close();
			}
			catch
			{
			}
		}

		private void button3_Click_1(object sender, EventArgs e)
		{
			PlayMOOSound();
			this.Quit();
		}

		private void pictureBox1_Click(object sender, EventArgs e)
		{
			this.Step = 183;
		}

		private void cmd_StartPanelStart_MouseEnter(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Orange;
			((Button)sender).Focus();
			// The hover handlers all follow one pattern: highlight in orange, take focus and show
			// a tooltip. The matching leave handler restores black text and switches the shared
			// tip off.
			this.tip.SetToolTip((Button)sender, "Start Game generates a fresh galaxy for you to explore. Once you click\nthis option, the Network Setup screen appears.");
			this.tip.Active = true;
		}

		private void cmd_StartPanelStart_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void cmd_StartPanelStart_MouseLeave(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Black;
			this.tip.Active = false;
		}

		private void cmd_Host_MouseEnter(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Orange;
			((Button)sender).Focus();
			this.tip.SetToolTip((Button)sender, "Before you can actually start building your empire and rampaging around\nthe galaxy, there are a few decisions you need to make. The overall tenets\nof the galaxy must meet with your approval, and you need to choose which\nof the several races you want to rule.\nWhen you start a new game, you’re taken to the Game Setup screen.");
			this.tip.Active = true;
		}

		private void cmd_Host_MouseLeave(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Black;
			this.tip.Active = false;
		}

		private void cmd_Start_MouseEnter(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Orange;
			((Button)sender).Focus();
			this.tip.SetToolTip((Button)sender, "Before you can actually join building your empire and rampaging around\nthe galaxy, there are a few decisions you need to make. The overall tenets\nof the galaxy must meet with your approval, and you need to choose which\nof the several races you want to rule.\nWhen you start a new game, you’re taken to the Game Setup screen.");
			this.tip.Active = true;
		}

		private void cmd_Start_MouseLeave(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Black;
			this.tip.Active = false;
		}

		private void cmd_StartPanelJoin_MouseEnter(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Orange;
			((Button)sender).Focus();
			this.tip.SetToolTip((Button)sender, "Joins a game of a waiting server. Once you click\nthis option, the Network Setup screen appears.");
			this.tip.Active = true;
		}

		private void cmd_StartPanelJoin_MouseLeave(object sender, EventArgs e)
		{
			((Button)sender).ForeColor = Color.Black;
			this.tip.Active = false;
		}


	}
}
