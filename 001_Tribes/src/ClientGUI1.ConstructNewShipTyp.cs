/*
 * Builds new ship designs for a tribe. ConstructNewShipTyp raises the tribe's ShipVersion and
 * calls ConstructNewShipTypV2 once for each class it allows. Each V2 call fills a PeonTyp: it
 * picks the tribe's best shot of each kind, sets the name and stats, copies chosen extras and
 * charges their space, and splits the remaining space into per-role budgets. AddConstructWeapon
 * then turns each budget into a mount count, deducting from the shared space total and adding to
 * the shared cost total. The final cost becomes both Cost and ProductionTime, and the design is
 * appended to PT.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace Tribes
{ 
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		//Errechnet die Bewaffnung

		public void AddConstructWeapon(int s,ref PeonTyp pt ,Weapon w,WeaponTyp wt,int space,ref int SpaceRemained,ref int TotalCost)
		{
			// Same as the full overload with Once=false, so the mount count fills the whole
			// budget.
			AddConstructWeapon(s,ref pt,w,wt,space,ref SpaceRemained,ref TotalCost,false);
		}

		/// <summary>
		/// space is this weapon's own budget, while SpaceRemained and TotalCost are the caller's
		/// running totals, changed only when at least one mount is added. A space of zero or less
		/// leaves everything untouched, which is how unused role budgets are skipped.
		/// </summary>
		public void AddConstructWeapon(int s,ref PeonTyp pt ,Weapon w,WeaponTyp wt,int space,ref int SpaceRemained,ref int TotalCost,bool Once)
		{
			Tribe t=(Tribe)TR[s];

			int NeededSpace=wt.Space;
			int NeededCosts=wt.Costs;
			if(space>0)
			{
				//Upgrades
				if(wt.Category>=0)
				{
					// The upgrade discount lowers space by the number of upgrade levels the tribe
					// holds above the weapon's level. Example: Space 6, Level 1, tribe upgrade 4
					// gives 6+(1-4)=3.
					if(wt.Level<t.Upgrades[wt.Category])		
					{
						NeededSpace=wt.Space+(wt.Level-t.Upgrades[wt.Category]);
					}
					// The floor of 2 applies to every weapon with a category, even one without a
					// discount.
					if(NeededSpace<2)
						NeededSpace=2;
				}

				if(Once)
				{
					// With Once, exactly one mount is placed, even when space is smaller than
					// NeededSpace.
					w.Amount=1;
				}
				else
				{
					// Integer division drops the remainder. Example: space 10, NeededSpace 3 gives
					// 3 mounts using 9, and the 1 left over stays in SpaceRemained.
					w.Amount=space / NeededSpace;					
				}

				if(w.Amount>0)									//UpGradeplatz?
				{
					pt.Weapon.Add(w);							//UpGradeplatz!
					SpaceRemained-=w.Amount*NeededSpace;
				
					if(wt.Category>=0)
					{
						if(wt.Level<t.Upgrades[wt.Category])		//UpGradeplatz?
						{
							// Cost gets the same upgrade discount and floor of 2 as space.
							NeededCosts=wt.Costs+(wt.Level-t.Upgrades[wt.Category]);
						}
						if(NeededCosts<2)
							NeededCosts=2;
					}
					if(w.bPD)
					{
						if(DETAIL>0)
							Report("PD"+wt.Name+"x"+w.Amount);
						// The halving comes after the floor, so a point-defence mount can cost 1
						// (3/2=1). Heavy mounts cost double.
						NeededCosts/=2;
					}
					else if(w.bHeavyMount)
					{
						if(DETAIL>0)
							Report("HV"+wt.Name+"x"+w.Amount);
						NeededCosts*=2;
					}
					else
					{
						if(DETAIL>0)
							Report(wt.Name+"x"+w.Amount);
					}

					// Cost is charged per mount, so 3 mounts at 4 add 12.
					TotalCost+=NeededCosts*w.Amount;

				}
				else
				{
					if(DETAIL >0)
						Report("Noroom:"+wt.Name+"-"+pt.Name+" "+space+" "+NeededSpace);
				}

			}
		}
		
		//Generiert die besten Schiffstypen
		public void ConstructNewShipTypV2(int s,int ClassNr)
		{
			// Builds one design of class ClassNr. MaxSpace is the space budget. MaxBuiltCosts
			// starts at the class base cost and grows with every extra and weapon, ending as the
			// design's cost.
			Tribe t=(Tribe)TR[s];
			PeonTyp pt=new PeonTyp();
			int MaxSpace=BaseSpace[ClassNr];
			int MaxBuiltCosts=BaseCosts[ClassNr];
			if(t.bMegafluxers) //Megafluxer bekommen mehr Platz
				MaxSpace+=MaxSpace/4; //25% mehr
			if(DETAIL>0)
				Report("-----------------------");

			//Nimm die Waffen mit max Reichweite, Schaden, Uprades, AP/PD Flags
			Weapon heavy_weapon=new Weapon();
			Weapon weapon=new Weapon();
			Weapon pd_weapon=new Weapon();
			Weapon bomb=new Weapon();
			Weapon missile=new Weapon();
			Weapon fighter_weapon=new Weapon();
			Weapon special_weapon=new Weapon();


			// heavy Mounted
			int besthv=GetBestHvShot(s);
			// Each template takes a best-shot index, reads its ShotTyp from STyp and that shot's
			// WeaponTyp from WT. Amount=1 is overwritten later by AddConstructWeapon.
			ShotTyp hvst=(ShotTyp)STyp[besthv];
			WeaponTyp hvwt=(WeaponTyp)WT[hvst.wTyp];
			heavy_weapon.wTyp=hvst.wTyp;
			heavy_weapon.Typ=besthv;
			heavy_weapon.Reload=0;
			heavy_weapon.Range=hvst.Range;
			heavy_weapon.Amount=1;
			heavy_weapon.Arc=0;
			heavy_weapon.bHeavyMount=true;
			
			// medium / cannon
			int best=GetBestShot(s);
			ShotTyp st=(ShotTyp)STyp[best];
			WeaponTyp swt=(WeaponTyp)WT[st.wTyp];
			weapon.wTyp=st.wTyp;
			weapon.Typ=best;
			weapon.Reload=0;
			weapon.Range=st.Range;
			weapon.Amount=1;
			weapon.Arc=0;

			// PointDef
			int bestPD=GetBestPDShot(s);
			ShotTyp bpdst=(ShotTyp)STyp[bestPD];
			WeaponTyp pdswt=(WeaponTyp)WT[bpdst.wTyp];
			pd_weapon.wTyp=bpdst.wTyp;
			pd_weapon.Typ=bestPD;
			pd_weapon.Reload=0;
			pd_weapon.Range=bpdst.Range;
			pd_weapon.Amount=1;
			pd_weapon.Arc=0;
			pd_weapon.bPD=true;
			
			// Bomb
			int bestBomb=GetBestBomb(s);
			ShotTyp bombst=(ShotTyp)STyp[bestBomb];
			WeaponTyp bombwt=(WeaponTyp)WT[bombst.wTyp];
			bomb.wTyp=bombst.wTyp;
			bomb.Typ=bestBomb;
			bomb.Reload=0;
			bomb.Range=bombst.Range;
			bomb.Amount=1;
			bomb.Arc=4;

			// Antimissile
			ShotTyp ampst=(ShotTyp)STyp[15];
			Weapon   am_weapon=new Weapon();
			WeaponTyp ampwt=(WeaponTyp)WT[ampst.wTyp];
			// Anti-missile is not chosen per tribe: shot 15 and weapon type 5 are fixed for every
			// tribe.
			am_weapon.Typ=15;	//AntiMissile
			am_weapon.wTyp=5;	//AntiMissile
			am_weapon.Reload=0;
			am_weapon.Range=ampst.Range;
			am_weapon.Amount=1;
			am_weapon.Arc=4;

			// Missile
			int bestMissile=GetBestMissileShot(s);
			ShotTyp missilest=(ShotTyp)STyp[bestMissile];
			WeaponTyp missilewt=(WeaponTyp)WT[missilest.wTyp];
			missile.wTyp=missilest.wTyp;
			missile.Typ=bestMissile;
			missile.Reload=0;
			missile.Range=missilest.Range;
			missile.Amount=1;
			// Missiles start with a full magazine of 5.
			missile.MissilesMax=5;
			missile.MissilesNow=5;
			missile.Reload2=0;
			missile.Arc=4;

			// Fighter
			int bestFighter=GetBestFighterShot(s);
			ShotTyp fightershot=(ShotTyp)STyp[bestFighter];
			WeaponTyp fighterwt=(WeaponTyp)WT[fightershot.wTyp];
			fighter_weapon.wTyp=fightershot.wTyp;
			fighter_weapon.Typ=bestFighter;
			fighter_weapon.Reload=0;
			fighter_weapon.Range=fightershot.Range;
			fighter_weapon.Amount=1;
			

			// Special 
			int bestSpecial=GetBestSpecialShot(s);
			ShotTyp specialst=(ShotTyp)STyp[bestSpecial];
			WeaponTyp specialwt=(WeaponTyp)WT[specialst.wTyp];
			special_weapon.wTyp=specialst.wTyp;
			special_weapon.Typ=bestSpecial;
			special_weapon.Reload=0;
			special_weapon.Range=specialst.Range;
			special_weapon.Amount=1;
			special_weapon.Arc=4;

			//Namen erstellen
			string unique_char=" A";
			// The suffix follows Round%3: 0 gives A, 1 gives B, 2 gives C. Example: Round 7 gives
			// B.
			if((Round % 3)==1)// 1/3 Chance
			{
				unique_char=" B";
			}
			if((Round % 3)==2)// 1/3 Chance
			{
				unique_char=" C";
			}
			// The numeral index (ShipVersion%20)+1 runs from 1 to 20. Example: version 23 uses
			// entry 4.
			pt.Name=ShipName[t.Race,ClassNr]+" "+PlanetRoman[(t.ShipVersion % 20)+1]+unique_char;
			if(DETAIL>0)
				Report("Construct;"+pt.Name);

			//Statsdefinitionen
			pt.MaxLive=1;
			// Example: class 2, version 11 gives 580+160+3*10=770. Typ uses the same
			// ShipVersion%8.
			pt.IdleAnimation=pt.WalkAnimation=pt.FightAnimation=580+80*ClassNr+(t.ShipVersion % 8)*10;
			pt.Speed=1;
			// Integer division gives 4 for classes 0 to 2 and 5 for classes 3 to 5.
			pt.Horizont=4+ClassNr/3;
			pt.Stance=1;
			pt.Class=ClassNr;
			pt.Typ=t.ShipVersion%8;
			pt.Creator=s;
			pt.Armor=t.iArmor;
			pt.Shield=t.iShield;
			pt.Computer=t.iComputer;
			pt.Engines=t.iDrive;
			pt.Weapon=new ArrayList();
			pt.Extras=new ArrayList();
			int i;
			// One false per ET entry keeps pt.Extras indices aligned with ET and t.Extras.
			for(i=0 ; i<ET.Count ; i++)
				pt.Extras.Add(false);

			//Waffenverteilung

			int MaxSpaceForAntiMisWeapons=0;
			int MaxSpaceForFighterWeapons=0;
			int MaxSpaceForHeavyWeapons=0;
			int MaxSpaceForMissile=0;
			int MaxSpaceForSpecialWeapons=0;
			int MaxSpaceForBombs=0;
			// Extras 

			if((bool)t.Extras[13]) //Diplomatic M. Core
			{
				// An extra is only ever copied from the tribe's own set. In each else-if chain
				// only the first available option is taken.
				pt.Extras[13]=true;
				//Only One Diplomate Class
				if((bool)t.Extras[32])
				{
					pt.Extras[32]=true;		
				}
				else if((bool)t.Extras[2])
				{
					pt.Extras[2]=true;
				}
				else if((bool)t.Extras[3])
				{
					pt.Extras[3]=true;
				}
			}
			//Nanos
			if((bool)t.Extras[27])
			{
				// Extras 27, 35 and 36 are copied for every class. The class blocks below add
				// class-specific ones.
				pt.Extras[27]=true;
			}
			//Ecm
			if((bool)t.Extras[35])
			{
				pt.Extras[35]=true;
			}
			//ECCM
			if((bool)t.Extras[36])
			{
				pt.Extras[36]=true;
			}
			//Class 1
			if(ClassNr==0)
			{
				//Class 1 Patrol
				if((bool)t.Extras[14]) //Command
				{
					pt.Extras[14]=true;
				}
			}
			//Class 2
			else if(ClassNr==1)
			{
				//Class 2 Scout
				if((bool)t.Extras[14]) //Command
				{
					pt.Extras[14]=true;
				}
				if((bool)t.Extras[40]) //SubHv
				{
					pt.Extras[40]=true;
				}
				else if((bool)t.Extras[1]) // SubLight
				{
					pt.Extras[1]=true;
				}
				
			}
			//Class 3
			else if(ClassNr==2)
			{
				//Class 3 Frigate
				if((bool)t.Extras[10]) //Drones
				{
					pt.Extras[10]=true;
				}
				if((bool)t.Extras[4]) //Fight  I
				{
					pt.Extras[4]=true;
				}
				if((bool)t.Extras[20]) //SubMissile I
				{
					pt.Extras[20]=true;
				}
				else if((bool)t.Extras[1]) // SubLight
				{
					pt.Extras[1]=true;
				}
				if((bool)t.Extras[18]) //Stealth I
				{
					pt.Extras[18]=true;
				}
				// Extra 20 can already be set by the earlier chain. Setting it again here changes
				// nothing.
				if((bool)t.Extras[30]) //SubMissile II
				{
					pt.Extras[30]=true;
				}
				else if((bool)t.Extras[20]) //SubMissile I
				{
					pt.Extras[20]=true;
				}
				else if((bool)t.Extras[40]) //SubHv
				{
					pt.Extras[40]=true;
				}
			}
			//Class 4
			else if(ClassNr==3)
			{
				//Class 4 Cruiser
				if((bool)t.Extras[10]) //Drones
				{
					pt.Extras[10]=true;
				}
				if((bool)t.Extras[28]) //PD
				{
					pt.Extras[28]=true;
				}
				if((bool)t.Extras[26]) //SubFighter
				{
					pt.Extras[26]=true;
				}
				if((bool)t.Extras[1]) // SubLight
				{
					pt.Extras[1]=true;
				}
				if((bool)t.Extras[6]) //Fight II
				{
					pt.Extras[6]=true;
				}
				else if((bool)t.Extras[4]) //Fight  I
				{
					pt.Extras[4]=true;
				}
				if((bool)t.Extras[7]) //Fight III
				{
					pt.Extras[7]=true;
				}
				else if((bool)t.Extras[5]) //Fight II
				{
					pt.Extras[5]=true;
				}
				if((bool)t.Extras[18]) //Stealth I
				{
					pt.Extras[18]=true;
				}
				else if((bool)t.Extras[20]) //SubMissile I
				{
					pt.Extras[20]=true;
				}
				else if((bool)t.Extras[40]) //SubHv
				{
					pt.Extras[40]=true;
				}
			}
			else if(ClassNr==4 || ClassNr==5)//Class 5,6
			{
				//Class 5 Battleship
				//Class 6 Titan
				if((bool)t.Extras[10]) //Drones
				{
					pt.Extras[10]=true;
				}
				if((bool)t.Extras[28]) //PD
				{
					pt.Extras[28]=true;
				}
				if((bool)t.Extras[26]) //SubFighter
				{
					pt.Extras[26]=true;
				}
				if((bool)t.Extras[18]) //Stealth I
				{
					pt.Extras[18]=true;
				}

				if((bool)t.Extras[1]) // SubLight
				{
					pt.Extras[1]=true;
				}

				if((bool)t.Extras[31]) //Fight III
				{
					pt.Extras[31]=true;
				}
				else if((bool)t.Extras[6]) //Fight II
				{
					pt.Extras[6]=true;
				}
				else if((bool)t.Extras[4]) //Fight  I
				{
					pt.Extras[4]=true;
				}

				if((bool)t.Extras[7]) //Fight III
				{
					pt.Extras[7]=true;
				}
				else if((bool)t.Extras[5]) //Fight II
				{
					pt.Extras[5]=true;
				}

				if((bool)t.Extras[34]) //SubCarrier
				{
					pt.Extras[34]=true;
				}
				if((bool)t.Extras[20]) //SubMissile I
				{
					pt.Extras[20]=true;
				}
			}
		
			//Extras ohne genug Platz wieder entfernen
			for( i=pt.Extras.Count-1 ; i>=0 ; i--)
			{
				// The loop walks backwards over all extras. Each enabled extra stays only while
				// MaxSpace exceeds a Round-dependent share of the class base space: 1/4, 2/4 or
				// 3/4 for Round%3 of 0, 1 or 2. Example: BaseSpace 80 and Round 5 give 20*3=60.
				// The check comes before charging, so MaxSpace can end below the threshold.
				// Lower-indexed extras are the ones dropped once space runs short.
				int ExtraSpaceNeeded=0;
				int ExtraCostNeeded=0;
				if((bool)pt.Extras[i])
				{
					ExtraTyp et=(ExtraTyp)ET[i];

					if(MaxSpace>BaseSpace[ClassNr]/4*(1+(Round%3)) )//ExtraMaxSpace (1-3)
					{
						switch(et.SpaceTyp)
						{
							// SpaceTyp 1 scales BaseExtraSpace and costs half the space taken.
							// SpaceTyp 2 scales the class base space and cost. Any other SpaceTyp
							// keeps the extra at no space or cost.
							case 1:
								ExtraSpaceNeeded=(int)(BaseExtraSpace[pt.Class]*et.Space);
								ExtraCostNeeded=ExtraSpaceNeeded/2; //Extrakosten gering
								MaxBuiltCosts+=ExtraCostNeeded;
								MaxSpace-=ExtraSpaceNeeded;
								break;
							case 2:
								ExtraSpaceNeeded=(int)(BaseSpace[pt.Class]*et.Space);
								ExtraCostNeeded=(int)(BaseCosts[pt.Class]*et.Cost);
								MaxBuiltCosts+=ExtraCostNeeded;
								MaxSpace-=ExtraSpaceNeeded;
								break;
						}
					}
					else
					{
						pt.Extras[i]=false;
					}

					// Dropped extras are reported too, with 0 BC.
					if(DETAIL>0)
						Report("-"+et.Name+" "+ExtraCostNeeded+"BC "+MaxSpace);
				}
			}

			// This reserve is taken out before the budgets are split and returned just before the
			// bombs are placed, so only the bombs can use it.
			MaxSpace-=(pt.Class*2);//remove armor and base Equip space
			{
				// Each budget is a fraction of MaxSpace after the reserve. Budgets left at 0 are
				// skipped by AddConstructWeapon. Example: class 3, no special weapon but fighter
				// tech, MaxSpace 80: fighters 40, heavy 20, bombs 10.
				switch(pt.Class)
				{
					case 0:
						// The MaxSpaceForBombs budget is spent on pd_weapon at the call further
						// down. The bomb itself only gets what is left at the end.
						MaxSpaceForBombs=MaxSpace*3/8;
						break;
					case 1:
						MaxSpaceForHeavyWeapons=MaxSpace/2;
						MaxSpaceForBombs=MaxSpace/4;
						break;
					case 2:
						MaxSpaceForHeavyWeapons=MaxSpace/4;
						if(t.Race==5) //Humans with Carrier
						{
							if((bool)t.Weapon[4]) //spaceframe
							{
								MaxSpaceForFighterWeapons=MaxSpace/2;
								if(DETAIL>0)
									Report("Human Carrier");
							}
							else
							{
								MaxSpaceForMissile=MaxSpace/4;
								if((bool)t.Weapon[5]) //RATAM
								{
									MaxSpaceForAntiMisWeapons=MaxSpace/4;
									if(DETAIL>0)
										Report("AntiMis Cruiser");
								}
								else
									MaxSpaceForBombs=MaxSpace/4;
							}
						}
						else
						{
							MaxSpaceForMissile=MaxSpace/4;
							if((bool)t.Weapon[5]) //RATAM
							{
								MaxSpaceForAntiMisWeapons=MaxSpace/4;
								if(DETAIL>0)
									Report("AntiMis Cruiser");
							}
							else
								MaxSpaceForBombs=MaxSpace/4;
						}
						break;
					case 3:
						if(bestSpecial>0)
						{
							// The special weapon is placed once, right away, so every later
							// fraction in this case comes from the reduced MaxSpace.
							MaxSpaceForSpecialWeapons=MaxSpace/4;

							if(DETAIL>0)
								Report("Class IV Special:"+specialwt.Name);
							AddConstructWeapon(s,ref pt,special_weapon,specialwt,MaxSpaceForSpecialWeapons,ref MaxSpace,ref MaxBuiltCosts,true);
							if((bool)t.Weapon[4] || (bool)t.Weapon[25] ||
								(bool)t.Weapon[26] || (bool)t.Weapon[36])
							{
								MaxSpaceForFighterWeapons=MaxSpace/4;
							}
							else
							{
								MaxSpaceForMissile=MaxSpace/4;
							}
			
						}
						else if((bool)t.Weapon[4] || (bool)t.Weapon[25] ||
							(bool)t.Weapon[26] || (bool)t.Weapon[36])
						{
							MaxSpaceForFighterWeapons=MaxSpace/2;
						}
						else
						{
							MaxSpaceForMissile=MaxSpace/2;
						}
						MaxSpaceForHeavyWeapons=MaxSpace/4;
						MaxSpaceForBombs=MaxSpace/8;
						break;
					case 4: // Titan
					case 5: // Doomstar

						if((bool)t.Weapon[4] || (bool)t.Weapon[25] ||
							(bool)t.Weapon[26] || (bool)t.Weapon[36])
						{
							MaxSpaceForMissile=MaxSpace/8;
							// Dividing before multiplying: 100/8*3 is 12*3=36, not 37.
							MaxSpaceForFighterWeapons=MaxSpace/8*3;
							MaxSpaceForHeavyWeapons=MaxSpace/4;
						}
						else
						{
							MaxSpaceForHeavyWeapons=MaxSpace/2;
							MaxSpaceForMissile=MaxSpace/4;
						}
						MaxSpaceForBombs=MaxSpace/8;

						break;
				}

				// Order matters. Budgets were fixed before any deduction, and each call lowers
				// MaxSpace. The main weapon then takes all remaining space, and the bomb gets the
				// returned reserve plus any integer-division leftover.
				AddConstructWeapon(s,ref pt,heavy_weapon,hvwt,MaxSpaceForHeavyWeapons,ref MaxSpace,ref MaxBuiltCosts);	
				AddConstructWeapon(s,ref pt,fighter_weapon,fighterwt,MaxSpaceForFighterWeapons,ref MaxSpace,ref MaxBuiltCosts);	
				AddConstructWeapon(s,ref pt,missile,missilewt,MaxSpaceForMissile,ref MaxSpace,ref MaxBuiltCosts);	
				AddConstructWeapon(s,ref pt,am_weapon,ampwt,MaxSpaceForAntiMisWeapons,ref MaxSpace,ref MaxBuiltCosts);	
				AddConstructWeapon(s,ref pt,pd_weapon,pdswt,MaxSpaceForBombs,ref MaxSpace,ref MaxBuiltCosts);	
				// Passing MaxSpace both as the budget and by ref means the main weapon fills
				// whatever space is still free.
				AddConstructWeapon(s,ref pt,weapon,swt,MaxSpace,ref MaxSpace,ref MaxBuiltCosts);
				MaxSpace+=(pt.Class*2);//give back armor and base Equip space
				AddConstructWeapon(s,ref pt,bomb,bombwt,MaxSpace,ref MaxSpace,ref MaxBuiltCosts);	

				//Speicherung
				pt.ProductionTime=pt.Cost=MaxBuiltCosts;
	
				//BosconianSkinfix
				if(t.bPirates && bBosconian)
				{
					// For pirates with bBosconian, the version-based animation is replaced by
					// fixed ids. Round%10 picks between two looks: the first one 30% of the time
					// for class 0, and 50% for classes 1 and 2.
					pt.bSingular=true;
					switch(pt.Class)
					{
						case 0://Patrol
							if(Round%10< 3)
							{
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=992;
							}
							else 
							{
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=979;
							}
						break;
						case 1://Scout
							if(Round%10< 5)
							{	
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=898;
							}
							else 
							{
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=899;
							}
						break;
						case 2://Fighter
							if(Round%10< 5)
							{
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=978;
							}
							else 
							{
								pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=968;
							}
						break;
						case 3://Cruiser
							pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=969;
						break;
						case 4://Titan
							pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=678;
						break;
						case 5://Doomstar
							pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=708;
						break;
						default://unknown
							pt.FightAnimation=pt.WalkAnimation=pt.IdleAnimation=710;
						break;
					}
				}
				// PT.Add returns the new design's index. In the final wave, the class 4 and 5
				// indices are stored for later use.
				int ptnr=PT.Add(pt);
				if(bFinalWave)
				{
					if(pt.Class==4)
						BosconianBattleShip=ptnr;
					if(pt.Class==5)
						BosconianTitanShip=ptnr;
				}
				if(DETAIL>0)
					Report(pt.Name+" BC:"+pt.Cost);
				// The tribe read at the start is stored back into TR.
				TR[s]=t;
			}


		}

		//Erstellt ein neues Schiffsdesign
		public void ConstructNewShipTyp(int s)
		{
			// Designs are made only for non-Antaran tribes with index s of at least SpAnz. Pirates
			// get them only when bBosconian is set.
			Tribe t=(Tribe)TR[s];

			if(!t.bAntarans)
			{
				if(!t.bPirates || bBosconian)
				{
					if(s>=SpAnz)
					{	
						// The version is raised before building, so every design in this batch
						// shares the new numeral and animation set.
						t.ShipVersion++;

						if(DETAIL>0)				
							Report("New Ship Types of "+t.TribeName);

						{
							int i;
							// Classes 0 to 3 are always rebuilt. Classes 4 and 5 are rebuilt only
							// when the tribe's construction flags are set.
							for(i=0 ; i<4 ; i++)
								ConstructNewShipTypV2(s,i);

							if(t.bTitanConstruction)
								ConstructNewShipTypV2(s,4);
				
							if(t.bDoomStarConstruction)
								ConstructNewShipTypV2(s,5);							
						}
							TR[s]=t;
					}
				}
			}
		}
	}
}
