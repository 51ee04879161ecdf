/*
 * Resolves what happens when shots meet monsters or other shots, and moves bomb and ramming shots.
 * HitMonster checks a shot in S against every monster record in T by tile. It rolls the monster's
 * mobility against an attack value built from the shot type, pilot, leader and tribe bonuses, then
 * applies damage and status effects. On a kill it hands out fame, technology, leaders or new
 * ships. Flak makes one shot fight enemy fighters and missiles on its tile, round by round, until
 * one side runs out of Amount. Bomb moves a shot one tile per call, calls HitIt when it enters an
 * occupied tile, then plays an explosion by counting len below zero; all three store each changed
 * record back into its list by index.
 */
using System;
using System.Windows.Forms;
using System.Collections;
#pragma warning disable 162

namespace Tribes 
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
   /// <summary>
   /// Also compared with Thing.Typ in HitMonster, where a monster of this type has its own hit
   /// offsets and a death branch that involves leader 74.
   /// </summary>
   public const int MSGMAX=32;

		private System.Windows.Forms.Button DeathStar;
		private System.Windows.Forms.Button Borg;
   /// <summary>
   /// Values above 1 turn on the Report traces in HitMonster and Flak; Bomb traces need a value
   /// above 3.
   /// </summary>
   public int DETAIL; // 0-keine,1-pathfind,2-monster,3-fight,4-pathfind
		
	 
		/// <summary>
		/// Shots owned by tribe SpNr-1 count as this player's, which gates the local messages, news
		/// and lobby sounds.
		/// </summary>
		public int SpNr; // the player that calls the program (0-SpAnz)
		/// <summary>
		/// Fame is added for any owner, but AddScore for kill rewards is called only when the owner
		/// index is below SpAnz.
		/// </summary>
		public int SpAnz; // amount of players in game
		/// <summary>
		/// Set to 10+10*Universe.Difficulty when the Death Star dies, for example 30 at difficulty
		/// 2.
		/// </summary>
		public int FinalCountdown;

		/// <summary>
		/// Records are read out by index with a cast and, once changed, assigned back to the same
		/// index.
		/// </summary>
		public ArrayList TR  = new ArrayList(); // all the tribe records
		public ArrayList PT  = new ArrayList(); // all the peon records
		public ArrayList T   = new ArrayList(); // all the monster/things/tile records
		public ArrayList TT  = new ArrayList(); // all the tile records
		public ArrayList S   = new ArrayList(); // all the shot records
		public ArrayList STyp= new ArrayList(); // all the shot typ records
		public ArrayList L   = new ArrayList(); // all the leader typ records
		// Richtung Rechts neben Player X ist  XRechts=dirx[Player.Dir] YRechts=diry[Player.Dir]
	
      public int LoknarTyp;
      /// <summary>
      /// Peon type of the ship that CreatePeon adds once leaders 73, 74 and 75 share the local
      /// player's TrNr.
      /// </summary>
      public int NCCShipTyp;
		/// <summary>
		/// Set to 2 when a Typ MSGMAX monster is destroyed.
		/// </summary>
		public int iCellarNebula;

		/// <summary>
		/// Set true the first time a Typ MSGMAX monster dies to a shot with an owning ship; later
		/// kills skip the hire setup, astronaut and crew check.
		/// </summary>
		public bool bSpockHire; // Spock has been hired for this game

		/// <summary>
		/// Returns true when shot s passed the position test against at least one monster, hit roll
		/// or not; any match sets the shot's len to 0, and S[s] is stored back in every case.
		/// </summary>
		private bool HitMonster(int s)
		{
		 Shot Sh;
		 ShotTyp StT;

		 bool HitMonster;
		 int x,y;

		 Sh=(Shot)S[s];
		 StT=(ShotTyp)STyp[Sh.Typ];
	 
		 HitMonster=false;
		 x=Sh.x;
		 y=Sh.y;
		 // Shots with a negative owner never test against monsters, so they return false
		 // unchanged.
		 if (Sh.spOwn>=0) // do not shoot own monsters
		  {
		   // The scan does not stop at the first match, so one shot can strike several monsters in
		   // a single call.
		   for (int i=0;i<T.Count;i++)
		    {
			  Thing ThR=(Thing)T[i];
			  // Hit test in C# precedence, as written: a monster must have Amount>5 and be on the
			  // shot's tile with Typ below 6 or above 25, or be Typ 31 with the shot 1 to 4 tiles
			  // along its down-right diagonal. Typ MSGMAX (32) is a separate branch that also needs
			  // Amount>5, matched at three fixed offsets.
			  if ((ThR.Amount>5 && 
			  (ThR.X==x && ThR.Y==y &&
			  (ThR.Typ<6 || ThR.Typ>25) ||
			  (ThR.Typ==31 && ((ThR.X==x-1 && ThR.Y==y-1) ||
			                   (ThR.X==x-2 && ThR.Y==y-2) ||
					           (ThR.X==x-3 && ThR.Y==y-3) ||
					           (ThR.X==x-4 && ThR.Y==y-4))))) ||
			  (ThR.Typ==MSGMAX && ThR.Amount>5 && ((ThR.X==x-1 && ThR.Y==y-1) ||
                              (ThR.X==x-2 && ThR.Y==y+2) ||
					          (ThR.X==x-3 && ThR.Y==y+1))))
			   {
				int MonMob; int AttMob;   
				if (DETAIL>1) Report("Shot "+s+" hits Monster "+i);
				// MonMob is the monster's evasion value; e.g. Typ 3 gives 100+60=160, while types
				// 31 and up drop to 50 and are easier to hit.
				MonMob=100; // aerial
				if (ThR.Typ<6) MonMob+=ThR.Typ*20;    // more mobility for differet montypes
				
				
                if (ThR.Typ>=31) MonMob=50; // much more mobility for doomsday machine and Q

				AttMob=Sh.Attack;

				// Sets how much each beam phase or each cannon tile already flown costs in
				// accuracy; a pilot lowers it from 3 to 1.
				int TorpTarget=3;
                if (Sh.spOwn>=0 && Sh.peOwn>=0)  // exists?
                 {

                  Tribe Tsp=(Tribe)TR[Sh.spOwn];
                  Peon Sp=(Peon)Tsp.P[Sh.peOwn];
                  PeonTyp PPTyp=(PeonTyp)PT[Sp.Typ];
                  if ((bool)PPTyp.Extras[23]) TorpTarget=1; // PILOT: easier hit
                  // Applied before the beam range penalty below, so Attack 40 becomes 60 first.
                  if (StT.bBeam && (bool)PPTyp.Extras[1]) AttMob+=AttMob/2; // Pilot RayArm
			     }


					   
				if (StT.bBeam)
				 {
					// Each phase costs TorpTarget points: Attack 40 at Phase 3 gives 40+4-9=35, or
					// 41 with a pilot.
					AttMob=AttMob+4-Sh.Phase*TorpTarget;
					if (StT.wTyp==12 || StT.wTyp==16 ||
						StT.wTyp==31 || StT.wTyp==38 || StT.wTyp==30 ||
						StT.wTyp==15)
						AttMob=1000; // sure hit for PD,BH,Q,AI,Tractor,Persen,Stasis
                    if (Sh.bPD) AttMob=AttMob+25;
                    if (Sh.bCO) AttMob=AttMob+25;
                    if (Sh.bAF) AttMob=AttMob-20;
					// Set last, so it overrides the sure-hit value and the flag bonuses.
					if (StT.wTyp==8) AttMob=10; // shield beam is for help only!
				 }
				
				if (StT.bCannon)
				{
					// Range-len is the number of tiles already flown: Range 8 with len 5 costs
					// 3*3=9 points, or 3 with a pilot.
					AttMob=AttMob-(StT.Range-Sh.len)*TorpTarget;  // AutoCannnons 1 step easier
					if (Sh.bPD) AttMob=AttMob+25;
					if (Sh.bAF) AttMob=AttMob-20;
				}

					
			 	if (StT.bMissile || StT.bTorpedo)
				{
					// Replaces any beam or cannon result; evasion then depends only on the shooter
					// tribe's iScanner, e.g. level 2 gives 100-40=60.
					AttMob=250;  // 2,5 times more aim
					MonMob=100;
                    if (Sh.spOwn>=0 && Sh.peOwn>=0){
                      Tribe Tsp=(Tribe)TR[Sh.spOwn];
                      MonMob=100-Tsp.iScanner*20;  // Stealth bonus if any -20 %/lvl
                    }
				}
			
				if (StT.bBomb) 
				{

				MonMob=10;// very hard to hit ramming ships
				AttMob=100;
				}

                // Added after every override above, so these bonuses also raise the fixed 250, 100
                // and 1000 values; a class 2 weapons specialist adds 30.
                if (Sh.spOwn>=0 && Sh.peOwn>=0)
                 {
                 Tribe Tsp=(Tribe)TR[Sh.spOwn];
                 Peon Sp=(Peon)Tsp.P[Sh.peOwn];
                 if (Sp.Leader>=0)
                  {
                   LeaderTyp Ld=(LeaderTyp)(L[Sp.Leader]);
                   AttMob+=(int)Ld.FighterPilot;
                   AttMob+=(int)Ld.GalacticLore;
                  }
                   AttMob+=Sp.weaponed;
                   PeonTyp PPTyp=(PeonTyp)PT[Sp.Typ];
                   if ((bool)PPTyp.Extras[16]) AttMob+=10*(1+PPTyp.Class); // weapons specialist
                  }

				if (DETAIL>1) Report("HitMonster-1");	
                // Each side rolls RandNext on its value, and the attack lands only when its roll
                // is strictly higher, so ties miss.
                int Mob=RandNext(MonMob);
                int Att=RandNext(AttMob);

						
				if (DETAIL > 1){Report("Mob:"+Mob+"("+MonMob+")  Att:"+Att+"("+AttMob+")");} 
					
				if (Att>Mob)

				{ // do damage
				int Dam;
					// Base damage scales with the shot's Amount, e.g. a roll of 6 on an Amount 3
					// shot gives 18.
					Dam=RandNext(StT.MinDam,StT.MaxDam)*Sh.Amount;
					

					HitMonster=true;
					if (StT.bBeam)
					 {
						float fRange=100f;
						float fDam=Dam;
						if (Sh.spOwn>=0 && Sh.peOwn>=0)
						 {
						  Tribe Tsp=(Tribe)TR[Sh.spOwn];
						  Peon Sp=(Peon)Tsp.P[Sh.peOwn];
						  PeonTyp PPTyp=(PeonTyp)PT[Sp.Typ];
						  if ((bool)PPTyp.Extras[10])
						   {
							fDam*=1.5f;
							if (DETAIL>1) Report("HEF doubles dam "+fDam);
						   }
						 }
						// Falloff starts after phase 2: at Phase 6 with Loss 2.5, fRange is 90, so
						// 20 damage becomes 18. Weapon types 6, 12 and 17 lose twice as fast, and
						// type 11 or bNR shots lose nothing.
						if (Sh.Phase>2 && StT.wTyp!=11 && !Sh.bNR) // beam loses power over distance
						 {
						  float Loss=2.5f;
						  if (StT.wTyp==6 || StT.wTyp==12 || StT.wTyp==17) Loss=5f;
						  fRange=100f-(Sh.Phase-2)*Loss;
						  fDam=(float)Math.Round((double)(fDam*fRange/100f));
						  if (fDam<=0f) fDam=1f; // minimum damage is 1
						  if (DETAIL>1) Report("Beam hits:"+fDam+"(-"+(Dam-fDam)+")");
						 }
						// Applied after the range falloff, and Dam is truncated from the float
						// only after this.
						if (Sh.bEN) fDam*=4f; // Enhanced Weapons
						Dam=(int)fDam;
					 }

					if (StT.bTorpedo)
					 {
						// Tests the shot type index 54, not wTyp; with Range 10 and len 4 the
						// torpedo loses 12 points.
						if (Sh.Typ==54 && !Sh.bNR) // torp
					    {
						 Dam-=(StT.Range-Sh.len)*2; // damage is reduced over path
						 if (DETAIL>1) Report("Torpedo:"+StT.Range+" "+Sh.len);
						 if (Dam<0) Dam=1; // minimum damage is 1
					     }
				         if (Sh.bEN) Dam=Dam*4; // Enhanced Weapons
						 if (Sh.bOverloaded) Dam=Dam*2;
				     	 // Explosion size grows by one per 10 damage, e.g. 25 damage gives 3.
				     	 AddMissileExplosion(Sh.x,Sh.y,1+Dam/10);
					 }

					if (StT.bMissile)
					 {
						if (Sh.bMIRV) Dam=Dam*4; // MIRV
						AddMissileExplosion(Sh.x,Sh.y,1+Dam/10);
					 }

					if (StT.bBomb)
					 {
						AddMissileExplosion(Sh.x,Sh.y,1+Dam/10);
					 }


                    if (Sh.spOwn>=0 && Sh.peOwn>=0) // Take care of Weapon Officers
                     {
                     Tribe Tsp=(Tribe)TR[Sh.spOwn];
                     Peon Sp=(Peon)Tsp.P[Sh.peOwn];
                     if (Sp.Leader>=0)
                      {
                       LeaderTyp Ld=(LeaderTyp)(L[Sp.Leader]);
                       Dam+=(int)Ld.Ordnance;
                      }

                     // Stored absorbed energy is spent on this hit and reset to 1, and the peon
                     // record is written back into the tribe's list.
                     if (Sp.EnergyAbsorbed>1)  // Absorbter Effect
                      {
                       Dam+=(int)Sp.EnergyAbsorbed;
                       Sp.EnergyAbsorbed=1;
                       Tsp.P[Sh.peOwn]=Sp;
                      }
                     }

					// DO SOME DAMAGE !
                    if (Sh.spOwn>=0 && Sh.spOwn!=ThR.Friend-1)  // nofriends 
                     {
					    if (DETAIL > 1){Report("Monster "+i+" takes "+Dam+" damage");} 
						if (ThR.Amount<5) ThR.Amount=5;
						// Multiplies damage fivefold after Ordnance and absorbed energy have
						// already been added.
						if (StT.wTyp==31) { Dam*=5; ThR.Gyromania=50; } 
						// The status counters add up on repeated hits, except BlackHoled, which
						// records the tribe and ship only while it is 0.
						if (ThR.Typ!=5) // no ion storm
						{ 
						if (StT.wTyp==30) { ThR.Tractorized+=50; }

						if (StT.wTyp==16)
						{
						    if (ThR.BlackHoled==0)
							{
							    ThR.BlackHoled=100;
								ThR.BlackHoleTribe=Sh.spOwn;
								ThR.BlackHoleShip=Sh.peOwn;
							}
						}
						if (StT.wTyp==37) { ThR.PlasmaWebbed+=50; }
						if (StT.wTyp==38) { ThR.Stasifed+=60; }
						}
					    AddScore(x,y,Dam,StT.wTyp,0); // monsters have SP=0

						ThingTyp ThT=(ThingTyp)TT[ThR.Typ]; 
					 
                        // Only weapon types 27 and 23 hurt this type, at 100 times damage; any
                        // other damage raises Amount by Dam/2, capped at AmountMax.
                        if (ThR.Typ==32) // imperial winnings
                         { // imp gives winnings
                          if (StT.wTyp==27 || StT.wTyp==23) // Kampfstern + dimScript
                             ThR.Amount-=(Dam*100);
                          else
                           {
						    if (ThR.Amount+Dam/2>ThT.AmountMax) ThR.Amount=ThT.AmountMax;
							else ThR.Amount=ThR.Amount+Dam/2;
                           }
                         }
					    else
						{
						// The awake sound plays only on the hit that drops Amount below
						// AmountMax-10*(1+Typ): with AmountMax 200 and Typ 3 that line is 160, so
						// Amount 165 taking 10 triggers it.
						if (ThR.Amount>=(ThT.AmountMax-10*(1+ThR.Typ))
                            && (ThR.Amount-Dam<ThT.AmountMax-10*(1+ThR.Typ))) PlayFightSound(ThR.X,ThR.Y,Awake66sound);

						ThR.Amount-=Dam;
						}
                     }
                    else
					{
						if (DETAIL > 1){Report("Monster "+i+" is friendly<.");} 
					}
			     }
			  
                 // Set even when the roll missed, so callers see any position match as a
                 // collision.
                 HitMonster=true;

                    if (DETAIL > 1){Report("HitMonster-3");} 

				 // This check runs even on a missed roll, after any damage dealt in this hit
				 // test.
				 if (ThR.Amount<=5) // dead monster ?
				     {
					 if (DETAIL > 1){Report("MonsterDead "+i);}
					
					// Leaving Amount at exactly 5 fails the Amount>5 hit test, so this death
					// branch runs only once per monster.
					ThR.Amount=5;  // dead monster dont fight free morons

 					// Typ 31 only gets the message and sound; unlike other types its middle tile
 					// is not cleared below.
 					if (ThR.Typ==31) // destruction of Doomsday machine
					  {
                       if  (Sh.spOwn>=0 && Sh.peOwn>=0)
						{
						  Tribe Tsp=(Tribe)TR[Sh.spOwn];
						  AddMsg("The dreadfull Doomsday Machine has been destroyed by the forces of "+Tsp.TribeName);
						  PlayFightSound(Sh.x,Sh.y,Detonation2sound);
						}
					  } 
					else
					 {
					  if (ThR.Typ==MSGMAX) // destruction of purple nebula cloud
					  {
                       if  (Sh.spOwn>=0 && Sh.peOwn>=0)
						{ 
						   Tribe Tsp=(Tribe)TR[Sh.spOwn];
						   AddMsg("The fascinating cellar nebula has been destroyed by the forces of "+Tsp.TribeName);
						   LeaderTyp Ld=(LeaderTyp)L[74];
						   Report(Tsp.Name+" "+Ld.Name);

						   Ld.bExist=true; Ld.TrNr=Sh.spOwn;
						   // Visibility, hire counter, astronaut and crew check run only while
						   // bSpockHire is false, which this branch then sets.
						   if (!bSpockHire)
						    {
                             Ld.bVisible=true; 
						     Ld.bHired=false;  Ld.HireCtr=9;

						     Ld.bExist=true; Ld.TrNr=Sh.spOwn;
						     L[74]=Ld; bSpockHire=true; // Spock hired - special news to avoid multiple hire msg

						     if (Sh.spOwn==SpNr-1) 
							 {
							    AddMsg(LeaderRank[Ld.Typ,Ld.Rank]+" "+Ld.Name+", "+Ld.Name2+" joins you.");
							    AddNews(""+Ld.Animation+";"+Ld.Animation+";"+LeaderRank[Ld.Typ,Ld.Rank]+" "+Ld.Name+", "+Ld.Name2);
                                PlayLobbySound(CommunicatorBeepssound);
							 }


							// put an astronaut into this unit (we have a scenario)
							if (Inside(ThR.X+1,ThR.Y+1)) AddAstronaut(ThR.X+1,ThR.Y+1);

							// Look for the rest of the crew
							LeaderTyp Ld1=(LeaderTyp)L[73];
						    LeaderTyp Ld2=(LeaderTyp)L[75];
						    // The crew ship is created only for the local player and only when
						    // leaders 73, 74 and 75 share the same TrNr.
						    if (Ld.TrNr==Ld1.TrNr && Ld.TrNr==Ld2.TrNr && Sh.spOwn==SpNr-1)
						    {
							AddMsg("!!! Enterprise Crew complete: NCC-1701 ready to join your forces");
                            CreatePeon(Sh.spOwn,2013,ThR.X+1,ThR.Y,ThR.X+1,ThR.Y+1,0,NCCShipTyp,ThR.g,ThR.s,ThR.p);
						    }
						    }
					      }
							// Set outside the owner check, so it changes even when the shot has no
							// owning ship.
							iCellarNebula=2;
					     PlayFightSound(Sh.x,Sh.y,MonsterEndsound);
                         PlayFightSound(Sh.x,Sh.y,MonsterEndsound);
					  }
			    	  // Not Typ 33 or 34, so this type also reaches the middle-tile clearing
			    	  // below.
			    	  if (ThR.Typ==36) // Mjnolir Ray Cloud
					  {
                       if  (Sh.spOwn>=0 && Sh.peOwn>=0)
						{ 
						   Tribe Tsp=(Tribe)TR[Sh.spOwn];
						   AddMsg("The Ray cloud has been destroyed by the forces of "+Tsp.TribeName);
						   // Leader 73 is made visible and unhired with HireCtr 9 for the killer
						   // each time this type dies.
						   LeaderTyp Ld=(LeaderTyp)L[73];
						   Report(Tsp.Name+" "+Ld.Name);

						  Ld.bExist=true; Ld.TrNr=Sh.spOwn;
                          Ld.bVisible=true; 
						  Ld.bHired=false;  Ld.HireCtr=9;

						  L[73]=Ld;

						  if (Sh.spOwn==SpNr-1) 
							{
 							    AddMsg(LeaderRank[Ld.Typ,Ld.Rank]+" "+Ld.Name+", "+Ld.Name2+" joins you.");
							    AddNews(""+Ld.Animation+";"+Ld.Animation+";"+LeaderRank[Ld.Typ,Ld.Rank]+" "+Ld.Name+", "+Ld.Name2);
                                PlayLobbySound(CommunicatorBeepssound);
							}


							// put an astronaut into this unit (we have a scenario)
							if (Inside(ThR.X+1,ThR.Y+1)) AddAstronaut(ThR.X+1,ThR.Y+1);

							
						 }
						    
						
						  
					     PlayFightSound(Sh.x,Sh.y,Detonation1sound);
					  }
					  // Types 33 and 34 keep their middle tile; every other type except 31 has it
					  // cleared to TileIndex.None.
					  if (ThR.Typ==33 || ThR.Typ==34) // nova/nurmane
                       {
						if (ThR.Typ==33) // nova
						{
						AddNews(""+96+";"+(Universe.Players-2)+";Bye");
				    	PlayFightSound(Sh.x,Sh.y,Detonation1sound);
						}
					   }
					  else 
					   {
                         // Typ 38, or Typ 5 in apocalypse mode, gets the detonation sound instead.
                         if (ThR.Typ!=38 && !(ThR.Typ==5 && bApocalypse)) 
                          PlayFightSound(Sh.x,Sh.y,MonsterEndsound);
 					     else
                          PlayFightSound(Sh.x,Sh.y,Detonation1sound);

						 gameBoard[ThR.X,ThR.Y].Middle=TileIndex.None;
					   }
					 }
					
				 	// Typ 5 goes through the Guardian, Borg Cube or Death Star branches chosen by
				 	// bApocalypse and bEmpireStrikeBack; every other type takes the generic kill
				 	// reward.
				 	if (ThR.Typ==5)
					{
					   // Outside apocalypse mode a Typ 11 thing with Amount 1 is left on the
					   // monster's tile.
					   if (!bApocalypse)
						{ Thing ThA=new Thing();
						  ThA.Amount=1; 
						  ThA.Typ=11;
						  ThA.X=ThR.X;
						  ThA.Y=ThR.Y;
						  ThA.g=0;ThA.s=0;
						  T.Add(ThA);
						}

                       if  (Sh.spOwn>=0 && Sh.peOwn>=0)
					     {
						   if (!bApocalypse)
						    {
						     Report("!!! loknars Ship !!!");
						     Tribe Tsp=(Tribe)TR[Sh.spOwn];
						     string sWeap="";
						     // Each technology is an independent coin flip, and the Damper Field
						     // is rolled only when the Reflection Shield roll fails, so the tribe
						     // may gain any subset, including none.
						     if (RandNext(2)==0){ sWeap+="DeathRay Beam ,"; Tsp.Weapon[13]=true; }
						     if (RandNext(2)==0){ sWeap+="Particle Beam ,"; Tsp.Weapon[14]=true; }
						     if (RandNext(2)==0){ sWeap+="Spatial Compressor ,"; Tsp.Weapon[34]=true; }
						     if (RandNext(2)==0){ sWeap+="Black Hole Generator ,"; Tsp.Weapon[16]=true; }
						     if (RandNext(2)==0) { sWeap+="Reflection Shield ,"; Tsp.Extras[35]=true; }
						     else if (RandNext(2)==0) { sWeap+="Damper Field ,"; Tsp.Extras[36]=true; }
						     if (RandNext(2)==0) { sWeap+="QuantumDetonator ,"; Tsp.Extras[38]=true; }
						     if (RandNext(2)==0) { sWeap+="Xentronium armor,"; Tsp.iArmor=5; }
						     Tsp.Fame+=5000; if (Sh.spOwn<SpAnz) AddScore(ThR.X,ThR.Y,5000,99,0);
							 Tsp.BC+=1000; TR[Sh.spOwn]=Tsp;
							 // Runs after the weapon flags and tribe record are stored. CreatePeon
							 // then places the LoknarTyp ship on the monster's tile, and its
							 // result is kept as NewP for the leader below.
							 ConstructNewShipTyp(Sh.spOwn);

							 int NewP=CreatePeon(Sh.spOwn,2010,ThR.X,ThR.Y,ThR.X,ThR.Y,0,LoknarTyp,ThR.g,ThR.s,ThR.p);

						     // Loknar makes an offer 
						     if (RandNext(2)==0) // Joins me
						      {
							 	// Leader 69 joins already hired and is tied to the new ship
							 	// through TcPeNr.
							 	LeaderTyp Ld=(LeaderTyp)L[69]; 
							  	Report(Tsp.Name+" "+Ld.Name);
							    Ld.bExist=true; Ld.TrNr=Sh.spOwn;
						    	Ld.bVisible=true; Ld.bHired=true;
						    	Ld.TcPeNr=NewP;
						    	L[69]=Ld;
						    	if (Sh.spOwn==SpNr-1) AddNews(""+Ld.Animation+";"+(Universe.Players-2)+";Loknar, the last Orion");
						        PlayLobbySound(CommunicatorBeepssound);
							   	if (Inside(ThR.X+1,ThR.Y+1)) 
								    AddAstronaut(ThR.X+1,ThR.Y+1);
						      }
						     if (Sh.spOwn==SpNr-1)
						      { 
						      AddMsg("After destroying the Guardian, you find an abandoned warship that was once commanded by the last Orion, Loknar.");
						      AddMsg("On board Loknar's ship, you find knowledge of the following : "+sWeap+" and 1000 BC.");
							  } else   AddMsg("The Guardian was defeated by the "+Tsp.TribeName+" !");
						     bGuardian=false; // killed
						    }
						   else
                           {
                             if (!bEmpireStrikeBack)
                                   // Borg Cubes killed
                              { 
							   Report("BORG");
				               Tribe Tsp=(Tribe)TR[Sh.spOwn];
				               Tsp.Fame+=1000; if (Sh.spOwn<SpAnz) AddScore(ThR.X,ThR.Y,1000,99,0);
						       TR[Sh.spOwn]=Tsp;
							   // Counts other live Typ 5 things whose Friend is
							   // Universe.Players-1, skipping index i; CheckForEmpire runs when
							   // none remain.
							   int hlp=0;
							   for (int j=0;j<T.Count;j++)
							   {
							    if (j!=i) // not the module destroyed
							    { 
							    Thing ThR1=(Thing)T[j];
							    if (ThR1.Typ==5 && ThR1.Amount>5 &&
									ThR1.Friend==Universe.Players-1) hlp++;
							    }
							   }
							   if (hlp==0) 
								{
								AddMsg("All Borg Cubes destroyed !"); 
	                            CheckForEmpire();
							    }
							   else AddMsg("Borg Cube destroyed ! "+hlp+" remaining.");

                             }
                             else   // Deathstar good wars!
                              {
                               Report("DeathStar");
               				   Tribe Tsp=(Tribe)TR[Sh.spOwn];
				               Tsp.Fame+=10000; if (Sh.spOwn<SpAnz) AddScore(ThR.X,ThR.Y,10000,99,0);
                               // Marks this tribe the winner, grants Dimension Portal and weapon
                               // 35, removes leader 56 and starts FinalCountdown.
                               Tsp.bWinner=true; 
							   if (Sh.spOwn==SpNr-1)
                               {
							    AddMsg("Well done"); 
						        if (Tsp.bDimensionPortal)
						         AddMsg("In the debris of the Deathstar you find the secret of XWing Fighters.");
						        else
						         AddMsg("In the debris of the Deathstar you find the secret of Dimension Portal and XWing Fighters.");
							   }
						       Tsp.bDimensionPortal=true; 
						       Tsp.Weapon[35]=true;
						       TR[Sh.spOwn]=Tsp;

							   AddMsg("Death Star destroyed !"); 
					           LeaderTyp Ld=(LeaderTyp)L[56]; // disappear
					           Ld.bExist=false; L[56]=Ld;
							   PlayLobbySound(Empiresound);
                               DeathStarDestroyed=true;
						       AddNews(""+72+";"+(Universe.Players-2)+";Bye");
					           FinalCountdown=10+10*Universe.Difficulty; 
                              }
						   }
					     }
					}
                    else // kill one monster
					      {
						    if  (Sh.spOwn>=0 && Sh.peOwn>=0)
						     {
					          Tribe Tsp=(Tribe)TR[Sh.spOwn];
                              if (ThR.Typ==34) {Tsp.Fame+=5;if (Sh.spOwn<SpAnz) AddScore(ThR.X,ThR.Y,5,99,0);} // nurmane
                              else
						       {
						        // Reward is 500 fame, or 100+Typ*100 for types below 6, e.g. Typ 3
						        // gives 400.
						        int Scor=500; if (ThR.Typ<6) Scor=(100+ThR.Typ*100);
					            Tsp.Fame+=Scor; if (Sh.spOwn<SpAnz) AddScore(ThR.X,ThR.Y,Scor,99,0);
                                if (ThR.Typ==38) Tsp.BC+=50; // qsphere
						       }
					          TR[Sh.spOwn]=Tsp;
                              if (Sh.spOwn==SpNr-1)
					           {
					            ThingTyp ThT=(ThingTyp)TT[ThR.Typ];
                                // The thank-you message is shown only for types below 33.
                                if (ThR.Typ<33)
   			                     AddMsg("The galaxy was saved from the ravages of a "+ThT.Name+" by the quick actions of your fleet. We are all thankfull that they were capable of destroying the beast.");
					           }
						     }
					    }
						
					 }
				T[i]=ThR;
                // Any position match ends the shot, even on a missed roll.
                Sh.len=0; // dies -once it hits a monster
				}
			 }
		  }
         S[s]=Sh;
         return HitMonster;  // Hoch die Hände, wir hatten einen Zusammenstoß ...
    }

		/// <summary>
		/// Lets shot s1 duel each enemy fighter or missile shot on its tile; returns true only when
		/// s1's own Amount is used up, at which point its len is 0.
		/// </summary>
		private bool Flak(int s1)
		{
          bool Flak;

          Shot S1z=(Shot)S[s1];
          ShotTyp Stz=(ShotTyp)STyp[S1z.Typ];
	 
	      int x=S1z.x; int y=S1z.y;
          
          Flak=false;

          if (DETAIL>1) Report("Shot1Flak"); 


          for (int s2=0;s2<S.Count;s2++)
            if(s2!=s1)
             {
              Shot S2z=(Shot)S[s2];
              ShotTyp StT2z=(ShotTyp)STyp[S2z.Typ];

             // An anti-missile shot engages only missiles; other shots engage both fighters and
             // missiles.
             if (((StT2z.bFighter && !Stz.bAntiMissile) || StT2z.bMissile)) // fighters or missiles
             {

             // Only live shots of another owner on exactly the same tile are engaged.
             if (S2z.len>0  && S2z.spOwn!=S1z.spOwn &&
				 S2z.x==x && S2z.y==y) // another shot in same place
              {
              bool Go; 
              Go=true;
              // Each round costs s1 one Amount whether or not it hits, and each hit costs the
              // target one Amount; the duel ends when either reaches 0.
              while (Go)
              {
                int MonMob; 
				// Target evasion is 100 for missiles or 200 to 350 for fighters by wTyp, plus 25
				// if fast and 50 if armored, so an armored wTyp 25 fighter gives 300.
				MonMob=100; 
				if (StT2z.bFighter)
				{
				switch (StT2z.wTyp)
				  {
				   case 25: MonMob=250;break; // XWing Otter
				   case 26: MonMob=300;break; // YWing Otter
				   case 35: MonMob=350;break; // DW-2 Flaghter G
				   default: MonMob=200;break; // normal fighter
				  }
				}
				
                if (S2z.bFast) MonMob+=25;
                if (S2z.bArmored) MonMob+=50;
                int AttMob;
				AttMob=S1z.Attack;
				if (Stz.bBeam)
				 {
					// Changes S1z.Attack itself after AttMob was read, so the phase penalty
					// applies from the next round on and repeats each round.
					S1z.Attack=S1z.Attack+4-S1z.Phase*2; //3
				 }

                if (DETAIL > 1) Report("Flak-1"); 
                int Mob=RandNext(MonMob);
                if (DETAIL > 1) Report("Flak-2"); 
                int Att=RandNext(AttMob);

                if (Att>Mob)
                {
                 if (DETAIL > 1) Report("Flak-3"); 
                 int Dam=RandNext(Stz.MinDam,Stz.MaxDam)*S1z.Amount;
                    // Damage is only scored; the target loses a single Amount per hit whatever Dam
                    // is.
                    AddScore(x,y,Dam,Stz.wTyp,0); 
                 if ((S2z.Amount-=1)<=0) { Go=false; S2z.len=0; }

                 AddFlakExplosion(S2z.x,S2z.y);
                }

   			    if ((S1z.Amount-=1)<=0) { Go=false; Flak=true; S1z.len=0; }
               }
              // Both records are stored after each duel, so the next s2 sees s1's reduced Amount.
              S[s2]=S2z;
              S[s1]=S1z;

              }
             }
             }
          if (DETAIL>1) Report("Shot1FlakZ"); 
         return Flak;
		}

        /// <summary>
        /// Advances shot s by one step per call while len is positive, then plays an explosion over
        /// nine more calls as len counts from 0 down to -10.
        /// </summary>
        public void Bomb(int s)
		{ // Bombs or Ramming - demo it
         Shot Sh;
         ShotTyp StT;

		 int dx,dy;
		 int dir;
		 int frame;

         Sh=(Shot)S[s];
         StT=(ShotTyp)STyp[Sh.Typ];

		
         if (Sh.len>0)
         {
            if (DETAIL>3) Report("Bomb"+s+" X"+Sh.x+"Y"+Sh.y+"DX"+Sh.dx+"dy"+Sh.dy);
            // Clears the previous sprite from the current tile before moving; fogged tiles are
            // never drawn or cleared.
            if (!IsFog(Sh.x,Sh.y)) gameBoard[Sh.x,Sh.y].Foreground=TileIndex.None;

			dx=Sh.dx;
			dy=Sh.dy;
			
			// A shot flagged bPeon ends at once, without moving or drawing.
			if (Sh.bPeon) // heros can be bombed
			  {
			   if (DETAIL>3) Report("!! Bomb on Peon !!!");
			   Sh.len=0;
			   S[s]=Sh;
                   return; 
			  } 
			
			 // Sh.dx and Sh.dy are passed to GetDir as the target. On -1, len becomes 1 and the
			 // shot is placed at dx,dy, so its flight ends in this call.
			 dir=GetDir(Sh.x,Sh.y,dx,dy);
			 if (dir==-1) Sh.len=1; // ziel blockiert nicht losfliegen
			 else
			  {
				dx=Sh.x+dirx[dir];
				dy=Sh.y+diry[dir];
				Sh.dir=dir;
			  }
			
            Sh.x=dx;Sh.y=dy;
            S[s]=Sh;
            // HitIt may change the stored record, so it is read back from S before continuing.
            if (gameBoard[dx,dy].Middle!=TileIndex.None) 
                 HitIt(s); // Detonate on Foe ! , lost move at flak

                 Sh=(Shot)S[s];
             // The decrement counts this step; once len drops below 0 nothing is drawn, and the
             // next call starts the explosion.
             if (--Sh.len>=0)
             {
	             frame=(int)StT.Animation;
				 if (Sh.Amount>0)
				  {
					// The sprite offset follows Amount, capped at 9: Amount 3 uses Animation+2,
					// Amount 15 uses Animation+9.
					if (Sh.Amount<11) frame+=Sh.Amount-1; else frame+=9;
				  } 

                 if (!IsFog(Sh.x,Sh.y)) gameBoard[Sh.x,Sh.y].Foreground=(TileIndex)frame;
             }
         }
         else if (Sh.len>-9) // BigBoom
             {
              // Each call lowers len by one. At -1 the bomb tile is cleared and frame 30 is drawn
              // on the tile up and right, and -2 to -8 draw frames 31 to 37 there. At -9 that tile
              // is cleared and len set to -10, so no later call enters this branch.
              switch (--Sh.len)
                 {
                 case -9: if (!IsFog(Sh.x,Sh.y) && Inside(Sh.x+1,Sh.y-1)) gameBoard[Sh.x+1,Sh.y-1].Foreground=TileIndex.None;
                          Sh.len=-10; break; 
				 case -1: if (!IsFog(Sh.x,Sh.y)) gameBoard[Sh.x,Sh.y].Foreground=TileIndex.None;
						  // Fog is checked on the bomb's own tile, not on the neighbouring tile
						  // being drawn.
						  if (!IsFog(Sh.x,Sh.y) && Inside(Sh.x+1,Sh.y-1)) gameBoard[Sh.x+1,Sh.y-1].Foreground=(TileIndex)(29-(Sh.len));
						  break;
				 default: if (!IsFog(Sh.x,Sh.y) && Inside(Sh.x+1,Sh.y-1)) gameBoard[Sh.x+1,Sh.y-1].Foreground=(TileIndex)(29-(Sh.len));
						  break;
                 }
             }
        // Also stores the record when len is -10 or lower and nothing changed.
        S[s]=Sh;        
       }

	}
}
