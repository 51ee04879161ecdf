/*
 * Fills the planet panel of the game form for one town center of a tribe. It hides the other
 * toolbars, picks surface and planet pictures from the planet's climate, size and colony index,
 * and shows population, money, food, production and research as rows of icons in list views.
 * ShowPlanetToolBar sets the shared TCNR, OldBC, OldProduction, OldResearch and ListMode, and it
 * resets OldDefenseTanks and OldDefenseSoldiers to -1; UpdateQueue reads these later to decide
 * what to rebuild and redraw. ShowTransferList offers the player's other living colonies that are
 * not full, and lst_TransferPlanets_MouseUp turns a pick in that list plus the held PeonCursor
 * into a "PeonTransfer" order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
        /// <summary>
        /// Here spnr indexes TR directly, while the other methods use SpNr-1. If the town center's
        /// Live is not positive, the controls are still hidden and shown and TCNR is still set, but
        /// no planet data is filled in.
        /// </summary>
        public void ShowPlanetToolBar(int spnr, int tcnr)
        {
            // Every other toolbar and popup list is closed first, so the planet toolbar is the
            // only panel left in this area.
            ShowButtons(false);
            ShowShipToolBar(false);
            lst_TransferPlanets.Hide();
            lst_Clients.Hide();
            lst_Shop.Hide();

            // When lea was open it is closed, and the right-hand button strip goes back to image
            // 4.
            if (lea.Visible == true)
            {
                lea.Hide();
                pic_ButtonsRight.BackgroundImage = img_Buttons.Images[4];
            }

            ShowPlanetToolBar(true);

            pan_Armatur.Show();
            cmd_OK.Hide();

            Tribe T;
            TC TC;
            GalaxyStruct G;
            StarStruct S;
            PlanetStruct P;

            int i;

            T = (Tribe)TR[spnr];
            TC = (TC)T.TownCenter[tcnr];
            // TCNR is stored before the Live check, so ShowTransferList and UpdateQueue later work
            // on this colony even when it is dead.
            TCNR = tcnr;
            if (TC.Live > 0)
            {
                G = (GalaxyStruct)Universe.Galaxy[TC.g];
                S = (StarStruct)G.Star[TC.s];
                P = (PlanetStruct)S.Planet[TC.p];

                txt_PlanetName.Text = P.Name;
                AddTitle(TC.X, TC.Y - 2, P.Name);
                txt_PlanetFill.Text = "";

                // Planetenbild anzeigen
                int Klima = P.Climate;
                // The climate picks a set of surface images, and the colony index modulo the set
                // size picks one of them. For example, climate 7 with tcnr 6 gives 6 % 4 = 2 and
                // loads g8.bmp. Climates 6 and 5 both load g24.bmp for remainder 2. Any climate
                // outside 0..9 falls to bg5.jpg. Bitmap.FromFile throws if a file is missing from
                // the Resources folder.
                switch (Klima)
                {
                    case 9:
                        switch (tcnr % 2) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g1.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g2.bmp");
                                break;
                        }
                        break;
                    case 8:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g4.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g5.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g3.bmp");
                                break;
                        }
                        break;
                    case 7:
                        switch (tcnr % 4) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g6.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g7.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g8.bmp");
                                break;
                            case 3:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g9.bmp");
                                break;
                        }
                        break;
                    case 6:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g10.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g11.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g24.bmp");
                                break;
                        }
                        break;
                    case 4:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g13.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g14.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g15.bmp");
                                break;
                        }
                        break;
                    case 3:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g16.bmp");
                                break;
                            case 1:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g17.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g18.bmp");
                                break;
                        }
                        break;
                    case 2:
                        switch (tcnr % 4) // fuer jede Kolonie ein andere Useroberflaeche
                        {   
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g19.bmp");
                                break;
                            case 1: 
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g20.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g21.bmp");
                                break;
                            case 3:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g25.bmp");
                                break;
                        }
                        break;
                    case 5:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {   
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g22.bmp");
                                break;
                            case 1: 
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g23.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g24.bmp");
                                break;
                        }
                        break;
                    case 1:
                        switch (tcnr % 3) // fuer jede Kolonie ein andere Useroberflaeche
                        {   
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g26.bmp");
                                break;
                            case 1: 
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g27.bmp");
                                break;
                            case 2:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g28.bmp");
                                break;
                        }
                        break;
                    case 0:
                        switch (tcnr % 2) // fuer jede Kolonie ein andere Useroberflaeche
                        {   
                            case 0:
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g29.bmp");
                                break;
                            case 1: 
                                sur.BackgroundImage = Bitmap.FromFile("Resources\\g30.bmp");
                                break;
                        }
                        break;
                    default:
                        sur.BackgroundImage = Bitmap.FromFile("Resources\\bg5.jpg");
                        break;
                }

                // The surface panel sits 19 pixels right of C, and further right by col's width
                // when col is visible, so the two do not overlap.
                if (col.Visible == true) sur.Left = C.Left + 19 + col.Width;
                else sur.Left = C.Left + 19;
                if (sur.Visible == false) sur.Show();

                // A leader's portrait takes priority over any planet picture. Without a leader,
                // colony 0 gets a special home-world picture for bAntarans, Race 5 or Race 11,
                // checked in that order. Every other colony gets a picture built from climate and
                // size.
                if (TC.Leader > 0)
                {
                    LeaderTyp T1;
                    T1 = (LeaderTyp)L[TC.Leader];
                    pic_Planet.BackgroundImage = img_Heros.Images[T1.Animation];
                }
                else
                {
                    if (T.bAntarans && tcnr == 0)
                    {
                        pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Antares.jpg", true);
                    }
                    else
                    {
                        if ((T.Race == 5) && (tcnr == 0))
                        {
                            pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Earth.bmp", true);
                        }
                        else
                        {
                            if ((T.Race == 11) && (tcnr == 0))
                            {
                                pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Barren48.jpg", true);
                            }
                            else
                            {
                                // Climates of 10 and above, and sizes outside 0..5, leave
                                // pic_Planet's background as it was. Sizes 0-1 use the "s" file,
                                // 2-3 the plain file and 4-5 the "l" file. For example, climate 3
                                // with size 1 loads Planet3s.bmp.
                                if (P.Climate < 10)
                                {
                                    switch (P.Size)
                                    {
                                        case 0:
                                        case 1:
                                            pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Planet" + P.Climate + "s.bmp", true);
                                            break;
                                        case 2:
                                        case 3:
                                            pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Planet" + P.Climate + ".bmp", true);
                                            break;
                                        case 4:
                                        case 5:
                                            pic_Planet.BackgroundImage = Bitmap.FromFile("Resources\\Planet" + P.Climate + "l.bmp", true);
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // The waste overlay is set only in this no-leader branch. For example,
                    // TotalWaste 7000 shows overlay 10, 9000 shows 11, and 6000 or less clears it.
                    if (TC.TotalWaste > 8000)
                    {
                        pic_Planet.Image = imageList1.Images[11];
                    }
                    else if (TC.TotalWaste > 6000)
                    {
                        pic_Planet.Image = imageList1.Images[10];
                    }
                    else pic_Planet.Image = null;
                }

                // Only climates below 10 have a ground view. The marine and tank counts copied
                // here are what UpdateQueue starts from when it draws defenders.
                if (P.Climate < 10) 
                {
                    pic_PlanetSurface.BackgroundImage = Bitmap.FromFile("Resources\\Surface" + P.Climate + ".jpg", true);
                    if (DETAIL > 2) Report(P.Name + " Marines:" + TC.iMarines);
                    DefenseSoldiers = TC.iMarines;
                    DefenseTanks = TC.iTanks;
                }
                else 
                {
                    pic_PlanetSurface.Visible = false;
                }

                lst_PlanetGovernment.Items.Clear();
                // Governments 0-3 map to icons 52-55, and from 4 on to 77 and up. For example,
                // government 5 gives icon 78.
                if (T.Government < 4) lst_PlanetGovernment.Items.Add("",52 + T.Government);
                else lst_PlanetGovernment.Items.Add("",77 + T.Government - 4);

                if (P.Pop > 0)
                {
                    // Morale is shown as one icon per full 10 points away from 100. Icon 56 is
                    // used below 100 and icon 57 above. Integer division truncates, so Moral 73
                    // gives step -27 and two 56 icons, while Moral 95 gives step -5 and no icon.
                    int step = TC.Moral - 100;
                    if (step < 0)
                    {
                        for (int j = 0; j < Math.Abs(step / 10); j++)
                        {
                            lst_PlanetGovernment.Items.Add("", 56);
                        }
                    }
                    if (step > 0)
                    {
                        for (int j = 0; j < Math.Abs(step / 10); j++)
                        {
                            lst_PlanetGovernment.Items.Add("", 57);
                        }
                    }
                }
            
                lst_ShortCuts.Items.Clear();

                // natives first
                if (P.Natives)
                {
                    // With natives, three icon-71 entries stand in for People[0..2], and they are
                    // added even when Farmer is below 3. Androids follow from slot 3 on. The last
                    // loop starts at People[3].
                    for (i = 0; i < 1; i++) lst_ShortCuts.Items.Add("", 71); // eat
                    for (i = 1; i < 3; i++) lst_ShortCuts.Items.Add("", 71);
                    for (i = 3; i < 3 + TC.iAndroidFarmers; i++) lst_ShortCuts.Items.Add("", 76);
                    // Worked case: Farmer 5 and one android farmer give three 71 icons, one 76
                    // icon, then People[3] and People[4]. That makes 6 icons, which is Farmer plus
                    // androids.
                    for (i = 3 + TC.iAndroidFarmers; i < TC.Farmer + TC.iAndroidFarmers; i++) lst_ShortCuts.Items.Add("", (int)P.People[i - TC.iAndroidFarmers]); // mess
                }
                else
                {
                    // Without natives, android farmers come first as icon 76. Each human farmer
                    // then uses its People value directly as the image index.
                    for (i = 0; i < TC.iAndroidFarmers; i++) lst_ShortCuts.Items.Add("", 76);
                    for (i = TC.iAndroidFarmers; i < TC.iAndroidFarmers + TC.Farmer; i++) lst_ShortCuts.Items.Add("", (int)P.People[i - TC.iAndroidFarmers]); // mess
                }
                ArrangeList(lst_ShortCuts);

                lst_PlanetWorker.Items.Clear();
                for (i = 0; i < TC.iAndroidWorkers; i++) lst_PlanetWorker.Items.Add("", 76);
                // People is laid out as farmers, then workers, then researchers. Workers therefore
                // start at offset Farmer and use image base 13.
                for (i = TC.iAndroidWorkers; i < TC.iAndroidWorkers + TC.Worker; i++) lst_PlanetWorker.Items.Add("", 13 + (int)P.People[i - TC.iAndroidWorkers + TC.Farmer]); // mess
                ArrangeList(lst_PlanetWorker);

                lst_PlanetResearcher.Items.Clear();
                for (i = 0; i < TC.iAndroidResearchers; i++) lst_PlanetResearcher.Items.Add("", 76);
                // Researchers start after both farmers and workers in People and use image base
                // 26, so their race icons come from a separate block of the image list.
                for (i = TC.iAndroidResearchers; i < TC.iAndroidResearchers + TC.Researcher; i++) lst_PlanetResearcher.Items.Add("", 26 + (int)P.People[i - TC.iAndroidResearchers + TC.Farmer + TC.Worker]);
                ArrangeList(lst_PlanetResearcher);

                // The town center is read again after CalculateTC, so the BC, food, production and
                // research shown below come from the recalculated values.
                CalculateTC(spnr, tcnr);
                TC = (TC)T.TownCenter[tcnr];

                lst_PlanetBC.Items.Clear();
                OldBC = TC.BC;
                lst_PlanetBC.Items.Clear();
                // A deficit shows one icon 16 per whole unit of debt. A surplus shows units as
                // icon 3 and tens as icon 4. For example, BC 23 gives three 3-icons and two
                // 4-icons, and BC -4 gives four 16-icons. The cast to int drops any fraction.
                if (OldBC < 0)
                {
                    for (i = 0; i < (int)(-OldBC); i++) lst_PlanetBC.Items.Add("", 16);
                }
                else
                {
                    for (i = 0; i < ((int)OldBC % 10); i++) lst_PlanetBC.Items.Add("", 3);
                    for (i = 0; i < ((int)OldBC / 10); i++) lst_PlanetBC.Items.Add("", 4);
                }

                lst_PlanetFood.Items.Clear();
                // The food row shows what the population eats, then a blank separator, then the
                // surplus, using icon 5 for units and icon 6 for tens. For example, Pop 14 and
                // Food 17 give four 5s, one 6, a blank and three 5s.
                if (TC.Food >= P.Pop)
                {
                    for (i = 0; i < P.Pop % 10; i++) lst_PlanetFood.Items.Add("", 5);
                    for (i = 0; i < P.Pop / 10; i++) lst_PlanetFood.Items.Add("", 6);
                    lst_PlanetFood.Items.Add("");
                    for (i = 0; i < ((int)(TC.Food - P.Pop) % 10); i++) lst_PlanetFood.Items.Add("", 5);
                    for (i = 0; i < ((int)(TC.Food - P.Pop) / 10); i++) lst_PlanetFood.Items.Add("", 6);
                }
                else
                {
                    // In a shortage the food that exists is shown, then a blank, then one icon 7
                    // per missing unit. For example, Pop 14 and Food 9 give nine 5s, a blank and
                    // five 7s.
                    for (i = 0; i < (int)TC.Food % 10; i++) lst_PlanetFood.Items.Add("", 5);
                    for (i = 0; i < (int)TC.Food / 10; i++) lst_PlanetFood.Items.Add("", 6);
                    lst_PlanetFood.Items.Add("");
                    for (i = 0; i < ((int)(P.Pop - TC.Food)); i++) lst_PlanetFood.Items.Add("", 7);
                }

                OldProduction = TC.Production;

                lst_PlanetProduction.Items.Clear();
                // Production units and tens use icons 8 and 9. Waste follows in the same row as
                // icons 10 and 11.
                for (i = 0; i < (int)TC.Production % 10; i++) lst_PlanetProduction.Items.Add("", 8);
                for (i = 0; i < (int)TC.Production / 10; i++) lst_PlanetProduction.Items.Add("", 9);
                for (i = 0; i < (int)TC.Waste % 10; i++) lst_PlanetProduction.Items.Add("", 10);
                for (i = 0; i < (int)TC.Waste / 10; i++) lst_PlanetProduction.Items.Add("", 11);

                OldResearch = TC.Research;

                lst_PlanetResearch.Items.Clear();
                // Research uses the same units-then-tens scheme with icons 12 and 13.
                for (i = 0; i < (int)TC.Research % 10; i++) lst_PlanetResearch.Items.Add("", 12);
                for (i = 0; i < (int)TC.Research / 10; i++) lst_PlanetResearch.Items.Add("", 13);

                lst_PlanetQueue.Items.Clear();
                // A single image-0 entry is the placeholder for an empty queue. UpdateQueue counts
                // a list whose first item has image 0 as holding no items.
                lst_PlanetQueue.Items.Add("", 0);
                if (TC.Typ==3) lst_PlanetQueue.Visible = false;

                // UpdateQueue changes the Buy/Change caption only while ListMode is 3.
                ListMode = 3;
                cmd_PlanetBuy.Text = "Change";

                if (TC.bAuto == true) cmd_SortBC.Text = "Auto On";
                else cmd_SortBC.Text = "Auto Off";

                // Both values are set to -1 so their sum (-2) never equals a real defender count,
                // which forces UpdateQueue to redraw. OldDefenseSoldiers then rises by one per
                // UpdateQueue call: with 3 marines, the first call draws 0, the next draws 1, and
                // so on, until the sum matches.
                OldDefenseTanks = -1;
                OldDefenseSoldiers = -1;
            }
        }
        
		/// <summary>
		/// The list is built only when the current colony has more than one inhabitant. Targets
		/// must be alive, populated, and below MaxPop when androids are counted with the
		/// population.
		/// </summary>
		void ShowTransferList()
		{
			Tribe T;
			TC TC;
			GalaxyStruct G;
			StarStruct S;
			PlanetStruct P;

			// SpNr is used one-based here, unlike the zero-based spnr passed to ShowPlanetToolBar.
			T = (Tribe)TR[SpNr-1];
			TC = (TC)T.TownCenter[TCNR];
			if (TC.Live > 0)
			{
				pan_Armatur.Focus();
				G = (GalaxyStruct)Universe.Galaxy[TC.g];
				S = (StarStruct)G.Star[TC.s];
				P = (PlanetStruct)S.Planet[TC.p];
				if (P.Pop > 1)
				{
					lst_TransferPlanets.Items.Clear();
					for (int t=0; t < T.TownCenter.Count; t++)
					{
						if (t != TCNR)
						{
							TC TC2 = (TC)T.TownCenter[t];
							GalaxyStruct G2 = (GalaxyStruct)Universe.Galaxy[TC2.g];
							StarStruct S2 = (StarStruct)G2.Star[TC2.s];
							PlanetStruct P2 = (PlanetStruct)S2.Planet[TC2.p];
							if (TC2.Live > 0 && P2.Pop > 0 && P2.Pop + TC2.iAndroidFarmers + TC2.iAndroidResearchers + TC2.iAndroidWorkers < P2.MaxPop)
							{
								int Icon = 0;
								// For climates below 10, each climate takes three icons in order
								// small, medium, large, starting at 1. For example, climate 2 with
								// size 3 gives 1 + 6 + 1 = 8. Climates from 10 on map to 31 and
								// up, so 12 gives 33. A size outside 0..5 leaves icon 0.
								if (P2.Climate < 10)
								{
									switch (P2.Size)
									{
										case 0:
										case 1:
											Icon = 1 + P2.Climate*3;
											break;
										case 2:
										case 3:
											Icon = 1 + P2.Climate*3 + 1;
											break;
										case 4:
										case 5:
											Icon = 1 + P2.Climate*3 + 2;
											break;
									}
								}
								else 
								{
									Icon = 31 + P2.Climate - 10;
								}

								// The label shows total inhabitants, androids included, against
								// MaxPop.
								ListViewItem lvi = lst_TransferPlanets.Items.Add(P2.Name + " (" + (P2.Pop + TC2.iAndroidFarmers + TC2.iAndroidResearchers + TC2.iAndroidWorkers) + "/" + P2.MaxPop + ")",Icon);
								// The Tag keeps the zero-based town center index, which the
								// MouseUp handler reads back to build the order.
								lvi.Tag = t;
								// The distance is the sum of the x and y differences. For example,
								// (3,4) to (7,1) is 4 + 3 = 7 Parsec.
								lvi.ToolTipText = "Transfer " + (Math.Abs(P.X - P2.X) + Math.Abs(P.Y - P2.Y)) + " Parsec";
							}
						}
					}
					// If no colony qualifies, the list stays hidden, so the player sees nothing
					// happen.
					if (lst_TransferPlanets.Items.Count > 0) 
					{
						lst_TransferPlanets.Show();						
						lst_TransferPlanets.BringToFront();
					}
				}
			}
		}

		/// <summary>
		/// The transfer is acted on only when a list entry is selected and a peon is held in
		/// PeonCursor (not negative).
		/// </summary>
		private void lst_TransferPlanets_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (lst_TransferPlanets.SelectedIndices.Count > 0 && PeonCursor >= 0)
			{
				int i = lst_TransferPlanets.SelectedIndices[0];
				ListViewItem lvi = lst_TransferPlanets.Items[i];
				int TCNr2 = (int) lvi.Tag;
				Tribe T = (Tribe)TR[SpNr-1];
				TC TC = (TC)T.TownCenter[TCNr2];

				// Both colony numbers are sent one-based, and PeonCursor as it is. For example,
				// SpNr 2, TCNR 0, target 3 and cursor 5 give "PeonTransfer2;1;4;5".
				AddOrder("PeonTransfer" + SpNr + ";" + (TCNR+1) + ";" + (TCNr2+1) + ";" + PeonCursor);
				if (DETAIL > 2) Report("Transfer to " + TC.Name);

				// All cursors are reset and PeonCursor is set to -1, so the held peon cannot be
				// transferred a second time from the same pick.
				pan_Armatur.Cursor = lst_ShortCuts.Cursor = lst_PlanetWorker.Cursor = lst_PlanetResearcher.Cursor = Cursors.Default;
				PeonCursor = -1;
				lst_TransferPlanets.Hide();
			}
		}

        /// <summary>
        /// UpdateQueue reads TCNR, ListMode and the Old/Defense fields set by ShowPlanetToolBar.
        /// </summary>
        public void UpdateQueue()
        {
            Tribe T;
            TC TC;
            PlanetStruct P;

            T = (Tribe)TR[SpNr - 1];
            TC = (TC)T.TownCenter[TCNR];
            P = (PlanetStruct)((StarStruct)((GalaxyStruct)Universe.Galaxy[TC.g]).Star[TC.s]).Planet[TC.p];
            if (TC.Live > 0)
            {
                // Update Production List
                int i = lst_PlanetQueue.Items.Count;
                // The expected item count is the queued orders, plus one for the item in progress
                // while CountDown is running.
                int j = TC.OrderList.Count;
                if (TC.CountDown > 0) j += 1;

                // When the first item is the image-0 placeholder, the list counts as empty. An
                // idle colony with no orders therefore matches j = 0 and is not rebuilt.
                if (i >= 1 && lst_PlanetQueue.Items[0].ImageIndex == 0) i = 0;
                // When the counts differ, the whole list is rebuilt. When they match, only the
                // head item's tooltip and the progress bar are refreshed.
                if (j != i)
                {
                    lst_PlanetQueue.Items.Clear();
                    if (TC.OrderList.Count == 0 && TC.CountDown == 0 && lst_PlanetQueue.Items.Count == 0)
                    {
                        ListViewItem lvi = lst_PlanetQueue.Items.Add("", 0);
                        lvi.ToolTipText = "Trade Goods";

                        if (ListMode == 3)
                        {
                            cmd_PlanetBuy.Text = "Change";
                        }
                    }
                    else
                    {
                        if (ListMode == 3)
                        {
                            if (TC.OrderList.Count == 0 && TC.CountDown == 0) cmd_PlanetBuy.Text = "Change";
                            else cmd_PlanetBuy.Text = "Buy";
                        }

                        // The item in progress comes first. A NextPeonTyp of 0 or more is an index
                        // into PT. A negative value encodes an upgrade as -(n+1), so -3 means
                        // UT[2], shown with image index 2.
                        if (TC.CountDown > 0)
                        {
                            if (TC.NextPeonTyp >= 0)
                            {
                                PeonTyp T2 = (PeonTyp)PT[TC.NextPeonTyp];
                                ListViewItem lvi = lst_PlanetQueue.Items.Add("", GetIcon(TC.NextPeonTyp));
                                lvi.ToolTipText = T2.Name + "  Costs " + TC.ProductionNow + "/" + T2.ProductionTime;
                            }
                            else
                            {
                                int up = -(TC.NextPeonTyp + 1);
                                UpgradeTyp UT2 = (UpgradeTyp)UT[up];
                                ListViewItem lvi = lst_PlanetQueue.Items.Add("", up);
                                lvi.ToolTipText = UT2.Name + "  Costs " + TC.ProductionNow + "/" + UT2.Duration;
                            }
                        }

                        // Each order string has its prefix cut off and is split on ';'. The third
                        // field is a one-based type number, so "4" means PT[3]. Any parse or
                        // lookup error skips only that entry.
                        for (int j2 = 0; j2 < TC.OrderList.Count; j2++)
                        {
                            try
                            {
                                string S = (string)TC.OrderList[j2];
                                if (S.StartsWith("PeonCreate"))
                                {
                                    S = S.Substring(10);
                                    string[] S2 = S.Split(';');
                                    int PeonNr = Convert.ToInt32(S2[2]) - 1;
                                    PeonTyp T2 = (PeonTyp)PT[PeonNr];
                                    ListViewItem lvi = lst_PlanetQueue.Items.Add("", GetIcon(PeonNr));
                                    lvi.ToolTipText = T2.Name + "  Costs " + T2.ProductionTime;
                                }
                                if (S.StartsWith("PeonUpgrade"))
                                {
                                    S = S.Substring(11);
                                    string[] S2 = S.Split(';');
                                    int Up = Convert.ToInt32(S2[2]) - 1;
                                    // An upgrade whose third field is 1 (Up 0) is not listed.
                                    if (Up > 0)
                                    {
                                        UpgradeTyp UT2 = (UpgradeTyp)UT[Up];
                                        ListViewItem lvi = lst_PlanetQueue.Items.Add("", Up);
                                        lvi.ToolTipText = UT2.Name + "  Costs " + UT2.Duration;
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
                else
                {
                    // The bar's maximum is the item's total cost. When ProductionNow exceeds it,
                    // the value is clamped, so ProductionTime 40 with ProductionNow 47 shows a
                    // full bar at 40.
                    if (TC.CountDown > 0)
                    {
                        progressBar_Production.BringToFront();

                        if (TC.NextPeonTyp >= 0)
                        {
                            progressBar_Production.Visible = true;
                            PeonTyp T2 = (PeonTyp)PT[TC.NextPeonTyp];
                            lst_PlanetQueue.Items[0].ToolTipText = T2.Name + "  Costs " + TC.ProductionNow + "/" + T2.ProductionTime;
                            progressBar_Production.Maximum = T2.ProductionTime;
                            if (TC.ProductionNow > T2.ProductionTime)
                            {
                                progressBar_Production.Value = progressBar_Production.Maximum;
                            }
                            else
                            {
                                progressBar_Production.Value = (int)TC.ProductionNow;
                            }
                        }
                        else
                        {
                            UpgradeTyp UT2 = (UpgradeTyp)UT[-TC.NextPeonTyp - 1];
                            // Upgrades with a Duration of 9999 or more hide the bar.
                            if (UT2.Duration < 9999) progressBar_Production.Visible = true;
                            else progressBar_Production.Visible = false;
                            lst_PlanetQueue.Items[0].ToolTipText = UT2.Name + "  Costs " + TC.ProductionNow + "/" + UT2.Duration;
                            progressBar_Production.Maximum = UT2.Duration;
                            if (TC.ProductionNow > UT2.Duration)
                            {
                                progressBar_Production.Value = progressBar_Production.Maximum;
                            }
                            else
                            {
                                progressBar_Production.Value = (int)TC.ProductionNow;
                            }
                        }
                    }
                    else
                    {
                        progressBar_Production.Visible = false;
                    }
                }

                // A rebuild that produced no entries gets the placeholder back, so the list is
                // never left empty.
                if (lst_PlanetQueue.Items.Count == 0)
                {
                    ListViewItem lvi = lst_PlanetQueue.Items.Add("", 0);
                    lvi.ToolTipText = "Trade Goods";
                    if (ListMode == 3) cmd_PlanetBuy.Text = "Change";
                }

                // Text drawn through CreateGraphics is not part of the control's own painting and
                // is lost when the list repaints. Repeat and Automatic are drawn at the same spot,
                // so when both flags are set Automatic is drawn over Repeat.
                if (TC.bRepeat == true)
                {
                    Graphics g = lst_PlanetQueue.CreateGraphics();
                    SolidBrush myBrush = new SolidBrush(Color.Green);
                    StringFormat drawFormat = new StringFormat();
                    Font drawFont = new Font("Arial", 7, FontStyle.Bold);
                    g.DrawString("Repeat", drawFont, myBrush, 4, 0, drawFormat);
                    g.Dispose();
                    drawFont.Dispose();
                    myBrush.Dispose();
                }

                if (TC.bAuto == true)
                {
                    Graphics g = lst_PlanetQueue.CreateGraphics();
                    SolidBrush myBrush = new SolidBrush(Color.Orange);
                    StringFormat drawFormat = new StringFormat();
                    Font drawFont = new Font("Arial", 7, FontStyle.Bold);
                    g.DrawString("Automatic", drawFont, myBrush, 4, 0, drawFormat);
                    g.Dispose();
                    drawFont.Dispose();
                    myBrush.Dispose();
                }

                // Defenders are redrawn when the total differs from the last drawn total, and on
                // every call during ground combat.
                if (TC.iMarines + TC.iTanks != OldDefenseTanks + OldDefenseSoldiers || TC.bGroundCombat == true)
                {
                    Tribe T2 = (Tribe)TR[SpNr - 1];
                    // If marines were lost, the drawing count drops to the new value, and Refresh
                    // wipes the previously drawn figures before redrawing.
                    if (OldDefenseSoldiers > TC.iMarines) 
                    {
                        OldDefenseSoldiers = TC.iMarines;
                        pic_PlanetSurface.Refresh();
                        pic_PlanetSurface.Show();
                    }
                    Graphics g = pic_PlanetSurface.CreateGraphics();
                    // Only one more soldier is added per call, which makes new marines appear one
                    // at a time across calls.
                    if (OldDefenseSoldiers < TC.iMarines) OldDefenseSoldiers++;
                    DefenseSoldiers = OldDefenseSoldiers;
                    DefenseTanks = TC.iTanks;
                    OldDefenseTanks = TC.iTanks;
                    // Unit n goes in column n / 10, which moves 20 pixels left per column, and row
                    // n % 10, which moves 28 pixels up from the bottom. For example, n 13 lands at
                    // x 20, y Height - 112. Powered armor uses image 81 + Race instead of 58 +
                    // Race.
                    for (int Soldier = 0; Soldier < DefenseSoldiers; Soldier++)
                    {
                        if (T2.bPoweredArmor)
                            g.DrawImage(imageList2.Images[81 + T2.Race], 40 - ((Soldier / 10) * 20), pic_PlanetSurface.Height - 28 - ((Soldier % 10) * 28));
                        else
                            g.DrawImage(imageList2.Images[58 + T2.Race], 40 - ((Soldier / 10) * 20), pic_PlanetSurface.Height - 28 - ((Soldier % 10) * 28));
                    }
                    // Tanks continue the same numbering after the soldiers, so they fill the next
                    // grid slots. Battleoids use image 75 instead of 72.
                    for (int Tank = DefenseSoldiers; Tank < DefenseSoldiers + DefenseTanks; Tank++)
                    {
                        if (T2.bBattleoids)
                            g.DrawImage(imageList2.Images[75], 40 - ((Tank / 10) * 20), pic_PlanetSurface.Height - 28 - ((Tank % 10) * 28));
                        else
                            g.DrawImage(imageList2.Images[72], 40 - ((Tank / 10) * 20), pic_PlanetSurface.Height - 28 - ((Tank % 10) * 28));
                    }

                     // Invading marines are numbered after all defenders and drawn with the
                     // invading tribe's race and armor images. TR is indexed directly by
                     // TC.Invasor.
                     if (TC.bGroundCombat == true)
                     {
                          Tribe T3 = (Tribe)TR[TC.Invasor];  
                          for (int Invasor = DefenseSoldiers + DefenseTanks; Invasor < DefenseSoldiers + DefenseTanks + TC.iInvasionMarines; Invasor++)
                          {
                                if (T3.bPoweredArmor)
                                    g.DrawImage(imageList2.Images[81 + T3.Race], 40 - ((Invasor / 10) * 20), pic_PlanetSurface.Height - 28 - ((Invasor % 10) * 28));
                                else
                                    g.DrawImage(imageList2.Images[58 + T3.Race], 40 - ((Invasor / 10) * 20), pic_PlanetSurface.Height - 28 - ((Invasor % 10) * 28));
                          }
                    }
               
                    // Only the Graphics object from CreateGraphics is disposed here, and the drawn
                    // figures stay until the surface repaints.
                    g.Dispose();
                }
            }
        }
    }
}
