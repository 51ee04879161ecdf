/*
 * Issues fleet orders for computer-controlled tribes, builds the table of upgrade types, and picks
 * a color for research dials. KIGeneral4 derives a target tribe index from the round number on
 * each call. When that index is another tribe, it may call KI4Attack. When the index is the
 * caller's own tribe, it may send idle ships to a grid around the tribe's hunt point instead.
 * KI4Attack first sends qualifying ships straight at enemy town centers in range; only if none
 * were sent does it ask Look4ClosestEnemyTC for a target and spread ships in a grid around the
 * battle point. InitUpgradeTyp appends 66 entries to UT, so each entry's list position is its
 * index, and it sets ShipOffset to the final count.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
       /// <summary>
       /// Orders ships of tribe NPCNr against tribe d2 in one of two ways. In the first, ships go
       /// directly at any live town center of d2 that InRange accepts. In the second, a fallback
       /// used only when the first sent nothing, ships are sent to the town center found by
       /// Look4ClosestEnemyTC or placed in a grid around tr.Battletx/Battlety. It reports the
       /// number of orders when more than one was given.
       /// </summary>
       public void KI4Attack(int NPCNr, int d2)
       {
          Tribe tr = (Tribe)TR[NPCNr];
          // The first town center's coordinates only seed tx and ty, which Look4ClosestEnemyTC
          // later receives by reference.
          TC t = (TC)tr.TownCenter[0];
          int tx = t.X;
          int ty = t.Y;
          // ctr counts the orders given; in the fallback it also numbers the grid slot of each
          // ship. cc records whether any direct town center attack was ordered.
          int ctr = 0;
          bool cc = false;

          Tribe tr2 = (Tribe)TR[d2];
          for (int c2=0; c2<tr2.TownCenter.Count; c2++)
          {
             TC t2 = (TC)tr2.TownCenter[c2];
             // Indices 2, 3, 4 and 59 of Building match the positions of Starbase, Battlestation,
             // Starfortress and Mind Shield in the list InitUpgradeTyp builds. A town center is
             // attacked only if all four flags are false, it has Live above 0, and InRange accepts
             // it.
             if (t2.Live > 0 && InRange(NPCNr, 0, t2.X, t2.Y) 
                && !((bool)t2.Building[2]) 
                && !((bool)t2.Building[3]) 
                && !((bool)t2.Building[4]) 
                && !((bool)t2.Building[59]))
             {
                // attack TC - Commandship * Flagship
                for (int i = 0; i < tr.P.Count; i++)
                {
                   Peon p = (Peon)tr.P[i];
                   PeonTyp pt = (PeonTyp)PT[p.Typ];
                   // Typ > 4 leaves out types 0 to 4, which the fallback below treats as not
                   // moving or as type 2. The ship must also have engines, both on the ship and in
                   // its PT entry, be alive, stand still with Status 1, and have a PT Class above
                   // 1.
                   if (pt.Engines > 0 && p.Engines > 0 && p.Live > 0 && p.Status == 1 && StandStill(NPCNr, i) && p.Typ > 4 && pt.Class >1)
                   {
                      p.DX = (int) t2.X;
                      // ResX and ResY keep the ship's starting position while DX and DY point at
                      // the town center.
                      p.ResX = p.X;
                      p.DY = (int) t2.Y;
                      p.ResY = p.Y;
                      p.EnemyTribe = d2;
                      // Negative values mark a town center rather than a peon; the minus one keeps
                      // index 0 distinct from peon 0. For example, c2 = 0 gives -1 and c2 = 3
                      // gives -4.
                      p.EnemyPeon = - c2-1;	// - for TC
                      // Once Status is 102, the Status == 1 test fails for this ship, so a ship is
                      // ordered only against the first qualifying town center in the loop.
                      p.Status = 102;
                      p.Stance = 3;
                      // The changed peon is stored back into tr.P at the same index.
                      tr.P[i] = p;
                      ctr++;
                      cc = true;
                      if (TEST > 0)
                      {
                         Report("Blitz on:" + t2.Name);
                      }
                   }
                }
             }
          }

          // The fallback runs only if no direct attack was ordered, so ctr is still 0 here. After
          // the call, tx is used as an index into TR and ty as an index into that tribe's
          // TownCenter list, not as coordinates.
          if (!cc && Look4ClosestEnemyTC(NPCNr, d2, ref tx, ref ty))
          {
             Tribe tr3 = (Tribe)TR[tx];
             TC t2 = (TC)tr3.TownCenter[ty];
             // The qualifying ships are counted in a first pass so that the grid size is known
             // before any ship is placed. The count covers every type, including those the switch
             // below leaves in place.
             int ctr3 = 0;
             for (int i = 0; i < tr.P.Count; i++)
             {
                Peon p = (Peon)tr.P[i];
                // A living ship with engines and status 100 counts even while it moves.
                if (p.Engines > 0 && p.Live > 0 && (p.Status == 1 && StandStill(NPCNr, i) || (p.Status == 100)))
                   ctr3++;
             }

             for (int i = 0; i < tr.P.Count; i++)
             {
                Peon p = (Peon)tr.P[i];
                // This uses the same filter as the counting pass.
                if (p.Engines > 0 && p.Live > 0 && (p.Status == 1 && StandStill(NPCNr, i) || (p.Status == 100)))
                {
                   switch (p.Typ)
                   {
                      //////// Orbital Structures no move System Defense
                      case 0: break;
                      case 1: break;
                      case 3: break;	
                      case 4: break;	// no move
                      // A type 2 ship is sent onto the target town center itself, unless that town
                      // center's Typ is 3.
                      case 2:  // Command Ship
                         //there is a station there or its already captured
                         if (t2.Typ == 3)
                            break;

                         // The target's g, s and p values are copied to the ship along with its
                         // coordinates.
                         p.g = t2.g;
                         p.s = t2.s;
                         p.p = t2.p;

                         // DX/DY and ResX/ResY are all set to the target, so the start and end
                         // points match.
                         p.DX = p.ResX = t2.X;
                         p.DY = p.ResY = t2.Y;
                         // Status 8 takes the ship out of both the Status 1 and Status 100 filters
                         // for later passes.
                         p.Status = 8;
                         tr.P[i] = p;
                         // Type 2 ships also increment ctr, so each one uses up a grid slot that
                         // the next default ship would otherwise take.
                         ctr++;
                         break;
                      default:
                         //choose a "ring" of attack, by negating the 3D structure 
                         //(assume a "top down view")
                         //The ring becomes smaller when there are less ships to occupy them
                         int ring_size = (int) Math.Sqrt(ctr3);
                         if (ring_size < 2)//a lower limit
                            ring_size = 2;
                         // The column is ctr modulo the side and the row is (ctr / side) modulo
                         // the side, with cells 2 units apart. With side 3, ctr 4 lands at (+2,
                         // +2), and ctr 9 wraps back to (+0, +0), sharing a cell with ctr 0.
                         p.DX = (int)tr.Battletx + ((ctr % (ring_size)) * 2);
                         p.DY = (int)tr.Battlety + (((ctr / (ring_size)) % ring_size) * 2);
                         // A ship that arrived with Status 100 is set back to 1, and its Stance is
                         // set to 2.
                         p.Status = 1;
                         p.Stance = 2;
                         tr.P[i] = p;
                         ctr++;
                         break;				// alle
                   }
                }
             }
          }
          // A single order produces no report.
          if (ctr > 1)
          {
             Report("Attack with "+ctr+" ships");
          }
       }

       /// <summary>
       /// Called with a tribe index; it runs at most one of two behaviors per call. The attack
       /// needs d1 to differ from NPCNr, while the hunt needs d1 to equal it. Neither BattleRound
       /// nor HuntRound is written here, so once a round gap has passed, its check keeps passing on
       /// later calls.
       /// </summary>
       public void KIGeneral4(int NPCNr)
       {
          Tribe tr = (Tribe) TR[NPCNr];
          /////////// Try to take over a TC
          int d1=Round/10%(Universe.Players-1);             // attack only 1 specific ememy at all times 
          // An attack is considered only once more than 50 rounds have passed since
          // tr.BattleRound.
          if ((tr.BattleRound + 50) < (int)Round)
          {
             Tribe tr2 = (Tribe)TR[d1];

             // An Antaran tribe is skipped unless it is the winner. The target must also be
             // another tribe whose Diplomacy entry has Stance 5.
             if (!((tr2.bAntarans && !tr2.bWinner)))
                 if (d1 != NPCNr)
                    if (((DiplomacyTyp)tr.Diplomacy[d1]).Stance == 5)
                       KI4Attack(NPCNr, d1);
          }  

          ////////// Hunt an Opponent 
          if ( (d1==NPCNr) && (Round>200) && (tr.HuntRound+100)<(int)Round)
          {
             //////// count ships that can hunt
             int count=0;
             for (int i=0; i<tr.P.Count; i++)
             {
                Peon p=(Peon)tr.P[i];
                if (p.Engines>0 && p.Live>0 && (p.Status==1 && StandStill(NPCNr, i) || (p.Status==100)))
                   count++;
             }
             // The hunt starts only with at least 6 qualifying ships.
             if (count>5)		// flight more than 5 ships 
             {
                Report("Big Hunt "+tr.TribeName);

                //// ok hunt 
                for (int i=0; i<tr.P.Count; i++)
                {
                   Peon p=(Peon)tr.P[i];
                   if (p.Engines>0 && p.Live>0 && (p.Status==1 && StandStill(NPCNr, i) || (p.Status==100)))
                   {
                      switch(p.Typ)
                      {
                         //////// Orbital Structures no move
                         case 0: break;
                         case 1: break;
                         case 2: break;
                         case 3: break;
                         case 4: break;

                         // The grid side comes from count, the same way KI4Attack derives it from
                         // ctr3. Types 0 to 4, including type 2, stay put during a hunt.
                         default	: int ring_size = (int)Math.Sqrt(count);
                                   if (ring_size < 2) ring_size = 2;
                                   // ctr is not declared in this method. Slot numbers therefore
                                   // start from the value it already holds, and the increments
                                   // remain after the method returns. The grid is centered on
                                   // tr.Hunttx/Huntty.
                                   p.DX = tr.Hunttx + ((ctr % (ring_size))*2);
                                   p.DY = tr.Huntty + (((ctr / (ring_size))% ring_size)*2);
                                   p.Status = 1;
                                   p.Stance = 2;
                                   tr.P[i] = p;
                                   ctr++;
                                   break;	// alle
                      }
                   }
                }
             }
          }
       }

      /// <summary>
      /// The order of the UT.Add calls fixes each entry's index, and other code can index by
      /// position, as the 46 and 47 markers and Building indices 2, 3, 4 and 59 in KI4Attack show.
      /// There are 66 Add calls; inserting or removing one shifts every later index and changes
      /// ShipOffset.
      /// </summary>
      public void InitUpgradeTyp()
      {
         // A single ut is reused for every entry, and its fields are reassigned before each Add.
         UpgradeTyp ut = new UpgradeTyp();

         ut.Name = "Trade Goods";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Converts production into BC";
         // Maintenance is not assigned for the first two entries, so they take whatever value ut
         // holds from its constructor.
         ut.Duration = 0;
         UT.Add(ut);

         ut.Name = "Spy";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Trains a number of spies that you can either use as defensive agents or active spies to steal technology or sabotage enemy installations.";
         ut.Duration = 100;
         UT.Add(ut);

         ut.Name = "Starbase";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Armed orbital plattform used to service military ships. They are equipped with extensive weaponry, the best available scanner with a +2 scanning range bonus and a star dock capable of building ships larger than destroyers.";
         ut.Duration = 400;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Battlestation";
         ut.cat = 0;
         ut.lvl = 4;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 1000;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Starfortress";
         ut.cat = 0;
         ut.lvl = 10;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 1500;
         ut.Maintenance = 4;
         UT.Add(ut);

         ut.Name = "Marine Barracks";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Lets the colony train troops for ground invasion protection. Begins with 4 marine units, then trains 1 unit every 5 turns, up to the planets maximum population. Eliminates morale penalities for dictatorships and feudal governments.";
         ut.Duration = 60;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Automated Factories";
         ut.cat = 0;
         ut.lvl = 1;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 60;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Research Lab";
         ut.cat = 2;
         ut.lvl = 1;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 60;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Hydroponic Farm";
         ut.cat = 6;
         ut.lvl = 0;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 60;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Fighter Garrison";
         ut.cat = 0;
         ut.lvl = 0;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 120;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Subterran Farms";
         ut.cat = 6;
         ut.lvl = 4;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 4;
         UT.Add(ut);

         ut.Name = "Robo Miner Plant";
         ut.cat = 0;
         ut.lvl = 4;
         ut.subcat = 2;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Robotic Factory";
         ut.cat = 0;
         ut.lvl = 8;
         ut.subcat = 1;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Deep Core Mining";
         ut.cat = 0;
         ut.lvl = 9;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 250;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Planetary Supercomputer";
         ut.cat = 2;
         ut.lvl = 3;
         ut.subcat = 1;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "AutoLab";
         ut.cat = 2;
         ut.lvl = 5;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Biospheres";
         ut.cat = 6;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 60;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Spaceport";
         ut.cat = 0;
         ut.lvl = 3;
         ut.subcat = 2;
         ut.Info = "";
         ut.Duration = 80;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Pollution Preprocessor";
         ut.cat = 1;
         ut.lvl = 2;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 80;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Atmospheric Renewer";
         ut.cat = 1;
         ut.lvl = 3;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Soil Enrichment";
         ut.cat = 6;
         ut.lvl = 1;
         ut.subcat = 2;
         ut.Info = "";
         ut.Duration = 120;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Gravity Generator";
         ut.cat = 3;
         ut.lvl = 4;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 120;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Ground Batteries";
         ut.cat = 0;
         ut.lvl = 6;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Missile Base";
         ut.cat = 0;
         ut.lvl = 1;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 120;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Radiation Shield";
         ut.cat = 7;
         ut.lvl = 2;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 80;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Flux Shield";
         ut.cat = 7;
         ut.lvl = 7;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Barier Shield";
         ut.cat = 7;
         ut.lvl = 9;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 300;
         ut.Maintenance = 5;
         UT.Add(ut);


         ut.Name = "Stellar Converter";
         ut.cat = 3;
         ut.lvl = 10;
         ut.subcat = 1;
         ut.Info = "";
         ut.Duration = 400;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Space Academy";
         ut.cat = 5;
         ut.lvl = 0;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 100;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Astro University";
         ut.cat = 5;
         ut.lvl = 3;
         ut.subcat = 0;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 4;
         UT.Add(ut);

         ut.Name = "Weather Control System";
         ut.cat = 6;
         ut.lvl = 4;
         ut.subcat = 1;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Planetary Stock Exchange";
         ut.cat = 5;
         ut.lvl = 2;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Cloning Center";
         ut.cat = 6;
         ut.lvl = 1;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 100;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Terraforming";
         ut.cat = 6;
         ut.lvl = 3;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 250;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Holo Simulator";
         ut.cat = 2;
         ut.lvl = 3;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 120;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Pleasure Dome";
         ut.cat = 2;
         ut.lvl = 8;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 250;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Galactic CyberNet";
         ut.cat = 2;
         ut.lvl = 7;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 250;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Artemis System Net";
         ut.cat = 0;
         ut.lvl = 11;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 1000;
         ut.Maintenance = 5;
         UT.Add(ut);

         ut.Name = "Core Waste Dumps";
         ut.cat = 0;
         ut.lvl = 9;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 8;
         UT.Add(ut);

         ut.Name = "Dimension Portal";
         ut.cat = 3;
         ut.lvl = 8;
         ut.subcat =  0;
         ut.Info = "Port to Antaran Homeworld";
         ut.Duration = 500;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Armor Barracks";
         ut.cat = 0;
         ut.lvl = 3;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 150;
         ut.Maintenance = 2;
         UT.Add(ut);

         ut.Name = "Artificial Planet";
         ut.cat = 0;
         ut.lvl = 7;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 800;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Recyclotron";
         ut.cat = 0;
         ut.lvl = 7;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Android Farmer";
         ut.cat = 2;
         ut.lvl = 6;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 50;
         ut.Maintenance = 1;
         UT.Add(ut);


         ut.Name = "Android Scientist";
         ut.cat = 2;
         ut.lvl = 6;
         ut.subcat =  1;
         ut.Info = "";
         ut.Duration = 50;
         ut.Maintenance = 1;
         UT.Add(ut);

         ut.Name = "Android Worker";
         ut.cat = 2;
         ut.lvl = 6;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 50;
         ut.Maintenance = 1;
         UT.Add(ut);

         // The 46 and 47 markers match the indices these two entries get when UT starts empty.
         ut.Name = "FoodReplicators";					// 46
         ut.cat = 4;
         ut.lvl = 5;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 10;
         UT.Add(ut);

         ut.Name = "AlienManagementCenter";			// 47
         ut.cat = 5;
         ut.lvl = 1;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 60;
         ut.Maintenance = 1;
         UT.Add(ut);


         ut.Name = "Gaya Transformation";
         ut.cat = 6;
         ut.lvl = 7;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 500;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Warp Interdictor";
         ut.cat = 7;
         ut.lvl = 4;
         ut.subcat =  2;
         ut.Info = "";
         ut.Duration = 300;
         ut.Maintenance = 3;
         UT.Add(ut);

         ut.Name = "Lensman 1";
         ut.cat = 5;
         ut.lvl = 6;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 100;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Lensman 2";
         ut.cat = 5;
         ut.lvl = 7;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 200;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Lensman 3";
         ut.cat = 5;
         ut.lvl = 8;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 300;
         ut.Maintenance = 0;
         UT.Add(ut);


         ut.Name = "AstroMech";
         ut.cat = 2;
         ut.lvl = 9;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 50;
         ut.Maintenance = 0;
         UT.Add(ut);


         ut.Name = "SpaceEel";
         ut.cat = 6;
         ut.lvl = 8;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 2000;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "SpaceCrystal";
         ut.cat = 6;
         ut.lvl = 9;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 2500;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "SpaceAmoebea";
         ut.cat = 6;
         ut.lvl = 10;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 3000;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "SpaceHydra";
         ut.cat = 6;
         ut.lvl = 11;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 3500;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "SpaceDragon";
         ut.cat = 6;
         ut.lvl = 12;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 4000;
         ut.Maintenance = 0;
         UT.Add(ut);


         ut.Name = "Mind Shield";
         ut.cat = 7;
         ut.lvl = 10;
         ut.subcat =  0;
         ut.Info = "";
         ut.Duration = 100;
         ut.Maintenance = 1;
         UT.Add(ut);


         ut.Name = "Capitol";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat =  0;
         ut.Info = "The heart of your empire's government, the capitol is required to maintain proper order. Losing the colony that has the capitol building will have severe effects, depending on your type of government. It can be rebuilt if destroyed, but otherwiser can not be built.";
         ut.Duration = 200;
         ut.Maintenance = 0;
         UT.Add(ut);


         ut.Name = "Borg Cube";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat =  0;
         ut.Info = "Alien space ship";
         ut.Duration = 5000;
         ut.Maintenance = 0;
         UT.Add(ut);


         ut.Name = "Planetary Armor";
         ut.cat = 1;
         ut.lvl = 7;
         ut.subcat =  1;
         ut.Info = "Metal Sphere";
         ut.Duration = 5000;
         ut.Maintenance = 5;
         UT.Add(ut);

         ut.Name = "Housing";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat =  0;
         ut.Info = "Increases Population growth by 25%";
         ut.Duration = 10000;
         ut.Maintenance = 0;
         UT.Add(ut);

         // The name of this entry ends with a space, and its Info text is the same as that of the
         // entry after it.
         ut.Name = "Selected ";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Explosion";
         ut.Duration = 1;
         ut.Maintenance = 0;
         UT.Add(ut);

         ut.Name = "Explosion";
         ut.cat = -1;
         ut.lvl = 0;
         ut.subcat = 0;
         ut.Info = "Explosion";
         ut.Duration = 1;
         ut.Maintenance = 0;
         UT.Add(ut);

        
         // The second pass gives every entry, including any present before this call, a fresh
         // bAutobuild list.
         for (int i=0; i<UT.Count; i++)
         {
            UpgradeTyp u=(UpgradeTyp)UT[i];
            if (DETAIL>0) Report(u.Name+": "+i);
            // Each bAutobuild list holds 10 flags, all set to false.
            u.bAutobuild=new ArrayList();
            for (int j=0; j<10; j++)
               u.bAutobuild.Add(false);
            // The modified u is written back to the same index in UT.
            UT[i]=u;
         }

         Report(UT.Count+" Upgrades loaded.");
         // ShipOffset becomes the first index after the upgrade entries; it is 66 if UT was empty
         // before the call.
         ShipOffset=UT.Count;

      }
      /// <summary>
      /// Returns the color needed for the specific dial
      /// </summary>
      private System.Drawing.Color GetResearchColor(int A, int B)
      {
         // Gray is returned whenever B is 0 or negative, which also avoids dividing by zero.
         System.Drawing.Color c=System.Drawing.Color.Gray;
         if (B>0)
         {
            // This is integer division, so the fraction is dropped. For example, A = 250 and B =
            // 10 give 25, and A = 5 and B = 10 give 0.
            int d=(int)A/B;
            // The bands are below 1, 1 to 9, 10 to 19, 20 to 49, 50 to 99, and 100 or more. A
            // negative quotient falls in the first band, DarkOliveGreen; 25 falls in the 20 to 49
            // band, YellowGreen.
            if (d<1) c=System.Drawing.Color.DarkOliveGreen; else
               if (d<10) c=System.Drawing.Color.DarkGreen; else
                  if (d<20) c=System.Drawing.Color.Green; else
                     if (d<50) c=System.Drawing.Color.YellowGreen; else
                        if (d<100) c=System.Drawing.Color.Yellow; else
                           c=System.Drawing.Color.LightYellow;
         }


         return c;
      }

       private void ShowResearchBar()
       {
           r3.Show();
           r3.Update();
           // ShowResearchBar3 runs only after r3.Show and r3.Update have returned.
           ShowResearchBar3();


       }


    }
}
