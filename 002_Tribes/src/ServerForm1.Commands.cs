/*
 * Interprets the text commands that clients send over TCP, with one handler for each server phase,
 * and runs the listener loop that feeds those handlers. ListenForClients accepts one connection at
 * a time and treats each socket read as one command. InterpreteCommand dispatches that command on
 * the shared Phase field, and the reply is written back byte by byte. As every tribe in TR reaches
 * the next Status or Phase value, the handlers move the server from phase 1 through 2, 3 and 4 to
 * 9 and 10. OrderList is the record saved to LastGame.txt: settings, seed and player count sit at
 * indexes 0 to 2, then three choice slots per player, then Round markers and orders. LoadGame
 * rebuilds state from that record, and phase 10 either replays it or collects new orders from
 * OrderList1 into the OrderList2 batch under two mutexes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;

namespace Tribes
{
	public partial class ServerForm1
	{
		/// <summary>
		/// Set by LoadGame once a saved game is restored; Continue then answers ready or waiting
		/// instead of loading.
		/// </summary>
		bool bLoaded=false;
		/// <summary>
		/// Load request set by Continue and carried out at the start of the next phase 1 command;
		/// LoadGame clears it, so each request loads once.
		/// </summary>
		bool bLoad=false;
		/// <summary>
		/// Player count read from the saved game; 0 for a new game.
		/// </summary>
		int SpAnzOld=0;
		/// <summary>
		/// Index of the next saved OrderList line to replay in phase 10.
		/// </summary>
		int StartLine=0;
		/// <summary>
		/// One more than the number of Round lines found in the saved game from StartLine on; for a
		/// new game it stays 0.
		/// </summary>
		int MaxRound=0;

		/// <summary>
		/// Adds a tribe only when SpAnz exceeds SpAnzOld, so in a loaded game the first SpAnzOld
		/// players to connect reuse the tribes LoadGame created. The name is the text after the
		/// five-character Hello prefix, and SpNr is the already incremented player count.
		/// </summary>
		private void CreateTribe(string data)
		{
			if (SpAnz>SpAnzOld)
			{
				Tribe tr=new Tribe();
				tr.Name=data.Substring(5);
				tr.SpNr=this.SpAnz;
				tr.Status=1;
				tr.Phase=1;
				TR.Add(tr);
			}
		}

		private void CreateThings()
		{
			// Each call draws a new seed and overwrites slot 1. Because this runs at each phase
			// change, the seed sent with Creation is the one from the last change.
			r=new Random();
			Seed=r.Next(99999);

			TCMax=1;
			PeonMax=14;
			int b=TV;
			// With TV at 1, LabMax is 2; with the trackbar maximum of 5, LabMax is 32.
			LabMax=(int)Math.Pow(2,(double)b);

			// transmit settings
			if (OrderList.Count==0) OrderList.Add("SetUniverse"+Universe.Difficulty+","+Universe.Size+","+Universe.Age+","+Universe.Players+","+Universe.TechLevel+","+Universe.Tactical+","+Universe.Events+","+Universe.Antarans);
			// Slots 0 to 2 keep fixed meanings that LoadGame relies on. The settings line is only
			// added when the list is empty, and the seed and player count lines are overwritten
			// once they exist.
			if (OrderList.Count==1) OrderList.Add("Seed"+Seed); else OrderList[1]="Seed"+Seed;
			if (OrderList.Count==2) OrderList.Add("SpAnz"+SpAnz); else OrderList[2]="SpAnz"+SpAnz;

			// Appended on every call, so each phase change adds one more Round1 line.
			OrderList.Add("Round1");
		}

		/// <summary>
		/// Handles both a bare Bye and Bye followed by a player number. A non-numeric tail throws,
		/// and the listener's catch reports it.
		/// </summary>
		private void TribeLeft(string data)
		{
			// A bare three-character Bye, as Finish sends, only logs; it marks no tribe.
			if (data.Length>3)
			{
				int nr=Convert.ToInt32(data.Substring(3));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe t=(Tribe)TR[nr-1];
						// The offline order is queued only for a tribe that was still online, so a
						// repeated Bye queues it once.
						if (t.Status>0)
						{
							OrderList1.Add("PeonOffline"+nr);
							Report(((Tribe)TR[nr-1]).Name+" left.");
						}
						// Tribe is a struct, so the change only takes effect through the
						// write-back to TR on the next line.
						t.Status=0;
						TR[nr-1]=t;
					}
				}
				// Refreshing the client list can reset the server or switch it to phase 11 once no
				// human player is online.
				ClientReport("Test");
			}
			else Report("Another Server leaves..");
		}

		/// <summary>
		/// Replaces OrderList with the lines of LastGame.txt. If reading fails partway, the lines
		/// read so far are kept and the error is reported.
		/// </summary>
		public void LoadGame()
		{
			OrderList=new ArrayList();
			try
			{
				using (StreamReader sr = new StreamReader("LastGame.txt"))
				{
					string line;
					while ((line = sr.ReadLine()) != null)
					{
						OrderList.Add(line);
					}
				}
			}
			catch(Exception)
			{
				Report("The LastGame file could not be read.");
			}

			// Settings, seed, player count and player choices are restored only when more than 33
			// lines were read; otherwise only OrderList is replaced.
			if (OrderList.Count>33)
			{
				bLoaded=true;

				// restore data
				string s=(string)OrderList[0];
				char sep=',';
				// SetUniverse is 11 characters long, so index 12 follows a one-digit first value.
				// Lines saved from phase 2 use commas, while lines built from Universe.txt at form
				// load use semicolons.
				if (s[12]!=sep) sep=';';
				string code=s.Substring(11);
				string[] parts=code.Split(sep);
				int f=0;
				Universe.Difficulty=Convert.ToInt32(parts[f++]);
				Universe.Size=Convert.ToInt32(parts[f++]);
				Universe.Age=Convert.ToInt32(parts[f++]);
				Universe.Players=Convert.ToInt32(parts[f++]);
				Universe.TechLevel=Convert.ToInt32(parts[f++]);
				Universe.Tactical=Convert.ToInt32(parts[f++]);
				Universe.Events=Convert.ToInt32(parts[f++]);
				Universe.Antarans=Convert.ToInt32(parts[f++]);

				s=(string)OrderList[1];
				// Strips the four-character Seed prefix, e.g. Seed4711 gives 4711.
				Seed=Convert.ToInt32(s.Substring(4));

				// player count old
				s=(string)OrderList[2];
				SpAnzOld=Convert.ToInt32(s.Substring(5));

				// Saved choices lie three per player from index 3: race, banner and ruler name.
				// Player f uses indexes 3+3f, 4+3f and 5+3f.
				for (f=0;f<SpAnzOld;f++)
				{
					// Tribes that have not connected yet are created here as placeholders, so
					// later reconnects fill them through CreateTribe's SpAnzOld check.
					if (TR.Count<=f)
					{
						Tribe tr=new Tribe();
						tr.Name="Player "+(f+1);
						tr.SpNr=this.SpAnz;
						tr.Status=1;
						tr.Phase=1;
						TR.Add(tr);
					}

					Tribe p=(Tribe)TR[f];
					s=(string)OrderList[3+f*3];
					// The offsets skip SetRace, SetBanner or SetRulerName plus a one-digit player
					// number and a comma, e.g. SetBanner1, is 11 characters.
					p.Race=Convert.ToInt32(s.Substring(9));

					s=(string)OrderList[4+f*3];
					p.BannerColor=Convert.ToInt32(s.Substring(11));

					s=(string)OrderList[5+f*3];
					p.LeaderName=s.Substring(14);

					TR[f]=p;
				}

				// Replay starts after the settings and choice lines plus the Round markers written
				// at the phase changes; with two saved players it starts at 12.
				StartLine=6+SpAnzOld*3;
				MaxRound=1;
				// Counts the Round markers that phase 10 appended, so MaxRound is the first round
				// that has to be played live.
				for(f=StartLine;f<OrderList.Count;f++)
				{
					s=(string)OrderList[f];
					if (s.StartsWith("Round")) MaxRound++;
				}
			}

			bLoad=false;
		}

		public string InterpreteCommandPhase1(string data)
		{
			// Default reply; every matching command below overwrites it. A pending load request
			// from Continue is carried out first, before this command is read.
			string res="Tribes Server I";

			// LOAD ?
			if (bLoad==true) LoadGame();

			// new connection ?
			if (data.StartsWith("Hello"))
			{
				// Player numbers come from this counter. The SpAnz line in OrderList follows it,
				// so a saved game records how many players joined.
				SpAnz++;
				// set counter for loaded game
				if (OrderList.Count>2) OrderList[2]="SpAnz"+SpAnz;
				CreateTribe(data);
				ClientReport(SpAnz+" "+data.Substring(5));
				res="HelloPlayer"+SpAnz;
			}
			
			// end connect
			if (data.StartsWith("Bye"))
			{
				TribeLeft(data);
				res=string.Empty;
			}

			// idle ?
			if (data.StartsWith("Waiting"))
			{
				// Waiting7 marks player 7 as connected but not ready (Status 1); Ready sets Status
				// 2.
				int nr=Convert.ToInt32(data.Substring(7));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=1;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			// ready ?
			if (data.StartsWith("Ready"))
			{
				int nr=Convert.ToInt32(data.Substring(5));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=2;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			if (data.StartsWith("Creation"))
			{
				res="waiting for other clients";
			}

			if (data.StartsWith("Continue"))
			{
				// The first Continue only answers loading and requests the load. A later Continue
				// answers waiting until as many players have joined as the saved game had.
				if (bLoaded==true)
				{
					if (SpAnz<SpAnzOld) res="waiting";
					else
					{
						// e.g. ready2;5 for two players and five saved rounds. The server then
						// skips race selection and jumps straight to phase 4.
						res="ready"+SpAnzOld+";"+MaxRound;
						Phase=4;
					}
				}
				else 
				{
					res="loading";
					bLoad=true;
				}
			}


			if (data.StartsWith("SetUniverse"))
			{
				res="OK";
				string code=data.Substring(11);
				// The eight values must come in the fixed order that GetUniverse sends back. Fewer
				// parts throw on the missing index.
				string[] parts=code.Split(',');
				int f=0;
				Universe.Difficulty=Convert.ToInt32(parts[f++]);
				Universe.Size=Convert.ToInt32(parts[f++]);
				Universe.Age=Convert.ToInt32(parts[f++]);
				Universe.Players=Convert.ToInt32(parts[f++]);
				Universe.TechLevel=Convert.ToInt32(parts[f++]);
				Universe.Tactical=Convert.ToInt32(parts[f++]);
				Universe.Events=Convert.ToInt32(parts[f++]);
				Universe.Antarans=Convert.ToInt32(parts[f++]);
				// The raw command becomes slot 0, so a saved game restores the same settings.
				if (OrderList.Count==0) OrderList.Add(data); else OrderList[0]=data;
			}

			if (data.StartsWith("GetUniverse"))
			{
				res="GetUniverse"+Universe.Difficulty+","+Universe.Size+","+Universe.Age+","+Universe.Players+","+Universe.TechLevel+","+Universe.Tactical+","+Universe.Events+","+Universe.Antarans;
			}

			// chat
			if (data.StartsWith("Chat"))
			{
				// A Chat with text stores it with a time stamp, while a bare Chat only polls.
				if (data.Length>4) 
				{
					string Text=data.Substring(4);
					ChatText=Text;
					ChatTime=DateTime.Now;
				}
				if (ChatText.Length>0)
				{
					res="Chat"+ChatText;
					// The reply is built before the age check, so the first poll more than five
					// seconds after the text was set still receives it, and later polls get a bare
					// Chat.
					if (ChatTime+TimeSpan.FromSeconds(5.0)<DateTime.Now) ChatText="";
				}
				else res="Chat";
			}


			if (data.StartsWith("ClientList"))
			{
				// The number is the caller's player number; a non-numeric tail throws.
				int nr=Convert.ToInt32(data.Substring(10));
				bool alle=true;
				res="ClientList"; 
				for (int f=0;f<TR.Count;f++)
				{
					Tribe t=(Tribe)TR[f];
					// Builds entries of player number, name and status, separated by commas, e.g.
					// ClientList1;Red;2,2;Blue;1.
					res=res+t.SpNr+";"+t.Name+";"+t.Status;
					if (f+1<TR.Count) res=res+",";
					if (t.Status <2) alle=false;
				}

				// Only when every tribe is ready is the caller confirmed, and the phase changes
				// when that check finds every Status exactly 2. With an empty TR the nr check
				// blocks the change.
				if (alle==true)
				{
					if (nr>0 && nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=2;
						TR[nr-1]=b;
						ClientReport("Test");
						for (int f=0;f<TR.Count;f++)
						{
							Tribe cb=(Tribe)TR[f];
							if (cb.Status!=2) alle=false;
						}

						if (alle==true)
						{
							// The phase change happens on the client-list poll that finds everyone
							// ready, not on the last Ready command.
							Phase=2; 
							Report("Phase 2: Select Race");
							CreateThings();
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Repeats the phase 1 lobby commands without Continue. Its ready check leads to phase 3
		/// and prepares the per-player choice slots in OrderList.
		/// </summary>
		public string InterpreteCommandPhase2(string data)
		{
			string res="Tribes Server II";

			// new connection ?
			if (data.StartsWith("Hello"))
			{
				SpAnz++;
				CreateTribe(data);
				ClientReport(SpAnz+" "+data.Substring(5));
				res="HelloPlayer"+SpAnz;
				// The SpAnz slot is updated after CreateTribe here, unlike in phase 1, which has
				// the same effect on OrderList.
				if (OrderList.Count>2) OrderList[2]="SpAnz"+SpAnz;
			}
			
			// end connect
			if (data.StartsWith("Bye"))
			{
				TribeLeft(data);
				res=string.Empty;
			}

			// idle ?
			if (data.StartsWith("Waiting"))
			{
				int nr=Convert.ToInt32(data.Substring(7));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=1;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			// ready ?
			if (data.StartsWith("Ready"))
			{
				int nr=Convert.ToInt32(data.Substring(5));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=2;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			if (data.StartsWith("Creation"))
			{
				res="waiting for other clients";
			}


			if (data.StartsWith("SetUniverse"))
			{
				res="OK";
				string code=data.Substring(11);
				string[] parts=code.Split(',');
				int f=0;
				Universe.Difficulty=Convert.ToInt32(parts[f++]);
				Universe.Size=Convert.ToInt32(parts[f++]);
				Universe.Age=Convert.ToInt32(parts[f++]);
				Universe.Players=Convert.ToInt32(parts[f++]);
				Universe.TechLevel=Convert.ToInt32(parts[f++]);
				Universe.Tactical=Convert.ToInt32(parts[f++]);
				Universe.Events=Convert.ToInt32(parts[f++]);
				Universe.Antarans=Convert.ToInt32(parts[f++]);
				if (OrderList.Count==0) OrderList.Add(data); else OrderList[0]=data;
			}

			if (data.StartsWith("GetUniverse"))
			{
				res="GetUniverse"+Universe.Difficulty+","+Universe.Size+","+Universe.Age+","+Universe.Players+","+Universe.TechLevel+","+Universe.Tactical+","+Universe.Events+","+Universe.Antarans;
			}

			// chat
			if (data.StartsWith("Chat"))
			{
				if (data.Length>4) 
				{
					string Text=data.Substring(4);
					ChatText=Text;
					ChatTime=DateTime.Now;
				}
				if (ChatText.Length>0)
				{
					res="Chat"+ChatText;
					if (ChatTime+TimeSpan.FromSeconds(5.0)<DateTime.Now) ChatText="";
				}
				else res="Chat";
			}


			if (data.StartsWith("ClientList"))
			{
				int nr=Convert.ToInt32(data.Substring(10));
				bool alle=true;
				res="ClientList"; 
				for (int f=0;f<TR.Count;f++)
				{
					Tribe t=(Tribe)TR[f];
					res=res+t.SpNr+";"+t.Name+";"+t.Status;
					if (f+1<TR.Count) res=res+",";
					if (t.Status <2) alle=false;
				}

				if (alle==true)
				{
					if (nr>0 && nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=2;
						TR[nr-1]=b;
						ClientReport("Test");
						for (int f=0;f<TR.Count;f++)
						{
							Tribe cb=(Tribe)TR[f];
							if (cb.Status!=2) alle=false;
						}

						if (alle==true)
						{
							Phase=3; 
							Report("Phase 3: Select Race");
							// Adds three placeholder lines for each joined player. SetRace,
							// SetBanner and SetRulerName later overwrite them by index, so these
							// must exist before phase 3 begins.
							for (int f=0;f<SpAnz;f++)
							{
								OrderList.Add("SetRace");
								OrderList.Add("SetBanner");	
								OrderList.Add("SetLeaderName");								
							}
							// save somewhere
							try
							{
								string fichier = "Universe.txt";	
								FileStream fs=null;
								StreamWriter sw=null;

								//---Creation du fichier
								fs = new FileStream(fichier,FileMode.Create, FileAccess.Write);
								sw = new StreamWriter(fs, System.Text.Encoding.Default);
								// Written with semicolons in the same order as SetUniverse;
								// Form1_Load reads this file back at the next start.
								sw.WriteLine(""+Universe.Difficulty+";"+Universe.Size+";"+Universe.Age+";"+Universe.Players+";"+Universe.TechLevel+";"+Universe.Tactical+";"+Universe.Events+";"+Universe.Antarans);
								sw.Flush();
								sw.Close();
							}
							catch (Exception ex)
							{
								Report("Error saving Universe.txt"+ex.Message);
							}
							// Runs after the placeholders are added, so this call's Round1 marker
							// lands behind the choice slots.
							CreateThings();
						}
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Handles race, banner and ruler name selection. A player counts as done once a ruler name
		/// is set, and the phase changes to 4 once every player has confirmed through ClientList.
		/// </summary>
		public string InterpreteCommandPhase3(string data)
		{
			string res="Tribes Server Phase III";

			// end connect
			if (data.StartsWith("Bye"))
			{
				TribeLeft(data);
				res=string.Empty;
			}

			// idle ?
			if (data.StartsWith("Waiting"))
			{
				int nr=Convert.ToInt32(data.Substring(7));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						// In this phase, Waiting maps to Status 2 and Ready to Status 3, one step
						// higher than in the lobby.
						b.Status=2;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			// ready ?
			if (data.StartsWith("Ready"))
			{
				int nr=Convert.ToInt32(data.Substring(5));
				if (nr>0)
				{
					if (nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=3;
						TR[nr-1]=b;
					}
				}
				res="ok";
				ClientReport("Test");
			}

			if (data.StartsWith("Creation"))
			{
				res="waiting for other clients";
			}


			// chat
			if (data.StartsWith("Chat"))
			{
				if (data.Length>4) 
				{
					string Text=data.Substring(4);
					ChatText=Text;
					ChatTime=DateTime.Now;
				}
				if (ChatText.Length>0)
				{
					res="Chat"+ChatText;
					if (ChatTime+TimeSpan.FromSeconds(5.0)<DateTime.Now) ChatText="";
				}
				else res="Chat";
			}

			// @ phase3
			// race

			if (data.StartsWith("SetRace"))
			{
				string code=data.Substring(7);
				string[] parts=code.Split(',');
				int nr=Convert.ToInt32(parts[0]);
				int race=Convert.ToInt32(parts[1]);
				if (nr >0 )
				{ 
					if (nr-1<TR.Count)
					{
						res="OK";
						Tribe t=(Tribe)TR[nr-1];
						// Values below 14 are standard races and are recorded in the player's
						// OrderList slot. Anything else is a custom race whose actual race is the
						// third field.
						if (race<14) 
						{
							t.Race=race;
							Report("Player "+nr+" chooses Race "+race);
							OrderList[3+(nr-1)*3]=data;
						}
						else
						{
							Report("Player "+nr+" Custom Race");
							// The whole text after SetRace is kept as Customization, and phase 4
							// appends it to GetPlayer. The OrderList slot is left as it was.
							t.Race=Convert.ToInt32(parts[2]);
							t.bCustom=true;
							t.Customization=data.Substring(7);
						}
						TR[nr-1]=t;
					}
				}
			}

			// banner
			if (data.StartsWith("GetBanner"))
			{
				res="GetBanner";
				// Reports each of the eight banners as 1 for free or 0 for taken, with a comma
				// after each, e.g. GetBanner1,0,1,1,1,1,1,1,.
				for (int f=0;f<8;f++) 
				{
					if (Banner[f]==0) res=res+"0"; else res=res+"1";
					if (f<8) res=res+",";
				}
			}
			if (data.StartsWith("SetBanner"))
			{
				string code=data.Substring(9);
				string[] parts=code.Split(',');
				int nr=Convert.ToInt32(parts[0]);
				int free=Convert.ToInt32(parts[1]);
				if (nr >0 )
				{ 
					if (nr-1<TR.Count)
					{
						// Banner numbers are 1-based. A banner can be claimed once, and a taken or
						// out-of-range number gets NO without changing the tribe.
						if (free>0 && free<=Banner.Length && Banner[free-1]==1) 
						{
							Banner[free-1]=0;
							res="OK";
							Tribe t=(Tribe)TR[nr-1];
							t.BannerColor=free;
							TR[nr-1]=t;
							OrderList[4+(nr-1)*3]=data;
							Report("Player "+nr+" chooses Banner "+free);
						}
						else
						{
							res="NO";
							Report("Player "+nr+" wants Banner "+free+" which is already chosen");
						}
					}
				}
			}
			// rulername
			if (data.StartsWith("SetRulerName"))
			{
				string code=data.Substring(12);
				string[] parts=code.Split(',');
				int nr=Convert.ToInt32(parts[0]);
				string rulername=parts[1];
				if (nr >0 )
				{ 
					if (nr-1<TR.Count)
					{
						res="OK";
						Tribe t=(Tribe)TR[nr-1];
						t.LeaderName=rulername;
						// Setting the ruler name also sets Status 3, which the ClientList check
						// below waits for.
						t.Status=3;
						TR[nr-1]=t;
						OrderList[5+(nr-1)*3]=data;
						Report("Player "+nr+" chooses Name: "+rulername);
					}
				}
			}

			if (data.StartsWith("ClientList"))
			{
				int nr=Convert.ToInt32(data.Substring(10));
				bool alle=true;
				res="ClientList"; 
				for (int f=0;f<TR.Count;f++)
				{
					Tribe t=(Tribe)TR[f];
					res=res+t.SpNr+";"+t.Name+";"+t.Status;
					if (f+1<TR.Count) res=res+",";
					// Waits for Status 3 from every tribe. Each poll after that promotes the
					// caller to 4, and the phase changes on the poll that finds all of them at 4.
					if (t.Status <3) alle=false;
				}

				if (alle==true)
				{
					if (nr>0 && nr-1<TR.Count)
					{
						Tribe b=(Tribe)TR[nr-1];
						b.Status=4;
						TR[nr-1]=b;
						ClientReport("Test");
						for (int f=0;f<TR.Count;f++)
						{
							Tribe cb=(Tribe)TR[f];
							if (cb.Status!=4) alle=false;
						}

						if (alle==true)
						{
							Phase=4; 
							Report("Phase 4: Get Player Info");
							CreateThings();
						}
					}
				}
			}

			return res;
		}

		/// <summary>
		/// Lets each client fetch the settings and every player's choices, then waits in IamReady
		/// until all players are ready before moving the server to phase 9.
		/// </summary>
		public string InterpreteCommandPhase4(string data)
		{
			string res="Hello Tribes Phase IV";

			if (data.StartsWith("GetUniverse"))
			{
				res="GetUniverse"+Universe.Difficulty+","+Universe.Size+","+Universe.Age+","+Universe.Players+","+Universe.TechLevel+","+Universe.Tactical+","+Universe.Events+","+Universe.Antarans;
			}

			if (data.StartsWith("GetPlayer"))
			{
				int nr=Convert.ToInt32(data.Substring(9));
				if (nr>0 && nr-1<TR.Count)
				{
					Tribe t=(Tribe)TR[nr-1];
					// GetPlayer3 gives, e.g., GetPlayer3,race,banner,leader, with the
					// customization text appended for a custom race.
					if (t.bCustom == true)
						res="GetPlayer"+nr+","+t.Race+","+t.BannerColor+","+t.LeaderName+","+t.Customization;
					else
						res="GetPlayer"+nr+","+t.Race+","+t.BannerColor+","+t.LeaderName;
				}
			}

			if (data.StartsWith("IamReady"))
			{
				int nr=Convert.ToInt32(data.Substring(8));
				// An out-of-range player number returns the default reply without changing
				// anything.
				if (nr<1 || nr>TR.Count) return res;
				Tribe t=(Tribe)TR[nr-1];
				// Per-tribe Phase 5 means the player has asked to start. Only the first SpAnz
				// tribes are checked.
				t.Phase=5;
				TR[nr-1]=t;
				bool peon=true;
				for (int f=0; f<SpAnz; f++)
				{
					t=(Tribe)TR[f];
					if (t.Phase<5) peon=false;
				}

				// Once everyone has asked, the caller is promoted to 6 and told Go. The server
				// switches to phase 9 only when every checked tribe is at 6 and has chosen a race.
				if (peon==true)
				{
					t=(Tribe)TR[nr-1];
					t.Phase=6;
					TR[nr-1]=t;
					for (int f=0; f<SpAnz; f++)
					{
						t=(Tribe)TR[f];
						if (t.Phase<6) peon=false;
						if (t.Race<0) peon=false;
					}
					if (peon==true) Phase=9;
					res="Go";
				}
				else res="Wait";
			}
			return res;
		}

		/// <summary>
		/// Answers Go once every tribe among the first SpAnz has sent IamReady, and Wait until
		/// then.
		/// </summary>
		public string InterpreteCommandPhase5(string data)
		{
			string res="Hello Tribes Phase V";

			// ready
			if (data.StartsWith("IamReady"))
			{
				int nr=Convert.ToInt32(data.Substring(8));
				if (nr<1 || nr>TR.Count) return res;
				Tribe t=(Tribe)TR[nr-1];
				t.Phase=9;
				TR[nr-1]=t;
				bool peon=true;
				for (int f=0; f<SpAnz; f++)
				{
					t=(Tribe)TR[f];
					if (t.Phase!=9) peon=false;
				}

				if (peon==true) res="Go"; else res="Wait";
			}
			return res;
		}

		/// <summary>
		/// Serves the start data for the game and waits until every tribe reports that it has
		/// loaded before starting phase 10.
		/// </summary>
		public string InterpreteCommandPhase9(string data)
		{
			string res="Game loading..";
			
			// per client: until ready.. peon buildings + techcenter/Lab gleich + Universesize gleich fuer start

			// creation
			if (data.StartsWith("Creation"))
			{
				// e.g. CreationDone1;14;2;4711: TCMax, PeonMax, universe size and seed, separated
				// by semicolons.
				res="CreationDone"+TCMax+";"+PeonMax+";"+Universe.Size+";"+Seed;
			}

			// ready
			if (data.StartsWith("Round"))
			{
				res="ok";
				string code=data.Substring(5);
				// Expects a player number and a second value separated by semicolons; only the
				// player number is used here.
				string[] parts=code.Split(';');
				int nr=Convert.ToInt32(parts[0]);
				int tr=Convert.ToInt32(parts[1]);
				if (nr >0 )
				{ 
					if (nr-1<TR.Count)
					{
						Tribe t=(Tribe)TR[nr-1];
						// A tribe reporting for a second time while another is still loading is
						// told to wait; this only happens if it was at Status 9 before.
						if (t.Status==9) res="other tribes still loading..";
						t.Status=10;
						TR[nr-1]=t;
					}
				}
				ClientReport("Test");
				// Every tribe in TR must be at Status 10, so a tribe that went offline blocks the
				// start.
				bool alle=true;
				for (int f=0;f<TR.Count;f++)
				{
					Tribe cb=(Tribe)TR[f];
					if (cb.Status!=10) alle=false;
				}

				if (alle==true)
				{
					Phase=10;
					Round=1;
					res="AllDone";
					Report("Phase 3: Run");
					for (int f=0;f<TR.Count;f++)
					{
						Tribe cb=(Tribe)TR[f];
						// Per-tribe Phase is reused as the last round each client finished, so it
						// restarts at 0 for phase 10.
						cb.Phase=0;
						TR[f]=cb;
					}
				}
			}

			// end connect
			if (data.StartsWith("Bye"))
			{
				TribeLeft(data);
				res=string.Empty;
			}
			return res;
		}

		/// <summary>
		/// Runs the rounds. Clients report finished rounds, and once all online clients match, the
		/// server builds the next order batch in OrderList2, which clients fetch with GetOrder. New
		/// orders collect in OrderList1 in the meantime.
		/// </summary>
		public string InterpreteCommandPhase10(string data)
		{
			string res="Game running";
			// Player has finished his round
			if (data.StartsWith("Round"))
			{
				res="Waiting";
				string code=data.Substring(5);
				string[] parts=code.Split(';');
				// A Round command needs player, round and counter, e.g. Round2;3;512. Other forms
				// skip the update but still run the round check below.
				if (parts.Length==3)
				{
					int nr=Convert.ToInt32(parts[0]);
					// This local hides the Phase field, so here it is the client's finished round,
					// not the server phase.
					int Phase=Convert.ToInt32(parts[1]);
					int cntr=Convert.ToInt32(parts[2]);
					if (nr >0 )
					{ 
						if (nr-1<TR.Count)
						{
							Tribe t=(Tribe)TR[nr-1];
							t.Phase=Phase;
							// The server-wide counter holds the value reported last, and the
							// consistency check below compares every tribe against it.
							this.randctr=t.randctr=cntr;
							// A client still behind the current round is told the size of the
							// current batch, so it can fetch the orders it is missing.
							if (t.Phase<this.Round)
							{
								mut2.WaitOne();
								res="Ready"+this.OrderList2.Count;
								mut2.ReleaseMutex();
							}
							TR[nr-1]=t;
						}
					}

				}

				// if all those rounds are equal, then reset the phase and go on with the next round
				bool alle=true;
				// The round is complete when every online tribe among the first SpAnz reports the
				// current round; offline tribes are ignored.
				for (int f=0;f<SpAnz;f++)
				{
					Tribe ba=(Tribe)TR[f];
					if (ba.Phase!=this.Round) if (ba.Status>0) alle=false;
				}
				if (alle==true)
				{
					if (this.Round>0)
					{
						for (int f=0;f<SpAnz;f++)
						{

							Tribe ka=(Tribe)TR[f];
							// Any online tribe below Status 11 whose nonzero counter differs from
							// the last reported one stops the round. The reply is then Stop and
							// nothing advances.
							if (ka.randctr>0)
								if ((ka.randctr!=this.randctr)) 
									if (ka.Status>0) if (ka.Status<11)
									{
										alle=false;

										string msg="";
										for (int g=0;g<TR.Count;g++)
										{
											Tribe kaa=(Tribe)TR[g];
											msg=msg+ " "+kaa.Name+" "+kaa.randctr+" "+kaa.Phase+"-";
										}

										if (TESTMODUS==true) this.Report("RandCtr:"+this.randctr+"-"+msg);
										res="Stop";
									}
						}
					}
				}

				if (alle==true)
				{
					// Locks mut1 before mut2. Peon and GetOrder each take only one of them, so
					// this order cannot deadlock against them.
					mut1.WaitOne();
					mut2.WaitOne();
					this.OrderList2.Clear();
					// For a new game MaxRound is 1, so every round is live: the collected orders
					// become the batch and are added to the saved record. For a loaded game with
					// MaxRound 5, rounds 1 to 4 replay saved lines instead.
					if (this.Round>=this.MaxRound)
					{
						for (int f=0;f<OrderList1.Count;f++)
						{
							string s=(string)OrderList1[f];
							this.OrderList2.Add(s);
							this.OrderList.Add(s);
						}
					}
					else
					{
						bool ende=false;
						while (ende==false)
						{
							// Copies saved lines from StartLine up to and including the next Round
							// marker, which is consumed but not sent. Replay also stops at the end
							// of the list.
							string s=(string)OrderList[StartLine];
							if (s.StartsWith("Round"))
							{
								ende=true;
							}
							else
							{
								OrderList2.Add(s);
							}
							StartLine++;
							if (StartLine>=OrderList.Count) ende=true;
						}
					}
					OrderList1.Clear();
					res="Ready"+OrderList2.Count;

					mut1.ReleaseMutex();
					mut2.ReleaseMutex();
					// The round advances only after the batch is complete and both locks are
					// released.
					this.Round++;

					// Live rounds append a Round marker, and LoadGame counts these markers to
					// restore MaxRound.
					if (Round>MaxRound) OrderList.Add("Round"+Round);
				}
			}			

			// Orders
			if (data.StartsWith("Peon"))
			{
				// Orders from any client go into the next batch; mut1 keeps them from being lost
				// while the batch is built.
				mut1.WaitOne();
				OrderList1.Add(data);
				mut1.ReleaseMutex();
				res="ok";
			}
			if (data.StartsWith("GetOrder"))
			{
				string code=data.Substring(8);
				int nr=Convert.ToInt32(code)-1; // we need 0-based nr.
				mut2.WaitOne();
				// GetOrder is 1-based, so GetOrder1 reads index 0.
				if (nr>=0 && nr<OrderList2.Count) // valid nr ?
				{
					// A batch of one order is returned bare, without the Orders prefix.
					if (OrderList2.Count==1)
					{
						string ord=(string)OrderList2[nr];
						res=ord;
					}
					else
					{
						// Otherwise up to ten orders from the requested one are joined with |,
						// e.g. a batch of 25 and GetOrder11 returns orders 11 to 20.
						int count=10;
						res="Orders";
						int i=0;
						while (nr+i<OrderList2.Count && i<count)
						{
							string ord=(string)OrderList2[nr+i];
							res=res+ord;
							i++;
							if (nr+i<OrderList2.Count && i<count) res=res+'|';
						}
					}
				}
				else
					res="No such order !";
				mut2.ReleaseMutex();
			}

			if (data.StartsWith("Run"))
			{
				res="AllDone";
			}

			// end connect
			if (data.StartsWith("Bye"))
			{
				TribeLeft(data);
				res=string.Empty;
			}
			return res;
		}


		// The actual command function >< interprete incoming strings from the clients
		public string InterpreteCommand(string data)
		{
			// Phases without a case here get this reply unchanged.
			string res="Tribes Server here";
			switch(Phase)
			{
				case 1: res=InterpreteCommandPhase1(data);break;
				case 2: res=InterpreteCommandPhase2(data);break;
				case 3: res=InterpreteCommandPhase3(data);break;
				case 4: res=InterpreteCommandPhase4(data);break;
				case 9: res=InterpreteCommandPhase9(data);break;
				case 10: res=InterpreteCommandPhase10(data);break;
				// Phase 11 is set by ClientReport when only bots remain; every command except Bye
				// is answered with SayBye.
				case 11: 
					if (data.StartsWith("Bye")) 
					{
						TribeLeft(data);
						res=string.Empty;
					}
					else res="SayBye";				
					break;
			}
			return res;
		}

		/// <summary>
		/// this is the TCPIP listener, it runs in an extra thread
		/// </summary>
		public void ListenForClients()
		{
			// The outer loop rebuilds the listener after a socket error for as long as the server
			// runs.
			while(this.WorkerAlive)
			{
				// Port
				TcpListener server = null;
				try
				{
					// An empty port box ends the thread at once, without the save below.
					if (txt_migraPort.Text.Length==0) return;

					// Set the TcpListener on port - that this application uses
					Int32 port = Convert.ToInt32(TribesPort);
					IPAddress localAddr = IPAddress.Parse(TribesIP);
					server = new TcpListener(localAddr,port);

					// Start listening for client requests.
					server.Start();
					// Reported once listening: Report waits for the window's thread, which a hosting client keeps busy while it connects.
					Report("TCPIP Listener Thread started.");

					// just Bytes
					Byte[] bytes = new Byte[1024];
					String data = null;

					// enter the listening loop
					Report("Waiting for a connection on IP:"+txt_migraIP.Text+" Port:"+txt_migraPort.Text);
					// AcceptTcpClient blocks, so WorkerAlive is only checked again after a
					// connection; Finish connects for this reason. Clients are served one after
					// another, each until it closes its connection.
					while(WorkerAlive)
					{
						// create TCPClient - here: 10001
						TcpClient client = server.AcceptTcpClient();

						data=null;

						// receive:
						// Get a stream object for reading and writing
						NetworkStream stream = client.GetStream();
						// Loop to receive all the data sent by the client.
						try
						{
							int i;
							// Each read of up to 1024 bytes is handled as one complete command.
							while((i = stream.Read(bytes,0,bytes.Length))!=0)
							{
								byte[] kk=bytes;
								// get the actual bytes
								data=string.Empty;
								// Bytes below 32, such as line ends, are dropped, and the rest
								// become one character each.
								for (int f=0;f<i;f++)
									if (kk[f]>=32) data=data+Convert.ToChar(kk[f]);
								// something is going on
								Report("<"+data);
								string FMsg=InterpreteCommand(data);
									
								// send the answer back to the client.

								i=FMsg.Length;
								// An empty reply, as Bye produces, sends nothing back.
								if (i>0)
								{
									byte[] answer=new byte[i];
									for (int f=0;f<i;f++)
									{
										// Each character is cast to one byte, so only characters
										// up to 255 go out unchanged.
										char[] Code=FMsg.ToCharArray(f,1);
										answer[f]=(byte)Code[0];
									}
									Report(">"+FMsg);
									stream.Write(answer,0,i);
								}
							}
						}
						catch(Exception e)
						{
							Report("Exception: "+e.Message);
						}
						// Shutdown and end connection
						client.Close();
					}
				}
				catch(SocketException e)
				{
					Report("SocketException: "+e.Message);
				}
				finally
				{
					// Stop listening for new clients.
					if (server!=null) server.Stop();
					Report("TCPIP Listener Thread stopped.");
				}
			}
			// Saves under the same line-count threshold that LoadGame needs to restore a game.
			if (OrderList.Count>33) 
				SaveGame();
			Report("TCPIP Listener Thread finished.");
		}
	}
}
