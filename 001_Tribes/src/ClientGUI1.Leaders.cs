/*
 * Runs the per-turn leader cycle and the leader screen for the local player, working over the
 * shared leader list L and the tribe list TR. Heroes grows each active tribe's LeaderLike, may
 * offer it one randomly chosen leader, and counts down unhired offers until they lapse.
 * TravelLeader counts down ETA and attaches arriving leaders to a town center or a ship, and
 * LevelLeader folds the secondary skill values into the primary ones. ShowLeaders rebuilds the
 * list view from L with each record's index in the item Tag, and the selection handlers read that
 * Tag to list targets and queue assignment orders through AddOrder. Methods that change a record
 * write it back at the same index, and the local player is the tribe at index SpNr - 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds each skill's second value onto the skill itself, so Diplomat 2 with Diplomat2 1
		/// becomes 3. The second values are left unchanged, so each further call adds them again.
		/// nr must be a valid index into L.
		/// </summary>
		public void LevelLeader(int nr)
		{
			LeaderTyp L1 = (LeaderTyp)L[nr];
			L1.Assasin = L1.Assasin + L1.Assasin2;
			L1.Commando = L1.Commando + L1.Commando2;
			L1.Diplomat = L1.Diplomat + L1.Diplomat2;
			L1.Engineer = L1.Engineer + L1.Engineer2;
			L1.Enviromentalist = L1.Enviromentalist + L1.Enviromentalist2;
			L1.Famous = L1.Famous + L1.Famous2;
			L1.FarmingLeader = L1.FarmingLeader + L1.FarmingLeader2;
			L1.FighterPilot = L1.FighterPilot + L1.FighterPilot2;
			L1.FinancialLeader = L1.FinancialLeader + L1.FinancialLeader2;
			L1.GalacticLore = L1.GalacticLore + L1.GalacticLore2;
			L1.Helmsman = L1.Helmsman + L1.Helmsman2;
			L1.Instructor = L1.Instructor + L1.Instructor2;
			L1.LaborLeader = L1.LaborLeader + L1.LaborLeader2;
			L1.Medicine = L1.Medicine + L1.Medicine2;
			L1.Megawealth = L1.Megawealth + L1.Megawealth2;
			L1.Navigator = L1.Navigator + L1.Navigator2;
			L1.Operations = L1.Operations + L1.Operations2;
			L1.Ordnance = L1.Ordnance + L1.Ordnance2;
			L1.Researcher = L1.Researcher + L1.Researcher2;
			L1.ScienceLeader = L1.ScienceLeader + L1.ScienceLeader2;
			L1.Security = L1.Security + L1.Security2;
			L1.SpiritualLeader = L1.SpiritualLeader + L1.SpiritualLeader2;
			L1.SpyMaster = L1.SpyMaster + L1.SpyMaster2;
			L1.Tactics = L1.Tactics + L1.Tactics2;
			L1.Telepath = L1.Telepath + L1.Telepath2;
			L1.Trader = L1.Trader + L1.Trader2;
			L1.Weaponry = L1.Weaponry + L1.Weaponry2;
			// Storing the record back at the same index makes the changes visible to later reads
			// of L.
			L[nr] = L1;
		}

		/// <summary>
		/// For each leader still travelling (ETA above zero), one call takes one step off ETA, so a
		/// leader with ETA 2 arrives on the second call.
		/// </summary>
		public void TravelLeader()
	    {
			

		for (int i = 0; i < L.Count; i++)
				{
                    LeaderTyp L1 = (LeaderTyp)(L[i]);
				if (L1.ETA > 0)
					{
					// Because of the pre-decrement, the arrival branch runs in the same call that
					// brings ETA to zero. Later calls skip the leader because ETA is no longer
					// positive.
					if ((--L1.ETA) <= 0)
					{

						
						// The destination chosen earlier (TcPeNrNew) becomes the current one, so
						// ShowLeaders and the target lists find the leader there.
						L1.bAssigned = true;
						L1.TcPeNr = L1.TcPeNrNew;
						Tribe TR1 = (Tribe)TR[L1.TrNr];
						// Typ 0 leaders sit on town centers and any other Typ on ships (peons).
						// The target's Leader field is set to this leader's index in L.
						if (L1.Typ == 0)
						{
							TC TC1 = (TC)TR1.TownCenter[L1.TcPeNr];
							TC1.Leader = i;
							// Only the local player's tribe gets the arrival message.
							if (L1.TrNr == this.SpNr - 1)
							{
								this.AddMsg(LeaderRank[L1.Typ, L1.Rank] + " " + L1.Name + ", " + L1.Name2 + " arrived at " + TC1.Name);
							}

							TR1.TownCenter[L1.TcPeNr] = TC1;

						}
						else
						{
							Peon P1 = (Peon)TR1.P[L1.TcPeNr];
							P1.Leader = i;
							TR1.P[L1.TcPeNr] = P1;
							if (L1.TrNr == this.SpNr - 1)
							{
								this.AddMsg(LeaderRank[L1.Typ, L1.Rank] + " " + L1.Name + ", " + L1.Name2 + " arrived on " + P1.Name);
							}
						}


					}
				// Written back for every travelling leader, not just arrivals, so the decremented
				// ETA is kept.
				L[i]=L1;
					}

			    }
			}

		/// <summary>
		/// Per-turn recruitment. The first pass covers each tribe that is not Antaran, pirate or
		/// out of the game: it grows the tribe's LeaderLike and rolls one random leader that may be
		/// offered to it. The second pass counts down every open offer and withdraws those whose
		/// counter runs out.
		/// </summary>
		public void Heroes()
	    {
			for (int tr = 0; tr < this.Universe.Players; tr++)
			{
			    Tribe TR1 = (Tribe)TR[tr];
			    if (!TR1.bAntarans && !TR1.bPirates && !TR1.bGameOver)
				{
				    // Growth is 10 per living town center, doubled for Charismatic tribes: 3 live
				    // centers give +30, or +60. LeaderLike only accumulates here.
				    int count = GetTCAlive(tr) * 10;
                    TR1.LeaderLike += count;
				    if (TR1.Charismatic)
				    {
				        TR1.LeaderLike += count;
				    }
				    if (DETAIL > 0)
				    {
				        Report(TR1.Name + " " + TR1.LeaderLike);
				    }
				    // The tribe is saved before the roll, and the roll below only changes the
				    // leader record.
				    TR[tr] = TR1;
				    if (DETAIL > 1) Report("Heros1A");
				    int l_nr;
				    LeaderTyp LT;
				    // One candidate is drawn per tribe per turn. The same index may be drawn for
				    // several tribes; once the first sets bExist, the later ones fail the check.
				    l_nr = RandNext(L.Count);
				    LT = (LeaderTyp)L[l_nr];
				    int Modifier = 200;

				    // The fame score is the tribe's own Fame plus the Famous skill of its
				    // assigned, non-eliminated leaders.
				    int tmp = TR1.Fame;
				    for (int i = 0; i < L.Count; i++)
				    {
				        LeaderTyp L2 = (LeaderTyp)L[i];
				        if (L2.bAssigned && !L2.bEliminated && L2.TrNr == tr) tmp += L2.Famous;
				    }

				    if (DETAIL > 0)
				    {
				        Report("Heros:" + TR1.TribeName + " " + TR1.LeaderLike + " " + tmp);
				    }

				    // The candidate index must be above zero and the leader free (not existing,
				    // visible or eliminated). The tribe's LeaderLike plus fame must exceed 50 +
				    // Rank² × 200: Rank 0 needs over 50, Rank 1 over 250, Rank 2 over 850.
				    if ((l_nr > 0) && (!LT.bExist) && (!LT.bVisible) &&
				        (!LT.bEliminated) && ((TR1.LeaderLike + tmp) > 50 + LT.Rank * LT.Rank * Modifier))
				    {
				        if (DETAIL > 0)
				        {
				            Report(TR1.Name + " " + LT.Name);
				        }
				        // Opens the offer: the leader is bound to this tribe, shown and unhired,
				        // with a HireCtr of 3.
				        LT.bExist = true;
				        LT.TrNr = tr;
				        LT.bVisible = true;
				        LT.bHired = false;
				        LT.HireCtr = 3;
				        L[l_nr] = LT;
				        // Only the local player sees the offer, which names at most one
				        // technology, checked in the order below. The offer also adds a news entry
				        // and plays a sound.
				        if (tr == SpNr - 1)
				        {
				            if (LT.bDimensionPortal)
								AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs + " BC now and " + LT.Maintenance + "BC a turn and brings with him the secret of Dimension Portal, do you accept ?"); 
				            else if (LT.bTerraforming)
				                AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs + " BC now and " + LT.Maintenance + "BC a turn and brings with him the secret of Terraforming, do you accept ?"); 
				            else if (LT.bAutomaticRepairUnit)
				                AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs + " BC now and " + LT.Maintenance + "BC a turn and brings with him the secret of the Automatic Repair Unit, do you accept ?"); 
				            else if (LT.bTelepathicTraining)
				                AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs + " BC now and " + LT.Maintenance + "BC a turn and brings with him the secret of Telepathic Training, do you accept ?"); 
				            else if (LT.bVirtualRealityNetwork)
				                AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs + " BC now and " + LT.Maintenance + "BC a turn and brings with him the secret of the Virtual Reality Network, do you accept ?"); 	
                            else AddMsg(LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2 + " offers to join you for " + LT.Costs+ " BC now and " + LT.Maintenance + "BC a turn, do you accept ?");
				            
                            AddNews(@"" + LT.Animation + ";" + LT.Animation + ";" + LeaderRank[LT.Typ, LT.Rank] + " " + LT.Name + ", " + LT.Name2);
				
				            PlayLobbySound(CommunicatorBeepssound);
				        }
				    }
				}
			}

			// Runs after the offers above, so a fresh offer already loses one count this turn. Its
			// counter goes from 3 to 2 now and to 1 on the next call, and it lapses on the call
			// after that.
			for (int l_nr = 0; l_nr < L.Count; l_nr++)
			{
				LeaderTyp LeaderTyp = (LeaderTyp)L[l_nr];
				if ( (LeaderTyp.bVisible) && (!LeaderTyp.bEliminated) && (!LeaderTyp.bHired) )
				{
					// Clamps to 0 and clears bVisible and bExist, which lets a later roll draw
					// this leader again.
					if (--LeaderTyp.HireCtr <= 0)
					{
                        LeaderTyp.HireCtr = 0;
						LeaderTyp.bVisible = false;
						LeaderTyp.bExist = false;
						if (LeaderTyp.TrNr == this.SpNr - 1)
						{
							this.AddMsg(LeaderRank[LeaderTyp.Typ, LeaderTyp.Rank] + " " + LeaderTyp.Name + ", " + LeaderTyp.Name2 + " looks for another job.");
							AddNews(@"" + LeaderTyp.Animation + ";" + LeaderTyp.Animation + ";Bye");
						}
					}
				}
				L[l_nr] = LeaderTyp;
			}
		}

		/// <summary>
		/// Rebuilds the leader list view after hiding the col and sur panels. Each leader the local
		/// player can see gets one item with a skills tooltip and a column showing where a hired
		/// leader is or what an unhired one costs. It then selects the first item and shows the
		/// form.
		/// </summary>
		public void ShowLeaders()
		{
			if (col.Visible)
			{
				col.Hide();
			}

			if (sur.Visible)
			{
				sur.Hide();
			}

			this.lea.lst_Leaders.Items.Clear();
			for (int j = 0; j < this.L.Count; j++)
			{
				LeaderTyp L1 = (LeaderTyp)(L[j]);
				// A leader is listed only when it exists, is visible, is not eliminated, belongs
				// to the local player and is not travelling (ETA 0).
				if ((L1.bExist && L1.bVisible) && (!L1.bEliminated) && (L1.TrNr == this.SpNr - 1) && (L1.ETA == 0))
				{
					Tribe T1 = (Tribe)(TR[this.SpNr - 1]);
					ListViewItem Item = this.lea.lst_Leaders.Items.Add(" ", L1.Animation);
					// The tooltip starts with rank title and name, followed by one entry per skill
					// above zero and one per technology flag that is set.
					var s = "- " + LeaderRank[L1.Typ, L1.Rank] + " " + L1.Name + " -\n";
					if (L1.FinancialLeader > 0)
					{
						s = s + "Financial Leader " + L1.FinancialLeader + "\nIncreases the income generated by colonies on\nthe planet.\n";
					}

					if (L1.LaborLeader > 0)
					{
						s = s + "Labor Leader " + L1.LaborLeader + "\nIncreases the productivity of workers on the planet.\n";
					}

					if (L1.FarmingLeader > 0)
					{

						s = s + "Farming Leader " + L1.FarmingLeader + "\nIncreases the amount of food grown on the colonies on\nthe planet.\n";
					}

					if (L1.SpiritualLeader > 0)
					{

						s = s + "Spiritual Leader " + L1.SpiritualLeader + "\nRaises the morale of all colonial populations on\nthe planet.\n";
					}

					if (L1.ScienceLeader > 0)
					{

						s = s + "Science Leader " + L1.ScienceLeader + "\nIncreases the research points generated by each colony\non the planet.\n";
					}

					if (L1.Enviromentalist > 0)
					{

						s = s + "Enviromentalist " + L1.Enviromentalist + "\nReduces the pollution produced by industry on the\nplanet to which the leader is assigned\n";
					}

					if (L1.Medicine > 0)
					{
						s = s + "Medicine " + L1.Medicine + "\nIncreases the population growth rate on the planet\n";
					}

					if (L1.Researcher > 0)
					{
						s = s + "Researcher " + L1.Researcher + "\n Generates research points every turn, based on the leaders\nexperience level.\n";
					}

					if (L1.Megawealth > 0)
					{
						s = s + "Megawealth " + L1.Megawealth + "\n This leader is independently wealthy, and not only requires\nno maintenance cost, but also contributes income to your empire\neach turn\n";
					}

					if (L1.Engineer > 0)
					{

						s = s + "Engineer " + L1.Engineer + "\nIncreases the restoration rate of the ship's shields and helps\nrepair damage during combat\n";
					}

					if (L1.FighterPilot > 0)
					{

						s = s + "Fighter Pilot " + L1.FighterPilot + "\nIncreases the defense and the beam weapon damage of all\nfighter craft used by the officers fleet.\n";
					}

					if (L1.Helmsman > 0)
					{

						s = s + "Helmsman " + L1.Helmsman + "\nIncreases the Ship Defense of every ship in the fleet\n";
					}

					if (L1.Ordnance > 0)
					{
						s = s + "Ordnance " + L1.Ordnance + "\nIncreases the maximum potential damage of the\nships attacks.\n";
					}

					if (L1.Weaponry > 0)
					{
						s = s + "Weaponry " + L1.Weaponry + "\nIncreases the Ship Attack of the officers ship.\n";
					}

					if (L1.Trader > 0)
					{
						s = s + "Trader " + L1.Trader + "\nIncreases the income you receive from trade agreements with\nother empires.\n";
					}

					if (L1.Assasin > 0)
					{
						s = s + "Assasin " + L1.Assasin + "\nHas a chance of assassinating an enemy spy each turn.\n";
					}

					if (L1.SpyMaster > 0)
					{
						s = s + "SpyMaster " + L1.SpyMaster + "\nIncreases the effectiveness of all your spies operating in\nalien empires.\n";
					}

					if (L1.Commando > 0)
					{
						s = s + "Commando " + L1.Commando + "\nIncreases the ground combat strength of all troops in the\nsame system as the leader, both on planets and ships in orbit.\n";
					}

					if (L1.Navigator > 0)
					{
						s = s + "Navigator " + L1.Navigator + "\nIncreases the scanning range of the officers ship.\n";
					}

					if (L1.Security > 0)
					{

						s = s + "Security " + L1.Security + "\nIncreases the combat strength of the ships Marines when\ndefending against an enemy boarding party.\n";
					}

					if (L1.Diplomat > 0)
					{

						s = s + "Diplomat " + L1.Diplomat + "\nHas a positive effect on your diplomatic status with all\nother empires.\n";
					}

					if (L1.Telepath > 0)
					{
						s = s + "Telepath " + L1.Telepath + "\nIncreases the effectiveness of all your agents defending\nagainst alien espionage and negates the effects of any enemys\ntelepathy at the leader's location.\n";
					}

					if (L1.Instructor > 0)
					{

						s = s + "Instructor " + L1.Instructor + "\nBoosts the number of experience points earned each turn by\nall Marines and leaders in your empire.\n";
					}

					if (L1.Tactics > 0)
					{
						s = s + "Tactics " + L1.Tactics + "\nImproves the coordination of the military forces in the system\nadding to the Ship Attack and the strength of ground troops.\n";
					}

					if (L1.GalacticLore > 0)
					{
						s = s + "Galactic Lore " + L1.GalacticLore + "\nReveals the location and characteristics of every planet in\nthe galaxy and increases both the fleet's Ship Attack and Ship\nDefense when fighting space monsters or Antarans.\n";
					}

					if (L1.Operations > 0)
					{
						s = s + "Operations " + L1.Operations + "\nAdds to your Command Rating, thus reducing or eliminating\nthe maintenance cost of ships in your fleets.\n";
					}

					if (L1.Famous > 0)
					{
						s = s + "Famous " + L1.Famous + "\nIncreases the chance of other mercenaries applying and\ndecreases their hiring cost.\n";
					}

					if (L1.bDimensionPortal == true)
					{
						s = s + "DimensionPortal " + "\nReveals the secret of DimensionPortal technology.\nwhen hired.\n";
					}

					if (L1.bTerraforming == true)
					{
						s = s + "Terraforming " + "\nReveals the secret of the Terraforming technology.\nwhen hired.\n";
					}

					if (L1.bAutomaticRepairUnit == true)
					{
						s = s + "AutomaticRepairUnit " + "\nReveals the secret of Automatic Repair Unit technology.\nwhen hired.\n";
					}

					if (L1.bTelepathicTraining == true)
					{
						s = s + "Telepathic Training " + "\nReveals the secret of the Telepathic Training.\nwhen hired.\n";
					}

					if (L1.bVirtualRealityNetwork == true)
					{
						s = s + "Virtual Reality Network " + "\nReveals the secret of Virtual Reality Network technology.\nwhen hired.\n";
					}

					Item.ToolTipText = s;
					// Tag holds the index into L, which the selection handlers cast back to find
					// the record.
					Item.Tag = j;
					if (L1.bHired == true)
					{

						// Assigned hired leaders show the name of their town center (Typ 0) or
						// ship (Typ 1); unassigned ones show the officer pool.
						if (L1.bAssigned == true)
						{
							switch(L1.Typ)
							{
								case 0:
								{
									TC TC1 = (TC)T1.TownCenter[L1.TcPeNr];
									Item.SubItems.Add(TC1.Name);
									break;
								}
								case 1:
								{
									Peon W1 = (Peon)T1.P[L1.TcPeNr];
									Item.SubItems.Add(W1.Name);
									break;
								}
							}
						}
						else
						{
							Item.SubItems.Add("Officer Pool");
						}
					}

					else
					{
						// Displayed price is Costs doubled for Repulsive tribes and halved for
						// Charismatic ones, with integer division. A tribe with both traits sees
						// the base cost, and 75 for a Charismatic tribe shows 37. Maintenance
						// appears unchanged in brackets, followed by the remaining HireCtr.
						Tribe T2 = (Tribe)TR[this.SpNr - 1];
						int Hire = L1.Costs;
						if (T2.Repulsive)
						{
							Hire *= 2;
						}

						if (T2.Charismatic)
						{
							Hire /= 2;
						}

						Item.SubItems.Add("Costs " + Hire+ "  (" + L1.Maintenance + ")");
						Item.SubItems.Add("Waiting:" + L1.HireCtr);
					}
				}
			}
			// Selecting the first item raises SelectedIndexChanged, so the target list for that
			// leader is filled straight away.
			if (this.lea.lst_Leaders.Items.Count > 0)
			{
				this.lea.lst_Leaders.Items[0].Selected = true;
			}

			this.lea.Show();
			this.ListMode = 10;
		}

		/// <summary>
		/// Closes the leader form and restores the right-hand button strip image and buttons.
		/// </summary>
		public void cmd_LeaderCancel_Click(object sender, System.EventArgs e)
		{
			this.lea.Hide();
			this.pic_ButtonsRight.BackgroundImage = this.img_Buttons.Images[4];
			this.ShowButtons();
		}

		/// <summary>
		/// Fills the target list for the selected leader. A hired leader gets "Dismiss" plus, by
		/// Typ, the living town centers (0) or living ships (1). An unhired one gets "Hire" and
		/// both lists are hidden, and other Typ values leave the lists as they were.
		/// </summary>
		public void lst_Leaders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lea.lst_Leaders.SelectedItems.Count > 0)
			{
				Tribe TR1 = (Tribe)(TR[this.SpNr - 1]);
				ListViewItem Item = this.lea.lst_Leaders.SelectedItems[0];
				int pos = (int)Item.Tag;
				LeaderTyp L1 = (LeaderTyp)(L[(int)Item.Tag]);
				if (L1.bHired == true)
				{
					this.lea.cmd_LeaderHire.Text = "Dismiss";
					switch(L1.Typ)
					{
						default:
						{
							break;
						}
						case 0:
						{
							int i;
							this.lea.lst_LeaderColonies.Items.Clear();
							for (i = 0; i < TR1.TownCenter.Count; i++)
							{
								TC TC1 = (TC)(TR1.TownCenter[i]);
								if (TC1.Live > 0)
								{
									GalaxyStruct GalaxyStr = (GalaxyStruct)(Universe.Galaxy[TC1.g]);
									StarStruct StarStr = (StarStruct)(GalaxyStr.Star[TC1.s]);
									PlanetStruct PlanetStr = (PlanetStruct)(StarStr.Planet[TC1.p]);
									string s = ""; 
                                    if (TC1.Leader > 0)
                                    { 
										LeaderTyp Leader = (LeaderTyp)L[TC1.Leader];
										s = "\n" + Leader.Name; 
									}
									// Climates below 10 use three icons each, picked by the size
									// pairs 0–1, 2–3 and 4–5, so climate 2 with size 3 gives 1 + 6
									// + 1 = 8. Sizes outside 0–5 keep icon 0.
									int iconnr = 0;
									if (PlanetStr.Climate < 10)
									{
										switch(PlanetStr.Size)
										{
											case 0:
											case 1:
											{
                                            iconnr = 1 + PlanetStr.Climate * 3;
												break;
												}
											case 2:
											case 3:
											{
                        iconnr = 1 + PlanetStr.Climate * 3 + 1;
												break;
											}
											case 4:
											case 5:
											{
                        iconnr = 1 + PlanetStr.Climate * 3 + 2;
												break;
											}
										}
									}
									else
									{
										// Climates from 10 up map to one icon each, starting at
										// 31, so climate 12 gives 33.
										iconnr = 31 + PlanetStr.Climate - 10;
									}
									ListViewItem Item2 = this.lea.lst_LeaderColonies.Items.Add(PlanetStr.Name + s, iconnr);
									// Label precedence: Building 2, then 3, then 4, then town
									// center Typ 3, otherwise Colony.
									if ((bool)TC1.Building[2])
									{
										s = "Starbase";
									}
									else if ((bool)TC1.Building[3])
									{
										s = "Battlestation";
									}
									else if ((bool)TC1.Building[4])
									{
										s = "StarFortress";
									}
									else if (TC1.Typ == 3)
									{
										s = "Outpost";
									}
									else
									{
										s = "Colony";
									}
									// Population counts the planet's Pop plus the three android
									// groups, shown over MaxPop.
									s = s + " " + (PlanetStr.Pop + TC1.iAndroidFarmers + TC1.iAndroidResearchers + TC1.iAndroidWorkers) + "/" + PlanetStr.MaxPop + "\n";

									Item2.ToolTipText = s + PlanetTyp[PlanetStr.Climate] + " " + PlanetSize[PlanetStr.Size] + "\n" + PlanetMineral[PlanetStr.Mineral] + " " + PlanetGravity[PlanetStr.Gravity];
									if (PlanetStr.Artefacts)
									{
										Item2.ToolTipText = Item2.ToolTipText + "\nArtefacts";
									}

									if (PlanetStr.GoldDeposits)
									{
										Item2.ToolTipText = Item2.ToolTipText + "\nGold Deposits";
									}

									if (PlanetStr.GemDeposits)
									{
										Item2.ToolTipText = Item2.ToolTipText + "\nGem Deposits";
									}

									// Tag is the index into the tribe's TownCenter list, which the
									// colony selection handler sends in its order.
									Item2.Tag = i;
								}

							}
							this.lea.lst_LeaderColonies.Show();
							this.lea.lst_LeaderShips.Hide();
							break;
						}
						case 1:
						{
							int j;
							this.lea.lst_LeaderShips.Items.Clear();
							for (j = 0; j < TR1.P.Count; j++)
							{
								Peon W1 = (Peon)(TR1.P[j]);
								if (W1.Live > 0)
								{
									int iconnr = 0;

                                    PeonTyp PT1 = (PeonTyp)PT[W1.Typ];
									// Only peons with Typ 5 or above are listed as ships.
									if (W1.Typ >= 5)
									{
                                        // Ships without engines take an icon offset from
                                        // ShipOffset by their class; others use GetIcon.
                                        if (PT1.Engines == 0) iconnr = ShipOffset + 5 + PT1.Class - 3; else iconnr = GetIcon(W1.Typ);
										ListViewItem Item2 = this.lea.lst_LeaderShips.Items.Add(W1.Name, iconnr);

										string s = "";

										if (W1.Leader >= 0)
										{
											LeaderTyp Leader = (LeaderTyp)L[W1.Leader];
											s = Leader.Name;
										}

										Item2.SubItems.Add(s);
										// The tooltip shows the ship's 1-based position in the
										// tribe's P list.
										Item2.ToolTipText = W1.Name + "\n" + PT1.Name + "  " + (j + 1);
										Item2.Tag = j;
									}
								}
							}
							this.lea.lst_LeaderColonies.Hide();
							this.lea.lst_LeaderShips.Show();
							break;
						}
					}
				}
				else
				{
					this.lea.cmd_LeaderHire.Text = "Hire";
					this.lea.lst_LeaderColonies.Hide();
					this.lea.lst_LeaderShips.Hide();
				}
			}
		}
		/// <summary>
		/// Picking a colony queues an order with code 3, the leader's index in L and the town
		/// center index, then rebuilds the leader screen.
		/// </summary>
		public void lst_LeaderColonies_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lea.lst_Leaders.SelectedItems.Count > 0)
			{
                Tribe TR1X = (Tribe)(TR[this.SpNr - 1]);
                ListViewItem Item1X = this.lea.lst_Leaders.SelectedItems[0];
                int LeaderNr = (int)Item1X.Tag;
                LeaderTyp L1X = (LeaderTyp)(L[(int)Item1X.Tag]);
                if (this.lea.lst_LeaderColonies.SelectedItems.Count > 0)
				{
					ListViewItem Item2 = this.lea.lst_LeaderColonies.SelectedItems[0];
					int COLnr = (int)Item2.Tag;
					this.AddOrder("PeonLeader" + this.SpNr + ";3;" + LeaderNr + ";" + COLnr);
					this.PlayMOOSoundAction();
					this.ShowLeaders();
				}
			}
		}

		/// <summary>
		/// Picking a ship queues an order with code 4, the leader's index in L and the ship's index
		/// in P. The leader screen is not rebuilt here.
		/// </summary>
		public void lst_LeaderShips_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.lea.lst_Leaders.SelectedItems.Count > 0)
			{
                Tribe TR1X = (Tribe)(TR[this.SpNr - 1]);
                ListViewItem Item1X = this.lea.lst_Leaders.SelectedItems[0];
                int LeaderNr = (int)Item1X.Tag;
                LeaderTyp L1X = (LeaderTyp)(L[(int)Item1X.Tag]);
                if (this.lea.lst_LeaderShips.SelectedItems.Count > 0)
				{
					ListViewItem Item2 = this.lea.lst_LeaderShips.SelectedItems[0];
					int Shipnr = (int)Item2.Tag;
					this.AddOrder("PeonLeader" + this.SpNr + ";4;" + LeaderNr + ";" + Shipnr);
					this.PlayMOOSoundAction();
				}
			}
		}
	}
}
