/*
 * Builds star systems on the shared gameBoard and in Universe.Galaxy, and handles hover and Enter
 * events for the start panel buttons and the IP address box. GenerateSun creates a star, names and
 * colours it, and appends it to its galaxy's Star list. It then calls GeneratePlanet at rising
 * orbital distances, or GenerateMeteroid when no planet was placed, and may shift the whole system
 * before painting the star tiles. GeneratePlanet rolls a body's climate from the star colour, then
 * its size, gravity, minerals, population, inhabitants and tile type, adds related Thing records
 * to T, and stores the body only when Inside accepts its position. Each generator reads the star
 * out of its galaxy list and writes star and galaxy back after changing it, so GenerateSun must
 * add the star first and re-read it after the planet calls; every random choice goes through
 * RandNext in a fixed order of draws.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// On hover, a start panel button turns its text orange, takes focus and shows its own text
		/// through the shared tip component; the matching MouseLeave handler restores black text
		/// and deactivates tip, so each button's enter and leave handlers must stay wired as a pair
		/// or the tooltip stays active.
		/// </summary>
		private void  cmd_StartPanelHall_MouseEnter(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Orange;
			// Focus follows the mouse, so keyboard activation goes to the button currently under
			// the pointer.
			b.Focus();
			// The text is set before Active is switched on, so the tooltip already holds the right
			// text when it is enabled.
			tip.SetToolTip(b, "Hall of Fame presents the best scores of previous emperors.");
			tip.Active = true;
		}
		
		/// <summary>
		/// Undoes only the colour and the tooltip; focus stays on the button that had it.
		/// </summary>
		private void  cmd_StartPanelHall_MouseLeave(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Black;
			tip.Active = false;
		}
		
		private void  cmd_StartPanelQuit_MouseEnter(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Orange;
			b.Focus();
			tip.SetToolTip(b, "Thank you for playing Master of Organia.");
			tip.Active = true;
		}
		
		private void  cmd_StartPanelQuit_MouseLeave(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Black;
			tip.Active = false;
		}
		
		private void  cmd_StartPanelCont_MouseEnter(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Orange;
			b.Focus();
			// The tooltip is built from pieces joined with "\n", so each piece shows as its own
			// tooltip line.
			tip.SetToolTip(b, "Before you can actually start building your empire and rampaging around" + "\n" + "the galaxy, there are a few decisions you need to make. The overall tenets" + "\n" + "of the galaxy must meet with your approval, and you need to choose which" + "\n" + "of the several races you want to rule." + "\n" + "When you start a new game, you’re taken to the Game Setup screen.");
			tip.Active = true;
		}
		
		private void  cmd_StartPanelCont_MouseLeave(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Black;
			tip.Active = false;
		}
		
		private void  cmd_StartPanelLoad_MouseEnter(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Orange;
			b.Focus();
			tip.SetToolTip(b, "Enter the InterNet lobby (enables entry into the great hall of fame).");
			tip.Active = true;
		}
		
		private void  cmd_StartPanelLoad_MouseLeave(System.Object eventSender, System.EventArgs eventArgs)
		{
			Button b = (Button) eventSender;
			b.ForeColor = Color.Black;
			tip.Active = false;
		}

        /// <summary>
        /// Both handlers only pass a label to Report; neither reads or checks the typed address.
        /// </summary>
        private void txt_IPAdr_TextChanged(System.Object eventSender, System.EventArgs eventArgs)
        {
            Report("txt_IPAdr_TextChanged");
        }

        private void txt_IPAdr_Validated(System.Object eventSender, System.EventArgs eventArgs)
        {
            Report("Validated");
        }

        private void txt_IPAdr_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            int KeyCode = (int)eventArgs.KeyCode;
            // Only the Return key acts here; every other key is left to the text box, since
            // Handled is never set.
            if (KeyCode == (int)Keys.Return)
            {
                // bSpaceNet is cleared before either start path runs, so HostGame and ClientGame
                // both see it as false.
                bSpaceNet = false;
                Report("Enter");
                // GameMode 1 calls HostGame and 2 calls ClientGame; for any other mode Enter does
                // nothing beyond the Report call.
                switch (GameMode)
                {
                    case 1:
                        HostGame();
                        break;
                    case 2:
                        ClientGame();
                        break;
                }
            }
        }

        private void txt_IPAdr_MouseEnter(System.Object eventSender, System.EventArgs eventArgs)
        {
            // Unlike the buttons, the text box is neither recoloured nor focused on hover;
            // MouseLeave only deactivates the shared tip.
            tip.SetToolTip((TextBox)eventSender, "No change needed for single player games.\n For Multplayer games as a host\n select one of the IPs from the combo box below.\n As a client input the servers IP,");
            tip.Active = true;
        }
        private void txt_IPAdr_MouseLeave(System.Object eventSender, System.EventArgs eventArgs)
        {
            tip.Active = false;
        }

        /// <summary>
        /// Builds one body at orbital distance dist from star StarCtr of galaxy GalaxyCtr and
        /// appends it to that star's Planet list only if Inside accepts its board position. In
        /// order, random draws pick the climate from the star colour, then spin, size and gravity,
        /// minerals, deposits, MaxPop, natives or splinters, and tile type with animation frames.
        /// Side effects are Thing entries in T, the gameBoard ground tile, and the star and galaxy
        /// written back into Universe.
        /// </summary>
        private void GeneratePlanet(int GalaxyCtr, int StarCtr, int dist, bool bNativesplinter)
        {
            //# Object initialization.
            GalaxyStruct tmpGalaxy = (GalaxyStruct)Universe.Galaxy[GalaxyCtr];
            StarStruct tmpStar = (StarStruct)tmpGalaxy.Star[StarCtr];
            PlanetStruct tmpPlanet = new PlanetStruct();

            //# Note this tmpPlanet.X refers to the X coordinate in a StarSystem.e.g. t1.x=0,1,-1,-0
            int dir = RandNext(4) * 2;
            // dir is an even index, 0, 2, 4 or 6, into dirx/diry, which GenerateSun also indexes
            // with RandNext(8); the body sits dist steps from the star in that direction, so a
            // star at (20, 20) with dist 3 and dirx[dir] = 1, diry[dir] = 0 gives (23, 20).
            int tmp_x = tmpPlanet.X = tmpStar.X + dist * dirx[dir];
            int tmp_y = tmpPlanet.Y = tmpStar.Y + dist * diry[dir];


            //# Populate the basic planet details
            tmpPlanet.Rot = RandNext(10);
            tmpPlanet.Dist = dist;
            tmpPlanet.Race = -1;
            tmpPlanet.TribeName = "None";
            tmpPlanet.People = new ArrayList();
            tmpPlanet.MoveCtr = RandNext(64);
            // Dir is set two table entries past the placement direction and wraps at 8, so dir 6
            // gives Dir 0.
            tmpPlanet.Dir = (dir + 2) % 8;

            //# step 1 - establish the terrain climate and hence planet type.
            switch (tmpStar.Color)
            {
                //blue - white - yellow
                case 0:
                    // Color here is the value GenerateSun picked before it adds one, so it ranges
                    // from 0 to 4. Each inner switch maps all 21 draws, 0 to 20, to a climate, and
                    // one case splits between two climates with a coin flip. For colour 0, draw 14
                    // gives climate 9, and climates 0, 1 and 5 never occur.
                    switch (RandNext(21))
                    {
                        case 2:
                            if (RandNext(2) == 0)
                            {
                                tmpPlanet.Climate = 2;
                            }
                            else
                            {
                                tmpPlanet.Climate = 7;
                            }
                            break;
                        case 3:
                            tmpPlanet.Climate = 3;
                            break;
                        case 4:
                            tmpPlanet.Climate = 4;
                            break;
                        case 5:
                            tmpPlanet.Climate = 6;
                            break;
                        case 6:
                        case 7:
                            tmpPlanet.Climate = 6;
                            break;
                        case 8:
                        case 9:
                        case 10:
                        case 17:
                            tmpPlanet.Climate = 7;
                            break;
                        case 0:
                        case 11:
                        case 12:
                        case 13:
                            tmpPlanet.Climate = 8;
                            break;
                        case 14:
                        case 15:
                        case 16:
                            tmpPlanet.Climate = 9;
                            break;
                        case 18:
                        case 19:
                            tmpPlanet.Climate = 10;
                            break;
                        case 1:
                        case 20:
                            tmpPlanet.Climate = 11;
                            break;
                    }
                    break;
                //white 
                case 1:
                    // Colour 1 can give climate 1 (half of draw 1) but never climate 0; climates 7
                    // and 11 come from several draws each.
                    switch (RandNext(21))
                    {
                        case 1:
                            if (RandNext(2) == 0)
                            {
                                tmpPlanet.Climate = 1;
                            }
                            else
                            {
                                tmpPlanet.Climate = 7;
                            }
                            break;
                        case 2:
                            tmpPlanet.Climate = 2;
                            break;
                        case 3:
                            tmpPlanet.Climate = 3;
                            break;
                        case 4:
                            tmpPlanet.Climate = 4;
                            break;
                        case 5:
                        case 6:
                            tmpPlanet.Climate = 5;
                            break;
                        case 7:
                        case 8:
                        case 9:
                            tmpPlanet.Climate = 6;
                            break;
                        case 10:
                        case 11:
                        case 17:
                            tmpPlanet.Climate = 7;
                            break;
                        case 12:
                        case 13:
                        case 14:
                            tmpPlanet.Climate = 8;
                            break;
                        case 15:
                        case 16:
                            tmpPlanet.Climate = 9;
                            break;
                        case 18:
                        case 19:
                            tmpPlanet.Climate = 10;
                            break;
                        case 0:
                        case 20:
                            tmpPlanet.Climate = 11;
                            break;
                    }
                    break;
                //White - Yellow - Orange
                case 2:
                    // Colour 2 is the first table that can yield climate 0 (half of draw 0); draws
                    // 4 and 6 both give climate 4, and climate 5 never occurs.
                    switch (RandNext(21))
                    {
                        case 0:
                            if (RandNext(2) == 0)
                            {
                                tmpPlanet.Climate = 0;
                            }
                            else
                            {
                                tmpPlanet.Climate = 7;
                            }
                            break;
                        case 1:
                            tmpPlanet.Climate = 1;
                            break;
                        case 2:
                            tmpPlanet.Climate = 2;
                            break;
                        case 3:
                        case 5:
                            tmpPlanet.Climate = 3;
                            break;
                        case 6:
                            tmpPlanet.Climate = 4;
                            break;
                        case 4:
                            tmpPlanet.Climate = 4;
                            break;
                        case 7:
                        case 8:
                        case 9:
                            tmpPlanet.Climate = 6;
                            break;
                        case 10:
                        case 11:
                        case 12:
                            tmpPlanet.Climate = 7;
                            break;
                        case 13:
                        case 14:
                            tmpPlanet.Climate = 8;
                            break;
                        case 15:
                            tmpPlanet.Climate = 9;
                            break;
                        case 16:
                        case 17:
                            tmpPlanet.Climate = 10;
                            break;
                        case 18:
                        case 19:
                        case 20:
                            tmpPlanet.Climate = 11;
                            break;
                    }
                    break;
                //yellow
                case 3:
                    // Colour 3 can yield every climate from 0 to 11 and has no coin-flip case;
                    // draws 2, 4, 12 and 13 all give climate 7.
                    switch (RandNext(21))
                    {
                        case 0:
                            tmpPlanet.Climate = 0;
                            break;
                        case 1:
                            tmpPlanet.Climate = 1;
                            break;
                        case 3:
                            tmpPlanet.Climate = 2;
                            break;
                        case 5:
                        case 6:
                            tmpPlanet.Climate = 3;
                            break;
                        case 7:
                        case 8:
                            tmpPlanet.Climate = 4;
                            break;
                        case 9:
                        case 10:
                            tmpPlanet.Climate = 5;
                            break;
                        case 11:
                            tmpPlanet.Climate = 6;
                            break;
                        case 2:
                        case 4:
                        case 12:
                        case 13:
                            tmpPlanet.Climate = 7;
                            break;
                        case 14:
                        case 15:
                            tmpPlanet.Climate = 8;
                            break;
                        case 16:
                            tmpPlanet.Climate = 9;
                            break;
                        case 17:
                        case 20:
                            tmpPlanet.Climate = 11;
                            break;
                        case 18:
                        case 19:
                            tmpPlanet.Climate = 10;
                            break;
                    }
                    break;
                //yellow-orange
                case 4:
                    // Colour 4 also covers all twelve climates, giving climate 1 two draws (1 and
                    // 2) and climate 6 three (4, 5 and 13).
                    switch (RandNext(21))
                    {
                        case 0:
                            tmpPlanet.Climate = 0;
                            break;
                        case 1:
                        case 2:
                            tmpPlanet.Climate = 1;
                            break;
                        case 3:
                            tmpPlanet.Climate = 2;
                            break;
                        case 6:
                        case 7:
                            tmpPlanet.Climate = 3;
                            break;
                        case 9:
                        case 10:
                            tmpPlanet.Climate = 4;
                            break;
                        case 11:
                        case 12:
                            tmpPlanet.Climate = 5;
                            break;
                        case 4:
                        case 5:
                        case 13:
                            tmpPlanet.Climate = 6;
                            break;
                        case 8:
                        case 14:
                            tmpPlanet.Climate = 7;
                            break;
                        case 15:
                            tmpPlanet.Climate = 8;
                            break;
                        case 16:
                            tmpPlanet.Climate = 9;
                            break;
                        case 17:
                        case 18:
                            tmpPlanet.Climate = 10;
                            break;
                        case 19:
                        case 20:
                            tmpPlanet.Climate = 11;
                            break;
                    }
                    break;
            }

            // # If the game doesn't allow natives and Splinter factions, set the climate now to prevent them being created later 
            if (bNativesplinter == false & tmpPlanet.Climate < 3)
            {
                // With natives and splinters disabled, climates 0, 1 and 2 become 9, 10 and 11, so
                // the three highest-population climates disappear; climate 1, for example, becomes
                // the fixed size-4 mineral body with MaxPop 0.
                tmpPlanet.Climate = 9 + tmpPlanet.Climate;
            }

            //# HomeWorld that Ikz don't destroy
        	if (GalaxyCtr == 0 & StarCtr == 0) {tmpPlanet.Climate = 11;} 
       
			//# step 2 - Establish tmp_planet MaxPop and planet type based on the climate. Also determine up the planet spin time
			if (tmpPlanet.Climate == 11) 
			{
				//# determine spin for Airless as capital spins slow, starting bases spin slowly and core spin quickly  
				tmpPlanet.MoveCtr = RandNext(4);
				// This branch also covers the first star of galaxy 0, which was just forced to
				// climate 11. Its Spin is 2 + RandNext(8), and Rot is redrawn from RandNext(8)
				// instead of RandNext(10). Other climates draw Spin from RandNext(3), and the
				// gravity rules below test that draw against 0 and 2 before it is raised by one.
				tmpPlanet.Spin = 2 + RandNext(8);
				tmpPlanet.MaxPop = 0;
				tmpPlanet.Rot = RandNext(8);
			} else {
				//#Establish planet spin except for airless (airless are as likely to spin as not).
				tmpPlanet.Spin = RandNext(3);  
				tmpPlanet.Rot = RandNext(10);
			}

            //# Establish base gravity for later food calculation, we allocate 1 to everything and then change it
            //# if the planet climate type matches.

            //# Give the planet a size, based on the size ranges.
            //# This includes a 2 per 9 chance to modify the gravity further
            tmpPlanet.Gravity = 1;
			// Climates above 9 skip the size, gravity and mineral rolls and keep Gravity 1.
			// Climate 10 is fixed at Size 4, Mineral 2 and Typ 3 with its own animation range, and
			// climate 11 at Size 0 and Mineral 2. Neither climate has a case in the tile type
			// switch below, so climate 10 keeps Typ 3 and climate 11 is never given a Typ in this
			// method.
			if (tmpPlanet.Climate > 9) {
                //# If mineral planets, set these planets as the planet type.
                //# set the planet size and type
                if (tmpPlanet.Climate == 10)
				{
					tmpPlanet.Size = 4;
					tmpPlanet.Mineral = 2;
					tmpPlanet.Typ = 3;
					tmpPlanet.MaxPop = 0;
					tmpPlanet.AnimationStart = 2760;
					tmpPlanet.AnimationLength = 40;
				}
				if (tmpPlanet.Climate == 11)
				{
					tmpPlanet.Size = 0;
					tmpPlanet.Mineral = 2;
					tmpPlanet.MaxPop = 0;
				}
			} else {
				//# Otherwise we generate a regular inhabitable planet
				switch (RandNext(9))
				{
					// Size comes from a nine-way draw: size 0 has one draw, 1 has two, 2 has
					// three, 3 has two and 4 has one. Small sizes may drop gravity to 0 and large
					// ones may raise it to 2, with Spin able to override: spin 2 cancels a drop
					// and spin 0 cancels a rise. A size-0 planet with spin 0 always ends with
					// gravity 0.
					case 0:
						tmpPlanet.Size = 0;
						if (RandNext(2) == 0) {
							tmpPlanet.Gravity = 0;
							if (tmpPlanet.Spin == 2) {tmpPlanet.Gravity = 1;}
						}
						if (tmpPlanet.Spin == 0) {tmpPlanet.Gravity = 0;}
						break;
					case 1:
					case 2:
						tmpPlanet.Size = 1;
						if (RandNext(4) == 0) {
							tmpPlanet.Gravity = 0;
							if (tmpPlanet.Spin == 2) {tmpPlanet.Gravity = 1;}
						}
						break;
					case 3:
					case 4:
					case 5:
						tmpPlanet.Size = 2;
						// Size 2 can move either way: a 1-in-8 drop is tried first, and only if it
						// fails does a fresh 1-in-8 draw try a rise.
						if (RandNext(8) == 0) {
							tmpPlanet.Gravity = 0;
							if (tmpPlanet.Spin == 2) {tmpPlanet.Gravity = 1;}
						}
						else if (RandNext(8) == 0) {
							tmpPlanet.Gravity = 2;
							if (tmpPlanet.Spin == 0) {tmpPlanet.Gravity = 1;}
						}
						break;
					case 6:
					case 7:
						tmpPlanet.Size = 3;
						if (RandNext(4) == 0) {
							tmpPlanet.Gravity = 2;
							if (tmpPlanet.Spin == 0) {tmpPlanet.Gravity = 1;}
						}
						break;
					case 8:
						tmpPlanet.Size = 4;
						if (RandNext(2) == 0) {
							tmpPlanet.Gravity = 2;
							if (tmpPlanet.Spin == 0) {tmpPlanet.Gravity = 1;}
						}
						// On a size-4 planet, spin 2 forces gravity 2 even when the coin flip
						// above failed.
						if (tmpPlanet.Spin == 2) {tmpPlanet.Gravity = 2;}
						break;
				}
				// In this branch Climate is at most 9, so every inhabitable planet has its Spin
				// raised by one, after gravity has used the unraised value; climate 10 keeps its
				// unraised draw.
				if (tmpPlanet.Climate < 11) {tmpPlanet.Spin = 1 + tmpPlanet.Spin;}
			
				//# Fill in mineral content of each of the planet types
				int tmp_climate = tmpPlanet.Climate;
				// Climates 7 to 9 use an eight-way table whose draw 0 depends on climate (7 gives
				// 0, 8 gives 2, 9 gives 3). Climates 4 to 6 use a six-way table, and climates 0 to
				// 3 fall to the eleven-way default, where Mineral 2 takes five of the eleven
				// draws. For example, climate 9 with draw 0 gives Mineral 3.
				switch (tmp_climate)
				{
					case 7:
					case 8:
					case 9:
						switch (RandNext(8))
						{
							case 0:
								if (tmpPlanet.Climate == 8) {tmpPlanet.Mineral = 2;}
								else if (tmpPlanet.Climate == 9) {tmpPlanet.Mineral = 3;}
								else {tmpPlanet.Mineral = 0;}
								break;
							case 1:
								tmpPlanet.Mineral = 1;
								break;
							case 2:
							case 3:
								tmpPlanet.Mineral = 2;
								break;
							case 4:
							case 5:
								tmpPlanet.Mineral = 3;
								break;
							case 6:
							case 7:
								tmpPlanet.Mineral = 4;
								break;
						}
						break;
					case 4:
					case 5:
					case 6:
						switch (RandNext(6))
						{
							case 0:
								tmpPlanet.Mineral = 0;
								break;
							case 1:
								tmpPlanet.Mineral = 1;
								break;
							case 2:
							case 3:
								tmpPlanet.Mineral = 2;
								break;
							case 4:
								tmpPlanet.Mineral = 3;
								break;
							case 5:
								tmpPlanet.Mineral = 4;
								break;
						}
						break;
					default:
						switch (RandNext(11))
						{
							case 1:
								tmpPlanet.Mineral = 0;
								break;
							case 2:
							case 3:
								tmpPlanet.Mineral = 1;
								break;
							case 0:
							case 4:
							case 5:
							case 6:
							case 7:
								tmpPlanet.Mineral = 2;
								break;
							case 8:
							case 9:
								tmpPlanet.Mineral = 3;
								break;
							case 10:
								tmpPlanet.Mineral = 4;
								break;
						}
						break;
				}
			}
			// Artefacts are only possible on sizes 3 and 4 below climate 10, with odds of 1 in
			// MSGMAX. A hit also adds a Typ 10 Thing to T at the star's coordinates, not the
			// planet's, tagged with the galaxy and star indices; p is not assigned.
			if (tmpPlanet.Size > 2 & tmpPlanet.Climate < 10)
			{   //not gas giant or later, therefore not ANY mineral body)
                //? Artefacts are 1/32 on size 3 or 4 and now also name Dune for Dune's ancient ship and Trantor for Trantor's ancient ship
                tmpPlanet.Artefacts = RandNext(MSGMAX) == 0;
                if (tmpPlanet.Artefacts)
                {
                    Thing tmpthing = new Thing();
                    tmpthing.Amount = 1;
                    tmpthing.Typ = 10;
                    tmpthing.X = tmpStar.X;
                    tmpthing.Y = tmpStar.Y;
                    tmpthing.g = GalaxyCtr;
                    tmpthing.s = StarCtr;
                    T.Add(tmpthing);
                }
			}

			if (tmpPlanet.Size > 1 & tmpPlanet.Climate < 10)	
			{
                //? gems and gold is 1/16 goes on a size 2, 3 or 4 giant.
				tmpPlanet.GoldDeposits = RandNext(16) == 0;
				// Gems are only rolled when gold failed, so a planet never gets both; each hit
				// adds its own Thing at the star's coordinates, Typ 8 for gold and Typ 9 for gems.
				if (!( tmpPlanet.GoldDeposits)) {tmpPlanet.GemDeposits = RandNext(24) == 0;}
                if (tmpPlanet.GoldDeposits)
                {
                    Thing tmpThing = new Thing();
                    tmpThing.Amount = 1;
                    tmpThing.Typ = 8;
                    tmpThing.X = tmpStar.X;
                    tmpThing.Y = tmpStar.Y;
                    tmpThing.g = GalaxyCtr;
                    tmpThing.s = StarCtr;
                    T.Add(tmpThing);
                }
			
                if (tmpPlanet.GemDeposits)
                {
                    Thing tmpThing = new Thing();
                    tmpThing.Amount = 1;
                    tmpThing.Typ = 9;
                    tmpThing.X = tmpStar.X;
                    tmpThing.Y = tmpStar.Y;
                    tmpThing.g = GalaxyCtr;
                    tmpThing.s = StarCtr;
                    T.Add(tmpThing);
                }
			}

			//?# wreckage is not climate dependent (The empires wreckage)
			if ((tmpPlanet.Size > 0) & (RandNext(16) == 0))
			{
                // Wreckage needs Size above 0 but has no climate test, so a size-4 climate 10 body
                // can get it while a size-0 climate 11 body cannot; its Typ is 6 or 7 by a coin
                // flip.
                Thing tmpThing = new Thing();
                tmpThing.Amount = 1;
                tmpThing.Typ = 6 + RandNext(2);
                tmpThing.X = tmpStar.X;
                tmpThing.Y = tmpStar.Y;
                tmpThing.g = GalaxyCtr;
                tmpThing.s = StarCtr;
                T.Add(tmpThing);
			}

			//# Calculate MaxPop based on climate (See man\the_planetree) importnant for MaxPop calc climate only affects
			//# maxPop  and MaxTech on the actual value.MaxPopStart is used from now on to dertermine total capacity
			switch (tmpPlanet.Climate)
			{
				// MaxPop replaces any value set earlier with (Size + 1) times a climate
				// multiplier. The multiplier is 5 for climate 0, 4 for 1, 3 for 5 and 2 for 2;
				// climates 3, 4 and 6 to 9 use 1, and 10 and 11 get 0. For example, climate 0 at
				// size 2 gives 15, and climate 7 at size 4 gives 5.
				case 3:
				case 4:
				case 6:
				case 7:
				case 8:
				case 9:
					tmpPlanet.MaxPop = tmpPlanet.Size + 1;
					break;
				case 2:
					tmpPlanet.MaxPop = (tmpPlanet.Size + 1) * 2;
					break;
				case 5:
					tmpPlanet.MaxPop = (tmpPlanet.Size + 1) * 3;
					break;
				case 1:
					tmpPlanet.MaxPop = (tmpPlanet.Size + 1) * 4;
					break;
				case 0:
					tmpPlanet.MaxPop = (tmpPlanet.Size + 1) * 5;
					break;
				default:
					tmpPlanet.MaxPop = 0;
					break;
			}

            //# Determine planet species based on the game settings.
            if (tmpPlanet.Climate < 7)
            { //Native Planets
                // Natives and splinters need climate 0 to 6 and bNativesplinter true. Natives need
                // MaxPop above 3 (1 in 10). Splinters need MaxPop above 2 and no natives (1 in
                // 20), so the two never coexist. Climate 3 at size 1 (MaxPop 2) gets neither,
                // while climate 2 at size 1 (MaxPop 4) can get natives.
                if (bNativesplinter == true)
                {
                    if (tmpPlanet.MaxPop > 3)
                    {
                        tmpPlanet.Natives = (RandNext(10) == 0);
                    }
                    if ((tmpPlanet.Natives == false && tmpPlanet.MaxPop > 2))
                    {
                        tmpPlanet.Splinter = (RandNext(20) == 0);
                    }
                }
            }

			//# Planet Peace and MaxPop  
			//# Establish planet population peace allowance (how much it will produce w/o being conquered).
			//# Establish MaxPop reduction based on peace and food (food having a bigger effect than peace).
			tmpPlanet.MaxPopStart = tmpPlanet.MaxPop;

			//# You can never colonise Organia. The planet it should contain cannot move away.
			if (tmpStar.Name == "Organia" && tmpStar.Planet.Count == 0 && !bOrganiaEvent)
			{
				// This applies only to the first body added to a star named Organia while
				// bOrganiaEvent is false. It runs after MaxPopStart was copied, so MaxPopStart
				// keeps the computed value while MaxPop becomes 0. The tile switch below then
				// treats the body as climate 1, size 0: Typ 21, with frames from 2800.
				tmpPlanet.Climate = 1;
				tmpPlanet.Size = 0; tmpPlanet.MaxPop = 0;
			}
				
			//# Associate building types based on their climates, sizes and land masses and wheather they suffer from
			//# a gravity issue. The order they are here will determine the look of the each gamebrd tile, it determines the
			//# order the Australia Bmp saving program has to count and save them. This Sequence is climate, size, species since I"ve mostly done by size,species
			switch (tmpPlanet.Climate)
			{
				// Each climate maps the size groups 0–1, 2–3 and 4 to a tile Typ, and
				// AnimationStart is the climate's base plus 40 per size step; climate 9 at size 2
				// gives Typ 0 and frames from 3280, 39 long. Climates 10 and 11 have no case and
				// keep what was set earlier.
				case 9:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 8;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 0;
							break;
						case 4:
							tmpPlanet.Typ = 18;
							break;
					}
					tmpPlanet.AnimationStart = 3200 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 8:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 6;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 1;
							break;
						case 4:
							tmpPlanet.Typ = 7;
							break;
					}
					tmpPlanet.AnimationStart = 3400 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 7:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 15;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 12;
							break;
						case 4:
							tmpPlanet.Typ = 16;
							break;
					}
					tmpPlanet.AnimationStart = 3600 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 6:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 28;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 26;
							break;
						case 4:
							tmpPlanet.Typ = 24;
							break;
					}
					tmpPlanet.AnimationStart = 3800 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 5:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 11;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 19;
							break;
						case 4:
							tmpPlanet.Typ = 22;
							break;
					}
					tmpPlanet.AnimationStart = 4600 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 3:
				case 4:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 27;
							break;
						case 2:
						case 3:
							// Climates 3 and 4 share this case and differ only for sizes 2–3 (Typ
							// 2 for climate 4, 9 for climate 3) and in the animation base (4000
							// and 4200); both run 40 frames.
							if (tmpPlanet.Climate == 4)
							{
								tmpPlanet.Typ = 2;
							}
							else
							{
								tmpPlanet.Typ = 9;
							}
							break;
						case 4:
							tmpPlanet.Typ = 20;
							break;
					}
					if (tmpPlanet.Climate == 4)
					{
						tmpPlanet.AnimationStart = 4000 + tmpPlanet.Size * 40;
					}
					else
					{
						tmpPlanet.AnimationStart = 4200 + tmpPlanet.Size * 40;
					}
					tmpPlanet.AnimationLength = 40;
					break;
				case 2:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 10;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 14;
							break;
						case 4:
							tmpPlanet.Typ = 25;
							break;
					}
					tmpPlanet.AnimationStart = 4400 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
				case 1:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 21;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 4;
							break;
						case 4:
							tmpPlanet.Typ = 23;
							break;
					}
					tmpPlanet.AnimationStart = 2800 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 40;
					break;
				case 0:
					switch (tmpPlanet.Size)
					{
						case 0:
						case 1:
							tmpPlanet.Typ = 5;
							break;
						case 2:
						case 3:
							tmpPlanet.Typ = 17;
							break;
						case 4:
							tmpPlanet.Typ = 13;
							break;
					}
					tmpPlanet.AnimationStart = 3000 + tmpPlanet.Size * 40;
					tmpPlanet.AnimationLength = 39;
					break;
			}

			//# Populate the starting game board
			if (Inside(tmp_x,tmp_y))
			{ 
				// Nothing is stored unless Inside accepts the planet position; otherwise the
				// planet is dropped and neither star nor galaxy is written back. Airless bodies
				// use ground tile 40 and all others use Typ * 10 + 90, so Typ 17 gives tile 260.
				// GenerateSun repeats this rule when it shifts a system, so the two must change
				// together.
				if (tmpPlanet.Climate == 11)
				{ 
					gameBoard[tmp_x, tmp_y].Ground = (TileIndex)40;
				}
				else
				{
					gameBoard[tmp_x, tmp_y].Ground = (TileIndex)(tmpPlanet.Typ * 10 + 90);
				}
				// PlanetRoman is indexed by dist, so it needs an entry for every distance passed
				// in; GenerateSun passes 1 to 5.
				tmpPlanet.Name = tmpStar.Name + " " + PlanetRoman[dist];

				//?Planets orbiting the cores at distance 1 in the Dune and Trantor systems have protoghadi ancient ships
				if (tmpStar.Name == "Dune" | tmpStar.Name == "Trantor") { if (tmpStar.Planet.Count == 1) { tmpPlanet.Artefacts = true;}}
				if (tmpPlanet.Artefacts == true)
				{//Planets with artefacts have a higher chance of an ancient ship.
					// A planet with artefacts gets an ancient ship with odds of 1 in 5; any other
					// planet, 1 in 15.
					if (RandNext(5) == 0) {tmpPlanet.AncientShip = true;}
				}
				else if (RandNext(15) == 0) {tmpPlanet.AncientShip = true;}
			
				// ArrayList.Add returns the new position in the list, which becomes p for the
				// native and splinter Things so they point at this exact planet.
				int tmp_planetindex = tmpStar.Planet.Add(tmpPlanet);
																		
				//?# You can never colonise Organia. The planet it should contain cannot move away.
				if (tmpStar.Name == "Organia" && tmpStar.Planet.Count == 1 && !bOrganiaEvent)
				{
                    // After the Add, Count 1 means this is the first body, the same one the
                    // Organia override changed. Unlike the other Things, this one uses the
                    // planet's own coordinates and sets p to 0 and Amount to 1000.
                    Thing tmpThing = new Thing();
					tmpThing.Amount = 1000;
					tmpThing.Typ = 37;
					tmpThing.X = tmpPlanet.X;
					tmpThing.Y = tmpPlanet.Y;
					tmpThing.g = GalaxyCtr;
					tmpThing.s = StarCtr;
					tmpThing.p = 0;
					T.Add(tmpThing);
				}

				//# Create a native species to occupy the planet
				if (tmpPlanet.Natives == true)
                {
                    Thing localThing = new Thing();
					localThing.Amount = 1;
					localThing.Typ = 15;
					localThing.X = tmpStar.X;
					localThing.Y = tmpStar.Y;
					localThing.g = GalaxyCtr;
					localThing.s = StarCtr;
					localThing.p = tmp_planetindex;
					T.Add(localThing);
				}
				
				//# Create a splinters thing for the planet
				if (tmpPlanet.Splinter == true)
                {
                    Thing localThing1 = new Thing();
					localThing1.Amount = 1;
					localThing1.Typ = 16;
					localThing1.X = tmpStar.X;
					localThing1.Y = tmpStar.Y;
					localThing1.g = GalaxyCtr;
					localThing1.s = StarCtr;
					localThing1.p = tmp_planetindex;
					T.Add(localThing1);
				}
				// The star and galaxy are written back only on this path; GenerateSun reads the
				// star again from the list after its planet loop.
				tmpGalaxy.Star[StarCtr] = tmpStar;
				Universe.Galaxy[GalaxyCtr] = tmpGalaxy;
			}
		}
	
		//## This method created Meteroids that surround a star system without any land based plantes
		private void  GenerateMeteroid(int GalaxyCtr, int StarCtr, int dist, bool bNativesplinter)
		{
			//# Object initialization.
			GalaxyStruct tmpGalaxy = (GalaxyStruct)Universe.Galaxy[GalaxyCtr];

			// Builds a fixed airless body with climate 11 and MaxPop 0, and no size, gravity,
			// mineral or deposit rolls. It uses the same placement, direction, naming and
			// write-back steps as GeneratePlanet, and adds nothing to T.
			StarStruct tmpStar = (StarStruct)tmpGalaxy.Star[StarCtr];
			PlanetStruct tmpPlanet = new PlanetStruct();

			//# Note this tmpPlanet.X refers to the X coordinate in a StarSystem.e.g. t1.x=0,1,-1,-0
			int dir = RandNext(4) * 2;
			int tmp_x = tmpPlanet.X = tmpStar.X + dist * dirx[dir];
            int tmp_y = tmpPlanet.Y = tmpStar.Y + dist * diry[dir];

            //# Populate the  planet detailsrandomly for this meteroid
            tmpPlanet.Rot = RandNext(10);
            // Spin uses the same 2 + RandNext(8) draw as climate 11 planets in GeneratePlanet.
            tmpPlanet.Spin = 2 + RandNext(8);
            tmpPlanet.Dist = dist;
            tmpPlanet.Race = -1;
            tmpPlanet.TribeName = "None";
            tmpPlanet.People = new ArrayList();
            tmpPlanet.MoveCtr = RandNext(64);
            tmpPlanet.Dir = (dir + 2) % 8;
            tmpPlanet.Climate = 11;
            tmpPlanet.MaxPop = 0;
            tmpPlanet.MaxPopStart = tmpPlanet.MaxPop;

            // As in GeneratePlanet, the body is dropped without any write-back when Inside rejects
            // the position.
            if (Inside(tmp_x, tmp_y))
            {
                gameBoard[tmp_x, tmp_y].Ground = (TileIndex)40;

                tmpPlanet.Name = tmpStar.Name + " " + PlanetRoman[dist];

                tmpStar.Planet.Add(tmpPlanet);

                tmpGalaxy.Star[StarCtr] = tmpStar;
                Universe.Galaxy[GalaxyCtr] = tmpGalaxy;
            }
        }
		
		//# This routine handles placement of a sun and Generates the strings for the planets around the sun
		private int GenerateSun(int GalaxyCtr, int x, int y, int dir)
		{
			//# Set up the Star system array details
			GalaxyStruct tGalaxy = (GalaxyStruct) Universe.Galaxy[GalaxyCtr];

			// Adds a new star at (x, y) to galaxy GalaxyCtr and returns its index in tGalaxy.Star.
			// Planets or meteoroids are generated against that index, then the system may be
			// shifted on the board before the star tiles are painted.
			StarStruct tmpStar = new StarStruct();
            tmpStar.X = x; tmpStar.Y = y; tmpStar.Dir = dir;
			tmpStar.MoveCtr = RandNext(1024);
			// Dist is the larger of the x and y gaps to the galaxy's black hole: a star at (10, 3)
			// with the hole at (4, 7) gives max(6, 4) = 6.
			tmpStar.Dist = System.Math.Abs(x - tGalaxy.BlackHoleX);
			int temp1 = System.Math.Abs(y - tGalaxy.BlackHoleY);
			if (temp1 > tmpStar.Dist) {tmpStar.Dist = temp1;}
			// The NGC name is only a fallback, kept when the loop below finds no unused name.
			tmpStar.Name = "NGC" + (tGalaxy.Star.Count + 1);
			
			//# Generate a unique star name risking a slight lockup if he's careless to generete a system already named after a Local System
			bool bFound = false;
			int tmpCounter = 0;
			string tmpString = tmpStar.Name;
			// Each pass draws a random StarNames entry and accepts it only when no star already in
			// this galaxy carries that name. After 9999 rejected draws the loop stops and the NGC
			// name stays, which bounds the loop once every entry is taken.
			while (!(bFound) && tmpCounter < 9999)
			{
				tmpCounter++;
				tmpString = StarNames[RandNext(StarNames.Length)];
				bFound = true;
				
				//# Check the name against  the names of each star already in the galaxy. 
				for (int tmp_counter = 0; tmp_counter < tGalaxy.Star.Count; tmp_counter++)
				{
					StarStruct t1 = (StarStruct) tGalaxy.Star[tmp_counter];
					if ((t1.Name == tmpString))
					{
						bFound = false;
					}
				}
			}
			if (bFound)
			{
				tmpStar.Name = tmpString;
			}
			//# Class universe age was stored in Age variable which would get corrupted sometimes by means of shared Universe variable there fore
			//no getting around to modify this
			switch (Universe.Age)
			{
				// Age 1 favours colour 4 (four of eleven draws) and makes colour 0 rarest. Age 3
				// mirrors this, giving colour 0 four draws and colour 4 one, and age 2 spreads the
				// draws more evenly. No colour is assigned here for any other Age. The climate
				// tables in GeneratePlanet cover exactly colours 0 to 4.
				case 1:
					switch (RandNext(11))
					{
						case 0:
							tmpStar.Color = 0;
							break;
						case 1:
							tmpStar.Color = 1;
							break;
						case 2:
						case 3:
							tmpStar.Color = 2;
							break;
						case 4:
						case 5:
						case 6:
							tmpStar.Color = 3;
							break;
						case 7:
						case 8:
						case 9:
						case 10:
							tmpStar.Color = 4;
							break;
					}
					break;
				case 2:
					switch (RandNext(11))
					{
						case 0:
						case 1:
							tmpStar.Color = 0;
							break;
						case 2:
						case 3:
							tmpStar.Color = 1;
							break;
						case 4:
						case 5:
						case 10:
							tmpStar.Color = 2;
							break;
						case 6:
						case 7:
							tmpStar.Color = 3;
							break;
						case 8:
						case 9:
							tmpStar.Color = 4;
							break;
					}
					break;
				case 3:
					switch (RandNext(11))
					{
						case 0:
							tmpStar.Color = 4;
							break;
						case 1:
							tmpStar.Color = 3;
							break;
						case 2:
						case 3:
							tmpStar.Color = 2;
							break;
						case 4:
						case 5:
						case 6:
							tmpStar.Color = 1;
							break;
						case 7:
						case 8:
						case 9:
						case 10:
							tmpStar.Color = 0;
							break;
					}
					break;
			}
			//# Generate the planets list for this star
			tmpStar.Planet = new ArrayList();
			// The star is added before any planets because GeneratePlanet and GenerateMeteroid
			// look it up by the index ctr that Add returns; ctr also drives the planet ceiling
			// below.
			int ctr = tGalaxy.Star.Add(tmpStar);

			//integer counters
			int tmp_totalplanetscounter = 0;
			int tmp_planetdistance = 1;
			int tmp_planetcounter = 9;

			//Planet probability
			if (ctr > 4)
			{
				// tmp_planetcounter caps the placement attempts. It is 9 for stars 0 to 4, then
				// drops to 8, 7 and 6 once ctr passes 4, 8 and 16, and to 5 once ctr exceeds
				// MSGMAX; each later test overrides the earlier ones.
				tmp_planetcounter = 8;
				if (ctr > 8)
				{
					tmp_planetcounter = 7;
				}
				if (ctr > 16)
				{
					tmp_planetcounter = 6;
				}
				if (ctr > MSGMAX)
				{
					tmp_planetcounter = 5;
				}
			}
			// An attempt succeeds when RandNext(tmp_planetdistance) == 0. Colour 0 keeps
			// tmp_planetdistance at 1. Colours 1 and 2 use 4 and 3 and lose one attempt. Colours 3
			// and 4 use 2 and gain two or one attempts.
			switch (tmpStar.Color)
			{
				case 1:
					tmp_planetdistance = 4;
					tmp_planetcounter--;
					break;
				case 2:
					tmp_planetdistance = 3;
					tmp_planetcounter--;
					break;
				case 3:
					tmp_planetdistance = 2;
					tmp_planetcounter = tmp_planetcounter + 2;
					break;
				case 4:
					tmp_planetdistance = 2;
					tmp_planetcounter = tmp_planetcounter + 1;
					break;
				case 5:
					tmp_planetdistance = 3;
					break;
			}

			// Every sixteenth star, including ctr 0, is reset to 7 regardless of the age and
			// colour adjustments.
			if (ctr % 16 == 0)
			{
				tmp_planetcounter = 7;
			}
			// The star is stored before the loop so GeneratePlanet reads it with its colour and an
			// empty Planet list already set.
			tGalaxy.Star[ctr] = tmpStar;

            //# Generate the planets
            for (int tmp_distcounter = 1, tmp_planetcount = 1; tmp_planetcount < tmp_planetcounter & tmp_distcounter < 6; tmp_planetcount++)
			{
				// tmp_planetcount counts attempts and tmp_distcounter counts successes, so
				// distances run 1, 2, 3 without gaps and stop after 5 even when attempts remain. A
				// ceiling of 9 allows 8 attempts. The distance advances even when Inside rejects
				// the planet, and natives and splinters are always enabled here.
				if (RandNext(tmp_planetdistance) == 0)
				{
					GeneratePlanet(GalaxyCtr, ctr, tmp_distcounter, true);
					tmp_distcounter++;
				}
			}

            //# Update the star colour now, this changes the star to match the galaxy view (slightly)
            tmpStar = (StarStruct)tGalaxy.Star[ctr];
			// The star is re-read because GeneratePlanet replaced it in the list. The colour is
			// raised by one only now, after the planets have used the 0–4 value for their climate
			// tables.
			tmpStar.Color = tmpStar.Color + 1;

			//# check if the star has any planets, if not spawn some meteroids
			if (tmpStar.Planet.Count == 0)
			{
				//# meteroids can spawn 0-3 bodies, fill the missing out with meteroids
				int tmpMeteroids = RandNext(4);
				// Meteoroids go at distances 1, 2 and so on, with RandNext(4) of them, which can
				// be none.
				for (int tmp_dist = 0; tmp_dist < tmpMeteroids; tmp_dist++)
				{
					GenerateMeteroid(GalaxyCtr, ctr, 1 + tmp_dist, false);
				}
			}
				
			//# Generate the star coordinates within the current galaxy  
			int tmp2;
			// Planet is an ArrayList shared with the stored star, so this count includes
			// meteoroids just added. It is still 0 when none were drawn or all fell outside the
			// board; the lone star is then moved RandNext(5) steps along one of eight directions
			// and takes colour 0.
			if (tmpStar.Planet.Count == 0)
			{
				//# if there are no planets add a central ikz star
				tmp_totalplanetscounter = RandNext(8) ;
				tmp2 =  RandNext(5);
				tmpStar.X = x + dirx[tmp_totalplanetscounter] * tmp2;
				tmpStar.Y = y + diry[tmp_totalplanetscounter] * tmp2;
				tmpStar.Color = 0;
			} else {
				//# If there are planets position the star further our depending on the distance between it and the last planet
				//# a planet at distance 6 would push the star away 0 steps
				PlanetStruct tPlanet = (PlanetStruct) tmpStar.Planet[tmpStar.Planet.Count - 1];
				// The last entry has the largest Dist, because distances are added in increasing
				// order and planets and meteoroids never mix in one system. The shift is 1 +
				// RandNext(6 - Dist) steps, so a last Dist of 3 gives 1 + RandNext(3), and a
				// farther outer body allows a smaller move.
				tmp_planetdistance = tPlanet.Dist;

				if (tmp_planetdistance < 6)
				{
					tmp_totalplanetscounter = RandNext(8);
					tmp2 = 1 + RandNext(6 - tmp_planetdistance);
					tmpStar.X = x + dirx[tmp_totalplanetscounter] * tmp2;
					tmpStar.Y = y + diry[tmp_totalplanetscounter] * tmp2;

					//# If the star moves, move all the planets around it as well
					for (int tmp_degreemovement = 0; tmp_degreemovement < tmpStar.Planet.Count; tmp_degreemovement++)
					{
						PlanetStruct t1 = (PlanetStruct) tmpStar.Planet[tmp_degreemovement];
						// Each body's old ground tile is cleared and redrawn at the shifted spot
						// with the same tile rule the generators used. The updated t1 is then
						// written back into the list at the same position.
						gameBoard[t1.X, t1.Y].Ground = TileIndex.None;
						t1.X = t1.X + dirx[tmp_totalplanetscounter] * tmp2;
						t1.Y = t1.Y + diry[tmp_totalplanetscounter] * tmp2;
						// This redraw uses the Typ formula, except for airless bodies, which stay
						// on tile 40.
						if (t1.Climate == 11) {gameBoard[t1.X, t1.Y].Ground = (TileIndex)40;}
						else {gameBoard[t1.X, t1.Y].Ground = (TileIndex)(t1.Typ * 10 + 90);}
						tmpStar.Planet[tmp_degreemovement] = t1;
					}
				}
			}
				
			// Star tiles are painted after any shift, so they land on the star's final position:
			// the foreground is the colour + 69 and the ground is the colour + 10, so colour 3
			// gives 72 and 13.
			gameBoard[tmpStar.X, tmpStar.Y].Foreground = (TileIndex)(tmpStar.Color + 69);
			gameBoard[tmpStar.X, tmpStar.Y].Ground = (TileIndex)(tmpStar.Color + 10);
			tGalaxy.Star[ctr] = tmpStar;
			Universe.Galaxy[GalaxyCtr] = tGalaxy;

            ChatText = "Galaxy " + GalaxyCtr + " Sun " + tmpStar.Name;
			
			// The returned ctr is the star's position in tGalaxy.Star, the same index the planet
			// calls used.
			return ctr;
		}
	}
}
