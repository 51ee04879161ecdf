/*
 * Runs the weapon-design dialog for the prototype being built and also feeds several status lists
 * from the game thread. DesignWeapon fills the dialog with the tribe's researched weapon types and
 * extras and loads or resets ProtoWeapon for slot WeaponNr. The OK, double-click, add and delete
 * handlers all call AddWeapon, which calls GetData to copy the controls into ProtoWeapon and then
 * stores, appends or removes that slot in ProtoTyp.Weapon. ProtoWeapon, WeaponTypNr, WeaponNr and
 * ProtoTyp are shared by these methods, so DesignWeapon must run before AddWeapon for the same
 * slot. Report, AddNews, AddAudienceMessage, AddCockpitMessage and ClientReport re-invoke
 * themselves on the UI thread when called from elsewhere, and they swallow every exception.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Tribes
{
	/// <summary>
	/// Client Forms
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		///<summary>Design Weapon</summary>
		public void DesignWeapon()
		{
			// Hides the armature panel and refills the arc combo from WDirName before showing the
			// dialog, so cb_Angle indexes line up with WDirName.
			Report("Weapon"+WeaponNr);
			pan_Armatur.Hide();
			mod.cb_Angle.Items.Clear();
			int i;
			for (i=0;i<WDirName.Length;i++) mod.cb_Angle.Items.Add(WDirName[i]);
			mod.Show();
			mod.pan_Modifications.Show();
			mod.lst_WeaponDesign.Items.Clear();
			mod.lst_WeaponDesign.BackColor = Color.FromArgb(255,0,0,0);
			ListViewItem item;
			// SpNr is 1-based while TR is indexed from 0, so player 1 reads TR[0].
			Tribe tr=(Tribe)TR[SpNr-1];
			// Walks backwards and inserts at position 0, so the weapons end up in ascending index
			// order. Each item's Tag and image index hold the WT index, and researched types take
			// their tooltip from ResearchInfo.
			for (i=WT.Count-1;i>=0;i--)
			{
				if ((bool)tr.Weapon[i]) 
				{
					WeaponTyp wt = (WeaponTyp)WT[i];
					if (wt.Category>=0) 
					{
						item=mod.lst_WeaponDesign.Items.Insert(0,wt.Info,i);
						item.BackColor = Color.FromArgb(255,0,0,0);
						item.SubItems.Add(wt.Name);
						item.ToolTipText =ResearchInfo[wt.Category,wt.Level,wt.SubCategory];
						item.Tag=i;
					}
					else
					{
						item=mod.lst_WeaponDesign.Items.Insert(0,wt.Info,i);
						item.BackColor = Color.FromArgb(255,0,0,0);
						item.SubItems.Add(wt.Name);
						item.ToolTipText =wt.ResearchInfo;
						item.Tag=i;
					}
				}
			}
			int o;
			ExtraTyp et;
			// Lists each extra the tribe owns that the prototype does not use yet. These rows are
			// also inserted at 0 from the top index down, so they sit in ascending order above all
			// the weapon rows. Their Tag is WT.Count+o, which places extras after every weapon
			// index.
			for (o=ProtoTyp.Extras.Count-1;o>=0;o--)
			{
				if ((bool)tr.Extras[o]&&!(bool)ProtoTyp.Extras[o]) 
				{
					et = (ExtraTyp)ET[o];
					if (et.cat>=0)
					{
						// The extra at index 37 is offered only when ProtoTyp.Class is above 1,
						// and this check applies only to extras that carry a research category.
						if (ProtoTyp.Class>1 || o!=37)
						{
							item=mod.lst_WeaponDesign.Items.Insert(0,et.ShortInfo,o+WT.Count);
							item.BackColor = Color.FromArgb(255,0,0,0);
							item.SubItems.Add(et.Name);
							item.Tag=WT.Count+o;
							item.ToolTipText =ResearchInfo[et.cat,et.lvl,et.subcat];
						}
					}
					else
					{
						item=mod.lst_WeaponDesign.Items.Insert(0,et.ShortInfo,o+WT.Count);
						item.BackColor = Color.FromArgb(255,0,0,0);
						item.SubItems.Add(et.Name);
						item.Tag=WT.Count+o;
						item.ToolTipText =et.Info;
					}
				}
			}
			// Appended last with Tag -1, so "No Weapon" is always the final row; the delete button
			// depends on that position.
			item=mod.lst_WeaponDesign.Items.Add("No Weapon");				
			item.BackColor = Color.FromArgb(255,0,0,0);
			item.Tag=-1;
			
			// An existing slot loads its stored weapon and type. A slot past the end gets default
			// values: amount 1, 5 missiles, range 8, type 0 and every flag cleared.
			if (WeaponNr<ProtoTyp.Weapon.Count)
			{
				ProtoWeapon = (Weapon)ProtoTyp.Weapon[WeaponNr];
				WeaponTypNr = ProtoWeapon.wTyp;
			}
			else
			{
				ProtoWeapon.Amount=1;
				ProtoWeapon.wTyp=WeaponTypNr;
				ProtoWeapon.bHeavyMount=false;
				ProtoWeapon.bPD=false;
				ProtoWeapon.bAF=false;
				ProtoWeapon.bAP=false;
				ProtoWeapon.bCO=false;
				ProtoWeapon.bEN=false;
				ProtoWeapon.bNR=false;
				ProtoWeapon.bSP=false;
				ProtoWeapon.MissilesMax=ProtoWeapon.MissilesNow=5;
				ProtoWeapon.Reload2=ProtoWeapon.Reload=0;
				ProtoWeapon.Range=8;
				ProtoWeapon.Typ=0;
				WeaponTypNr=ProtoWeapon.wTyp=0;
			}
				mod.txt_WeaponAmount.Text=ProtoWeapon.Amount.ToString();
			int k,n;
			// Selects the row whose Tag matches WeaponTypNr, and also the extra row where
			// Tag-WT.Count equals ExtraTypNr. If WeaponTypNr is -1, the "No Weapon" row is
			// selected.
			for (k=0;k<mod.lst_WeaponDesign.Items.Count;k++)
			{
				item = mod.lst_WeaponDesign.Items[k];
				n=(int)item.Tag;
				if (WeaponTypNr==n) mod.lst_WeaponDesign.Items[k].Selected=true;
				if (ExtraTypNr==n-WT.Count) mod.lst_WeaponDesign.Items[k].Selected=true;
			}
		}
		private void cmd_DesignWeaponAmountLeft_Click(object sender, System.EventArgs e)
		{
			// Convert.ToInt32 throws FormatException when the box holds text that is not a number.
			// The count stops at 0 here and at 1000 in the right-hand button.
			int Amount= Convert.ToInt32(mod.txt_WeaponAmount.Text);
			if (Amount>0) Amount--;
			mod.txt_WeaponAmount.Text=Amount.ToString();
			ShowCosts();
		}
		private void cmd_DesignWeaponAmountRight_Click(object sender, System.EventArgs e)
		{
			int Amount= Convert.ToInt32(mod.txt_WeaponAmount.Text);
			if (Amount<1000) Amount++;
			mod.txt_WeaponAmount.Text=Amount.ToString();
			ShowCosts();
		}
		/// <summary>
		/// Choosing a different type resets the arc to 0 before the type panel and costs are
		/// redrawn.
		/// </summary>
		private void listView3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ProtoWeapon.Arc=0;
			ShowWeaponTyp();
			ShowCosts();
		}
		/// <summary>Get Data from Dialog</summary>
		public void GetData()
		{
			// TryParse leaves Amount at 0 if the text is not a number.
			int.TryParse(mod.txt_WeaponAmount.Text, out int Amount);
		
		
			// Only real weapon indexes (0 to WT.Count-1) are copied. An extra or the "No Weapon"
			// row goes to the else branch.
			if (WeaponTypNr<WT.Count && WeaponTypNr >=0)
			{
				
				ProtoWeapon.wTyp=WeaponTypNr;
				ProtoWeapon.Amount=Amount;
				
				WeaponTyp wt = (WeaponTyp)WT[WeaponTypNr];
				// Beam and cannon types read modifier boxes 3 to 8. Missile and torpedo types
				// reuse boxes 1 to 8 for other flags, so the same checkbox means different things
				// depending on the type. A type that is both sets both groups.
				if (wt.bBeam || wt.bCannon)
				{
					ProtoWeapon.bCO=mod.chk_Mod3.Checked;
					ProtoWeapon.bAP=mod.chk_Mod4.Checked;
					ProtoWeapon.bSP=mod.chk_Mod5.Checked;
					ProtoWeapon.bNR=mod.chk_Mod6.Checked;
					ProtoWeapon.bAF=mod.chk_Mod7.Checked;
					ProtoWeapon.bEN=mod.chk_Mod8.Checked;
				}
				if (wt.bMissile || wt.bTorpedo)
				{
					ProtoWeapon.bECCM=mod.chk_Mod1.Checked;
					ProtoWeapon.bOverloaded=mod.chk_Mod2.Checked;
					ProtoWeapon.bFast=mod.chk_Mod3.Checked;
					ProtoWeapon.bEG=mod.chk_Mod4.Checked;
					ProtoWeapon.bArmored=mod.chk_Mod5.Checked;
					ProtoWeapon.bNR=mod.chk_Mod6.Checked;
					ProtoWeapon.bMIRV=mod.chk_Mod7.Checked;
					ProtoWeapon.bEN=mod.chk_Mod8.Checked;
				}

				// Maps the weapon-type index to a Typ code. Where boxes 1 and 2 apply, box 1 adds
				// one to the base code and box 2 adds two. For example, case 0 gives 0 for
				// neither, 1 for box 1 only, and 2 for box 2 or both, because box 2 is assigned
				// last. Indexes with no case, such as 33 and 35, leave Typ and Arc unchanged.
				switch (WeaponTypNr)
				{
					case 0:
						ProtoWeapon.Typ=0;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=1;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=2;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						// The arc is taken from the combo only when something is selected;
						// otherwise the earlier value stays.
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 1:
						ProtoWeapon.Typ=3;
						// The missile count comes from the cb_XX index: 0 to 4 gives 2, 5, 10, 15
						// or 20. With no selection it falls back to the parsed amount, which was
						// already stored in ProtoWeapon.Amount above.
						switch (mod.cb_XX.SelectedIndex)
						{
							case 0:Amount=2;break;
							case 1:Amount=5;break;
							case 2:Amount=10;break;
							case 3:Amount=15;break;
							case 4:Amount=20;break;
						}
						ProtoWeapon.MissilesMax=ProtoWeapon.MissilesNow=Amount;
						// Types with a fixed arc always get arc value 4 and ignore the combo.
						ProtoWeapon.Arc=4;
						break;
					case 2:
						ProtoWeapon.Typ=10;
						ProtoWeapon.Arc=4;
						break;
					case 3:
						ProtoWeapon.Typ=11;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=12;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=13;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 4:
						ProtoWeapon.Typ=14;
						ProtoWeapon.Arc=4;
						break;
					case 5:
						ProtoWeapon.Typ=15;
						ProtoWeapon.Arc=4;
						break;
					case 6:
						ProtoWeapon.Typ=16;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=17;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=18;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 7:
						ProtoWeapon.Typ=19;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=20;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 8:
						ProtoWeapon.Typ=21;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=22;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 9:
						ProtoWeapon.Typ=23;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=24;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 10:
						ProtoWeapon.Typ=25;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=26;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=27;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 11:
						ProtoWeapon.Typ=28;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=29;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 12:
						ProtoWeapon.Typ=30;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=31;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 13:
						ProtoWeapon.Typ=32;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=33;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 14:
						ProtoWeapon.Typ=34;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=35;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=36;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 15:
						ProtoWeapon.Typ=37;
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 16:
						ProtoWeapon.Typ=38;
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 17:
						ProtoWeapon.Typ=39;
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=40;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 18:
						ProtoWeapon.Typ=41;
						if (mod.chk_Mod1.Checked)
						{
							ProtoWeapon.Typ=42;
							ProtoWeapon.bPD=true;
						}
						else
						{
							ProtoWeapon.bPD=false;
						}
						if (mod.chk_Mod2.Checked)
						{
							ProtoWeapon.Typ=43;
							ProtoWeapon.bHeavyMount=true;
						}
						else
						{
							ProtoWeapon.bHeavyMount=false;
						}
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 19:
						ProtoWeapon.Typ=44;
						switch (mod.cb_XX.SelectedIndex)
						{
							case 0:Amount=2;break;
							case 1:Amount=5;break;
							case 2:Amount=10;break;
							case 3:Amount=15;break;
							case 4:Amount=20;break;
						}
						ProtoWeapon.MissilesMax=ProtoWeapon.MissilesNow=Amount;
						ProtoWeapon.Arc=4;
						break;
					case 20:
						ProtoWeapon.Typ=45;
						switch (mod.cb_XX.SelectedIndex)
						{
							case 0:Amount=2;break;
							case 1:Amount=5;break;
							case 2:Amount=10;break;
							case 3:Amount=15;break;
							case 4:Amount=20;break;
						}
						ProtoWeapon.MissilesMax=ProtoWeapon.MissilesNow=Amount;
						ProtoWeapon.Arc=4;
						break;
					case 21:
						ProtoWeapon.Typ=46;
						switch (mod.cb_XX.SelectedIndex)
						{
							case 0:Amount=2;break;
							case 1:Amount=5;break;
							case 2:Amount=10;break;
							case 3:Amount=15;break;
							case 4:Amount=20;break;
						}
						ProtoWeapon.MissilesMax=ProtoWeapon.MissilesNow=Amount;
						ProtoWeapon.Arc=4;
						break;
					case 22:
						ProtoWeapon.Typ=47;
						ProtoWeapon.Arc=4;
						break;
					case 23:
						ProtoWeapon.Typ=48;
						ProtoWeapon.Arc=4;
						break;
					case 24:
						ProtoWeapon.Typ=49;
						ProtoWeapon.Arc=4;
						break;
					case 25:
						ProtoWeapon.Typ=50;
						ProtoWeapon.Arc=4;
						break;
					case 26:
						ProtoWeapon.Typ=51;
						ProtoWeapon.Arc=4;
						break;
					case 27:
						ProtoWeapon.Typ=52;
						ProtoWeapon.Arc=4;
						break;
					case 28:
						ProtoWeapon.Typ=53;
						ProtoWeapon.Arc=4;
						break;
					case 29:
						ProtoWeapon.Typ=54;
						ProtoWeapon.Arc=4;
						break;
					case 30:
						ProtoWeapon.Typ=55;
						ProtoWeapon.Arc=4;
						break;
					case 31:
						ProtoWeapon.Typ=56;
						ProtoWeapon.Arc=4;
						break;
					case 32:
						ProtoWeapon.Typ=57;
						ProtoWeapon.Arc=4;
						break;
					case 34:
						ProtoWeapon.Typ=59;
						ProtoWeapon.Arc=4;
						break;
					case 36:
						ProtoWeapon.Typ=61;
						ProtoWeapon.Arc=4;
						break;
					case 37:
						ProtoWeapon.Typ=62;
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
					case 38:
						ProtoWeapon.Typ=63;
						if (mod.cb_Angle.SelectedIndex>=0) ProtoWeapon.Arc=mod.cb_Angle.SelectedIndex;
						break;
				}
			}
			else	//not more a Tag... so Extra
			{
				// For a non-weapon index, the only change made here is to mark the "No Weapon" row
				// (Tag -1) by setting WeaponTypNr to -1. An extra keeps its index of WT.Count or
				// higher, and AddWeapon checks for that.
				if (mod.lst_WeaponDesign.SelectedItems.Count>0)
				{
					string txt = mod.lst_WeaponDesign.Items[mod.lst_WeaponDesign.SelectedItems[0].Index].Text;
					int tag = (int)mod.lst_WeaponDesign.Items[mod.lst_WeaponDesign.SelectedItems[0].Index].Tag;
					if (tag==-1) WeaponTypNr=-1;
				}
			}
		}
		/// <summary>Check Extra</summary>
		public void CheckExtra(string txt,bool b,int tag)
		{
			// Converts the list Tag back to an extra index and sets that prototype extra flag.
			ProtoTyp.Extras[tag-WT.Count]=b;
		}
		/// <summary>Set New Weapon</summary>
		public void AddWeapon()
		{
			// The dialog is hidden and the data read first, so every branch below sees the final
			// WeaponTypNr.
			mod.Hide();
			pan_Design.Show();
			GetData();
			// Editing an existing slot either overwrites it or, after "No Weapon" sets the type to
			// -1, deletes it. A slot past the end is appended.
			if (WeaponNr<ProtoTyp.Weapon.Count)
			{
				if (WeaponTypNr >=0)
				{
					ProtoTyp.Weapon[WeaponNr]=ProtoWeapon;
					Report("Weapon "+WeaponNr+" Set.");
				}
				else
				{
					ProtoTyp.Weapon.RemoveAt(WeaponNr);
				}
			}
			else
			{
				int nr = ProtoTyp.Weapon.Add(ProtoWeapon);
				Report("Weapon "+nr+" Added.");
			}
			// An extra never keeps a weapon slot. It is flagged on the prototype, and the slot
			// just written is removed again. For example, with 3 weapons and WeaponNr 3, Add
			// returns 3 and RemoveAt(3) takes it back out.
			if (WeaponTypNr >= WT.Count && mod.lst_WeaponDesign.SelectedItems.Count>0)
			{
				string txt = mod.lst_WeaponDesign.Items[mod.lst_WeaponDesign.SelectedItems[0].Index].Text;
				int tag = (int)mod.lst_WeaponDesign.Items[mod.lst_WeaponDesign.SelectedItems[0].Index].Tag;
				if (tag>=0) CheckExtra(txt,true,tag);
				ProtoTyp.Weapon.RemoveAt(WeaponNr);
				Report("xtra used Weapon Removed.");
			}
			// Redraws the design view after the weapon list has changed.
			DesignIt(false,false);
		}
		private void cmd_WeaponDesignOK_Click(object sender, System.EventArgs e)
		{
			AddWeapon();
		}
		private void lst_WeaponDesign_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			AddWeapon();
		}
		private void cmd_WeaponDesign2Add_Click(object sender, System.EventArgs e)
		{
			AddWeapon();
			// The weapon is stored before AddWeapon2Ship runs.
			AddWeapon2Ship();
		}
		private void cmd_WeaponDesign2Del_Click(object sender, System.EventArgs e)
		{
			// Selects the last row, which DesignWeapon always fills with "No Weapon", so AddWeapon
			// deletes the slot.
			mod.lst_WeaponDesign.Items[mod.lst_WeaponDesign.Items.Count-1].Selected=true;
			AddWeapon();
		}
		private void cmd_WeaponDesignCancel_Click(object sender, System.EventArgs e)
		{
			mod.Hide();
			pan_Design.Show();
		}
		/// <summary>Report Text</summary>
		public void Report(string text)
		{
			// Lines appear only while the worker runs and TEST is above 0; any exception is
			// swallowed.
			try 
			{
				if (WorkerAlive && TEST > 0) 
				{
					// A call from another thread re-enters this method on the UI thread through
					// Invoke.
					if (this.lst_Report.InvokeRequired) 
					{
						SetTextCallback d = new SetTextCallback(Report);
						this.Invoke(d,new Object[] {text});
					} 
					else 
					{
						if (this.checkBox_List.Checked)
						{
							// In this mode every line starting with "<" or ">" is hidden. Round
							// lines still update labelRound with the text from the ninth character
							// on. A Round line shorter than 8 characters throws, and the catch
							// swallows that.
							if (this.checkBox_Tele.Checked)
							{
								bool f = true;
								if (text.StartsWith("<")) f = false;
								if (text.StartsWith(">")) f = false;
								if (text.StartsWith("<Round")||text.StartsWith(">Round")) labelRound.Text=text.Substring(8);
								if (f) this.lst_Report.Items.Insert(0,text);
							}
							else
							{
								// The filter hides Ready, Waiting and Round lines in either
								// direction and still updates the round label. Lines that pass are
								// inserted at the top, so the newest line comes first.
								if (this.checkBoxFilter.Checked)
								{
									bool f = true;
									if (text.StartsWith("<Ready")) f = false;
									if (text.StartsWith(">Ready")) f = false;
									if (text.StartsWith("<Waiting")) f = false;
									if (text.StartsWith(">Waiting")) f = false;
									if (text.StartsWith("<Round")||text.StartsWith(">Round"))
									{
										f = false;
										labelRound.Text=text.Substring(8);
									}
									if (f) this.lst_Report.Items.Insert(0,text);
								}
								else
								{
									this.lst_Report.Items.Insert(0,text);
								}
							}
						}
					}
				}
			} 
			catch 
			{
			}
		}
		/// <summary>AddMessage</summary>
		public void AddNews(string text)
		{
			try 
			{
				if (WorkerAlive) 
				{
					// Asked of the form: Mono answers false for the hidden strip, which has no handle
					// yet, so the game thread would make its handle and own it.
					if (this.InvokeRequired) 
					{
						SetTextCallback2 d = new SetTextCallback2(AddNews);
						this.Invoke(d,new Object[] {text});
					} 
					else 
					{
						// MaxNewsHeight remembers the tallest height the list has had, and that
						// value later caps its growth.
						if (MaxNewsHeight<lst_Visitors.Height) MaxNewsHeight=lst_Visitors.Height;
						// Showing the visitor list hides both track bars, except during an
						// election.
						if (!lst_Visitors.Visible&&!bElection)
						{
							lst_Visitors.Visible=true;
							trackBar_Time.Hide();
							trackBar_Zoom.Hide();
						}
						// Expects "number;planet code;planet name". A message with fewer than
						// three fields throws and is swallowed.
						string[] s = text.Split(';');
						int nr=Convert.ToInt32(s[0]);
						bool bNew=false;
						int i;
						// Finds any item whose image index equals the number. A "Bye" message
						// removes it, and finding it stops a duplicate from being added.
						for (i=lst_Visitors.Items.Count-1;i>=0;i--)
						{
							if (lst_Visitors.Items[i].ImageIndex==nr)
							{
								bNew=true;
								if (s[2]=="Bye") lst_Visitors.Items.RemoveAt(i);
							}
						}
						if (!bNew && s[2]!="Bye") 
						{
							ListViewItem item;
							item= lst_Visitors.Items.Add("",nr);	//System Code
							item.Tag=Convert.ToInt32(s[1]);	//Last Planet Code
							item.ToolTipText=s[2];			//Last Planet Name
							// Each item takes 56 pixels, capped at MaxNewsHeight; for example, 3
							// items ask for 168.
							int h = lst_Visitors.Items.Count*56;
							if (h>MaxNewsHeight) h=MaxNewsHeight;
							lst_Visitors.Height=h;
							// Only numbers below 15 start a 30-count hide timer in NewsHideCtr.
							if (nr<15) NewsHideCtr[nr]=30;
						}
						// When the last visitor leaves, the list is hidden and the track bars come
						// back.
						if (lst_Visitors.Items.Count==0)
						{
							lst_Visitors.Hide();
							trackBar_Time.Show();
							trackBar_Zoom.Show();
						}
					}
				}
			} 
			catch 
			{
			}
		}
		/// <summary>AddMessage</summary>
		public void AddAudienceMessage(string text)
		{
			try 
			{
				if (WorkerAlive) 
				{
					// Expects "player;text". The player is parsed on the calling thread, and only
					// messages for SpNr-1 (the 0-based own player) are shown.
					string[] s = text.Split(';');
					if (SpNr-1==Convert.ToInt32(s[0]))
					{
						if (this.rac.lst_Audience1.InvokeRequired) 
						{
							SetTextCallback3 d = new SetTextCallback3(AddAudienceMessage);
							this.Invoke(d,new Object[] {text});
						} 
						else 
						{
							rac.lst_Audience1.Items.Add(s[1],0);
							// After the fourth entry is added the oldest is removed, so at most 3
							// lines remain. The cockpit list below keeps 7 in the same way.
							if (rac.lst_Audience1.Items.Count>=4)rac.lst_Audience1.Items.RemoveAt(0);
						}
					}
				}
			} 
			catch 
			{
			}
		}
		/// <summary>AddMessage</summary>
		public void AddCockpitMessage(string text)
		{
			try 
			{
				if (WorkerAlive) 
				{
					if (this.shi.lst_Cockpit.InvokeRequired) 
					{
						SetTextCallback5 d = new SetTextCallback5(AddCockpitMessage);
						this.Invoke(d,new Object[] {text});
					} 
					else 
					{
						shi.lst_Cockpit.Items.Add(text);
						if (shi.lst_Cockpit.Items.Count>=8)shi.lst_Cockpit.Items.RemoveAt(0);
					}
				}
			} 
			catch 
			{
			}
		}
		/// <summary>
		/// Report Clients
		/// </summary>
		private void ClientReport(string text)
		{
			try 
			{
				if (WorkerAlive) 
				{
					if (this.lst_Clients.InvokeRequired) 
					{
						SetTextCallback d = new SetTextCallback(ClientReport);
						this.Invoke(d,new Object[] {text});
					} 
					else 
					{
						int listCount=0;
						int i;
						// A tribe is listed if it is among the first SpAnz entries or owns at
						// least one town centre.
						for (i=0;i<TR.Count;i++)
						{
							
							Tribe tr = (Tribe)TR[i];
							if (i<SpAnz || tr.TownCenter.Count>0) listCount++;
						}
						// If the count of listed tribes changed, the list is rebuilt. Otherwise
						// the existing rows for the first Universe.Players entries are updated in
						// place by index.
						if (listCount!=lst_Clients.Items.Count)
						{
							lst_Clients.Items.Clear();
							for (i=0;i<TR.Count;i++)
							{
								Tribe tr = (Tribe)TR[i];
								if (i<SpAnz || tr.TownCenter.Count>0) 
								{
									string Code = " "+tr.TribeName;
									int Index = 0;
									// Tribes with a race use image 33 plus the race number; the
									// rest use image 0. Tribes with town centres show tribe name
									// and leader joined by ";;;".
									if (tr.Race>=0) Index=33+tr.Race;
									
									ListViewItem item=lst_Clients.Items.Add(tr.Name);
									if (tr.TownCenter.Count>0) item.Text=tr.TribeName+";;;"+tr.LeaderName; else item.Text=tr.Name;
									item.ToolTipText=Code;
									item.ImageIndex=Index;
								}
							}
						}
						else
						{
							for (i=0;i<Universe.Players;i++)
							{
								Tribe tr = (Tribe)TR[i];
								if (i<SpAnz || tr.TownCenter.Count>0) 
								{
									string Code = " "+tr.TribeName;
									int Index = 0;
									if (tr.Race>=0) Index=33+tr.Race;
									if (tr.TownCenter.Count>0) lst_Clients.Items[i].Text=tr.TribeName+";;;"+tr.LeaderName; else lst_Clients.Items[i].Text=tr.Name;
									lst_Clients.Items[i].ToolTipText=Code;
									lst_Clients.Items[i].ImageIndex=Index;
								}
							}
						}
						// The progress bar is updated from pValue and is hidden once that reaches
						// 15.
						progressBar1.Value=pValue;
						if (pValue==15) 
						{
							progressBar1.Hide();
						}
						else 
						{
							progressBar1.Refresh();
						}
					}
				}
			} 
			catch 
			{
			}
		}	
	}
}
