/*
 * Runs spy actions between tribes and the ruler and diplomat screen handlers for the player's
 * tribe (index SpNr-1). DoInfiltration and StealTech read tribes from TR by index, change them and
 * write them back. StealTech briefly points the thief's research at the stolen tech and lets
 * CheckResearch grant it, then restores the old research settings. The drawing and tooltip
 * handlers colour and label tribes by their sympathy toward the player, clamped to 0–100.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Client.
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		bool DoInfiltration(int t1,int t2)
		{
		bool ok=false;
		Tribe S1=(Tribe)TR[t1];
		Tribe S2=(Tribe)TR[t2];
		if(DETAIL>2)Report("DoInfiltration");
		// Picks one of the target tribe's town centers at random; only a town with Live above zero
		// is affected.
		int rnd=RandNext(S2.TownCenter.Count);
		TC L1=(TC)S2.TownCenter[rnd];
		if(L1.Live>0)
			{
			if(DETAIL>1)
				Report("DoInfiltration"+L1.Name);
			bool normal=true;
			if(L1.Leader>0)
				{
				LeaderTyp L2=(LeaderTyp)L[L1.Leader];
				// An assassin leader kills the spy, so Revolution is left unchanged, but the call
				// still returns true.
				if(L2.Assasin>0)
					{
					normal=false;
					ok=true;
					//kill spy
					if(t1==SpNr-1 || t2==SpNr-1)
						AddMsg(L2.Name+" assasinated a spy sent against "+L1.Name);
					}
				}
			if(normal)
				{
				ok=true;
				// Integer division: Espionage 45 adds 2 to Revolution, and any value below 20 adds
				// nothing.
				L1.Revolution+=S1.Espionage/20;
				S2.TownCenter[rnd]=L1;
				
				TR[t2]=S2;
				if(DETAIL>1)Report("DoInfiltrationDone"+L1.Name);
				}
			}
		return ok;
		}

bool StealTech(int t1,int t2,bool troopers)
	{
	bool ret=false;
	Tribe S1=(Tribe)TR[t1];
	Tribe S2=(Tribe)TR[t2];
	// Walks levels c (12), categories d (8) and subcategories e (3). The !ret test means only the
	// first tech the victim has and the thief lacks is taken, so at most one per call. Techs with
	// an empty name are skipped.
	for(int c=0;c<12;c++)
		for(int d=0;d<8;d++)
		for(int e=0;e<3;e++)
			if(S2.Researched[d,c,e] && !S1.Researched[d,c,e] && !ret && Research[d,c,e].Length>0)
				{
				ret=true;
				// Saves the thief's research state, then sets research points to the tech's full
				// cost so that CheckResearch(t1,false) completes it.
				int oldRes=S1.Research;
				int oldRC=S1.ResearchCategory;
				int oldSRC=S1.SubResearchCategory;
				int oldsl=-1;
				int sl=S1.Upgrades[d];
				if(d>=0)
					oldsl=S1.Upgrades[d];
				bool oldCR=S1.Creative;
				S1.ResearchCategory=d;
				S1.SubResearchCategory=e;
				S1.Upgrades[S1.ResearchCategory]=c;
				S1.Research=ResearchCost[S1.Upgrades[S1.ResearchCategory],S1.ResearchCategory];
				S1.Creative=false;
				TR[t1]=S1;
				CheckResearch(t1,false);
				// Reads the tribe again after CheckResearch, then puts back the saved research
				// fields.
				S1=(Tribe)TR[t1];
				S1.Research=oldRes;
				S1.ResearchCategory=oldRC;
				S1.SubResearchCategory=oldSRC;
				S1.Upgrades[d]=oldsl;
				S1.Creative=oldCR;
				TR[t1]=S1;
				Report(S1.TribeName+" spies steals "+Research[d,c,e]+" tech from "+S2.TribeName);
				// The player is told only when they are the victim, the thief, or, for theft
				// between other tribes, when they have defensive spies.
				if(t2==SpNr-1)
					{
				if(troopers)
					AddMsg(Research[d,c,e]+" technology was taken by "+S1.TribeName+" troops");
				else
					AddMsg(S1.TribeName+" spies steals "+Research[d,c,e]+" technology !");
					}
				if(t1==SpNr-1)
					{
					// Sets the assistant timer to 81; mode 1 is for theft by troopers and mode 2
					// for theft by spies.
					AsssistantTimer=81;
					if(troopers)
						{
						AssistantMode=1;
						AddMsg(Research[d,c,e]+" technology was taken from "+S2.TribeName+" by your troopers !");
						}
					else
						{
						AssistantMode=2;
						AddMsg(Research[d,c,e]+" technology was stolen from "+S2.TribeName+" by your spies !");
						}
					}
				else
					{
					Tribe S3=(Tribe)TR[SpNr-1];
					if(S3.DefensiveSpies>0)
						AddMsg(S1.TribeName+" spies steals "+Research[d,c,e]+" tech from "+S2.TribeName);
					}
				}
	return ret;
	}

		public void pic_Ruler1_Click(object sender, System.EventArgs e)
			{
			PlayMOOSound();
			ShowRaces();
			}
		public void pic_Ruler1B_Click(object sender, System.EventArgs e)
			{
			PlayMOOSound();
			
			}

		public void pic_Ruler1B_MouseEnter(object sender, System.EventArgs e)
			{
			Tribe S1=(Tribe)TR[AudienceNr];
			tip.SetToolTip(rac.pic_Ruler1B,S1.LeaderName+"\n"+"of the "+S1.TribeName);
			tip.Active=true;
			}

		public void pic_Ruler1B_MouseLeave(object sender, System.EventArgs e)
			{
			tip.Active=false;
			}




public void lst_Diplomats_DrawItem(object sender, System.Windows.Forms.DrawListViewItemEventArgs e)
			{
	if(e!=null && e.Graphics!=null && e.Item.Text.Length>0)
		{
		Pen P=System.Drawing.Pens.Black;
		Brush B=System.Drawing.Brushes.Black;
		Rectangle R=e.Bounds;
		B=System.Drawing.Brushes.Orange;
		if(!e.Item.Selected)
			P=System.Drawing.Pens.DarkGray;
		else
			P=System.Drawing.Pens.Gray;
		// The item Tag holds the tribe index. Sympathy is clamped to 0–100 and picks the text
		// colour: 71 gives DarkGreen, 50–70 Green, 31–49 YellowGreen, 11–30 Yellow, and 10 or less
		// Red.
		Tribe S1=(Tribe)TR[(int)e.Item.Tag];
		DiplomacyTyp D1=(DiplomacyTyp)S1.Diplomacy[SpNr-1];
		int a=(int)D1.Sympathy;
		if(a>100)a=100;
		if(a<0)a=0;
		if(a>70)
			B=System.Drawing.Brushes.DarkGreen;
		else if(a>=50)
			B=System.Drawing.Brushes.Green;
		else if(a>30)
			B=System.Drawing.Brushes.YellowGreen;
		else if(a>10)
			B=System.Drawing.Brushes.Yellow;
		else
			B=System.Drawing.Brushes.Red;
		if(e.Item.ImageIndex<img_Heros.Images.Count && e.Item.ImageIndex>=0)
			e.Graphics.DrawImage(img_Heros.Images[e.Item.ImageIndex],e.Bounds.Left+16,e.Bounds.Top);
		e.Graphics.DrawString(e.Item.SubItems[1].Text,e.Item.Font,B,e.Bounds.Left+16,e.Bounds.Top);
		
		}

			}

public void lst_Diplomats_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e)
		{
	if(e!=null && e.Graphics!=null && e.SubItem.Text.Length>0)
		e.Graphics.DrawString(e.SubItem.Text,e.SubItem.Font,System.Drawing.Brushes.Orange,e.Bounds.Left+66,e.Bounds.Top);
			}



public void pan_Symp_MouseEnter(object sender, System.EventArgs e)
			{
			// Shows the tooltip only when AudienceNr is a valid index into TR.
			if(AudienceNr<TR.Count)
				{
				Tribe S1=(Tribe)TR[AudienceNr];
				DiplomacyTyp D1=(DiplomacyTyp)S1.Diplomacy[SpNr-1];
				int a=(int)D1.Sympathy;
				if(a>100)a=100;
				if(a<0)a=0;
				tip.SetToolTip(rac.pan_Symp,"Sympathy "+a+"%");
				tip.Active=true;
				}
			}
		public void pan_Symp_MouseLeave(object sender, System.EventArgs e)
			{
			tip.Active=false;
			}
	}
}
