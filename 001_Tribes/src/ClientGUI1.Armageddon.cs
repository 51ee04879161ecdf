/*
 * Adds late-game events and periodic world upkeep to the game form. Armageddon and
 * TheEmpireStrikesBack each run once, guarded by a flag, and retune shared thing types in TT,
 * which changes every type-5 and type-4 thing in T; CheckForEmpire starts the second when tribe
 * Players-2 is out. Seasons, Vegetation, Weather and GenerateStorm rewrite gameBoard tile layers
 * according to Round, random samples and sixteen storm slots held in the LastSnow arrays. DoKI2
 * drives an NPC tribe: it calls InitKI2 on round 5, then KICheckIdle2 and KICheckTC2 on every
 * later round, and these queue "PeonCreate"/"PeonUpgrade" order strings on its town centers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
public partial class ClientGUI1 : System.Windows.Forms.Form
	{
  // SpaceArmaggedon
  public void Armageddon()
  {
    // The report here and the Borg sound at the end play on every call; only the block below is
    // skipped once bApocalypse has been set.
    Report("!!! Armageddon !!!");
    if (!bApocalypse)
    {

      // Kill monsters
      for (int t=0; t<T.Count;t++)
      {
        // Things are cast out of the list and the changed item is stored back at index t, so the
        // edit lands in T.
        Thing c = (Thing) T[t];
        // Existing type-5 things are cut to Amount 5 instead of being removed, before type 5 is
        // redefined below.
        if (c.Typ == 5)
        {
          c.Amount = 5;
          T[t] = c;
        }
      }    

      
      bGuardian = false;
      bApocalypse = true;
      // Type 5 is read from TT, changed and written back at index 5, so every type-5 thing uses
      // the new settings; AmountMax grows with Round, e.g. Round 3000 gives 4000.
      ThingTyp btyp = (ThingTyp) TT[5];
      btyp.AnimationStart = AntaranFirstIcon +5;
      btyp.AmountMax = 1000 + Round;
      btyp.AnimationLength = 1;
      btyp.Name = "Borg Cube";
      TT[5]=btyp;
      
      // mit jedem Universum wegschiffen
      GalaxyStruct myGalaxy = (GalaxyStruct) Universe.Galaxy[0];
      StarStruct mystar = (StarStruct) myGalaxy.Star[0];
      // Evaluated left to right with integer division: Difficulty 2, Size 4, Round 25000 gives 1 +
      // 8/2 + 2 = 7 cubes.
      int cscount = 1 + Universe.Difficulty * Universe.Size/2 + Round/10000;
      int mid = MAXX / 2;
      int dirt = RandNext(8);
      // The start point lies 64*Size tiles from the map center in one of eight random directions;
      // if it falls outside the board, it is replaced by 127,127.
      int sx = mid + dirx[dirt] * 64* Universe.Size;
      int sy = mid + diry[dirt] * 64* Universe.Size;
      if (!Inside(sx,sy)) 
      {
        sx = 127;
        sy = 127;
      }
      for (int i=0;i<cscount;i++)
      {
        Thing bc = new Thing();
        bc.Amount = btyp.AmountMax;
        bc.bTravelling = true;
        // Cubes are laid out in rows of ten, 10 tiles apart; i=13 gives X=sx+30 and Y=sy/2+10. The
        // Inside test below checks sx,sy, not this position, so either every cube is added or none
        // is.
        bc.X = sx + (i%10)*10;
        bc.Y = sy/2 + ((i/10)%10)*10;
        bc.g = 0;
        bc.s = 1;
        bc.p = 1;
        bc.Typ = 5;
        // When Universe.Antarans is 1, the cubes belong to the last player slot; otherwise Friend
        // is 0.
        if (Universe.Antarans == 1) bc.Friend = Universe.Players -1;
        else bc.Friend = 0;
        if (Inside(sx,sy)) AddThing(bc);
      }

      // Tribe Players-2 is revived and renamed, and CheckForEmpire later watches its bGameOver
      // flag.
      Tribe r = (Tribe) TR[Universe.Players-2];
      r.bGameOver = false;
      r.TribeName = "Borg";
      r.Name = "Borg";
      TR[Universe.Players-2] = r;


      SpaceFlux = 20;

      AddMsg("We are the Borg: You will be assimilated, resistance is futile.");
      // News entries are semicolon-separated strings holding a numeric code, the tribe index and a
      // text.
      AddNews(""+70+";"+(Universe.Players-2)+";Lukus of the Borg");
      PlayLobbySound(CommunicatorBeepssound);
    }
    PlayLobbySound(Borgsound);

  }



  // Empire
  public void CheckForEmpire()
  {
    // Fires on every call while that tribe is over, so the message repeats; TheEmpireStrikesBack
    // itself acts only once.
    if (((Tribe) TR[Universe.Players-2]).bGameOver) 
    {
      AddMsg("Never underestimate the dark side of the force.");
      TheEmpireStrikesBack();
    }
  }
  
  // Empire Strikes back
  public void TheEmpireStrikesBack()
  {
    Report("!!! Empire strikes back !!!");
    if (!bEmpireStrikeBack)
    {
      HyperSpaceBeastAttackCtr = 100;

      // Kill monsters
      for (int t=0; t<T.Count;t++)
      {
        Thing c = (Thing) T[t];
        if (c.Typ == 5)
        {
          c.Amount = 5;
          T[t] = c;
        }
        // Type-4 things get the same cut as type 5, because type 4 is also redefined below.
        if (c.Typ == 4)
        {
          c.Amount = 5;
          T[t] = c;
        }
      }    
      bEmpireStrikeBack = true;
      ThingTyp btyp = (ThingTyp) TT[5];
      btyp.AnimationStart = AntaranFirstIcon +6;
      // e.g. Round 2000 gives a Death Star AmountMax of 25000.
      btyp.AmountMax = 5000 + Round*10;
      btyp.AnimationLength = 1;
      btyp.Name = "Death Star";
      TT[5]=btyp;

      btyp = (ThingTyp) TT[4];
      btyp.AnimationStart = 1622;
      btyp.AmountMax = 500;
      btyp.AnimationLength = 3;
      btyp.Name = "Space Invader";
      btyp.ShotTyp = 30;
      TT[4]=btyp;

      GalaxyStruct myGalaxy = (GalaxyStruct) Universe.Galaxy[0];
      StarStruct mystar = (StarStruct) myGalaxy.Star[0];
 
      // btyp is read again because it was pointing at type 4.
      btyp = (ThingTyp) TT[5];
      // A single stationary Death Star is placed on the position of T[0], whose Amount is raised
      // to 100000; its list index is kept in DoomStarThing.
      Thing e = new Thing();
      e.Amount = btyp.AmountMax-1000;
      e.bTravelling = false;
      Thing a = (Thing) T[0];
      a.Amount = 100000;
      T[0]=a;
      e.X = a.X;
      e.Y = a.Y;
      e.g = 0;
      e.s = 0;
      e.p = 0;
      e.Typ = 5;
      if (Universe.Antarans == 1) e.Friend = Universe.Players -1;
      else e.Friend = 0;
      // Added with T.Add directly rather than AddThing, and the index that Add returns is stored.
      DoomStarThing = T.Add(e);

      if (Universe.Antarans == 1) 
      {
        Tribe r = (Tribe) TR[Universe.Players-2];
        r.bGameOver = false;
        r.TribeName = "Imperium";
        r.Name = "Imperium";
        TR[Universe.Players-2] = r;
      }

      PlayLobbySound(Empiresound);
      PlayLobbySound(CommunicatorBeepssound);
      AddMsg("The Empire strikes back");
      AddNews(""+70+";"+(Universe.Players-2)+";Bye");
      AddNews(""+72+";"+(Universe.Players-2)+";Darth Vader");
      Report("!!! Empire strikes back END");
    } 
  }



  /// <summary>
  /// Each season fires only on one exact value of Round % 1024 (summer 256, autumn 512, winter 768,
  /// spring 0), so this must be called every round or a season change is skipped.
  /// </summary>
  public void Seasons()
  {
    // make a new summer
    if (Round % 1024 == (1024/4))
    {
      Report("Summer Season");
      for (int i=0; i<gameBoard.GetLength(0); i++)
      for (int j=0; j<gameBoard.GetLength(1); j++)
      {
        TileIndex tic = gameBoard[i,j].Ground;
        if (tic == (TileIndex)368)
        {
          // Summer only runs when Round is a multiple of 4, so Round%4 is 0 and every tile 368
          // becomes 560.
          gameBoard[i,j].Ground = (TileIndex) 560+Round%4;
        }
      }
    }

    if (Round % 1024 == (1024/2))
    {
      Report("Autumn Season");
      for (int i=0; i<gameBoard.GetLength(0); i++)
      for (int j=0; j<gameBoard.GetLength(1); j++)
      {
        switch (gameBoard[i,j].Ground)
        {
          case ((TileIndex)230):
          case ((TileIndex)231):
          case ((TileIndex)232):
          case ((TileIndex)240):
          case ((TileIndex)241):
            // en summer
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground + 200);
            break;
          case ((TileIndex)233):
            // en summer
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground + 400);
            break;
          case ((TileIndex)394):
          case ((TileIndex)395):
            // A four-stage cycle: 394/395 go +2 in autumn and +2 in winter to 398/399, then -4 in
            // spring.
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground + 2);
            break;
        }
      }
    }

    if (Round % 1024 == (3*1024/4))
    {
      Report("Winter Season");
      // Starts at 1 and stops one short of each edge, matching the neighbour reads at i+dirx[d],
      // j+diry[d] below.
      for (int i=1; i<gameBoard.GetLength(0)-1; i++)
      for (int j=1; j<gameBoard.GetLength(1)-1; j++)
      {
        TileIndex tic = gameBoard[i,j].Ground;
        switch (tic)
        {
          case TileIndex.Wasser:
            // new ice ?
            bool bWaterClose = false;
            bool bGroundClose = false;
            for (int d=0; d<8; d++)
            {
              // Water freezes to tile 168 when any neighbour's ground is 8 or more but not already
              // 168, and no neighbour's middle layer is 89; spring turns 168 back into Wasser.
              if ((gameBoard[i+dirx[d],j+diry[d]].Ground >= (TileIndex)8) && 
                 (gameBoard[i+dirx[d],j+diry[d]].Ground != (TileIndex)168)) bWaterClose = true;
              if (gameBoard[i+dirx[d],j+diry[d]].Middle == ((TileIndex)89)) bGroundClose = true; 
            }
            if (bWaterClose && !bGroundClose)
            {
              gameBoard[i,j].Ground = (TileIndex) 168;
            }
            break;
          case ((TileIndex)396):
          case ((TileIndex)397):
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground + 2);
            break;
          case ((TileIndex)430):
          case ((TileIndex)431):
          case ((TileIndex)432):
            // Nebula
            gameBoard[i,j].Ground = (TileIndex)((int)((TileIndex)630)+((i+j)%3));
            break;
          case ((TileIndex)433):
          case ((TileIndex)440):
          case ((TileIndex)441):
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground + 200);
            break;
        }
      }
    }

    if (Round % 1024 == (0))
    {
      Report("Spring Season");
      for (int i=0; i<gameBoard.GetLength(0); i++)
      for (int j=0; j<gameBoard.GetLength(1); j++)
      {
        TileIndex tic = gameBoard[i,j].Ground;
        switch (tic)
        {
          case ((TileIndex)168):
            gameBoard[i,j].Ground = TileIndex.Wasser;
            break;
          case ((TileIndex)398):
          case ((TileIndex)399):
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground - 4);
            break;
          case ((TileIndex)630):
          case ((TileIndex)631):
          case ((TileIndex)632):
          case ((TileIndex)640):
          case ((TileIndex)641):
            // Nebula
            gameBoard[i,j].Ground = (TileIndex) ((int) gameBoard[i,j].Ground - 400);
            break;
            
        }
        // Spring also clears middle-layer 168 and foreground 166/167 on every tile.
        switch (gameBoard[i,j].Middle)
        {
          case ((TileIndex)168):
            gameBoard[i,j].Middle = TileIndex.None;
            break;
        }
        switch (gameBoard[i,j].Foreground)
        {
          case ((TileIndex)166):   // Flooding
          case ((TileIndex)167): 
            gameBoard[i,j].Foreground = TileIndex.None;
            break;
        }
      }
    }
  }

  /// <summary>
  /// Takes sqrt(MAXX*MAXY) random samples, e.g. 256 on a 256x256 board; bWeather stays true while
  /// the board is being edited.
  /// </summary>
  public void Vegetation()
  {
    bWeather = true;
    int grows = (int)Math.Sqrt(MAXX*MAXY);

    for (int o=0; o<grows;o++)
    {
      // The +2 offset and -4 range keep samples away from the edges, so the eight neighbour reads
      // below stay inside the board.
      int i = RandNext(gameBoard.GetLength(0)-4)+2;
      int j = RandNext(gameBoard.GetLength(1)-4)+2;

      // GoldExtractor
      if ((int) gameBoard[i,j].Foreground >= 490 && (int) gameBoard[i,j].Foreground < 530)
      {
        // The extractor value counts down by one per hit until it reaches 490, and it fills each
        // empty neighbouring foreground: ground 10–15 gets ground+65, anything else gets 509.
        int gold = (int) gameBoard[i,j].Foreground;
        if (gold > 490) gameBoard[i,j].Foreground = (TileIndex) (gold -1);
        for (int d=0; d<8;d++)
        {
          if (gameBoard[i+dirx[d],j+diry[d]].Foreground == TileIndex.None)
          {
            if (gameBoard[i+dirx[d],j+diry[d]].Ground >= (TileIndex)10 && gameBoard[i+dirx[d],j+diry[d]].Ground < (TileIndex)16)
            {
              gameBoard[i+dirx[d],j+diry[d]].Foreground = (TileIndex) ((int) gameBoard[i+dirx[d],j+diry[d]].Ground + 65);
            }
            else
            {
              gameBoard[i+dirx[d],j+diry[d]].Foreground = (TileIndex) 509;
            }
          }
        } 
      }

      // Tree
      if ((int) gameBoard[i,j].Middle >= 440 && (int) gameBoard[i,j].Middle < 448)
      {
        if (gameBoard[i,j].Ground == TileIndex.None) gameBoard[i,j].Middle = TileIndex.None;
      }

      // Lianas
      if ((int) gameBoard[i,j].Foreground >= 1370 && (int) gameBoard[i,j].Foreground <= 1374)
      {
        gameBoard[i,j].Foreground = TileIndex.None;
      }

      // Lianas
      if ((int) gameBoard[i,j].Foreground >= 1380 && (int) gameBoard[i,j].Foreground <= 1384)
      {
        gameBoard[i,j].Foreground = TileIndex.None;
      }


      // Grass
      if ((int) gameBoard[i,j].Foreground >= 30 && (int) gameBoard[i,j].Foreground <= 39)
      {
        gameBoard[i,j].Foreground = TileIndex.None;
      }

      // Stone Rock
      if ((int) gameBoard[i,j].Foreground >= 475 && (int) gameBoard[i,j].Foreground < 490)
      {
        gameBoard[i,j].Foreground = TileIndex.None;
      }

      // Flicker from Hyperspace
      switch (gameBoard[i,j].Ground)
      {
        // Swaps the two star tiles each time a cell is sampled, producing a flicker.
        case TileIndex.Stern1:
          gameBoard[i,j].Ground = TileIndex.Stern2;
          break;
        case TileIndex.Stern2:
          gameBoard[i,j].Ground = TileIndex.Stern1;
          break;
      }
    }
    bWeather = false;
  }

  /// <summary>
  /// Fills each free storm slot (duration 0) with a radius of 4 plus RandNext(16) and a corner
  /// position; if the r×r square fits, it gets a duration of 16 plus RandNext(48) and snow values
  /// from RandNext(7) on empty middle tiles. Returns true if any slot was filled.
  /// </summary>
  public bool GenerateStorm()
  {
    bool bbInside = false;
    for (int i=0; i<16; i++)
    {

      if (LastSnowDur[i] == 0)
      {
        int r = LastSnowRadius[i] = RandNext(16) + 4;
        int x = LastSnowX[i] = RandNext(gameBoard.GetLength(0)-r*2);
        int y = LastSnowY[i] = RandNext(gameBoard.GetLength(1)-r*2);
        if (Inside(x,y) && Inside(x+r,y+r))
        {
          LastSnowDur[i] = (int) RandNext(48) + 16;
          for (int a=0; a<r;a++)
          {
            for (int b=0; b<r; b++)
            {
              if (gameBoard[x+a,y+b].Middle == TileIndex.None) gameBoard[x+a,y+b].Middle = (TileIndex) RandNext(7);
            }
          }
          bbInside = true;
        }
      }
    }
    return bbInside;
  }


  /// <summary>
  /// Runs one storm step per slot: a free slot may start a storm, and any other slot decays, moves
  /// and is redrawn. Exceptions are caught and reported so the step still ends with bWeather reset.
  /// </summary>
  public void Weather()
  {
    bWeather = true;
    // generate new snow
    try
    {
    for (int i=0; i<16; i++)
    {

      // New storms start only while SpaceStorms is positive; with SpaceStorms 0 every slot takes
      // the else branch.
      if (LastSnowDur[i] == 0 && SpaceStorms > 0)
      {
        int r = LastSnowRadius[i] = RandNext(16) + 4;
        int x = LastSnowX[i] = RandNext(gameBoard.GetLength(0)-r*2);
        int y = LastSnowY[i] = RandNext(gameBoard.GetLength(1)-r*2);
        if (Inside(x,y) && Inside(x+r,y+r))
        {
          LastSnowDur[i] = (int) RandNext(48) + 16;
          // The duration is capped at SpaceStorms, e.g. a roll of 50 with SpaceStorms 20 gives 20.
          if (LastSnowDur[i] > SpaceStorms) LastSnowDur[i] = SpaceStorms;
          for (int a=0; a<r;a++)
          {
            for (int b=0; b<r; b++)
            {
              if (gameBoard[x+a,y+b].Middle == TileIndex.None) gameBoard[x+a,y+b].Middle = (TileIndex) RandNext(7);
            }
          }
        }
      }
      else
      {
        // delete snow
        int x = LastSnowX[i];
        int y = LastSnowY[i];
        int r = LastSnowRadius[i];
        // Each step lowers the duration by one; the slot is freed when this reaches 0 or the
        // square leaves the board.
        LastSnowDur[i]--;
      
        for (int a=0; a<r;a++)
        {
          for (int b=0; b<r; b++)
          {

            // Old snow is erased by writing (TileIndex)-1 wherever the middle layer is None or
            // below 7, so objects with higher indices are kept.
            int sn = -1;

            if (gameBoard[x+a,y+b].Middle == TileIndex.None ||
               (int) gameBoard[x+a,y+b].Middle < 7)
              gameBoard[x+a,y+b].Middle = (TileIndex) sn;
            
          }
        }
        // move snow
        x += dirx[(int) Round/8%8];
        // All storms drift the same way, and the direction index (Round/8)%8 changes every 8
        // rounds, e.g. Round 83 gives 2.
        y += diry[(int) Round/8%8];
        if (Inside(x,y) && Inside(x+r,y+r))
        {
          LastSnowX[i] = x;
          LastSnowY[i] = y;
          r = LastSnowRadius[i];
          // A storm grows by one while its duration is above 48 and shrinks by one when the
          // duration is below MSGMAX but still above the radius.
          if (LastSnowDur[i] > 48) r++;
          if (LastSnowDur[i] < MSGMAX
            && LastSnowDur[i] > r)
            r--;

          if (Inside(x,y) && Inside(x+r,y+r) && LastSnowDur[i] > 0)
          {
            LastSnowRadius[i] = r;
            for (int a=0; a<r;a++)
            {
              for (int b=0; b<r; b++)
              {
                if (LastSnowX[i]+a > 0 && LastSnowY[i]+b > 0 && LastSnowX[i]+a < gameBoard.GetLength(0) && LastSnowY[i]+b < gameBoard.GetLength(1) 
                    && gameBoard[x+a,y+b].Middle == TileIndex.None)
                  gameBoard[x+a,y+b].Middle = (TileIndex) RandNext(7);
              
              }
            }
          }
          else
          {
            // Frees the slot when the resized square no longer fits or the duration has run out.
            LastSnowDur[i] = 0;
          }
        }
        else
        {
          LastSnowDur[i]=0;
        }
      }
    }
    }
    catch (Exception e)
    {
      Report("Space Storm:"+e);
    }
    bWeather = false;
  }

  
  /// <summary>
  /// Shorthand for a single-amount earthquake.
  /// </summary>
  public void Earthquake(int x, int y, int radius, int power)
  {
    Earthquake(x,y,radius,power,1);
  }

  public void Earthquake(int x, int y, int radius, int power, int amount)
  {
    // The shot type is 4+power, e.g. power 2 gives type 6.
    int shotType = 4+power;
    // Covers offsets -radius to radius-1, so radius 2 is a 4x4 square; only cells with something
    // in the middle layer are shot.
    for (int a=-radius;a<radius;a++)
    {
      for (int b=-radius;b<radius;b++)
      {
        // Shoot on Snow
        if (gameBoard[x+a,y+b].Middle != TileIndex.None)
        {
          NewShot(shotType,x+a,y+b,x+a,y+b,1,false,-1,-1,amount);
        }
      }
    }
  }

  /// <summary>
  /// Spawns up to max type-38 freighters, each aimed at a random planet of a star in galaxy 0;
  /// stars without planets yield no freighter for that iteration.
  /// </summary>
  public void CreateIndependentFreighters(int max)
  {
    for (int i=0; i<max; i++)
    {
      ChatText = "Independent Freighter "+i;
      GalaxyStruct myGalaxy = (GalaxyStruct) Universe.Galaxy[0];
      // RandNext(Count-1)+1 never picks star 0.
      int findA = RandNext(myGalaxy.Star.Count-1)+1;
      StarStruct mystar = (StarStruct) myGalaxy.Star[findA];
      if (mystar.Planet.Count == 0)
      {
        mystar = (StarStruct) myGalaxy.Star[findA];
      }
      if (mystar.Planet.Count > 0)
      {
        int findB = RandNext(mystar.Planet.Count);
        Thing c = new Thing();
        int typ = 38;
        ThingTyp trc = (ThingTyp) TT[typ];
        c.g = 0;
        c.s = findA;
        c.p = findB;
        c.Typ = typ;
        int mid = MAXX / 2;
        int dirt = RandNext(8);
        int factor = RandNext(8)+1;
        // The spawn point lies 4*factor*Size tiles from the center in one of eight directions,
        // with factor from 1 up; outside points fall back to 127,127.
        c.X = mid + dirx[dirt] * 4 * factor * Universe.Size;
        c.Y = mid + diry[dirt] * 4 * factor * Universe.Size;
        if (!Inside(c.X,c.Y)) 
        {
          c.X = 127;
          c.Y = 127;
        }
        c.Amount = trc.AmountMax;
        c.bTravelling = true;
        // During the apocalypse Friend keeps the default of a new Thing.
        if (!bApocalypse) c.Friend = Universe.Players-1;
        AddThing(c);
        Report("Freighter "+i+ " "+c.X +" "+c.Y);
      }
    }
  }


  // KI
  private void InitKI2(int NPCNr)
  {
    // Sends every unit that has engines out: ships (Typ above 4) explore, others orbit. Then each
    // town center queues a "PeonCreate" order with 1-based tribe and town numbers.
    Tribe npc = (Tribe) TR[NPCNr];
    Report("InitKI"+npc.TribeName);

    for (int p=0;p<npc.P.Count;p++)
    {
      Peon pe = (Peon) npc.P[p];
      if (pe.Engines > 0)
      {
        if (pe.Typ > 4) // Ships
        {
          Explore(NPCNr,p);
        }
        else Orbit(NPCNr,p); 
      }
    }
    // handle each town -------------------------------
    for (int t=0; t<npc.TownCenter.Count; t++)
    {
      TC ptc = (TC) npc.TownCenter[t]; // piTC 
      if (npc.bPirates)
      {
        // Pirate tribes, and Antaran tribes with fewer than 10+Difficulty units alive, build type
        // 10+8*NPCNr, e.g. 34 for NPCNr 3; others build type 4.
        string s = "PeonCreate"+(NPCNr+1) +";"+(t+1) +";"+(10+8*NPCNr);
        Report(s);
        ptc.OrderList.Add(s);
      }
      else if (npc.bAntarans && GetPeonAlive(NPCNr) < 10+Universe.Difficulty)
      {
        string s = "PeonCreate"+(NPCNr+1) +";"+(t+1) +";"+(10+8*NPCNr);
        Report(s);
        ptc.OrderList.Add(s);
      }
      else
      {
        string s = "PeonCreate"+(NPCNr+1) +";"+(t+1) +";"+ 4;
        Report(s);
        ptc.OrderList.Add(s);
      }
      npc.TownCenter[t] = ptc;
    }

  }


  /// <summary>
  /// Runs an Antaran raid as a counter: while AntaranMode is positive it rises by one per call,
  /// warps ships to the victim on value 10, and recalls everyone at cmax.
  /// </summary>
  private void KICheckIdle2(int NPCNr)
  {
    try
    {
    Tribe npc = (Tribe) TR[NPCNr];

    if (AntaranMode > 0) // Antarans
    {
      AntaranMode++;

      if (AntaranMode == 10+0)
      {
        AntaranAttackDir = RandNext(2);
        int explorers = 0;
        
        // e.g. AntaranAttackNr 6 at Difficulty 3 allows 1 + 6/6 = 2 ships to warp.
        int maxExp = 1 + AntaranAttackNr / (12 - Universe.Difficulty*2);
 
        for(int p=0;p<npc.P.Count;p++)
        {
          Peon pe = (Peon) npc.P[p]; // piP 
          PeonTyp ptc = (PeonTyp) PT[pe.Typ];
          if (ptc.Engines > 0 && pe.Live > 0 && pe.Status == 1 && StandStill(NPCNr,p)) 
          {
            if (pe.Typ > 4) // Ships
            {
              // Only idle ships count, and those whose index is Difficulty+1 or lower stay home
              // and orbit.
              if (explorers < maxExp && p > Universe.Difficulty+1)
              {
                Tribe victim = (Tribe) TR[AntaranAttackVictim];
                TC vTown = (TC) victim.TownCenter[AntaranAttackTarget];
                gameBoard[pe.X,pe.Y].Middle = TileIndex.None;
                pe.ResX = pe.X;
                pe.ResY = pe.Y;
                // Direction 0 places ships about 20 tiles up-left of the target town, direction 1
                // about 20 tiles down-right, shifted by p%4 so they do not stack.
                switch (AntaranAttackDir)
                {
                  case 0:
                    pe.X = vTown.X-20+(p%4);
                    pe.Y = vTown.Y-20-(p%4);
                    break;
                  case 1:
                    pe.X = vTown.X+20+(p%4);
                    pe.Y = vTown.Y+20-(p%4);
                    break;
                }
                if (Inside(pe.X,pe.Y))
                {
              
                  // The unit's icon is written into the middle layer at its new cell after the old
                  // cell was cleared, keeping the board in step with unit positions.
                  gameBoard[pe.X,pe.Y].Middle = (TileIndex) AntaranFirstIcon + ptc.Class;
                  pe.DX = vTown.X+2;
                  pe.DY = vTown.Y-2;
                  // The second ship sent gets stance 3 when more than three may go; the rest get
                  // stance 1.
                  if (explorers == 1 && maxExp > 3) pe.Stance = 3;
                  else pe.Stance = 1;
                  npc.P[p] = pe;
                  // A type-27 thing with Amount 2 and the teleport sound mark the arrival.
                  Thing lpT = new Thing();
                  lpT.X = pe.X;
                  lpT.Y = pe.Y;
                  lpT.Typ = 27;
                  lpT.Amount = 2;
                  AddThing(lpT);
                  PlayFightSound(lpT.X,lpT.Y,Teleportsound);
                  if (DETAIL > 2) Report("Warp activated !");
                }
                explorers++;
              }
              else  Orbit(NPCNr,p); 

            }
            else Orbit(NPCNr,p);

          }
        }
      }
      // The raid length is AntaranAttackNr*10+100 calls, capped at 300; e.g. AttackNr 5 gives 150.
      int cmax = AntaranAttackNr *10 +100;
      if (cmax > 300) cmax = 300; 

      // Every living unit with engines whose status is not 100 is warped back to one tile right
      // and one up from the first town center, and AntaranMode 0 stops the counter.
      if (AntaranMode >= cmax)
      {
        AddNews(""+15+";"+(Universe.Players-2)+";Bye");
        AntaranMode = 0;
        for(int p=0;p<npc.P.Count;p++)
        {
          Peon pe = (Peon) npc.P[p]; // piP 
          PeonTyp ptc = (PeonTyp) PT[pe.Typ];

          if (ptc.Engines > 0 && pe.Live > 0 && pe.Status != 100) 
          {
            pe.Status = 1;
            pe.Stance = 3;
            Thing lpT = new Thing();
            lpT.X = pe.X;
            lpT.Y = pe.Y;
            lpT.Typ = 27;
            lpT.Amount = 2;
            AddThing(lpT);
            PlayFightSound(lpT.X,lpT.Y,Teleportsound);

            gameBoard[pe.X,pe.Y].Middle = TileIndex.None;
            TC town = (TC) npc.TownCenter[0];
            pe.X = pe.DX = town.X+1;
            pe.Y = pe.DY = town.Y-1;
            gameBoard[pe.X,pe.Y].Middle = (TileIndex) AntaranFirstIcon + ptc.Class;
            npc.P[p] = pe;
            if (DETAIL > 2) Report("Warp back activated !");
          }
        }
        Report("End of Antaran raid");
      }
      
    }
    }
    catch(Exception e)
    {
      Report("KIIdle2"+e.Message);
    }
  }

  /// <summary>
  /// Counts idle ships, then gives each town center with an empty order list one order: the home
  /// town builds ships and the other towns upgrade. The tribe is stored back into TR at the end.
  /// </summary>
  public void KICheckTC2(int NPCNr)
  {
    try
    {
    // handle combat
    Tribe npc = (Tribe) TR[NPCNr];
    
    // count xplorers
    int explorers = 0;
        
    for(int p=0;p<npc.P.Count;p++)
    {
      Peon pe = (Peon) npc.P[p]; // piP 
      if (pe.Engines > 0 && pe.Live > 0 && pe.Status == 1 && StandStill(NPCNr,p) && pe.Typ > 4) 
      {
        explorers++;
      }
    }
    // handle each town -------------------------------
    for (int t=0; t<npc.TownCenter.Count; t++)
    {
      TC ptc = (TC) npc.TownCenter[t]; // piTC 
      if (ptc.OrderList.Count == 0)
      {
        // With 1000 BC or less no order is queued this call; BC is reset to 10000 instead, so
        // orders resume on the next call.
        if (npc.BC > 1000)
        {
          if (t==0) // Produzier Heimatsystem
          {
            // The home town builds only while idle ships stay below MSGMAX*Difficulty and living
            // units below 10+Difficulty.
            if (explorers < MSGMAX*Universe.Difficulty
              && GetPeonAlive(NPCNr) < 10+Universe.Difficulty)
            {
              // The highest ship tier grows with AntaranAttackNr and is capped at 4, then a tier
              // from 0 up to that value is drawn at random; tier 4 builds the Titan type.
              int typ  = AntaranAttackNr/(25-Universe.Difficulty*4);
              if (typ > 3) typ = 4;
              typ = RandNext(typ+1);
              if (typ == 4)
              {
                string s = "PeonCreate"+(NPCNr+1) +";"+(t+1) +";"+ (AntaranTitanTyp+1);
                ptc.OrderList.Add(s);
                if (DETAIL > 0) Report("Antaran produces ship:"+typ);
              }
              else
              {
                // e.g. NPCNr 3 and tier 1 give 2+1+8+24 = 35.
                string s = "PeonCreate"+(NPCNr+1) +";"+(t+1) +";"+ (2+typ + 8+8*NPCNr); 
                ptc.OrderList.Add(s);
                if (DETAIL > 0) Report("Antaran produces ship:"+typ);
              }
            }
          }
          else
          {
            // Other towns queue upgrade type 62 each time their order list is empty.
            string s = "PeonUpgrade"+(NPCNr+1) +";"+(t+1) +";"+62; // hard coded BorgCube 
            ptc.OrderList.Add(s);
            if (DETAIL > 0) Report(ptc.Name+" Borg Cube Antaran");
          }
          npc.TownCenter[t] = ptc;
        }
        else 
        {
          if (DETAIL > 0) Report("Antaran low BC !"+npc.BC);
          npc.BC = 10000;
        }
      }
    }
    TR[NPCNr] = npc;
    }
    catch (Exception e)
    {
      Report("KI2:"+e.Message);
    }
  }
/// <summary>
/// Does nothing before round 5, initialises on round 5, and runs the idle check before the town
/// check on every later round.
/// </summary>
private void DoKI2(int NPCNr)
{
  int r = Round;
  if (r == 5)
  {
     
    InitKI2(NPCNr);
  }
  else 
  if (Round > 5)
  {
    // Check Idle Xpeon
    KICheckIdle2(NPCNr);
    KICheckTC2(NPCNr);
  }
}

  /// <summary>
  /// Standard form cleanup: the designer components are disposed only on an explicit dispose, then
  /// the base form is disposed.
  /// </summary>
  protected override void Dispose( bool disposing )
  {
    if( disposing )
    {
      if (components != null) 
      {
        components.Dispose();
      }
    }
    base.Dispose( disposing );
  }
}
}
