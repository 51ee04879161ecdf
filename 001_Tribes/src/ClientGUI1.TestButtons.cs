/*
 * Click handlers for test and debug buttons on the game form. The stats button reports shots,
 * things with a positive amount, live town centers with their built upgrades, and live peons of
 * each player's tribe. Other buttons step through lobby sounds via the shared TestSound counter,
 * change FastSpeed, or spawn test peons and objects around tx/ty. Further buttons clear lst_Report
 * or write its lines to a log file.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		private void buttonStats_Click(object sender, System.EventArgs e)
		{
			// Nothing is reported until Phase reaches 4.
			if(Phase<4)return;
			Report("Shots:"+S.Count);
			int i;
			for(i=0;i<S.Count;i++)
			{
				Shot s = (Shot)S[i];
				ShotTyp st = (ShotTyp)STyp[s.Typ];
				Report(i+" "+st.Name+" "+s.len);
			}

			Report("Things:"+T.Count);
			int j;
			for(i=0;i<T.Count;i++)
			{
				Thing t = (Thing)T[i];
				if(t.Amount>0)
				{
					ThingTyp tt = (ThingTyp)TT[t.Typ];
					Report(i+" "+tt.Name+" "+t.Amount+" "+t.X+"-"+t.Y);
				}
			}
			for(int k=0;k<Universe.Players;k++)
			{
				Tribe tribe = (Tribe)TR[k];
				Report("Tribe "+(k+1)+":"+tribe.TownCenter.Count+ " Planets");
				for(j=0;j<tribe.TownCenter.Count;j++)
				{
					TC tc = (TC)tribe.TownCenter[j];
					if(tc.Live>0)
					{
						Report(tc.Name+":"+tc.BC+"BC "+tc.Food+"Food"+tc.Production+"Prod "+tc.Research+"RPS:"+tc.s+"P:"+tc.p);
						for(i=0;i<tc.Building.Count;i++)
						{
							// Building holds one bool per upgrade type, so index i also selects
							// the matching UT entry for name and maintenance.
							if((bool)tc.Building[i])
							{
								UpgradeTyp ut;
								ut=(UpgradeTyp)UT[i];
								Report(" "+i+"."+ut.Name+" "+ut.Maintenance);
							}
						}
					} 
				}
				Report("Tribe "+(k+1)+":"+tribe.P.Count+ " Peons");
				for(j=0;j<tribe.P.Count;j++)
				{
					Peon p = (Peon)tribe.P[j];
					PeonTyp typ = (PeonTyp)PT[p.Typ];
					if(p.Live>0)
					{
						Report(p.Name+":"+p.Live+" S:"+p.s+"P:"+p.p+"-"+ p.Status);
					}

				}

			}

		}

		private void Borg_Click(object sender, System.EventArgs e)
		{
			TheEmpireStrikesBack();
			ClearHorizont(400,400,700);
			PlayLobbySound(TestSound);
			AddMsg("Sound:"+TestSound);
			bTestTimer = true;
		}

		private void DeathStar_Click(object sender, System.EventArgs e)
		{
			// Pre-increment moves to the next sound before playing it, so with TestSound 3 a click
			// plays and reports sound 4.
			PlayLobbySound(++TestSound);
			AddMsg("Sound:"+TestSound);
			FastSpeed  = 0;
		}

		private void buttonClean_Click(object sender, System.EventArgs e)
		{
			lst_Report.Items.Clear();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// Spawns four test peons for tribe index 1 at offsets around tx/ty; the last uses a
			// different type value, 19 instead of 16.
			CreatePeon(1,1001,tx+2,ty+2,tx+1,ty,0,16,0,0,1);
			CreatePeon(1,1001,tx+4,ty,tx+1,ty,0,16,0,0,1);
			CreatePeon(1,1001,tx,ty,tx+1,ty,0,16,0,0,1);
			CreatePeon(1,1001,tx+2,ty,tx+1,ty,0,19,0,0,1);
			Tribe tribe =(Tribe)TR[1];
			tribe.FuelRange=500;
			// The changed tribe is written back into TR at the same index.
			TR[1]=tribe;
			ClearHorizont(200,200,500);
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			CreateCellarNebula();
			CreateTholiumFleet();
			CreateCloud();
			ClearHorizont(200,200,500);
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			CreatePeon(0,1001,tx+2,ty+2,tx+1,ty,0,12,0,0,1);
			Tribe tribe =(Tribe)TR[0];
			tribe.iArmor=4;
			tribe.FuelRange=500;
			TR[0]=tribe;
			ClearHorizont(200,200,500);
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			// Setting LastClickRound 100 rounds before Round makes the last click look that long
			// ago.
			LastClickRound=Round-100;
			FastSpeed  = 0;

		}

		private void button9_Click(object sender, System.EventArgs e)
		{
			FastSpeed  =45;
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			System.IO.FileStream aFileStream = null;
			System.IO.StreamWriter aFileStreamWriter = null;
			try 
			{
				string LogFileName ="MOOLogfile"+SpNr+".txt"; 
				// FileMode.Create overwrites an existing log, and SpNr keeps the name per player,
				// so SpNr 2 writes MOOLogfile2.txt.
				aFileStream = new System.IO.FileStream(LogFileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				aFileStreamWriter = new System.IO.StreamWriter(aFileStream,System.Text.Encoding.Default);	

				for (int t=0;t<lst_Report.Items.Count;t++)
				{
					aFileStreamWriter.WriteLine(lst_Report.Items[t]);
				}

				aFileStreamWriter.Flush();
				aFileStreamWriter.Close();			
			}
			catch (Exception e1) 
			{
				Report("Error saving Log"+e1.Message);
			}


		}


	}
}
