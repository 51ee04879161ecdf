/*
 * Runs the diplomacy audience with another tribe, the spy lists on the form, and each tribe's spy
 * missions. StartAudience fills two list views: lst_Audience1 with the other tribe's spoken lines
 * and lst_Audience2 with choices whose Tag says what to do. lst_Audience2_SelectedIndexChanged
 * acts on that Tag, either rebuilding the lists through ProposeTreaty, OfferTech, ExchangeTech or
 * StartAudience, or queuing a "PeonDiplomacy" order through AddOrder. The fields ca, up, sc and
 * ca3, up3, sc3 carry a proposed tech trade from one selection to the Agree selection that follows
 * it. Spies move between the lists by a click that picks one up (SpyCursor, tmpclick) and a
 * MouseUp that drops it, and Espionage walks every ordered pair of distinct tribes, calling
 * StealTech, DoSabotage or DoInfiltration and writing tribes and diplomacy records back into TR.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sends the diplomacy text box to the audience tribe as a chat order, and empty text sends
		/// nothing. Tribe numbers in orders are one-based: SpNr already is (TR is indexed with
		/// SpNr-1), and the zero-based AudienceNr gets +1.
		/// </summary>
		public void button19_Click(object sender, System.EventArgs e)
		{
			if(rac.txt_Diplomacy.Text.Length > 0)
			{
                AddOrder("PeonChat"+SpNr+";"+(AudienceNr+1)+";"+rac.txt_Diplomacy.Text);
			}
		}

		public void cmd_DiplomacyOK_Click(object sender, System.EventArgs e)
		{
			ShowButtons();
		}

		/// <summary>
		/// Opens or redraws the audience with tribe TR[AudienceNr]. With bInvite true it first
		/// queues the "Audience" chat order, while Cancel and Forget it pass false, so a redraw
		/// sends no second invitation. Both lists are cleared and rebuilt on each call. It stops
		/// early, after a message and ShowRaces, if the tribe is eliminated or if neither side has
		/// contact.
		/// </summary>
		public void StartAudience(bool bInvite)
		{
			if(bInvite)
			{
                AddOrder("PeonChat"+SpNr+";"+(AudienceNr+1)+";Audience");
			}
			rac.lst_Audience1.Items.Clear();
            rac.lst_Audience2.Items.Clear();
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            Tribe AudTrb = (Tribe)TR[AudienceNr];
            if (AudTrb.bGameOver)
            {
                AddMsg("The " + AudTrb.TribeName + " are already eliminated ");
                ShowRaces();
                return;
            }
            DiplomacyTyp SpDip = (DiplomacyTyp)SpTrb.Diplomacy[AudienceNr];
            DiplomacyTyp AudDip = (DiplomacyTyp)AudTrb.Diplomacy[SpNr - 1];
            // Contact on either side's record is enough, so the audience is refused only when both
            // records lack it.
            if (!SpDip.Contact)
            {
                if (!AudDip.Contact)
                {
                    AddMsg("The " + AudTrb.TribeName + " have no contact with us ! ");
                    ShowRaces();
                    return;
                }
            }
            TribePicNow = AudTrb.Race;
            TribePicRound = Round;
            ListViewItem lvtem;

			// Spoken greetings come only from tribes whose index is at or above SpAnz. For lower
			// indexes lst_Audience1 stays empty apart from the tech-exchange question further
			// down.
			if(AudienceNr >= SpAnz)
			{
				// The greeting is chosen first by the audience tribe's Sympathy toward us and then
				// by its Stance. Example: Sympathy 85 with Stance 5 gives "Yes ..." plus "Why like
				// this ?"; Sympathy 55 with another stance gives only the greeting; Sympathy 35
				// gives the threat text.
				if(AudDip.Sympathy >= 50)
				{
					if(AudDip.Stance == 5)
					{
						lvtem = rac.lst_Audience1.Items.Add("Yes , "+SpTrb.LeaderName+" ?");
						lvtem.Tag = 0;
						if(AudDip.Sympathy >= 80)
						{
                            lvtem = rac.lst_Audience1.Items.Add("Why like this ?");
						}
					}
					else
					{
                        lvtem = rac.lst_Audience1.Items.Add("Greetings, noble " + SpTrb.LeaderName);
						lvtem.Tag = 0;
						if(AudDip.Sympathy >= 60)
						{
                            lvtem = rac.lst_Audience1.Items.Add("How may I serve you ?");
						}
					}
				}
				else
				{
					if(AudDip.Sympathy >= 40)
					{
						lvtem = rac.lst_Audience1.Items.Add("Despite your less than sterling reputation, Emperor " + AudTrb.LeaderName + " send greetings.");
					}
					else if(AudDip.Sympathy >= 30)
					{
						lvtem = rac.lst_Audience1.Items.Add("Do not attemp to stand " +
                            "in the way of " + AudTrb.TribeName

							+ " mastery . you foolish " + SpTrb.TribeName 
                            + ". we will rule the galaxy; you are powerless to stop us!");
					}
					else
					{
						// Below 30 sympathy the line depends on stance 3, 4 or 5, and any other
						// stance adds no line. Only stance 3 adds the "Pay Tribute" choice, whose
						// Tag 15 queues the tribute order when it is picked.
						if(AudDip.Stance == 3)
						{
							lvtem = rac.lst_Audience2.Items.Add("Pay Tribute");
							lvtem.Tag = 15;
							lvtem = rac.lst_Audience1.Items.Add("Your empire is pathetic ! Emperor " + AudTrb.LeaderName + " demands 10% tribute.");
						}
						if(AudDip.Stance == 4)
						{
                            lvtem = rac.lst_Audience1.Items.Add("That was a wise Decision.  Emperor " + AudTrb.LeaderName + " welcomes the 10% tribute.");
						}
						if(AudDip.Stance == 5)
						{
							lvtem = rac.lst_Audience1.Items.Add("Have you noticed there is a war going on ?");
						}
					}
				}
			    if(AudTrb.bNoRoom)
			    {
				    lvtem = rac.lst_Audience1.Items.Add("We need room.");
			    }
			}
            // Treaty, tribute and tech choices appear only when neither tribe is Repulsive, while
            // war, surrender and good-bye are offered either way. Each Tag set here is a case in
            // lst_Audience2_SelectedIndexChanged.
            if (!SpTrb.Repulsive && !AudTrb.Repulsive)
            {
                lvtem = rac.lst_Audience2.Items.Add("Propose Treaty");
                lvtem.Tag = 0;
                // Break Treaty is offered while we hold either a research or a trade agreement
                // with them.
                if(SpDip.ResearchAgreement || SpDip.TradeAgreement)
                {
                    lvtem = rac.lst_Audience2.Items.Add("Break Treaty");
                    lvtem.Tag = 1;
                }
                lvtem = rac.lst_Audience2.Items.Add("Demand Tribute");
                lvtem.Tag = 2;
			    // Exchange Tech needs three things: a tribe at or above SpAnz, our stance toward
			    // it other than 5, and a tech to give on each side, which AnyExchangeTech checks
			    // over the whole research table.
			    if(AudienceNr >= SpAnz)
			    {
                    if (SpDip.Stance != 5)
                    {
                        if (AnyExchangeTech() == true)
                        {
                            lvtem = rac.lst_Audience2.Items.Add("Exchange Tech");
                            lvtem.Tag = 4;
                        }
                    }
			    }
                lvtem = rac.lst_Audience2.Items.Add("Offer Technology");
                lvtem.Tag = 3;
                // A TechExCat of zero or more on the audience tribe puts up the exchange question
                // together with an Agree choice; both items carry Tag 16.
                if (AudTrb.TechExCat >= 0)
                {
                    lvtem = rac.lst_Audience1.Items.Add("Do you agree to the tech exchange ?");
                    lvtem.Tag = 16;                    
                    lvtem = rac.lst_Audience2.Items.Add("Agree");
                    lvtem.Tag = 16;
                }
            }
            // Declare War is hidden while our stance toward them is 5.
            if (SpDip.Stance != 5)
            {
                lvtem = rac.lst_Audience2.Items.Add("Declare War");
                lvtem.Tag = 5;
            }
            lvtem = rac.lst_Audience2.Items.Add("Surrender");
            lvtem.Tag = 6;
            // Good Bye (Tag 7) only hides pan_Audience and queues no order.
            lvtem = rac.lst_Audience2.Items.Add("Good Bye");
            lvtem.Tag = 7;

            PlayLobbySound(Transport2sound);
            TribePicRound = Round;
            TribePicNow = AudTrb.Race ;
		}

		public void lst_Audience1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Replaces the choices with the treaty kinds we may propose, each Tag mapped to an order
        /// code in the selection handler, plus Cancel (Tag 13), which redraws the audience. Trade
        /// and research treaties appear only while not yet held, peace only at stance 2, and
        /// non-aggression only at stance 5.
        /// </summary>
        void ProposeTreaty()
        {
           
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            Tribe AudTrb = (Tribe)TR[AudienceNr];
            DiplomacyTyp SpDip = (DiplomacyTyp)SpTrb.Diplomacy[AudienceNr];
            rac.lst_Audience1.Items.Clear();
            ListViewItem lvtem = rac.lst_Audience1.Items.Insert(0, "You propose a treaty");
            rac.lst_Audience2.Items.Clear();
            if (!SpDip.TradeAgreement)
            {
                lvtem = rac.lst_Audience2.Items.Add("Trade Treaty");
                lvtem.Tag = 8;
            }
            if (!SpDip.ResearchAgreement)
            {
                lvtem = rac.lst_Audience2.Items.Add("Research Treaty");
                lvtem.Tag = 9;
            }
            if (SpDip.Stance == 2)
            {
                lvtem = rac.lst_Audience2.Items.Add("Peace Treaty");
                lvtem.Tag = 10;
            }
            if (SpDip.Stance == 5)
            {
                lvtem = rac.lst_Audience2.Items.Add("Non-Agression Pact");
                lvtem.Tag = 11;
            }
            // Alliance is offered at stance 1, or toward a tribe with an index below SpAnz at any
            // stance but 0.
            if ((SpDip.Stance == 1)
                || ((AudienceNr < SpAnz) && (SpDip.Stance != 0)))
            {
                lvtem = rac.lst_Audience2.Items.Add("Alliance");
                lvtem.Tag = 12;
            }
            lvtem = rac.lst_Audience2.Items.Add("Cancel");
            lvtem.Tag = 13;
       }
        /// <summary>
        /// Lists every named tech we have researched that the audience tribe lacks, over the 8 by
        /// 12 by 3 research table. Slots with an empty name are skipped.
        /// </summary>
        void OfferTech()
        {          
            rac.lst_Audience2.Items.Clear();
            ListViewItem lvtem = null;
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            Tribe AudTrb = (Tribe)TR[AudienceNr];
            for(int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 12; j ++)
                {
                    for (int k = 0; k < 3; k ++)
                    {    
                        if (SpTrb.Researched[i,j,k] && (!AudTrb.Researched[i,j,k]))
                        {
                            if(Research[i,j,k].Length > 0)
                            {
                                lvtem = rac.lst_Audience2.Items.Add(Research[i,j,k]);
                                // Encodes the slot in the Tag as 1000 + i*36 + j*3 + k so it can
                                // be decoded on selection. Example: i=2, j=5, k=1 gives
                                // 1000+72+15+1 = 1088. The largest value, 1287, stays above every
                                // exchange tag.
                                lvtem.Tag = ((1000 + (i*12*3) + (j*3) + k));
                            }
                        }
                    }
                }
            }
            lvtem = rac.lst_Audience2.Items.Add("Cancel");
            lvtem.Tag = 13;
        }
        /// <summary>
        /// Lists the techs that the audience tribe has and we lack, limited to rows no higher than
        /// the highest row among the techs we could give back.
        /// </summary>
        void ExchangeTech()
        {
            rac.lst_Audience2.Items.Clear();
            rac.lst_Audience1.Items.Clear();
            ListViewItem lvtem = rac.lst_Audience1.Items.Insert(0, "What tech interests you ?");
            
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            Tribe AudTrb = (Tribe)TR[AudienceNr];
            // Because max starts at 1, rows 0 and 1 are always listed, even when none of our
            // giveable techs lies above row 0 or there is none at all.
            int max = 1;
            for (int z = 0; z < 8; z++)
            {
                for (int y = 0; y < 12; y++)
                {
                    for (int w = 0; w < 3; w++)
                    {
                        if (SpTrb.Researched[z, y, w] && (!AudTrb.Researched[z, y, w]))
                        {
                            if (Research[z, y, w].Length > 0)
                            {
                                // max keeps the highest row found in any category, so a later
                                // category with a lower row does not lower it.
                                if (y > max)
                                {
                                    max = y;
                                }
                            }
                        }

                    }
                }
            }
            // Example: if the techs we can give lie in rows 3 and 7, max is 7 and their techs in
            // rows 0 to 7 of every category are listed.
            for(int i = 0; i < 8; i++)
            {
                for (int j = 0; j <= max; j ++)
                {
                    for (int k = 0; k < 3; k ++)
                    {

                        if (AudTrb.Researched[i,j,k] && (!SpTrb.Researched[i,j,k]))
                        {
                            if(Research[i,j,k].Length > 0)
                            {
                                lvtem = rac.lst_Audience2.Items.Add(Research[i,j,k]);
                                // Uses the same layout as OfferTech but based at 100: i=2, j=5,
                                // k=1 gives 188, and the largest value, 387, stays below 1000.
                                lvtem.Tag = ((100 + (i*12*3) + (j*3) + k));
                            }
                        }
                    }
                }
            }
            lvtem = rac.lst_Audience2.Items.Add("Cancel");
            lvtem.Tag = 13;

        }

        /// <summary>
        /// Returns true only when each side has at least one named tech the other lacks, so a
        /// one-sided difference gives false. The scan always runs over the full table.
        /// </summary>
        bool AnyExchangeTech()
        {
            bool	ares = false;
            bool	ares2 = false;
            
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            Tribe AudTrb = (Tribe)TR[AudienceNr];
            
            for(int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 12; j ++)
                {
                    for (int k = 0; k < 3; k ++)
                    {

                        if (AudTrb.Researched[i,j,k] && (!SpTrb.Researched[i,j,k]))
                        {
                            if(Research[i,j,k].Length > 0)
                            {
                                ares = true;
                            }
                        }
                        if (SpTrb.Researched[i,j,k] && (!AudTrb.Researched[i,j,k]))
                        {
                            if(Research[i,j,k].Length > 0)
                            {
                                ares2 = true;
                            }
                        }
                    }   
                }
            }
            if (ares == true)
            {
                return ares2;
            }
            return false;
        }


        /// <summary>
        /// Acts on the first selected choice by its Tag. Tags 0, 3, 4 and 13 rebuild the lists, and
        /// most other small tags queue a "PeonDiplomacy" order with an action code. Tags from 100
        /// to 999 are slots from ExchangeTech, and tags of 1000 and up are slots from OfferTech.
        /// Nothing happens when the selection is empty or AudienceNr lies outside TR.
        /// </summary>
        public void lst_Audience2_SelectedIndexChanged(object sender, System.EventArgs e)
        {           
            if (rac.lst_Audience2.SelectedItems.Count > 0)
            {
                if (AudienceNr >= 0)
                {
                    if (AudienceNr < TR.Count)
                    {				
                        Tribe SpTrb = (Tribe)TR[SpNr - 1];
                        Tribe AudTrb = (Tribe)TR[AudienceNr];
                        
                        PlayMOOSound();
                        DiplomacyTyp AudDip;
                        int selstance = (int)rac.lst_Audience2.SelectedItems[0].Tag;
                        switch (selstance)
                        {
                            case 0:
                                ProposeTreaty();
                                break;
                            case 1:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 18);
                                break;
                            case 2:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 19);
                                break;
                            case 3:
                                OfferTech();
                                break;
                            case 4:
                                ExchangeTech();
                                break;
                            case 5:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 0);
                                break;
                            case 6:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 17);
                                break;
                            case 7:
                                rac.pan_Audience.Hide();
                                break;
                            case 8:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 5);
                                break;
                            case 9:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 6);
                                break;
                            case 10:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 1);
                                break;
                            case 11:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 7);
                                break;
                            case 12:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 8);
                                break;
                            case 13:
                                // Cancel and Forget it redraw the audience without sending the
                                // invitation order again.
                                StartAudience(false);
                                break;
                            case 14:
                                // Agreeing to a trade sends code 11 with the offered slot (ca, up,
                                // sc) and the slot asked in return (ca3, up3, sc3). Both slots
                                // were set by the earlier 100–999 selection in this handler.
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 11 + ";" + ca + ";" + up + ";" + sc
                                    + ";" + ca3 + ";" + up3 + ";" + sc3);
                                StartAudience(false);
                                break;
                            case 15:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 16);
                                // Adds the reply under the current greeting without clearing the
                                // list.
                                rac.lst_Audience1.Items.Add("That was a wise Decision.  Emperor " + AudTrb.LeaderName + " welcomes the 10% tribute.");
                                break;
                            case 16:
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 20);
                                // The thanks line is picked by the audience tribe's Sympathy: 70
                                // or more, 50 to 69, or below 50.
                                AudDip = (DiplomacyTyp)AudTrb.Diplomacy[SpNr - 1];
                                if (AudDip.Sympathy >= 70)
                                {
                                    rac.lst_Audience1.Items.Add("Thank you very much.");
                                }
                                else if (AudDip.Sympathy >= 50)
                                {
                                    rac.lst_Audience1.Items.Add("Thank you.");
                                }
                                else
                                {
                                    rac.lst_Audience1.Items.Add("OK.");
                                }
                                break;
                            default:
                                // Tags from 17 to 99 only report a message, while 100 and above
                                // fall through to the tech branch below.
                                if (selstance < 100)
                                {
                                    AddMsg("Function not implemented yet.");
                                }
                                break;
                        }
                        if (selstance >= 100)
                        {
                            if (selstance < 1000)
                            {
                                // Decodes the Tag back into category, row and column. Example: 188
                                // - 100 = 88 gives ca = 2, up = (88 - 72) / 3 = 5 and sc = 88 - 72
                                // - 15 = 1.
                                ca = (selstance - 100) / 36;
                                up = (selstance - 100 - ca * 36) / 3;
                                sc = selstance - 100 - ca * 36 - up * 3;
                                bool found = false;
                                ca3 = 0;
                                up3 = 0;
                                sc3 = 0;
                                int j;
                                int k;
                                int l;
                                // Looks for a tech to ask in return: one we have and they lack, at
                                // row up or higher in any category. The last match in scan order
                                // wins, which means the highest category with a match, then the
                                // highest row in it, then the highest column in that row.
                                for (j = 0; j < 8; j++)
                                {
                                    for (k = up; k < 12; k ++)
                                    {
                                        for (l = 0; l < 3; l ++)
                                        {
                                            if (SpTrb.Researched[j, k, l] && !AudTrb.Researched[j, k, l])
                                            {
                                                if (Research[j, k, l].Length > 0)
                                                {
                                                    ca3 = j;
                                                    up3 = k;
                                                    sc3 = l;
                                                    found = true;
                                                }

                                            }
                                        }
                                    }
                                }
                                rac.lst_Audience1.Items.Clear();
                                // With a match, both lists become the trade question with Agree
                                // (Tag 14) and Forget it (Tag 13). Insert(0) puts each new item on
                                // top, so the later insert shows first. Without a match only the
                                // refusal line is shown and the tech list stays as it was.
                                if (found)
                                {
                                    rac.lst_Audience2.Items.Clear();
                                    ListViewItem lvtem = rac.lst_Audience1.Items.Insert(0, "Is it a trade ?");
                                    lvtem = rac.lst_Audience1.Items.Insert(0, "I would give you " + Research[ca, up, sc] + " for your " + Research[ca3, up3, sc3]);
                                    lvtem = rac.lst_Audience2.Items.Insert(0, "Agree");
                                    lvtem.Tag = 14;
                                    lvtem = rac.lst_Audience2.Items.Insert(0, "Forget it");
                                    lvtem.Tag = 13;
                                    AddMsg(SpTrb.LeaderName + " would like to give you " + Research[ca, up, sc] + " for your " + Research[ca3, up3, sc3]);
                                }
                                else
                                {
                                    rac.lst_Audience1.Items.Insert(0, "I am not interested.");
                                }
                            }
                            else
                            {
                                // Tags of 1000 and above decode the same way with base 1000. The
                                // gift order, code 12, also carries whatever ca3, up3 and sc3 hold
                                // at that moment, and the offer list is then rebuilt.
                                ca = (selstance - 1000) / 36;
                                up = (selstance - 1000 - ca * 36) / 3;
                                sc = selstance - 1000 - ca * 36 - up * 3;
                                AddOrder("PeonDiplomacy" + SpNr + ";" + (AudienceNr + 1) + ";" + 12 + ";" + ca + ";" + up + ";" + sc
                                    + ";" + ca3 + ";" + up3 + ";" + sc3);
                                OfferTech();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Picks up a defensive spy. With no spy held (SpyCursor -1) and an item selected, the
        /// first item is removed, the cursor of the form and of both lists becomes the tribe's spy
        /// icon, and SpyCursor becomes 0. The removed item is always the first one, whichever item
        /// was clicked.
        /// </summary>
        public void lst_SpyDefensive_Click(object sender, System.EventArgs e)
        {
            Tribe	 SpTrb=(Tribe)TR[SpNr-1];
            if(SpyCursor != -1)
            {
                return;
            }

            if (rac.lst_SpyDefensive.SelectedIndices.Count > 0)
            {
                int	sel = rac.lst_SpyDefensive.SelectedIndices[0];
                System.Windows.Forms.Cursor cr=new System.Windows.Forms.Cursor("Resources\\Spy"+(SpTrb.Race+1)+".ico");										
                if(DETAIL > 2)
                {
                    Report("defensive Spy picked");
                }
                rac.Cursor = rac.lst_SpyDefensive.Cursor = rac.lst_SpyOffensive.Cursor = cr;
                rac.lst_SpyDefensive.Items.RemoveAt(0);
                ArrangeList(rac.lst_SpyDefensive);
                SpyCursor = 0;
				// WinForms raises MouseUp after Click for the same press, so tmpclick makes that
				// MouseUp skip the drop and only clear the flag.
				tmpclick = true;
            }			

        }

        public void lst_SpyDefensive_MouseEnter(object sender, System.EventArgs e)
        {
            // Switching Scrollable on and then off forces the list to redo its layout before the
            // items are arranged again. All of it only on .NET, as for the colony's population
            // lists: on Mono a new border makes a new native window, and the toggle and the new
            // layout under the pointer raise the next leave and enter for good.
            if (Type.GetType("Mono.Runtime") == null)
            {
                // Fixed3D marks the list under the pointer, and MouseLeave sets the border back to
                // None.
                rac.lst_SpyDefensive.BorderStyle = BorderStyle.Fixed3D;
                rac.lst_SpyDefensive.Scrollable = true;
                rac.lst_SpyDefensive.Scrollable = false;
                rac.lst_SpyDefensive.ResumeLayout();
                ArrangeList(rac.lst_SpyDefensive);
            }
            // The tooltip shows the item count, one item per spy.
            Tribe	 SpTrb=(Tribe)TR[SpNr-1];
            tip.SetToolTip(rac.lst_SpyDefensive, rac.lst_SpyDefensive.Items.Count
                + " " + SpTrb.TribeName + " defensive Spies");
            tip.Active = true;
            
        }

        public void lst_SpyDefensive_MouseLeave(object sender, System.EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                rac.lst_SpyDefensive.BorderStyle = BorderStyle.None;
                rac.lst_SpyDefensive.Scrollable = true;
                rac.lst_SpyDefensive.Scrollable = false;
                rac.lst_SpyDefensive.ResumeLayout();
                ArrangeList(rac.lst_SpyDefensive);
            }
            // Turns tooltips off. Entering a spy list or releasing the mouse on one turns them
            // back on.
            tip.Active = false;
        }

        public	void	lst_SpyOffensive_MouseEnter(object sender, System.EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                rac.lst_SpyOffensive.BorderStyle = BorderStyle.Fixed3D;
                rac.lst_SpyOffensive.Scrollable = true;
                rac.lst_SpyOffensive.Scrollable = false;
                rac.lst_SpyOffensive.ResumeLayout();
                ArrangeList(rac.lst_SpyOffensive);
            }
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            tip.SetToolTip(rac.lst_SpyOffensive, rac.lst_SpyOffensive.Items.Count
                + " " + SpTrb.TribeName + " offensive Spies");
            tip.Active = true;
        }

        public void lst_SpyOffensive_MouseLeave(object sender, System.EventArgs e)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                rac.lst_SpyOffensive.BorderStyle = BorderStyle.None;
                rac.lst_SpyOffensive.Scrollable = true;
                rac.lst_SpyOffensive.Scrollable = false;
                rac.lst_SpyOffensive.ResumeLayout();
                ArrangeList(rac.lst_SpyOffensive);
            }
            tip.Active = false;
        }

		/// <summary>
		/// Picks up an offensive spy the same way. SpyCursor is 0 whichever list a spy came from,
		/// so a spy taken here and dropped on the defensive list moves there.
		/// </summary>
		public	void	lst_SpyOffensive_Click(object sender, System.EventArgs e)
		{
            Tribe SpTrb = (Tribe)TR[SpNr - 1];

			if(SpyCursor != -1)
			{
                return;
			}
			if (rac.lst_SpyOffensive.SelectedIndices.Count > 0)
			{
				int	sel = rac.lst_SpyOffensive.SelectedIndices[0];
                System.Windows.Forms.Cursor cr = new System.Windows.Forms.Cursor("Resources\\Spy" + (SpTrb.Race + 1) + ".ico");										
				if(DETAIL > 2)
				{
				    Report("Offensive Spy picked");
				}
				rac.Cursor = rac.lst_SpyDefensive.Cursor = rac.lst_SpyOffensive.Cursor = cr;
				rac.lst_SpyOffensive.Items.RemoveAt(0);
				ArrangeList(rac.lst_SpyOffensive);
                SpyCursor = 0;
				tmpclick = true;
			}			
		}

        /// <summary>
        /// Drops a held spy onto the defensive list. With SpyCursor 0 it adds an item with image
        /// index 26 + Race and queues diplomacy code 10 toward AudienceNr, then restores the
        /// default cursor and sets SpyCursor back to -1. A release that belongs to the pick-up
        /// click only resets tmpclick.
        /// </summary>
        public void lst_SpyDefensive_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Tribe SpTrb = (Tribe)TR[SpNr -1];
            if(tmpclick == false)
            {
                switch(SpyCursor)
                {
                    case 0:
                        Report("Defensive Spy");
                        rac.lst_SpyDefensive.Items.Add("",26+SpTrb.Race);
                        AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+10);
                    break;
                }
                rac.Cursor = rac.lst_SpyDefensive.Cursor = rac.lst_SpyOffensive.Cursor = Cursors.Default;
                SpyCursor = -1;
                ArrangeList(rac.lst_SpyDefensive);
            }
            else
            {
                tmpclick = false;
            }

            tip.SetToolTip(rac.lst_SpyDefensive, rac.lst_SpyDefensive.Items.Count
                + " " + SpTrb.TribeName + " defensive Spies");
            tip.Active = true;
        }

        /// <summary>
        /// The offensive counterpart uses image index 39 + Race and code 9. The tooltip is
        /// refreshed on either path.
        /// </summary>
        public void lst_SpyOffensive_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Tribe SpTrb = (Tribe)TR[SpNr - 1];
            if(tmpclick == false)
            {
                switch(SpyCursor)
                {
                    case 0:
                        Report("Ofensive Spy");
                        rac.lst_SpyOffensive.Items.Add("",39+SpTrb.Race);
                        AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+9);
                    break;
                }
                rac.Cursor = rac.lst_SpyDefensive.Cursor = rac.lst_SpyOffensive.Cursor = Cursors.Default;
                SpyCursor = -1;
                ArrangeList(rac.lst_SpyOffensive);
           }
           else
           {
               tmpclick = false;
           }
            tip.SetToolTip(rac.lst_SpyOffensive, rac.lst_SpyOffensive.Items.Count
                + " " + SpTrb.TribeName + " ofensive Spies");
            tip.Active = true;
        }

        /// <summary>
        /// Sends every tribe's spies against each other tribe it has contact with, as long as Spys
        /// in its record toward that tribe is above zero. If the target has no defensive spies, the
        /// mission chosen by EspionageSabotageHide is tried, and a spy is used up only when the
        /// called method returns true. Otherwise a single contest decides who loses a spy, and no
        /// mission runs that turn.
        /// </summary>
        void Espionage()
        {
            Tribe SpTrb;
            DiplomacyTyp InfDip;
            for (int i = 0; i < TR.Count; i ++)
            {
                SpTrb = (Tribe)TR[i];
                for (int j = 0; j < TR.Count; j ++)
                {
                    if (i != j)
                    {
                        InfDip = (DiplomacyTyp)SpTrb.Diplomacy[j];
                        if (InfDip.Contact)
                        {                           
                            if(InfDip.Spys > 0)
                            {                                
                                ClientGUI1.Tribe InfTrb = (ClientGUI1.Tribe)TR[j];
                                if (InfTrb.DefensiveSpies == 0)
                                {
                                    switch (InfDip.EspionageSabotageHide)
                                    {
                                        case 0:
                                            if(DETAIL > 2)
                                            {
                                                Report(" try Tech Steal ..");
                                            }
                                            // The called methods take tribe indexes and read the
                                            // tribes from TR. SpTrb is therefore stored first and
                                            // read back after a success, so their changes reach
                                            // the loop's copy.
                                            TR[i] = SpTrb;
                                            if(StealTech(i, j, false) == true)
                                            {
                                                SpTrb = (ClientGUI1.Tribe)TR[i];
                                                InfDip.Spys = InfDip.Spys - 1;
                                            }
                                            break;
                                        case 1:
                                            if(DETAIL > 2)
                                            {
                                                Report("Sabotage !!!");
                                            }
                                            TR[i] = SpTrb;
                                            if(DoSabotage(i, j) == true)
                                            {
                                                SpTrb = (ClientGUI1.Tribe)TR[i];
                                                InfDip.Spys = InfDip.Spys - 1;
                                            }
                                            break;
                                        case 2:
                                            if(DETAIL > 2)
                                            {
                                                Report("DoInfiltration !!!");
                                            }
                                            TR[i] = SpTrb;
                                            if(DoInfiltration(i, j) == true)
                                            {
                                                SpTrb = (ClientGUI1.Tribe)TR[i];
                                                InfDip.Spys = InfDip.Spys - 1;
                                            }
                                            break;                            
                                    }
                                }
                                else
                                {
                                    // The spy side's score is its SpyBonus plus the SpyMaster
                                    // value of each leader at the head of a living peon. The
                                    // defence adds Telepath values the same way, plus 20 under
                                    // government 5.
                                    int	t1 = SpTrb.SpyBonus;
                                    for (int k = 0; k < SpTrb.P.Count; k ++)
                                    {
                                        ClientGUI1.Peon pe = (ClientGUI1.Peon)SpTrb.P[k];
                                        ClientGUI1.PeonTyp pt = (ClientGUI1.PeonTyp)PT[pe.Typ];
                                        if((pe.Live > 0)
                                            && (pe.Leader >= 0))
                                        {
                                            ClientGUI1.LeaderTyp lt = (ClientGUI1.LeaderTyp)L[pe.Leader];
                                            t1 += lt.SpyMaster;                                     
                                        }
                                    }
                                    int	rand1 = RandNext(t1);
                                    int	t2 = InfTrb.SpyBonus;
                                    for (int k = 0; k < InfTrb.P.Count; k ++)
                                    {
                                        ClientGUI1.Peon pe = (ClientGUI1.Peon)InfTrb.P[k];
                                        ClientGUI1.PeonTyp pt = (ClientGUI1.PeonTyp)PT[pe.Typ];
                                        if((pe.Live > 0)
                                            && (pe.Leader >= 0))
                                        {
                                            ClientGUI1.LeaderTyp lt = (ClientGUI1.LeaderTyp)L[pe.Leader];
                                            t2 += lt.Telepath;                                     
                                        }
                                    }
                                    if(InfTrb.Government == 5)
                                    {
                                        t2 += 20;
                                    }
                                    int	rand2 = RandNext(t2);
                                    if(DETAIL > 0)
                                    {
                                        Report("Spy:"+rand1+"-"+rand2);
                                    }
                                    // Ties go to the defender. If the attacker wins, the defender
                                    // loses a defensive spy; if the defender wins, the attacker
                                    // loses one of its Spys. Messages appear only when the
                                    // defender is the local tribe (j == SpNr-1).
                                    if(rand1 > rand2)
                                    {
                                        InfTrb.DefensiveSpies = InfTrb.DefensiveSpies - 1;
                                        if(j == SpNr-1)
                                        {
                                            if(InfTrb.DefensiveSpies > 0)
                                            {
                                                AddMsg("A defending spy was lost. (" + InfTrb.DefensiveSpies 
                                                    + " remaining)");
                                            }
                                            else
                                            {
                                                AddMsg("The last defending spy was lost !");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if(j == SpNr-1)
                                        {
                                            AddMsg("Your agents managed to catch a " + SpTrb.TribeName + " spy !");
                                        }
                                        InfDip.Spys = InfDip.Spys - 1;
                                    }
                                }
							    // Both are written back after each pair, so the next pair and the
							    // write-back of the outer loop see the changed counts.
							    TR[j] = InfTrb;
							    SpTrb.Diplomacy[j] = (object)InfDip;
                            }
                        }
                    }
                }
                TR[i] = (object)SpTrb;							    
            }
        }
        /// <summary>
        /// Tries sabotage by tribe t1 against tribe t2 on one random town center. It returns true
        /// when the spy counts as used, either stopped by an assassin or after destroying a
        /// building. It returns false for a dead town center or an absent building, and in that
        /// case Espionage keeps the spy.
        /// </summary>
        bool DoSabotage(int t1, int t2)
        {
            bool	bBuilding = false;
            Tribe SpTrb=(Tribe)TR[t1];
            Tribe InfTrb=(Tribe)TR[t2];
            if(DETAIL > 2)
            {
                Report("DoSabotage1");
            }
            int TCnr = RandNext(InfTrb.TownCenter.Count);
            TC Tc = (TC)InfTrb.TownCenter[TCnr];
            if(Tc.Live > 0)
            {
                if(DETAIL > 2)
                {
                    Report("DoSabotage"+Tc.Name);
                }
                // Assasination stays true while the spy is free to act. A leader whose Assasin
                // value is above zero sets it to false, which skips the building step but still
                // makes the method return true.
                bool Assasination = true;
                if(Tc.Leader > 0)
                {
                    LeaderTyp Lt = (LeaderTyp)L[Tc.Leader];
                    if(Lt.Assasin > 0)
                    {
                        bBuilding = true;
                        Assasination = false;
                        if((t1 == (SpNr-1)) ||(t2 == (SpNr-1)))
                        {
                            AddMsg(Lt.Name+ " assasinated a spy sent against "+Tc.Name);
                        }							
                    }
                }
                // The building index is drawn from the town center's Building list, and the same
                // index is used in UT to find the building's name.
                int	bldcl = RandNext(Tc.Building.Count);
                if(bldcl != 60)
                {
                    if(Assasination == true)
                    {
                        UpgradeTyp Upt = (UpgradeTyp)UT[bldcl];
                        if(DETAIL > 2)
                        {
                            Report("DoSabotage"+Upt.Name);
                        }
                        if((bool)Tc.Building[bldcl] == true)
                        {
                            Tc.Building[bldcl] = false;
                            // Indexes 2 to 4 also call DeleteOldBases for the town's g, s, p
                            // position.
                            switch(bldcl)
                            {
                                case 2:
                                case 3:
                                case 4:
                                    DeleteOldBases(t2, Tc.g, Tc.s, Tc.p);
                                break;
                            }
                            bBuilding = true;
                            Assasination = false;
                            if((t1 == (SpNr-1)) ||(t2 == (SpNr-1)))
                            {
                                AddMsg("The building " + Upt.Name + " on planet " + Tc.Name + " was mysteriously destroyed.");
                                bUpatePlanetView = true;
                            }
                            if(DETAIL > 2)
                            {
                                Report("DoSabotageDone");
                            }
                            // Tc and InfTrb are written back into their lists so the removed
                            // building is kept.
                            InfTrb.TownCenter[TCnr] = Tc;
                            TR[t2] = (object)InfTrb;							
                        }
                    }
                }
            }
            return(bBuilding);
        }
    }
}
