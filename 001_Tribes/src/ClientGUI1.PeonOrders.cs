/*
 * Handles semicolon-separated order strings for peons, town centers and diplomacy. Each handler
 * cuts a fixed-length prefix off the order, splits the rest on ';' and turns the 1-based tribe,
 * peon, town-center or type numbers into 0-based indexes. It checks those indexes against the
 * tribe list TR, the type lists PT, UT and TCT and the Universe galaxy tree, then edits a Peon, TC
 * or Tribe and stores it back into its list slot and the tribe back into TR. Messages reach the
 * local player only when SpNr-1 equals the tribe index. Cockpit messages also need ListMode 4 and
 * PENR equal to the peon index.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Returns true only when g, s and p each index into the nested galaxy, star and planet
		/// lists. Each level is checked before it is cast, so for g=0, s=5 on a galaxy with 3 stars
		/// the star test returns false and the planet list is never read.
		/// </summary>
		private bool PlanetExists(int g,int s,int p)
		{
			if(g<0 || g>=Universe.Galaxy.Count)
			{
				return false;
			}
			GalaxyStruct G=(GalaxyStruct)Universe.Galaxy[g];
			if(s<0 || s>=G.Star.Count)
			{
				return false;
			}
			StarStruct St=(StarStruct)G.Star[s];
			return p>=0 && p<St.Planet.Count;
		}
		/// <summary>
		/// Order fields after the 8-character prefix are tribe;peon;x;y;code, plus
		/// galaxy;star;planet for flight orders.
		/// </summary>
		public void PeonWork(string resp3)
		{
			String resp33=resp3.Substring(8);
			String resp = resp33;

			int k;
			Tribe T;
			Peon P;
			
			string[] words=resp.Split(';');
			// Numbers come in 1-based, so "3" selects TR[2].
			int trnr=Convert.ToInt32(words[0])-1;
			int penr=Convert.ToInt32(words[1])-1;

			if(trnr>=0 && trnr<TR.Count)
			{
				int resx=Convert.ToInt32(words[2]);
				int resy=Convert.ToInt32(words[3]);

				k=Convert.ToInt32(words[4]);

				// The range test runs before the peon index is checked, and a failure is reported
				// only to the player who owns the tribe.
				if(this.InRange(trnr,penr,resx,resy))
				{
					T=(Tribe)TR[trnr];
					if(penr>=0 && penr<T.P.Count)
					{
						P=(Peon)T.P[penr];

						switch(k)
						{
							case 1:
							case 2:
								// Flight codes 1 and 2 apply only to peon types 0, 1 and 4, and
								// other types leave the peon unchanged.
								if((P.Typ!=0) && (P.Typ!=1) && (P.Typ!=4))
								{
									break;
								}

								// Flight needs all eight fields, because fields 5 to 7 name the
								// destination planet.
								if(words.Length<8)
								{
									break;
								}
								// The sound is played before the destination is checked, so it can
								// play even when the flight is refused.
								if(StandStill(trnr,penr))
								{
									this.PlayFightSound(P.X,P.Y,Move1sound);
								}

								int g=Convert.ToInt32(words[5]);
								int s=Convert.ToInt32(words[6]);
								int p=Convert.ToInt32(words[7]);
								if(!PlanetExists(g,s,p))
								{
									break;
								}

								P.g=g;
								P.s=s;
								P.p=p;
								// The target coordinates go into both ResX/ResY and DX/DY.
								P.ResX=P.DX=resx;
								P.ResY=P.DY=resy;
								P.Status=2;	// fly to another planet Mode

								GalaxyStruct G1=(GalaxyStruct)Universe.Galaxy[g];
								StarStruct St1=(StarStruct)G1.Star[s];
								PlanetStruct Pl1=(PlanetStruct)St1.Planet[p];

								if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
								{
									this.AddCockpitMessage("Prepare landing on " + Pl1.Name);
								}
								break;

							// Direction wraps within 0..7, and adding 7 mod 8 steps back by one
							// without going negative, so 0 becomes 7.
							case 7:
								// Turn right
								P.Dir=(P.Dir+7)%8;
								if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
								{
									this.AddCockpitMessage("Turn right");
								}
								break;

							// Adding 1 mod 8 steps forward, so 7 wraps to 0.
							case 6:
								// Turn left
								P.Dir=(P.Dir+1)%8;
								if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
								{
									this.AddCockpitMessage("Turn left");
								}
								break;

							case 8:
								// make groundcombat
								if(StandStill(trnr,penr))
								{
									this.PlayFightSound(P.X,P.Y,Move1sound);
								}
								if(DETAIL>1)
								{
									this.Report("Ground Combat launch");
								}
								// Only type 2 peons get a ground-combat flight with status 8, and
								// other types get only the sound and report.
								if((P.Typ==2) && (words.Length>=8) )
								{
									if(DETAIL>2)
									{
										this.Report("GC launch III");
									}
									int g1=Convert.ToInt32(words[5]);
									int s1=Convert.ToInt32(words[6]);
									int p1=Convert.ToInt32(words[7]);
									if(!PlanetExists(g1,s1,p1))
									{
										break;
									}

									P.g=g1;
									P.s=s1;
									P.p=p1;
									P.ResX=P.DX=resx;
									P.ResY=P.DY=resy;
									P.Status=8;	// fly to another planet Mode

									GalaxyStruct G12=(GalaxyStruct)Universe.Galaxy[g1];
									StarStruct St12=(StarStruct)G12.Star[s1];
									PlanetStruct Pl12=(PlanetStruct)St12.Planet[p1];
	
									if(DETAIL>2)
									{
										this.Report("P" + Pl12.X + ";" + Pl12.Y + "pe" + P.X + ";" + P.Y);
									}

									if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
									{
										this.AddCockpitMessage("Prepare landing on " + Pl12.Name);
									}
									break;
								}
								break;
							case 9:
								// Impact
								if(DETAIL>1)
								{
									this.Report("Impact launch");
								}
								// The type record is found by P.Typ, and an impact flight needs
								// class 6 with exactly one engine.
								PeonTyp PT1=(PeonTyp)this.PT[P.Typ];

								if(	(PT1.Class==6) && (PT1.Engines==1) && (words.Length>=8) )
								{
									int g1=Convert.ToInt32(words[5]);
									int s1=Convert.ToInt32(words[6]);
									int p1=Convert.ToInt32(words[7]);
									if(!PlanetExists(g1,s1,p1))
									{
										break;
									}

									P.g=g1;
									P.s=s1;
									P.p=p1;
									P.ResX=P.DX=resx;
									P.ResY=P.DY=resy;
									P.Status=9;	// fly to impact  to another planet Mode

									GalaxyStruct G13=(GalaxyStruct)Universe.Galaxy[g1];
									StarStruct St13=(StarStruct)G13.Star[s1];
									PlanetStruct Pl13=(PlanetStruct)St13.Planet[p1];

									if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
									{
										this.AddCockpitMessage("Prepare impact on " + Pl13.Name);
									}
									break;
								}
								break;
							// Any other code sets Status to code+1, so code 3 gives status 4, and
							// moves the peon's target to the given coordinates.
							default:
								P.DX=P.ResX=resx;
								P.DY=P.ResY=resy;
								P.Status=k+1;
								P.BoredCtr=0;
								P.RestlessCtr=0;
								// Amount is zeroed only when the status really changes, so
								// repeating the same order keeps the amount already gathered.
								if(P.Status!=P.OldStatus)
								{
									P.Amount=0;
									P.OldStatus=P.Status;
									if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
									{
										this.AddCockpitMessage("OK.");
									}
								}
								// Waypoints are dropped so the new order replaces any queued path.
								P.WP.Clear();
								break;
						}

						// Every valid peon is written back, including those whose case broke early
						// without changes.
						T.P[penr]=P;
						TR[trnr]=T;
					}
				}
				else if(SpNr-1==trnr)
				{
					this.AddMsg("Target out of range");
				}
			}
		}
		/// <summary>
		/// Does not build anything itself: it appends the whole raw order, prefix included, to the
		/// town center's OrderList and turns repeat off.
		/// </summary>
		public void PeonCreate(string resp3)
		{
			String resp33=resp3.Substring(10);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;
			int pont=Convert.ToInt32(words[2])-1;
			
			if(trnr<0 || trnr>=TR.Count || pont<0 || pont>=this.PT.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			PeonTyp PT=(PeonTyp)this.PT[pont];

			if(tcnr>=0 && tcnr<T.TownCenter.Count)
			{
				TC TC1=(TC)T.TownCenter[tcnr];
			
				TC1.OrderList.Add(resp3);
				TC1.bRepeat=false;
				T.TownCenter[tcnr]=TC1;
				TR[trnr]=T;
			}
		}
		/// <summary>
		/// Scraps building index pont at a town center, where pont indexes PT, UT and the Building
		/// flags alike.
		/// </summary>
		public void PeonScrap(string resp3)
		{
			String resp33=resp3.Substring(9);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;
			int pont=Convert.ToInt32(words[2])-1;
			
			if(trnr<0 || trnr>=TR.Count || pont<0 || pont>=this.PT.Count || pont>=UT.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			PeonTyp PT=(PeonTyp)this.PT[pont];
			if(tcnr>=0 && tcnr<T.TownCenter.Count)
			{
				TC TC1=(TC)T.TownCenter[tcnr];
			
				bool bl=true;
				// The listed indexes are refused with a message.
				switch(pont)
				{
					case 16:
					case 20:
					case 33:
					case 36:
					case 37:
					case 39:
					case 41:
					case 43:
					case 44:
					case 45:
					case 48:
					case 50:
					case 51: 
					case 52:
					case 53:
					case 54:
					case 55:
					case 56:
					case 57:
					case 58: 
						bl=false;
						break; // do not allow the scrapping of this items
				}
				if(bl)
				{
					// Building holds one bool per index, and false means the item is absent and is
					// reported as already scrapped.
					if((bool)TC1.Building[pont])
					{
                        TC1.Building[pont]=false;
						// remove item
						UpgradeTyp UT1=(UpgradeTyp)this.UT[pont];

						// The refund is half the upgrade Duration with integer division, so
						// Duration 45 returns 22 BC.
						T.BC=T.BC+UT1.Duration/2;
						if(SpNr-1==trnr)
						{
							this.AddMsg(UT1.Name + " scrapped on " + TC1.Name + " for " + (UT1.Duration/2) + " BC.");
							this.bUpatePlanetView=true;
						}

						// The tribe is stored before the switch below, and the special cases edit
						// it again and store it again.
						T.TownCenter[tcnr]=TC1;
						TR[trnr]=T;
						this.PlayMOOSound();

						switch(pont)
						{
							// Scrapping index 60 also clears the tribe's bCapitol flag.
							case 60:
								T.bCapitol=false;
								TR[trnr]=T;
								return;
							case 2:
							case 3:
							case 4:
								// For indexes 2, 3 and 4 the town center type drops to 2 only when
								// it was below 5, and DeleteOldBases then runs for that planet.
								if(TC1.Typ<5)
								{
									TC1.Typ=2;
								}
								T.TownCenter[tcnr]=TC1;
								TR[trnr]=T;
								this.DeleteOldBases(trnr,TC1.g,TC1.s,TC1.p);
								return;
							case 62:
								// Scrapping index 62 sets type 2 and caps StructuredRemained at
								// 2000.
								TC1.Typ=2;
								if(TC1.StructuredRemained>2000)
								{
									TC1.StructuredRemained=2000;
								}
								T.TownCenter[tcnr]=TC1;
								TR[trnr]=T;
								return;
						}
					}
					else
					{
						this.AddMsg("This was already scrapped !");
					}
				}
				else
				{
					this.AddMsg("This cannot be scrapped !");
				}
			}
		}
		/// <summary>
		/// Toggles a live town center's Status between 1 and 2 and changes the middle tile at its
		/// position to match.
		/// </summary>
		public void PeonGate(String resp3)
		{
			String resp33=resp3.Substring(8);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;

			Tribe T;

			if(trnr<0 || trnr>=TR.Count)
			{
				return;
			}
			T=(Tribe)TR[trnr];

			if(tcnr>=0 && tcnr<T.TownCenter.Count)
			{
				TC TC1=(TC)T.TownCenter[tcnr];
				if(TC1.Live>0)
				{
					// Only status 1 goes to 2, and any other status, 0 included, becomes 1.
					if(TC1.Status==1)
					{
						TC1.Status=2;
						gameBoard[TC1.X,TC1.Y].Middle=TileIndex.None;
					}
					else
					{
						TC1.Status=1;
						gameBoard[TC1.X,TC1.Y].Middle=(TileIndex)352;
						// Tile 353 replaces 352 when the tile directly above or below holds tile
						// 153.
						if(	(gameBoard[TC1.X,TC1.Y-1].Middle==(TileIndex)153) ||
							(gameBoard[TC1.X,TC1.Y+1].Middle==(TileIndex)153) )
						{
							gameBoard[TC1.X,TC1.Y].Middle=(TileIndex)353;
						}
					}
					T.TownCenter[tcnr]=TC1;
					TR[trnr]=T;
				}
			}
		}
		/// <summary>
		/// Fields are tribe;town center;upgrade, with upgrade "1" (index 0) handled apart from all
		/// others.
		/// </summary>
		public void PeonUpgrade(String resp3)
		{
			String resp33=resp3.Substring(11);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;
			int upg=Convert.ToInt32(words[2])-1;
			
			if(trnr<0 || trnr>=TR.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			if(upg>=0 && upg<UT.Count)
			{
				UpgradeTyp UT1=(UpgradeTyp)this.UT[upg];
			
				if(tcnr>=0 && tcnr<T.TownCenter.Count)
				{
					TC TC1=(TC)T.TownCenter[tcnr];
					// Index 0 empties the production queue, resets the countdown and production
					// progress, turns auto and repeat off and clears Building flags 63, 41 and 33.
					if(upg==0)
					{
						// clear the whole thing for the beginning of the TradeGoods Production
						TC1.OrderList.Clear();
						TC1.CountDown=0;
						TC1.ProductionNow=0;
						TC1.bAuto=false;
						TC1.bRepeat=false;
						this.Report(TC1.Name + ": Trade Goods ordered. Production Queue cleared.");
						TC1.Building[63]=false;
						TC1.Building[41]=false;
						TC1.Building[33]=false;
						if(trnr+1==SpNr && tcnr==this.TCNR)
						{
							this.bUpatePlanetView=true;
						}
					}
					else
					{
						// Other upgrades are queued as the raw order string, as in PeonCreate.
						TC1.OrderList.Add(resp3);
					}
					TC1.bRepeat=false;
					T.TownCenter[tcnr]=TC1;
				}
			}
			TR[trnr]=T;
		}
		/// <summary>
		/// Stops the peon where it stands with Status 1, sets bPopulate and Gyromania to 33 and
		/// clears its waypoints.
		/// </summary>
		public void PeonPopulate(String resp3)
		{
			String resp33=resp3.Substring(12);
			String resp = resp33;
			
			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int penr=Convert.ToInt32(words[1])-1;

			Tribe T;
			if(trnr>=0 && trnr<TR.Count)
			{
				T=(Tribe)TR[trnr];
				if(penr>=0 && penr<T.P.Count)
				{
					Peon P=(Peon)T.P[penr];

					P.DX=P.X;
					P.DY=P.Y;
					P.Status=1;
					P.bPopulate=true;
					P.Gyromania=33;
					if(SpNr-1==trnr)
					{
						this.AddMsg("Self Destruct " + P.Name);
					}
					P.WP.Clear();

					T.P[penr]=P;
					TR[trnr]=T;
				}
			}
		}
		/// <summary>
		/// Lays a space mine only when SpaceMiners is 0, so a peon cannot deploy again while its
		/// counter is still set.
		/// </summary>
		public void PeonDeploy(String resp3)
		{
			String resp33=resp3.Substring(10);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int penr=Convert.ToInt32(words[1])-1;
			int action=Convert.ToInt32(words[2]);

			Tribe T;
			if(trnr>=0 && trnr<TR.Count)
			{
				T=(Tribe)TR[trnr];
				if(penr>=0 && penr<T.P.Count)
				{
					Peon P=(Peon)T.P[penr];
					
					if(P.SpaceMiners==0)
					{
						PeonTyp PT1=(PeonTyp)PT[P.Typ];
						// The counter is 120 minus 20 per class, so class 2 gives 80.
						P.SpaceMiners=120-PT1.Class*20;
						T.P[penr]=P;
						TR[trnr]=T;

						// The mine is a Thing of type 28 with Amount 100, placed one tile right
						// and one up from the peon and tagged with the 1-based tribe number in
						// Friend.
						Thing TH=new Thing();
						TH.Amount=100;
						TH.Typ=28;
						TH.X=P.X+1;
						TH.Y=P.Y-1;
						TH.s=P.s;
						TH.g=P.g;
						TH.p=P.p;
						TH.Friend=trnr+1;
						this.AddThing(TH);

						gameBoard[TH.X,TH.Y].Middle=(TileIndex)27;
						PlayFightSound(P.X,P.Y,Stasissound);
						if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
						{
							this.AddCockpitMessage("Space Mine activated.");
						}
					}
				}
			}
		}
		/// <summary>
		/// Fields are tribe;peon;founding type, and the founding type indexes TCT.
		/// </summary>
		public void PeonBuild(String resp3)
		{
			String resp33=resp3.Substring(9);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int penr=Convert.ToInt32(words[1])-1;
			int tcfoundingnr=Convert.ToInt32(words[2])-1;
			
			if(trnr<0 || trnr>=TR.Count || tcfoundingnr<0 || tcfoundingnr>=this.TCT.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			if(penr<0 || penr>=T.P.Count)
			{
				return;
			}
			Peon P=(Peon)T.P[penr];
			TCTyp TCT1=(TCTyp)this.TCT[tcfoundingnr];

			int x=P.X;
			int y=P.Y;

			// A moving peon builds at its destination, and one standing still builds on the
			// neighbouring tile, to the right for Dir 0 to 3 and to the left otherwise.
			if((P.DX!=P.X) || (P.DY!=P.Y))
			{
				x=P.DX;
				y=P.DY;
			}
			else
			{
				if(P.Dir<4)
				{
					x++;
				}
				else
				{
					x--;
				}
			}
			// Building goes ahead only if FreePeon accepts the peon and tile.
			if(this.FreePeon(trnr,penr,x,y))
			{
				TR[trnr]=T;

				// The site is a Thing of type 7 plus the founding index, and its Amount starts at
				// the type's ProductionTime.
				Thing TH=new Thing();
				TH.Amount=TCT1.ProductionTime;
				TH.X=x;
				TH.Y=y;
				TH.Typ=7+tcfoundingnr;
				this.T.Add(TH);
				
				P.ResX=P.DX=x;
				P.ResY=P.DY=y;

				// Status is the founding index plus 9, so founding type 0 gives status 9.
				P.Status=tcfoundingnr+9;
				P.WP.Clear();
				
				T.P[penr]=P;
				TR[trnr]=T;
			}
		}
		/// <summary>
		/// Stores the 0-based stance, plays a sound and reports it with 0-based peon and tribe
		/// numbers.
		/// </summary>
		public void PeonStance(string resp3)
		{
			String resp33=resp3.Substring(10);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int penr=Convert.ToInt32(words[1])-1;
			int stance=Convert.ToInt32(words[2])-1;
			
			if(trnr<0 || trnr>=TR.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			if(penr<0 || penr>=T.P.Count)
			{
				return;
			}
			Peon P=(Peon)T.P[penr];

			P.Stance=stance;
			T.P[penr]=P;
			TR[trnr]=T;

			PlayLobbySound(Apertsound);

			this.Report("Peon " + penr + " of Tribe " + trnr + " in Stance " + stance);
			if((SpNr-1==trnr) && (ListMode==4) && (PENR==penr) )
			{
				this.AddCockpitMessage("Allrigth.");
			}
		}
		/// <summary>
		/// Buys the immediate finish of a town center's current product for twice its remaining
		/// production time in BC.
		/// </summary>
		public void PeonTrade(String resp3)
		{
			String resp33=resp3.Substring(9);
			String resp = resp33;
			
			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;
			
			if(trnr<0 || trnr>=TR.Count)
			{
				return;
			}
			Tribe T=(Tribe)TR[trnr];
			if(tcnr>=0 && tcnr<T.TownCenter.Count)
			{
				TC TC1=(TC)T.TownCenter[tcnr];

				GalaxyStruct G1=(GalaxyStruct)Universe.Galaxy[TC1.g];
				StarStruct S1=(StarStruct)G1.Star[TC1.s];
				
				// The purchase needs more than one round left and a star without a time-space
				// anomaly, and otherwise the one-product-per-round message appears.
				if(TC1.CountDown>1 && S1.TimeSpaceAnomaly==0)
				{
					// more than 1 round left
					int wait=0;
					String TName="";
					// A non-negative NextPeonTyp is a peon type, and a negative one encodes
					// upgrade index -NextPeonTyp-1, so -4 means upgrade 3.
					if(TC1.NextPeonTyp>=0)
					{
						PeonTyp PT1=(PeonTyp)this.PT[TC1.NextPeonTyp];
						wait=PT1.ProductionTime-(int)TC1.ProductionNow;
						TName=PT1.Name;
					}
					else
					{
						int up=-TC1.NextPeonTyp-1;
						// Upgrade index 0 is skipped and leaves wait at 0, so nothing is bought.
						if(up>0)
						{
							UpgradeTyp UT1=(UpgradeTyp)this.UT[up];
							wait=UT1.Duration-(int)TC1.ProductionNow;
							TName=UT1.Name;
						}
					}

					// With ProductionTime 30 and ProductionNow 12, wait is 18 and the cost is 36
					// BC, paid only if the tribe holds at least that much.
					if((wait*2<=T.BC) && T.BC>0 && wait>0)
					{
						T.BC=T.BC-wait*2;
						// Setting CountDown to 1 makes the product finish next round, and
						// ProductionNow restarts at 0.
						TC1.CountDown=1;
						TC1.ProductionNow=0;
						if(trnr+1==SpNr)
						{
							this.AddMsg(TName + " Production finished for " + wait*2 + " BC on " + TC1.Name);
						}
					}
					else
					{
						if(trnr+1==SpNr)
						{
							this.AddMsg("you are short by " + (wait*2-T.BC) + " BC");
						}
					}
				}
				else
				{
					if(trnr+1==SpNr)
					{
						this.AddMsg("You can buy only one Product in a round.");
					}
				}
				T.TownCenter[tcnr]=TC1;
			}
			TR[trnr]=T;

		}

		/// <summary>
		/// Moves a town center's target point to x;y, marks it with tile 50 and stores the
		/// FirstPeonPhase value.
		/// </summary>
		public void PeonTCWP(string resp3)
		{
			String resp33=resp3.Substring(8);
			String resp = resp33;

			string[] words=resp.Split(';');
			int trnr=Convert.ToInt32(words[0])-1;
			int tcnr=Convert.ToInt32(words[1])-1;
			int x=Convert.ToInt32(words[2]);
			int y=Convert.ToInt32(words[3]);
			int first=Convert.ToInt32(words[4]);
	
			if(trnr>=0 && trnr<TR.Count)
			{
				Tribe T=(Tribe)TR[trnr];
				if(tcnr>=0 && tcnr<T.TownCenter.Count && x>=0 && x<gameBoard.GetLength(0) && y>=0 && y<gameBoard.GetLength(1))
				{
					TC TC1=(TC)T.TownCenter[tcnr];
					// The old marker is cleared only if tile 50 still sits there, so other
					// foreground tiles are kept.
					if(gameBoard[TC1.DX,TC1.DY].Foreground==(TileIndex)50)
					{
						gameBoard[TC1.DX,TC1.DY].Foreground=TileIndex.None;
					}
					TC1.DX=x;
					TC1.DY=y;
					gameBoard[TC1.DX,TC1.DY].Foreground=(TileIndex)50;
					TC1.FirstPeonPhase=first;
					T.TownCenter[tcnr]=TC1;
				}
				TR[trnr]=T;
			}
		}

		/// <summary>
		/// Puts tribes spnr1 and spnr2 into stance 5 toward each other and spreads the war to third
		/// tribes.
		/// </summary>
		public void DeclareWar(int spnr1,int spnr2)
		{
			Tribe T1=(Tribe)TR[spnr1];
			Tribe T2=(Tribe)TR[spnr2];

			DiplomacyTyp D1=(DiplomacyTyp)T1.Diplomacy[spnr2];
			DiplomacyTyp D2=(DiplomacyTyp)T2.Diplomacy[spnr1];

			// If both sides already hold stance 5 nothing happens, which also ends the recursive
			// calls below.
			if( (D1.Stance!=5) || (D2.Stance!=5) )
			{
				// tribe can declare only once a war
				D1.Stance=D2.Stance=5;
				D1.ResearchAgreement=D2.ResearchAgreement=false;
				D1.TradeAgreement=D2.TradeAgreement=false;
				int MPNR=1;
				// A charismatic declaring tribe halves the sympathy loss, 10/2 = 5 instead of 10,
				// for both sides.
				if(T1.Charismatic)
				{
					MPNR=2;
				}
				// do not harm charismatic leaders with a war status....
				D1.Sympathy=D1.Sympathy-10/MPNR;

				// A tech exchange that either tribe had set up with the other is cancelled by
				// setting TechExCat to -1.
				if(T2.TechExPartner==spnr1)
				{
					// there was a exchange agreement
					T2.TechExCat=-1;
					if(SpNr-1==spnr1)
					{
						this.AddMsg("" + T2.LeaderName + " of the " + T2.TribeName + " don't want to exchange that tech anymore.");
					}
				}
				if(T1.TechExPartner==spnr2)
				{
					// there was a exchange agreement
					T1.TechExCat=-1;
					if(SpNr-1==spnr2)
					{
						this.AddMsg("" + T1.LeaderName + " of the " + T1.TribeName + " don't want to exchange that tech anymore.");
					}
				}

				D2.Sympathy=D2.Sympathy-10/MPNR;

				T1.Diplomacy[spnr2]=D1;
				T2.Diplomacy[spnr1]=D2;
				// Pirate and Antaran targets give no declaration message to the local declarer.
				if((SpNr-1==spnr1) && (T2.bPirates==false) && (T2.bAntarans==false) )
				{
					this.AddMsg("You declare war on " + T2.LeaderName + " of the " + T2.TribeName + " !");
				}
				else if(SpNr-1==spnr2)
				{
					this.AddMsg("" + T1.LeaderName + " of the " + T1.TribeName + " declares war on you !");
					// The news entry has the form race+1;tribe index;leader and tribe name.
					this.AddNews("" + (1+T1.Race) + ";" + spnr1 + ";" + T1.LeaderName + " of the " + T1.TribeName );
					PlayLobbySound(this.CommunicatorBeepssound);
					// The sound index cycles through 89, 90 and 91, changing every 20 rounds, so
					// Round 45 gives 45/20 = 2 and sound 91.
					int nr=89+(Round/20)%3;
					PlayLobbySound(nr);
				}
				else
				{
					this.AddMsg("The " + T1.TribeName + " and the " + T2.TribeName + " are now at war.");
				}
				for(int i=0;i<Universe.Players;i++)
				{
					if(((spnr1 != i) && (spnr2 != i)) )
					{
						Tribe T=(Tribe)TR[i];

						DiplomacyTyp D=(DiplomacyTyp)T.Diplomacy[spnr1];
						DiplomacyTyp E=(DiplomacyTyp)T.Diplomacy[spnr2];

						// A third tribe in stance 0 toward both sides only voices a hope for
						// peace.
						if(D.Stance==0 && E.Stance==0)
						{	
							if((SpNr-1==spnr1) || (SpNr-1==spnr2))
							{
								this.AddMsg(T.LeaderName + " of the " + T.TribeName + " says: I hope there will be peace again soon.");
							}
						}
						else
						{
							// A tribe in stance 0 toward one side joins that side by declaring war
							// on the other, unless it is already in stance 5 with it.
							if(D.Stance==0 && E.Stance!=5)
							{
								//war
								this.DeclareWar(i,spnr2);
							}
							if(E.Stance==0 && D.Stance!=5)
							{
								//war
								this.DeclareWar(i,spnr1);
							}
						}
					}

				}
			}
		}
	}
}
