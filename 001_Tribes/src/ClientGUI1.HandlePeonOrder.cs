/*
 * Runs the client side of a networked turn-based game round. GamePhase10 reports the current
 * round, then fetches each queued server order. HandlePeonOrder routes each order by its text
 * prefix to a handler. The handlers parse ';'-separated fields whose tribe and unit numbers are
 * 1-based, and they update the shared lists TR, PT and UT. The button and selection methods do the
 * reverse: they read the selection flags kept in ST, whose OldTC and OldPeon entries line up by
 * index with each tribe's TownCenter and P lists, and queue outgoing order strings through
 * AddOrder using the same 1-based numbering.
 */
using System;
using System.IO.Compression;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Threading;
using System.Net.Sockets;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1: Form
	{
		/// <summary>
		/// Builds a new unit type from a design message and appends it to PT. The fields are:
		/// tribe, class, type, name, space-separated enhancement indices, cost, then one
		/// comma-separated weapon record per field.
		/// </summary>
		public void PeonDesign(string resp3)
		{
			string resp;
			// Skips the 10 characters of "PeonDesign", so si[0] is the tribe number that follows
			// the prefix directly.
			resp = resp3.Substring(10);
			string[] si = resp.Split(';');
			// Tribe numbers arrive 1-based, so tribe 1 maps to TR[0].
			int x = (Convert.ToInt32(si[0])-1);
			int Class = Convert.ToInt32(si[1])-0;
			int Typ = Convert.ToInt32(si[2])-0;
			string Name = si[3];
			string Enhancements = si[4];
			int cost = Convert.ToInt32(si[5])-0;
			

			// A design for an unknown tribe is dropped without any message.
			if (x>=0 && x<TR.Count)
			{
				Tribe t;
				t=(Tribe)(TR[x]);
				PeonTyp a;
				a=new PeonTyp();
				a.Name = Name;
				a.MaxLive=20;
				// Walk, fight and idle animations all share one base index; for Class 2 and Typ 3
				// it is 580 + 160 + 30 = 770.
				a.WalkAnimation = a.FightAnimation = a.IdleAnimation = 580 + Class*80 + Typ*10;
				a.Speed = 1;
				a.Engines = t.iDrive;
				// Integer division, so Class 0 to 2 gives 4 and Class 5 gives 5.
				a.Horizont = 4+Class/3;
				a.Stance = 1;

				// Extras gets one flag per entry of ET, all false, and then only the listed
				// indices are set; empty tokens from repeated spaces are skipped and indices
				// outside ET are ignored.
				string[] es = Enhancements.Split(' ');
				a.Extras = new ArrayList();
				int i;
				for(i = 0; i<ET.Count;i++) 
				{
					a.Extras.Add(false);
				}
				for(i=0;i<a.Extras.Count; i++)
				{
					a.Extras[i] = false;
				}
				for (i = 0 ;i< es.Length ;i ++)
				{
					if (es[i].Length >0)
					{
						int nr = Convert.ToInt32(es[i]);
						if (nr >= 0 && nr < a.Extras.Count)
						{
							a.Extras[nr] = true;
						}
					}

				}

				a.Creator=x;
				a.Class=Class;
				a.Typ=Typ;
				a.Armor=t.iArmor;
				a.Shield=t.iShield;
				a.Computer=t.iComputer;
				a.Weapon=new ArrayList();
				int n;
				// Weapon fields start at index 6, after the fixed fields; the last field is never
				// read as a weapon.
				for (n=6;n<si.Length-1;n++)
				{
					string[] Weapons = si[n].Split(';');
				
					foreach (string s in Weapons) 
					{  
						string[] N = s.Split(',');
						// A weapon needs type, shot type, amount, specials and arc; shorter
						// records are skipped.
						if (N.Length < 5)
						{
							continue;
						}
						Weapon w;
						w=new Weapon();
						w.wTyp = Convert.ToInt32(N[0]);
						w.Typ=Convert.ToInt32(N[1]);
						// Both indices are checked before STyp is read, so an unknown weapon or
						// shot type drops only that weapon and not the whole design.
						if (w.wTyp < 0 || w.wTyp >= WT.Count || w.Typ < 0 || w.Typ >= STyp.Count)
						{
							continue;
						}
						w.Reload=0;
						ShotTyp st = (ShotTyp)STyp[w.Typ];
						w.Range = st.Range;

						w.Amount=Convert.ToInt32(N[2]);
						string[] Special=N[3].Split(' ');
						// Codes 0 to 4 set both the current and the maximum missile count, so a
						// later missile code overrides an earlier one; codes 5 to 18 each set one
						// flag, and any other code is ignored.
						foreach (string Sp in Special) 
						{  
							switch (Sp)
							{
								case  "0" : w.MissilesMax =  w.MissilesNow=2; break;
								case  "1" : w.MissilesMax =  w.MissilesNow=5; break;
								case  "2" : w.MissilesMax =  w.MissilesNow=10;break;
								case  "3" : w.MissilesMax =  w.MissilesNow=15; break;
								case  "4" : w.MissilesMax =  w.MissilesNow=20; break;
								case  "5" : w.bPD =  true;   break;
								case  "6" : w.bHeavyMount =  true;   break;
								case  "7" : w.bCO =  true;   break;
								case  "8" : w.bAP =  true;   break;
								case  "9" : w.bSP =  true;   break;
								case  "10" : w.bNR =  true;   break;
								case  "11" : w.bAF =  true;   break;
								case  "12" : w.bEN =  true;   break;
								case  "13" : w.bOverloaded =  true;  break;
								case  "14" : w.bECCM =  true;   break;
								case  "15" : w.bArmored =  true;   break;
								case  "16" : w.bMIRV =  true;   break;
								case  "17" : w.bFast=  true;   break;
								case  "18" : w.bEG = true;   break;
							}
						}
						// The arc is parsed only after the specials, so a bad arc throws only
						// after the weapon's other fields are filled.
						w.Arc=Convert.ToInt32(N[4]);
						a.Weapon.Add(w);
					}
				}
				// Production time is set equal to the cost.
				a.ProductionTime =a.Cost =cost;

				PT.Add(a);
			}
		}


		/// <summary>
		/// Sets a tribe's tax rate; only the local player is told in the message log.
		/// </summary>
		public void PeonTax(string resp3)
		{
			string resp;
			// Skips "PeonTax", which is 7 characters.
			resp = resp3.Substring(7);
			string[] si = resp.Split(';');
			
			int taxer = Convert.ToInt32(si[0])-1;
			int tax = Convert.ToInt32(si[1])-0;
			Tribe r;
			if (taxer >= 0 && taxer <TR.Count)
			{
				r= ((Tribe)TR[taxer]);
				r.TaxRate=tax;
				TR[taxer]=r;
				// SpNr is the local player's 1-based number, so it is compared with taxer + 1.
				if (taxer == (SpNr-1))
				{
					AddMsg("Tax rate set to "+tax+"%");
				}
			}
		}

		/// <summary>
		/// Marks a tribe as gone by setting Status to 0, then reports and announces its departure.
		/// </summary>
		public void PeonOffline(string resp3)
		{
			string resp;
			resp = resp3.Substring(11);
			string[] si = resp.Split(';');
			
			int x = Convert.ToInt32(si[0])-1;
			if (x>=0 && x<TR.Count)
			{
				Tribe r;
				r= ((Tribe)TR[x]);
				r.Status = 0;
				TR[x] = r;
				Report (((Tribe)TR[x]).Name+" left.");
				AddMsg(r.LeaderName + " left this universe.");
			}
		}


		/// <summary>
		/// Applies a tribe's autobuild settings: for "1,0,1" the new-planet flag becomes true,
		/// UT[2] gets false and UT[3] gets true for this tribe.
		/// </summary>
		public void PeonAutoBuild(string resp3)
		{
			string resp;
			resp = resp3.Substring(13);
			string[] si = resp.Split(';');
			
			int who = Convert.ToInt32(si[0])-1;
			if (who>=0 && who<TR.Count)
			{
				Tribe t;
				t = ((Tribe)TR[who]);
				string s = si[1];
				string[] autobuildstring = s.Split(',');
				// Any value other than exactly "1" counts as off.
				t.bAutobuildOnNewPlanet = autobuildstring[0] == "1";
				// Entry i maps to UT[i+1]; entries with no matching upgrade type are ignored.
				for (int i=1;i<autobuildstring.Length && i+1<UT.Count;i++)
				{
					UpgradeTyp a;
					a = (UpgradeTyp)UT[i+1];
					a.bAutobuild[who] = autobuildstring[i] == "1";
					UT[i+1] = a;
				}
				TR[who]=t;
				if (DETAIL>1) 
				{
					AddMsg(t.LeaderName + " changed his Autobuild settings.");
				}

			}
		}

		/// <summary>
		/// Toggles the disabled flag of one weapon on one unit. The unit number is 1-based, but the
		/// weapon number is used as given.
		/// </summary>
		public void PeonWeapon(string resp3)
		{
			string resp;
			resp = resp3.Substring(10);
			string[] si = resp.Split(';');
			
			int x = (Convert.ToInt32(si[0])-1);
			// The unit number is 1-based, but wnr below is used as a 0-based index.
			int pnr = Convert.ToInt32(si[1])-1;
			int wnr = Convert.ToInt32(si[2])-0;
			
			if (x>=0 && x<TR.Count)
			{
				Tribe r;
				r= ((Tribe)TR[x]);
				if (pnr>=0 && pnr<r.P.Count)
				{
					Peon p;
					p= ((Peon)r.P[pnr]);
					if (wnr >= 0 && wnr < p.Weapon.Count)
					{
						Weapon w;
						w= ((Weapon)p.Weapon[wnr]);
						w.bDisabled = ! w.bDisabled;
						// Cockpit messages go only to the owner of the unit, while the toggle is
						// applied for every tribe.
						if (((SpNr-1) == x))
						{
							WeaponTyp wt;
							wt = (WeaponTyp)WT[w.wTyp];
							if (w.bDisabled) 
							{
								AddCockpitMessage(wt.Name + " disabled.");
							}
							else
							{
								AddCockpitMessage(wt.Name + " enabled.");
							}
						}
						p.Weapon[wnr] = w;
						r.P[pnr]=p;
						TR[x]=r;	
					} else if ((SpNr-1) == x) {
						AddCockpitMessage("we can't disable this.");
					}
				}
			}
		}




		/// <summary>
		/// Routes a server order to its handler by prefix. The first matching prefix wins, so a new
		/// command name that begins with an existing one would go to the earlier branch. Orders
		/// that match nothing are ignored.
		/// </summary>
		public void HandlePeonOrder(string resp3)
		{
			if (resp3.StartsWith("PeonMove")) 
			{
				PeonMove(resp3);
			}
			else if (resp3.StartsWith("PeonStop")) 
			{
				PeonStop(resp3);
			}
			else if (resp3.StartsWith("PeonExplore")) 
			{
				PeonExplore(resp3);
			}
			else if (resp3.StartsWith("PeonWP")) 
			{
				PeonWP(resp3);
			}
			else if (resp3.StartsWith("PeonWork")) 
			{
				PeonWork(resp3);
			}
			else if (resp3.StartsWith("PeonCreate")) 
			{
				PeonCreate(resp3);
			}
			else if (resp3.StartsWith("PeonUpgrade")) 
			{
				PeonUpgrade(resp3);
			}
			else if (resp3.StartsWith("PeonDiplomacy")) 
			{
				PeonDiplomacy(resp3);
			}
			else if (resp3.StartsWith("PeonLeader")) 
			{
				PeonLeader(resp3);
			}
			else if (resp3.StartsWith("PeonPopulate")) 
			{
				PeonPopulate(resp3);
			}
			else if (resp3.StartsWith("PeonBuild")) 
			{
				PeonBuild(resp3);
			}
			else if (resp3.StartsWith("PeonStance")) 
			{
				PeonStance(resp3);
			}
			else if (resp3.StartsWith("PeonTCWP")) 
			{
				PeonTCWP(resp3);
			}
			else if (resp3.StartsWith("PeonAttack")) 
			{
				PeonAttack(resp3);
			}
			else if (resp3.StartsWith("PeonGate")) 
			{
				PeonGate(resp3);
			}
			else if (resp3.StartsWith("PeonTransport")) 
			{
				PeonTransport(resp3);
			}
			else if (resp3.StartsWith("PeonUnload")) 
			{
				PeonUnload(resp3);
			}
			else if (resp3.StartsWith("PeonTrade")) 
			{
				PeonTrade(resp3);
			}
			else if (resp3.StartsWith("PeonTravel")) 
			{
				PeonTravel(resp3);
			}
			else if (resp3.StartsWith("PeonChange")) 
			{
				PeonChange(resp3);
			}
			else if (resp3.StartsWith("PeonTransfer")) 
			{
				PeonTransfer(resp3);
			}
			else if (resp3.StartsWith("PeonPName")) 
			{
				PeonPName(resp3);
			}
			else if (resp3.StartsWith("PeonResearch")) 
			{
				PeonResearch(resp3);
			}
			else if (resp3.StartsWith("PeonDesign")) 
			{
				PeonDesign(resp3);
			}
			else if (resp3.StartsWith("PeonTax")) 
			{
				PeonTax(resp3);
			}
			else if (resp3.StartsWith("PeonChat")) 
			{
				PeonChat(resp3);
			}
			else if (resp3.StartsWith("PeonRepeat")) 
			{
				PeonRepeat(resp3);
			}
			else if (resp3.StartsWith("PeonOffline")) 
			{
				PeonOffline(resp3);
			}
			else if (resp3.StartsWith("PeonScrap")) 
			{
				PeonScrap(resp3);
			}
			else if (resp3.StartsWith("PeonDeploy")) 
			{
				PeonDeploy(resp3);
			}
			else if (resp3.StartsWith("PeonAutoBuild")) 
			{
				PeonAutoBuild(resp3);
			}
			else if (resp3.StartsWith("PeonWeapon")) 
			{
				PeonWeapon(resp3);
			}
		}
		
		/// <summary>
		/// Runs one network step of the round phase. It reports the round, pulls the server's
		/// orders, then sends this client's queued orders and runs WorkTribes once per round.
		/// </summary>
		public void GamePhase10()
		{
			string str =string.Empty;
			string resp;
			// The random counter is sent along with the round.
			resp = "Round"+SpNr+";"+Round+";"+randctr;
			resp=Send(resp);
			if (resp.StartsWith("Ready")) 
			{
				// A reply of "Ready" followed by n means n orders, fetched as GetOrder1 through
				// GetOrdern.
				int numberOfOrders=Convert.ToInt32(resp.Substring(5));
				// i advances only for each Peon order received, so any other reply makes the same
				// order be requested again; clearing WorkerAlive ends the loop early.
				for(int i=0 ; i<numberOfOrders && WorkerAlive ;)
				{
					str = "GetOrder"+(i+1);
					resp=Send(str);
					if (resp.StartsWith("Peon")) 
					{
						i++;
						HandlePeonOrder(resp);
					}
					else if(resp.StartsWith("Orders"))
					{
						string orders = resp.Substring(6);
						foreach (string order in orders.Split('|'))
						{
							if (order.StartsWith("Peon"))
							{
								i++;
								HandlePeonOrder(order);
							}
						}
					}
					else if (resp.StartsWith("SayBye")) 
					{
						SayBye();
						WorkerAlive=false;
						return;
					}
				}
				// oldrun makes sure local orders are flushed and WorkTribes runs only once per
				// round, even if this phase is entered again before Round moves on.
				if (oldrun<Round) 
				{
					// OrderList1 is copied and cleared under mut2, and the copy is sent after the
					// mutex is released. Orders added during sending therefore wait for the next
					// round instead of holding the lock across network calls.
					mut2.WaitOne();
					OrderList2.Clear();
					for(int i=0;i<OrderList1.Count;i++)
					{
						str=(string)OrderList1[i];
						OrderList2.Add(str);
					}
					OrderList1.Clear();
					mut2.ReleaseMutex();
					for(int i=0;i<OrderList2.Count;i++)
					{
						str=(string)OrderList2[i];
						Send(str);
					}
					RoundSoundCtr=0;
					WorkTribes();
					oldrun = Round;
				}
				Round++;
			}
			else 
			{
				// The client sleeps while waiting only if this round's work is already done.
				if (resp.StartsWith("Waiting")) 
				{
					if (oldrun==Round) 
					{
						Thread.Sleep(FastSpeed);
					}
				}
				else if (resp.StartsWith("SayBye")) 
				{
					SayBye();
					WorkerAlive = false;
				}
				else if (resp.StartsWith("Stop")) 
				{
					bPause = true;
				}
			}
		}

		
		/// <summary>
		/// Worker thread loop: initialises game data, greets the server, then repeatedly runs the
		/// handler for the current Phase until WorkerAlive is cleared. Only null-argument and
		/// socket exceptions are caught, and either one ends the loop.
		/// </summary>
		public void Game() 
		{
			try 
			{
				Report ("-TCPIP Client Thread started.");
				if (TEST>0)
				{
					Report("- TestModus:"+TEST);
				}


				ChatText = "Game init";
				InitGameData();
				ChatText = "Game started";
				string str;
				str="Yoho, hello Tribes !";
				Send(str);
				ChatText = "Game run";

				System.Threading.Thread.Sleep(100);

				while(WorkerAlive)
				{
					switch (Phase)
					{
						case 1:
							GamePhase1();
							System.Threading.Thread.Sleep(100);
							break;
						case 2:
							GamePhase2();
							System.Threading.Thread.Sleep(100);
							break;
						case 3:
							GamePhase3();
							break;
						case 4:
							GamePhase4();
							break;
						case 5:
							GamePhase5();
							break;
						case 6:
							GamePhase6();
							break;
						case 9:  
							GamePhase9();
							break;
						// Phases 10, 11 and 12 all use the same round handler.
						case 10:  
						case 11:  
						case 12:  
							GamePhase10();
							break;
						default:
							break;
					}

					// A "Stop" reply sets bPause, and the thread then polls once a second until
					// the pause is lifted or the worker ends.
					while (bPause && WorkerAlive) {
						Thread.Sleep(1000);
					}
				}
			} 
			catch (System.ArgumentNullException e) 
			{
				Report("Exception: "+e.Message);
			}
			catch (SocketException e)
			{
				Report("SocketException: "+ e.Message);
			}
		}

#region Button actions

		/// <summary>
		/// Records the button press after MoveHome has run.
		/// </summary>
		void OnButtonActionClicked (object sender, EventArgs e)
		{
			C.Report("Action Order !");
			
			MoveHome();

			bButtonClicked = true;
		}


		/// <summary>
		/// Stop applies first to selected live town centers. Type 23 queues a gate order, and type
		/// 26 queues unit type 21 through CreatePeonOrder. Only if neither happened are selected
		/// units told to stop and build placement cancelled.
		/// </summary>
		public void CreateStopOrder()
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];

			bool bDidSomething = false;

			for (int i = 0 ;i<t.TownCenter.Count; i++) 
			{
				TC tc;
				ShadowTile s;
				tc = (TC)t.TownCenter[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldTC[i]);
				if (s.bSelected && tc.Live >0)
				{
					if (tc.Typ == 23) 
					{
						AddOrder("PeonGate"+C.SpNr+";"+(i+1));
						PlayDoorSound();
						bDidSomething = true;
					}
					if (tc.Typ == 26)
					{
						bDidSomething = true;
						CreatePeonOrder(21);
					}
				}
			}

			if (!bDidSomething) 
			{
				for (int i = 0 ;i<t.P.Count; i++) 
				{
					Peon p;
					ShadowTile s;
					p = (Peon)t.P[i];
					s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
					if (s.bSelected && p.Live >0)
					{
						AddOrder("PeonStop"+C.SpNr+";"+(i+1));
					}
				}

				bBuildCursor = false;
				iBuildTyp=0;
			}
		}

		/// <summary>
		/// Selected live transports are told to unload, and any other selected unit is told to
		/// explore.
		/// </summary>
		public void CreateActionOrder()
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			for (int i = 0 ;i<t.P.Count; i++) 
			{
				Peon p;
				ShadowTile s;
				p = (Peon)t.P[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
				if (s.bSelected && p.Live >0)
				{
					
					if (((PeonTyp)C.PT[p.Typ]).bTransport) 
					{
						AddOrder("PeonUnload"+C.SpNr+";"+(i+1));
					}
					else
					{
						AddOrder("PeonExplore"+C.SpNr+";"+(i+1));
					}
				}
			}
		}

		/// <summary>
		/// Only arms the build cursor; the order itself is sent by ExecutePeonBuildOrder once a
		/// target tile is chosen.
		/// </summary>
		void CreatePeonBuildOrder(int Typ)
		{
			bBuildCursor = true;
			iBuildTyp = Typ;
		}

		/// <summary>
		/// Queues a move to the chosen tile (tx, ty) before the build order, so each selected unit
		/// walks there first; the build type is sent 1-based.
		/// </summary>
		void ExecutePeonBuildOrder()
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			for (int i = 0 ;i<t.P.Count; i++) 
			{
				Peon p;
				ShadowTile s;
				p = (Peon)t.P[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
				if (s.bSelected && p.Live >0)
				{
					AddOrder("PeonMove"+C.SpNr
						+";"+(i+1)
						+";"+(tx)
						+";"+(ty));
					AddOrder("PeonBuild"+C.SpNr
						+";"+(i+1)
						+";"+(iBuildTyp+1));				
					PlayBuildSound();
				}
			}
		}


		/// <summary>
		/// Queues a stance order for each selected live unit, with the stance sent 1-based.
		/// </summary>
		public void CreatePeonStanceOrder(int typ)
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			for (int i = 0 ;i<t.P.Count; i++) 
			{
				Peon p;
				ShadowTile s;
				p = (Peon)t.P[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
				if (s.bSelected && p.Live >0)
				{
					AddOrder("PeonStance"+C.SpNr
						+";"+(i+1)+";"+(typ+1));
				}
			}
		}


		/// <summary>
		/// Queues a work order at (x, y) for each selected live unit, with the work type sent
		/// 1-based.
		/// </summary>
		public void CreatePeonWorkOrder(int x, int y, int typ)
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			for (int i = 0 ;i<t.P.Count; i++) 
			{
				Peon p;
				ShadowTile s;
				p = (Peon)t.P[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
				if (s.bSelected && p.Live >0)
				{
					AddOrder("PeonWork"+C.SpNr
						+";"+(i+1)
						+";"+(x)
						+";"+(y)
						+";"+(typ+1));

				}
			}
		}
		/// <summary>
		/// Resource and action are sent 1-based; no selection is involved.
		/// </summary>
		void CreatePeonTradeOrder(int res, int action)
		{
			AddOrder("PeonTrade"+C.SpNr
				+";"+(res+1)
				+";"+(action+1));
		}
		/// <summary>
		/// Queues an upgrade for each selected live town center, with the upgrade and center
		/// numbers sent 1-based.
		/// </summary>
		void CreateUpgradeOrder(int nr)
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			int costs;
			costs = 0;
			for (int i = 0 ;i<t.TownCenter.Count; i++) 
			{
				TC tc;
				ShadowTile s;
				tc = (TC)t.TownCenter[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldTC[i]);
				if (s.bSelected && tc.Live >0)
				{
					// Food must be at least 8 times costs, and gold and iron at least 2 times;
					// otherwise only a sound plays.
					if ((t.Food < costs*8) || 
						(t.Gold < costs*2) || 
						(t.Iron < costs*2))
					{
						PlayPoorSound();
					}
					else
					{								
						AddOrder("PeonUpgrade"+C.SpNr
							+";"+((nr+1))
							+";"+(i+1));
						PlayBuildSound();
					}
				}
			}
		}



		/// <summary>
		/// Queues one unit-creation order for each selected live town center; C.PT[Typ] must exist,
		/// because its name is read for the report.
		/// </summary>
		void CreatePeonOrder(int Typ)
		{
			Tribe t;
						 
			PeonTyp pt;
			t=(Tribe)C.TR[C.SpNr-1];
			for (int i = 0 ;i<t.TownCenter.Count; i++) 
			{
				TC tc;
				ShadowTile s;
				tc = (TC)t.TownCenter[i];
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldTC[i]);
				if (s.bSelected && tc.Live >0)
				{
					pt = (PeonTyp)C.PT[Typ];
					if (C.DETAIL>1) C.Report("New "+pt.Name+" ordered in "+tc.Name);
					AddOrder("PeonCreate"+C.SpNr
						+";"+(i+1)
						+";"+(Typ+1));
					PlayBuildSound();
				}
			}
		}
#endregion

		/// <summary>
		/// Deselects all of the local player's town centers. A highlight tile is removed only if it
		/// is still the foreground, so other foreground content is kept.
		/// </summary>
		void ClearTCSelection()
		{
			
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			ShadowTribe st;
			st=(ShadowTribe)C.ST[C.SpNr-1];

			for (int i = 0 ;i<st.OldTC.Count; i++) 
			{
				ShadowTile s;
				TC tc;
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldTC[i]);
				tc=(TC)t.TownCenter[i];
				TCTyp tct;
				tct=(TCTyp)C.TCT[tc.Typ];
				if (gameBoard[tc.X,tc.Y].Foreground == TileIndex.L_Pentagon)
				{
					gameBoard[tc.X,tc.Y].Foreground = TileIndex.None;
				}
				if (gameBoard[tc.DX,tc.DY].Foreground == TileIndex.mo9_)
				{
					gameBoard[tc.DX,tc.DY].Foreground = TileIndex.None;
				}


				s.bSelected = false;
				st.OldTC[i]= s;
				C.ST[C.SpNr-1]=st;
			}
		}


		/// <summary>
		/// Deselects all local units; highlights are cleared only for live units.
		/// </summary>
		void ClearPeonSelection()
		{
			
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			ShadowTribe st;
			st=(ShadowTribe)C.ST[C.SpNr-1];

			for (int i = 0 ;i<st.OldPeon.Count; i++) 
			{
				ShadowTile s;
				Peon p;
				s = (ShadowTile)(((ShadowTribe)C.ST[C.SpNr-1]).OldPeon[i]);
				p=(Peon)t.P[i];
				PeonTyp pt;
				pt=(PeonTyp)C.PT[p.Typ];
				if (p.Live >0 && gameBoard[p.X,p.Y].Foreground == TileIndex.L_Pentagon)
				{
					gameBoard[p.X,p.Y].Foreground = TileIndex.None;
				}


				s.bSelected = false;
				st.OldPeon[i]= s;
				C.ST[C.SpNr-1]=st;
			}
		}



		void ShowTCToolBar(int Typ, bool bMultiple, int BuildingsInThisAge)
		{
			Tribe t;
			try 
			{
				t=(Tribe)C.TR[C.SpNr-1];
			} 
			catch (Exception e) 
			{
				C.Report("TCToolBar:"+e.Message);

			}
			
		}


		void ShowPeonToolBar(int Typ, bool bMultiple, int Age)
		{
			Tribe t;
			t=(Tribe)C.TR[C.SpNr-1];
			PeonTyp pt;
			pt=(PeonTyp)C.PT[Typ];
		}




		/// <summary>
		/// Blanks all twelve info labels with a space and hides the planet toolbar; the buttons
		/// come back only while the worker runs.
		/// </summary>
		void ShowNoToolBar()
		{
			TileInfoLabel1 = " ";
			TileInfoLabel2 = " ";
			TileInfoLabel3 = " ";
			TileInfoLabel4 = " ";
			TileInfoLabel5 = " ";
			TileInfoLabel6 = " ";
			TileInfoLabel7 = " ";
			TileInfoLabel8 = " ";
			TileInfoLabel9 = " ";
			TileInfoLabel10 = " ";
			TileInfoLabel11 = " ";
			TileInfoLabel12 = " ";

			C.ShowPlanetToolBar(false);
			
			if (WorkerAlive)
			{
				C.ShowButtons(true);
			}

		}


		/// <summary>
		/// Handles a click at (x, y). Both selections are cleared first, then every tribe is
		/// searched for a live town center on that tile. Any owner's center fills the label and
		/// makes the method return true, but only the local player's center is highlighted and
		/// selected.
		/// </summary>
		public bool SelectTC(int x, int y, bool bDblClk)
		{
			
			
			
			ClearPeonSelection();
			ClearTCSelection();


			bool bTown;
			bTown = false;

			for (int t = 0;t<C.TR.Count; t++) 
			{
				Tribe ti;
				ti=(Tribe)C.TR[t];
		

				for (int i = 0 ;i<ti.TownCenter.Count; i++) 
				{
					TC tc;
					int Typ;
					ShadowTribe st;
					st=(ShadowTribe)C.ST[C.SpNr-1];
					ShadowTile s;
					tc = (TC)ti.TownCenter[i];
					Typ = tc.Typ;
					s = (ShadowTile)(((ShadowTribe)C.ST[t]).OldTC[i]);
					if ((x == tc.X) && 
						(y == tc.Y) &&
						(tc.Live >0))
					{
						bTown = true;
						TileInfoLabel1 = tc.Name;
						// Other tribes' town centers are shown by name but never selected.
						if ((C.SpNr-1) == t) 
						{
							ShowTCToolBar(tc.Typ, false, ti.BuildingsInThisAge);
							C.ShowButtons(false);
							C.ShowPlanetToolBar(t,i);
							TCTyp tct;
							tct=(TCTyp)C.TCT[tc.Typ];
							
							gameBoard[x,y].Foreground = TileIndex.L_Pentagon;
							gameBoard[tc.DX,tc.DY].Foreground = TileIndex.mo9_;
							// With Shift held, selection toggles; otherwise it is set.
							if ((ModifierKeys & Keys.Shift) == Keys.Shift) 
							{
								s.bSelected= !s.bSelected;
							}
							else
							{
								s.bSelected=true;
							};
							st.OldTC[i]= s;
							C.ST[C.SpNr-1]=st;
						}
					}
				}
				C.TR[t]=ti;
			}

			// Selection sounds play only after round 5, and a double-click picks a different
			// sound.
			if ((bTown) && (RoundOld>5))
			{
				if (bDblClk) 
				{
					PlayKongasSound();
				}
				else
				{
					PlaySelectSound(-1);
				}
			}

			return bTown;
		}
	}
}
