/*
 * Fills the ship panel `shi` with everything about one ship (peon `pnr` of tribe `spnr`). It plays
 * a status sound, sets the name, leader, rank, picture, weapon and extras list, stance, and
 * cockpit lines for drive, computer, shield, armor, scanner and fuel. It also draws the two life
 * bars, selects the fleet and posts a status message. `ShowShipToolBar2` stores the shown ship in
 * `SPNR`/`PENR`, and `cb_Fleet_SelectedIndexChanged` uses those fields to write the chosen fleet
 * back into the shadow copy `ST`. The handler therefore only acts on the right ship after the
 * panel has been shown for it.
 */
using System;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Runtime.InteropServices;
namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// `spnr` indexes both `TR` and `ST`, and `pnr` indexes both the tribe's `P` list and the
        /// shadow `OldPeon` list, so all four lists must line up by index.
        /// </summary>
        public void ShowShipToolBar2(int spnr,int pnr)
        {
            int up;
            Tribes.ClientGUI1.Tribe t=(Tribes.ClientGUI1.Tribe)TR[spnr];
            // The armature panel is shown only for the tribe at index `SpNr-1`; for example, with
            // `SpNr` 3 it is visible only when `spnr` is 2.
            shi.pan_ShipArmatur.Visible=(spnr==(SpNr-1));
            Tribes.ClientGUI1.Peon object_=(Tribes.ClientGUI1.Peon)t.P[pnr];
            // Both modes are reset before the `Live` check, so they are cleared even when the ship
            // is dead and nothing else on the panel is updated.
            BoardModus=0;
            ScanModus=0;
        
            // For a dead ship (`Live` of zero or less) the panel keeps whatever it showed before,
            // apart from the armature visibility and the two mode resets.
            if(object_.Live>0)
            {
                Tribes.ClientGUI1.PeonTyp pt=(Tribes.ClientGUI1.PeonTyp)PT[object_.Typ];
                //Play Sounds
                
                    if(object_.Status==101)//fighting
                    {
                        // Status 101 always plays the alarm, whatever the round number.
                        PlayLobbySound(Alarmsound);
                    }
                    else
                    {
                        // On rounds that are multiples of 7 (0, 7, 14, …) one of two start sounds
                        // plays, chosen by hull class. Every other round plays `PlayMOOSound`
                        // instead.
                        if(Round%7==0)
                        {
                            // Classes 3 and above take the first start sound; classes 0 to 2 take
                            // the second.
                            if(pt.Class>=3)
                            {//Trek Start
                                PlayLobbySound(TrekDoorsound);
                            }
                            else
                            {//Orion start
                                PlayLobbySound(tf7sound);
                            }
                        }
                        else
                        {
                            PlayMOOSound();
                        }
                    }
                
                // `Extras` holds boxed bools indexed by extra number, and each entry is cast
                // straight to bool. Entry 37 only switches the caption of the retreat button here.
                if((((bool)pt.Extras[37])))
				{
                    shi.cmd_Retreat.Text="NOVA";
				}
				else
				{
					shi.cmd_Retreat.Text="Destruct";
				}

                shi.txt_ShipName.Text=object_.Name;
                string ldname="";
                // A negative `Leader` means no leader, and the leader text box is then cleared to
                // an empty string.
                if(object_.Leader>=0)
                {
                    Tribes.ClientGUI1.LeaderTyp ld=(Tribes.ClientGUI1.LeaderTyp)L[object_.Leader];
                    ldname=ld.Name;
                }
                shi.txt_ShipLeader.Text=ldname;
                // One rank entry is added per `Veteran` level, each with empty text and image 15.
                // A `Veteran` of zero or less leaves the list empty.
                shi.lst_ShipRank.Items.Clear();
                for(int vet=0;vet<object_.Veteran;vet++)
                {
                    shi.lst_ShipRank.Items.Add("",15);
                }
                


                // These four special types load a picture from the `Resources` folder relative to
                // the working directory. `Image.FromFile` throws if the file is missing. They are
                // tested before the `Typ<5` branch, so a special type with a low number still gets
                // its file.
                if(object_.Typ==LoknarTyp)
                {
                    shi.pic_Ship.BackgroundImage=System.Drawing.Image.FromFile("Resources\\LokNar.jpg",true);
                    
                }
                else if(object_.Typ==AncientShipTyp)
                {
                    shi.pic_Ship.BackgroundImage=System.Drawing.Image.FromFile("Resources\\AncientShip.jpg",true);                    
                }
                else if(object_.Typ==NCCShipTyp)
                {
                    shi.pic_Ship.BackgroundImage=System.Drawing.Image.FromFile("Resources\\NCCShip.jpg",true);
                    
                }
                else if(object_.Typ==NXShipTyp)
                {
                    shi.pic_Ship.BackgroundImage=System.Drawing.Image.FromFile("Resources\\NXShip.jpg",true);
                    
                }
                else if(object_.Typ<5)
                {
                    // Types 0 to 4 map straight into `imageList48` after `ShipOffset`; type 2, for
                    // example, takes the image at `ShipOffset+2`.
                    shi.pic_Ship.BackgroundImage=imageList48.Images[ShipOffset+object_.Typ];
                    
                }
                else
                {
                    // Any other type gets its image index from `GetIcon`.
                    int icon=GetIcon(object_.Typ);
                    shi.pic_Ship.BackgroundImage=imageList48.Images[icon];
                    
                }

                // `Refresh` repaints both pictures right away instead of waiting for the next
                // paint cycle.
                shi.pic_Ship.Refresh();
                shi.pic_ShipLeader.Refresh();

                // The list is cleared before the null check, so a ship with no weapon list shows
                // only its extras below.
                shi.lst_Weapons.Items.Clear();
                if(object_.Weapon!=null)
                {
                    // The first pass finds `lw`, the index of the longest-range weapon that is
                    // ready to fire. Ready means `Reload` is zero or less and the weapon is not a
                    // bomb, not an anti-missile and not disabled. Because the test is strictly
                    // greater, ties keep the earliest weapon. If no weapon qualifies, `lw` stays
                    // -1 and no line gets the `>` mark.
                    int lw=-1;
                int maxrg=0;     
                    for(int wp=0;wp<object_.Weapon.Count;wp++)
						{
                            Tribes.ClientGUI1.Weapon w=(Tribes.ClientGUI1.Weapon)object_.Weapon[wp];
							Tribes.ClientGUI1.WeaponTyp wt=(Tribes.ClientGUI1.WeaponTyp)WT[w.wTyp];
                            int wrg=w.Range;
                            if(((bool)(pt.Extras[28]))&&(wt.bBeam))
                            {
                                wrg=wrg+w.Range/2;
                            }
                            if((w.Reload<=0)&&(!wt.bBomb)&&(!wt.bAntiMissile)&&(!w.bDisabled))
                            {
                                if(w.Range>maxrg)
                                {
                                    lw=wp;
                                    maxrg=w.Range;
                                }
                            }
                        }
                    // The second pass builds one text line per weapon: the amount, the type name
                    // with an `s` when `Amount` is above 1, then a tag for each flag. For example,
                    // 3 of a weapon named "Laser" with `bPD` set gives `3 Lasers PD`.
                    for(int wp=0;wp<object_.Weapon.Count;wp++)
						{
                        // `O` is the default state icon. Later steps override it in order: the
                        // reload and missile states first, then `>` for the ready longest-range
                        // weapon, and last `X` for a disabled weapon.
                        string icon="O";

                            Tribes.ClientGUI1.Weapon w=(Tribes.ClientGUI1.Weapon)object_.Weapon[wp];
							Tribes.ClientGUI1.WeaponTyp wt=(Tribes.ClientGUI1.WeaponTyp)WT[w.wTyp];
                            string wn=w.Amount+" "+wt.Name;
                            if(w.Amount>1)
                            {
                                wn=wn+"s";
                            }
                            

                            if(w.bPD)
                            {
				wn=wn+" PD";
                            }
                            if(w.bHeavyMount)
                            {
				wn=wn+" Hv";
                            }
                            
                            if(w.bCO)
                            {
				wn=wn+" Co";
                            }
                            if(w.bAF)
                            {
				wn=wn+" AF";
                            }
                            if(w.bSP)
                            {
				wn=wn+" SP";
                            }
                            if(w.bAP)
                            {
				wn=wn+" AP";
                            }
				

                            // A missile weapon that is not full shows `G` while reloading and `R`
                            // when empty, with `R` winning because it is checked second. Its text
                            // shows the maximum and current count, for example ` x4 (1)`. A full
                            // magazine shows only ` x4` with icon `D`.
                            if(wt.bMissile)
                            {
                                if(w.MissilesNow<w.MissilesMax)
                                {
                                    if(w.Reload>0)
								    {
									    icon="G";
								    }
								
								    if(w.MissilesNow==0)
								    {
                                        icon="R";
									
								    }
                                    wn=wn+" x"+w.MissilesMax+" ("+w.MissilesNow+")";
                                }
                                else
                                {
                                    wn=wn+" x"+w.MissilesMax;
                                    icon="D";
                                    
                                }
                                
                            }
                            else
                            {
                                // A non-missile weapon shows `G` while `Reload` is above zero and
                                // `D` while `Reload2` is above zero; `D` wins when both are set.
                                if(w.Reload>0)
                                {
                                    icon="G";
                                }
                                
                                

                                if(w.Reload2>0)
                                {
                                    icon="D";
                                }
                            }

                            if(w.bNR)
                            {
								wn=wn+" NR";
                            }
                            if(w.bEN)
                            {
                                wn=wn+" En";
                            }
                            if(w.bECCM)
                            {
                                wn=wn+" ECCM";
                            }
                            if(w.bOverloaded)
                            {
                                wn=wn+" Ov";
                            }
                            if(w.bFast)
                            {
                                wn=wn+" Fast";
                            }
                            if(w.bEG)
                            {
                                wn=wn+" EG";
                            }
                            if(w.bArmored)
                            {
                                wn=wn+" Armored";
                            }
                            if(w.bMIRV)
                            {
                                wn=wn+" MIRV";
                            }
                            // An `Arc` of 0 adds nothing; any other value is looked up in
                            // `ArcName`.
                            if(w.Arc>0)
						{
							wn=wn+" "+ArcName[w.Arc];
                                                        
						}

                        // `lw` can only point at a weapon that is not disabled, so `>` and `X`
                        // never apply to the same line.
                        if(wp==lw)
                        {
                            icon=">";
                            
                        }
                            if(w.bDisabled)
                            {
                            icon="X";
                            }


						// Weapon lines put a space between the icon and the text.
						shi.lst_Weapons.Items.Add(icon+" "+wn);

					}
                }
                

                //setting extras
                for(int n=0;n<pt.Extras.Count;n++)
					{
						// Each extra that is set for the type is appended to the same list after
						// the weapons, named from `ET` at the same index. `ET` must therefore have
						// at least as many entries as `pt.Extras`. Here the icon is joined to the
						// name without a space.
						if((bool)pt.Extras[n])
						{
							string icon="O";
							Tribes.ClientGUI1.ExtraTyp et=(Tribes.ClientGUI1.ExtraTyp)ET[n];
                            // The space miner extra shows `R` while the ship has any space miners,
                            // and `O` otherwise.
                            if(n==39)//space miner
                            {
                                if(object_.SpaceMiners>0)
                                {
                                    icon="R";
                                }
                            }
								shi.lst_Weapons.Items.Add(icon+et.Name);
						}
					}
                
                // Activate Stance
                shi.cb_Stance.SelectedIndex=object_.Stance;
					// The stance is selected for every ship, but it can only be changed when the
					// hull type has engines.
					shi.cb_Stance.Enabled=pt.Engines>0;


                //Params
                shi.lst_Cockpit.Items.Clear();
                

                // `Drive` starts at 1. Engine values with no case (5, 7, or above 8) keep that 1
                // and leave `Name` empty.
                int Drive=1;
                string Name="";
                switch(object_.Engines)
                {case 0: Name="No Drive: ";Drive=0;break;
                case 1: Name="Nuclear Drive: ";Drive=1;break;
                case 2: Name="Fusion Drive: ";Drive=2;break;
                case 3: Name="Ion Drive: ";Drive=3;break;
                case 4: Name="Anti-Matter Drive: ";Drive=4;break;
                case 6: Name="Hyper Drive: ";Drive=6;break;
                case 8: Name="Interphased Drive: ";Drive=8;break;
                }
                
                // Extra 14 and a trans-dimensional tribe each add one. For example, `Engines` 3
                // with both gives `Ion Drive: 5 parsec a turn`.
                if((bool)pt.Extras[14])
                {
                    Drive+=1;
                }

                if(t.TransDimensional)
                {
                    Drive+=1;
                }

                shi.lbl_Drive.Text=Name+Drive+" parsec a turn";
                // The cockpit list gets only the drive name, without the speed shown on the label.
                shi.lst_Cockpit.Items.Add(Name);
                
                
                //lbl_Computer-----------
                switch(object_.Computer)
                {
                // A value outside 0 to 5 leaves the label's previous text in place, and that old
                // text is then added to the cockpit list. The shield, armor, scanner and fuel
                // switches behave the same way.
                case 0: shi.lbl_Computer.Text="No Computer";break;
                case 1: shi.lbl_Computer.Text="Electronic Computer: + 25 attack";break;
                case 2: shi.lbl_Computer.Text="Optronic Computer: + 50 attack";break;
                case 3: shi.lbl_Computer.Text="Positronic Computer: + 75 attack";break;
                case 4: shi.lbl_Computer.Text="Cybertronic Computer: + 100 attack";break;
                case 5: shi.lbl_Computer.Text="Molecular Computer: + 125 attack";break;
                }
                shi.lst_Cockpit.Items.Add(shi.lbl_Computer.Text);
                
                //lbl_Shield-------------
                switch(object_.Shield)
                {
                
                    case 0: shi.lbl_Shield.Text="No Shield: 0 damage blocked";break;
                    // The blocked damage scales with hull class; a class 2 hull with the Class III
                    // shield shows 15*(2+1) = 45.
                    case 1: shi.lbl_Shield.Text="Class I Shield: "+(5*(pt.Class+1))+" damage blocked";break;
                    case 2: shi.lbl_Shield.Text="Class III Shield: "+(15*(pt.Class+1))+" damage blocked";break;
                    case 3: shi.lbl_Shield.Text="Class V Shield: "+(25*(pt.Class+1))+" damage blocked";break;
                    case 4: shi.lbl_Shield.Text="Class VII Shield: "+(35*(pt.Class+1))+" damage blocked";break;
                    case 5: shi.lbl_Shield.Text="Class X Shield: "+(50*(pt.Class+1))+" damage blocked";break;
                }
                shi.lst_Cockpit.Items.Add(shi.lbl_Shield.Text);


                //Armor-------------------
                switch(object_.Armor)
                {                
                    case 0: shi.grp_Armor.Text="Titanium Armor";break;
                    case 1: shi.grp_Armor.Text="Tritanium Armor";break;
                    case 2: shi.grp_Armor.Text="Zortrium Armor";break;
                    case 3: shi.grp_Armor.Text="Neutronium Armor";break;
                    case 4: shi.grp_Armor.Text="Adamantium Armor";break;
                    case 5: shi.grp_Armor.Text="Xentronium Armor";break;
                }
                // Maximum armor is the class base value times the armor-level multiplier, tripled
                // by extra 3. Maximum structure uses the same base value, tripled by extra 2. For
                // example, a base of 50 and a multiplier of 2 give 100, or 300 when tripled.
                int maxarm=BaseArmor[pt.Class]*ArmorMultiplier[object_.Armor];

                if((bool)pt.Extras[3])//hull3xarmor
                {
                    maxarm=maxarm*3;
                }

                int maxstructure=BaseArmor[pt.Class]*ArmorMultiplier[object_.Armor];

                if((bool)pt.Extras[2])//hull3xstructure
                {
                    maxstructure=maxstructure*3;
                }
                // The remaining structure and armor are also kept in `SR2` and `AR2`.
                SR2=object_.StructuredRemained;
                shi.lbl_Structure.Text=object_.StructuredRemained+" of "+maxstructure+" Structure";
                shi.lbl_Armor.Text=object_.ArmorRemained+" of "+maxarm+" Armor";

                
                shi.lst_Cockpit.Items.Add(shi.grp_Armor.Text);
                AR2=object_.ArmorRemained;
                // Each bar is scaled to 0 to 18 with integer division; for example, 150 of 300
                // armor gives 150*18/300 = 9. Armor uses images 0 to 18 and structure uses images
                // 19 to 37 of `img_Armor18`.
                up=(AR2*18)/maxarm;
                shi.pic_ShipLifeBar.Image=img_Armor18.Images[up%19];
                up=(SR2*18)/maxstructure;
                shi.pic_ShipLifeBar2.Image=img_Armor18.Images[19+up%19];
                //lbl_Scanner
                
                switch(t.iScanner)
                {
                    case 0: shi.lbl_Scanner.Text="No Scanner";break;
                    case 1: shi.lbl_Scanner.Text="Space Scanner";break;
                    case 2: shi.lbl_Scanner.Text="Tachyon Scanner";break;
                    case 3: shi.lbl_Scanner.Text="Neutron Scanner";break;
                    case 4: shi.lbl_Scanner.Text="Sensors";break;
                }
                shi.lst_Cockpit.Items.Add(shi.lbl_Scanner.Text);
                
                // The fuel tank label is set for every ship but is only listed in the cockpit for
                // hull types with engines.
                switch(t.iFuelTanks)
                {
                    case 0: shi.lbl_FuelTanks.Text="Standard Fuel Tanks";break;
                    case 1: shi.lbl_FuelTanks.Text="Deuterium Fuel Tanks";break;
                    case 2: shi.lbl_FuelTanks.Text="Iridium Fuel Tanks";break;
                    case 3: shi.lbl_FuelTanks.Text="Uridium Fuel Tanks";break;
                    case 4: shi.lbl_FuelTanks.Text="Thorium Fuel Tanks";break;                  
                }
                if(pt.Engines>0)
                {
                    shi.lst_Cockpit.Items.Add(shi.lbl_FuelTanks.Text);
                }
                // This label shows the ship's marine count.
                shi.lbl_Eccm.Text=""+object_.Marines+" Marines";
                // These fields record the shown ship so that the fleet handler writes its choice
                // to the matching shadow entry. `lasticon` is reset to -99 at the same time.
                SPNR=spnr;
                PENR=pnr;
                lasticon=-99;
                //Show Fleet Nodes;
                while(shi.cb_Fleet.Items.Count<FleetsNodes.Count)
                {
                    // The fleet box grows until it has one entry per fleet node, named `1.Star
                    // Fleet`, `2.Star Fleet` and so on. It is never shortened here.
                    shi.cb_Fleet.Items.Add(""+(shi.cb_Fleet.Items.Count+1)+".Star Fleet");
                }
                // The fleet number is read from the shadow copy in `ST`, not from the peon itself.
                ShadowTile ot2=(ShadowTile) ((ShadowTribe)ST[spnr]).OldPeon[pnr];
                // A Fleet index outside the box leaves the previous selection in place. Setting
                // SelectedIndex here raises the change handler, which writes the same value back
                // and resets ListMode through ShowButtons, so ListMode is set after it.
                if(ot2.Fleet<shi.cb_Fleet.Items.Count)
                {
                    shi.cb_Fleet.SelectedIndex=ot2.Fleet;
                }
                ListMode=4;//Shipscreen;
                
                // Without a leader the message begins with the ready text. With a leader, a
                // greeting line is posted first and the status message restarts as `Status:`.
                string Message="All System ready.";
                if(object_.Leader>=0)
                {
                    Tribes.ClientGUI1.LeaderTyp ld=(Tribes.ClientGUI1.LeaderTyp)L[object_.Leader];
                    Message=ld.Name+" says 'We are ready.'";
                    AddCockpitMessage(Message);
                    Message="Status:";
                }

                // The maximum armor and structure are computed again with the same rule as above,
                // for the damage texts below.
                up=(BaseArmor[pt.Class]*ArmorMultiplier[object_.Armor]);
                maxarm=up;
                maxstructure=up;
                if((bool)pt.Extras[3])//hull3xarmor
                {
                    maxarm=maxarm*3;
                }

                if((bool)pt.Extras[2])//hull3xstructure
                {
                    maxstructure=maxstructure*3;
                }
                
                
                
                // When armor is below maximum and `Status` is above 100, a hull-hit sound plays;
                // the first sound plays while armor is still above zero. The damage text then
                // depends on remaining armor. With a maximum of 300, 140 gives the all-decks text,
                // 200 gives heavy damage and 250 gives small damage.
                if(object_.ArmorRemained<maxarm)
                {
                    if(object_.Status>100)
                    {
                        if(object_.ArmorRemained>0)
                            PlayLobbySound(PhasersStrikingHullsound);
                        else
                            PlayLobbySound(DisruptorHitsOnHullsound);
                    }
                    
                    if(object_.ArmorRemained<(maxarm/2))
                    {
                        Message="Damage on all Decks.";
                    }else if(object_.ArmorRemained<((maxarm*3)/4))
                    {
                        Message="Heavy Damage.";
                    }else
                    {
                        Message="Small Damage.";
                    }
                    // The structure text is appended with no space after the armor text.
                    if(object_.StructuredRemained<maxstructure)
                    {
                        if(object_.StructuredRemained<(maxstructure/2))
                        {
                            Message=Message+"Heavy structural Damage.";
                        }else
                        {
                            Message=Message+"Structural Damage.";
                        }
                    }
                }
                else
                {
                    // With full armor, only structure damage can replace the opening message.
                    if(object_.StructuredRemained<maxstructure)
                    {
                        if(object_.StructuredRemained<(maxstructure/2))
                        {
                            Message="Heavy structural Damage.";
                        }else
                        {
                            Message="Structural Damage.";
                        }
                    }
                }
                
				
				// Cloaking is reported for any value above zero.
				if(object_.cloaked>0)
				{
					Message=Message+" Cloaked.";
				}

                // Each status adds its own text. Some cases begin with a space and others do not,
                // so the joined message keeps those gaps as written.
                switch(object_.Status)
                {
                    case 1:
                    {
                        // A ship standing still reports crew filling or, for a hull type with
                        // engines whose own engines are zero, plays a malfunction sound. Either
                        // way it then reports repairing or waiting.
                        if(StandStill(spnr,pnr))
                        {
                            if(object_.FillingUpCrew>0)
                            {
                                
                                Message=Message+"Filling up crew.";
                                PlayLobbySound(SickbayScannersound);
                                
                            }else if((pt.Engines>0)&&(object_.Engines==0))
                            {
                                PlayLobbySound(WarpDriveMalfunctioningsound);
                            }
                            if(object_.Repairing>0)
                                {

                                    Message=Message+"Repairing Damage all "+object_.LastRepairTime+" rounds.";
                                }else
                                {
                                    Message=Message+" Waiting.";
                                }
                        }else
                        {
                            // A moving ship of a hull type without engines is reported as in
                            // orbit; every other moving ship is reported as on the way.
                            if(pt.Engines==0)
                            {
                                Message=Message+" In Orbit.";
                                PlayLobbySound(bridgeseq1sound);
                            }
                            else
                            {
                                Message=Message+" On the way.";
                                PlayLobbySound(EngineeringRoomInteriorsound);

                            }
                        }
                        
                        break;
                    }
                case 3:
                    {
                        Message=Message+" otw to Agricultur Planet";
                        break;
                    }
                case 5:
                    {
                        Message=Message+" bringing food to the hungry";
                        break;
                    }
                case 100:
                    {
                        Message=Message+" Exploring";
                        break;
                    }
                case 101:
                    {
                        if(object_.targeted)
                        {
                            Message=Message+"We are aiming target";
                        }
                        else
                        {
                            Message=Message+"We are fighting enemy ship.";
                        }
                    break;
                    }
                case 102:
                    {
                        Message=Message+"We are fighting enemy planet.";
                        break;
                    }
                case 103:
                    {
                        Message=Message+"We are fighting monster.";
                        break;
                    }
                default:
                    {
                        // Any status without its own case is shown as its raw number.
                        Message=Message+" Code:"+object_.Status;
                        break;
                    }
                }
                // The final status message is posted in every case for a live ship.
                AddCockpitMessage(Message);

            }

            }
        /// <summary>
        /// Writes the chosen fleet index into the shadow entry of the ship last shown by
        /// `ShowShipToolBar2` and stores that entry back into `OldPeon`. It then calls
        /// `ShowButtons`. It relies on `SPNR` and `PENR` having been set by `ShowShipToolBar2`
        /// first.
        /// </summary>
        public void cb_Fleet_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            ShadowTile ot2=(ShadowTile) ((ShadowTribe)ST[SPNR]).OldPeon[PENR];
                    ot2.Fleet=shi.cb_Fleet.SelectedIndex;
                    ((ShadowTribe)ST[SPNR]).OldPeon[PENR]=ot2;
                    ShowButtons();
        }

	}	



}
