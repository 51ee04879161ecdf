/*
 * Keeps the end-of-game score table and drives several lists on the game form. CheckHighScore
 * either sends the player's final fame to a remote hall through HttpPost and reads that list
 * again, or merges the score into a local semicolon-separated text file. The table travels as one
 * string of comma-separated rows into the cached hof or ghof window, which ShowHallOfFame or
 * ShowGreatHallOfFame then shows. HallOfFameRank, set during the local merge, chooses the sound
 * and whether the champion dialog appears. The rest rebuilds the fleet list and turns selections
 * in the colony, shop and client lists into view moves, selection flags and colony-ship orders.
 */
using System;

using System.IO;







using System.Drawing;

using System.Windows.Forms;

using System.Net;

using System.Text;

namespace  Tribes

{

	public partial class ClientGUI1 : System.Windows.Forms.Form

	{

		/// <summary>
		/// Works in one of two modes chosen by bSpaceNet. In remote mode the server list is
		/// fetched, the score is posted and the list is fetched again; in local mode HallOfFame.txt
		/// is rewritten with the new row. A remote fetch that yields no text clears bSpaceNet, so
		/// the local path runs instead. HallOfFameRank is assigned only on the local path when the
		/// player places; otherwise it keeps its earlier value.
		/// </summary>
		public void CheckHighScore()

		{

			string sHallOfFameText="";

			System.IO.StreamReader SR=null;

			Tribe T;

			string fil="HallOfFame.txt";

			try 

			{

				// SpNr-1 is the index of the player's own tribe in TR.
				T=(Tribe)TR[SpNr-1];



				if(bSpaceNet==true)

				{

					fil="GreatHallOfFame.txt";

					//Get it from the server

					string sParams = "benutzer=YOUR_USER&pass=YOUR_PASSWORD";

					string szResult = HttpPost("http://www.halloffame.example/GetGreatHallOfFame.php", sParams);

					// Only the third line (index 2) of the response is used as the hall text. A
					// null response becomes an empty string, so a reply with fewer than three
					// lines leaves the text empty.
					string [] readText = (szResult ?? "").Split('\n');



					if(ghof==null) ghof = new GreatHallOfFame();



					ghof.HallOfFameText = readText.Length>2 ? readText[2] : "";

					// An empty hall text is treated as a failed fetch.
					if(ghof.HallOfFameText.Length>0) 

					{

						label1.Text = "HallOfFame.Example";

						label1.Refresh();

					}

					else // fall back to local

					{

						// Clearing the bSpaceNet field also switches the later write and show
						// steps to the local branch, and it stays cleared after this method
						// returns.
						fil="HallOfFame.txt";

						bSpaceNet = false;

					}

				}



				if(bSpaceNet==false)

				{

					//Add it locally for backup



					string sDifficulty = "...";

					// Maps Universe.Difficulty values 1 to 5 to names; any other value keeps
					// "...".
					switch(Universe.Difficulty)

					{

						case 1:

							sDifficulty = "Tutor";

							break;



						case 2:

							sDifficulty = "Easy";

							break;



						case 3:

							sDifficulty = "Average";

							break;



						case 4:

							sDifficulty = "Hard";

							break;



						case 5:

							sDifficulty = "Impossible";

							break;

					};

					// OpenOrCreate makes an empty file on the first run. The loop then reads
					// nothing, and the player is appended as rank 0.
					using(SR=new System.IO.StreamReader(new System.IO.FileStream(fil, System.IO.FileMode.OpenOrCreate))) //OpenFile

					{

						string line;

						bool BInsert=false;



						//zaehle line;

						int i=0;

						while((line=SR.ReadLine())!=null)// Zeile einlesen und prüfen, ob File zuende ist

						{

							// Rows hold leader;tribe;difficulty;score. Rows with three or fewer
							// fields, such as the blank last line the writer below leaves, are
							// skipped, are not copied back and do not count toward i.
							string [] words = line.Split(';');

							if(words.Length>3)

							{

								// A score that does not parse becomes 0, so that row ranks below
								// any positive fame.
								int.TryParse(words[3], out int x);

								Report("Score" + x);

								// The new row goes in front of the first row with a strictly lower
								// score, so on a tie the older row stays first. Example: with
								// scores 500, 300, 100 and FinalFame 350, at i=1 the test 300 <
								// 350 holds, so the new row becomes second and HallOfFameRank
								// becomes 1.
								if(BInsert==false && x < FinalFame)

								{

									BInsert=true;

							

									sHallOfFameText += T.LeaderName+";"+T.TribeName+";"+sDifficulty

										+";"+FinalFame+",";

									HallOfFameRank=i;

								}

								// Every kept row is copied after any inserted one, so an insert
								// never removes an existing row.
								sHallOfFameText+=line+",";

								i+=1;

							}

						}

						// A score that beats no row is appended only while fewer than ten rows
						// exist. With ten or more rows it is left out and the rank is not set.
						if(BInsert==false && i<10)
						{
							sHallOfFameText += T.LeaderName+";"+T.TribeName+";"+sDifficulty+";"+FinalFame+",";
							HallOfFameRank=i;
						}

						SR.Close();

					}

				}

			} 



			catch (Exception) 

			{

				Report("The HallOfFame file could not be read.");

			}

			

			// Write the string to a file without ','

			if(bSpaceNet == false)

			{



				try

				{

					// FileMode.Create truncates the file, so the whole table is rewritten from
					// sHallOfFameText, including the rows that were only read back.
					string filename = fil;

					System.IO.FileStream STREAM = null;

				STREAM = new 

				System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write);

					System.IO.StreamWriter READER = null;

					READER = new System.IO.StreamWriter(STREAM, System.Text.Encoding.Default);





					// Each row ends with ',', so the split yields one trailing empty string. It is
					// written as a blank last line, which the reader above skips.
					string [] words = sHallOfFameText.Split(',');

					for(int i=0;i<words.Length;i++)

					{

						READER.WriteLine(words[i]);

					}



					READER.Flush();

					READER.Close();

				}

				catch (Exception ex)

				{

					Report("Error saving "+ fil+ " "+ ex.Message);

				}

			}



			

			// The remote post happens only when the tribe's Fame is above zero, but the value sent
			// is FinalFame.
			if(bSpaceNet == true){

				T = (Tribe) TR[SpNr-1];

				if(T.Fame>0){

					string sDifficulty = "...";

					switch(Universe.Difficulty)

					{

						case 1:

							sDifficulty = "Tutor";

							break;



						case 2:

							sDifficulty = "Easy";

							break;



						case 3:

							sDifficulty = "Average";

							break;



						case 4:

							sDifficulty = "Hard";

							break;



						case 5:

							sDifficulty = "Impossible";

							break;

					};



					string sFameScore = "" + FinalFame;



					// Left-pads the score with zeros to six characters, so 4250 becomes "004250";
					// scores with six or more digits are sent unchanged.
					while(sFameScore.Length < 6){

						sFameScore = "0" + sFameScore;

					}



					string sParams = "Leader=" + T.LeaderName + "&Tribe=" + T.TribeName +

						"&Difficulty=" + sDifficulty + "&Fame=" + sFameScore;

				

					string szResult = HttpPost("http://www.halloffame.example/AddGreatHallOfFame.php", sParams);	

					System.Threading.Thread.Sleep(200); // hall of fame processing time of the server ;)

							

					szResult =

						HttpPost("http://www.halloffame.example/GetGreatHallOfFame.php","benutzer=YOUR_USER&pass=YOUR_PASSWORD");



					string[] readText = (szResult ?? "").Split('\n');

					// ghof's text is replaced only when the second fetch returns at least three
					// lines; otherwise the text from the first fetch stays.
					if(readText.Length>2)

					{

						if(ghof==null) ghof = new GreatHallOfFame();

						ghof.HallOfFameText = readText[2];

					}

				}

				// ghof was created during the first fetch, so ShowGreatHallOfFame skips its own
				// fetch and shows the cached text.
				ShowGreatHallOfFame();

			}

			else // ! bSpaceNet

			{



				// a hall opened from the start panel still holds the rows it read then
				if(hof!=null) { hof.HallOfFameText=sHallOfFameText; hof.HallOfFameRank=HallOfFameRank; }
				// ShowHallOfFame reads the file only when hof is null; otherwise it shows the text
				// set just above.
				ShowHallOfFame();

			}

			// debug

			if(HallOfFameRank==0 || TEST>0){

				// The dialog appears for rank 0 or whenever TEST is above zero. It is modal and
				// owned by the hall window of the current mode, and the sound plays only after it
				// closes.
				Best B=new Best();

				T=(Tribe)TR[SpNr-1];

				B.label1.Text = "Magnificient !!! You have achieved the HIGHEST score to date! Let it be known that there are none better than " + T.LeaderName + ", grandest champion of Master of Organia, Return of the Bosconians!";

				if(bSpaceNet)

					B.Owner = (Form) ghof;

				else 

					B.Owner = (Form) hof;

				B.ShowDialog();

				PlayLobbySound(RightOnsound);

			}



		}

		

		/// <summary>
		/// Each comma-separated row becomes a table row led by its 1-based number, and each
		/// semicolon field is HTML-encoded into its own cell. Example: "A;B;Hard;004250," gives row
		/// 1 with four cells, then a row 2 with one empty cell from the trailing comma. The file is
		/// created or truncated on each call.
		/// </summary>
		public void GenerateHtml(string HallOfFameText)

		{

			System.IO.FileStream STREAM = null;

			System.IO.StreamWriter READER = null;

			STREAM=new System.IO.FileStream("GreatHallOfFame.htm",

				System.IO.FileMode.Create, System.IO.FileAccess.Write);

			READER=new System.IO.StreamWriter(STREAM, System.Text.Encoding.Default);

			READER.WriteLine("<html><head></head>");

			READER.WriteLine("<body bgcolor=#000000 text=#c08000>");

			READER.WriteLine("<table width=100%>");



			READER.WriteLine("<h3 align=center> Great Hall of Fame</h3>");



			string[] lines=HallOfFameText.Split(',');

			for(int hh=0;hh<lines.Length;hh++)

			{

				READER.WriteLine("<tr>");

				READER.WriteLine("<td>");

				READER.WriteLine(""+(hh+1)+".");

				READER.WriteLine("</td>");

				string[] files=lines[hh].Split(';');

				for(int hh2=0;hh2<files.Length;hh2++)

				{

					READER.WriteLine("<td>");

					READER.WriteLine(WebUtility.HtmlEncode(files[hh2]));

					READER.WriteLine("</td>");

				}

				READER.WriteLine("</tr>");

			}

			READER.WriteLine("</table>");

			READER.WriteLine("</body>");

			READER.Flush();

			READER.Close();

		}

		

		/// <summary>
		/// Fetches the remote list only when ghof does not exist yet; later calls show whatever
		/// text ghof already holds. A rank of zero or more plays the applause sound, and a negative
		/// rank plays the escape sound.
		/// </summary>
		public void ShowGreatHallOfFame()

		{

			if(ghof == null)

			{

				ghof = new GreatHallOfFame();

				string szResult =

					HttpPost("http://www.halloffame.example/GetGreatHallOfFame.php","benutzer=YOUR_USER&pass=YOUR_PASSWORD");



				string [] readText = (szResult ?? "").Split('\n');



				ghof.HallOfFameText = readText.Length>2 ? readText[2] : "";

				ghof.HallOfFameRank = HallOfFameRank;

			}

			ghof.ShowHall();

			ghof.Show();

			ghof.BringToFront();

			if(HallOfFameRank>=0)

			    PlayLobbySound(Applausesound);

			else

				PlayLobbySound(Escapesound);



		}



		/// <summary>
		/// Sends the parameters as a form-encoded POST body and returns the trimmed response body.
		/// A WebException on the request or on the response is shown in a message box. A request
		/// failure still goes on to ask for a response, and a response failure returns null, which
		/// the callers turn into an empty string. Other exception types are not caught here.
		/// </summary>
		public string HttpPost(string uri, string parameters)

		{

			// parameters: name1=value1&name2=value2	

			WebRequest webRequest = WebRequest.Create(uri);

			webRequest.ContentType = "application/x-www-form-urlencoded";

			webRequest.Method = "POST";

			// Encoding.ASCII turns any non-ASCII character, such as an accented leader name, into
			// '?'.
			byte[] bytes = Encoding.ASCII.GetBytes(parameters);

			Stream os = null;

			try

			{ // send the Post

				// ContentLength has to be set before GetRequestStream so the body length is
				// declared up front.
				webRequest.ContentLength = bytes.Length;   //Count bytes to send

				os = webRequest.GetRequestStream();

				os.Write(bytes, 0, bytes.Length);         //Send it

			}

			catch (WebException ex)

			{

				MessageBox.Show(ex.Message, "HttpPost: Request error",

					MessageBoxButtons.OK, MessageBoxIcon.Error);

			}

			finally

			{

				if (os != null)

				{

					os.Close();

				}

			}



			try 

			{	// get the response

				WebResponse webResponse = webRequest.GetResponse();

				if (webResponse == null)

				{

					return null;

				}



				using (StreamReader responseStream =

					new StreamReader(webResponse.GetResponseStream()))

				return responseStream.ReadToEnd().Trim();

			}

			catch (WebException ex)

			{

				MessageBox.Show(ex.Message, "HttpPost: Response error",

					MessageBoxButtons.OK, MessageBoxIcon.Error);

			}



			return null;

		}



		/// <summary>
		/// Builds hof's text from HallOfFame.txt only when hof is null, joining the lines with ','
		/// and keeping every line, unlike the filtered merge in CheckHighScore. If the file cannot
		/// be read, a report is made and the window still opens.
		/// </summary>
		void ShowHallOfFame()

		{

			if(hof==null)

			{

				hof=new HallOfFame();

				try {

					using (System.IO.StreamReader sr = new System.IO.StreamReader("HallOfFame.txt")) 

					{

						hof.HallOfFameText = string.Empty;

						String line;

						// Read lines from the file until the end of 

						// the file is reached.

						while ((line = sr.ReadLine()) != null) 

						{

							string[] words=line.Split(';');

							hof.HallOfFameText=hof.HallOfFameText + line+",";

						}

					}

				}

				catch (Exception)

				{

					Report("The HallOfFame file could not be read.");

				}

				hof.HallOfFameRank=HallOfFameRank;

			}

			

			hof.BringToFront();

			hof.ShowHall();

			hof.Show();

			hof.Refresh();

			if(HallOfFameRank>=0)

			    PlayLobbySound(Applausesound);

			else

				PlayLobbySound(Escapesound);



		}



		/// <summary>
		/// Shorthand for ShowButtons(true).
		/// </summary>
		public void ShowButtons()

		{

			ShowButtons(true);

		}



		/// <summary>
		/// Showing the buttons hides the armature panel and the client and shop lists, and sets
		/// ListMode to -1, so ShowXXXToolbar does nothing until another list mode is set. The fleet
		/// list is rebuilt on every call, whether the buttons are shown or hidden.
		/// </summary>
		public void ShowButtons(bool bShow)

		{

			if(bShow==true)

			{

				pan_Armatur.Hide();

				lst_Clients.Hide();

				lst_Shop.Hide();

				pic_PlanetSurface.Hide();

				ListMode = -1;

				cmd_OK.Text = "OK";

			}

			cmd_OK.Visible = bShow;



			pan_NewButtons.Visible = bShow;



			lst_FleetNew.Items.Clear();

			// Fleets are listed from the second round on; in the first round the list stays empty.
			if(Round>1)

			{

				// For each fleet index, counts living peons that have engines and are not type 3
				// and whose OldPeon entry at the same index carries this fleet. The type with the
				// highest Class supplies the icon. Example: a fleet with ships of class 1 and
				// class 3 shows the class-3 icon and "2 ships".
				for(int i=0;i<Fleets;i++)

				{

					int Typ=-1;

					int Class=-1;

					int Ships=0;

					Tribe T=(Tribe)TR[SpNr-1];

					for(int p=0;p<T.P.Count;p++)

					{

						Peon P=(Peon)T.P[p];

						PeonTyp Typi = (PeonTyp) PT[P.Typ];

						if(P.Live > 0 && Typi.Engines > 0 && P.Typ != 3)

						{

							if(((ShadowTile)((ShadowTribe)ST[SpNr-1]).OldPeon[p]).Fleet == i)

							{

								Ships+=1;

								if(Typi.Class>Class)

								{

									Typ=P.Typ;

									Class=Typi.Class;

								}

							}

						}

					}

					if(Typ>=0)

					{

						// The item text is the fleet index and the ship count joined by ';'. The
						// tooltip numbers fleets from 1.
						ListViewItem LVI=lst_FleetNew.Items.Add(""+i+";"+Ships,GetIcon(Typ));

						if(Ships>1)

							LVI.ToolTipText = "Fleet "+(1+i)+"\n"+Ships+" ships";

						else

							LVI.ToolTipText = "Fleet "+(1+i)+"\n"+Ships+" ship";



					}

					else

						lst_FleetNew.Items.Add(""+i+";"+2,Typ);



				}

			}



			

			pan_Design.Hide();

			cmd_ChangeQueue.Hide();

			cmd_AutoQueue.Hide();

			cmd_Planet3fct.Hide();

			cmd_SortBC.Hide();

			tree_Fleets.Hide();



			lst_TransferPlanets.Hide();

			lst_Constructions.Hide();



			

			// sur and mod are hidden only if they have been created.
			if(sur!=null) sur.Hide();

			if(mod!=null) mod.Hide();





		}



		/// <summary>
		/// Takes the planet name after the first ';' of the selected colony-list text, or the whole
		/// text if there is no ';'. Every planet with that name moves the view, so the last match
		/// wins. With bSelect, the first living type-0 peon gets an order; the exit flag keeps it
		/// to one order even when several planets share the name.
		/// </summary>
		public void ShowXXXToolbarPlanet(bool bSelect)

		{



			Tribe T=(Tribe)TR[SpNr-1];

			if(col.lst_Colonies.SelectedIndices.Count>0)

			{

				ListViewItem LVI=col.lst_Colonies.Items[col.lst_Colonies.SelectedIndices[0]];

				string[] words=LVI.Text.Split(';');

				string pl=LVI.Text;

				if(words.Length>1)

					pl=words[1];

				Report("Planet "+pl+" selected");

				bool exit=false;

				for(int g=0;g<Universe.Galaxy.Count;g++)

				{

					GalaxyStruct Gal=(GalaxyStruct)Universe.Galaxy[g];

					for(int s=0;s<Gal.Star.Count;s++)

					{

						StarStruct Star=(StarStruct)Gal.Star[s];

						for(int p=0;p<Star.Planet.Count;p++)

						{

							PlanetStruct Planet=(PlanetStruct)Star.Planet[p];

							if(Planet.Name==pl)

							{

								Point PD=new Point(Planet.X,Planet.Y);

								Pos=PD;

								bRepos=true;

								AddTitle(Planet.X,Planet.Y-2,Planet.Name);

								if(bSelect==true)

								{

									for(int i=0;i<T.P.Count;i++)

									{

										if(exit==false)

										{

											Peon P=(Peon)T.P[i];

											if(P.Typ==0 && P.Live>0)

											{

												PlayMOOSoundAction();

												exit=true;

												Report("Send Colony Ship to "+Planet.Name);

												// The order carries the player number, the peon's
												// 1-based position in T.P, the planet's coordinates,
												// a fixed 2, and the galaxy, star and planet
												// indexes.
												AddOrder("PeonWork"+SpNr+";"+(i+1)

													+";"+Planet.X+";"+Planet.Y+";"

													+2+";"+g+";"+s+";"+p);

												ShowShipToolBar(SpNr-1,i);

												AddCockpitMessage("New orders from headquarters received:");

										

											}

										}

									}

								}

							}

						}

					}

				}

				// exit also stays false when bSelect is false, so the message is shown only after
				// a real send attempt.
				if(exit==false) 

				{

					if(bSelect==true) AddMsg("No more Colony Ships available!");

				}

			}

			else

				AddMsg("Select a planet to colonize !");



		}



		/// <summary>
		/// The selected position is checked against the TownCenter count, while the town centre
		/// itself is found through the item's Tag. The title is placed at Y minus 2, and with
		/// bSelect the centre is also selected.
		/// </summary>
		public void ShowXXXToolbarColony(bool bSelect)

		{

			Tribe T=(Tribe)TR[SpNr-1];

			if(col.lst_Colonies.SelectedIndices.Count>0)

			{

				if(T.TownCenter.Count>col.lst_Colonies.SelectedIndices[0])

				{

					ListViewItem LVI=col.lst_Colonies.Items[col.lst_Colonies.SelectedIndices[0]];

					int idx=(int)LVI.Tag;

					TC tc=(TC)T.TownCenter[idx];

					Point PD=new Point(tc.X,tc.Y);

					Pos=PD;

					bRepos=true;

					AddTitle(tc.X,tc.Y-2,tc.Name);

					if(bSelect==true) SelectTC(tc.X,tc.Y,false);

				}

			}



		}

		/// <summary>
		/// Centres on the first selected ship only when exactly one is selected. It then copies
		/// each list item's selection into bSelected on the matching OldPeon entry and works out
		/// the fleet that the selection shares, for the fleet combo box.
		/// </summary>
		public void ShowXXXToolbarShip(bool bSelect)

		{

			Tribe T=(Tribe)TR[SpNr-1];

			if(col.lst_Colonies.SelectedIndices.Count>0 && T.P.Count>col.lst_Colonies.SelectedIndices[0])

			{

				ListViewItem LVI=col.lst_Colonies.Items[col.lst_Colonies.SelectedIndices[0]];

				int idx=(int)LVI.Tag;

				Peon P=(Peon)T.P[idx];

				if(bSelect==true && col.lst_Colonies.SelectedIndices.Count ==1)

				{

					Point PD=new Point(P.X,P.Y);

					Pos=PD;

					bRepos=true;

				}

				if(bSelect==true) 

				{

					SelectPeon(P.X,P.Y,false);

					ShowShipToolBar(SpNr-1,idx);

				}

				int Fleet=-1;

				bool bFleet=false;

				for(int i=0;i<col.lst_Colonies.Items.Count;i++)

				{	

					LVI=col.lst_Colonies.Items[i];

					int idx2=(int)LVI.Tag;

					ShadowTile ST2=(ShadowTile)((ShadowTribe)ST[SpNr-1]).OldPeon[idx2];

					if(LVI.Selected==true)

					{

						ST2.bSelected = true;

						// Fleet takes the first selected ship's fleet. Once a ship with a
						// different fleet appears, Fleet becomes -1 and bFleet keeps it there.
						// Example: fleets 2, 2 give 2, and fleets 2, 3, 2 give -1.
						if(Fleet==-1)

						{

							if(bFleet==false)

							{

								Fleet=ST2.Fleet;

							}

						}

						else

						{

							if(Fleet != ST2.Fleet)

							{

								bFleet=true;

								Fleet=-1;

							}

						}

						

					}

					else

						ST2.bSelected = false;

					((ShadowTribe)ST[SpNr-1]).OldPeon[idx2] = ST2;

				}

				// The combo box is changed only when its index differs, and BNoFleetRedraw is set
				// on col before the change.
				if(col.cb_Fleet.SelectedIndex != Fleet)

				{

					col.BNoFleetRedraw=true;

					col.cb_Fleet.SelectedIndex = Fleet;

				}

				



			}

			



		}



		/// <summary>
		/// Dispatches on ListMode. Mode 0 works on town centres in col's colony list, modes 1 and 2
		/// on ships in lst_Shop, and mode 7 on planets in lst_Clients. Other modes, including the
		/// -1 set by ShowButtons, do nothing.
		/// </summary>
		public void ShowXXXToolbar(bool bSelect)

		{

			Tribe T=(Tribe)TR[SpNr-1];

			switch(ListMode)

			{

				case 0:

				if(col.lst_Colonies.SelectedIndices.Count>0)

				{

					if(T.TownCenter.Count>col.lst_Colonies.SelectedIndices[0])

					{

						ListViewItem LVI=col.lst_Colonies.Items[col.lst_Colonies.SelectedIndices[0]];

						int idx=(int)LVI.Tag;

						TC tc=(TC)T.TownCenter[idx];

						Point PD=new Point(tc.X,tc.Y);

						Pos=PD;

						bRepos=true;

						AddTitle(tc.X,tc.Y-2,tc.Name);

						if(bSelect==true) SelectTC(tc.X,tc.Y,false);

					}

				}

				break;



				case 1:

				case 2:

				if(lst_Shop.SelectedIndices.Count>0)

				{

					if(T.P.Count>lst_Shop.SelectedIndices[0])

					{

						ListViewItem LVI=lst_Shop.Items[lst_Shop.SelectedIndices[0]];

						int idx=(int)LVI.Tag;

						Peon P=(Peon)T.P[idx];

						// Only a single selection moves the view. With bSelect the armature panel
						// is hidden and the ship toolbar is shown; without it, only the OldPeon
						// bSelected flags are synced with lst_Shop.
						if(bSelect==true && lst_Shop.SelectedIndices.Count ==1)

						{

							Point PD=new Point(P.X,P.Y);

							Pos=PD;

							bRepos=true;

						}

						if(bSelect==true) 

						{

							SelectPeon(P.X,P.Y,false);

							pan_Armatur.Hide();

							ShowShipToolBar(SpNr-1,idx);

						}

						else

						{

							for(int i=0;i<lst_Shop.Items.Count;i++)

							{

								

								LVI=lst_Shop.Items[i];

								int idx2=(int)LVI.Tag;

								ShadowTile ST2=(ShadowTile)((ShadowTribe)ST[SpNr-1]).OldPeon[idx2];

								if(LVI.Selected==true)

								{

									ST2.bSelected = true;

								}

								else

									ST2.bSelected = false;

								((ShadowTribe)ST[SpNr-1]).OldPeon[idx2] = ST2;

							}

						}

					}

				}

				break;



				// Same planet lookup and colony-ship order as ShowXXXToolbarPlanet, but read from
				// lst_Clients.
				case 7:

				if(lst_Clients.SelectedIndices.Count>0)

				{

					ListViewItem LVI=lst_Clients.Items[lst_Clients.SelectedIndices[0]];

					string[] words=LVI.Text.Split(';');

					string pl=LVI.Text;

					if(words.Length>1)

						pl=words[1];

					Report("Planet "+pl+" selected");

					bool exit=false;

					for(int g=0;g<Universe.Galaxy.Count;g++)

					{

						GalaxyStruct Gal=(GalaxyStruct)Universe.Galaxy[g];

						for(int s=0;s<Gal.Star.Count;s++)

						{

							StarStruct Star=(StarStruct)Gal.Star[s];

							for(int p=0;p<Star.Planet.Count;p++)

							{

								PlanetStruct Planet=(PlanetStruct)Star.Planet[p];

								if(Planet.Name==pl)

								{

									Point PD=new Point(Planet.X,Planet.Y);

									Pos=PD;

									bRepos=true;

									AddTitle(Planet.X,Planet.Y-2,Planet.Name);

									if(bSelect==true)

									{

										for(int i=0;i<T.P.Count;i++)

										{

											if(exit==false)

											{

												Peon P=(Peon)T.P[i];

												if(P.Typ==0 && P.Live>0)

												{

						PlayMOOSoundAction();

													exit=true;

													Report("Send Colony Ship to "+Planet.Name);

													AddOrder("PeonWork"+SpNr+";"+(i+1)

														+";"+Planet.X+";"+Planet.Y+";"

														+2+";"+g+";"+s+";"+p);

													ShowShipToolBar(SpNr-1,i);

													AddCockpitMessage("New orders from headquarters received:");

										

												}

											}

										}

									}

								}

							}

						}

					}

					if(exit==false) 

					{

						if(bSelect==true) AddMsg("No more Colony Ships available!");

					}

				}

				else

					AddMsg("Select a planet to colonize !");

				break;

			}

		}



		/// <summary>
		/// A selection change only previews, moving the view without giving orders, and only while
		/// the list is visible. A double-click sends the order.
		/// </summary>
		private void lst_Clients_SelectedIndexChanged(object sender, System.EventArgs e)

		{

			if(lst_Clients.Visible==true) ShowXXXToolbar(false);

		}



		private void lst_Clients_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)

		{

			ShowXXXToolbar(true);

		}





		/// <summary>
		/// Orange while the button panel is shown (ListMode -1) and red otherwise; the button also
		/// takes focus.
		/// </summary>
		private void cmd_Colonies_MouseEnter(object sender, System.EventArgs e)

		{

			if(ListMode==-1)

				((Button)sender).ForeColor=System.Drawing.Color.Orange;

			else

				((Button)sender).ForeColor=System.Drawing.Color.Red;

			((Button)sender).Focus();



		}



		private void cmd_Colonies_MouseLeave(object sender, System.EventArgs e)

		{

			((Button)sender).ForeColor=System.Drawing.Color.Black;

			// Besides resetting the colour, leaving the button turns the tooltip off.
			tip.Active=false;

		}

	}

}
