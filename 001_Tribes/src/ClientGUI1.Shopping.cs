/*
 * Turns the player's choice in the shop list into upgrade or unit-creation orders for the selected
 * town center, and mirrors each accepted order in the planet queue view. It also runs a
 * computer-controlled tribe's turn: one method gives the opening moves and the other reassigns
 * idle ships. Orders are built as strings of the form "Command" + tribe number + ";" + town center
 * number + ";" + item number, all 1-based. They go through AddOrder for the player, or straight
 * into a town center's OrderList for the computer tribe.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Requires at least one selected shop item and orders only the first one. Items whose
		/// ImageIndex is below ShipOffset are upgrades; the others are units, and their unit index
		/// is read from Tag.
		/// </summary>
		private void Shopping()
		{
			//Gives the Order to the TC
			//Get Planet & Slot #
			int i=lst_Shop.SelectedIndices[0];
			Tribe T = (Tribe)TR[SpNr-1];
			TC P;
			int x,TC1;
			PeonTyp PEtyp;
			if(lst_Shop.Items[i].ImageIndex < ShipOffset)
			{
				//UPGRADES etc
				TC1 = lst_Shop.Items[i].ImageIndex;
				UpgradeTyp uptyp = (UpgradeTyp)UT[TC1];
				P = (TC)T.TownCenter[this.TCNR];
				if (TC1 == 0)
				{
					//Stop Production Trade Goods
					AddMsg("Trade Goods ordered on " + P.Name + ". Production stopped.");
					// Item numbers are sent 1-based. For example, with SpNr 2, TCNR 0 and TC1 5
					// the order is "PeonUpgrade2;1;6".
					AddOrder("PeonUpgrade" + SpNr + ";" + (this.TCNR + 1) + ";" +  (TC1 + 1));
					PrepareShop(); //get PPs
					lst_PlanetQueue.Items.Clear();
					PlayMOOSoundAction();
				}
				else
				{
					AddMsg("New " + uptyp.Name + " ordered on " + P.Name);
					AddOrder("PeonUpgrade" + SpNr + ";" + (this.TCNR+1) + ";" +  (TC1 + 1));
					lst_Shop.Items[i].Selected = false; //This item
					// An idle town center (no queued orders, countdown 0) still shows its finished
					// queue, so the view is cleared before the new order is shown.
					if(P.OrderList.Count == 0 && P.CountDown == 0)
					{
						lst_PlanetQueue.Items.Clear();
					}
					lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[i].ImageIndex);
					//exception
					if(i > 1)
					{
						switch(TC1)
						{
							case 43:case 44:case 45:
								break;
							case 50:case 51:case 52:case 53: 
								break;
							default:
								lst_Shop.Items.RemoveAt(i);
								break;
						}
					}
				}
			}
			else
			{
				//PeonCreate
				P = (TC) T.TownCenter[this.TCNR];
				x = (int)lst_Shop.Items[i].Tag - ShipOffset;
				PEtyp = (PeonTyp)PT[x];
				// A black background marks a unit whose required techs are all present; any other
				// colour only produces a message.
				if (lst_Shop.Items[i].BackColor == Color.Black)
				{
					AddMsg("New " + PEtyp.Name + " ordered on " + P.Name);
					AddOrder("PeonCreate" + SpNr + ";" + (this.TCNR+1) + ";" +  (x + 1));
					lst_Shop.Items[i].Selected = false; //This item
					if(P.OrderList.Count == 0 && P.CountDown == 0)
					{
						lst_PlanetQueue.Items.Clear();
					}
					lst_PlanetQueue.Items.Add(" ", lst_Shop.Items[i].ImageIndex);
				}
				else
				{
					AddMsg("Some techs are missing to produce " + PEtyp.Name + " on " + P.Name);
				}
			}
			// Any manual order resets the repeat button's caption.
			cmd_SortBC.Text = "Repeat Off";
			PlayMOOSoundAction();
		}
		private void lst_Shop_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		private void lst_Shop_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A ListMode of -1 means the list is in shop mode, so a double click refills it;
			// otherwise the toolbar is shown.
			if(ListMode == -1)
			{
				PrepareShop();
			}
			else
			{
				ShowXXXToolbar(true);
			}
			PlayMOOSound();
		}
		private void lst_PlanetQueue_MouseEnter(object sender, System.EventArgs e)
		{
		}
		private void lst_PlanetQueue_MouseLeave(object sender, System.EventArgs e)
		{
		}
		private void lst_PlanetQueue_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		private void cmd_PlanetChange_MouseEnter(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = Color.Orange;
		}
		private void cmd_PlanetChange_MouseLeave(object sender, System.EventArgs e)
		{
			((Button)sender).ForeColor = Color.Black;
		}
		private void cmd_PlanetBuy_MouseEnter(object sender, System.EventArgs e)
		{
			// Only an enabled buy button is highlighted on hover.
			if (cmd_PlanetBuy.Enabled) ((Button)sender).ForeColor = Color.Orange;
		}
		/// <summary>
		/// Opening move for a computer tribe. Armed ships (Typ above 4) explore, other ships with
		/// engines go into orbit, and every town center queues a unit of type 4.
		/// </summary>
		private void InitKI9(int NPCNr)
		{
			int x;
			Tribe T = (Tribe)TR[NPCNr];
			Report("InitKI" + T.TribeName);
			string so;
			for (x = 0; x < T.P.Count; x++) 
			{
				Peon p = (Peon)T.P[x];
				if (p.Engines > 0)
				{
					//Explore or Find out
					if (p.Typ > 4)
					{
						//Space Combat Ships
						Explore(NPCNr, x);
					}
					else
					{
						Orbit(NPCNr, x);
					}
				}		
			}
			//Order a new unit on each TC
			for (x = 0; x < T.TownCenter.Count; x++) 
			{
				TC p = (TC)T.TownCenter[x];
				so = "PeonCreate" + (NPCNr + 1) + ";" + (x + 1) + ";" + 4;
				p.OrderList.Add((object)so);
				// The element is written back so the change holds even if TC is a value type.
				T.TownCenter[x] = (object)p;
			}
		}
		/// <summary>
		/// Runs in two passes. The first pass counts in solltow the ships with engines that are
		/// alive, have Typ above 3 and stand still, and sends damaged ones to the nearest town
		/// center. If any were counted, the second pass gives each usable ship a job by its type.
		/// </summary>
		private void KICheckIdle9(int NPCNr)
		{
			//KI
			int curKI,x,px,py,solltow,rate,pcount;
			bool b, attack;
			Tribe T;
			try
			{
				curKI = NPCNr; //curKI to Pos 
				T = (Tribe)TR[curKI];
				//Warp Idle
				solltow = 0;
				for (x = 0; x < T.P.Count; x++) 
				{
					Peon p = (Peon)T.P[x];
					if (p.Engines > 0 && p.Live > 0 && p.Typ > 3  && StandStill(NPCNr, x))
					{
						PeonTyp PCTyp = (PeonTyp)this.PT[p.Typ];
						// A ship counts as fully repaired when StructuredRemained reaches this
						// value; Extras[2] triples it.
						int ArmorMulti = this.BaseArmor[PCTyp.Class] * this.ArmorMultiplier[p.Armor];
						if ((bool)PCTyp.Extras[2]) ArmorMulti *= 3;
						//Upgrade Defend
						if (p.Status == 101 || p.Status == 102 || p.Status == 103)
						{
							if (p.StructuredRemained < ArmorMulti / 2)
							{
								p.Stance = 0;
								T.P[x] = (object)p;
							}
						}
						if ((p.Status == 1 || p.Status == 100))
						{
							//Repair Damage?
							px = p.X; py = p.Y; 
							if (p.StructuredRemained < ArmorMulti) 
							{
								// On success, px and py hold the town center's position and become
								// the ship's destination. A ship with no reachable town center is
								// counted as available instead.
								if (Look4NearestTC(NPCNr, ref px, ref py, false)) 
								{
									p.DX = px; p.DY = py; p.Stance = 0; T.P[x] = (object)p;
								}
								else
								{
									solltow++;
								}
							}
							else
							{
								solltow++;
							}
						}
						else
						{
							solltow++;
						}
					}
				}
				if (solltow > 0)
				{
					b = true;
					//Alone?
					for (int i = 0;i < TR.Count;i++)
					{
						if(i != curKI)
						{
							Tribe tt = (Tribe)TR[i];
							if(!tt.bAntarans && !tt.bGameOver)
							{
								if(((DiplomacyTyp)T.Diplomacy[i]).Contact)
								{
									b = false;
								}
							}           
						}
					}
					pcount = 0;
					for (x = 0; x < T.P.Count; x++) 
					{
						Peon p = (Peon) T.P[x];
						PeonTyp PCTyp = (PeonTyp)this.PT[p.Typ];
						// Only living ships with engines pass this test: with Status 1 when they
						// stand still, with Status 100 also while they move.
						if(PCTyp.Engines > 0 && p.Engines > 0 && p.Live > 0 && (p.Status == 1 && StandStill(NPCNr, x) || p.Status == 100)) 
						{
							// Type 3 is left alone. Types 0, 4 and 1 colonize, colonize a system
							// or build outposts. Type 2 bombards, and all other types act as
							// combat ships.
							switch(p.Typ)
							{
								case 3:
									break;
								case 0:
									Colonize(NPCNr,x); 
									break;
								case 4:
									ColonizeSystem(NPCNr,x);
									break;
								case 1://Outpost
									Outpostize(NPCNr,x);
									break;
								case 2:
									//Attack Orbital Enemy if Bombardeer
									attack = false;
									for (int k2 = 0;k2 < TR.Count;k2++)
									{
										if(k2 != curKI)
										{
											px = p.X; py = p.Y;
											if (Look4ClosestEnemyTC(NPCNr, k2, ref px, ref py))
											{
												// After the call, px holds the owner tribe's index
												// and py that tribe's town center index, not
												// coordinates.
												Tribe TT = (Tribe)TR[px];
												if (!TT.bAntarans)
												{
													TC t = (TC)TT.TownCenter[py];
													// Only living town centers without any of buildings
													// 26, 2, 4, 3, 23 or 9, and with Typ other than 3,
													// are bombarded. Each other tribe is checked in
													// turn, so a later match replaces the target set by
													// an earlier one.
													if (!(bool)t.Building[26] && !(bool)t.Building[2] && !(bool)t.Building[4] && !(bool)t.Building[3] && !(bool)t.Building[23] && !(bool)t.Building[9] && t.Live > 0 && t.Typ != 3)
													{
														p.g = t.g; p.s = t.s; p.p = t.p; p.DX = p.ResX = t.X; p.DY = p.ResY = t.Y;
														p.Status = 8;
														T.P[x] = p;
														pcount++;
														attack = true;
													}
												}
											}
										}
									}
									//If no target found then stay in orbit
									if(attack == true)
									{
										break;
									}
									Orbit(NPCNr,x);
									break;
								default: //Anything
									//Check if possible
									int ArmorMulti = this.BaseArmor[PCTyp.Class] * this.ArmorMultiplier[p.Armor];
									if ((bool)PCTyp.Extras[2]) ArmorMulti *= 3;
									if (p.StructuredRemained >= ArmorMulti)
									{                          
										pcount++;
										// Ships gather in a square grid with spacing 2 whose side
										// is the square root of solltow, but at least 2.
										rate = (int)Math.Sqrt(solltow);
										if (rate < 2) rate = 2;
										// A battle counts as recent when it happened within the
										// last 10 rounds.
										if (T.BattleRound > Round - 10)
										{
											//To Battle
											p.DX = T.Battletx + (pcount % rate * 2);  
											p.DY = T.Battlety + (pcount / rate % rate * 2);
											p.Stance = 1;
											T.P[x] = p;
											if(DETAIL > 1) Report("KI Battle");
										}
										else
										{
											if(PCTyp.Class < 2) //First Scout...
											{
												if (p.Status != 100) Explore(NPCNr,x);
											}
											else
											{
												if (b)
												{
													p.Stance = 2;
													T.P[x] = p;
													if(PCTyp.Class < 3)
													{
														//Explore
                                                        if (p.Status != 100)
														{ 
															Explore(NPCNr,x);
														}
													}
													else
													{
														//Defend Orbital Position or Stay
														Orbit(NPCNr,x);
													}
												}
											}
										}
									}
									else
									{
										// Damaged ships in stance 0 go to the tribe's first town
										// center for repair.
										if(p.Stance == 0)
										{
											//Repair
											TC t = (TC)T.TownCenter[0];
											p.Stance = 1;
											p.DX = t.X; p.DY = t.Y;
											T.P[x] = p;
										}
									}
									break;
							}
						}
					}
				}
			}
			catch (System.Exception ee)
			{
				// Any failure ends this tribe's pass and is only reported.
				Report("KI8:" + ee.Message);
			}
		}
	}
}
