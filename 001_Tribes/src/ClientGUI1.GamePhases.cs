/*
 * Runs the client side of multiplayer game setup and applies ship orders to local state. In the
 * code shown, every exchange with the server goes through Send, which opens a new TCP connection
 * for each ASCII message and returns the reply text, or an empty string on failure. Each GamePhase
 * method handles one value of Phase and moves it on: 1 handshakes, 2 and 3 poll the client list
 * and exchange universe, race, banner and chat choices, 4 fetches every player, 5 waits for the
 * start signal and 9 builds the board. Phase 6 resumes a running game and hands on to 4. The Peon
 * methods parse semicolon-separated messages and rewrite a ship's destination, waypoints and
 * status.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Collections;
using System.Resources;
using Microsoft.Win32;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Xml.Serialization;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Queues a hire order through AddOrder: action 2 when the leader's bHired is already set,
		/// 1 otherwise, followed by the index taken from the item's Tag, which indexes L.
		/// </summary>
		public void cmd_LeaderHire_Click(object sender, System.EventArgs e)
		{
			if(lea.lst_Leaders.SelectedItems.Count>0)
			{
				PlayMOOSoundAction();
				Tribe T = (Tribe)TR[SpNr-1];
				ListViewItem I = lea.lst_Leaders.SelectedItems[0];
				int idx = (int)I.Tag;
				LeaderTyp ltyp = (LeaderTyp)L[idx];
				if(ltyp.bHired)
				{
					AddOrder("PeonLeader" + SpNr + ";2;" +idx);
				}
				else
				{
					AddOrder("PeonLeader" + SpNr + ";1;" + idx);
				}
			}
		}
		/// <summary>
		/// Draws a leader tile on a black background. The text colour follows the item's BackColor:
		/// DarkGray gives green, Orange gives yellow, Red gives red, and anything else gives
		/// orange. A selected item gets a dark grey outline instead of a black one.
		/// </summary>
		public void lst_Leaders_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			if(e!=null && e.Graphics!=null)
			if(e.Item.Text.Length>0)
			{
				Pen clr = Pens.Black;
				Brush brt = Brushes.Black;
				Rectangle rc = e.Bounds;
				// The outline rectangle is 16 pixels taller than the filled bounds.
				rc.Height += 16;
				e.Graphics.FillRectangle(brt,e.Bounds);
				brt = Brushes.Orange;
				if(e.Item.BackColor==Color.DarkGray)brt = Brushes.Green;
				if(e.Item.BackColor==Color.Orange)brt = Brushes.Yellow;
				if(e.Item.BackColor==Color.Red)brt = Brushes.Red;
				if(e.Item.Selected)clr = Pens.DarkGray;
				else clr = Pens.Black;
				// The index is checked against img_Heros, so an item with index -1 or an
				// out-of-range index draws text only.
				if(e.Item.ImageIndex<img_Heros.Images.Count && e.Item.ImageIndex>=0)
					e.Graphics.DrawImage(img_Heros.Images[e.Item.ImageIndex],e.Bounds.Left+8,e.Bounds.Top);
				System.Drawing.Font fnt1 = new Font ("Arial",8,FontStyle.Regular);
				System.Drawing.Font fnt2 = new Font ("Arial",8,FontStyle.Bold);
				if(e.Item.Text.Length>0)
				{
					// Up to four space-separated words are drawn, one per 10-pixel row, with the
					// second word in bold; for text of six words only the first four appear.
					string []ss = e.Item.Text.Split(' ');
					int n = ss.Length;
					if (n > 4)n = 4;
					for(int i= 0;i<n;i++)
					{
						if(i==1)				
							e.Graphics.DrawString(ss[i],fnt2,brt,e.Bounds.Left,e.Bounds.Top+(i*10));
						else
							e.Graphics.DrawString(ss[i],fnt1,brt,e.Bounds.Left,e.Bounds.Top+(i*10));
					}
				}
				// The second column's text goes below the word rows, at offset 42.
				if(e.Item.SubItems.Count>1 && e.Item.SubItems[1].Text.Length>0)
				
				e.Graphics.DrawString(e.Item.SubItems[1].Text,fnt1,Brushes.Orange,e.Bounds.Left,e.Bounds.Top+42);
				// DrawRectangle covers one pixel more than the width and height, so shrinking by
				// one keeps the outline inside rc; bounds of 80 by 60 give an outline of 79 by 75.
				rc.Width -= 1;
				rc.Height -= 1;							
				e.Graphics.DrawRectangle(clr,rc);
				// Both fonts are created for each draw call and disposed here.
				fnt1.Dispose();
				fnt2.Dispose();
			}
		}
		/// <summary>
		/// Same layout as the leader tile, with these differences: the image comes from imageList48
		/// at offset 16, all words use the item's own font, and the second column sits at offset
		/// 32.
		/// </summary>
		public void lst_LeaderShips_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			if(e!=null && e.Graphics!=null)
			if(e.Item.Text.Length>0)
			{
				Pen clr = Pens.Black;
				Brush brt = Brushes.Black;
				Rectangle rc = e.Bounds;
				rc.Height += 16;
				e.Graphics.FillRectangle(brt,e.Bounds);
				brt = Brushes.Orange;
				if(e.Item.BackColor==Color.DarkGray)brt = Brushes.Green;
				if(e.Item.BackColor==Color.Orange)brt = Brushes.Yellow;
				if(e.Item.BackColor==Color.Red)brt = Brushes.Red;
				if(e.Item.Selected)clr = Pens.DarkGray;
				else clr = Pens.Black;
				if(e.Item.ImageIndex<imageList48.Images.Count && e.Item.ImageIndex>=0)
					e.Graphics.DrawImage(imageList48.Images[e.Item.ImageIndex],e.Bounds.Left+16,e.Bounds.Top);
				if(e.Item.Text.Length>0)
				{
					string []ss = e.Item.Text.Split(' ');
					int n = ss.Length;
					if (n > 4)n = 4;
					for(int i= 0;i<n;i++)
					{
						e.Graphics.DrawString(ss[i],e.Item.Font,brt,e.Bounds.Left,e.Bounds.Top+(i*10));
					}
				}
				if(e.Item.SubItems.Count>1 && e.Item.SubItems[1].Text.Length>0)
					e.Graphics.DrawString(e.Item.SubItems[1].Text,e.Item.Font,Brushes.Orange,e.Bounds.Left,e.Bounds.Top+32);
				rc.Width -= 1;
				rc.Height -= 1;							
				e.Graphics.DrawRectangle(clr,rc);
            }
        }
		/// <summary>
		/// Splits the item text at line breaks instead of spaces. The first line is drawn at the
		/// top, the img_Planets image at (20, 12), the second line at offset 16 and the second
		/// column at 32. Unlike the other tiles, the outline is not extended below the bounds.
		/// </summary>
		public void lst_LeaderColonies_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
		{
			if(e!=null && e.Graphics!=null)
			if(e.Item.Text.Length>0)
			{
				Pen clr = Pens.Black;
				Brush brt = Brushes.Black;
				Rectangle rc = e.Bounds;
				e.Graphics.FillRectangle(brt,e.Bounds);
				brt = Brushes.Orange;
				if(e.Item.BackColor==Color.DarkGray)brt = Brushes.Green;
				if(e.Item.BackColor==Color.Orange)brt = Brushes.Yellow;
				if(e.Item.BackColor==Color.Red)brt = Brushes.Red;
				if(e.Item.Selected)clr = Pens.DarkGray;
				else clr = Pens.Black;
				string []p1 = e.Item.Text.Split('\n');
				if(p1.Length>0)
				e.Graphics.DrawString(p1[0],e.Item.Font,brt,e.Bounds.Left,e.Bounds.Top);
				if(e.Item.ImageIndex<img_Planets.Images.Count && e.Item.ImageIndex>=0)
					e.Graphics.DrawImage(img_Planets.Images[e.Item.ImageIndex],e.Bounds.Left+20,e.Bounds.Top+12);
				if(p1.Length>1)
					e.Graphics.DrawString(p1[1],e.Item.Font,Brushes.Orange,e.Bounds.Left,e.Bounds.Top+16);
				if(e.Item.SubItems.Count>1 && e.Item.SubItems[1].Text.Length>0)
					e.Graphics.DrawString(e.Item.SubItems[1].Text,e.Item.Font,Brushes.Orange,e.Bounds.Left,e.Bounds.Top+32);
				rc.Width -= 1;
				rc.Height -= 1;							
				e.Graphics.DrawRectangle(clr,rc);
			}
		}

		#region Network routines
		/// <summary>
		/// Each call opens its own TcpClient to IP and port, writes the message as ASCII and reads
		/// the reply in 1024-byte chunks.
		/// </summary>
		public string Send(string message)
		{
			string responseData = String.Empty;
			try
			{
				TcpClient client = new TcpClient(IP, port);
				Byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
				NetworkStream stream = client.GetStream();
				stream.Write(data, 0, data.Length);
				if(DETAIL>0)Report(">" + message);
				data = new Byte[1024];
				Int32 bytes = stream.Read(data, 0, data.Length);
				responseData = System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				// Further chunks are appended only while DataAvailable is true, so a reply longer
				// than 1024 bytes can be gathered across several reads.
				while(bytes>0 && stream.DataAvailable)
				{
					bytes = stream.Read(data, 0, data.Length);
					responseData += System.Text.Encoding.ASCII.GetString(data, 0, bytes);
				}
				if(DETAIL>0)Report("<" + responseData);
				stream.Close();
				client.Close();
				// bOffline follows the outcome of the last exchange only from Phase 2 on; during
				// the handshake a failure is only reported.
				if(Phase>1)bOffline=false;
			}
			catch (Exception ex)
			{
				Report("Exception in send: " + ex.Message);
				if(Phase>1)bOffline=true;
			}
			// After any exception the empty string is returned, so the callers' StartsWith checks
			// on the reply all fail.
			return responseData;
		}
		public void GamePhase1()
		{
			// With no IP set, the worker stops without sending anything.
			if(IP!=String.Empty)
			{
				string message = "Yoho, hello Tribes !";
				string name = Dns.GetHostName();
				message = "Hello"+name;
				if(name.Length==0)message = "HelloNobody";
				string resp = Send(message);
				if(resp.StartsWith("HelloPlayer"))
				{
					// The player number follows the 11-character "HelloPlayer" prefix, so
					// "HelloPlayer3" sets SpNr to 3. Code below uses SpNr-1 as this client's index
					// into TR.
					SpNr = Convert.ToInt32(resp.Substring(11));
					if(bContinue)
					{
						Phase = 6;
					}
					else
						Phase = 2;

				}
				else if(resp.StartsWith("SayBye"))
				{
					SayBye();
					WorkerAlive = false;
				}
				else
				{
					// Any other reply, including the empty string from a failed Send, stops the
					// worker with Phase -1.
					ChatText = "Server not found!";
					WorkerAlive = false;
					Phase = -1;
				}
			}
			else
			{
				WorkerAlive = false;
			}
		}
		/// <summary>
		/// Builds a Tribe with starting resources and tech for Universe.TechLevel, appends it to
		/// TR, appends a ShadowTribe to ST, and returns the TR index.
		/// </summary>
		public int CreatePlayer(string Na,int Nr,int Status)
		{
			Tribe T = new Tribe();
			T.Name = Na;
			T.SpNr = Nr;
			T.Race = -1;
			T.Status = Status;
			T.P = new ArrayList();
			T.TownCenter = new ArrayList();
			T.Weapon = new ArrayList();
			// Weapon and Extras hold one flag for each entry of WT and ET; only the first extra
			// starts enabled.
			for(int i=0;i<WT.Count;i++)
			T.Weapon.Add(false);
#region Test
			// Requires WT to hold at least three entries, because tech level 2 and above unlocks
			// the first three weapons.
			if(Universe.TechLevel>=2)
			{
				T.iRifle = 1;
				T.Weapon[0] = true;
				T.Weapon[2] = true;
				T.Weapon[1] = true;
			}
#endregion
			T.TechExPartner = -1;

			T.Extras = new ArrayList();
			for(int i=0;i<ET.Count;i++)T.Extras.Add(false);
			T.Extras[0] = true;
            T.Diplomacy = new ArrayList();
			T.TransferList = new ArrayList();
			// The tribe stores the Phase current at creation, which is why GamePhase6 sets Phase
			// before it creates players.
			T.Phase = Phase;
			T.Food = 0;
			T.Gold = 100;
			T.Iron = 100;
			T.Oil = 0;
			T.Stone = 600;
			T.Uran = 0;
			T.Wood = 800;
			T.Age = 0;
			T.Multiplier = 1;
			T.MultiplierCtr = 0;
			T.Epoche = "Prehistoric Age";
			T.SpyBonus = 100;
			T.ShipVersion = 1;
			T.BuildingsInThisAge = 0;
			T.Upgrades = new int[8];
			T.Researched = new bool [8,12,3];
			// Levels 2 and 3 differ only in iArmor and iFuelTanks. Level 1 sets only FuelRange,
			// and any other level leaves FuelRange unset here.
			switch(Universe.TechLevel)
			{
				case(1):
					T.FuelRange = 10;
					break;
				case(2):
					T.Upgrades[1] = 1;
					T.Upgrades[2] = 1;
					T.Upgrades[3] = 1;
					T.Upgrades[4] = 2;
					T.iArmor = 0;
					T.iBomb = 1;
					T.iComputer = 1;
					T.iRifle = 1;
					T.iFuelTanks = 0;
					T.FuelRange = 20;
					T.iDrive= 1;
					T.iScanner= 1;
					break;
				case(3):
					T.Upgrades[1] = 1;
					T.Upgrades[2] = 1;
					T.Upgrades[3] = 1;
					T.Upgrades[4] = 2;
					T.iArmor = 1;
					T.iBomb = 1;
					T.iComputer = 1;
					T.iRifle = 1;
					T.iFuelTanks = 1;
					T.iDrive= 1;
					T.FuelRange = 20;
					T.iScanner= 1;
					break;

			}
			T.BC = 200;
			T.Research = 0;
			// The later TechLevel check wins: with TEST above 1 and TechLevel 3, BC and Research
			// both end at 1000, not 9999 and 100000.
			if(TEST >1)
			{
				T.BC = 9999;
				T.Research=100000;
			}
			if(Universe.TechLevel>2)
			{
				T.Research = 1000;
				T.BC = 1000;
			}
			T.BCNew = 0;
			T.PopGrowth = 100;
			T.ResearchCategory = -1;
			T.TechExCat = -1;
			// ST gets its entry right after TR, so tribes created here sit at the same index in
			// both lists.
			int idx = TR.Add(T);
			ShadowTribe S = new ShadowTribe();
			S.OldPeon = new ArrayList();
			S.OldTC = new ArrayList();
			ST.Add(S);
			return idx;
		}
		/// <summary>
		/// Polls for the player list, which arrives as "ClientList" followed by comma-separated
		/// "number;name;status" entries. TR is rebuilt from it on every call.
		/// </summary>
		public void DoClientClist()
		{
			string message = "Yoho, hello Tribes !";
			message = "ClientList"+SpNr;
			string resp = Send(message);
			if(resp.StartsWith("ClientList"))
			{
				string list = resp.Substring(10);
				string [] players = list.Split(',');
				SpAnz = players.Length;
				if(SpAnz>0)
				{
					bool ready = true;
					TR.Clear();
					for(int i=0;i<SpAnz;i++)
					{
						string[] player = players[i].Split(';');
						// Entries without exactly three fields are skipped, though SpAnz still
						// counts them.
						if(player.Length==3)
						{
							int status = Convert.ToInt32(player[2]);
							CreatePlayer(player[1],Convert.ToInt32(player[0]),status);
							// In Phases 2 and 3 the step finishes only when every parsed status
							// has reached Phase. For example, in Phase 3 statuses 3 and 2 keep
							// ready false, and the poll waits 100 ms.
							if(Phase==2 && status<Phase)ready=false;
							if(Phase==3 && status<Phase)ready=false;
						}
					}
					ClientReport("Test");
					if(ready)
					{
						// Both ready flags are cleared, so the next step starts with this client
						// not ready.
						bIamReady = bIamReadyNow = false;
						if(Phase==2)
						{
							Report("-Select Universe done..");
							Phase = 3;
						}else if(Phase==3)
						{
							Report("-Select Race done..");
							Phase = 4;
						}
						Thread.Sleep(10);
					}
					else	Thread.Sleep(100);
				}
			}else if(resp.StartsWith("SayBye"))
			{
				SayBye();
				WorkerAlive = false;
			}
		}
		public void GamePhase2()
		{
			string message = "Yoho, hello Tribes !";
			// The ready state is sent only when bIamReadyNow has changed since the last send, as
			// "Ready" or "Waiting" plus SpNr.
			if(bIamReady != bIamReadyNow)
			{
				bIamReady = bIamReadyNow;
				if(!bIamReady)message = "Waiting"+SpNr;
				else message = "Ready"+SpNr;
				Send(message);
			}
			DoClientClist();
			if(NG!=null)
			{
				// State 1 sends the chosen settings as eight comma-separated values. An OK reply
				// sets State to 3, so the settings are read back below in the same call.
				if(NG.State == 1)
				{
					message = "SetUniverse" + NG.NewGameDiff + "," + NG.NewGameSize + "," + NG.NewGameAge + ","
					+ NG.NewGamePlayers + "," + NG.NewGameTech + "," + NG.NewGameTactical + "," + NG.NewGameEvents+ "," + NG.NewGameAntarans;
					string resp = Send(message);
					if(resp.StartsWith("OK"))NG.State = 3;
				}
				// Fields are read in the order SetUniverse sends them.
				if(NG.State == 0 || NG.State == 3 || NG.State == 4)
				{
					message = "GetUniverse";
					string resp = Send(message);
					if(resp.StartsWith("GetUniverse"))
					{
						string univ = resp.Substring(11);
						string[] uni = univ.Split(',');
						int p = 0;
						Universe.Difficulty = Convert.ToInt32(uni[p++]);
						Universe.Size = Convert.ToInt32(uni[p++]);
						Universe.Age = Convert.ToInt32(uni[p++]);
						Universe.Players = Convert.ToInt32(uni[p++]);
						Universe.TechLevel = Convert.ToInt32(uni[p++]);
						Universe.Tactical = Convert.ToInt32(uni[p++]);
						Universe.Events = Convert.ToInt32(uni[p++]);
						Universe.Antarans = Convert.ToInt32(uni[p++]);
					}
				}
				// With ChatState 1 the pending text is sent after the host name; otherwise a bare
				// "Chat" just polls. The reply carries the full chat text after its 4-character
				// prefix.
				if(NG.ChatState==1)
				{
					string name = Dns.GetHostName();
					message = "Chat"+name+":"+NG.ChatText;
				}
				else message = "Chat";
				string resp2 = Send(message);
				if(resp2.StartsWith("Chat"))
				{
					if(resp2.Length>4)
					{
						string ct = resp2.Substring(4);
						Report(ct);
						ChatText = ct;
					}
					else ChatText = "";
					NG.ChatState = 2;
				}

			}
		}
		public void GamePhase3()
		{
			string message = "Yoho, hello Tribes !";
			if(bIamReady != bIamReadyNow)
			{
				bIamReady = bIamReadyNow;
				if(!bIamReady)message = "Waiting"+SpNr;
				else message = "Ready"+SpNr;
				Send(message);
			}

			DoClientClist();



			if(SR!=null)
			{
				// SR.State 1 to 13 sends a built-in race, and an OK sets State to 15. Otherwise,
				// while SB is null, a finished custom dialog sends race code 14 with the
				// customization string and stores picnr+1 as the race.
				if(SR.State>0)
				{
					if(SR.State <14 && SB==null)
					{
						message = "SetRace" + SpNr + "," + SR.State;
						string resp = Send(message);
						if(resp.StartsWith("OK"))
						{
							MyRace = SR.State;
							SR.State = 15;
						}
					}
					else if(custom!=null && custom.done && SB == null)
					{
						SR.State = MyRace = custom.picnr+1;
						message = "SetRace" + SpNr + ",14," + custom.Customization;
						string resp6 = Send(message);
						if(resp6.StartsWith("OK"))
						{
							SR.State = 15;
						}
					}
					else if(SB!=null)
					{
						message = "GetBanner";
						string resp2 = Send(message);
						// SB.Banner is refreshed from eight comma-separated flags; any value other
						// than "1" gives 0.
						if(resp2.StartsWith("GetBanner"))
						{
							string st = resp2.Substring(9);
							string[] ss = st.Split(',');
							for(int i=0;i<8;i++)
							{
								if(ss[i]=="1")SB.Banner[i] = 1;
								else SB.Banner[i] = 0;
							}
						}

						if(SB.State>0)
						{
							// Banner choices 1 to 8 are sent. OK stores MyBanner and moves State
							// to 9, while any other reply resets State to 0. Only at State 9 is a
							// ruler name sent, and only when RN.State is 1.
							if(SB.State<9)
							{
								message = "SetBanner" + SpNr + "," + SB.State;
								string resp4 = Send(message);
								if(resp4.StartsWith("OK"))
								{
									MyBanner = SB.State;
									SB.State = 9;
								}
								else SB.State = 0;
							}
							else if(RN!=null && RN.State==1)
							{
								message = "SetRulerName" + SpNr + "," + RN.RName;
								string resp5 = Send(message);
								if(resp5.StartsWith("OK"))
								{
									RN.State = 2;
								}
							}
						}
					}
				}
				if(SR.ChatState==1)
				{
					string name = Dns.GetHostName();
					message = "Chat"+name+":"+SR.ChatText;
				}
				else message = "Chat";
				// SB's pending chat text takes precedence over SR's when both are waiting.
				if(SB!=null)
				{
					if(SB.ChatState==1)
					{
						string name = Dns.GetHostName();
						message = "Chat"+name+":"+SB.ChatText;
					}
				}
				string resp3 = Send(message);
				if(resp3.StartsWith("Chat"))
				{
					if(resp3.Length>4)
					{
						string ct = resp3.Substring(4);
						Report(ct);
						ChatText = ct;
					}
					else ChatText = "";
					SR.ChatState = 2;
					if(SB!=null)SB.ChatState = 2;
				}
			}
		}
		public void GamePhase4()
		{
			bool b = true;
			string message = "Yoho, hello Tribes !";
			ChatText = "Getting Player Info from Server..";
			for(int i=0;i<SpAnz;i++)
			{
				// Players are requested by 1-based number. The reply fields are number, race,
				// banner and name, and race and banner are shifted to 0-based.
				message = "GetPlayer"+(i+1);
				string resp = Send(message);
				if(resp.StartsWith("GetPlayer"))
				{
					string list = resp.Substring(9);
					string [] ss = list.Split(',');	//Nr,Race,Banner,Name
					Tribe T = (Tribe)TR[i];
					T.Race = Convert.ToInt32(ss[1])-1;
					T.BannerColor = Convert.ToInt32(ss[2])-1;
					T.LeaderName = ss[3];
					// More than four fields marks a custom race, and the whole field list is kept
					// as the customization.
					if(ss.Length>4)
					{
						T.bCustom = true;
						T.Customization = list;
						Report("Custom:"+T.Customization);
					}
					TR[i] = T;
					// A player still named "Nobody" or a failed fetch leaves Phase at 4.
					if(ss[3] == "Nobody")b=false;
				}
				else 
				{
					Report("Get Player failed !");
					b=false;
				}
			}
			if(b)
			{ 
				Phase=5;
				ChatText = "Getting Player Info from Server..done";
			}
		}
		public void GamePhase5()
		{
			string message = "IamReady" + SpNr;
			// Alternating between two and one trailing dots shows progress between polls.
			if(ChatText == "waiting 4 other players..")ChatText = "waiting 4 other players.";
			else ChatText = "waiting 4 other players..";
			string resp2 = Send(message);
			if(resp2.StartsWith("Go"))
			{
				ChatText = "here do we go !";
				Phase = 9;
			}
		}
		public void GamePhase6()	//Continue Playing
		{
			string message = "Yoho, hello Tribes !";
			string resp2 = Send("Continue" + SpNr);
			if(resp2.StartsWith("ready"))
			{
				// The reply after "ready" is "playercount;maxround".
				string list = resp2.Substring(5);
				string [] ss = list.Split(';');
				SpAnz = Convert.ToInt32(ss[0]);
				MaxRound = Convert.ToInt32(ss[1]);
				Report("Continue Phase II");
				message = "GetUniverse";
				resp2 = Send(message);
				if(resp2.StartsWith("GetUniverse"))
				{
					Report("Continue Phase III");
					string univ = resp2.Substring(11);
					string[] uni = univ.Split(',');
					int p = 0;
					Universe.Difficulty = Convert.ToInt32(uni[p++]);
					Universe.Size = Convert.ToInt32(uni[p++]);
					Universe.Age = Convert.ToInt32(uni[p++]);
					Universe.Players = Convert.ToInt32(uni[p++]);
					Universe.TechLevel = Convert.ToInt32(uni[p++]);
					Universe.Tactical = Convert.ToInt32(uni[p++]);
					Universe.Events = Convert.ToInt32(uni[p++]);
					Universe.Antarans = Convert.ToInt32(uni[p++]);
					Phase = 4;	//Minimum 4 for Create Player List !
					// Placeholder tribes named "Player 1" upward get numbers starting at 0 and
					// status 2; GamePhase4 later fills in race, banner and leader name.
					for(int i = 0;i < SpAnz;i++)
						CreatePlayer("Player " + (i+1),i,2);
				}
			}
			else
			{
				// Without "ready", the method only waits 200 ms.
				Thread.Sleep(200);
			}
		}
		public void GamePhase9()
		{
			ChatText = "Creating Universe";
			string message = "Creation";
			string resp = Send(message);
			if(resp.StartsWith("CreationDone"))
			{
				ChatText = "Creating Universe.";
				// The reply after the 12-character "CreationDone" prefix is
				// "TCMax;PeonMax;LabMax;seed".
				string list = resp.Substring(12);
				string[] ss = list.Split(';');
				TCMax = Convert.ToInt32(ss[0]);
				PeonAlive = PeonMax = Convert.ToInt32(ss[1]);
				LabMax = Convert.ToInt32(ss[2]);
				// The board grows by 128 tiles for each LabMax; LabMax 2 gives 512 by 512.
				MAXX = 256 + 128 * LabMax;
				MAXY = 256 + 128 * LabMax;
				
				gameBoard = new TileLocation[MAXX, MAXY];
				Report("Board:"+MAXX + "x" + MAXY);
				int seed = Convert.ToInt32(ss[3]);
				Seed = seed;
				// rand is reseeded with the server's seed before GenerateUniverse, so the same
				// seed always gives the same Random sequence.
				rand = new Random(Seed);
				GenerateUniverse();
				for(int i=0;i<SpAnz;i++)
				{
					Tribe T = (Tribe)TR[i];
					// Status 10 is set for every tribe before Phase becomes 10.
					T.Status = 10;
					TR[i] = T;
				}
				Phase = 10;
				ClientReport("Test");
				InitShipList();
				ChatText = "Moving Home.";
				MoveHome();
				ChatText = "waiting for server.";
			}else if(resp.StartsWith("SayBye"))
			{
				SayBye();
				WorkerAlive = false;
			}
			else
			{
				Thread.Sleep(100);
			}

		}
		#endregion
		#region PenMessages
		public void PeonMove(string resp3)
		{
			// The 8-character prefix is stripped, leaving "tribe;ship;x;y" with 1-based tribe and
			// ship numbers; out-of-range numbers are ignored.
			string eintrag = resp3.Substring(8);
			string[] ziel = eintrag.Split(';');							
			int nr = Convert.ToInt32(ziel[0])-1;
			int pnr = Convert.ToInt32(ziel[1])-1;
						
			if(nr>=0 && nr<TR.Count)
			{
				int x = Convert.ToInt32(ziel[2]);
				int y = Convert.ToInt32(ziel[3]);
				Tribe T = (Tribe)TR[nr];
				if(pnr>=0 && pnr<T.P.Count)
				{
					Peon P = (Peon)T.P[pnr];
					if(P.Engines>0)
					{
						// The move goes ahead only when InRange allows the target; the move sound
						// plays only if the ship was standing still.
						if(InRange(nr,pnr,x,y))
						{
							if(StandStill(nr,pnr))
							{
								PlayLobbySound(Move1sound);
							}
							P.DX = x;
							P.DY = y;
							// A direct move discards pending waypoints and resets BoredCtr and
							// RestlessCtr.
							P.WP.Clear();
							P.Status = 1;
							P.BoredCtr = 0;
							P.RestlessCtr = 0;
							T.P[pnr] = P;
							TR[nr] = T;
							// Cockpit messages appear only for this client's own ship when
							// ListMode is 4 and the ship matches PENR.
							if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
							{
								int a = x;
								int b = y;
								// On success, Look4NearestTCNr leaves a tribe index in a and a
								// town centre index in b; otherwise the nearest planet is named.
								if(Look4NearestTCNr(ref a , ref b ,10))
								{
									Tribe T2 = (Tribe)TR[a];
									TC TC1 = (TC)T2.TownCenter[b];
									AddCockpitMessage("New coordinates at " + TC1.Name);
								}
								else 
								{
									a = x;
									b = y;
									AddCockpitMessage("New coordinates at " + Look4NearestPlanet(ref a,ref b) +" received.");
								}
							}
						}
						else 
						{
							if(SpNr - 1 == nr)AddMsg("Target out of range");
							if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
							{
								AddCockpitMessage("Target out of range");
							}
						}
					}
					else
					{
						AddCockpitMessage("Engines still not working");
					}
				}
			}
		}
		public void PeonStop(string resp3)
		{
			string eintrag = resp3.Substring(8);
			string[] ziel = eintrag.Split(';');							
			int nr = Convert.ToInt32(ziel[0])-1;
			int pnr = Convert.ToInt32(ziel[1])-1;
						
			if(nr>=0 && nr<TR.Count)
			{
				Tribe T = (Tribe)TR[nr];
				if(pnr>=0 && pnr<T.P.Count)
				{
					Peon P = (Peon)T.P[pnr];
					// Setting the destination to the current position stops the ship in place.
					P.DX = P.X;
					P.DY = P.Y;
					P.WP.Clear();
					P.Status = 1;
					T.P[pnr] = P;
					TR[nr] = T;
					if(SpNr - 1 == nr && ListMode == 4 && PENR == pnr)
					{
						AddCockpitMessage("Ship stopped.");
					}
				}
			}
		}
		public void PeonExplore(string resp3)
		{
			// Exploration messages have an 11-character prefix. Types 3 and 4, and types without
			// engines, refuse.
			string eintrag = resp3.Substring(11);
			string[] ziel = eintrag.Split(';');					
			int nr = Convert.ToInt32(ziel[0])-1;
			int pnr = Convert.ToInt32(ziel[1])-1;
						
			if(nr>=0 && nr<TR.Count)
			{
				Tribe T = (Tribe)TR[nr];
				if(pnr>=0 && pnr<T.P.Count)
				{
					Peon P = (Peon)T.P[pnr];
					PeonTyp Pt = (PeonTyp)PT[P.Typ];
					if(P.Typ==3)	//Pleasure Ship
					{
						if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
						{
							AddCockpitMessage("We are a civilian ship.");
						}
					}
					else if(P.Typ==4)	//Galactic Cruiser
					{
						if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
						{
							AddCockpitMessage("We can't do this.");
						}
					}
					else if(Pt.Engines==0)
					{
						if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
						{
							AddCockpitMessage("Sorry we must stay in Orbit.");
						}
					}
					else
					{
						// ResX and ResY keep the starting point.
						P.ResX = P.DX = P.X;
						P.ResY = P.DY = P.Y;
						P.WP.Clear();

						// Builds rings of waypoints: ring k runs from 1 to FuelRange, with eight
						// directions at distance (Horizont-1)*k*5. With Horizont 3 and k 2, a
						// direction with dirx 1 gives X-20. Points out of range are dropped, so
						// FuelRange 10 yields at most 80 waypoints.
						for(int j=2;j<=T.FuelRange*2;j+=2)
						{
							for(int i=0;i<8;i++)
							{
								int x1 = P.X-(Pt.Horizont-1)*(j/2)*this.dirx[i]*5;
								int y1 = P.Y-(Pt.Horizont-1)*(j/2)*this.diry[i]*5;
								if(InRange(nr,pnr,x1,y1))
								{
									Point p = new Point(x1, y1);
									P.WP.Add(p);
								}
							}
						}
						P.Status = 100;
						T.P[pnr] = P;
						TR[nr] = T;
						if(SpNr-1 == nr && ListMode == 4 && PENR == pnr)
						{
							AddCockpitMessage("Exploration started.");
						}
					}
				}
			}
		}
		public void PeonWP(string resp3)
		{
			// The waypoint is appended after a 6-character prefix, without the range check
			// PeonMove applies and without clearing earlier waypoints.
			string eintrag = resp3.Substring(6);
			string[] ziel = eintrag.Split(';');							
			int nr = Convert.ToInt32(ziel[0])-1;
			int pnr = Convert.ToInt32(ziel[1])-1;
						
			if(nr>=0 && nr<TR.Count)
			{
				int x = Convert.ToInt32(ziel[2]);
				int y = Convert.ToInt32(ziel[3]);
				Tribe T = (Tribe)TR[nr];
				if(pnr>=0 && pnr<T.P.Count)
				{
					Peon P = (Peon)T.P[pnr];
					Point p = new Point(x,y);
					P.WP.Add(p);
					T.P[pnr] = P;
					TR[nr] = T;
					if(SpNr - 1 == nr && ListMode == 4 && PENR == pnr)
					{
						AddCockpitMessage("New Waypoint:" + x + "-" + y);
					}
				}
			}
		}
		#endregion
	}
}
