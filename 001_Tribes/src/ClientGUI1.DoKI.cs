/*
 * Runs the computer-controlled tribes each round and fills the weapon-design panel of the ship
 * designer. DoKI chooses a routine per tribe: pirate and Antaran tribes get their own, and every
 * other tribe first runs DoPact and then a routine picked by race. The pirate routine DoKI1 calls
 * InitKI once and later calls KICheckIdle and KICheckTC, which queue text orders on town-centre
 * order lists and move ships. ShowWeaponTyp shows the modifier boxes that the player's upgrade
 * levels allow and clears ProtoWeapon flags that are not allowed. ShowCosts then prices
 * ProtoWeapon and shows its cost and space.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
namespace Tribes {
public partial class ClientGUI1 : System.Windows.Forms.Form {

	/// <summary>
	/// Adds to OrderList1 only while holding mut2, so the add cannot interleave with other code
	/// that takes the same mutex.
	/// </summary>
	private void AddKIOrder(string msg) {
		mut2.WaitOne();
		OrderList1.Add(msg);
		mut2.ReleaseMutex();
	}
	/// <summary>
	/// Gives each ship with engines a first move, where type above 4 explores and the rest orbit,
	/// then queues one PeonCreate order on every town centre of the tribe.
	/// </summary>
	private void InitKI(int NPCNr) {
		Tribe k2;
		TC t2;
		string s;
		Peon p2;
		int j;

		k2 = (Tribe)TR[NPCNr];
		Report("InitKI" + k2.TribeName);
		for (j = 0; j < k2.P.Count; j++) {
			p2 = (Peon)k2.P[j];
			if (p2.Engines > 0)
				if (p2.Typ > 4)
					Explore(NPCNr, j);
				else
					Orbit(NPCNr, j);
		}
		for (j = 0; j < k2.TownCenter.Count; j++) {
			t2 = (TC)k2.TownCenter[j];
			// Order text is "PeonCreate<tribe>;<town centre>;<value>" with 1-based tribe and
			// town-centre numbers; the last field grows by 8 per tribe index, e.g. NPCNr 2 and j 0
			// give "PeonCreate3;1;26".
			s = "PeonCreate" + (NPCNr + 1) + ";" +(j + 1) +";"+ (10 + 8 * NPCNr);
			Report(s);
			t2.OrderList.Add(s);
			// The changed town centre is stored back into the list; KICheckTC and DoPact write
			// back the same way.
			k2.TownCenter[j] = t2;
		}
	}
	/// <summary>
	/// Counts idle frigates: type above 4, alive, with engines, status 1 and standing still. When
	/// there are enough of them, or when BC is below 20, it raids a random town centre of a random
	/// tribe; on other draws it sends every ship to orbit.
	/// </summary>
	private void KICheckIdle(int NPCNr) {
		Tribe k;
		int i, j, Frigates, i1, Target, Nr;
		Peon p;
		TC tc;

		try {
			k = (Tribe)TR[NPCNr];
			Frigates = 0;
			for (i = 0; i < k.P.Count; i++) {
				p = (Peon)k.P[i];
				if (p.Engines > 0 && p.Live > 0 && p.Status == 1 && StandStill(NPCNr, i) && p.Typ > 4)
					Frigates++;
			}
			Nr = 0;
			// Raid
			if (Frigates > Round / (700 - Universe.Difficulty * 100) | k.BC < 20) {
				int tt = 8;
				if (DETAIL > 1)
					Report("KI1A");
				// Only a draw below Players - 1 names a tribe to raid; any higher draw takes the
				// sleep branch, where all ships orbit.
				Target = RandNext(tt);
				if (Target < Universe.Players - 1) {
					Tribe k1;
					k1 = (Tribe)TR[Target];
					if (DETAIL > 1)
						Report("KI1B");
					// A Lucky tribe draws its target a second time, and the town centre is then
					// picked from the second draw.
					if (k.Lucky)
						Target = RandNext(tt);
					k1 = (Tribe)TR[Target];
					if (DETAIL > 1)
						Report("KI1C");
					Nr = RandNext(k1.TownCenter.Count);
					tc = (TC)k1.TownCenter[Nr];
					if (DETAIL > 1)
						Report("Raid on " + tc.Name);
					// A town centre with no Live left is not raided, and the tribe's ships orbit
					// instead.
					if (tc.Live > 0) {
						for (i1 = 0; i1 < k.P.Count; i1++) {
							p = (Peon)k.P[i1];
							if (p.Engines > 0 & p.Live > 0) {
								// && binds tighter than ||, so a ship qualifies when it has status
								// 1 and stands still, or when it already has status 100.
								if (p.Status == 1 && StandStill(NPCNr, i1) || p.Status == 100) {
									// Ships leave only on rounds where Round is a multiple of 17 -
									// Players - Difficulty, e.g. 6 players at difficulty 3 give
									// every 8th round; other rounds leave the ships in place.
									if (p.Typ > 4 && Round % (17 - Universe.Players - Universe.Difficulty) == 0) {
										// The destination is offset from the town centre by (+2,
										// -2); stance 3 and status 101 mark the ship as raiding.
										p.DX = tc.X + 2;
										p.DY = tc.Y - 2;
										p.Stance = 3;
										p.Status = 101;
										k.P[i1] = p;
										Report(p.Name + " raids " + tc.Name);
									}
								}
							}
						}
					} else {// sleep
						for (i = 0; i < k.P.Count; i++)
							Orbit(NPCNr, i);
					}
				} else {// sleep
					for (i = 0; i < k.P.Count; i++)
						Orbit(NPCNr, i);
				}
				return;
			}
		} catch (Exception e) { Report("KI1" + e.Message); }
	}
	/// <summary>
	/// Whenever the tribe's BCNew is above 3, gives each town centre whose order list is empty the
	/// same PeonCreate order that InitKI uses, so production restarts only once the queue has
	/// drained.
	/// </summary>
	public void KICheckTC(int NPCNr) {
		Tribe k;
		TC T;
		int j;
		string s;

		try {
			k = (Tribe)TR[NPCNr];
			if (k.BCNew > 3)
				for (j = 0; j < k.TownCenter.Count; j++) {
					T = (TC)k.TownCenter[j];
					if (T.OrderList.Count == 0) {
						s = "PeonCreate" + (NPCNr + 1) +";"+ (j + 1) +";"+ (10 + 8 * NPCNr);
						T.OrderList.Add(s);
						k.TownCenter[j] = T;
					}
				}
		} catch (Exception e) { Report("KICheckTC:" + e.Message); }
	}
	/// <summary>
	/// For each contacted, living and stronger tribe j that this tribe holds at stance 5, looks for
	/// a third tribe i to join against it. Tribe j must also hold i at stance 5, i must not be
	/// Repulsive, and i's entry for this tribe must be contacted and neither 5 nor 0. Both loops
	/// only cover indices below Players - 2.
	/// </summary>
	private void DoPact(int NPCNr) {
		Tribe k, k1, k2;

		k2 = (Tribe)TR[NPCNr];
		// A Repulsive tribe never forms or offers pacts.
		if (k2.Repulsive)
			return;
		for (int j = 0; j < Universe.Players - 2; j++) {
			if (j == NPCNr)
				continue ;
			DiplomacyTyp d = (DiplomacyTyp)k2.Diplomacy[j];
			if (d.Contact == false | d.Stance != 5)
				continue ;
			k = (Tribe)TR[j];
			if (k.bGameOver)
				continue ;
			// CommandPointsTotal is the strength compared; a tribe j that is equal or weaker is
			// skipped.
			if (k.CommandPointsTotal <= k2.CommandPointsTotal)
				continue ;// only against stronger opponents
				
			for (int i = 0; i < Universe.Players - 2; i++) {
				k1 = (Tribe)TR[i];
				if (i == NPCNr | i == j)
					continue ;
				DiplomacyTyp d2 = (DiplomacyTyp)k.Diplomacy[i];
				if (d2.Contact == false | d2.Stance != 5)
					continue ;
				if (k1.bGameOver)
					continue ;
				if (k1.Repulsive)
					continue ;
				DiplomacyTyp d3 = (DiplomacyTyp)k1.Diplomacy[NPCNr];
				if (d3.Contact == false | d3.Stance == 5 || d3.Stance == 0)// alliance with opponent
					continue ;
				DiplomacyTyp d1 = (DiplomacyTyp)k2.Diplomacy[i];
				// When i is at least SpAnz and weaker than j, the pact is made at once on both
				// sides with stance 0 and sympathy 90, and an announcement follows.
				if (i >= SpAnz && k1.CommandPointsTotal < k.CommandPointsTotal) {// pact
					d1.Stance = 0;
					d3.Stance = 0;
					d1.Sympathy = 90;
					d3.Sympathy = 90;
					k2.Diplomacy[i] = d1;
					k1.Diplomacy[NPCNr] = d3;
					AddMsg("The " + k2.TribeName + " and the " + k1.TribeName + " forms an alliance against the " + k.TribeName + ".");
				} else {// offer
					// Otherwise an offer is made on this tribe's side only, with stance 1 and
					// sympathy 95; since sympathy then stays at or above 90, the offer is not
					// repeated on later rounds.
					if (d1.Sympathy < 90) {
						d1.Sympathy = 95;
						d1.Stance = 1;
						k2.Diplomacy[i] = d1;
						// Only when i is the local player's index is the offer announced, with a
						// message, a news entry and a sound.
						if (i == SpNr - 1) {// only humans
							AddMsg("The " + k2.TribeName + " offers an alliance against the " + k.TribeName + ".");
							// News fields are joined by semicolons: race + 1, the tribe index and
							// the leader name.
							AddNews("" + (k2.Race + 1) + ";" + NPCNr + ";" + k2.LeaderName);
							PlayLobbySound(CommunicatorBeepssound);
						}
					}
				}
				TR[i] = k1;
			}
		}
		TR[NPCNr] = k2;
	}
	/// <summary>
	/// Tribes with bGameOver do nothing. Pirates use DoKI10 when bBosconian is set and DoKI1
	/// otherwise, Antarans use DoKI2, and all other tribes run DoPact first and then a routine
	/// picked by Race, with DoKI3 as the default.
	/// </summary>
	private void DoKI(int NPCNr) {
		Tribe k;

		k = (Tribe)TR[NPCNr];
		if (k.bGameOver)
			return;
		if (DETAIL > 2)
			Report("DoKI" + k.TribeName + " " + k.Research);
		if (k.bPirates) {
			if (bBosconian)
				DoKI10(NPCNr);
			else
				DoKI1(NPCNr);
		} else if (k.bAntarans)
			DoKI2(NPCNr);
		else {
			DoPact(NPCNr);
			switch (k.Race) {
			case 1:
				DoKI6(NPCNr);
				break;
			case 2:
				DoKI5(NPCNr);
				break;
			case 3:
				DoKI4(NPCNr);
				break;
			case 5:
				DoKI8(NPCNr);
				break;
			case 8:
				DoKI7(NPCNr);
				break;
			case 9:
				DoKI9(NPCNr);
				break;
			default:
				DoKI3(NPCNr);
				break;
			}
		}
		if (DETAIL > 2)
			Report("DoKI" + k.TribeName + " B");
	}
	private void DoKI1(int NPCNr) {
		int i;

		// InitKI runs only in round 5; from round 51 on, idle ships and empty town-centre queues
		// are checked every round, and nothing runs in between.
		i = Round;
		if (i == 5)
			InitKI(NPCNr);
		else if (Round > 50) {
			KICheckIdle(NPCNr);
			KICheckTC(NPCNr);
		}
	}
	// KI --- END

	public void ShowWeaponTyp(){
		WeaponTyp w;
		int i;
		ClientGUI1.Tribe k;
		
		// If the colour panel is visible, mod.bShowCol records it before the panel is hidden.
		if (col.Visible){
			mod.bShowCol=true;
			col.Hide();
		}
		sur.Hide();
		mod.Show();
		if (mod.lst_WeaponDesign.SelectedItems.Count>0){
			// The item Tag holds one index for two tables: below WT.Count it is a weapon, and from
			// WT.Count up it is an extra at ET[index - WT.Count].
			WeaponTypNr = (int)mod.lst_WeaponDesign.SelectedItems[0].Tag;
			
			if (WeaponTypNr>=0){
				if (WeaponTypNr< WT.Count){
					w = (WeaponTyp)WT[WeaponTypNr];
					mod.lbl_Weapon.Text = w.Name;
					mod.pic_WeaponTyp.Visible = true;
					mod.pic_WeaponTyp.Image = img_WeaponTyps.Images[WeaponTypNr];//dont use BackgroundImage ( create flickering )
					mod.cmd_DesignWeaponAmountLeft.Show();
					mod.cmd_DesignWeaponAmountRight.Show();
					mod.txt_WeaponAmount.Show();
					// Beams and cannons reuse the eight boxes with their own labels and start them
					// unchecked, then restore each one from ProtoWeapon only when it is allowed.
					if (w.bBeam|w.bCannon){
						mod.chk_Mod1.Checked= false;
						mod.chk_Mod2.Checked= false;
						mod.chk_Mod3.Checked= false;
						mod.chk_Mod4.Checked= false;
						mod.chk_Mod5.Checked= false;
						mod.chk_Mod6.Checked= false;
						mod.chk_Mod7.Checked= false;
						mod.chk_Mod8.Checked= false;
						mod.chk_Mod1.Text = "Point Defense";
						mod.chk_Mod2.Text = "Heavy Mount";
						mod.chk_Mod3.Text = "Continuous";
						mod.chk_Mod4.Text = "Armor Piercing";
						mod.chk_Mod5.Text = "Shield Piercing";
						mod.chk_Mod6.Text = "No Range Dissipation";
						mod.chk_Mod7.Text = "Auto Fire";
						mod.chk_Mod8.Text = "Enveloping";
						k = (Tribe)TR[SpNr-1];
						// Race weapons offer PD and Heavy Mount when those values are below 99.
						// Every other modifier needs its value + 1 to be at most the tribe's
						// upgrade level in the weapon's category, e.g. AP 2 needs Upgrades 3 or
						// more. A modifier not allowed is cleared in ProtoWeapon so ShowCosts does
						// not charge for it.
						if (w.Category >= 0){
							if (w.PD < 99){
								mod.chk_Mod1.Checked = ProtoWeapon.bPD;
								mod.chk_Mod1.Show();
							}else{
								ProtoWeapon.bPD = false;
								mod.chk_Mod1.Hide();
							}
							if (w.HeavyMount < 99){
								mod.chk_Mod2.Checked = ProtoWeapon.bHeavyMount;
								mod.chk_Mod2.Show();
							}else{
								ProtoWeapon.bHeavyMount = false;
								mod.chk_Mod2.Hide();
							}
							if ((w.CO + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod3.Checked = ProtoWeapon.bCO;
								mod.chk_Mod3.Show();
							}else{
								ProtoWeapon.bCO = false;
								mod.chk_Mod3.Hide();
							}
							if ((w.AP + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod4.Checked = ProtoWeapon.bAP;
								mod.chk_Mod4.Show();
							}else{
								ProtoWeapon.bAP = false;
								mod.chk_Mod4.Hide();
							}
							if ((w.SP + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod5.Checked = ProtoWeapon.bSP;
								mod.chk_Mod5.Show();
							}else{
								ProtoWeapon.bSP = false;
								mod.chk_Mod5.Hide();
							}
							if ((w.NR + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod6.Checked = ProtoWeapon.bNR;
								mod.chk_Mod6.Show();
							}else{
								ProtoWeapon.bNR = false;
								mod.chk_Mod6.Hide();
							}
							if ((w.AF + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod7.Checked = ProtoWeapon.bAF;
								mod.chk_Mod7.Show();
							}else{
								ProtoWeapon.bAF = false;
								mod.chk_Mod7.Hide();
							}
							if ((w.EN + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod8.Checked = ProtoWeapon.bEN;
								mod.chk_Mod8.Show();
							}else{
								ProtoWeapon.bEN = false;
								mod.chk_Mod8.Hide();
							}
						}else{// alien weapon
							if (w.PD == 0){
								mod.chk_Mod1.Checked = ProtoWeapon.bPD;
								mod.chk_Mod1.Show();
							}else{
								ProtoWeapon.bPD = false;
								mod.chk_Mod1.Hide();
							}
							if (w.HeavyMount == 0){
								mod.chk_Mod2.Checked = ProtoWeapon.bHeavyMount;
								mod.chk_Mod2.Show();
							}else{
								ProtoWeapon.bHeavyMount = false;
								mod.chk_Mod2.Hide();
							} 
							// no others
							ProtoWeapon.bAP = false;
							ProtoWeapon.bCO = false;
							ProtoWeapon.bNR = false;
							ProtoWeapon.bSP = false;
							ProtoWeapon.bEN = false;
							ProtoWeapon.bAF = false;
						}
						mod.cb_Angle.Show();
						// ProtoWeapon.Arc serves both as the combo index and as the arc picture
						// index.
						mod.cb_Angle.SelectedIndex = ProtoWeapon.Arc ;
						mod.cb_Angle.Enabled = true;
						mod.pic_WeaponArc.Show();
						mod.pic_WeaponArc.BackgroundImage = img_WeaponArc.Images[ProtoWeapon.Arc];
						mod.cb_XX.Hide();
					}else if (w.bMissile|w.bTorpedo){
						mod.chk_Mod1.Hide();
						mod.chk_Mod2.Hide();
						mod.chk_Mod3.Hide();
						mod.chk_Mod4.Hide();
						mod.chk_Mod5.Hide();
						mod.chk_Mod6.Hide();
						mod.chk_Mod7.Hide();
						mod.chk_Mod8.Hide();
						mod.chk_Mod1.Checked=false;
						mod.chk_Mod2.Checked=false;
						mod.chk_Mod3.Checked=false;
						mod.chk_Mod4.Checked=false;
						mod.chk_Mod5.Checked=false;
						mod.chk_Mod6.Checked=false;
						mod.chk_Mod7.Checked=false;
						mod.chk_Mod8.Checked=false;
						mod.chk_Mod1.Text = "ECCM";
						mod.chk_Mod2.Text = "Overloaded";
						mod.chk_Mod3.Text = "Fast Missiles";
						mod.chk_Mod4.Text = "Emission Guided";
						mod.chk_Mod5.Text = "Armored Missiles";
						mod.chk_Mod6.Text = "No Range Dissipation";
						mod.chk_Mod7.Text = "MIRV";
						mod.chk_Mod8.Text = "";
						
						k = (Tribe)TR[SpNr-1];
						if (w.Category >= 0){	
							if ((w.ECCM + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod1.Checked = ProtoWeapon.bECCM;
								mod.chk_Mod1.Show();
							}else{
								ProtoWeapon.bECCM = false;
								mod.chk_Mod1.Hide();
							}
							if ((w.Overloaded+1) <= k.Upgrades[w.Category]){
								mod.chk_Mod2.Checked = ProtoWeapon.bOverloaded;
								mod.chk_Mod2.Show();
							}else{
								ProtoWeapon.bOverloaded = false;
								mod.chk_Mod2.Hide();
							}
							if ((w.Fast + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod3.Checked = ProtoWeapon.bFast;
								mod.chk_Mod3.Show();
							}else{
								ProtoWeapon.bFast = false;
								mod.chk_Mod3.Hide();
							}
							if (k.bEmissionsGuidanceSystem){
								mod.chk_Mod4.Checked = ProtoWeapon.bEG;
								mod.chk_Mod4.Show();
							}else{
								ProtoWeapon.bEG = false;
								mod.chk_Mod4.Hide();
							}
							if ((w.Armored + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod5.Checked = ProtoWeapon.bArmored;
								mod.chk_Mod5.Show();
							}else{
								ProtoWeapon.bArmored = false;
								mod.chk_Mod5.Hide();
							}
							if ((w.NR + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod6.Checked = ProtoWeapon.bNR;
								mod.chk_Mod6.Show();
							}else{
								ProtoWeapon.bNR = false;
								mod.chk_Mod6.Hide();
							}
							if ((w.MIRV + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod7.Checked = ProtoWeapon.bMIRV;
								mod.chk_Mod7.Show();
							}else{
								ProtoWeapon.bMIRV = false;
								mod.chk_Mod7.Hide();
							}
							if ((w.EN + 1) <= k.Upgrades[w.Category]){
								mod.chk_Mod8.Checked = ProtoWeapon.bEN;
								mod.chk_Mod8.Show();
							}else{
								ProtoWeapon.bEN = false;
								mod.chk_Mod8.Hide();
							}
						}
						mod.cb_Angle.Show();
						// The arc is fixed at index 4 and the combo is disabled; only missiles
						// show the capacity combo cb_XX.
						mod.cb_Angle.SelectedIndex = 4;// Global
						mod.cb_Angle.Enabled = false;
						if (w.bMissile)// no torpedos
							mod.cb_XX.Show();
						mod.pic_WeaponArc.Show();
						mod.pic_WeaponArc.BackgroundImage = img_WeaponArc.Images[4];
						// MissilesMax values 2, 5, 10, 15 and 20 map to combo indexes 0 to 4; any
						// other value selects index 1.
						switch (ProtoWeapon.MissilesMax){
							case 2:
								mod.cb_XX.SelectedIndex = 0;
								break;
							case 5:
								mod.cb_XX.SelectedIndex = 1;
								break;
							case 10:
								mod.cb_XX.SelectedIndex = 2;
								break;
							case 15:
								mod.cb_XX.SelectedIndex = 3;
								break;
							case 20:
								mod.cb_XX.SelectedIndex = 4;
								break;
							default:
								mod.cb_XX.SelectedIndex = 1;// 5 MissilesMax
								break;
						}						
					}else{// belt, community, anti matter target
						mod.chk_Mod1.Hide();
						mod.chk_Mod2.Hide();
						mod.chk_Mod4.Hide();
						mod.chk_Mod5.Hide();
						mod.chk_Mod6.Hide();
						mod.chk_Mod7.Hide();
						mod.chk_Mod8.Hide();
						mod.cb_Angle.SelectedIndex = 4;// Global
						mod.cb_Angle.Enabled = false;
						mod.cb_Angle.Show();
						mod.cb_XX.Hide();
						mod.pic_WeaponArc.Show();
						mod.pic_WeaponArc.BackgroundImage = img_WeaponArc.Images[4];						
					}
				}else{
					// Extras hide all weapon controls and show only the picture and the extra's
					// name.
					mod.chk_Mod1.Hide();
					mod.chk_Mod2.Hide();
					mod.chk_Mod3.Hide();
					mod.chk_Mod4.Hide();
					mod.chk_Mod5.Hide();
					mod.chk_Mod6.Hide();
					mod.chk_Mod7.Hide();
					mod.chk_Mod8.Hide();
					mod.cb_Angle.Hide();
					mod.pic_WeaponArc.Hide();
					mod.cb_XX.Hide();
					mod.cmd_DesignWeaponAmountLeft.Hide();
					mod.cmd_DesignWeaponAmountRight.Hide();
					mod.txt_WeaponAmount.Hide();
					if (WeaponTypNr>=0){
						mod.pic_WeaponTyp.Visible = true;
						mod.pic_WeaponTyp.Image = img_WeaponTyps.Images[WeaponTypNr];
						ExtraTyp e = (ExtraTyp)ET[WeaponTypNr - WT.Count];
						mod.lbl_Weapon.Text = e.Name;
					}else{
						pic_DesignWeapon.Visible = false;
					}
				}
			}else{
				HideWeapon();
			}
		}else{
			HideWeapon();
		}
	}
	/// <summary>
	/// Hides every weapon-design control, clears the weapon label and resets OldDefenseSoldiers to
	/// 0.
	/// </summary>
	public void HideWeapon(){
		mod.chk_Mod1.Hide();
		mod.chk_Mod2.Hide();
		mod.chk_Mod3.Hide();
		mod.chk_Mod4.Hide();
		mod.chk_Mod5.Hide();
		mod.chk_Mod6.Hide();
		mod.chk_Mod7.Hide();
		mod.chk_Mod8.Hide();
		mod.cb_Angle.Hide();
		mod.pic_WeaponArc.Hide();
		mod.cb_XX.Hide();
		mod.cmd_DesignWeaponAmountLeft.Hide();
		mod.cmd_DesignWeaponAmountRight.Hide();
		mod.txt_WeaponAmount.Hide();
		mod.pic_WeaponTyp.Visible = false;
		OldDefenseSoldiers = 0;
		mod.lbl_Weapon.Text="";
	}
	public void ShowCosts(){
		WeaponTyp w;
		int x, Costs, Space;
		ClientGUI1.Tribe k;

		// GetData runs before pricing, and x starts from SpaceRemained so the label can show what
		// would be left after this item.
		GetData();
		Costs = 0;
		Space = 0;
		x = SpaceRemained;// for display
		if (WeaponTypNr >=0){
			k = (ClientGUI1.Tribe)TR[SpNr-1];
			if (WeaponTypNr < WT.Count){ // weapon
				w = (WeaponTyp)WT[WeaponTypNr];
				// Costs
				Costs = w.Costs;
				// A race weapon whose level is below the tribe's upgrade level gets cheaper by the
				// difference, with a floor of 2, e.g. Costs 6, Level 1, Upgrades 4 give 6 + (1 -
				// 4) = 3.
				if (w.Category >= 0){// race weapon
					if (w.Level < k.Upgrades[w.Category])// upgraded
						Costs = w.Costs + (w.Level - k.Upgrades[w.Category]);
					if (Costs < 2)
						Costs = 2;
				}
				// The amount is applied before any modifier, so each surcharge scales with it.
				Costs *= ProtoWeapon.Amount;
				// PD halves and Heavy Mount doubles the running cost, so with both, 7 becomes 3
				// and then 6. The other surcharges are fractions of Costs2, the cost before PD and
				// Heavy Mount, e.g. Costs2 20 with PD and AP gives 10 + 10 = 20.
				if (w.bBeam | w.bCannon){
					int Costs2;
					Costs2 = Costs;
					if (ProtoWeapon.bPD)
						Costs = (Costs / 2);//can be mixed with Heavy Mount
					if (ProtoWeapon.bHeavyMount)
						Costs = (Costs * 2);
					if (ProtoWeapon.bCO)
						Costs += (Costs2 / 2);
					if (ProtoWeapon.bAF)
						Costs += (Costs2 / 2);
					if (ProtoWeapon.bSP)
						Costs += (Costs2 / 2);
					if (ProtoWeapon.bAP)
						Costs += (Costs2 / 2);
					if (ProtoWeapon.bNR)
						Costs += (Costs2 / 4);
					if (ProtoWeapon.bEN)
						Costs += (Costs2);
				}
				// Missile capacity scales the cost: 2 halves it, 5 leaves it, 10 adds half, 15
				// adds three quarters in whole quarters, and 20 doubles it, e.g. 12 at 15 gives 12
				// + 9 = 21.
				if (w.bMissile){
					if (ProtoWeapon.MissilesMax == 2)
						Costs /= 2;
					if (ProtoWeapon.MissilesMax == 10)
						Costs += Costs / 2;
					if (ProtoWeapon.MissilesMax == 15)
						Costs += (Costs / 4) * 3;
					if (ProtoWeapon.MissilesMax == 20)
						Costs = Costs * 2;
				}
				// The else belongs to the inner if: arcs 1 and 3 add a quarter, arc 4 adds half,
				// and other arcs add nothing.
				if (w.bBeam|w.bCannon)
					if (ProtoWeapon.Arc == 1 | ProtoWeapon.Arc == 3)// Forward & Aft
						Costs += Costs / 4;
					else if (ProtoWeapon.Arc == 4)// Global
						Costs += Costs / 2;
				// Missile and torpedo surcharges are fractions of the cost taken after the
				// capacity step, and each one adds on its own without compounding.
				if (w.bMissile | w.bTorpedo){
					int Costs2;
					Costs2 = Costs;
					if (ProtoWeapon.bNR)
						Costs += (Costs2 / 4);
					if (ProtoWeapon.bEN)
						Costs += (Costs2);
					if (ProtoWeapon.bOverloaded)
						Costs += (Costs2 / 2);
					if (ProtoWeapon.bECCM)
						Costs += (Costs2 / 4);
					if (ProtoWeapon.bArmored)
						Costs += (Costs2 / 4);
					if (ProtoWeapon.bMIRV)
						Costs += (Costs2);
					if (ProtoWeapon.bFast)
						Costs += (Costs2 / 4);
					if (ProtoWeapon.bEG)
						Costs += (Costs2);
				}
				// Space
				Space = w.Space;
				// Space is worked out with the same steps and the same order as the cost.
				if (w.Category >= 0){// race weapon
					if (w.Level < k.Upgrades[w.Category])// upgraded
						Space = w.Space + (w.Level - k.Upgrades[w.Category]);
					if (Space < 2)
						Space = 2;
				}
				Space = Space * ProtoWeapon.Amount;
				if (w.bBeam | w.bCannon){
					int Space2;
					Space2 = Space;
					if (ProtoWeapon.bPD)
						Space = (Space2 / 2);// can be mixed with Heavy Mount
					if (ProtoWeapon.bHeavyMount)
						Space = (Space * 2);
					if (ProtoWeapon.bCO)
						Space += (Space2 / 2);
					if (ProtoWeapon.bAF)
						Space += (Space2 / 2);
					if (ProtoWeapon.bSP)
						Space += (Space2 / 2);
					if (ProtoWeapon.bAP)
						Space += (Space2 / 2);
					if (ProtoWeapon.bNR)
						Space += (Space2 / 4);
					if (ProtoWeapon.bEN)
						Space += (Space2);
				}
				if (w.bMissile){
					if (ProtoWeapon.MissilesMax == 2)
						Space /= 2;
					if (ProtoWeapon.MissilesMax == 10)
						Space += Space / 2;
					if (ProtoWeapon.MissilesMax == 15)
						Space += (Space / 4) * 3;
					if (ProtoWeapon.MissilesMax == 20)
						Space = Space * 2;
				}
				if (w.bBeam|w.bCannon)
					if (ProtoWeapon.Arc == 1 | ProtoWeapon.Arc == 3)// Forward
						Space += Space / 4;
					else if (ProtoWeapon.Arc == 4)// Global
						Space += Space / 2;
				if (w.bMissile | w.bTorpedo){
					int Space2;
					Space2 = Space;
					if (ProtoWeapon.bNR)
						Space += (Space2 / 4);
					if (ProtoWeapon.bEN)
						Space += (Space2);
					if (ProtoWeapon.bOverloaded)
						Space += (Space2 / 2);
					if (ProtoWeapon.bECCM)
						Space += (Space2 / 4);
					if (ProtoWeapon.bArmored)
						Space += (Space2 / 4);
					if (ProtoWeapon.bMIRV)
						Space += (Space2);
					if (ProtoWeapon.bFast)
						Space += (Space2 / 4);
					if (ProtoWeapon.bEG)
						Space += (Space2);
				}
				x -= Space;
				mod.lbl_WeaponSpace.Text = "" + Space;// for display, SpaceRemained is variable
			}else{// other stuff like airfield
				ExtraTyp e;
				e = (ExtraTyp)ET[WeaponTypNr - WT.Count];
				// SpaceTyp 1 scales the class's BaseExtraSpace and costs half the space, e.g. base
				// 40 at 0.5 gives Space 20 and Costs 10. SpaceTyp 2 scales the class's base space
				// and base cost, and any other SpaceTyp leaves both at 0.
				switch (e.SpaceTyp){
						case 1:
							Space = (int)(BaseExtraSpace[ProtoTyp.Class] * e.Space);
							Costs = Space / 2;
							break;
						case 2:
							Space = (int)(BaseSpace[ProtoTyp.Class] * e.Space);
							Costs = (int)(BaseCosts[ProtoTyp.Class] * e.Cost);
							break;
					}
				// Only the extra branch adds its cost to TotalCost, and it does so on every call.
				TotalCost = TotalCost + Costs;
				x -= Space;
			}
			mod.lbl_WeaponCosts.Visible = true;
			mod.lbl_WeaponSpace.Visible = true;
			mod.lbl_WeaponCosts.Text = "Cost:" + Costs;
			// The label shows the item's space and, in brackets, the space that would be left.
			mod.lbl_WeaponSpace.Text = "Space:" + Space + " (" + x + ")";// SpaceRemained is variable, so we cant write it directly into the text
		}else{
			mod.lbl_WeaponCosts.Visible = false;
			mod.lbl_WeaponSpace.Visible = false;
		}
	}
}
}
