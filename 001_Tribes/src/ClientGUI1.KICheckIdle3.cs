/*
 * Runs the turn logic for computer-controlled tribes. KICheckIdle3 counts the ships that stand
 * idle and then sends each one, by type, to colonizing, outpost, trooper or battle and explore
 * routines. Colonize looks through every galaxy, star and planet for an empty planet in range and
 * gives each a score. ColonizeSystem does the same, but only within the ship's current star.
 * Tribes, ships and town centers are cast out of their lists, changed locally and then stored
 * back, so a change only lasts once it is written into NPC.P and TR.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// For a tribe that is not Tolerant, the planet with the lowest Climate - Mineral +
		/// 3*addterra wins, and its score must be below 9. For a Tolerant tribe, the planet with
		/// the highest Mineral above 0 wins. Race 10 can also take planets whose MaxPop is 1.
		/// </summary>
		private void Colonize(int NPCNr, int pnr)
		{
			Tribe NPC = (Tribe)TR[NPCNr];
			Peon NPCP = (Peon)NPC.P[pnr];
			bool Found=false;
			int FoundG=0,FoundS=0,FoundP=0,FoundX=0,FoundY=0;
			int BestClima=9;
			int BestRes = 0;
			if(DETAIL>0){
				Report("Colonize:"+NPC.TribeName);
			}
			for(int g=0;g<Universe.Galaxy.Count; g++){
				GalaxyStruct GS=(GalaxyStruct)Universe.Galaxy[g];
				for(int s=0;s<GS.Star.Count; s++){
					StarStruct SS=(StarStruct)GS.Star[s];
					// Stars whose board tile has anything in its Middle layer are skipped, along
					// with all of their planets.
					if(gameBoard[SS.X,SS.Y].Middle == TileIndex.None){
						for(int p=0;p<SS.Planet.Count; p++){
							PlanetStruct PS	= (PlanetStruct)SS.Planet[p];
							if(PS.Pop == 0 && (PS.MaxPop > 1 || (PS.MaxPop > 0 && NPC.Race == 10))){
								if(InRange(NPCNr, pnr, PS.X, PS.Y)){
									// A planet is skipped if another living ship with engines, of
									// Typ 0 or 4, already has that same g, s, p as its target.
									bool blocked=false;				//not colonized by other peon
									for(int x=0;x<NPC.P.Count; x++){
										if(x != pnr){
											Peon WP	= (Peon)NPC.P[x];
											if(WP.Live > 0 && WP.Engines > 0){
												if(WP.Typ == 0 || WP.Typ == 4){				//colonize peon or system explorer
													if(WP.g == g && WP.s ==s && WP.p ==p){
														blocked = true;
													}
												}
											}
										}
									}

									if(!blocked){
										int addterra = 0;

										// addterra adds 3 to the score for each step of gravity
										// mismatch. Gold, gems or artefacts lower it by one, and
										// the result can reach -1, which rewards the planet.
										if(!NPC.HighG && !NPC.LowG && PS.Gravity != 1) addterra = 1;
										if(NPC.LowG && PS.Gravity == 1) addterra = 1;
										if(NPC.LowG && PS.Gravity == 2) addterra = 2;
										if(PS.GoldDeposits || PS.GemDeposits || PS.Artefacts) addterra--;
										
										if(NPC.Tolerant){
											if(PS.Mineral > BestRes){
												BestRes = PS.Mineral;
												FoundG = g; FoundS = s; FoundP = p; FoundX = PS.X; FoundY = PS.Y;
												Found = true;
											}
										}else{
											// Example: Climate 5, Mineral 2 and addterra 1 give
											// 5-2+3 = 6, which is below 9, so the planet is taken
											// and 6 becomes the new bar.
											if(PS.Climate - PS.Mineral + addterra*3 < BestClima){
												BestClima = PS.Climate - PS.Mineral + addterra*3;
												FoundG = g; FoundS = s; FoundP = p; FoundX = PS.X; FoundY = PS.Y;
												Found = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			if(Found){
				NPCP.g = FoundG;
				NPCP.s = FoundS;
				NPCP.p = FoundP;
				NPCP.DX = NPCP.ResX = FoundX;
				NPCP.DY = NPCP.ResY = FoundY;
				NPCP.Status = 2;
				if(DETAIL >2) Report("G" + FoundG + "S" + FoundS + "P" + FoundP);
				NPC.P[pnr] = NPCP;
				// bNoRoom records whether the last search found a free planet.
				NPC.bNoRoom = false;
				TR[NPCNr] = NPC;
			}else{
				Orbit(NPCNr, pnr);
				NPC.bNoRoom = true;
				TR[NPCNr] = NPC;
			}
		}

		/// <summary>
		/// Searches only the star the ship is at now, with no gravity penalty and no check for
		/// other ships. If nothing fits, the ship's Live is set to 0.
		/// </summary>
		private void ColonizeSystem(int NPCNr, int pnr)
		{
			Tribe NPC = (Tribe)TR[NPCNr];
			Peon NPCP = (Peon)NPC.P[pnr];
			bool Found=false;
			int FoundG=0,FoundS=0,FoundP=0,FoundX=0,FoundY=0;
			int BestClima=9;
			int BestRes = 0;
			string fleetname = "none";
			if(DETAIL>0){
				Report("Colonize:"+NPC.TribeName);
			}

			int g = NPCP.g;
			GalaxyStruct GS= (GalaxyStruct)Universe.Galaxy[g];
			int s = NPCP.s;
			StarStruct SS=(StarStruct)GS.Star[s];
			for(int p=0;p<SS.Planet.Count; p++){
				PlanetStruct PS	= (PlanetStruct)SS.Planet[p];
				if(PS.Pop == 0 && PS.MaxPop > 0 && InRange(NPCNr, pnr, PS.X, PS.Y)){
					if(NPC.Tolerant){
						if(PS.Mineral > BestRes){
							BestRes = PS.Mineral;
							FoundG = g; FoundS = s; FoundP = p; FoundX = PS.X; FoundY = PS.Y;
							fleetname = PS.Name;				
							Found = true;
						}
					}else{
						if(PS.Climate - PS.Mineral < BestClima){
							BestClima = PS.Climate - PS.Mineral;
							FoundG = g; FoundS = s; FoundP = p; FoundX = PS.X; FoundY = PS.Y;
							fleetname = PS.Name;
							Found = true;
						}
					}
				}
			}
			if(Found){
				if(DETAIL >1) Report("ColonizeBase "+fleetname);
				NPCP.g = FoundG;
				NPCP.s = FoundS;
				NPCP.p = FoundP;
				NPCP.DX = NPCP.ResX = FoundX;
				NPCP.DY = NPCP.ResY = FoundY;
				NPCP.Status = 2;
				if(DETAIL >2) Report("G" + FoundG + "S" + FoundS + "P" + FoundP);
				NPC.P[pnr] = NPCP;
			}else{
				NPCP.Live = 0;
				NPC.P[pnr] = NPCP;
			}
		}

		/// <summary>
		/// Ships with engines and Typ above 4 explore, and the others orbit. Each town center then
		/// gets an order in the form PeonCreate&lt;tribe+1&gt;;&lt;center+1&gt;;&lt;type&gt;.
		/// Pirates and Antarans use type 10+8*NPCNr, so tribe 2 gives 26; every other tribe uses
		/// type 4.
		/// </summary>
		private void InitKI3(int NPCNr)
		{
			Tribe NPC = (Tribe)TR[NPCNr];
			Report("InitKI"+NPC.TribeName);
				
			// Set orbit and explore commands.
			for(int p=0;p<NPC.P.Count; p++){
				Peon P=(Peon)NPC.P[p];
				if(P.Engines>0){
					if(P.Typ>4) Explore(NPCNr,p);
					else Orbit(NPCNr,p);
					}
				}
			
			for(int i=0;i<NPC.TownCenter.Count; i++){
				TC T=(TC)NPC.TownCenter[i];
				if(NPC.bPirates){
					string OrderStr1="PeonCreate" + (NPCNr+1) + ";" + (i+1) +";" + (10+ 8 * NPCNr);
					T.OrderList.Add(OrderStr1);
					}
				else if(NPC.bAntarans){
					string OrderStr2="PeonCreate" + (NPCNr+1) + ";" + (i+1) +";" + (10+ 8 * NPCNr);
					T.OrderList.Add(OrderStr2);
					}
				else{
					string OrderStr="PeonCreate" + (NPCNr+1) + ";" + (i+1) +";" + ("4") ;
					T.OrderList.Add(OrderStr);
					}
				NPC.TownCenter[i] = T;
			}
		}

		/// <summary>
		/// Sends every living, waiting (Status 1) warship with engines within a 22-tile square of
		/// x,y to that point.
		/// </summary>
		public void Cry4Help(int s, int x, int y, int status)
		{
			Tribe S=(Tribe)TR[s];
			for(int p=0;p<S.P.Count; p++){
				Peon P=(Peon)S.P[p];
				if(((PeonTyp)PT[P.Typ]).Engines>0 &&  P.Engines>0 && P.Live >0 && P.Status == 1 && P.Typ >4 && P.X >= x-22 && P.X <= x+22 && P.Y >=y-22 && P.Y <=y+22){
					P.DX = x;
					P.DY = y;
					S.P[p]=P;
					if(DETAIL >2) Report(P.Name + " helps at" + x + ":" + y);
					}
				}
			TR[s]=S;
		}

		private void KICheckIdle3(int NPCNr)
		{
			try{
			Tribe NPC = (Tribe)TR[NPCNr];
			int idle=0;
			for(int p=0;p<NPC.P.Count; p++){
				Peon P=(Peon)NPC.P[p];
				if(P.Engines>0 && P.Live >0 && P.Status == 1 && StandStill(NPCNr,p)) idle++;
				}
			if(idle>0){
				// isoneside stays true only when no other tribe that is neither Antaran nor
				// game-over has contact with this one.
				bool isoneside=true;
				for(int t=0;t<TR.Count;t++){
					if(t !=NPCNr){
						Tribe T=(Tribe)TR[t];
						if(!T.bAntarans && !T.bGameOver && ((DiplomacyTyp)NPC.Diplomacy[t]).Contact){
							isoneside=false;
							}
						}
					}
				// q numbers the ships that get a trooper target or a battle slot, and it sets the
				// formation offsets below.
				int q=0;
				for(int p=0;p<NPC.P.Count; p++){
					Peon P=(Peon)NPC.P[p];
					PeonTyp PTY=(PeonTyp)PT[P.Typ];
					// A living ship with engines enters the switch when it stands still with
					// Status 1, or with Status 100 even while it moves.
					if(PTY.Engines>0 &&  P.Engines>0 && P.Live >0 && (P.Status == 1 && StandStill(NPCNr,p) || P.Status == 100)){
						switch(P.Typ){
							case 3:		//antarans
								break;
							case 0:		//colony?
								Colonize(NPCNr, p);
								break;
							case 4:		//expl base
								ColonizeSystem(NPCNr, p);
								break;
							case 1:		//outpost?
								Outpostize(NPCNr, p);
								break;
							case 2:		//trooper ships
								bool cantrooper = false;
								// Every other tribe is checked in turn. Target1/Target2 go in as
								// the ship's position and come back as a tribe index and a town
								// center index. A later match replaces an earlier one.
								for(int x=0;x<TR.Count;x++){
									if(x != NPCNr){
										int Target1 = P.X;
										int Target2 = P.Y;
										if(Look4ClosestEnemyTC(NPCNr,x,ref Target1, ref Target2)){
											Tribe S=(Tribe)TR[Target1];
											if (!S.bAntarans){
												TC GC=(TC)S.TownCenter[Target2];
												if(!(bool)GC.Building[26] && GC.Live>0 && GC.Typ !=3){
													P.g = GC.g;
													P.s = GC.s;
													P.p = GC.p;
													P.DX = P.ResX = GC.X;
													P.DY = P.ResY = GC.Y;
													P.Status = 8;
													NPC.P[p] = P;
													q++;
													cantrooper = true;
												}
											}
										}
									}
								}
								if(cantrooper) break;
								Orbit(NPCNr, p);
								break;
							default:
								q++;
								// Battle formation: ps = floor(sqrt(idle)), with a minimum of 2.
								// With idle 9, ps is 3 and q=4 gives DX = tx+(4%3)*2 = tx+2 and DY
								// = ty+((4/3)%3)*2 = ty+2.
								int ps=(int)Math.Sqrt(idle);
								if(ps<2)ps=2;
								// A battle recorded within the last 10 rounds pulls the ship to
								// the battle point in stance 1.
								if(NPC.BattleRound > Round-10){
									P.DX = NPC.Battletx +q % ps*2;
									P.DY = NPC.Battlety +q / ps % ps *2;
									P.Stance = 1;
									NPC.P[p]= P;
									if(DETAIL >1) Report("KI Battle");
									}else{
									// Class 0-1 ships explore. Larger ships act only when no rival
									// has contact: Class 2 explores and Class 3+ orbits, both in
									// stance 2. Ships with Status 100 are not sent exploring
									// again.
									if(PTY.Class <2){
										if(P.Status != 100) Explore(NPCNr, p);
										}
									else{
										if(isoneside){
											P.Stance = 2;
											NPC.P[p]= P;
											if(PTY.Class <3){
												if(P.Status != 100) Explore(NPCNr, p);
												}
											else Orbit(NPCNr, p);
											}
										}
									}
								break;
							}
						}
					}
				}
			}catch(Exception e){
				// Any exception ends this tribe's idle pass, and only its message is reported.
				Report("KI2:" + e.Message);
			}
		}

		/// <summary>
		/// Returns the highest index among engine-equipped types of the given class made by this
		/// tribe, leaving out LoknarTyp. It returns 0 when none match.
		/// </summary>
		public int GetBestShip(int NPCNr, int clas)
		{
			int r=0;
			for(int t=0;t<PT.Count;t++){
				if(t!= LoknarTyp){	//exclude loknar special engines
					PeonTyp PTY=(PeonTyp)PT[t];
					if(PTY.Creator == NPCNr && PTY.Class == clas && PTY.Engines>0){
						r=t;
						}
					}
				}
			return r;
		}
	}
}
