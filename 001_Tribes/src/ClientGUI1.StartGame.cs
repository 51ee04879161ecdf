/*
 * Sets up and runs a Windows Forms game client and draws its minimap. Form1_Load sizes the window
 * for one or two screens, loads cursors from the resources folder, lists the local addresses and
 * picks a screen-specific map offset. StartGame must come after that: it starts the video thread,
 * waits for GetReady, starts sound, then starts the game thread. SayBye stops that worker and
 * tells the host the player is leaving. UpdateMap repaints the minimap once per round and rebuilds
 * planetMap with star positions in the same order as Universe.Galaxy[0].Star.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Threading ;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void OnWindow_MouseWheel(object sender, MouseEventArgs e)
		{
			// A negative Delta (wheel turned toward the user) zooms out; any other value, zero
			// included, zooms in.
			if (e.Delta < 0)
			{
				ZoomOut();
			}
			else
			{
				ZoomIn();
			}
		}
		
		public void AddOrder(string msg)
		{
			// mut2 serialises access to OrderList1, so orders added here do not collide with other
			// threads that use the list under the same mutex.
			mut2.WaitOne();
			OrderList1.Add(msg);
			mut2.ReleaseMutex();
		}


		/// <summary>
		/// Runs on VideoThread. It reads D's size when the thread starts, and an InitDX exception
		/// only sets ChatText, so StartGame learns the result solely through GetReady.
		/// </summary>
		void Video()
		{
			dxx = D.Width;
			dxy = D.Height;
			try
			{
				InitDX(tmph, tmph2, dxx, dxy, false, Adapter);
			}
			catch
			{
				ChatText = "Video Init failed !";
			}
		}
		public void StartGame()
		{
			panel1.Enabled = true;
			cmd_Start.Visible = false;
			lst_Clients.Visible = true;
		
			// Convert.ToInt32 throws FormatException on non-numeric port text; this happens before
			// any thread is started.
			port = Convert.ToInt32(txt_migraPort.Text);
			IP = txt_IPAdr.Text;
			txt_Tribe.Enabled = false;
			// Sound is released before video init and re-created with D's handle only after
			// GetReady succeeds.
			FreeDirectSound();
			Thread.Sleep(500);
			// Both handle fields get the same handle of D; InitDX receives both, and
			// InitDirectSound receives tmph.
			tmph = (int)D.Handle;
			tmph2 = (int)D.Handle;
			VideoThread = new Thread(new ThreadStart(Video));
			VideoThread.Name = "Video Thread";
			VideoThread.Start();
			Thread.Sleep(1000);
			// Blocks the calling thread with no time limit, polling every 500 ms until the video
			// side reports ready.
			while (!GetReady())
			{
				Thread.Sleep(500);
			}
			InitDirectSound(tmph);
			Thread.Sleep(500);
			PlayLobbySound(Introsound);
			Thread.Sleep(500);
			// ctr and WorkerAlive are set before GameThread starts, so they already hold when Game
			// begins.
			ctr = 0;
			WorkerAlive = true;
			GameThread = new Thread(new ThreadStart(Game));
			GameThread.Name = "TCPIP Connect Thread";
			GameThread.Start();
			Thread.Sleep(100);
		}
		public void SayBye()
		{
			// Cleared first, on both paths, before the host finishes or the client sends its
			// farewell.
			WorkerAlive = false;
			if (bHost)
			{
				sf.Finish();
			}
			else
			{
				try
				{
					// A new connection is opened just for this message. For SpNr 3 the bytes sent
					// are the ASCII text "Bye3". Any connection or write failure is swallowed.
					System.Net.Sockets.TcpClient tcpc = new System.Net.Sockets.TcpClient(IP, port);

					// Translate the passed message into ASCII and store it as a Byte array.
					string str = "Bye" + SpNr;
					Byte[] data = System.Text.Encoding.ASCII.GetBytes(str);

					// Get a client stream for reading and writing. 
					System.Net.Sockets.NetworkStream stream = tcpc.GetStream();

					// Send the message to the connected TcpServer. 
					stream.Write(data, 0, data.Length);

					// Close everything.
					stream.Close();
					tcpc.Close();
				}
				catch (Exception)
				{
				}
			}
			// The one-second pause runs on every path, host or client.
			Thread.Sleep(1000);
		}

		void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
		}

		void Form1_Load(object sender, EventArgs e)
		{
			// The dialog only appears with more than one screen; only a Yes answer sets
			// bDoubleDisplay.
			if (Screen.AllScreens.Length > 1)
			{
				DD dd = new DD();
				if (dd.ShowDialog() == DialogResult.Yes)
				{
					bDoubleDisplay = true ;
				}
			}
			if (bDoubleDisplay)
			{
				Top = 0;
				Left = 0;
				// Spans the first two screens side by side: width is their sum, height comes from
				// the first screen only.
				Width = Screen.AllScreens[0].Bounds.Width + Screen.AllScreens[1].Bounds.Width;
				Height = Screen.AllScreens[0].Bounds.Height;
				Top = Screen.AllScreens[0].Bounds.Top;
				Show();
			}
			else
			{
				this.WindowState = FormWindowState.Maximized;
				Show();
			}
			ShowNoToolBar();
			C.ShowButtons(false);
			tilesEnabled = true ;
			ChatText = VersionText;
			InitializeInputDevices();

			// Ten entries, all true, matching Fleets = 10.
			FleetsNodes = new ArrayList();
			int i;
			for (i = 0; i < 10; i++)
			{
				FleetsNodes.Add(true);
			}
			Fleets = 10 ;
			
			if (TEST == 0)
			{
				checkBox_List.Checked = false;
			}
			if (TEST == 1)
			{
				panel3.Visible = true;
			}
			lst_Visitors.Items.Clear() ;

// Tips
			tip.Active = false;
			tip.UseAnimation = true;
			tip.ShowAlways = true;

			tip.ForeColor = Color.White;
			tip.BackColor = Color.Black;

			tip.ReshowDelay=500;
			tip.AutoPopDelay= 30000;

			// Cursor(string) loads the file relative to the working directory and throws if it is
			// missing, which ends the load handler here.
			CursorHand = new Cursor("resources\\Moo1.ico");
			CursorNo = new Cursor("resources\\Moo2.ico");
			CursorTarget = new Cursor("resources\\Moo3.ico");
			CursorScan = new Cursor("resources\\Moo4.ico");
			CursorBoard = new Cursor("resources\\Moo5.ico");
			CursorLand = new Cursor("resources\\Moo6.ico");

			CursorE = new Cursor("resources\\CursorE.ico");
			CursorW = new Cursor("resources\\CursorW.ico");
			CursorN = new Cursor("resources\\CursorN.ico");
			CursorS = new Cursor("resources\\CursorS.ico");
			CursorNW = new Cursor("resources\\CursorNW.ico");
			CursorSW = new Cursor("resources\\CursorSW.ico");
			CursorNE = new Cursor("resources\\CursorNE.ico");
			CursorSE = new Cursor("resources\\CursorSE.ico");
			
			cmd_StartPanelCont.Focus() ;
			cmd_StartPanelCont.Select() ;

			string hostName ;
			hostName = System.Net.Dns.GetHostName();
			label1.Text = VersionText + " on " + hostName ;
			System.Net.IPHostEntry hostEnty = System.Net.Dns.GetHostEntry(hostName);
			int selected ;
			// Loopback is added and selected first, so the combo has a selection even when the
			// host has no IPv4 address.
			selected = comboBoxIP.Items.Add("127.0.0.1") ;
			comboBoxIP.SelectedIndex = selected ;

			label1.Text = " ";
			string netip = String.Empty ;
			bool b = true ;
			foreach(System.Net.IPAddress IP in hostEnty.AddressList)
			{
				lst_Report.Items.Insert(0, "AddressFamily: " + IP.AddressFamily.ToString()) ;
				// AddressFamily is cast to ProtocolFamily and the names are compared;
				// InterNetworkV6 matches IPv6. ScopeId is read only there because
				// IPAddress.ScopeId throws for IPv4.
				if( ((System.Net.Sockets.ProtocolFamily) IP.AddressFamily).ToString()
					== System.Net.Sockets.ProtocolFamily.InterNetworkV6.ToString())
				{
					Report("Scope Id: " + IP.ScopeId.ToString()) ;
				}
				lst_Report.Items.Insert(0, "Address: " + IP.ToString()) ;
				selected = comboBoxIP.Items.Add(IP.ToString()) ;


				string a ;
				a = "AddressBytes: ";
				string c ;
				c = "" ;
				byte[] b2 = IP.GetAddressBytes() ;
				for (int j1 = 0; j1 < b2.Length; j1++)
				{
					a += " " + b2[j1] ;
					c += b2[j1] ;
					if (j1 + 1 < b2.Length)
					{
						c += "." ;
					}
				}
				// Only 4-byte addresses count. The first one fills txt_IPAdr, becomes the combo
				// selection and sets IP1 to IP3 from its first three octets; later ones only
				// extend netip.
				if (b2.Length == 4)
				{
					if (b)
					{
						txt_IPAdr.Text = c ;
						b = false ;
						comboBoxIP.SelectedIndex = selected ;
						IP1 = b2[0] ;
						IP2 = b2[1] ;
						IP3 = b2[2] ;
					}
					else
					{
						netip = netip + ", " + c + " " ;
					}
					netip = netip + c + " " ;

				}
 				lst_Report.Items.Insert(0, a);
			}
			timer1.Start();
			ShowPlanetToolBar(false) ;
			// mox is chosen from the exact window width. 1280 and 1366 set it only for the listed
			// heights, and 800 only shows a warning. Unlisted widths keep the current mox and moy
			// unless bDoubleDisplay, which gives 64 for both.
			switch (Width)
			{
				case 800:
					label1.Text = "Warning: Screen to small" ;
					break ;
				case 1024:
					mox = -12 ;
					break ;
				case 1152:
					mox = -12 ;
					break ;
				case 1280:
					switch (Height)
					{
						case 720:
							mox = -48 ;
							break ;
						case 800:
							mox = -48 ;
							break ;
						case 1024:
							mox = -48 ;
							break ;
						default:
							break ;
					}
					break ;
				case 1366:
					switch (Height)
					{
						case 768:
							mox = -48 ;
							break ;
						case 800:
							mox = -48 ;
							break ;
						case 1024:
							mox = -48 ;
							break ;
						default:
							break ;
					}
					break ;
				case 1400:
					mox = -12 ;
					break ;
				case 1440:
					mox = 0 ;
					break ;
				case 1600:
					mox = 0 ;
					break ;
				case 1680:
					mox = 48 ;
					break ;
				case 1920:
					mox = 8 ;
					moy = MSGMAX ;
					break ;
				default:
					if (bDoubleDisplay)
					{
						mox = 64 ;
						moy = 64 ;
					}
					break ;
					
			}
		}

		void checkBoxReport_CheckedChanged(object sender, EventArgs e)
		{
			// Copies checkBoxReady, not a report box, into bIamReadyNow.
			bIamReadyNow = checkBoxReady.Checked;
		}

		void PlayBackgroundSound()
		{
			// Nothing plays before round 10.
			if (Round < 10)
			{
				return ;
			}
			Random r = new Random();
			// r.Next(50) yields 50 to 99, so a match is possible only when Round % 100 is 50 or
			// more. For example, Round 175 matches if the draw is 25.
			if (Round % 100 == 50 + r.Next(50))
			{
				int i;
				i = r.Next(20) ;
				int j;
				// More than 25 rounds after BattleRound, i below 6 plays one of six theme sounds
				// (30%). Otherwise i below 12 plays 89, 90 or 91 by i % 3 (60%).
				j = Round - BattleRound ;
				if (j > 25)
				{
					if (i < 6)
					{
						PlayLobbySound(Themesound + i);
					}
				}
				else
				{
					if (i < 12)
					{
						PlayLobbySound(89 + i % 3);
					}
				}
			}
		}

		void InitMap()
		{
			GalaxyStruct G ;
			G = (GalaxyStruct) Universe.Galaxy[0];

			// One empty point per star of galaxy 0, giving planetMap its initial length.
			for (int i = 0; i < G.Star.Count; i++)
			{
				planetMap.Add(new Point()) ;
			}
		}

		void UpdateMap()
		{
			try
			{
			bUpdateMap = false ;
			// Redraws only when r2 is wider than 20, the game is unpaused and the round changed.
			// OldMapRound is set first, so a round is painted once.
			if (r2.Width > 20 && !bPause && Round != OldMapRound)
			{
				OldMapRound = Round;
				Tribe myTribe ;
				myTribe = (Tribe) TR[SpNr - 1] ;
	
				#region paint Map
				planetMap.Clear();
				Graphics g = r2.CreateGraphics();
				GalaxyStruct G ;
				G = (GalaxyStruct) Universe.Galaxy[0];
				g.FillRectangle(Brushes.Black, 0, 0, 251, 129);
				bool bs;
				bs = true ;
				int x, y;
				x = 0 ;
				y = 0 ;

				for (int o = 0; o < T.Count; o++)
				{
					Thing th ;
					th = (Thing) T[o] ;
					int a ;
					// Integer projection with truncating division. With Universe.Size 2, X*2 -
					// BlackHoleX = 256 and Y - BlackHoleY = 128 give a = 64 and b = 32, so x2 =
					// 197 + newoffset and y2 = 26.
					a = 128 - ( th.X * 2 - G.BlackHoleX) / (Universe.Size + 2);
					int b ;
					b = 64 - ( th.Y - G.BlackHoleY) / (Universe.Size + 2);
					int x2 ;
					x2 = 256 - (a + b) * 2 + 128 + 5 + newoffset;
					int y2 ;
					y2 = 64 - a + b + 2 - 8 ;
					if (th.Amount > 0)
					{
						if (th.Typ == 13 || th.Typ == 26)
						{
							HatchBrush hb = new HatchBrush(HatchStyle.Percent25, Color.FromArgb(100, 0, 0, 255), Color.Black);
							Pen p = new Pen(hb, 1);
							g.DrawLine(p, x2, y2 - 1, x2, y2 + 1);
							// Type-13 things are paired in list order: the first stores its point
							// in x and y, the second draws a line from it, and bs flips each time.
							if (th.Typ == 13)
							{
								if (bs)
								{
									bs = false;
									x = x2;
									y = y2;
								}
								else
								{
									bs = true;
									g.DrawLine(p, x, y, x2, y2 + 1);
								}
							}
							p.Dispose();
							hb.Dispose();
						}
					}
					if (bEmpireStrikeBack)
					{
						if (o == DoomStarThing)
							if (!DeathStarDestroyed)
								g.FillEllipse(Brushes.White, x2 - 2, y2 - 2, 5, 5);
					}
					if (th.Typ < 6 && th.Amount > 0)
					{
						if (bApocalypse)
						{
							if (!bEmpireStrikeBack)
							{
								if (th.Typ == 5)
								{
									g.FillRectangle(Brushes.White, x2, y2, 4, 4);
								}
								else
								{
									// Map icons for types 0 to 5 start at image 17. Image 63
									// replaces type 4 while bEmpireStrikeBack is set; under
									// bApocalypse without it, type 5 is a white square.
									g.DrawImage(this.img_Map.Images[th.Typ + 17], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
								}
							}
							else
							{
								if (th.Typ == 4)
								{
									g.DrawImage(this.img_Map.Images[63], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
								}
								else
								{
									g.DrawImage(this.img_Map.Images[th.Typ + 17], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
								}
							}
						}
						else
						{
							if (!bEmpireStrikeBack)
							{
								g.DrawImage(this.img_Map.Images[th.Typ + 17], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
							}
							else
							{
								if (th.Typ == 4)
								{
									g.DrawImage(this.img_Map.Images[63], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
								}
								else
								{
									g.DrawImage(this.img_Map.Images[th.Typ + 17], new Rectangle(x2 - 7, y2 - 7 - 4, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
								}
							}
						}
					}
				}
				for (int j = 0; j < G.Star.Count; j++)
				{
					StarStruct S ;
					S = (StarStruct) G.Star[j] ;
					int x1 = 128 - ( S.X * 2 - G.BlackHoleX) / (Universe.Size + 2);
					int y1 = 64 - ( S.Y - G.BlackHoleY) / (Universe.Size + 2);
					bool b1 = false ;
					int Col = 0 ;
					int x2 = 256 - (x1 + y1) * 2 + 128 + 5 + newoffset;
					int y2 = 64 - x1 + y1 + 2 - 8 ;
					Point pt = new Point() ;
					pt.X = x2;
					pt.Y = y2;
					// Added in star order, so planetMap[j] is the screen point of G.Star[j].
					planetMap.Add(pt) ;
					for (int k = 0; k < Universe.Players; k++)
					{
						DiplomacyTyp Dip ;
						Dip = (DiplomacyTyp) myTribe.Diplomacy[k] ;
						Tribe t2 ;
						t2 = (Tribe) TR[k] ;
						if (!t2.bPirates || bBosconian )
						{
							DiplomacyTyp Dip2 ;
							Dip2 = (DiplomacyTyp) t2.Diplomacy[SpNr - 1] ;
							// A tribe's town centers count when it is the player, when either side
							// has contact, or once the player's game is over. Pirates are skipped
							// unless bBosconian.
							if (k == SpNr - 1 || Dip.Contact || Dip2.Contact || myTribe.bGameOver)
							{
								for (int l = 0; l < t2.TownCenter.Count; l++)
								{
									TC tc ;
									tc = (TC) t2.TownCenter[l] ;
									if (tc.g == 0 && tc.s == j && tc.Live > 0)
									{
										b1 = true ;
										Col = t2.BannerColor ;
										// Antarans get colour 8 and pirates 9. When several tribes
										// hold a town center at star j, the last one checked sets
										// the colour.
										if (t2.bAntarans)
										{
											Col = 8 ;
										}
										if (t2.bPirates)
										{
											Col = 9 ;
										}
										if (AntaranAttackVictim == k)
										{
											if (AntaranAttackTarget == l && AntaranMode > 0)
											{
												int img;
												// The attack frame is capped at 3: AntaranAttackNr
												// 27 gives 2, so image 57. Direction 0 draws it 22
												// px left, 1 draws it 22 px right, and other
												// directions draw nothing.
												img = AntaranAttackNr / 10;
												if(img > 3)
												{
													img = 3 ;
												}
												switch (AntaranAttackDir)
												{
													case 0:
														g.DrawImage(this.img_Map.Images[55 + img], new Rectangle(x2 - 7 - 22, y2 - 7 + 8, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
														HatchBrush hb = new HatchBrush(HatchStyle.Percent25, Color.FromArgb(100, 0, 128, 128), Color.Black);
														Pen p = new Pen(hb, 1);
														g.DrawLine(p, x2 - 22, y2, x2, y2);
														break;
													case 1:
														g.DrawImage(this.img_Map.Images[55 + img], new Rectangle(x2 - 7 + 22, y2 - 7 + 8, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
														HatchBrush hb2 = new HatchBrush(HatchStyle.Percent25, Color.FromArgb(100, 0, 128, 128), Color.Black);
														Pen p2 = new Pen(hb2, 1);
														g.DrawLine(p2, x2 + 22, y2, x2, y2);
														break;
												}
											}
										}
									}
								}
							}
						}
					}
					if (b1)
					{
						g.DrawImage(this.img_Map.Images[6 + Col], new Rectangle(x2 - 7 + 8, y2 - 7 + 8, 16, 16), 0, 0, 16, 16, GraphicsUnit.Pixel);
					}
					else
					{
						// Unowned stars shrink with Universe.Size: Size 2 gives a 14 px square
						// shifted 2 px.
						g.DrawImage(this.img_Map.Images[S.Color], new Rectangle(x2 - 7 + Universe.Size, y2 - 7 + Universe.Size, 18 - Universe.Size * 2, 18 - Universe.Size * 2), 0, 0, 16, 16, GraphicsUnit.Pixel);
					}
				}
				for (int k = 0; k < Universe.Players; k++)
				{
					Tribe t2;
					t2 = (Tribe) TR[k] ;
					DiplomacyTyp Dip2 ;
					Dip2 = (DiplomacyTyp) t2.Diplomacy[SpNr - 1] ;
					// Ships are shown for the player, for tribes whose stance toward the player is
					// 0, or after game over. A living peon with engines becomes a 2-pixel dash;
					// BannerColor outside 0 to 7 draws nothing.
					if (k == SpNr - 1 || Dip2.Stance == 0 || myTribe.bGameOver)
					{
						for (int l = 0; l < t2.P.Count; l++)
						{
							Peon p ;
							p = (Peon) t2.P[l];
							if (p.Live > 0 && p.Engines > 0)
							{
								int x1 = 128 - ( p.X * 2 - G.BlackHoleX) / (Universe.Size + 2);
								int y1 = 64 - ( p.Y - G.BlackHoleY) / (Universe.Size + 2);
								int x2 = 256 - (x1 + y1) * 2 + 128 + 5 + newoffset;
								int y2 = 64 - x1 + y1 + 2 - 8 ;
								PeonTyp PT1 ;
								PT1 = (PeonTyp) PT[p.Typ];
								switch (t2.BannerColor)
								{
									case 0: 
										g.DrawLine(Pens.Red, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 1: 
										g.DrawLine(Pens.Yellow, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 2: 
										g.DrawLine(Pens.Green, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 3: 
										g.DrawLine(Pens.Gray, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 4: 
										g.DrawLine(Pens.Blue, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 5: 
										g.DrawLine(Pens.Brown, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 6: 
										g.DrawLine(Pens.BlueViolet, x2 - 1, y2, x2 + 0, y2) ;
										break;
									case 7: 
										g.DrawLine(Pens.Orange, x2 - 1, y2, x2 + 0, y2) ;
										break;
								}
							}
						}
					}
				}
				// A LightCoral cross marks the last battle for 100 rounds after
				// myTribe.BattleRound.
				if (Round - myTribe.BattleRound < 100)
				{
					int x1 = 128 - (myTribe.Battletx * 2 - G.BlackHoleX) / (Universe.Size + 2);
					int y1 = 64 - (myTribe.Battlety - G.BlackHoleY) / (Universe.Size + 2);
					int x2 = 256 - (x1 + y1) * 2 + 128 + 5 + newoffset;
					int y2 = 64 - x1 + y1 + 2 - 8 ;
					g.DrawLine(Pens.LightCoral, x2 - 1, y2 - 1, x2 + 1, y2 + 1);
					g.DrawLine(Pens.LightCoral, x2 + 1, y2 - 1, x2 - 1, y2 + 1);
				}
				g.Dispose() ;
				#endregion
				if (myTribe.bDimensionPortalBuild)
				{
					this.r2.cmd_Antaran.Show() ;
				}
			}
			// Hidden on every call, including calls that skip the redraw. Any exception anywhere
			// in the method is swallowed.
			this.r2.cmd_MapToggle.Hide() ;
			}
			catch
			{
			}
		}
	}
}
