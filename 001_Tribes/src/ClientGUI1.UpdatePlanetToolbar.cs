/*
 * Keeps the planet toolbar of the Windows Forms client in step with the selected town center and
 * handles the toolbar's clicks, key presses and hover tooltips. UpdatePlanetToolbar finds the
 * tribe, town center and planet through SpNr, TCNR and the Universe tree, then rebuilds icon lists
 * only when a cached value (OldMoral, OldBC, OldFood and the like) or an item count differs. The
 * mouse-enter handlers read the same objects to build tooltip text. Player actions are not applied
 * here; they go to AddOrder as text whose player, town center and peon numbers are one-based.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;


namespace Tribes
{
	/// <summary>
	/// Client implementation as a Windows Form
	/// </summary>
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Redraws the toolbar for the current town center; it is meant to be called repeatedly, so
		/// each list is cleared and refilled only when its source value moved.
		/// </summary>
		private void UpdatePlanetToolbar()
		{
			
			int i;

			try
			{
				// SpNr is one-based, hence the minus one, while TCNR indexes TownCenter directly.
				Tribe T=(Tribe)TR[SpNr-1];
				TC PlanetTC=(TC)T.TownCenter[TCNR];
				GalaxyStruct G=(GalaxyStruct)Universe.Galaxy[PlanetTC.g];
				StarStruct S=(StarStruct)G.Star[PlanetTC.s];
				PlanetStruct P=(PlanetStruct)S.Planet[PlanetTC.p];
			
				// The statistics lists are built only when no single peon is selected; the queue,
				// stamps and life bar below are updated either way.
				if(this.PeonCursor==-1)  // update planetary production statistics (no individual peon selected)
				{

					i=0;

					// update planetary statistics
					CalculateTC(SpNr-1,TCNR);
					// Fetched again after CalculateTC so the fields read below are the ones it
					// just stored.
					PlanetTC=(TC)T.TownCenter[TCNR];

					// Revolution picks the background: below 50 black, 50 to 79 dim gray, 80 to 99
					// gray, 100 or more red.
					if(PlanetTC.Revolution<50)
					{
						this.lst_PlanetGovernment.BackColor=System.Drawing.Color.Black;
					}
					else
					if(PlanetTC.Revolution<80)
					{
						lst_PlanetGovernment.BackColor=System.Drawing.Color.DimGray;
					}
					else
					if(PlanetTC.Revolution<100)
					{
						lst_PlanetGovernment.BackColor=System.Drawing.Color.Gray;
					}
					else
					{
						lst_PlanetGovernment.BackColor=System.Drawing.Color.Red;
					}

					// no people -> no moral
					if(P.Pop>0)
					{
						// Moral is stored with 100 as neutral, so 130 shows as +30 and 80 as -20.
						int MoralDisplay=(PlanetTC.Moral-100);

						// Rebuilt only when moral or government changed; with a population of zero
						// this block is skipped and the list keeps its last icons.
						if(OldMoral!=MoralDisplay || OldGov!=T.Government)
						{
							OldGov=T.Government;
							OldMoral=MoralDisplay;
							lst_PlanetGovernment.Items.Clear();

							// Government 0 to 3 maps to image 52 to 55; from 4 on the index
							// restarts at 77, so government 5 gives 78.
							if(T.Government<4)
							{
								lst_PlanetGovernment.Items.Add("",52+T.Government);
							}
							else
							{
								lst_PlanetGovernment.Items.Add("",77+T.Government-4);
							}
							
							if(MoralDisplay<0)
							{
								// Integer division truncates toward zero: -35 gives 3 icons, while
								// anything from -9 to 9 gives none.
								for(i=0;i<Math.Abs(MoralDisplay/10);i++)
								{
									lst_PlanetGovernment.Items.Add("",56);
								}
							}
						
							if(MoralDisplay>0)
							{
								for(i=0;i<Math.Abs(MoralDisplay/10);i++)
								{
									lst_PlanetGovernment.Items.Add("",57);
								}
							}
						}
					}
					
					// Income icons are redrawn only when BC changed since the last call.
					if(OldBC!=PlanetTC.BC)
					{
						OldBC=PlanetTC.BC;
					
						lst_PlanetBC.Items.Clear();
						// negative value?
						if(OldBC<0)
						{
							// The cast truncates the absolute value, so a BC of -2.7 shows two
							// icons.
							for(i=0;i<(int)Math.Abs(OldBC);i++)
							{
								lst_PlanetBC.Items.Add("",16);
							}
						}
						else 
						{
							// Units first, then tens: a BC of 23 gives three image 3 icons
							// followed by two image 4 icons.
							for(i=0;i<((int)OldBC%10);i++)
							{
								lst_PlanetBC.Items.Add("",3);
							}
						
							for(i=0;i<((int)OldBC/10);i++)
							{
								lst_PlanetBC.Items.Add("",4);
							}
						}
					}

					// Setup ShortCuts
					if (PlanetTC.Farmer+PlanetTC.iAndroidFarmers!=lst_ShortCuts.Items.Count)
					{
						lst_ShortCuts.Items.Clear();
						if(P.Natives)
						{
							// With natives the first three farmer slots are shown as fixed icons,
							// so the People entries drawn below start at index 3.
							for (i=0;i<3;i++)
							{
								lst_ShortCuts.Items.Add("",71); // Barbarian Icon
							}

							for (i=3;i<(3+PlanetTC.iAndroidFarmers);i++)
							{
								lst_ShortCuts.Items.Add("",76); // Android Icon
							}
											
							for (i=(3+PlanetTC.iAndroidFarmers);i<(PlanetTC.Farmer+PlanetTC.iAndroidFarmers);i++)
							{
								// Subtracting iAndroidFarmers maps the loop back to a People
								// index; androids have no People entry.
								lst_ShortCuts.Items.Add("",(int)P.People[i-PlanetTC.iAndroidFarmers]);
							}
						}
						else
						{
							for (i=0;i<PlanetTC.iAndroidFarmers;i++)
							{
								lst_ShortCuts.Items.Add("",76); // Android Icon
							}

							for (i=PlanetTC.iAndroidFarmers;i<PlanetTC.iAndroidFarmers+(PlanetTC.Farmer);i++)
							{
								lst_ShortCuts.Items.Add("",(int)P.People[i-PlanetTC.iAndroidFarmers]);
							}
		
						}
						ArrangeList(lst_ShortCuts);
					}
					
					if(PlanetTC.Worker+PlanetTC.iAndroidWorkers!=lst_PlanetWorker.Items.Count)
					{
						lst_PlanetWorker.Items.Clear();

						for (i=0;i<PlanetTC.iAndroidWorkers;i++)
						{
							lst_PlanetWorker.Items.Add("",76); // Android Icon
						}

						for (i=PlanetTC.iAndroidWorkers;i<PlanetTC.iAndroidWorkers+(PlanetTC.Worker);i++)
						{
							// People lists farmers first, then workers, so a worker's entry sits
							// after Farmer entries; its image index is that People value plus 13.
							lst_PlanetWorker.Items.Add("",(13+(int)P.People[i-PlanetTC.iAndroidWorkers+PlanetTC.Farmer]));
						}
						ArrangeList(lst_PlanetWorker);
					}
					
					if(PlanetTC.Researcher+PlanetTC.iAndroidResearchers!=lst_PlanetResearcher.Items.Count)
					{
						lst_PlanetResearcher.Items.Clear();
						for (i=0;i<PlanetTC.iAndroidResearchers;i++)
						{
							lst_PlanetResearcher.Items.Add("",76); // Android Icon
						}

						for (i=PlanetTC.iAndroidResearchers;i<PlanetTC.iAndroidResearchers+(PlanetTC.Researcher);i++)
						{
							// Researchers follow farmers and workers in People, and their image
							// index is the People value plus 26.
							lst_PlanetResearcher.Items.Add("",(26+(int)P.People[i-PlanetTC.iAndroidResearchers+PlanetTC.Farmer+PlanetTC.Worker]));
						}
						ArrangeList(lst_PlanetResearcher);
					}


					if(OldFood!=PlanetTC.Food)
					{
						lst_PlanetFood.Items.Clear();
						// A surplus shows population as units and tens, a blank separator, then
						// the surplus the same way: Pop 12 and Food 15 give 2 unit icons, 1 ten
						// icon, the gap and 3 unit icons.
						if (PlanetTC.Food>=P.Pop)
						{
							for (i=0;i<(P.Pop%10);i++)
							{
								lst_PlanetFood.Items.Add("",5);
							}
										
							for (i=0;i<(P.Pop/10);i++)
							{
								lst_PlanetFood.Items.Add("",6);
							}
							lst_PlanetFood.Items.Add("");
							for (i=0;i<(int)(PlanetTC.Food-P.Pop)%10;i++)
							{
								lst_PlanetFood.Items.Add("",5);
							}
										
							for (i=0;i<(int)(PlanetTC.Food-P.Pop)/10;i++)
							{
								lst_PlanetFood.Items.Add("",6);
							}
						}
						else
						{
							// With a shortfall the food on hand is shown in units and tens, then
							// one image 7 icon per missing unit after the separator.
							for (i=0;i<(int)PlanetTC.Food%10;i++)
							{
								lst_PlanetFood.Items.Add("",5);
							}
										
							for (i=0;i<(int)PlanetTC.Food/10;i++)
							{
								lst_PlanetFood.Items.Add("",6);
							}
							// Seperator
							lst_PlanetFood.Items.Add("");

							for (i=0;i<(int)(P.Pop-PlanetTC.Food);i++)
							{
								lst_PlanetFood.Items.Add("",7);
							}
						}
						OldFood=PlanetTC.Food;
					}
					
					// Only a change in Production triggers a redraw, so a change in Waste alone is
					// shown only once Production also changes.
					if(OldProduction!=PlanetTC.Production)
					{
						lst_PlanetProduction.Items.Clear();
						// Production and Waste are each drawn as units then tens, production with
						// images 8 and 9, waste with 10 and 11.
						for (i=0;i<(int)PlanetTC.Production%10;i++)
						{
							lst_PlanetProduction.Items.Add("",8);
						}
											
						for (i=0;i<(int)PlanetTC.Production/10;i++)
						{
							lst_PlanetProduction.Items.Add("",9);
						}

						for (i=0;i<(int)PlanetTC.Waste%10;i++)
						{
							lst_PlanetProduction.Items.Add("",10);
						}
											
						for (i=0;i<(int)PlanetTC.Waste/10;i++)
						{
							lst_PlanetProduction.Items.Add("",11);
						}
						OldProduction=PlanetTC.Production;
					}
					
					if(OldResearch!=PlanetTC.Research)
					{
						lst_PlanetResearch.Items.Clear();
						// Research uses the same units-then-tens layout with images 12 and 13.
						for (i=0;i<(int)PlanetTC.Research%10;i++)
						{
							lst_PlanetResearch.Items.Add("",12);
						}
											
						for (i=0;i<(int)PlanetTC.Research/10;i++)
						{
							lst_PlanetResearch.Items.Add("",13);
						}
						OldResearch=PlanetTC.Research;
					}
				}
				   
			    UpdateQueue();

				// Setup Blockade Stamp
				if(PlanetTC.Blockaded>0)
				{
					// Insert Stamp
					Graphics mygraphics=this.pic_Planet.CreateGraphics();
					// The stamp is painted straight onto the control's surface and is not kept, so
					// any repaint of pic_Planet removes it.
					SolidBrush brush=new SolidBrush(Color.Red);
					StringFormat stringformat=new StringFormat();
					Font tfont=new Font ("Arial",7,FontStyle.Bold);

					mygraphics.DrawString("Blockaded",tfont,brush,1,1,stringformat); 

					mygraphics.Dispose();
					tfont.Dispose();
					brush.Dispose();
					// Records that the blockade stamp is on screen so it can be cleared once the
					// blockade ends.
					bBlockedStatus=true;
				}
				else
					if(PlanetTC.PartyTime>0)
				{
					// Insert Stamp
					Graphics mygraphics=this.pic_Planet.CreateGraphics();
					// Only drawn when there is no blockade; this stamp does not set
					// bBlockedStatus, so the check below never refreshes it away.
					SolidBrush brush=new SolidBrush(Color.Green);
					StringFormat stringformat=new StringFormat();
					Font tfont=new Font ("Arial",7,FontStyle.Bold);

					mygraphics.DrawString("Celebrations",tfont,brush,1,1,stringformat); 

					mygraphics.Dispose();
					tfont.Dispose();
					brush.Dispose();
				}

				// remove stamp if needed

				if(bBlockedStatus && PlanetTC.Blockaded==0)
				{
					// Refresh repaints pic_Planet without the drawn text.
					bBlockedStatus=false;
					this.pic_Planet.Refresh();
				}

				// The town center's type, looked up in TCT, gives the full structure value for the
				// life bar.
				TCTyp TCt=(TCTyp)TCT[PlanetTC.Typ];
				int MaxStructure=TCt.MaxStructure;

				if(SR2!=PlanetTC.StructuredRemained)
				{
					SR2=PlanetTC.StructuredRemained;


					// Scales remaining structure onto 0 to 18: 50 of 100 gives 9 and image 28,
					// full strength gives 18 and image 37.
					int Step=(SR2*18)/MaxStructure;

					pic_PlanetLifeBar2.Image=img_Armor18.Images[19+Step%19];
				}

				pic_PlanetLifeBar.Image=img_Armor18.Images[0];

				// A town center with no structure left closes the planet panels and returns to the
				// main buttons.
				if(PlanetTC.StructuredRemained<=0)
				{
					pan_Armatur.Hide();
					sur.Hide();
					ShowButtons();
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Goes back a level depending on ListMode: mode 11 reopens the planet toolbar, mode 6
		/// closes the shop, any other mode hides the panels.
		/// </summary>
		private void cmd_PlanetChange_Click(object sender, System.EventArgs e)
		{
			PlayMOOSound();
			if(ListMode==11)
			{
				Report("back to Planet");
				ShowPlanetToolBar(SpNr-1,TCNR);
				return;
			}

			if(ListMode==6)
			{
				CloseShop();
				return;
			}
			
			sur.Hide();
			pan_Armatur.Hide();
			ShowButtons();
		}

		/// <summary>
		/// Pressing Enter with a non-empty name sends a rename order; ListMode 3 renames the town
		/// center, any other mode the peon at PENR.
		/// </summary>
		private void txt_PlanetName_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Return)
				{
					Report("Enter");
					if(txt_PlanetName.Text.Length>0)
					{
						if(ListMode==3)
						{
							// TC Level
							AddOrder("PeonPName"+SpNr+";"+(TCNR+1)+";"+txt_PlanetName.Text+";1");
						}
						else
						{
							// Peon Level
							AddOrder("PeonPName"+SpNr+";"+(PENR+1)+";"+txt_PlanetName.Text+";2");
						}
					}
				}
			}
			catch(Exception)
			{
			}
			
		}

		private void txt_PlanetName_MouseEnter(object sender, System.EventArgs e)
		{
			tip.SetToolTip(txt_PlanetName,"Rename Planet");
			tip.Active=true;
		}

		/// <summary>
		/// Leaving the box sends the rename only when the text differs from the stored name, using
		/// the same order format as the Enter key.
		/// </summary>
		private void txt_PlanetName_MouseLeave(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];

			try
			{
				// Value changed ?
				if(this.ListMode==3) // TC Mode
				{
					TC p=(TC)T.TownCenter[TCNR];

					if(txt_PlanetName.Text!=p.Name && txt_PlanetName.Text.Length>0)
					{
						//send to server
						AddOrder("PeonPName"+SpNr+";"+(TCNR+1)+";"+txt_PlanetName.Text+";1");
					}
				}
				else
				{
					Peon p=(Peon)T.P[PENR];

					if(txt_PlanetName.Text!=p.Name && txt_PlanetName.Text.Length>0)
					{
						//send to server
						AddOrder("PeonPName"+SpNr+";"+(PENR+1)+";"+txt_PlanetName.Text+";2");
					}
				}
				
				tip.Active=false;
			}
			catch
			{}
		}

		private void lst_PlanetGovernment_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			// Border and Scrollable are each switched and set back, ending with no border and no
			// scrolling.
			this.lst_PlanetGovernment.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			this.lst_PlanetGovernment.BorderStyle=System.Windows.Forms.BorderStyle.None;
			this.lst_PlanetGovernment.Scrollable=true;
			this.lst_PlanetGovernment.Scrollable=false;
			this.lst_PlanetGovernment.ResumeLayout();

			string s1="0% Government Moral\n";
			int i=(PlanetTC.Moral-100);
			string s2=""+i+"% Total Moral";

			// Governments whose number modulo 4 is 0 or 1 show the -20% line when neither
			// Building[5] nor Building[40] is present.
			if(T.Government%4<2 && !((bool)PlanetTC.Building[5]) && !((bool)PlanetTC.Building[40]))
			{
				s1="-20% Government Moral (No Barracks)\n";
			}

			// Government is indexed by T.Government to get the name shown in the first line.
			tip.SetToolTip(lst_PlanetGovernment,"Moral Summary "+Government[T.Government]+"\n"+s1+s2+"\n"+PlanetTC.Revolution+"% Revolution");
			tip.Active=true;
		}

		private void lst_PlanetGovernment_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		private void lst_PlanetGovernment_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void lst_PlanetBC_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		/// <summary>
		/// An order is sent only when the check box disagrees with bRepeat, so setting it to the
		/// stored value sends nothing.
		/// </summary>
		private void chk_Repeat_CheckedChanged(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			if(this.chk_Repeat.Checked && !PlanetTC.bRepeat)
			{
				AddOrder("PeonRepeat"+SpNr+";"+(TCNR+1)+";1");
			}

			if(!this.chk_Repeat.Checked && PlanetTC.bRepeat)
			{
				AddOrder("PeonRepeat"+SpNr+";"+(TCNR+1)+";0");
			}
		}

		private void lst_PlanetBC_MouseEnter(object sender, System.EventArgs e)
		{
			lst_PlanetBC.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			lst_PlanetBC.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lst_PlanetBC.Scrollable=true;
			lst_PlanetBC.Scrollable=false;
			lst_PlanetBC.ResumeLayout();

			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			tip.Active=true;

			GalaxyStruct G=(GalaxyStruct)Universe.Galaxy[PlanetTC.g];
			StarStruct S=(StarStruct)G.Star[PlanetTC.s];
			PlanetStruct P=(PlanetStruct)S.Planet[PlanetTC.p];
		
			// Builds the income breakdown one line per source; an empty string leaves its line
			// out.
			string s1="+ "+P.Pop+" Taxes Collected\n"; 
			string s2="";
			if(T.Government==(int)2)
			{
				s2="+ "+(P.Pop/2)+" Government Bonus\n";
			}

			string s3="";
			int offset=0;

			// Trade goods count only while nothing is being built: no countdown and an empty order
			// list; the value is half the production, truncated.
			if(PlanetTC.CountDown==(int)0 && PlanetTC.OrderList.Count==0)
			{
				offset=(int)PlanetTC.Production/2;
				s3="+ "+offset+" Trade goods\n";
			}

			string s4="";
			if(P.GoldDeposits)
			{

				s4="+ 5 Gold Deposits\n";
			}

			// When both deposits exist this assignment replaces the gold line, so only the gem
			// line is shown.
			if(P.GemDeposits)
			{
				s4="+ 10 Gem Deposits\n";
			}

			string s5="";
			if(PlanetTC.TaxBC>0)
			{
				s5="+ "+PlanetTC.TaxBC+" Tax\n";
			}

			string s7="";
			if(PlanetTC.Maintenance!=0.0f)
			{
				s7="- "+PlanetTC.Maintenance+" Maintenance\n";
			}
			
			string s6="";
			if(PlanetTC.BC>0)
			{
				s6="+"+s7+PlanetTC.BC+" Total Income\n";
			}
			else
			if(PlanetTC.BC<0)
			{
				s6="-"+s7+PlanetTC.BC+" Total Income\n";
			}
			else
			if(PlanetTC.BC==0)
			{
				s6="No Total Income\n";
			}

			// Lines are joined in the order taxes, government bonus, deposits, tax, trade goods,
			// maintenance, total.
			tip.SetToolTip(lst_PlanetBC,s1+s2+s4+s5+s3+s7+s6);
		}

		private void lst_PlanetBC_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only the left button reactivates the tooltip; other buttons do nothing.
			if(e.Button==MouseButtons.Left)
			{
				Tribe T=(Tribe)TR[SpNr-1];
				TC PlanetTC=(TC)T.TownCenter[TCNR];
				tip.Active=true;
			}
		}


		private void lst_PlanetFood_MouseEnter(object sender, System.EventArgs e)
		{
			lst_PlanetFood.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			lst_PlanetFood.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lst_PlanetFood.Scrollable=true;
			lst_PlanetFood.Scrollable=false;

			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];
			GalaxyStruct G=(GalaxyStruct)Universe.Galaxy[PlanetTC.g];
			StarStruct S=(StarStruct)G.Star[PlanetTC.s];
			PlanetStruct P=(PlanetStruct)S.Planet[PlanetTC.p];

			// Food above the population is reported as exported, below it as imported, and an
			// exact match gives just the food line.
			if(PlanetTC.Food>=P.Pop)
			{
				if(PlanetTC.Food>P.Pop)
				{
					tip.SetToolTip(lst_PlanetFood,(int)PlanetTC.Food+" Food\n"+(int)(PlanetTC.Food-P.Pop)+" exported");
				}
				else
				{
					tip.SetToolTip(lst_PlanetFood,(int)PlanetTC.Food+" Food\n");
				}
			}
			else
			{
				tip.SetToolTip(lst_PlanetFood,(int)PlanetTC.Food+" Food\n"+(int)(P.Pop-PlanetTC.Food)+" imported");
			}
			
			tip.Active=true;

		}

		private void lst_PlanetFood_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		private void lst_PlanetFood_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void lst_PlanetProduction_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			lst_PlanetProduction.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			lst_PlanetProduction.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lst_PlanetProduction.Scrollable=true;
			lst_PlanetProduction.Scrollable=false;
			lst_PlanetProduction.ResumeLayout();

			// Picks one of four texts: the tax line appears only for positive TaxProduction, the
			// pollution line only for non-zero Waste.
			if(PlanetTC.TaxProduction>0)
			{
				if(PlanetTC.Waste==0)
				{
					tip.SetToolTip(lst_PlanetProduction,"- "+PlanetTC.TaxProduction+" Tax\n"+(int)PlanetTC.Production+" Production");
				}
				else
				{
					tip.SetToolTip(lst_PlanetProduction,"- "+PlanetTC.TaxProduction+" Tax\n"+(int)PlanetTC.Production+" Production\n"+(int)PlanetTC.Waste+" Pollution");
				}
			}
			else
			{
				if(PlanetTC.Waste==0)
				{
					tip.SetToolTip(lst_PlanetProduction,(int)PlanetTC.Production+" Production");
				}
				else
				{
					tip.SetToolTip(lst_PlanetProduction,(int)PlanetTC.Production+" Production\n"+(int)PlanetTC.Waste+" Pollution");
				}
			}
			
			tip.Active=true;
		}


		private void lst_PlanetProduction_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		private void lst_PlanetProduction_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void lst_PlanetResearch_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			lst_PlanetResearch.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
			lst_PlanetResearch.BorderStyle=System.Windows.Forms.BorderStyle.None;
			lst_PlanetResearch.Scrollable=true;
			lst_PlanetResearch.Scrollable=false;
			lst_PlanetResearch.ResumeLayout();
			tip.SetToolTip(lst_PlanetResearch,(int)PlanetTC.Research+" Research");
			tip.Active=true;
		}

		private void lst_PlanetResearch_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		private void lst_PlanetResearch_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void lst_PlanetQueue_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PrepareShop();
		}

		private void cmd_PlanetBuy_Click(object sender, System.EventArgs e)
		{
			if(ListMode==11)
			{
				if(lst_Shop.SelectedIndices.Count>0)
				{
					// Each shop item's Tag holds a zero-based building number; the order sends it
					// plus one.
					int Nr=(int)lst_Shop.SelectedItems[0].Tag;
					Report("Scrap "+Nr);
					AddOrder("PeonScrap"+SpNr+";"+(TCNR+1)+";"+(Nr+1));
				}
				else
				{
					AddMsg("Select a building to scrap !");
				}
				return;
			}
				

			// The remaining branches depend on ListMode and the panel state, and the first match
			// wins; the auto-build order is the fallback.
			if (ListMode==7)
			{
				Report("colonize Planet");
				PlayMOOSound();
				
				ShowXXXToolbar(true);
			}
			else
				if(ListMode==0)
			{
				Report("Idle Planet");
				
				PlayMOOSound();
				pan_Armatur.Hide();
				sur.Hide();
				
				// show new button area.
				pan_NewButtons.Show();
			}
			else
				if(ListMode==1 || ListMode==2)  // Trade/TCProd
			{
				// Selects every listed item and marks the matching shadow peon, whose number is
				// the item's Tag, as selected.
				for(int i=0;i<lst_Shop.Items.Count;i++)
				{
					// Select all
					ListViewItem item=lst_Shop.Items[i];
					int NR=(int)item.Tag;

					item.Selected=true;
					lst_Shop.Items[i]=item;

					ShadowTile S=(ShadowTile)((ShadowTribe)ST[SpNr-1]).OldPeon[NR];  // select Peons that are set there
					S.bSelected=true;
					((ShadowTribe)ST[SpNr-1]).OldPeon[NR]=S;
				}
				PlayMOOSound();
			}
			else   
			if(this.lst_Shop.Visible) // MultiBuild
			{
				PrepareDesign();
				PlayMOOSound();
			}
			else
			if(this.cmd_PlanetBuy.Text=="Change")
			{
				PlayMOOSound();
				PrepareShop();
			}
			else
			{
				Tribe T=(Tribe)TR[SpNr-1];
				TC PlanetTC=(TC)T.TownCenter[TCNR];

				// Auto build is refused while the town center is blockaded, and the player gets a
				// message instead.
				if(PlanetTC.Blockaded==0)
				{
					//auto build
					AddOrder("PeonTrade"+SpNr+";"+(TCNR+1));
					PlayMOOSoundAction();
				}
				else
				{
					AddMsg(PlanetTC.Name+" is blockaded !");
				}
			}
		}

		private void pic_PlanetSurface_MouseEnter(object sender, System.EventArgs e)
		{
			Tribe T=(Tribe)TR[SpNr-1];
			TC PlanetTC=(TC)T.TownCenter[TCNR];

			// Shows the DefenseSoldiers count; the town center fetched above is not used for the
			// text.
			tip.SetToolTip(pic_PlanetSurface,DefenseSoldiers+" Soldiers");
			tip.Active=true;
		}

		private void pic_PlanetSurface_MouseLeave(object sender, System.EventArgs e)
		{
			tip.Active=false;
		}

		private void pic_PlanetSurface_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
	}
}
