/*
 * Runs the computer-controlled tribes' fleet decisions. KIGeneral6 picks a target tribe by round
 * number and calls KI6Attack, which sends ships at nearby undefended enemy town centers and masses
 * ready ships at the tribe's battle point. It also gathers ships at the hunt point. InitKI5 starts
 * exploration and queues ship production. KICheckIdle5 sends damaged idle ships home and hands the
 * others colony, outpost, recycling, battle, exploration or orbit duties.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void KI6Attack(int NPCNr,int d2)
		{
			Tribe r1= (Tribe)TR[NPCNr];
			TC t1= (TC)r1.TownCenter[0];
			int tx=t1.X;
			int ty=t1.Y;
			int missionctr=0;
			bool bMission=false;

			Tribe tt1= (Tribe)TR[d2];
			for(int t=0;t<tt1.TownCenter.Count;t++)
			{
				TC t2= (TC)tt1.TownCenter[t];
				if(t2.Live > 0)
				if(InRange(NPCNr,0,t2.X,t2.Y))
				if(!(bool)t2.Building[2])
				if(!(bool)t2.Building[3])
				if(!(bool)t2.Building[4])
				if(!(bool)t2.Building[26])
				{
					for(int p=0;p<r1.P.Count;p++)
					{
						Peon p1= (Peon)r1.P[p];
						PeonTyp pt1=(PeonTyp)PT[p1.Typ];
						if((int)pt1.Engines > 0)
						if(p1.Engines > 0)
						if(p1.Live > 0)
						{
							// A ship with Status 100 qualifies even while it moves; the outer
							// engine and live checks hold for both.
							if(p1.Status == 1 && StandStill(NPCNr,p)
							|| p1.Status == 100 )
							{
								if(p1.Typ > 4)
								{
									p1.DX=t2.X;
									p1.ResX = p1.X;
									p1.DY=t2.Y;
									p1.ResY = p1.Y;
									p1.EnemyTribe=d2;
									// The town center index is stored negated and shifted so it
									// cannot be mistaken for a peon index: t 0 becomes -1, t 3
									// becomes -4.
									p1.EnemyPeon=-t-1;
									p1.Status=102;
									p1.Stance=3;
									r1.P[p] = p1;
									missionctr++;
									bMission=true;
								}
								if(p1.Typ == 2)
								{ // RECYCLE
									p1.g = t2.g;
									p1.s = t2.s;
									p1.p = t2.p;
									p1.DX =p1.ResX =t2.X;
									p1.DY =p1.ResY =t2.Y;
									p1.Status= 8;
									r1.P[p] = p1;
									missionctr++;
									bMission=true;
								}
							}
						}
					} // Peons
					if(TEST>0 && missionctr>0)
					{
						if(bMission)
						{
							Report("Mission on:"+t2.Name+"x"+missionctr);
						}
					}
				}
			}

			// On success tx holds the target tribe index and ty the index of its town center, as
			// the next two lines read them.
			if(Look4ClosestEnemyTC(NPCNr,d2,ref tx,ref ty))
			{	
				Tribe r2= (Tribe)TR[tx];
				TC t2= (TC)r2.TownCenter[ty];
				int gathering=0;
				for(int p=0;p<r1.P.Count;p++)
				{
					Peon p1= (Peon)r1.P[p];
					// Same test as above: living Status 100 ships with engines are counted even
					// while they move.
					if(p1.Engines > 0 && p1.Live > 0 && (p1.Status == 1 && StandStill(NPCNr,p)
					|| p1.Status == 100 ))
					{
						gathering++;
					}
				}
				// The needed fleet grows with the tribe's live town centers: with 16 alive, more
				// than 2+2 ready ships are needed.
				if(gathering > 2+GetTCAlive(NPCNr)/8)
				{// enough ships are ready to attack
					// Reset, so the closing report counts only this wave whenever this branch
					// runs.
					missionctr = 0;
					for(int p=0;p<r1.P.Count;p++)
					{
						Peon p1= (Peon)r1.P[p];
						if(p1.Engines > 0 && p1.Live > 0 && (p1.Status == 1 && StandStill(NPCNr,p)
						|| p1.Status == 100 ))
						{
							switch(p1.Typ)
							{
								case 0:
								case 1:
								case 3:
								case 4:
									break;
								case 2:
								if(t2.Typ != 3)
								{
									p1.g = t2.g;
									p1.s = t2.s;
									p1.p = t2.p;
									p1.DX =p1.ResX =t2.X;
									p1.DY =p1.ResY =t2.Y;
									p1.Status= 8;
									r1.P[p] = p1;
									missionctr++;
								}
									break;
								default:
								{
									// Ships form a grid of finetune columns spaced 2 apart. With
									// gathering 9, finetune is 3 and the fifth ship (missionctr 4)
									// goes to offset (2,2). Recyclers in case 2 also advance
									// missionctr, which leaves gaps in the grid.
									int finetune=(int)System.Math.Sqrt((double)gathering);
									if(finetune<2)
										finetune=2;
									p1.DX =r1.Battletx+missionctr%finetune*2;
									p1.DY =r1.Battlety+missionctr/finetune%finetune*2;
									p1.Status=1;
									p1.Stance=2;
									r1.P[p] = p1;
									missionctr++;
								}
								break;

							}
						}
					}
				}
			}
			if(missionctr>1)
			{
				Report("Attack with "+missionctr+" ships");
			}
		}
		public void KIGeneral6(int NPCNr)
		{
			Tribe r1= (Tribe)TR[NPCNr];
			// Cycles through tribe indices 0 to Players-2, moving on every 10 rounds: with 5
			// players, round 73 gives 7%4 = 3.
			int iNEXT = ( (Round/10)%(Universe.Players-1) );

			// Waits between 50 and 149 rounds after the last battle round, depending on where
			// Round falls in its current hundred.
			if(r1.BattleRound+50+Round%100 < Round)
			{
				Tribe r2= (Tribe)TR[iNEXT];
				// Antaran tribes are only attacked once they are winners, and only tribes at
				// stance 5 are targeted.
				if(!r2.bAntarans || r2.bWinner)
				if(iNEXT != NPCNr)
				if(((DiplomacyTyp)r1.Diplomacy[iNEXT]).Stance == 5)
				{
					KI6Attack(NPCNr,iNEXT);
				}
			}

			// The hunt is tried only in rounds where the cycle points at tribe 9.
			if(iNEXT==9 && Round>200)
			if(r1.HuntRound+100 < Round)
			{
				int gathering=0;
				for(int p=0;p<r1.P.Count;p++)
				{
					Peon p1= (Peon)r1.P[p];
					if(p1.Engines > 0 && p1.Live > 0 && (p1.Status == 1 && StandStill(NPCNr,p)
					|| p1.Status == 100 ))
					{
						gathering++;
					}
				}
				if(gathering>5)
				{
					Report("Big Hunt "+r1.TribeName);
					for(int p=0;p<r1.P.Count;p++)
					{
						Peon p1= (Peon)r1.P[p];
						if(p1.Engines > 0 && p1.Live > 0 && (p1.Status == 1 && StandStill(NPCNr,p)
						|| p1.Status == 100 ))
						{
							switch(p1.Typ)
							{
								case 0:
								case 1:
								case 2:
								case 3:
								case 4:
									break;

								default:
								{
									int finetune=(int)System.Math.Sqrt((double)gathering);
									if(finetune<2)
										finetune=2;
									// ctr is not declared in this method, so its value carries the
									// grid position between ships. The layout is the same as in
									// KI6Attack.
									p1.DX =r1.Hunttx+ctr%finetune*2;
									p1.DY =r1.Huntty+ctr/finetune%finetune*2;
									p1.Status=1;
									p1.Stance=2;
									r1.P[p] = p1;
									ctr++;
								}
								break;
							}
						}
					}
				}
			}
		}
		void InitKI5(int NPCNr)
		{
			Tribe r1= (Tribe)TR[NPCNr];

			Report("InitKI"+r1.TribeName);

			for(int p=0;p<r1.P.Count;p++)
			{
				Peon pe= (Peon)r1.P[p];
				if(pe.Engines > 0)
				if(pe.Typ > 4)
				{
					// Only engine-equipped ships above type 4 are sent exploring; types 0 to 4
					// keep their places.
					Explore(NPCNr,p);
				}
			}
			for(int t=0;t<r1.TownCenter.Count;t++)
			{
				TC pTC= (TC)r1.TownCenter[t];
				if(r1.bPirates)
				{
					// Orders use 1-based tribe and town center numbers. Pirates and Antarans ask
					// for 10+8*NPCNr units, so tribe 2 asks for 26, while other tribes ask for 4.
					pTC.OrderList.Add("PeonCreate"+(NPCNr+1)+";"+(t +1)+";"+(10 + 8 * NPCNr));
				}
				else
				if(r1.bAntarans)
				{
					pTC.OrderList.Add("PeonCreate"+(NPCNr+1)+";"+(t +1)+";"+(10 + 8 * NPCNr));
				}
				else
				{
					pTC.OrderList.Add("PeonCreate"+(NPCNr+1)+";"+(t +1)+";"+(4));
				}
				r1.TownCenter[t] = pTC;
			}
		}
		private void KICheckIdle5(int NPCNr)
		{
			try
			{
			Tribe r1= (Tribe)TR[NPCNr];

			int gathering=0;
			for(int p=0;p<r1.P.Count;p++)
			{
				Peon p1= (Peon)r1.P[p];
				if(p1.Engines > 0)
				if(p1.Live > 0)
				if(p1.Typ > 3)
				if(StandStill(NPCNr,p))
				{
					PeonTyp pt1=(PeonTyp)PT[p1.Typ];
					// Integer math sets the retreat threshold: armor 100 gives 100/3*2 = 66, and
					// ships below it head for the nearest town center.
					int armor = BaseArmor[(int)pt1.Class]*ArmorMultiplier[p1.Armor];
					if ((bool)pt1.Extras[2])
						armor *=3;
					if(p1.StructuredRemained < armor/3*2)
					{
						// If no town center is found, the ship is still set to Status 1 with its
						// old destination.
						p1.Status=1;
						int X=p1.X;
						int Y=p1.Y;
						if(Look4NearestTC(NPCNr,ref X,ref Y,false))
						{
							p1.DX =X;
							p1.DY =Y;
						}
						r1.P[p] = p1;
					}
					else
					{
						gathering++;
					}
				}
			}
			if(gathering > 0)
			{ // no enemies left ?
				// The tribe counts as at peace only when no other tribe is in contact, apart from
				// Antaran tribes and those whose game is over.
				bool peacefull=true;
				for(int t=0;t<TR.Count;t++)
				if(t != NPCNr)
				{
					Tribe t2= (Tribe)TR[t];
					if(!t2.bAntarans)
					if(!t2.bGameOver)
					{
						if(((DiplomacyTyp)r1.Diplomacy[t]).Contact)
						{
							peacefull=false;
						}
					}
				}
				int missionctr=0;
				for(int p=0;p<r1.P.Count;p++)
				{
					Peon p1= (Peon)r1.P[p];
					PeonTyp pt1=(PeonTyp)PT[p1.Typ];
					if(pt1.Engines > 0 && p1.Engines > 0 && p1.Live > 0 && (p1.Status == 1 && StandStill(NPCNr,p)
					|| p1.Status == 100 ))
					{
						// Types 0 to 4 are fully handled inside the switch and continue. Only
						// warships reach the code after it.
						switch(p1.Typ)
						{
							case 3:
								continue;
							case 0:
							{
								Colonize(NPCNr,p);
							}
								continue;
							case 4:
							{
								ColonizeSystem(NPCNr,p);
							}
							continue;
							case 1:
							{
								Outpostize(NPCNr,p);
							}
							continue;
							case 2:
							{
								bool found=false;
								for(int t=0;t<TR.Count;t++)
								if(t != NPCNr)
								{
									int x=p1.X;
									int y=p1.Y;
									// Every tribe is tried, and each match overwrites the
									// destination and adds to missionctr, so the last matching
									// town center wins.
									if(Look4ClosestEnemyTC(NPCNr,t,ref x,ref y))
									{
										Tribe r2= (Tribe)TR[x];
										if(!r2.bAntarans)
										{
											TC t2= (TC)r2.TownCenter[y];
											if(!(bool)t2.Building[26])
											if(t2.Live > 0)
											if(t2.Typ != 3)
											{ // That's it
												p1.g = t2.g;
												p1.s = t2.s;
												p1.p = t2.p;
												p1.DX =p1.ResX =t2.X;
												p1.DY =p1.ResY =t2.Y;
												p1.Status= 8;
												r1.P[p] = p1;
												missionctr++;
												found=true;
											}
										}
									}
								}
								if(found)
									continue;
								else
								{
									Orbit(NPCNr,p);
								}
							}
							continue;
						} // switch
						// The increment comes first, so the first warship here takes grid index 1
						// and not 0.
						missionctr++;
						int finetune=(int)System.Math.Sqrt((double)gathering);
						if(finetune<2)
							finetune=2;
						// A battle round within the last 10 rounds sends every remaining warship
						// to the battle point with Stance 1.
						if(r1.BattleRound>Round-10)
						{ // war declaration?
							p1.DX =r1.Battletx + missionctr%finetune*2;
							p1.DY =r1.Battlety + missionctr/finetune%finetune*2;
							p1.Stance=1;
							r1.P[p] = p1;
							if(DETAIL>1)
								Report("KI Battle");
						}
						else
						{ // unprotected stellar exploration going on
							// Class 0 and 1 ships explore unless they have Status 100.
							if((int)pt1.Class < 2)
							{
								if(p1.Status != 100)
								{
									Explore(NPCNr,p);
								}
							} 
							else
							if(peacefull) 
							{ // orbiters used for peace time protection
								p1.Stance=2;
								r1.P[p] = p1;
								if((int)pt1.Class < 2)
								{
									if(p1.Status != 100)
									{
										Explore(NPCNr,p);
									}
								} 
								else
								{
									Orbit(NPCNr,p);
								}
							} 
						} 
					}
				}
			}
			}
			catch(Exception ex)
			{
				// Any exception stops the remaining assignments for this call and is only
				// reported.
				Report("KI:"+ex.Message);
			}
		}
	}
}
