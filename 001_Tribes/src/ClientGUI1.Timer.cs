//--------------------------------------------------------------------------------------------
//
// Hauptfenster.. im Designer editierbar.
//--------------------------------------------------------------------------------------------

using System;
using Tribes;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace Tribes
{
	/// <summary>
	/// ClientGUI1 ist die Programmhauptklasse
	///
	/// Hier laufen Fenster, Benutzereingaben, Startup, Aufrufe aller Art, also alles zusammen
	///
	/// </summary>

	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		//-----------------------------------------------------------------------------------------
		//
		// Uodate Ruler Status Panel
		//
		//-----------------------------------------------------------------------------------------

		void UpdateArmatur2(bool bRefresh)
		{
			if( SpNr==0 ) return;

			Tribe T=((Tribe)TR[SpNr-1]);

			// Round counts tenths: the whole part is 3500 plus Round/10 and the digit after the
			// dot is Round%10, so Round 123 shows " 3512.3".
			txt_Round.Text=" "+(3500+Round/10)+"."+(Round%10);

			// One font and three brushes are shared by every panel below: white for normal values,
			// red for negative ones, green for stored research. All four are disposed together
			// after the last panel is drawn.
			Font f1=new Font("Arial",9,FontStyle.Bold);
			SolidBrush f1Brush1=new SolidBrush(Color.White);
			SolidBrush f1Brush2=new SolidBrush(Color.Red);
			SolidBrush f1Brush3=new SolidBrush(Color.Green);

			// Each panel is repainted only when one of its cached old values differs from the
			// tribe's current value, or when bRefresh forces it. The cache is written after
			// drawing, so the next call skips unchanged panels. Refresh clears the previous text
			// first, because text drawn through CreateGraphics is not kept by the control and
			// would otherwise pile up.
			if( oldbc!=T.BC||oldbcnew!=T.BCNew||bRefresh)
			{
				pic_BC.Refresh();
				Graphics g1=pic_BC.CreateGraphics();
				float top=10,left=40;
				StringFormat drawFormat1=new StringFormat();
				string text="";

				// Leading spaces pad the text to at least seven characters so short values move
				// right; e.g. 50 gives "50 BC", padded to "  50 BC". DrawString takes x before y,
				// so top (10) is the horizontal offset and left+4 the vertical one.
				text=""+T.BC+" BC";
				while(text.Length<7) text=" "+text;
				g1.DrawString(text,f1,(Brush)f1Brush1, top,left+4, drawFormat1);

				// Zero and positive change gets a "+" in white; a negative value already carries
				// its minus sign and is drawn in red.
				if( T.BCNew>=0 )
				{
					text="+ "+T.BCNew+" BC";
					while(text.Length<7) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush1, top,left+16, drawFormat1);
				}
				else
				{
					text=""+T.BCNew+" BC";
					while(text.Length<7) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush2, top,left+16, drawFormat1);
				}
				g1.Dispose();

				oldbc=T.BC;
				oldbcnew=T.BCNew;
			}

			if( oldCPTotal!=T.CommandPointsTotal||oldCPUsed!=T.CommandPointsUsed||bRefresh)
			{
				pic_Command.Refresh();
				Graphics g1=pic_Command.CreateGraphics();
				float top=10,left=57;
				StringFormat drawFormat1=new StringFormat();
				string text="";

				// Free points are total minus used: total 10 with 12 used gives "-2 (10)" in red,
				// while total 10 with 4 used gives "+6 (10)" in white. Both are padded to nine
				// characters.
				if( T.CommandPointsTotal-T.CommandPointsUsed<0 )
				{
					text=""+(T.CommandPointsTotal-T.CommandPointsUsed)+" ("+T.CommandPointsTotal+")";
					while(text.Length<9) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush2, top,left, drawFormat1);
				}
				else
				{
					text="+"+(T.CommandPointsTotal-T.CommandPointsUsed)+" ("+T.CommandPointsTotal+")";
					while(text.Length<9) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush1, top,left, drawFormat1);
				}
				g1.Dispose();
				oldCPTotal=T.CommandPointsTotal;
				oldCPUsed=T.CommandPointsUsed;
			}

			if( oldFood!=T.Food||bRefresh )
			{
				pic_Food.Refresh();
				Graphics g1=pic_Food.CreateGraphics();
				float top=10,left=57;
				StringFormat drawFormat1=new StringFormat();
				string text;
				// Negative food keeps its own minus sign and is drawn red; zero or more gets a "+"
				// and is drawn white, padded to seven characters.
				if( T.Food<0 )
				{
					text=""+T.Food;
					while(text.Length<7) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush2, top,left, drawFormat1);
				}
				else
				{
					text="+"+T.Food;
					while(text.Length<7) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush1, top,left, drawFormat1);
				}
				g1.Dispose();
				oldFood=T.Food;
			}

			if( oldFreighterTotal!=T.FreighterTotal||oldFreighterUsed!=T.FreighterUsed||bRefresh)
			{
				pic_Freighter.Refresh();
				Graphics g1=pic_Freighter.CreateGraphics();
				float top=10,left=57;
				StringFormat drawFormat1=new StringFormat();
				string text="";

				// Same layout as command points: free freighters with sign, then the total in
				// brackets. Red is used when more freighters are in use than exist.
				if( T.FreighterTotal-T.FreighterUsed<0 )
				{
					text=""+(T.FreighterTotal-T.FreighterUsed)+" ("+T.FreighterTotal+")";
					while(text.Length<9) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush2, top,left, drawFormat1);
				}
				else
				{
					text="+"+(T.FreighterTotal-T.FreighterUsed)+" ("+T.FreighterTotal+")";
					while(text.Length<9) text=" "+text;
					g1.DrawString(text,f1,(Brush)f1Brush1, top,left, drawFormat1);
				}
				g1.Dispose();
				oldFreighterTotal=T.FreighterTotal;
				oldFreighterUsed=T.FreighterUsed;
			}

			// A change of ResearchBonus alone also forces a repaint, because the bonus counts
			// towards the current project and the estimate below depends on it.
			if( oldResearch!=T.Research||oldResearchNow!=T.ResearchNow||bRefresh||T.ResearchBonus!=OldResearchBonus)
			{
				pic_Research.Refresh();
				Graphics g1=pic_Research.CreateGraphics();
				float top=10,left=34;
				StringFormat drawFormat1=new StringFormat();
				string text="";
				// The estimate appears only while a category is chosen and research plus bonus is
				// still below the cost of that category's next level. ResearchCost is indexed by
				// the current upgrade level and the category. ResearchNow must also be positive,
				// which keeps the division below from dividing by zero.
				if( T.ResearchCategory>=0 &&
					T.Research+T.ResearchBonus<ResearchCost[T.Upgrades[T.ResearchCategory],T.ResearchCategory] &&
					T.ResearchNow>0 )
				{
					// Integer division rounds down: cost 100, research 30, bonus 10 and 25 per
					// turn give (100-30-10)/25 = 2, shown as "~2 turns". When less than one turn's
					// output remains, the quotient is 0 and "Breakthrough" is drawn in a smaller
					// font instead.
					int RunTime=(ResearchCost[T.Upgrades[T.ResearchCategory],T.ResearchCategory]-T.Research-T.ResearchBonus)/T.ResearchNow;
					if( RunTime>0 )
					{
						text="~"+RunTime+" turns";
						while(text.Length<7) text=" "+text;
						g1.DrawString(text,f1,(Brush)f1Brush1, top-5,left+12, drawFormat1);
					}
					else
					{
						text="Breakthrough";
						Font f2=new Font("Arial",7,FontStyle.Bold);
						g1.DrawString(text,f2,(Brush)f1Brush1, 1,left+12, drawFormat1);
						f2.Dispose();
					}
				}
				text=""+T.ResearchNow+" RP";
				while(text.Length<7) text=" "+text;
				g1.DrawString(text,f1,(Brush)f1Brush1, top,left+24, drawFormat1);

				// With no category chosen, the points gathered so far (research plus bonus) are
				// drawn in green on the top line, so the player sees what waits to be spent. A
				// bonus shows here only on the call where it changes, unless Research itself is
				// above zero.
				if( T.ResearchCategory<0 )
				{
					if( (T.ResearchBonus!=OldResearchBonus && T.ResearchBonus>0)|| T.Research>0 )
					{
						text="("+(T.ResearchBonus+T.Research)+" RP)";
						while(text.Length<7) text=" "+text;
						g1.DrawString(text,f1,(Brush)f1Brush3, top,left, drawFormat1);
					}
				}
				g1.Dispose();
				oldResearch=T.Research;
				oldResearchNow=T.ResearchNow;
				OldResearchBonus=T.ResearchBonus;
			}

			f1.Dispose();
			f1Brush1.Dispose();
			f1Brush2.Dispose();
			f1Brush3.Dispose();

 			// Assistant
			if( !r3.Visible && AssistantRound+10<Round && T.ResearchCategory==-1 && !T.bGameOver)
			{
				// The assistant starts only while r3 is hidden, more than ten rounds after its
				// last appearance, with no research chosen and the game still running. With stored
				// points it switches to mode 0 and starts a countdown at 81, unless a countdown is
				// already under way.
				if( T.Research>0 || T.ResearchBonus>0 )
				{
					AssistantMode=0;
					if( AsssistantTimer<=0 )
					{
						AsssistantTimer=81;
						AssistantRound=Round;
					}
				}
			}

			// The countdown advances by one per call and stops while paused. On the tick it
			// reaches 80 the picture is loaded and shown. It slides in from 79 to 65, calls up
			// research at 50, slides out from 15 to 1 and is hidden at 0, when the mode is reset
			// to -1.
			if( AssistantMode>=0 || AsssistantTimer<=80)
			{
				if( !bPause )
				{
					if( !r3.Visible )
					{
						if( AsssistantTimer>0 ) AsssistantTimer--;
					}
					else
					{
						// While r3 is visible the countdown only runs down to 49. The assistant
						// therefore stays on screen after the research bar is shown at 50, until
						// r3 is closed.
						if( AsssistantTimer>49) AsssistantTimer--;	// wait before opening Research Dialog
					}

					if( AsssistantTimer<=0 )
					{
						pic_Assistant.Visible=false;
						AssistantMode=-1;
					}

					// The picture file is picked by mode and by race, numbered Race+1. The anchor
					// change runs at most once, because afterwards the anchor is already None and
					// the height test no longer passes.
					if( AsssistantTimer==80 )
					{
						pic_Assistant.Left=144;
						if( pan_Armatur2.Height>980 && pic_Assistant.Anchor!=AnchorStyles.None )
						{
							pic_Assistant.Anchor=AnchorStyles.None;
							pic_Assistant.Top-=282;
							pic_Assistant.Height=280;
						}

						switch(AssistantMode)
						{
							case 0:	// Researcher
								pic_Assistant.Image=Image.FromFile("Resources\\Scientist"+(T.Race+1)+".jpg");
							break;
							case 1:	// Trooping
								pic_Assistant.Image=Image.FromFile("Resources\\Trooper"+(T.Race+1)+".jpg");
							break;
							case 2:
								pic_Assistant.Image=Image.FromFile("Resources\\SpyReport"+(T.Race+1)+".jpg");
							break;
						}
						pic_Assistant.Visible=true;
					}

					// The slide-in moves five pixels per tick: timer 79 gives Left 2+14*5+19 = 91,
					// and timer 65 gives Left 21.
					if( AsssistantTimer>=65 && AsssistantTimer<80)
					{
						pic_Assistant.Left=2+(AsssistantTimer-65)*5+19;
					}

					// The message is added only if the player has still not chosen a category by
					// this point; the research bar is shown either way.
					if( AsssistantTimer==50)
					{
						if (T.ResearchCategory == -1)
							AddMsg("Select new Research");
						ShowResearchBar();
					}

					// The slide-out mirrors the slide-in: timer 15 gives Left 21 and timer 1 gives
					// Left 91, and at 0 the picture is hidden.
					if( AsssistantTimer>0 && AsssistantTimer<=15)
					{
						pic_Assistant.Left=2+(15-AsssistantTimer)*5+19;
					}

				}
			}

			// Elections
			if( Elections>0 && !T.bGameOver)
			{
				// The election window is filled and placed only while it is hidden. Once shown,
				// only the counters below are rewritten on each call. candidate1 and candidate2
				// index TR directly, without the -1 used for SpNr.
				if( !ele.Visible)
				{
					if( candidate1>0 || candidate2>0 )
					{
						Tribe T1=(Tribe)TR[candidate1];
						Tribe T2=(Tribe)TR[candidate2];

						ele.lbl_Candidate1.Text=T1.LeaderName;
						ele.lbl_Candidate2.Text=T2.LeaderName;
						if( PlanetsMax1==0 ) ele.lbl_Votes1.Text="no votes";
						else ele.lbl_Votes1.Text=PlanetsMax1+" votes";
						if( PlanetsMax2==0 ) ele.lbl_Votes2.Text="no votes";
						else ele.lbl_Votes2.Text=PlanetsMax2+" votes";

						ele.pic_Candidate1.Image=img_Heros.Images[1+T1.Race];
						ele.pic_Candidate2.Image=img_Heros.Images[1+T2.Race];
						ele.cmd_Vote1.Text=T1.TribeName;
						ele.cmd_Vote2.Text=T2.TribeName;

						ele.cmd_Vote0.Show();
						ele.cmd_Vote1.Show();
						ele.cmd_Vote2.Show();

						ele.Left=19;
						// The window is stacked above the first visible lower window, checked in
						// the order col, lea, rac, mod; if none is visible it sits directly above
						// pan_Armatur.
						if( col.Visible )
							ele.Top=C.Bottom-pan_Armatur.Height-col.Height-ele.Height;
						else if( lea.Visible)
							ele.Top=C.Bottom-pan_Armatur.Height-lea.Height-ele.Height;
						else if( rac.Visible)
							ele.Top=C.Bottom-pan_Armatur.Height-rac.Height-ele.Height;
						else if( mod.Visible)
							ele.Top=C.Bottom-pan_Armatur.Height-mod.Height-ele.Height;
						else
							ele.Top=C.Bottom-pan_Armatur.Height-ele.Height;

						ele.Show();
					}
				}
				// These labels are rewritten on every call, so the abstain button shows the
				// current value of Elections as it changes.
				ele.cmd_Vote0.Text="Abstain "+Elections;
				ele.lbl_Votes1.Text=PlanetsMax1+" votes";
				ele.lbl_Votes2.Text=PlanetsMax2+" votes";
				ele.lbl_VotesTotal.Text=PlanetsTotal+" Planets";

			}
			else if( ele.Visible) ele.Hide();

			// The slider follows the square root of FastSpeed, so FastSpeed 16 sets it to 4. For a
			// non-square such as 10, the root 3.16 never equals 3, so the value 3 is assigned
			// again on every call. FastSpeed of zero or less leaves the slider alone.
			if( FastSpeed>0 )
			if( Math.Sqrt(FastSpeed)!=trackBar_Time.Value )
					trackBar_Time.Value=(int)Math.Sqrt(FastSpeed);
		}

		///============================================================
		/// Soundtrack abspielen bei aktuellen Ereignissen?
		///============================================================
		void SoundAffairs()
		{

		}

		///============================================================
		/// Netzwerkverwaltung
		///============================================================
		void PhaseL()
		{
			// Status 1 joins as client and status 2 hosts as server. Both set Phase to 1 so the
			// next tick loads star data. Status 3 starts a local game through panel1. Any other
			// status changes nothing, so the tick keeps calling here while Phase stays 0.
			switch( lobby.Status )
			{
				case 1:	// Jump into custom server
						GameMode=2;	// Client
						lobby.Hide();
						txt_IPAdr.Text=IP;
						panel1.Hide();
						Phase=1;
						bSpaceNet=true;

						ClientGame();
						break;
				case 2:	// Custom Server
						GameMode=1;	// Server
						lobby.Hide();
						txt_IPAdr.Text=IP;
						panel1.Hide();
						Phase=1;
						bSpaceNet=true;

						HostGame();
						break;
				case 3:	// Local Game
						bSpaceNet=false;	// SCHADE
						Phase=1;
						lobby.Hide();
						panel1.Enabled=true;
						panel1.Show();
						break;
			}
		}

		///============================================================
		/// Der Game-Thread
		///============================================================
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// The tick dispatches on Phase and runs once per timer interval. Most phases also
			// mirror ChatText into label1 when it is not empty.
			int ints=0;
			// Die Blasprechen
			if( Round<2 && Phase>=9 )
			{
				ints=100;
				if( introblactr/ints<introbla.Length && introblactr%ints<introbla[introblactr/ints].Length)
				{
					Font f1=new Font("Alien Encounters",12,FontStyle.Regular);
					Graphics g=pictureBox1.CreateGraphics();
					// The same character is drawn three times with small offsets, darkest first,
					// so the brightest copy lands on top with a shadow behind it.
					g.DrawString(introbla[introblactr/ints].Substring(introblactr%ints,1),f1,Brushes.DarkGreen,13+(introblactr%ints)*14,102+(introblactr/ints)*32);
					g.DrawString(introbla[introblactr/ints].Substring(introblactr%ints,1),f1,Brushes.Green,11+(introblactr%ints)*14,101+(introblactr/ints)*32);
					g.DrawString(introbla[introblactr/ints].Substring(introblactr%ints,1),f1,Brushes.GreenYellow,10+(introblactr%ints)*14,100+(introblactr/ints)*32);
					g.Dispose();
					f1.Dispose();
				}
				introblactr++;
			}

			switch(Phase)
			{
				case -1:
						// Phase -1 joins a game and moves straight to phase 1 on the same tick.
						panel1.Show();
						JoinGame();
						Phase=1; // Alles klar, geht jetzt los
						break;
				case 0: // Choose LAN or isp?
						PhaseL();
						break;
				case 1: // Einleitung - Lade Sternendaten vom Server
						if( ChatText.Length>0 )
						{
							label1.Text=ChatText;
						}
						ShowPlanetToolBar(false);
						ShowButtons(false);
						r2.Hide();
						Phase1();

						break;
				case 2: // Einleitung 2 - Browsing mit Viewer (leider lahm)
							if (ChatText.Length>0)
							{
								label1.Text=ChatText;
							}
						D.Hide();
						Phase2();

						break;
				case 3: // Einleitung 3 - Entscheide dich für ein Volk
						if( ChatText.Length>0 )
						{
							label1.Text=ChatText;
						}
						Phase3();

						break;
				case 4:	// Einleitung 4 - allgemeines Standby (eigentlich ueberfluessig)
						if( ChatText.Length>0 )
						{
							label1.Text=ChatText;
						}
						Phase4();
						break;
				case 5:	// Einleitung 5 - Ruler Name
						if( ChatText.Length>0 )
						{
							label1.Text=ChatText;
						}
						// If RN is still showing when phase 5 is reached, it is hidden and D is
						// shown in its place with this form as owner.
						if( RN!=null && RN.Visible )
						{
							RN.Hide();
							D.Owner=this;
							D.Show();
						}

						break;
				case 9: // right before start
						// The progress bar is set up once: the Visible test keeps the reset from
						// repeating on later ticks. With one player the time slider's minimum
						// becomes 1; otherwise the chat button is shown.
						if( !progressBar1.Visible )
						{
							progressBar1.Show();
							progressBar1.Value=0;
							progressBar1.Maximum=14;
							progressBar1.Refresh();
							if( SpAnz==1 )
							{
								trackBar_Time.Minimum=1;
							}
							else
							{
								cmd_ChatOK.Visible=true;
							}
						}

						if( ChatText.Length>0 )
						{
							label1.Text=ChatText;
						}
						break;
				case 10:// Hauptroutine Hauptroutine - Zeit steht still
						if( SpNr>0 )
						{
							Tribe tt=(Tribe)TR[SpNr-1];

							// Until bRunning is set, phase 10 only reports loading progress
							// through the rounds and does no game updates.
							if( !bRunning )
							{
								if( Round>1 )
								{
									// Past MaxRound, loading is over: the game panels are shown,
									// bRunning is set so later ticks take the running branch, and
									// the closing text is shown.
									if( Round>MaxRound)
									{
										cmd_OK.Text="OK";
										cmd_OK.Hide();
										progressBar1.Hide();
										pan_Armatur2.Show();
										pan_ArmaturTop.Show();
										pan_Armatur2_Left.Show();
										lst_Clients.Hide();
										bRunning=true;
										checkBoxReady.Visible=false;
										pictureBox1.Hide();
										ShowPlanetToolBar(false);
										ShowButtons(true);
										r2.Show();
										UpdateMap();

										label1.Text="Thank you for playing Master of Organia "+VersionText;
									}
									else
									{
										ShowButtons(true);
										pan_Armatur.Show();
										pan_ArmaturTop.Show();
										pan_Armatur2_Left.Show();
										progressBar1.Show();
										pan_Armatur2.Show();

									progressBar1.Minimum=0;
									progressBar1.Maximum=MaxRound;
									// When Round equals MaxRound the bar keeps its previous value.
									if( Round<MaxRound) progressBar1.Value=Round;

									label1.Text="loading Round:"+Round;
									}
								}
								else
								{
									progressBar1.Hide();
									label1.Text=ChatText;
								}
							}
							else
							{
								// In the running branch D is reopened whenever it is not visible,
								// so closing it does not stay closed during play.
								if( !D.Visible )
								{
									D.Owner=this;
									if( RN!=null )RN.Hide(); // phases 4 and 5 may pass between two ticks
									D.Show();
								}

								// Each tick processes mouse position and input, then repaints only
								// the changed parts of the status panels.
								ComputeMousePos();
								ReadUserInput();

								UpdateArmatur2(false);

								// The planet background is chosen by climate, then by TCNR modulo
								// the number of pictures for that climate, so neighbouring
								// colonies with the same climate get different images; e.g. Ocean
								// with TCNR 6 gives 6%4 = 2, i.e. g21. bUpatePlanetView is not
								// cleared here, so the file is loaded again on each tick while it
								// stays set.
								if( bUpatePlanetView )
								if(sur.Visible && TCNR>=0)
								{
									TC tc=((TC)tt.TownCenter[TCNR]);
									GalaxyStruct G=(GalaxyStruct)Universe.Galaxy[tc.g];
									StarStruct S=(StarStruct)G.Star[tc.s];
									PlanetStruct P=(PlanetStruct)S.Planet[tc.p];

									switch(P.Climate)
									{
										case 9: // Gas Giant
												switch(TCNR%2)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g1.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g2.bmp");break;
												}
												break;
										case 8: // Rocky or Ice
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g4.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g5.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g3.bmp");break;
												}
												break;
										case 7: // Toxic
												switch(TCNR%4)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g6.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g7.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g8.bmp");break;
													case 3: sur.BackgroundImage=Image.FromFile("Resources\\g9.bmp");break;
												}
												break;
										case 6: // Swamp
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g10.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g11.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g24.bmp");break;
												}
												break;
										case 4: // Desert
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g13.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g14.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g15.bmp");break;
												}
												break;
										case 3: // Arid
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g16.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g17.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g18.bmp");break;
												}
												break;
										case 2: // Ocean
												switch(TCNR%4)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g19.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g20.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g21.bmp");break;
													case 3: sur.BackgroundImage=Image.FromFile("Resources\\g25.bmp");break;
												}
												break;
										case 5: // Tundra
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g22.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g23.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g24.bmp");break;
												}
												break;
										case 1: // Barren
												switch(TCNR%3)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g26.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g27.bmp");break;
													case 2: sur.BackgroundImage=Image.FromFile("Resources\\g28.bmp");break;
												}
												break;
										case 0: // Minimal
												switch(TCNR%2)
												{
													case 0: sur.BackgroundImage=Image.FromFile("Resources\\g29.bmp");break;
													case 1: sur.BackgroundImage=Image.FromFile("Resources\\g30.bmp");break;
												}
												break;
										default:
												sur.BackgroundImage=Image.FromFile("Resources\\bg5.jpg");
												break;
									}
									sur.Refresh();
								}
								// The race view is rebuilt once and the flag is cleared. While the
								// audience panel is open the rebuild is skipped and the flag stays
								// set until that panel closes.
								if( bRaceUpdateView)
								if( rac.Visible && !rac.pan_Audience.Visible)
								{
									bRaceUpdateView=false;
									ShowRaces();
								}

								// Icons zurueckschalten
								if( iCenterRefresh>0 )
								{
									// Once iCenterRefresh has been set to 1, it counts up each
									// tick; on the fifth tick it passes 5, and then the
									// highlighted button images are put back to their normal
									// pictures.
									iCenterRefresh++;
									if(iCenterRefresh>5)
									{
										iCenterRefresh=0;
										pic_ButtonsCenter.BackgroundImage=img_Center.Images[0];
										col.pic_All.BackgroundImage=Tribes.Properties.Resources.all1;
										pic_ButtonsRight.BackgroundImage=img_Buttons.Images[4];
										pic_Game.Image=Tribes.Properties.Resources.game1;
									}
								}

								// Each portrait frame lasts two counter steps: counter 10 gives
								// index 36 and image 10. When the index reaches 56 the counter is
								// cleared and a map update is requested. oldindex stops the same
								// image from being assigned again, and while this animation runs
								// the map update in the else branch is held back.
								int iii=26+AntaranPotraitCtr/2;
								if(AntaranAttackVictim==SpNr-1 && AntaranMode>0 && AntaranPotraitCtr>0 && iii<57)
								{
										if( oldindex!= iii )
										{
											if( iii<=55)r2.BackgroundImage=img_Aliens.Images[iii-26];
											if(  iii==56)
											{
												AntaranPotraitCtr=0;
												r2.BackgroundImage=img_Aliens.Images[iii-26];
												bUpdateMap=true;
											}
											oldindex=iii;
										}

								}
								else if( Round%10==4 || bUpdateMap )
								{
									// Otherwise the map is redrawn whenever Round ends in 4 or
									// bUpdateMap is set.
									UpdateMap();
								}

 								switch(ListMode)
								{
									case 0: // StarList

											int alive=0;
											for(int i=0;i<tt.TownCenter.Count;i++)
											{
												TC tc=(TC)tt.TownCenter[i];
												if( tc.Live>0 ) alive++;
											}

											// The colony list is rebuilt only when the number of
											// live colonies differs from the number of list
											// entries. Otherwise the existing entries are updated
											// in place, which avoids rebuilding the list on each
											// tick.
											if( alive !=col.lst_Colonies.Items.Count)
											{
												ShowColonies2();
											}
											else
											{
												UpdateColonies2();
											}

											break;
									case 1: // Fleet

											UpdateFleet();

											break;
									case 2: // Fleet
											UpdateFleet();

											break;
									case 3: // PlanetToolbar
											UpdatePlanetToolbar();
											break;
									case 5: // Research Bar
											if( bResearchUpdate )
											{
												ShowResearchBar();
												bResearchUpdate=false;
											}
											else
											{
												UpdateResearchBar();
											}
											break;

									case 6:	// Queue
											// j counts the ship types the own tribe can build at
											// colony TCNR; entries from PT index 5 onward are
											// checked and only types with engines count. Class
											// above 1 needs building 2, 3 or 4. Class 4 and 5 need
											// their construction flags. Class 6 is excluded unless
											// Engines is 1 with bBulletPlanet or 2 with
											// bAntiMatterCloud.
											int j = 0;
											// count ships available on servers list
											// need Spopers + PrimAssets + Fuelcell + XEnergy
											if (tt.Upgrades[4] > 0 &&
												tt.Upgrades[1] > 0 &&
												tt.Upgrades[3] > 0)
											{
												for (int i = 5; i < PT.Count; i++)
												{
													PeonTyp pt = (PeonTyp)PT[i];
													if (pt.Engines > 0)
													{
														// now scan for all building requirements for all ship classes
														TC tc = (TC)tt.TownCenter[TCNR];
														bool b = true;
														if (pt.Class > 1 && !(bool)tc.Building[2] && !(bool)tc.Building[3] && !(bool)tc.Building[4])
														{
															b = false;
														}
														if (pt.Class == 4 && tt.bTitanConstruction == false)
														{
															b = false;
														}
														if (pt.Class == 5 && tt.bDoomStarConstruction == false)
														{
															b = false;
														}
														if (pt.Class == 6)
														{
															b = false;
														}
														if (pt.Class == 6 && tt.bBulletPlanet && pt.Engines==1)
														{
															b = true;
														}
														if (pt.Class == 6 && tt.bAntiMatterCloud && pt.Engines == 2)
														{
															b = true;
														}

														// and only count for same race
														if (b && pt.Creator == SpNr-1)
														{
															j++;
														}
													}
												}
											}
											// need more ships?
											if (j != ShipTypsAvailable || bPrepare)
											{
												Report("New ship Type detected:"+j);
												bPrepare=false;
												PrepareShop();
											}
											else
											{
												UpdateQueue();
											}
											break;
									case 8: // Race - UFO
											// The race list updates only on ticks where Round is a
											// multiple of 10.
											if( Round%10==0)
											{
												UpdateRaces();
											}
											break;
									case 9: // Diplomacy
											UpdateDiplomacy();
											break;
									case 10:// Leaders
											// Leaders are rebuilt once per request, because the
											// flag is cleared whether or not it was set.
											if( bReshowLeaders)
											{
												ShowLeaders();
											}
											bReshowLeaders=false;
											break;
									case 11:// Surface
											UpdateSurface();
											break;

									case 15:// MultiMenu-Tools
											ShowPlanetToolBar(SpNr-1,TCNR);
											break;
								}

								// Bar updates

								if( r3.Visible  )
								{
									if( bResearchUpdate )
									{
										ShowResearchBar();
										bResearchUpdate=false;
									}
									else
									{
										UpdateResearchBar();
									}
								}


								// Colony Window oder Fleet Window updaten
								if( col.Visible )
								{
									// colmode 0 repeats the live-colony count check used for the
									// star list, and colmode 2 updates the fleet; other modes do
									// nothing here.
									switch(colmode)
									{
										case 0:
											{
												int alive=0;
												for(int i=0;i<tt.TownCenter.Count;i++)
												{
													TC tc=(TC)tt.TownCenter[i];
													if( tc.Live>0 ) alive++;
												}

												if( alive !=col.lst_Colonies.Items.Count)
												{
													ShowColonies2();
												}
												else
												{
													UpdateColonies2();
												}
											}
											break;
										case 2:
											UpdateFleet2();
											break;
									}
								}

								// Ship2 einblenden ?
								if( shi.Visible)
								{
									// The ship toolbar stays open only while PENR points to a peon
									// that is still selected in C.ST[C.SpNr-1]; with no peon, or a
									// deselected one, it is hidden.
									if( PENR>=0)
									{
										ShadowTile st=(ShadowTile)((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[PENR];
										if( st.bSelected)
										{
											UpdateShipToolBar();
										}
										else { shi.Hide(); }
									}
									else { shi.Hide(); }
								}


							}

							// offline - Map allein updaten
							if( bOffline)
							{
								// This runs on every phase 10 tick with a player set, whether or
								// not bRunning is set yet.
								UpdateVisibleTiles();
							}
						}
						break;
				case 11:// Phase 11 - gameover
						// The high score is checked once: the next tick already runs phase 12.
						CheckHighScore();
						Phase=12;
						ShowButtons();
						break;
				case 12:// Phase 12 - gameover - weiter rumdriggen
						ComputeMousePos();
						// After game over the mouse is still tracked, the map is redrawn on rounds
						// that are multiples of 10, and the status panels keep repainting.
						if(Round%10==0 ) UpdateMap();
						UpdateArmatur2(false);
						break;
			}
		}

	}
}
