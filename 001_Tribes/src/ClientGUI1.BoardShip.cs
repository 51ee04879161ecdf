/*
 * Settles boarding and mind-control seizures of orbital ships, counts a tribe's remaining units,
 * and runs the ship-design panel. BoardShip builds an attack and a defense strength from tribe
 * technology, the attacking troops' level, leader and veteran bonuses, and fights the ship's
 * marines one roll at a time. When the ship falls, it is either marked dead or copied into the
 * attacker's unit list; ControlShip makes the same transfer without a fight. The design part works
 * on the shared prototype ProtoTyp plus ClassNr, TypNr, WeaponNr, SpaceRemained, TotalCost and
 * ListMode (13 while designing, 14 while the file list is shown). PrepareDesign must run first;
 * every button and list handler then calls DesignIt to recompute totals, and the save buttons turn
 * the design into a semicolon-separated string sent as an order or written to a .shp file.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
namespace Tribes
{

	public partial class ClientGUI1 : System.Windows.Forms.Form
	{

//===================================================
// ClientPeon
//
//	Ships can be boardet, or mind controlled
//===================================================
public bool BoardShip(int t1, int troops,int lvl,int t2,int ship)
{
// Stays false unless every defending marine is gone; a ship whose class is 6 or more is never
// touched and also returns false.
bool bOK = false;
// Only negative indices are rejected; indices past the end of TR or T2.P are not checked here.
if (t1< 0 || t2< 0)
    return(false);

Tribe T1 = ((Tribe) TR[t1]);
    Tribe T2 = ((Tribe) TR[t2]);
Peon P = (Peon) T2.P[ship];
PeonTyp PTyp = (PeonTyp) PT[P.Typ];
// Ships of class 6 or higher are skipped entirely, so nothing is written back for them.
if (PTyp.Class < 6) // only for orbital peons
    {
     PlayFightSound(P.X,P.Y,GroundCombatsound);
     // A is the attacker's strength and starts from the attacking tribe's GroundCombat, while D
     // starts from the defender's; every later bonus goes to the matching side.
     int A=100+T1.GroundCombat;
     int D=100+T2.GroundCombat;
     
     // Defender rifle levels 1 to 4 add 5, 10, 20 or 30; any other level adds nothing.
     switch (T2.iRifle)
        {
        case 1:
        D+=5;
        break;
        case 2:
        D+=10;
        break;
        case 3:
        D+=20;
        break;
        case 4:
        D+=30;
        break;
        }
        // Defender armor levels 1 to 5 add 5, 10, 15, 20 or 30.
        switch (T2.iArmor)
        {
        case 1:
        D+=5;
        break;
        case 2:
        D+=10;
        break;
        case 3:
        D+=15;
        break;
        case 4:
        D+=20;
        break;
        case 5:
        D+=30;
        break;
        }
        
        if (T2.bAntiGravHarness)
            D+=10;
        if (T2.bPersonalShield)
            D+=20;
        if ((bool) PTyp.Extras[22])// Beam reflector
            D += 20;
        // Powered armor doubles everything gathered so far, but the leader and veteran bonuses
        // below are added after the doubling and are not doubled.
        if (T2.bPoweredArmor)
        {
            D+=10;
            D*=2;
        }
    

        // A negative Leader means no leader; otherwise the leader's Commando and Security both
        // raise the defense.
        if (P.Leader >= 0)
        {
            LeaderTyp LT = (LeaderTyp) L[P.Leader];
            D+= LT.Commando;
            D+= LT.Security;
}
        // Each veteran level adds 15, so a veteran level of 2 adds 30.
        D+= 15 * P.Veteran;

        // Attacker/Attacked
        switch (T1.iArmor)
        {
        case 1:
        A+=5;
        break;
        case 2:
        A+=10;
        break;
        case 3:
        A+=15;
        break;
        case 4:
        A+=20;
        break;
        case 5:
        A+=30;
        break;
        }
        switch (T1.iRifle)
        {
        case 1:
        A+=5;
        break;
        case 2:
        A+=10;
        break;
        case 3:
        A+=20;
        break;
        case 4:
        A+=30;
        break;
        }
        
        if (T1.bAntiGravHarness)
            A+=10;
        if (T1.bPersonalShield)
            A+=20;
        // As for the defender, powered armor doubles the attacker's sum, but the troop level bonus
        // below is added afterwards.
        if (T1.bPoweredArmor)
        {
            A+=10;
            A*=2;
        }
    
        // Example: GroundCombat 0, armor 2, rifle 3 and powered armor give (100+10+20+10)*2 = 280,
        // and level 2 makes A = 300.
        A+= 10*lvl;        
        
      
        // t becomes the number of troops still left, counted from the first loop index that found
        // no marines.
        int t=0;
        // Each troop draws against the defense and keeps removing one marine for every roll it
        // wins, until it loses a roll or no marines remain; a troop is never lost by losing.
        for (int i=0;i < troops;i++)
        {
            if (P.Marines > 0)
            {
                // With DETAIL above 1 only the opening roll of each troop is reported, and with
                // DETAIL above 0 every won roll is reported.
                int tA = RandNext(A);
                int tD = RandNext(D);
                if (DETAIL > 1)
                    Report("Board A:" + tA + "(" + A + ") D:" + tD + "(" +  D + ")" + i);
                while (tA > tD && P.Marines > 0)
                {
                    if (DETAIL > 0)
                        Report("Board A:" + tA + "(" + A + ") D:" + tD + "(" +  D + ")" + i);
                    P.Marines--;
                    tA = RandNext(A);
                    tD = RandNext(D);
                }
                
            }
            else if (t == 0)
                t = troops-i;
        }
        
        // Example for t: with 5 troops and the last marine removed during index 2, index 3 records
        // t = 5-3 = 2; if the last marine falls during the final troop, t stays 0.
        if (P.Marines <= 0)
        {
            if (DETAIL > 0)
                Report("Boarding done" + P.Name);
             bOK = true;
            // Antaran ships and ships without engines are not captured but get Live = -10.
            if (T2.bAntarans || PTyp.Engines == 0)
            {
                P.Live = -10;
            }
            else
            {
                if (SpNr-1 == t1)
                    AddMsg("You successfully boarded the " + P.Name + " of the " + T2.TribeName);
                if (SpNr-1 == t2)
                    AddMsg("The " + T1.TribeName + " boarded your " + P.Name);
                // A new unit of the same type is created for the attacker at the ship's position,
                // and its slot k is then overwritten with P carrying the surviving troops as
                // marines.
                int k = CreatePeon(t1,ship,P.X,P.Y,P.X,P.Y,1,P.Typ,0,0,0);
                Peon NewP = (Peon) T1.P[k];
                NewP = P;
                NewP.Marines = t;
                NewP.Status = 1;
                T1.P[k] = NewP;
                // Live -99 marks the original as removed; GetPeonHalfAlive counts -10 but not -99.
                P.Live = -99; 
            }
        }
        else
            if (DETAIL > 1)
                Report("Boarding failed" + P.Name);
        
        
        // Stores P back at its slot in the defender's list so the new Marines and Live values are
        // kept there.
        T2.P[ship] = P;
    }
    return(bOK);
}
//===================================================
// ClientPeon
//===================================================
public bool ControlShip(int t1,int t2,int ship)
{
// Unlike BoardShip, there is no check for negative tribe indices and no combat: any ship below
// class 6 is taken at once.
bool bOK = false;
    Tribe T1 = ((Tribe) TR[t1]);
    Tribe T2 = ((Tribe) TR[t2]);
    Peon P = (Peon) T2.P[ship];
    PeonTyp PTyp = (PeonTyp) PT[P.Typ];
    if (PTyp.Class < 6)
    {
        bOK = true;
        // Same outcome rules as boarding: Antaran ships and ships without engines get Live = -10
        // instead of changing owner.
        if (T2.bAntarans || PTyp.Engines == 0)
        {
            P.Live = -10;
        }
        else
        {
            if (SpNr-1 == t1)
                AddMsg("You mind control the " + P.Name + " of the " + T2.TribeName);
             if (SpNr-1 == t2)
                AddMsg("The " + T1.TribeName + " mind control your " + P.Name);
            int k = CreatePeon(t1,ship,P.X,P.Y,P.X,P.Y,1,P.Typ,0,0,0);
            Peon NewP = (Peon) T1.P[k];
            // The seized unit keeps P's own Marines value, because nothing here replaces it.
            NewP = P;
            NewP.Status = 1;
            
            T1.P[k] = NewP;
            P.Live = -99; 
        }
        // Stores the changed record back at its slot in the defender's list.
        T2.P[ship] = P;
    }
    
    return(bOK);
}
//===================================================
// ClientPeon
//===================================================
private int GetPeonHalfAlive(int t)
{
// Counts units whose Live is above -98, so units at -10 still count and units at -99 do not; only
// types with engines count, and type 3 is left out.
int an=0;    
Tribe T = (Tribe) TR[t];
    for (int i=0;i < T.P.Count;i++)
    {
        Peon P = (Peon) T.P[i];
        PeonTyp PTyp = (PeonTyp) PT[P.Typ];
        if (P.Live > -98 && PTyp.Engines > 0 && P.Typ != 3)
            an++;
    }
    return(an);
}
//===================================================
// ClientPeon
//===================================================
private int GetPeonAlive(int t)
{
int an=0;    
Tribe T = (Tribe) TR[t];
    for (int i=0;i < T.P.Count;i++)
    {
        Peon P = (Peon) T.P[i];
        // Only strictly positive Live counts, so units at -10 and -99 are both left out here.
        if (P.Live > 0)
            an++;
    }
    return(an);
}

	#region Ship Design
		//===================================================
		// ClientPeon
		private void PrepareDesign()
		{
			// Hides the armature panel and the shop list before the design panel is shown.
			pan_Armatur.Hide();
			
			lst_Shop.Visible = false;
			Tribe T = ((Tribe) TR[SpNr-1]);
			// An out-of-range town-center index is reported and reset to 0 before it is used.
			if (TCNR < 0 || TCNR >= T.TownCenter.Count)
			{
				Report("PrepareDesign with wrong tCNR !");
				TCNR = 0;
			}
			TC tC = (TC) T.TownCenter[TCNR];
			
			// ListMode 13 marks the design view; cmd_DesignLoad_Click changes it to 14 and turns
			// the edit button into a load button.
			ListMode = 13;
			cmd_DesignLoad.Show();
			pan_Design.Show();
			if (ProtoTyp.Weapon == null)
			  ProtoTyp.Weapon = new ArrayList();
			
			// The Extras list is created with one false flag per extra type, so later indexing by
			// extra number stays in range.
			if (ProtoTyp.Extras == null)
			{
			  ProtoTyp.Extras = new ArrayList();
			  for (int i=0;i < ET.Count;i++)
				 ProtoTyp.Extras.Add(false);
			}
			// Class and type selection start from the prototype's own values, and the weapon
			// selection goes back to the first row.
			TypNr = ProtoTyp.Typ;
			ClassNr = ProtoTyp.Class;
			WeaponNr = 0;
			WeaponTypNr = 0;
			DesignIt(true,false);
		}
		//------------------------------
		//PC
		private void DesignIt(bool bRename,bool bNotSelectedWeapon)
		{
			try
			{
			string Str=String.Empty;
			// Every call starts again from the hull's base space and base cost, so totals never
			// build up across calls.
			SpaceRemained = BaseSpace[ClassNr];
			
			Tribe T = (Tribe) TR[SpNr-1];
			// Megafluxers add a quarter of the base space: 100 becomes 125.
			if (T.bMegafluxers)
				SpaceRemained+= SpaceRemained/4;
			ProtoTyp.Class = ClassNr;
			TotalCost = BaseCosts[ClassNr];

			if (bRename)
				txt_DesignTyp.Text = ShipName[SpNr-1,ClassNr] + " " +PlanetRoman[1+TypNr];
			
			txt_DesignClass.Text = ShipClassName[ClassNr];
			
			Tribe TR1 = (Tribe) TR[SpNr-1];
			
			// Eight pictures per class follow ShipOffset+8, so class 2 type 3 uses
			// ShipOffset+8+16+3.
			int PicNr = ShipOffset+8+ClassNr*8+TypNr;
			pic_DesignShip.BackgroundImage = imageList48.Images[PicNr];
			lst_WeaponReport.Items.Clear();
			if (ProtoTyp.Weapon.Count > 0)
			{
			  // When bNotSelectedWeapon is set, the weapon at WeaponNr is left out of the list and
			  // the totals while it is being edited.
			  for (int i=0;i < ProtoTyp.Weapon.Count;i++)
			   if (WeaponNr != i || !bNotSelectedWeapon)
			  {
			  Weapon W = (Weapon) ProtoTyp.Weapon[i];

			  WeaponTyp WTyp = (WeaponTyp) WT[W.wTyp];
			  Str = "" + W.Amount + " " + WTyp.Name;
			  if (W.Amount > 1)
				  Str += "s";
			 
			  ListViewItem LVI = lst_WeaponReport.Items.Add(Str,W.wTyp);

					ShotTyp S = (ShotTyp) STyp[W.Typ];
			  int CWTyp = WTyp.Costs;
			  if (WTyp.Category >= 0)
			  {
					// Each research level the tribe has beyond the weapon's own level lowers the
					// unit cost by 1, down to a floor of 2: cost 10, level 1 and upgrades 4 give
					// 7.
					if (WTyp.Level < TR1.Upgrades[WTyp.Category])
						  CWTyp = WTyp.Costs + (WTyp.Level - TR1.Upgrades[WTyp.Category]);
				 if (CWTyp < 2)
					CWTyp = 2;
			  }
			  

			  // Cost for the whole mount is the unit cost times the amount.
			  int Cost = CWTyp * W.Amount;
			  if (WTyp.bBeam)
			  {
				  // t keeps the unmodified cost, so each add-on below adds a share of the base and
				  // not of the already raised value.
				  int t = Cost;
				  // Point defense halves and heavy mount doubles the running cost, so together
				  // they cancel: base 20 with both stays 20.
				  if (W.bPD)
				  {
					  Cost /= 2;
				  }
				  if (W.bHeavyMount)
				  {
					  Cost *= 2;
				  }
				  if (W.bCO)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bAF)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bSP)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bAP)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bNR)
				  {
					  Cost +=  t/4;
				  }
				  if (W.bEN)
				  {
					  Cost +=  t;
				  }

			  }
			  // Missile count changes the cost: 2 halves it, 5 keeps it, 10 adds half, 15 adds
			  // three quarters, 20 doubles it; 15 on cost 10 gives 10+10/4*3 = 16.
			  if (WTyp.bMissile)
			  {
				  if (W.MissilesMax == 2)
					  Cost /= 2;
				  if (W.MissilesMax == 10)
					  Cost += Cost/2;
				  if (W.MissilesMax == 15)
					  Cost += Cost/4*3;
			      if (W.MissilesMax == 20)
					  Cost = 2*Cost;
			  }
			  // Arcs 1 and 3 add a quarter and arc 4 adds half, applied after the earlier
			  // modifiers.
			  if (WTyp.bBeam || WTyp.bCannon)
			  {
				  if (W.Arc == 1 || W.Arc == 3)
					  Cost += Cost/4;
				  if (W.Arc == 4)
					  Cost += Cost/2;
			  }
			  if (WTyp.bMissile || WTyp.bTorpedo)
			  {
				  // t is taken after the missile-count and arc changes, so missile and torpedo
				  // add-ons scale with that value.
				  int t = Cost;
				  if (W.bNR)
				  {
					  Cost += t/4;
				  }
				  if (W.bEN)
				  {
					  Cost += t;
				  }
				  if (W.bOverloaded)
				  {
					  Cost += t/2;
				  }
				  if (W.bECCM)
				  {
					  Cost += t/4;
				  }
				  if (W.bArmored)
				  {
					  Cost += t/4;
				  }
				  if (W.bMIRV)
				  {
					  Cost += t;
				  }
				  if (W.bFast)
				  {
					  Cost += t/4;
				  }
				  if (W.bEG)
				  {
					  Cost += t;
				  }
			  }
			  // Str keeps the cost text because Cost is reused below for the space figure.
			  TotalCost += Cost;
			  Str = Cost.ToString();
			  
			  // Space follows the same pattern as cost, but here the beam modifiers apply to
			  // cannons as well as beams.
			  int CSpace = WTyp.Space;
			  if (WTyp.Category >= 0)
			  {
					if (WTyp.Level < TR1.Upgrades[WTyp.Category])
						  CSpace = WTyp.Space + (WTyp.Level - TR1.Upgrades[WTyp.Category]);
				 if (CSpace < 2)
					CSpace = 2;
			  }

			  Cost = CSpace * W.Amount;
			  if (WTyp.bBeam || WTyp.bCannon)
			  {
				  int t = Cost;
				  if (W.bPD)
				  {
					  Cost /= 2;
				  }
				  if (W.bHeavyMount)
				  {
					  Cost *= 2;
				  }
				  if (W.bCO)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bAF)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bSP)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bAP)
				  {
					  Cost +=  t/2;
				  }
				  if (W.bNR)
				  {
					  Cost +=  t/4;
				  }
				  if (W.bEN)
				  {
					  Cost +=  t;
				  }

			  }
			  if (WTyp.bMissile)
			  {
				  if (W.MissilesMax == 2)
					  Cost /= 2;
				  if (W.MissilesMax == 10)
					  Cost += Cost/2;
				  if (W.MissilesMax == 15)
					  Cost += Cost/4*3;
			      if (W.MissilesMax == 20)
					  Cost = 2*Cost;
			  }
			  if (WTyp.bBeam || WTyp.bCannon)
			  {
				  if (W.Arc == 1 || W.Arc == 3)
					  Cost += Cost/4;
				  if (W.Arc == 4)
					  Cost += Cost/2;
			  }
			  if (WTyp.bMissile || WTyp.bTorpedo)
			  {
				  int t = Cost;
				  if (W.bNR)
				  {
					  Cost += t/4;
				  }
				  if (W.bEN)
				  {
					  Cost += t;
				  }
				  if (W.bOverloaded)
				  {
					  Cost += t/2;
				  }
				  if (W.bECCM)
				  {
					  Cost += t/4;
				  }
				  if (W.bArmored)
				  {
					  Cost += t/4;
				  }
				  if (W.bMIRV)
				  {
					  Cost += t;
				  }
				  if (W.bFast)
				  {
					  Cost += t/4;
				  }
				  if (W.bEG)
				  {
					  Cost += t;
				  }
			  }

			  // Space used by weapons is taken from SpaceRemained, which may go negative.
			  SpaceRemained -= Cost;
			  Str =  "Costs:" + Str 
					+ " Space:" + Cost.ToString();

			  LVI.SubItems.Add(Str);

			  
			  if (S.MinDam == S.MaxDam)
				  Str = S.MinDam.ToString();
			  else
				  Str = S.MinDam.ToString() + "-" + S.MaxDam.ToString();
			  // An arc outside ArcName is written back to the weapon as 0 before it is used as an
			  // index.
			  if (W.Arc < 0 || W.Arc >= ArcName.Length)
				W.Arc = 0;
			  
			  Str = "Dam:" + Str + " " + ArcName[W.Arc];
			  if (WTyp.bBeam || WTyp.bCannon)
			  {
				  if (W.bPD)
					{
						Str += " Point Defense";
					}
					if (W.bHeavyMount)
					{
						Str += " Heavy Mounted";
					}
					if (W.bCO)
					{
						Str += " Continuous";
					}
					if (W.bAF)
					{
						Str += " Auto Fire";
					}
					if (W.bSP)
					{
						Str += " Shield Piercing";
					}
					if (W.bAP)
					{
						Str += " Armor Piercing";
					}
					if (W.bNR)
					{
						Str += " No Range Dissipation";
					}
					if (W.bEN)
					{
						Str += " Enveloping";
					}

			  }

			  if (WTyp.bMissile)
				  Str += " " + W.MissilesMax.ToString() + "X";
			  if (WTyp.bMissile || WTyp.bTorpedo)
			  {
					if (W.bNR)
					{
						Str += " No Range Dissipation";
					}
					if (W.bEN)
					{
						Str += " Enveloping";
					}
				   if (W.bECCM)
					{
						Str += " ECCM";
					}
					if (W.bOverloaded)
					{
						Str += " Overloaded";
					}
					if (W.bFast)
					{
						Str += " Fast";
					}
					if (W.bEG)
					{
						Str += " Emission Guided";
					}
					if (W.bArmored)
					{
						Str += " Armored";
					}
					if (W.bMIRV)
					{
						Str += " MIRV";
					}
			  }
			  LVI.SubItems.Add(Str);
			  if (WTyp.Category >= 0)
				LVI.ToolTipText = Str + "\n" + ResearchInfo[WTyp.Category ,WTyp.Level, WTyp.SubCategory];
			  else
				LVI.ToolTipText = Str + "\n" + WTyp.ResearchInfo;
			  // Tag -1 marks a row that is not an extra; the selection and double-click handlers
			  // rely on this.
			  LVI.Tag = -1;
			  }
			}
			else
			{
			 // This row appears only when the weapon list is empty; since the list was just
			 // cleared, Items[0] is this row.
			 ListViewItem LVI = lst_WeaponReport.Items.Add("");
			lst_WeaponReport.Items[0].SubItems.Add("No weapons");
			LVI.Tag = -1;
			}

			// The placeholder below appears only when the Extras list itself is empty, not when it
			// merely holds no true flag.
			if (ProtoTyp.Extras.Count > 0)
			{
			  for (int i=0;i < ProtoTyp.Extras.Count;i++)
			  if ((bool) ProtoTyp.Extras[i])
			  {
			  ExtraTyp E = (ExtraTyp) ET[i];
			  Str = E.Name;

			  // Extra images follow the weapon images, so extra i uses image WT.Count + i.
			  ListViewItem LVI = lst_WeaponReport.Items.Add(Str, WT.Count + i);
			  int CSpace=0;
			  int Cost=0;
			  // Type 1 takes space from BaseExtraSpace scaled by the extra and costs half that
			  // space; type 2 scales both space and cost from the hull base; any other type adds
			  // nothing.
			  switch (E.SpaceTyp)
			  {
				case 1 :
				CSpace = (int) (BaseExtraSpace[ProtoTyp.Class] * E.Space);
				Cost =   CSpace/2;
				TotalCost += Cost;
				SpaceRemained -= CSpace;
				break;
				case 2 :
				CSpace = (int) (BaseSpace[ProtoTyp.Class] * E.Space);
				Cost = (int) (BaseCosts[ProtoTyp.Class] * E.Cost);
				TotalCost += Cost;
				SpaceRemained -= CSpace;
				break;
			  }
			  Str =  "Costs:" + Cost.ToString()
					+ " Space:" + CSpace.ToString();
			  
			  LVI.SubItems.Add(Str);
			  Str = E.ShortInfo;
			  LVI.SubItems.Add(Str);
			  // Tag stores the extra's index so a double click can switch that extra off.
			  LVI.Tag = i;
			    if (E.cat >= 0)
					LVI.ToolTipText = ResearchInfo[E.cat, E.lvl, E.subcat];
				else
					LVI.ToolTipText = E.Info;
			  		  
			  }
			}
			else
			{
			 ListViewItem LVI = lst_WeaponReport.Items.Add("");
			LVI.SubItems.Add("No extras");
			LVI.Tag = -1;

			}
			
			lst_WeaponReport.HeaderStyle = ColumnHeaderStyle.None;
			// The previous selection is restored only if that row still exists.
			if (WeaponNr < lst_WeaponReport.Items.Count)
				lst_WeaponReport.Items[WeaponNr].Selected = true;

			// The label turns red while the design needs more space than the hull offers; saving
			// is refused in that case.
			if (SpaceRemained < 0)
				lbl_Costs.ForeColor = Color.Red;
			else
				lbl_Costs.ForeColor = Color.Orange;
			// A militaristic government divides the shown and saved cost by three, after all parts
			// have been added.
			if (T.Government == GOVERNMENT.MILITARISTIC)// is aggressive
				TotalCost = TotalCost/3;
			
			lbl_Costs.Text = "Space:" + SpaceRemained + "  Cost:" + TotalCost;
			PlayMOOSound();
			}
			catch(Exception e)
			{
				Report("Exception:"+e.Message.ToString());
			}
		}
		//==================================
		//UI
		private void cmd_DesignTypeLeft_Click(object sender, System.EventArgs e)
		{
			// Class 5 has only type 0; the other classes wrap from 0 back to 7.
			if (--TypNr < 0)
			{
				if (ClassNr == 5)
					TypNr = 0;
				else
					TypNr = 7;
			}
			DesignIt(true,false);
		}
		//==================================
		//UI
		private void cmd_DesignClassLeft_Click(object sender, System.EventArgs e)
		{
			// Changing the class always resets the type to 0, since class 5 allows no other type.
			if (--ClassNr < 0)
			{
				ClassNr = 5;
			}
				TypNr = 0;
			DesignIt(true,false);
		}
		//==================================
		//UI
		private void cmd_DesignTypRight_Click(object sender, System.EventArgs e)
		{
			// On class 5 the type stays 0; otherwise it wraps from 7 back to 0.
			if (ClassNr == 5)
				TypNr = 0;
			else
			  if (++TypNr > 7)
			  {
				TypNr = 0;
			  }
			DesignIt(true,false);
		}
		//==================================
		//UI
		private void cmd_DesignClassRight_Click(object sender, System.EventArgs e)
		{
			// Classes cycle from 0 to 5 and wrap around.
			if (++ClassNr > 5)
			{
				ClassNr = 0;

			}
			TypNr = 0;
			DesignIt(true,false);
		}
		//==================================
		//UI
		private void txt_DesignTyp_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		// Get Shot Weapon Type
		private void lst_WeaponReport_SelectedIndexChanged(object sender, System.EventArgs e)
		{

			if (lst_WeaponReport.SelectedIndices.Count > 0)
			{
			// i and WeaponNr both take the selected row index.
			int i = 
			WeaponNr = lst_WeaponReport.SelectedIndices[0];// selected Weapon
			pic_DesignWeapon.Visible = true;
			// Weapon rows come first, so an index below the weapon count is a weapon row.
			if (WeaponNr < ProtoTyp.Weapon.Count)
			{
			 Weapon W = (Weapon) ProtoTyp.Weapon[i];
			WeaponTyp WTyp = (WeaponTyp) WT[W.wTyp];
			pic_DesignWeapon.Image = img_WeaponTyps.Images[W.wTyp];
			}
			else
			{
			// Extra rows carry their extra index in Tag; rows tagged -1 have no picture.
			if ((int) lst_WeaponReport.Items[i].Tag >= 0)
			{
			  pic_DesignWeapon.Image = img_WeaponTyps.Images[WT.Count + (int) lst_WeaponReport.Items[i].Tag];
			}
			else
			pic_DesignWeapon.Visible = false;
			}
			}
		}
		//==================================
		private void lst_WeaponReport_DoubleClick(object sender, System.EventArgs e)
		{
			if (lst_WeaponReport.SelectedIndices.Count > 0)
			{
			WeaponNr = lst_WeaponReport.SelectedIndices[0];
			// Double-clicking an extra row switches that extra off; double-clicking a weapon row
			// loads that weapon into ProtoWeapon for editing.
			if (WeaponNr >= ProtoTyp.Weapon.Count)
			{
			  string Str = lst_WeaponReport.Items[WeaponNr].Text;
			  int i = (int) lst_WeaponReport.Items[WeaponNr].Tag;
			  if (i >= 0)
			  {
			  ExtraTypNr = i;
			  if (i < ProtoTyp.Extras.Count)
				  ProtoTyp.Extras[i] = false;
			  else
				  Report("!!! ProtoTyp.Extras[tag] = false;");
			  }
			}
			else
			{
				// ExtraTypNr -1 tells the editor that a weapon, not an extra, is being edited.
				ExtraTypNr = -1;
				ProtoWeapon = (Weapon) ProtoTyp.Weapon[WeaponNr];
			}
			}
			// The totals are rebuilt without the chosen weapon and the weapon editor is opened,
			// even when no row was selected.
			DesignIt(false,true);
			DesignWeapon();
		}
		//==================================
		private void lst_WeaponReport_MouseDoubleClick(object sender, System.EventArgs e)
		{
			Report("lst_WeaponReport_MouseDoubleClick");
		}
		//==================================
		private void lst_WeaponReport_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}
		//==================================
		//PC
		public void AddWeapon2Ship()
		{
			// Resets ProtoWeapon to a single five-missile weapon at range 8 with no modifiers
			// before it is added.
			ProtoWeapon.Amount = 1;
			ProtoWeapon.wTyp = WeaponTypNr;
			ProtoWeapon.bHeavyMount = false;
			ProtoWeapon.bPD = false;
			ProtoWeapon.MissilesMax = ProtoWeapon.MissilesNow = 5;
			ProtoWeapon.Reload2 = ProtoWeapon.Reload = 0;
			ProtoWeapon.Range = 8;
			ProtoWeapon.Typ = 0;// 0=energy
			ProtoWeapon.Arc = 0;
			// The weapon type ends as 0 for both the weapon and the selector, whatever WeaponTypNr
			// held before.
			WeaponTypNr = ProtoWeapon.wTyp = 0;// Typ of Weapon
			// ArrayList.Add returns the new index, so the new weapon becomes the selected one.
			WeaponNr = ProtoTyp.Weapon.Add(ProtoWeapon);
			DesignWeapon();
		}
		//==================================
		//PC
		private void cmd_DesignAddWeapon_Click(object sender, System.EventArgs e)
		{
			AddWeapon2Ship();
		}
		
		//UI
		private void cmd_DesignEditWeapon_Click(object sender, System.EventArgs e) // Save
		{
			// In ListMode 14 the file list is showing, so this button loads the chosen design
			// instead of saving.
			if (ListMode == 14)
			{
				LoadDesgn();
			}
			      
			else
			{
			// A design that uses more space than the hull has is refused.
			if (SpaceRemained >= 0)
			{
			Report("Save new Peon Typ");
					// Fields are player number, class, type and name, then space-separated extra
					// indices, then the total cost.
					string s = "PeonDesign" + SpNr + ";" + ClassNr + ";" + TypNr + ";" + txt_DesignTyp.Text + ";";
			for (int i=0;i < ProtoTyp.Extras.Count ;i++)
				if ((bool) ProtoTyp.Extras[i])
				{
					ExtraTyp E = (ExtraTyp) ET[i];
					s += i + " ";
					Report("Extra:" + E.Name);
				}
			s += ";";
			s += TotalCost + ";";
			for (int i=0;i < ProtoTyp.Weapon.Count ;i++)
			{
				Weapon W = (Weapon) ProtoTyp.Weapon[i];
				WeaponTyp WTyp = (WeaponTyp) WT[W.wTyp];
				s += W.wTyp + ",";
				s += W.Typ + ",";
				s += W.Amount + ",";
				string Str = " ";
				// Missile counts 2, 5, 10, 15 and 20 are coded 0 to 4; this replaces the leading
				// space Str starts with.
				if (WTyp.bMissile)
				{
				if (W.MissilesMax == 2)
					Str = "0 ";
				if (W.MissilesMax == 5)
					Str = "1 ";
				if (W.MissilesMax == 10)
					Str = "2 ";
				if (W.MissilesMax == 15)
					Str = "3 ";
				if (W.MissilesMax == 20)
					Str = "4 ";
				}
				// Beam and cannon add-on codes run from 5 to 12.
				if (WTyp.bBeam || WTyp.bCannon)
				{
				if (W.bPD)
				    Str += "5 ";
				if (W.bHeavyMount)
				    Str += "6 ";
				if (W.bCO)
				    Str += "7 ";
				if (W.bAP)
				    Str += "8 ";
				if (W.bSP)
				    Str += "9 ";
				if (W.bNR)
				    Str += "10 ";
				if (W.bAF)
				    Str += "11 ";
				if (W.bEN)
				    Str += "12 ";
				}
				// Missiles and torpedoes share codes 10 and 12 with beams and add 13 to 18.
				if (WTyp.bMissile || WTyp.bTorpedo)
				{
			    if (W.bNR)
				    Str += "10 ";
				if (W.bEN)
				    Str += "12 ";
				if (W.bOverloaded)
				    Str += "13 ";
				if (W.bECCM)
				    Str += "14 ";
				if (W.bArmored)
				    Str += "15 ";
				if (W.bMIRV)
				    Str += "16 ";
				if (W.bFast)
				    Str += "17 ";
				if (W.bEG)
				    Str += "18 ";
				}

				// Each weapon becomes "wTyp,Typ,Amount, codes ,Arc;", for example "2,0,1, 5 6 ,1;"
				// for a point-defense heavy mount on arc 1.
				s += Str + ",";
				s += W.Arc;
				s += ";";
				
			}
			// The order is queued, the panels close and the shop is rebuilt.
			AddOrder(s);
			pan_Design.Hide();
			mod.Hide();
			PrepareShop();
			}
			else
				AddMsg("Not enough space.");
			}
		}
		//==================================
		private void cmd_DesignLoad_Click(object sender, System.EventArgs e)
		{
			lst_Constructions.Items.Clear();
			try
			{
			// Only .shp files in the current working directory are listed.
			string[] files = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.shp");			
			foreach(string file in files)
			{
				// The file name is taken after the last backslash (slash on Mono) and cut at its
				// first dot.
				string[] p = file.Split(new char[]{'\\','/'});
				string[] q = p[p.Length-1].Split(new char[]{'.'});
				
				// The file name up to its first dot is shown, with the full path kept as the
				// tooltip.
				ListViewItem LVI = lst_Constructions.Items.Add(q[0],64);
				LVI.ToolTipText = file;
			}
			}
			catch(Exception)
			{
				Report("Error loading shp files");
			}
			lst_Constructions.Show();
			cmd_DesignLoad.Hide();
			// Switches the edit button into load mode.
			ListMode = 14;
		}


		//==================================
		//UI
		private void cmd_DesignSave_Click(object sender, System.EventArgs ev)
		{
			// Nothing is written while the design is over its space limit.
			if (SpaceRemained >= 0)
			{
			{
			string shpFile;
			 // The file is named after the design name and is created relative to the current
			 // working directory.
			 shpFile = txt_DesignTyp.Text + ".shp";
			 
			Report("Save new Peon Typ to Disk");
			// Builds the same string as cmd_DesignEditWeapon_Click, so a saved design has the same
			// format as an order.
			string s = "PeonDesign" + SpNr + ";" + ClassNr + ";" + TypNr + ";" + txt_DesignTyp.Text + ";";
			for (int i=0;i < ProtoTyp.Extras.Count ;i++)
				if ((bool) ProtoTyp.Extras[i])
				{
					ExtraTyp E = (ExtraTyp) ET[i];
					s += i + " ";
					Report("Extra:" + E.Name);
				}
			s += ";";
			s += TotalCost + ";";
			for (int i=0;i < ProtoTyp.Weapon.Count ;i++)
			{
				Weapon W = (Weapon) ProtoTyp.Weapon[i];
				WeaponTyp WTyp = (WeaponTyp) WT[W.wTyp];
				s += W.wTyp + ",";
				s += W.Typ + ",";
				s += W.Amount + ",";
				string Str = " ";
				if (WTyp.bMissile)
				{
				if (W.MissilesMax == 2)
					Str = "0 ";
				if (W.MissilesMax == 5)
					Str = "1 ";
				if (W.MissilesMax == 10)
					Str = "2 ";
				if (W.MissilesMax == 15)
					Str = "3 ";
				if (W.MissilesMax == 20)
					Str = "4 ";
				}
				if (WTyp.bBeam || WTyp.bCannon)
				{
				if (W.bPD)
				    Str += "5 ";
				if (W.bHeavyMount)
				    Str += "6 ";
				if (W.bCO)
				    Str += "7 ";
				if (W.bAP)
				    Str += "8 ";
				if (W.bSP)
				    Str += "9 ";
				if (W.bNR)
				    Str += "10 ";
				if (W.bAF)
				    Str += "11 ";
				if (W.bEN)
				    Str += "12 ";
				}
				if (WTyp.bMissile || WTyp.bTorpedo)
				{
			    if (W.bNR)
				    Str += "10 ";
				if (W.bEN)
				    Str += "12 ";
				if (W.bOverloaded)
				    Str += "13 ";
				if (W.bECCM)
				    Str += "14 ";
				if (W.bArmored)
				    Str += "15 ";
				if (W.bMIRV)
				    Str += "16 ";
				if (W.bFast)
				    Str += "17 ";
				if (W.bEG)
				    Str += "18 ";
				}

				s += Str + ",";
				s += W.Arc;
				s += ";";
				
			}

			try
			{
			StreamWriter sw =null;
			FileStream fs=null;
			// FileMode.Create replaces any existing file of the same name; the text is written
			// with the system's default encoding.
			fs=new FileStream(shpFile,FileMode.Create, FileAccess.Write);
			sw=new StreamWriter(fs,System.Text.Encoding.Default);
			sw.WriteLine(s);
			sw.Flush();
			sw.Close();
			AddMsg("Ship Design " + shpFile + " saved.");
			}
			catch (Exception e)
			{
			AddMsg("Error saving " + shpFile + " " + e.Message);
			}
			
			}
			}
			else
				AddMsg("Not enough space.");
		}
	
	#endregion
	}
}
