/*
 * Steers a Peon of one Tribe toward, or against, entries of a TownCenter list, with each tribe
 * read from TR by index. Look4FoodTC and Look4HungryTC pick the living own entry with the largest
 * FreighterFood or FreighterHungry and point the peon's s, g, p, DX and DY at it with a new
 * Status. Close2Market and Close2TC test whether the peon stands within one tile of a matching
 * living entry. FightTC treats the peon's EnemyTribe and EnemyPeon as an index into the enemy's
 * TownCenter list, fires at most one weapon per call, then may capture, blockade or poison that
 * entry. Changed values are stored back into their lists.
 */
using System;
using System.Timers;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Tribes
{
public partial class ClientGUI1 : System.Windows.Forms.Form
{
                      
/*************************************************************************/      
   public  bool Look4FoodTC(int s, int p)
   { bool Ret;
     int n, j;
     int max;
     Tribe T1;
     int Alpha;
     TC TownC1;
     Peon Peo1;

       Ret = false;
       // Because max starts at 0, an entry whose FreighterFood is 0 or less is never chosen. If no
       // entry is chosen, Alpha stays -1 and Ret stays false.
       max = 0;
       T1 = (Tribe)TR[s];
       Alpha = -1;
       for(n=0; n<T1.TownCenter.Count; n++)
         {  TownC1 = (TC)T1.TownCenter[n];
            // The strict > keeps the first of equal values, so with FreighterFood 4, 7, 7 the
            // entry at index 1 wins. max holds the value cast to int, so if the field holds
            // fractions, a later 3.5 beats an earlier 3.7 that was stored as 3.
            if(TownC1.Live > 0 && TownC1.FreighterFood > max)
            { max = (int) TownC1.FreighterFood;
              Alpha = n;
              Ret = true;
            }
         }
       if(Alpha >= 0)
       { 	 
          Peo1 = (Peon)T1.P[p];
	      j = Peo1.Typ;
			
	      TownC1 = (TC)T1.TownCenter[Alpha];
	      if(DETAIL > 0) Report(Peo1.Name + " of " + T1.TribeName + " otw Food "
	                  + TownC1.Name + " " + TownC1.X + "-" + TownC1.Y);	  
          // Status 3, together with the entry's s, g, p and its X, Y as DX, DY, sends the peon to
          // this entry; Look4HungryTC uses Status 5 the same way.
          Peo1.Status = 3;	      
	      Peo1.s = TownC1.s;
	      Peo1.g = TownC1.g;
	      Peo1.p = TownC1.p;
	      Peo1.DX = TownC1.X;
	      Peo1.DY = TownC1.Y;
	      // The peon and tribe are stored back into P and TR so the change holds even if the casts
	      // gave copies of value types.
	      T1.P[p] = Peo1;	   
	      TR[s] = T1;	   
       }else{
	      Peo1 = (Peon)T1.P[p];
	      if(DETAIL > 1) Report(Peo1.Name + " of " + T1.TribeName + " no FoodTC found ! ");
	   }
	   return Ret;  
     }  	 

/*************************************************************************/      
   public  bool Look4HungryTC(int s, int p)
   { bool Ret, Engaged;
     int n, m, j;
     int max;
     Tribe T1;
     int Alpha;
     TC TownC1;
     Peon Peo1, Peo2;

       Ret = false;
       max = 0;
       T1 = (Tribe)TR[s];
       Alpha = -1;
       for(n=0; n<T1.TownCenter.Count; n++)
         {  TownC1 = (TC)T1.TownCenter[n];
            // An entry qualifies only if no other living peon with Engines above zero and Typ 3
            // already shares its s, g and p. The m != p test keeps the moving peon from blocking
            // itself.
            if(TownC1.Live > 0 && TownC1.FreighterHungry > max)
            {   
               Engaged = false;
               for(m=0; m<T1.P.Count; m++)
               {  if(m != p)
                  {  Peo2 = (Peon)T1.P[m];
                     if(Peo2.Live > 0 && Peo2.Engines > 0 && Peo2.Typ == 3
                        && Peo2.g==TownC1.g && Peo2.s==TownC1.s && Peo2.p==TownC1.p)
                         Engaged = true;
                  }  
               }
               // An engaged entry leaves max unchanged, so a lower but free entry later in the
               // list can still be chosen.
               if(!Engaged)
               {
                  max = (int) TownC1.FreighterHungry;
                  Alpha = n;
                  Ret = true;
               }
            }
         }
       if(Alpha >= 0)
       { 	 
          Peo1 = (Peon)T1.P[p];
	      j = Peo1.Typ;
			
	      TownC1 = (TC)T1.TownCenter[Alpha];
	      if(DETAIL > 0) Report(Peo1.Name + " otw Hungry " + TownC1.Name + " " + TownC1.X + "-" + TownC1.Y);	  

	      Peo1.Status = 5;	      
	      Peo1.s = TownC1.s;
	      Peo1.g = TownC1.g;
	      Peo1.p = TownC1.p;
	      Peo1.DX = TownC1.X;
	      Peo1.DY = TownC1.Y;
	      T1.P[p] = Peo1;	   
	      TR[s] = T1;	   
       }else{
	      Peo1 = (Peon)T1.P[p];
	      if(DETAIL > 1) Report(Peo1.Name + " of " + T1.TribeName + " no HungryTC found ! ");
	   }
	   return Ret;  
     }  	 
     

/*************************************************************************/      
   public  bool Close2Market(int s, int pnr)
   { bool Ret;
     int n, j;
     Tribe T1;
     Peon Peo1;
     int x1, x2, y1, y2;
     TC TownC1;
     int i1, i2, j1, j2;
     
      Ret = false;
      
      T1 = (Tribe)TR[s];
      Peo1 = (Peon)T1.P[pnr];
      j = Peo1.Typ;
      x1 = Peo1.X;
      y1 = Peo1.Y;
      for(n=0; n<T1.TownCenter.Count; n++)
      {
         TownC1 = (TC)T1.TownCenter[n];
         if(TownC1.Live > 0 && TownC1.Typ == 26)
         {
            i1 = 2;
            i2 = i1;
            x2 = TownC1.X - i1;
            y2 = TownC1.Y - i2;
            j1 = TownC1.X + +i1;
            j2 = TownC1.Y + +i2;
            // The open bounds leave a 3 by 3 square: for an entry at (10, 10), the peon's X and Y
            // must each be 9, 10 or 11. Ret stays true once any entry matches.
            if(x1 > x2 && x1 < j1 && y1 > y2 && y1 < j2)
               Ret = true;
         }
      }
      
   return Ret;
}

/*************************************************************************/      
   public  bool Close2TC(int s, int pnr, bool bResFull, bool bPopulate)
   { bool Ret;
     int n, j;
     Tribe T1;
     Peon Peo1;
     int x1, x2, y1, y2;
     TC TownC1;
     int i1, i2, j1, j2;
     
      Ret = false;
      
      T1 = (Tribe)TR[s];
      Peo1 = (Peon)T1.P[pnr];
      j = Peo1.Typ;
      x1 = Peo1.X;
      y1 = Peo1.Y;
      for(n=0; n<T1.TownCenter.Count; n++)
      {
         TownC1 = (TC)T1.TownCenter[n];
         // Any living entry counts except those of Typ 3, using the same 3 by 3 test as
         // Close2Market.
         if(TownC1.Live > 0 && TownC1.Typ != 3)
         {
            i1 = 2;
            i2 = i1;
            x2 = TownC1.X - i1;
            y2 = TownC1.Y - i2;
            j1 = TownC1.X + +i1;
            j2 = TownC1.Y + +i2;
            if(x1 > x2 && x1 < j1 && y1 > y2 && y1 < j2)
            { Ret = true;
              TR[s] = T1;
            }
         }
      }
      
   return Ret;
}
/****************************************************************************/      
   public  void FightTC(int s, int p)
   { int n;
     int Dir1;
     bool LockN;
     bool Shoot;
     float w;
     Weapon Weap1;
     int sh;
		     
     int d;
     Tribe T1, T2;
     Peon Peo1;
     PeonTyp PeonTyp1;
     int x1, x2, y1, y2;
     TC TownC1, TownC2;
     TCTyp TCTyp1;
     WeaponTyp WTyp;
     ShotTyp STyp1;
     int range;
   
      T1 = (Tribe)TR[s];
      Peo1 = (Peon)T1.P[p];
      // Being in combat resets BoredCtr on every call, and again for each weapon that passes the
      // filter below.
      Peo1.BoredCtr = 0;
      PeonTyp1 = (PeonTyp)PT[Peo1.Typ];
      
      // When MissileDefenseFire returns true, LockN skips every weapon in the loop below. LockN is
      // also set once a weapon fires, so at most one weapon shoots per call.
      LockN = MissileDefenseFire(s, p);
      T2 = (Tribe)TR[Peo1.EnemyTribe];
      // An index outside the enemy's TownCenter list, or a dead entry, makes the peon look for a
      // new enemy instead.
      if(Peo1.EnemyPeon >= 0 && Peo1.EnemyPeon < T2.TownCenter.Count)
      {
         TownC1 = (TC)T2.TownCenter[Peo1.EnemyPeon];
         TCTyp1 = (TCTyp)TCT[TownC1.Typ];
         if(TownC1.Live > 0)
         {   
             for(n=0; n<Peo1.Weapon.Count; n++)
             { 
                 Weap1 = (Weapon)Peo1.Weapon[n];
                 WTyp = (WeaponTyp)WT[Weap1.wTyp];
                 STyp1 = (ShotTyp) STyp[Weap1.Typ];
                 // Permanent beams, anti-missile, missile, fighter and torpedo shots, and weapon
                 // types 16, 37 and 38, are never fired from this loop.
                 if(!LockN && !WTyp.bPermanentBeam && !STyp1.bAntiMissile && !STyp1.bMissile
                	 && !STyp1.bFighter && !STyp1.bTorpedo 
                     && Weap1.wTyp != 16 && Weap1.wTyp != 37 && Weap1.wTyp != 38)
                 {  
	                Peo1.BoredCtr = 0;
	                Dir1 = GetDir(Peo1.X, Peo1.Y, TownC1.X, TownC1.Y);
	            	// The peon turns to face the entry only if GetDir gives a direction and
	            	// StandStill returns true.
	            	if(Dir1 >= 0 && StandStill(s, p))
	            		Peo1.Dir = Dir1;
	                x1 = Peo1.X;
	                x2 = TownC1.X;
	                y1 = Peo1.Y;
	                y2 = TownC1.Y;
	                range = Weap1.Range;
	                // Extras[20] sets any bomb's range to 12. Extras[28] adds half to a beam's
	                // range by integer division, so 5 becomes 7 and 8 becomes 12.
	                if((bool)PeonTyp1.Extras[20] && WTyp.bBomb)
	                	range = 12;
	                if((bool)PeonTyp1.Extras[28] && WTyp.bBeam)
	                	range = range + range/2;
	                // The range test is a square: with range 4 and the entry at (20, 20), any peon
	                // X and Y from 16 to 24 is in range.
	                if(x1 >= x2 - range && x1 <= x2 + range && y1 >= y2 - range && y1 <= y2 + range)
	                {
	                	T1.Battletx = Peo1.X;
	                	T1.Battlety = Peo1.Y;
	                	T1.BattleRound = Round;
	                    Shoot = true;
	  	                if(Dir1 >= 0)
	 	                { w = 0.0F;
		                  // w is the gap between bearing dirz[Dir1] and the peon's Angle, folded
		                  // into 0 to pi. For example, 5.5 and 0.5 radians give 2 pi minus 5,
		                  // about 1.28.
		                  if(Dir1 >= 0) w = Math.Abs(dirz[Dir1] - Peo1.Angle);
		                  if(w > Math.PI) w = (float)(2.0 * Math.PI - w);
		                  Shoot = false;
		                  // Arc 0 fires only within 45 degrees of the facing, arc 1 within 135,
		                  // arc 2 only beyond 135, arc 3 anywhere outside the front 45, and any
		                  // other arc always. If GetDir gave no direction, Shoot stays true.
		                  switch(Weap1.Arc)
		                  { case 0: if(w < 0.7853981633974483) Shoot = true; break;
		                    case 1: if(w < 2.356194490192345) Shoot = true; break;
		                    case 2: if(w > 2.356194490192345) Shoot = true; break;
		                    case 3: if(w > 0.7853981633974483) Shoot = true; break;
		                    default: Shoot = true; break;
		                  }
	                    }   
	                    // A weapon still reloading does not set LockN, so the loop moves on to the
	                    // next weapon.
	                    if(Weap1.Reload <= 0)
	                    {   if(Shoot && !WTyp.bAntiMissile && !Weap1.bDisabled)
	                        {   sh = 1;
	                            // Extras[26] halves each reload set below by integer division, so
	                            // MaxReload 9 gives 4.
	                            if((bool)PeonTyp1.Extras[26]) sh = 2;
	                            // With bAF, Reload2 counts 1, 2, 3 and only the third shot sets
	                            // Reload. Up to three shots can therefore fire on successive calls
	                            // before a reload of MaxReload / sh starts.
	                            if(Weap1.bAF)
	                            { if((Weap1.Reload2 = Weap1.Reload2 + 1) > 2)
	                              {  Weap1.Reload2 = 0;
	                                 Weap1.Reload = WTyp.MaxReload / sh;
	                              }	
	                            }else{
	                               // Extras[21] lets two shots go with no wait, then sets a
	                               // doubled reload: MaxReload 10 with sh 1 gives 20.
	                               if((bool)PeonTyp1.Extras[21])
	                               {
						              if((Weap1.Reload2 = Weap1.Reload2 + 1) > 1)
						              {  Weap1.Reload2 = 0;
						                 Weap1.Reload = 2 * WTyp.MaxReload / sh;
						              }	
	                               }else{
	                                  Weap1.Reload = WTyp.MaxReload / sh;
	                               }
	                            }	                                
				    	    Peo1.Animation = PeonTyp1.FightAnimation;
				    	    Peo1.AnimationCtr = 0;
	                    	// A weapon with Range 0 or less still starts its reload and animation
	                    	// but creates no shot.
	                    	if(Weap1.Range > 0)
	                        {   if(DETAIL > 1) Report(Peo1.Name + " shots " + TownC1.Name);
				                NewShot(Weap1.Typ, Peo1.X, Peo1.Y, TownC1.X, TownC1.Y
				                 , Weap1.Range, false, s, p
				                 , Weap1.Amount, false, false,
				                 Weap1.bPD, Weap1.bCO, Weap1.bAP, Weap1.bSP, Weap1.bNR, Weap1.bAF, Weap1.bEN, 
				                 Weap1.bArmored, Weap1.bECCM, Weap1.bEG, Weap1.bFast, Weap1.bMIRV, Weap1.bOverloaded);
			                    PlayFightSound(Peo1.X, Peo1.Y, WTyp.AttackSound);
			                    if(WTyp.bMissile)
			                        Weap1.MissilesNow--;
	                        }
	                        LockN = true; 
	                    }
	                    Peo1.Weapon[n] = Weap1;
	                    }
	                  }     
	                }    
	            }    
	            
	           
	            // Mind control needs a telepathic attacker facing a non-telepathic tribe and a
	            // peon with Class 2 or more, Typ above 4 and engines. The entry must lack
	            // Buildings 2, 3, 4 and 59, and the peon must be within 3 tiles on each axis.
	            if(T1.Telepathic && !T2.Telepathic && PeonTyp1.Class >= 2 && Peo1.Typ > 4
	             && PeonTyp1.Engines > 0 && (bool)TownC1.Building[2] == false && (bool)TownC1.Building[3] == false
	             && (bool)TownC1.Building[4] == false && (bool)TownC1.Building[59] == false
	              && Peo1.X >= TownC1.X-3 && Peo1.X <= TownC1.X+3
	              && Peo1.Y >= TownC1.Y-3 && Peo1.Y <= TownC1.Y+3)
	            {   Report(TownC1.Name + " was taken by " + T1.TribeName + " with Mind Control.");
	                // The message list gets the news only when s or the enemy tribe equals SpNr -
	                // 1.
	                if(SpNr-1 == s || SpNr-1 == Peo1.EnemyTribe) 
	               	 AddMsg(TownC1.Name + " was taken by " + T1.TribeName + " with Mind Control.");
	                // CreateTC adds slot d at the end of the attacker's list. TownC2 is then set
	                // to the captured entry, its invasion and ground-combat flags are cleared, and
	                // it is stored in slot d.
	                d = CreateTC(s, T1.TownCenter.Count, 
	                  		TownC1.X, TownC1.Y, 0);
				    TownC2 = (TC)T1.TownCenter[d];
				    TownC2 = TownC1;
		            // The attacker gains 200 Fame, and AddScore is called only when s is below
		            // SpAnz.
		            T1.Fame += 200;
				  	if(s < this.SpAnz) this.AddScore(TownC1.X, TownC1.Y, 200, 99, 0);
				    TownC2.iInvasionMarines = 0;
				    TownC2.bGroundCombat = false;
				    TownC2.bRepeat = false;
				    T1.TownCenter[d] = TownC2;
				    TownC1.Live = 0;
				    T2.TownCenter[Peo1.EnemyPeon] = TownC1;
				    PlayFightSound(TownC2.X, TownC2.Y, Cloaksound);	
	                TR[Peo1.EnemyTribe] = T2;
	            }
	            
	            
	            // The checks below still run on TownC1 after a capture. A peon within 15 tiles on
	            // each axis raises Blockaded to 20 whenever it is lower. The sound plays only if
	            // Building 62 is present and Blockaded was exactly 0.
	            if(TownC1.Blockaded < 20)
	            {  if(Peo1.X >= TownC1.X-15 && Peo1.X <= TownC1.X+15
	                && Peo1.Y >= TownC1.Y-15 && Peo1.Y <= TownC1.Y+15)
	               {
	                   if((bool)TownC1.Building[62] && TownC1.Blockaded == 0)
	                   	PlayFightSound(TownC1.X, TownC1.Y, this.MOMsound);	
				       TownC1.Blockaded = 20;
					   T2.TownCenter[Peo1.EnemyPeon] = TownC1;
					   TR[Peo1.EnemyTribe] = T2;
				   }						
	            }      
	            // Extras[12] poisons for 5 and Extras[17] for 20, only within 3 tiles and only
	            // when Poisened is 0 or less. A peon with both gives 5, because the second check
	            // then sees Poisened already at 5.
	            if((bool)PeonTyp1.Extras[12])
	            { if(TownC1.Poisened <= 0)
				       if(Peo1.X >= TownC1.X-3 && Peo1.X <= TownC1.X+3
				        && Peo1.Y >= TownC1.Y-3 && Peo1.Y <= TownC1.Y+3)
			                    { 
			                      T1.bUsedBWeapons = true;
			                      TownC1.Poisened = 5;
					              T2.TownCenter[Peo1.EnemyPeon] = TownC1;
					            }						
	            }
	            if((bool)PeonTyp1.Extras[17])
	            { if(TownC1.Poisened <= 0)
				       if(Peo1.X >= TownC1.X-3 && Peo1.X <= TownC1.X+3
				        && Peo1.Y >= TownC1.Y-3 && Peo1.Y <= TownC1.Y+3)
			                    { 
			                      T1.bUsedBWeapons = true;
			                      TownC1.Poisened = 20;
					              T2.TownCenter[Peo1.EnemyPeon] = TownC1;
					            }						
	            }
	            
	            // Peon changes, including weapon reloads and a new Dir, are stored back with the
	            // tribe.
	            T1.P[p] = Peo1;
	            TR[s] = T1;
	           }else{
	            Look4NearestEnemy(s, p);  // target is gone
	         }
      }else{
         Look4NearestEnemy(s, p);
      }
   }
}

}
