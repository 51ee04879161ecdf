/*
 * Applies one diplomacy command, received as a text message, to the tribes held in TR.
 * PeonDiplomacy drops a fixed 13-character prefix and splits the rest on ';' into a 1-based
 * sender, a 1-based receiver and a kind code. It then dispatches on the kind to war, pacts,
 * treaties, spy settings, tech transfers, votes, tribute, surrender or treaty cancellation. Most
 * cases read the two DiplomacyTyp entries that the tribes hold about each other, change stance,
 * agreement flags or sympathy, and store them back in the Diplomacy lists and often in TR. Only
 * the local player, found by comparing SpNr - 1 with the sender or receiver index, gets chat lines
 * and sounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Tribes 
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{              		
		/// <summary>
		/// Returns true only when the category, level and sub-category can index the
		/// three-dimensional Research table and the level and category can also index ResearchCost.
		/// The tech cases use it before any table lookup.
		/// </summary>
		private bool IsResearchIndex(int cat, int lvl, int sub)
		{
			// ResearchCost is indexed [level, category], the reverse of the first two Research
			// dimensions, so its bounds are checked with lvl against dimension 0 and cat against
			// dimension 1. Any negative value gives false, so a malformed index ends the case
			// through its break before anything is changed.
			return cat >= 0 && lvl >= 0 && sub >= 0
				&& cat < Research.GetLength(0) && lvl < Research.GetLength(1) && sub < Research.GetLength(2)
				&& lvl < ResearchCost.GetLength(0) && cat < ResearchCost.GetLength(1);
		}

		/// <summary>
		/// resp3 must be at least 13 characters long and hold at least three ';'-separated numeric
		/// fields after the prefix. Otherwise Substring, the array indexing or Convert.ToInt32
		/// throws before any tribe is touched. Kinds 11 and 12 read extra fields and check for them
		/// themselves.
		/// </summary>
		public void PeonDiplomacy(string resp3)
		{
			// The first 13 characters are a command prefix that is skipped unread. Only the
			// payload after it is parsed.
			string g2 = resp3.Substring(13);
			string[] serv = g2.Split(';');
			// Tribe numbers arrive 1-based and are turned into 0-based TR indices. For example, a
			// payload "3;1;7" gives sender 2, empf 0 and kind 7.
			int sender=Convert.ToInt32(serv[0])-1;
			int empf=Convert.ToInt32(serv[1])-1;
			int kind=Convert.ToInt32(serv[2]);
			Tribe tr1;
			Tribe tr2;
			
            // An index outside TR makes the whole message a silent no-op. This guard protects
            // every TR[...] access and every Diplomacy[...] access below it.
            if (sender >= 0 && empf >= 0 && sender < TR.Count && empf < TR.Count)
            {
                tr1 = (Tribe)TR[sender];
                tr2 = (Tribe)TR[empf];

                // Kinds with no matching case fall through the switch and change nothing.
                switch (kind)
                {
                    case 0: //Krieg
                        {                            
                            // War is handled entirely by DeclareWar with the 0-based indices. This
                            // method adds no messages or sympathy changes for it.
                            DeclareWar(sender, empf);
                            break;
                        }
                    case 1: //Nicht-Angriff
                        {
                            DiplomacyTyp dipl1;
                            DiplomacyTyp dipl2;
                            // dipl1 is the sender's record about the receiver and dipl2 is the
                            // receiver's record about the sender. Every two-sided case below reads
                            // and writes this same pair.
                            dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            // A receiver with index at or above SpAnz decides on the spot from its
                            // sympathy toward the sender. The check is strictly greater than 60,
                            // so a sympathy of exactly 60 is refused. Receivers below SpAnz take
                            // the else branch, where nothing is accepted here.
                            dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];

                            // Angebot angenommen?
                            if (empf >= SpAnz)
                            {
                                //Peace-Treaty
                                if (dipl2.Sympathy > 60F)
                                {
                                    //ja, angenommen
                                    dipl2.Stance = kind;
                                    // Both sides get the stance equal to kind, which is always 1
                                    // in this case.
                                    dipl1.Stance = kind;
                                    // frechheit1 is the sympathy multiplier: 1 normally, 2 when
                                    // the sending tribe is Charismatic. The same pattern recurs in
                                    // most cases below.
                                    int frechheit1 = 1;
                                    if (tr1.Charismatic == true)
                                    {
                                        frechheit1 = 2;
                                    }

                                    // Both directions gain the same amount. For example, a
                                    // Charismatic sender raises both sympathies by 20, any other
                                    // sender by 10.
                                    dipl1.Sympathy = dipl1.Sympathy + (10 * frechheit1);
                                    dipl2.Sympathy = dipl2.Sympathy + (10 * frechheit1);
                                    // The changed records are stored back into the Diplomacy lists
                                    // so the next read of this pair sees the new stance and
                                    // sympathy.
                                    tr1.Diplomacy[empf] = dipl1;
                                    tr2.Diplomacy[sender] = dipl2;
                                    // Chat text is shown only on the side whose SpNr matches. A
                                    // machine that is neither sender nor receiver still applies
                                    // the state change silently.
                                    if (SpNr - 1 == sender) AddMsg("You declare peace to " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                    if (SpNr - 1 == empf)
                                    {
                                        AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " declares peace to you !");
                                        // The news line is built as race+1, then the 0-based
                                        // sender index, then the sender's name, joined with ';'.
                                        AddNews("" + (1 + tr1.Race) + ";" + sender + ";" + tr1.LeaderName + " of the " + tr1.TribeName );
                                        PlayLobbySound(CommunicatorBeepssound);
                                    }
                                    // The audience line is prefixed with the sender index and is
                                    // added whatever the local player's role is.
                                    AddAudienceMessage(sender + ";I agree to the peace treaty.");
                                }
                                else
                                {
                                    //nein, nicht angenommen
                                    if (SpNr - 1 == sender) AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses to make peace with you !");
                                    // On refusal neither stance nor sympathy changes. Only the
                                    // sender sees the refusal text, but the audience line is added
                                    // on every machine.
                                    AddAudienceMessage(sender + ";I don't agree to the peace treaty.");
                                }
                            }
                            else
                            {
                                //NAP
                                if (SpNr - 1 == sender)
                                {
                                    // For a receiver below SpAnz, only the sending machine records
                                    // the offer, by setting its own stance toward the receiver to
                                    // kind. The receiver's record and all other machines' copies
                                    // stay unchanged, and the receiver only gets a notice and a
                                    // sound.
                                    AddMsg("You offer a Non Aggression Pact to " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                    dipl1.Stance = kind;
                                    tr1.Diplomacy[empf] = dipl1;
                                }
                                if (SpNr - 1 == empf)
                                {
                                    AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " offers a Non Aggression Pact to you !");
                                    AddNews("" + (1 + tr1.Race) + ";" + sender + ";" + tr1.LeaderName + " of the " + tr1.TribeName);
                                    PlayLobbySound(CommunicatorBeepssound);
                                }
                            }
                            break;
                        }
                    case 2:// Espionage
                        {
                            // Kinds 2, 3 and 4 only set the sender's EspionageSabotageHide mode
                            // toward the receiver, to 0, 1 and 2 respectively. The receiver's
                            // record is untouched and no acceptance step exists.
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            // The mode value is overwritten, not combined, so the last of the
                            // three commands sent wins.
                            dipl1.EspionageSabotageHide = 0;
                            tr1.Diplomacy[empf] = dipl1;
                            if (SpNr - 1 == sender) AddMsg("Espionage activated on " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                            break;
                        }
                    case 3: // Sabotage
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            dipl1.EspionageSabotageHide = 1;
                            tr1.Diplomacy[empf] = dipl1;
                            if (SpNr - 1 == sender) AddMsg("Sabotage activated on " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                            break;
                        }
                    case 4: //hide
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            dipl1.EspionageSabotageHide = 2;
                            tr1.Diplomacy[empf] = dipl1;
                            // The message for mode 2 uses the word Infiltration, although the case
                            // comment labels it hide.
                            if (SpNr - 1 == sender) AddMsg("Infiltration activated on " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                            break;
                        }
                    case 5: // Handelsvertrag
                        {
                            // This branch applies to receivers at or above SpAnz and decides
                            // acceptance immediately. The else branch below only marks the
                            // receiver's side.
                            if (empf >= SpAnz) // angeboten vom Spieler
                            {
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                                // If the sender's stance toward the receiver is 5, the offer is
                                // refused outright and no agreement flags change.
                                if (dipl1.Stance != 5)
                                {
                                    // Because && binds tighter than ||, this reads as (each BC
                                    // above half the other's) or (receiver Race is 4). For
                                    // example, BC 100 and 60 passes, since 100 > 30 and 60 > 50.
                                    // BC 100 and 40 fails, since 40 > 50 is false, unless the
                                    // receiver's Race is 4.
                                    if (tr1.BC > (tr2.BC / 2) && tr2.BC > (tr1.BC / 2) || tr2.Race == 4)
                                    {
                                        // The flag is set in both directions so either side's
                                        // record shows the treaty. Sympathy then rises by 5, or by
                                        // 10 for a Charismatic sender.
                                        dipl1.TradeAgreement = true;
                                        dipl2.TradeAgreement = true;
                                        int frechheit1 = 1;
                                        if (tr1.Charismatic == true)
                                        {
                                            frechheit1 = 2;
                                        }

                                        dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                                        dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                                        tr1.Diplomacy[empf] = dipl1;
                                        tr2.Diplomacy[sender] = dipl2;
                                        // If the local player is the sender, the confirmation
                                        // names the receiver. If the local player is the receiver,
                                        // it names the sender.
                                        if (SpNr - 1 == sender)
                                        {
                                            AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " agrees to the trade treaty.");
                                            AddAudienceMessage(sender + ";I agree to the trade treaty.");
                                        }
                                        if (SpNr - 1 == empf)
                                        {
                                            AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + " agrees to the trade treaty.");
                                            AddAudienceMessage(empf + ";I agree to the trade treaty.");
                                        }
                                    }
                                    else
                                    {
                                        // A failed balance check sends no refusal on other
                                        // machines and changes no state. Only the sender's screen
                                        // sees the answer.
                                        if (SpNr - 1 == sender)
                                        {
                                            AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " says this treaty is not comfortable to us.");
                                            AddAudienceMessage(sender + ";this treaty is not comfortable to us.");
                                        }
                                    }
                                }
                                else // Offer rejected
                                {
                                    if (SpNr - 1 == sender)
                                    {
                                        AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses the trade treaty !");
                                        AddAudienceMessage(sender + ";We refuse the trade treaty.");
                                    }
                                }
                            }
                            else
                            {
                                // In this branch only the receiver's record about the sender gets
                                // TradeAgreement set. The sender's own record and the sympathies
                                // are left as they were.
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                                dipl2.TradeAgreement = true;

                                tr2.Diplomacy[sender] = dipl2;
                                if (SpNr - 1 == sender)
                                {
                                    AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " agrees to the trade treaty.");
                                    AddAudienceMessage(sender + ";I agree to the trade treaty.");
                                }
                                if (SpNr - 1 == empf)
                                {
                                    AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + " agrees to the trade treaty.");
                                    AddAudienceMessage(empf + ";I agree to the trade treaty.");
                                }
                            }
                            break;
                        }
                    case 6: // Forschungsvertrag
                        {
                            // Same flow as the trade treaty, but balance is judged on ResearchNow
                            // and there is no Race exception. For example, ResearchNow 10 and 6
                            // passes, since 10 > 3 and 6 > 5. ResearchNow 10 and 4 fails.
                            if (empf >= SpAnz)
                            {
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                                // As with trade, a sender stance of 5 toward the receiver turns
                                // the offer into a refusal before the balance check.
                                if (dipl1.Stance != 5)
                                {
                                    if (tr1.ResearchNow > (tr2.ResearchNow / 2) && tr2.ResearchNow > (tr1.ResearchNow / 2))
                                    {
                                        // ResearchAgreement is set on both records, and sympathy
                                        // rises by the same 5 or 10 as for trade.
                                        dipl1.ResearchAgreement = true;
                                        dipl2.ResearchAgreement = true;
                                        int frechheit1 = 1;
                                        if (tr1.Charismatic == true)
                                        {
                                            frechheit1 = 2;
                                        }

                                        dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                                        dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                                        tr1.Diplomacy[empf] = dipl1;
                                        tr2.Diplomacy[sender] = dipl2;
                                        if (SpNr - 1 == sender)
                                        {
                                            AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " agrees to the research treaty.");
                                            AddAudienceMessage(sender + ";I agree to the research treaty.");
                                        }
                                        if (SpNr - 1 == empf)
                                        {
                                            AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + " agrees to the research treaty.");
                                            AddAudienceMessage(empf + ";I agree to the research treaty.");
                                        }
                                    }
                                    else
                                    {
                                        if (SpNr - 1 == sender)
                                        {
                                            AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " says this treaty is not comfortable to us.");
                                            AddAudienceMessage(sender + ";this treaty is not comfortable to us.");
                                        }
                                    }
                                }
                                else // Offer rejected
                                {
                                    if (SpNr-1 == sender)
                                    {
                                        AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses the research treaty !");
                                        AddAudienceMessage(sender + ";we refuse the research treaty !");
                                    }
                                }
                            }
                            else
                            {
                                // For receivers below SpAnz only the receiver's record is flagged.
                                // The sender's record about the receiver keeps its current
                                // ResearchAgreement value.
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                                dipl2.ResearchAgreement = true;
                                tr2.Diplomacy[sender] = dipl2;
                                if (SpNr - 1 == sender)
                                {
                                    AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " agrees to the research treaty.");
                                    AddAudienceMessage(sender + ";I agree to the research treaty.");
                                }
                                if (SpNr - 1 == empf)
                                {
                                    AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + " agrees to the research treaty.");
                                    AddAudienceMessage(empf + ";I agree to the research treaty.");
                                }
                            }
                            break;
                        }
                    case 7: // NAP
                        {
                            if (empf >= SpAnz)
                            {
                                //Non-Aggression-Pact
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                // Acceptance needs the receiver's sympathy toward the sender to be
                                // strictly above 50. Unlike kind 1, which sets the stance to 1,
                                // this case sets stance 2 on both sides.
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];

                                // Angebot angenommen?
                                if (dipl2.Sympathy > 50F)
                                {
                                    //ja, angenommen
                                    dipl2.Stance = 2;
                                    dipl1.Stance = 2;
                                    int frechheit1 = 1;
                                    if (tr1.Charismatic == true)
                                    {
                                        frechheit1 = 2;
                                    }

                                    // A pact adds 5 per side, or 10 with a Charismatic sender,
                                    // half of what an accepted kind 1 or alliance gives.
                                    dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                                    dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                                    tr1.Diplomacy[empf] = dipl1;
                                    tr2.Diplomacy[sender] = dipl2;
                                    if (SpNr - 1 == sender) AddMsg("You declare a non-aggression pact to " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                    if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " declares non-aggression pact to you !");
                                    // Each audience line is tagged with the local participant's
                                    // own index, so a watching third party adds none.
                                    if (SpNr - 1 == sender) AddAudienceMessage(sender + ";There will be peace.");
                                    if (SpNr - 1 == empf) AddAudienceMessage(empf + ";There will be peace.");
                                }
                                else
                                {
                                    //nein, nicht angenommen
                                    if (SpNr - 1 == sender) AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses to agree to the non-aggression pact with you !");
                                    // The refusal audience line is added on every machine, while
                                    // the refusal text shows only to the sender.
                                    AddAudienceMessage(sender + ";Maybe later.");
                                }
                            }
                            else
                            {
                                // For receivers below SpAnz the sender's stance toward the
                                // receiver is set to 2 at once on every machine. The receiver's
                                // record about the sender is not changed here.
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                dipl1.Stance = 2;
                                tr1.Diplomacy[empf] = dipl1;
                                if (SpNr - 1 == sender) AddMsg("You declare a non-aggression pact to " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " declares non-aggression pact to you !");

                            }
                            break;
                        }
                    case 8: //Alliance
                        {

                            // Angebot angenommen?
                            if (empf >= SpAnz)
                            {
                                // An alliance has the highest bar: sympathy strictly above 90. On
                                // acceptance both stances become 0 and both sympathies rise by 10,
                                // or by 20 for a Charismatic sender.
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];

                                if (dipl2.Sympathy > 90F)
                                {
                                    //ja, angenommen
                                    dipl2.Stance = 0;
                                    dipl1.Stance = 0;
                                    int frechheit1 = 1;
                                    if (tr1.Charismatic == true)
                                    {
                                        frechheit1 = 2;
                                    }

                                    dipl1.Sympathy = dipl1.Sympathy + (10 * frechheit1);
                                    dipl2.Sympathy = dipl2.Sympathy + (10 * frechheit1);
                                    tr1.Diplomacy[empf] = dipl1;
                                    tr2.Diplomacy[sender] = dipl2;
                                    if (SpNr - 1 == sender) AddMsg("You started an Alliance with " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                    if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " started an Alliance with you !");
                                    if (SpNr - 1 == empf) AddAudienceMessage(empf + ";Long live our Alliance!");
                                    if (SpNr - 1 == sender) AddAudienceMessage(sender + ";Together we will overcome!");
                                }
                                else
                                {
                                    //nein, nicht angenommen
                                    if (SpNr - 1 == sender) AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses to agree to the Alliance with you !");
                                    // On refusal the "Maybe later." line is added only on the
                                    // machines of the two participants, each tagged with its own
                                    // index.
                                    if (SpNr - 1 == empf) AddAudienceMessage(empf + ";Maybe later.");
                                    if (SpNr - 1 == sender) AddAudienceMessage(sender + ";Maybe later.");
                                }

                            }
                            else
                            {
                                // For receivers below SpAnz the sender's stance toward the
                                // receiver becomes 0 immediately. The receiver's side is left
                                // unchanged.
                                DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                                dipl1.Stance = 0;
                                tr1.Diplomacy[empf] = dipl1;
                                if (SpNr - 1 == sender) AddMsg("You declare an Alliance with " + tr2.LeaderName + " of the " + tr2.TribeName + " !");
                                if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " declares an Alliance with you !");
                            }
                            break;
                        }
                    case 9: // Corrupt Defensive Spy
                        {
                            // Moves one spy from the sender's DefensiveSpies pool into the Spys
                            // count stored on its record about the receiver. The total of both
                            // counts stays constant.
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            // The > 0 guard keeps DefensiveSpies from going negative. With none
                            // left the command only writes the unchanged records back.
                            if (tr1.DefensiveSpies > 0)
                            {
                                dipl1.Spys = dipl1.Spys + 1;
                                tr1.DefensiveSpies = tr1.DefensiveSpies - 1;
                                Report("Offensive Spy activated");
                            }

                            tr1.Diplomacy[empf] = dipl1;
                            // The tribe is stored back into TR so the changed DefensiveSpies count
                            // is kept in the list entry.
                            TR[sender] = tr1;
                            break;
                        }
                    case 10: // dismiss defensive Spy
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            // The reverse of kind 9: one spy leaves Spys for this receiver and
                            // returns to DefensiveSpies. Nothing moves when Spys is already 0.
                            if (dipl1.Spys > 0)
                            {
                                dipl1.Spys = dipl1.Spys - 1;
                                tr1.DefensiveSpies = tr1.DefensiveSpies + 1;
                                Report("Defensive Spy activated");
                            }
                            tr1.Diplomacy[empf] = dipl1;
                            TR[sender] = tr1;
                            break;
                        }
                    case 11:// Swap Techs
                        {
                            // A swap needs six extra fields, serv[3] to serv[8]: the sender's
                            // category, level and sub-category, then the receiver's. A shorter
                            // message is ignored.
                            if (serv.Length < 9) break;
                            int tt1 = Convert.ToInt32(serv[3]);
                            int tt2 = Convert.ToInt32(serv[4]);
                            int tt3 = Convert.ToInt32(serv[5]);
                            int tt4 = Convert.ToInt32(serv[6]);
                            int tt5 = Convert.ToInt32(serv[7]);
                            int tt6 = Convert.ToInt32(serv[8]);
                            // Both triples must pass the table bounds check before any sympathy or
                            // research state is touched. If either fails, the whole swap does
                            // nothing.
                            if (!IsResearchIndex(tt1, tt2, tt3) || !IsResearchIndex(tt4, tt5, tt6)) break;
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            // Each tech case first gives both sides the usual 5 or 10 sympathy,
                            // and then runs the research steps.
                            int frechheit1 = 1;
                            if (tr1.Charismatic == true)
                            {
                                frechheit1 = 2;
                            }

                            dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                            dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            // The same line is shown to both participants, so the receiver also
                            // reads it as "You trade".
                            if (SpNr - 1 == sender || SpNr - 1 == empf) AddMsg("You trade " + Research[tt1, tt2, tt3] + "  for " + Research[tt4, tt5, tt6]);
                            // The sender's current research state is saved in these five locals so
                            // it can be put back after the forced research step.
                            int TRberechnung = tr1.Research;
                            int TRberechnung1 = tr1.ResearchCategory;
                            int TRberechnung2 = tr1.SubResearchCategory;
                            int TRberechnung3 = tr1.Upgrades[tt1];
                            bool TRberechnung4 = tr1.Creative;
                            // The tribe is made to look as if it were researching the received
                            // tech: category tt1, sub-category tt3, level tt2 in Upgrades.
                            // Creative is switched off.
                            tr1.ResearchCategory = tt1;
                            tr1.SubResearchCategory = tt3;
                            tr1.Upgrades[tr1.ResearchCategory] = tt2;
                            // Research is set to the full cost of that level and category from
                            // ResearchCost[level, category]. For example, tt2 = 1 and tt1 = 2 read
                            // ResearchCost[1, 2].
                            tr1.Research = ResearchCost[tr1.Upgrades[tr1.ResearchCategory], tr1.ResearchCategory];
                            tr1.Creative = false;
                            TR[sender] = tr1;
                            // The tribe must be stored in TR before CheckResearch is called,
                            // because CheckResearch receives only the index.
                            CheckResearch(sender, false);

                            // The tribe is re-read from TR so any change CheckResearch stored
                            // there is kept. Then only the five saved fields are restored,
                            // including the old Upgrades value for category tt1.
                            tr1 = (Tribe)TR[sender];
                            tr1.Research = TRberechnung;
                            tr1.ResearchCategory = TRberechnung1;
                            tr1.SubResearchCategory = TRberechnung2;
                            tr1.Upgrades[tt1] = TRberechnung3;
                            tr1.Creative = TRberechnung4;

                            // The same save, force and restore sequence is then run for the
                            // receiver with the second triple: tt4, tt5 and tt6.
                            TRberechnung = tr2.Research;
                            TRberechnung1 = tr2.ResearchCategory;
                            TRberechnung2 = tr2.SubResearchCategory;
                            TRberechnung3 = tr2.Upgrades[tt4];
                            TRberechnung4 = tr2.Creative;

                            tr2.ResearchCategory = tt4;
                            tr2.SubResearchCategory = tt6;
                            tr2.Upgrades[tr2.ResearchCategory] = tt5;
                            tr2.Research = ResearchCost[tr2.Upgrades[tr2.ResearchCategory], tr2.ResearchCategory];
                            tr2.Creative = false;
                            TR[empf] = tr2;
                            // CheckResearch runs on the receiver's TR entry, and tr2 is then
                            // reloaded from TR for the same reason as for the sender.
                            CheckResearch(empf, false);
                            tr2 = (Tribe)TR[empf];

                            tr2.Research = TRberechnung;
                            tr2.ResearchCategory = TRberechnung1;
                            tr2.SubResearchCategory = TRberechnung2;
                            tr2.Upgrades[tt4] = TRberechnung3;
                            tr2.Creative = TRberechnung4;


                            // Both restored tribes are written back last. A later write to either
                            // index in this case would replace this result.
                            TR[sender] = tr1;
                            TR[empf] = tr2;

                            // Both audience lines are added on every machine, not only on the
                            // participants' machines.
                            AddAudienceMessage(empf + ";Allright.");
                            AddAudienceMessage(sender + ";Allright.");
                            break;
                        }
                    case 12:// Give Techs
                        {
                            // A gift carries one triple in serv[3] to serv[5]. A shorter message
                            // or an index outside the tables ends the case with nothing changed.
                            if (serv.Length < 6) break;
                            int tt1 = Convert.ToInt32(serv[3]);
                            int tt2 = Convert.ToInt32(serv[4]);
                            int tt3 = Convert.ToInt32(serv[5]);
                            if (!IsResearchIndex(tt1, tt2, tt3)) break;
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            int frechheit1 = 1;
                            if (tr1.Charismatic == true)
                            {
                                frechheit1 = 2;
                            }

                            dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                            dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            if (SpNr - 1 == sender)
                            {
                                AddMsg("You give " + Research[tt1, tt2, tt3]);
                                AddAudienceMessage(sender + ";Thank you.");
                            }
                            // Only the receiver runs the forced research step. The sender's
                            // research state is not touched, apart from the sympathy on its
                            // record.
                            if (SpNr - 1 == empf) AddMsg("You receive " + Research[tt1, tt2, tt3]);
                            // The receiver's research, category, sub-category, level in category
                            // tt1 and Creative flag are saved, as in the swap.
                            int TRberechnung = tr2.Research;
                            int TRberechnung1 = tr2.ResearchCategory;
                            int TRberechnung2 = tr2.SubResearchCategory;
                            int TRberechnung3 = tr2.Upgrades[tt1];
                            bool TRberechnung4 = tr2.Creative;
                            tr2.ResearchCategory = tt1;
                            tr2.SubResearchCategory = tt3;
                            tr2.Upgrades[tr2.ResearchCategory] = tt2;
                            // Research is set to ResearchCost for level tt2 and category tt1
                            // before CheckResearch runs on the receiver's TR entry.
                            tr2.Research = ResearchCost[tr2.Upgrades[tr2.ResearchCategory], tr2.ResearchCategory];
                            tr2.Creative = false;
                            TR[empf] = tr2;
                            // After CheckResearch the tribe is reloaded from TR, and the saved
                            // fields are restored on top of that result.
                            CheckResearch(empf, false);
                            tr2 = (Tribe)TR[empf];

                            tr2.Research = TRberechnung;
                            tr2.ResearchCategory = TRberechnung1;
                            tr2.SubResearchCategory = TRberechnung2;
                            tr2.Upgrades[tt1] = TRberechnung3;
                            tr2.Creative = TRberechnung4;

                            // The sender is written back too, so its sympathy change and its TR
                            // entry stay in step.
                            TR[sender] = tr1;
                            TR[empf] = tr2;
                            break;
                        }
                    case 13:// Wahl ist abgelaufen
                        {
                            // The sender is marked as having voted before Vote runs, and the tribe
                            // is stored into TR first so that flag is in place during the call.
                            tr1.bVoted = true;
                            TR[sender] = tr1;
                            AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + " abstains.");
                            Vote(sender, empf);
                            // Elections is set to 3 after an abstention. Kinds 14 and 15 set it to
                            // 5 instead.
                            Elections = 3;
                            break;
                        }
                    case 14:// gewählter Peon antwortet
                        {

                            // The vote weight is the sender's count from GetTCAlive. For example,
                            // 4 adds 4 to PlanetsMax1, which is the tally this case feeds.
                            int aktt = GetTCAlive(sender);
                            PlanetsMax1 = PlanetsMax1 + aktt;
                            tr1.bVoted = true;
                            TR[sender] = tr1;
                            AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + ": " + aktt + " votes for " + tr2.LeaderName);
                            Vote(sender, empf);
                            Elections = 5;
                            // The candidate's sympathy toward the voter rises by 5, or by 10 when
                            // the voter is Charismatic. The record changed here is the
                            // candidate's, tr2.Diplomacy[sender].
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            int frechheit1 = 1;
                            if (tr1.Charismatic == true)
                            {
                                frechheit1 = 2;
                            }
                            dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                            tr2.Diplomacy[sender] = dipl1;
                            // Only the candidate's tribe is written back at this point. The
                            // voter's entry was already stored before Vote was called.
                            TR[empf] = tr2;
                            break;
                        }

                    case 15:// gewählter Peon antwortet anderem
                        {
                            // Same as kind 14, except the weight is added to PlanetsMax2, so the
                            // two kinds feed separate tallies.
                            int aktt = GetTCAlive(sender);
                            PlanetsMax2 = PlanetsMax2 + aktt;
                            tr1.bVoted = true;
                            TR[sender] = tr1;
                            AddMsg(tr1.LeaderName + " of the " + tr1.TribeName + ": " + aktt + " votes for " + tr2.LeaderName);
                            Vote(sender, empf);
                            Elections = 5;

                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            int frechheit1 = 1;
                            if (tr1.Charismatic == true)
                            {
                                frechheit1 = 2;
                            }

                            dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                            tr2.Diplomacy[sender] = dipl1;
                            TR[empf] = tr2;
                            break;
                        }
                    case 16://10% Tribut akzeptiert
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            // The sender's stance toward the receiver becomes 1 and the receiver's
                            // stance toward the sender becomes 4. No sympathy changes.
                            dipl1.Stance = 1;
                            dipl2.Stance = 4;
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            if (SpNr - 1 == sender) AddMsg("You agree to pay 10% tribute to " + tr2.LeaderName + " of the " + tr2.TribeName + ".");
                            if (SpNr - 1 == empf) 
                                AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + " agrees to " +
                                    "pay 10% tribute to you.");
                            // This audience line is added on every machine and is tagged with the
                            // receiver index.
                            AddAudienceMessage(empf + "; agrees to pay 10% tribute to you.");
                            // Report gets a fixed "Tribute:" tag followed by both tribe names
                            // joined by "-".
                            Report("Tribute:" + tr1.TribeName + "-" + tr2.TribeName);
                            break;
                        }
                    case 17://Kapituliert
                        {
                            // Every town center of the sender that still has Live > 0 is
                            // re-created for the receiver. Dead ones are skipped and stay with the
                            // sender.
                            for (int i = 0; i < tr1.TownCenter.Count; i++)
                            {
                                TC tc1 = (TC)tr1.TownCenter[i];
                                if (tc1.Live > 0)
                                {
                                    // CreateTC appends at the receiver's current count and returns
                                    // the slot used. That slot is then filled with tc1's values.
                                    int newI = CreateTC(empf, tr2.TownCenter.Count, tc1.X, tc1.Y, tc1.Typ);

                                    TC tc2 = (TC)tr2.TownCenter[newI];
                                    // The new slot gets tc1 with bRepeat turned off and its
                                    // OrderList cleared, so it does not continue the old owner's
                                    // orders.
                                    tc2 = tc1;
                                    tc2.bRepeat = false;
                                    tc2.OrderList.Clear();

                                    tr2.TownCenter[newI] = tc2;
                                    TR[empf] = tr2;
                                    // The sender's copy is marked dead and both tribes are stored
                                    // into TR on every pass, so TR reflects the transfer after
                                    // each town center.
                                    tc1.Live = 0;
                                    tr1.TownCenter[i] = tc1;
                                    TR[sender] = tr1;
                                }
                            }
                            // Living peons move in the same way. CreatePeon gets their position,
                            // DX and DY, type and the g, s and p values, and the new slot is then
                            // set to p1.
                            for (int i = 0; i < tr1.P.Count; i++)
                            {
                                Peon p1 = (Peon)tr1.P[i];
                                if (p1.Live > 0)
                                {
                                    int newI = CreatePeon(empf, tr2.P.Count, p1.X, p1.Y, p1.DX, p1.DY, 0, p1.Typ, p1.g, p1.s, p1.p);
                                    Peon p2 = (Peon)tr2.P[newI];
                                    p2 = p1;
                                    tr2.P[newI] = p2;
                                    TR[empf] = tr2;
                                    p1.Live = 0;
                                    tr1.P[i] = p1;
                                    TR[sender] = tr1;
                                }
                            }
                            // The loops have no condition on the war state. Any tribe pair with
                            // valid indices can carry out a surrender.
                            if (SpNr - 1 == sender) AddMsg("You surrender to " + tr2.LeaderName + " of the " + tr2.TribeName + ".");
                            if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + "  surrenders to you.");
                            Report("Surrender:" + tr1.TribeName + "-" + tr2.TribeName);
                            break;
                        }
                    case 18://cancel all treaties
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];

                            // Both agreement flags are cleared in both directions. Stance and
                            // sympathy are left unchanged.
                            dipl1.TradeAgreement = false;
                            dipl1.ResearchAgreement = false;
                            dipl2.TradeAgreement = false;
                            dipl2.ResearchAgreement = false;
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            // Both tribes are written back into TR together with their updated
                            // Diplomacy lists.
                            TR[empf] = tr2;
                            TR[sender] = tr1;
                            if (SpNr - 1 == sender) AddMsg("You cancel all treaties with " + tr2.LeaderName + " of the " + tr2.TribeName + ".");
                            if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + "  cancels all treaties with you.");
                            Report("Break Treaties:" + tr1.TribeName + "-" + tr2.TribeName);
                            break;
                        }
                    case 19://Demand Tribute
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            // The sender's stance becomes 3 first. It becomes 4 only if an
                            // immediate-answer receiver accepts.
                            dipl1.Stance = 3;
                            if (empf >= SpAnz)
                            {
                                // Acceptance needs the receiver's sympathy above 80. A refusal
                                // costs 10 sympathy. For example, 85 accepts, while 70 refuses and
                                // drops to 60.
                                if (dipl2.Sympathy > 80)
                                {
                                    dipl1.Stance = 4;
                                    if (SpNr - 1 == sender) AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " agrees to pay 10% Tribute to you.");
                                    AddAudienceMessage(empf + ";I agree to pay tribute.");
                                }
                                else
                                {
                                    dipl2.Sympathy = dipl2.Sympathy - 10;
                                    if (SpNr - 1 == sender) AddMsg(tr2.LeaderName + " of the " + tr2.TribeName + " refuses to pay 10% Tribute to you.");
                                    AddAudienceMessage(sender + ";Why like this ?");
                                }
                            }
                            else
                            {
                                // For receivers below SpAnz only the notices are shown, and the
                                // stance of 3 set above is what is stored.
                                if (SpNr - 1 == sender) AddMsg("You demand 10% Tribute from " + tr2.LeaderName + " of the " + tr2.TribeName + ".");
                                if (SpNr - 1 == empf) AddMsg("" + tr1.LeaderName + " of the " + tr1.TribeName + "  demands 10% Tribute from you.");
                            }
                            // Both records are stored and written into TR on every path through
                            // this case, including the refusal path.
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            TR[empf] = tr2;
                            TR[sender] = tr1;
                            Report("Demand Tributes:" + tr1.TribeName + "-" + tr2.TribeName);
                            break;
                        }
                    case 20: // Tech Exchange
                        {
                            DiplomacyTyp dipl1 = (DiplomacyTyp)tr1.Diplomacy[empf];
                            DiplomacyTyp dipl2 = (DiplomacyTyp)tr2.Diplomacy[sender];
                            int frechheit1 = 1;
                            if (tr1.Charismatic == true)
                            {
                                frechheit1 = 2;
                            }

                            dipl1.Sympathy = dipl1.Sympathy + (5 * frechheit1);
                            dipl2.Sympathy = dipl2.Sympathy + (5 * frechheit1);
                            tr1.Diplomacy[empf] = dipl1;
                            tr2.Diplomacy[sender] = dipl2;
                            // Both sides' category and level come from the receiver's TechExCat
                            // and TechExLvl. Only the sub-category differs, TechExSubCat1 against
                            // TechExSubCat2.
                            int cat1 = tr2.TechExCat;
                            int lvl1 = tr2.TechExLvl;
                            int theSub1 = tr2.TechExSubCat1;
                            int cat2 = tr2.TechExCat;
                            int lvl2 = tr2.TechExLvl;
                            int theSub2 = tr2.TechExSubCat2;
                            if (SpNr - 1 == sender || SpNr - 1 == empf) 
                            {
                                AddMsg("You trade " + Research[cat1, lvl1, theSub1] + "  for " + Research[cat2, lvl2, theSub2]);
                                // The audience line is tagged with the local player's index, so it
                                // appears only on the participants' machines.
                                AddAudienceMessage("" + (SpNr - 1) + ";OK.");
                            }
                            // From here the swap sequence from kind 11 repeats: save, force the
                            // tech at full ResearchCost, run CheckResearch, reload from TR and
                            // restore, for each side in turn.
                            int TRberechnung = tr1.Research;
                            int TRberechnung1 = tr1.ResearchCategory;
                            int TRberechnung2 = tr1.SubResearchCategory;
                            int TRberechnung3 = tr1.Upgrades[cat1];
                            bool TRberechnung4 = tr1.Creative;
                            tr1.ResearchCategory = cat1;
                            tr1.SubResearchCategory = theSub1;
                            tr1.Upgrades[tr1.ResearchCategory] = lvl1;
                            tr1.Research = ResearchCost[tr1.Upgrades[tr1.ResearchCategory], tr1.ResearchCategory];
                            tr1.Creative = false;
                            TR[sender] = tr1;
                            // CheckResearch runs for the sender on the state just stored in TR,
                            // before that tribe is reloaded and its saved fields restored.
                            CheckResearch(sender, false);

                            tr1 = (Tribe)TR[sender];
                            tr1.Research = TRberechnung;
                            tr1.ResearchCategory = TRberechnung1;
                            tr1.SubResearchCategory = TRberechnung2;
                            tr1.Upgrades[cat1] = TRberechnung3;
                            tr1.Creative = TRberechnung4;

                            TRberechnung = tr2.Research;
                            TRberechnung1 = tr2.ResearchCategory;
                            TRberechnung2 = tr2.SubResearchCategory;
                            TRberechnung3 = tr2.Upgrades[cat2];
                            TRberechnung4 = tr2.Creative;

                            tr2.ResearchCategory = cat2;
                            tr2.SubResearchCategory = theSub2;
                            tr2.Upgrades[tr2.ResearchCategory] = lvl2;
                            tr2.Research = ResearchCost[tr2.Upgrades[tr2.ResearchCategory], tr2.ResearchCategory];
                            tr2.Creative = false;
                            TR[empf] = tr2;
                            // The receiver is processed only after the sender's TR entry has been
                            // updated.
                            CheckResearch(empf, false);
                            tr2 = (Tribe)TR[empf];

                            tr2.Research = TRberechnung;
                            tr2.ResearchCategory = TRberechnung1;
                            tr2.SubResearchCategory = TRberechnung2;
                            tr2.Upgrades[cat2] = TRberechnung3;
                            tr2.Creative = TRberechnung4;
                            // TechExCat is set to -1 after the exchange has been applied, so the
                            // stored exchange values are not left in their applied state.
                            tr2.TechExCat = -1;

                            // Both tribes are stored last. This final write is what keeps the
                            // restored fields, the reset TechExCat and the sympathy changes.
                            TR[sender] = tr1;
                            TR[empf] = tr2;

                            break;
                        }
                }
            }
		}
	}
}
