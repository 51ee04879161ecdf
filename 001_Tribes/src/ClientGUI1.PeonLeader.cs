/*
 * Applies server messages about leaders and chat between tribes to the client's game state.
 * PeonLeader parses a semicolon-separated payload that follows a fixed prefix and checks the tribe
 * and leader indices. It then hires, dismisses or sends a leader to a town center or cruiser, and
 * stores each edited item back into TR, L, TownCenter or P. Messages and the bReshowLeaders flag
 * are produced only when the acting tribe is the local one, found by comparing with SpNr - 1.
 * PeonChat shows chat text or audience requests to whichever side, sender or receiver, is local.
 */
using System;
using System.Timers;
using System.Windows.Forms;
using System.Linq;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{
		public void PeonLeader(string resp3)
		{
			//4715;1;0
			string resp30 = resp3.Substring(10);
			string[] wds = resp30.Split(';');

			// Tribe numbers arrive one-based, so "1" becomes index 0, while the leader index is
			// used as sent.
			int SpyNr = Convert.ToInt32(wds[0]) - 1;
			int Order = Convert.ToInt32(wds[1]);
			int Lnr = Convert.ToInt32(wds[2]);

			// If either index is out of range, the message is ignored without any feedback.
			if (SpyNr >= 0 && SpyNr < TR.Count && Lnr >= 0 && Lnr < L.Count)
			{
				Tribe TE = (Tribe)TR[SpyNr];
				LeaderTyp LE = (LeaderTyp)L[Lnr];

				switch (Order)
				{
					case 1: //Hire

						// The adjusted cost uses integer division, so Charismatic turns 15 into 7.
						// Having both traits turns 15 into 30 and then back into 15.
						int bc = LE.Costs;

						if (TE.Repulsive == true)
							bc = bc * 2;
						if (TE.Charismatic == true)
							bc = bc / 2;

						// If the tribe cannot pay, nothing changes. The local player sees the
						// shortfall, so a cost of 20 with 12 BC held reports "short by 8".
						if (TE.BC >= bc)
						{
							TE.BC -= bc;

							if (LE.bTerraforming == true)
								TE.bTerraforming = true;

							if (LE.bAutomaticRepairUnit == true)
								TE.Extras[18] = true;

							if (LE.bDimensionPortal == true)
								TE.bDimensionPortal = true;

							if (LE.bVirtualRealityNetwork == true)
								TE.bVirtualRealityNetwork = true;

							// The tribe flag guards the bonus, so a second leader with this trait
							// adds no further +5.
							if (LE.bTelepathicTraining == true && TE.bTelepathicTraining == false)
							{
								TE.bTelepathicTraining = true;
								TE.SpyBonus += 5;
							}

							TR[SpyNr] = TE;
							LE.bHired = true;
							L[Lnr] = LE;

							if (SpyNr == SpNr - 1)
							{
								AddMsg("You hired " + LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + ".");

								bReshowLeaders = true;
							}

							// Discovery
							if (LE.GalacticLore > 0 && SpyNr == SpNr - 1)
							{
								// Only the local player's map is revealed, in a radius of 200
								// around the first town center.
								TC TC = (TC)TE.TownCenter[0];

								ClearHorizont(TC.X, TC.Y, 200);
							}
						}
						else
						{
							if (SpyNr == SpNr - 1)
								AddMsg("You are short by " + (bc - TE.BC) + " BC");
						}
						break;

					case 2:	//Dismiss

						// Dismissal clears the flags only; no town center or cruiser Leader field
						// is changed here.
						LE.bHired = false;
						LE.bVisible = false;
						LE.bExist = false;

						L[Lnr] = LE;

						if (SpyNr == SpNr - 1)
						{
							AddMsg("You dismissed " + LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + ".");

							bReshowLeaders = true;
						}
						break;

					case 3:	//Tc

						// A missing or out-of-range target ends the order, and LE is still stored
						// unchanged below.
						if (wds.Length < 4)
							break;

						int TcNr = Convert.ToInt32(wds[3]);

						if (TcNr < 0 || TcNr >= TE.TownCenter.Count)
							break;

						TC T = (TC)TE.TownCenter[TcNr];

						if (LE.bAssigned == true)
						{
							//Take leader off the other tc
							TC T1 = (TC)TE.TownCenter[LE.TcPeNr];
							T1.Leader = -1;
							TE.TownCenter[LE.TcPeNr] = T1;

							// The ETA is the Manhattan distance, at least 1. Moving from (3,4) to
							// (6,8) gives 3 + 4 = 7.
							LE.ETA = Math.Abs(T1.X - T.X) + Math.Abs(T1.Y - T.Y);
							if (LE.ETA <= 0) LE.ETA = 1;

							if (TcNr != LE.TcPeNr)
							{
								if (SpyNr == SpNr - 1)
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is reassigned from " + T1.Name + " to " + T.Name + " ETA:" + LE.ETA);
								}

							}
						}
						else
						{
							//Free leader
							TC TC = (TC)TE.TownCenter[0];

							// A leader with no assignment starts from the first town center.
							LE.ETA = Math.Abs(TC.X - T.X) + Math.Abs(TC.Y - T.Y);
							if (LE.ETA <= 0) LE.ETA = 1;

							if (SpyNr == SpNr - 1)
							{
								if (TcNr > 0)
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is now assigned to " + T.Name + " ETA:" + LE.ETA);
								}
								else
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is now assigned to " + T.Name);
								}
							}
						}

						// Any other leader already at the target is marked unassigned.
						if (T.Leader > 0)
						{
							if (T.Leader != Lnr)
							{
								LeaderTyp LE1 = (LeaderTyp)L[T.Leader];
								LE1.bAssigned = false;
								L[T.Leader] = LE1;

								if (SpyNr == SpNr - 1)
								{
									AddMsg(LeaderRank[LE1.Typ, LE1.Rank] + " " + LE1.Name + ", " + LE1.Name2 + " returns to the Officer Pool.");
								}
							}
						}

						// The move stays pending: TcPeNrNew holds the destination, bAssigned stays
						// false, ETA holds the travel time, and T.Leader is not set.
						LE.TcPeNrNew = TcNr;
						LE.bAssigned = false;

						L[Lnr] = LE;
						TE.TownCenter[TcNr] = T;

						if (SpyNr == SpNr - 1)
						{
							bReshowLeaders = true;
						}

						TR[SpyNr] = TE;

						break;

					case 4: //cruiser
						if (wds.Length < 4)
							break;

						int PeNr = Convert.ToInt32(wds[3]);

						if (PeNr < 0 || PeNr >= TE.P.Count)
							break;

						Peon TacPe = (Peon)TE.P[PeNr];

						if (LE.bAssigned == true)
						{
							//Take leader off the other cruiser
							Peon P1 = (Peon)TE.P[LE.TcPeNr];
							P1.Leader = -1;
							TE.P[LE.TcPeNr] = P1;

							// The cruiser version uses the same distance rule. Its message leaves
							// out the ETA when the ETA is 1.
							LE.ETA = Math.Abs(P1.X - TacPe.X) + Math.Abs(P1.Y - TacPe.Y);
							if (LE.ETA <= 0) LE.ETA = 1;

							if (SpyNr == SpNr - 1)
							{
								if (LE.ETA > 1)
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is reassigned from " + P1.Name + " to " + TacPe.Name + " ETA:" + LE.ETA);
								}
								else
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is reassigned from " + P1.Name + " to " + TacPe.Name);
								}

							}
						}
						else
						{
							//Free leader
							TC TC = (TC)TE.TownCenter[0];

							LE.ETA = Math.Abs(TC.X - TacPe.X) + Math.Abs(TC.Y - TacPe.Y);
							if (LE.ETA <= 0) LE.ETA = 1;

							if (SpyNr == SpNr - 1)
							{
								if (LE.ETA > 1)
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is now assigned to " + TacPe.Name + " ETA:" + LE.ETA);
								}
								else
								{
									AddMsg(LeaderRank[LE.Typ, LE.Rank] + " " + LE.Name + ", " + LE.Name2 + " is now assigned to " + TacPe.Name);
								}
							}
						}

						// Any other leader already on this cruiser is marked unassigned.
						if (TacPe.Leader >= 0)
						{
							if (TacPe.Leader != Lnr)
							{
								LeaderTyp LE1 = (LeaderTyp)L[TacPe.Leader];
								LE1.bAssigned = false;
								L[TacPe.Leader] = LE1;

								if (SpyNr == SpNr - 1)
								{
									AddMsg(LeaderRank[LE1.Typ, LE1.Rank] + " " + LE1.Name + ", " + LE1.Name2 + " returns to the Officer Pool.");
								}
							}
						}

						LE.bAssigned = false;
						// As with town centers, only the destination and ETA are recorded.
						LE.TcPeNrNew = PeNr;

						L[Lnr] = LE;
						TE.P[PeNr] = TacPe;

						TR[SpyNr] = TE;

						if (SpyNr == SpNr - 1)
						{
							bReshowLeaders = true;
						}

						break;
				}
				// LE is stored after every order code, including unknown codes, where it is
				// unchanged.
				L[Lnr] = LE;
			}
		}

		public void PeonChat(string resp3)
		{
			// Skips an 8-character prefix. The fields are the sender, the receiver (both
			// one-based) and the text.
			string resp30 = resp3.Substring(8);
			string[] wds = resp30.Split(';');

			int From = Convert.ToInt32(wds[0]) - 1;
			int To = Convert.ToInt32(wds[1]) - 1;

			if (wds.Length >= 3 && From >= 0 && To >= 0 && From < TR.Count && To < TR.Count)
			{
				Tribe Te1 = (Tribe)TR[From];
				Tribe Te2 = (Tribe)TR[To];

				if (SpNr - 1 == To)
				{
					// The literal "Audience" is a request to talk rather than message text. The
					// news entry carries race + 1, the sender index and a label.
					if (wds[2] == "Audience")
					{
						AddMsg("" + Te1.LeaderName + " of the " + Te1.TribeName + " wants to talk to you.");
						AddNews("" + (1 + Te1.Race) + ";" + From + ";" + Te1.LeaderName + " of the " + Te1.TribeName);
						PlayLobbySound(CommunicatorBeepssound);
					}
					else
					{
						AddMsg("" + Te1.LeaderName + " of the " + Te1.TribeName + " says: " + wds[2]);
						AddAudienceMessage("" + To + ";" + wds[2]);
					}
				}
				// The sender gets its own words echoed back, but not for audience requests. If
				// sender and receiver are the same, both branches run.
				if (SpNr - 1 == From)
				{
					if (wds[2] != "Audience")
					{
						AddMsg("You say " + wds[2] + " to " + Te2.LeaderName + " of the " + Te2.TribeName);
					}
				}
			}
		}
	}
}
