/*
 * Runs the diplomacy side of the game: a computer tribe's periodic attack and hunt orders, and the
 * diplomacy window where the player picks another tribe, reads stance, treaties, sympathy and spy
 * counts, and sends orders. KIGeneral8 picks one target tribe per ten-round window and, if the two
 * are at war, calls KI8Attack, which sends idle armed ships to a gathering grid and outposts
 * toward the enemy town center that Look4ClosestEnemyTC finds. ShowRaces rebuilds the diplomat
 * list and UpdateRaces refreshes it in place; each item's Tag holds the tribe index, and the
 * selection handlers copy it into AudienceNr, which UpdateDiplomacy and the buttons read. Buttons
 * do not change game state directly but queue text orders through AddOrder using one-based tribe
 * numbers, SpNr and AudienceNr+1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes {
	public partial class ClientGUI1 : System.Windows.Forms.Form {

		public void KI8Attack(int NPCNr,int d2) {
			Tribe T=(Tribe)TR[NPCNr];
			TC Tt=(TC)T.TownCenter[0];
			// OtherRace and OtherTC start as this tribe's first town center coordinates and go by
			// ref into the search; on success they are used as the enemy tribe index and that
			// tribe's town center index.
			int OtherRace=Tt.X;
			int OtherTC=Tt.Y;
			int Pos=0;
			// When no enemy town center is found nothing is ordered, Pos stays 0 and no report is
			// made.
			if (Look4ClosestEnemyTC(NPCNr,d2,ref OtherRace,ref OtherTC)) {
				Tribe OT=(Tribe)TR[OtherRace];
				TC OTt=(TC)OT.TownCenter[OtherTC];

				// First pass only counts ships that are free for orders, so the second pass can
				// size the gathering grid; a ship qualifies with engines, life, and either status
				// 1 while standing still or status 100.
				int justCombat=0;
				for (int i=0;i<T.P.Count;i++) {
					Peon P=(Peon)T.P[i];
					// Living Status 100 peons with engines count even while they move.
					if (P.Engines>0 && P.Live>0 && (P.Status==1 && StandStill(NPCNr,i) || P.Status==100)) {
						justCombat++;
					}
				}

				for(int i=0;i<T.P.Count;i++) {
					Peon P=(Peon)T.P[i];
					if (P.Engines>0 && P.Live>0 && (P.Status==1 && StandStill(NPCNr,i) || P.Status==100)) {
						switch(P.Typ) {
							case 0: //lsu
								break;
							case 1: // transport
								break;
							case 3: // mine
								break;
							case 4: // minelayer
								break;
							case 2: // outpost
								// Outposts never head for a town center of type 3; they keep their
								// current orders.
								if (OTt.Typ==3) break; // penal colony

								// The outpost takes the target's g, s and p values and uses the
								// town center position as both destination and resource point,
								// then switches to status 8.
								P.g=OTt.g;
								P.s=OTt.s;
								P.p=OTt.p;
								P.DX=P.ResX=OTt.X;
								P.DY=P.ResY=OTt.Y;
								P.Status=8;
								T.P[i]=P;
								Pos++;
								break;
							default: // Warship
							{
								PeonTyp PP=(PeonTyp)PT[P.Typ];
								// Full armor is base armor of the class times the armor-level
								// multiplier, tripled when Extras[2] is set; e.g. base 10 and
								// multiplier 4 give 40, so a ship needs at least 30 structure to
								// join.
								int Max=BaseArmor[PP.Class]*ArmorMultiplier[P.Armor];
								if ((bool)PP.Extras[2]) Max*=3;

								// Ships below three quarters of full armor are left where they are
								// and do not take a grid slot.
								if (P.StructuredRemained>=Max*3/4) { // not combat
									// Grid side q is the integer square root of the ship count, at
									// least 2; slot Pos goes to column Pos%q, row (Pos/q)%q, two
									// tiles apart. With 10 ships q=3 and slot 4 lands at
									// Battletx+2, Battlety+2; slot 9 wraps back to the corner.
									int q=(int)Math.Sqrt(justCombat);
									if (q<2) q=2;
									P.DX=T.Battletx+Pos%q*2;
									P.DY=T.Battlety+(Pos/q)%q*2;
									P.Status=1;
									P.Stance=2;
									T.P[i]=P;

									// Pos counts outposts too, so outposts and warships share one
									// slot sequence.
									Pos++;
								} // if
								} // default
								break;
						} // switch
					} // if
				} // for
			} // look4closest

			// A single unit sent is not reported; two or more give a message.
			if (Pos>1) {
				Report("Attack with "+Pos+" ships");
			}

		} // KI Attack

		public void KIGeneral8(int NPCNr) {
			Tribe T=(Tribe)TR[NPCNr];
			// The target index rotates every ten rounds over 0 to Players-2; e.g. round 57 with 5
			// players gives 5%4 = 1.
			int other=(Round/10)%(Universe.Players-1);

			// Attack other
			if (T.BattleRound+100<Round) {
				Tribe OT=(Tribe)TR[other];
				if ((OT.bAntarans==false || OT.bWinner) && other!=NPCNr) {
					DiplomacyTyp d=(DiplomacyTyp)T.Diplomacy[other];
					if (d.Stance==5) { // war?
						KI8Attack(NPCNr,other);
					}
				}
			}

			// Hunt
			if (other==9 && Round>100) {
				if (T.HuntRound+100<Round) { // attack Nature
					int justCombat=0;
					for (int i=0;i<T.P.Count;i++) {
						Peon P=(Peon)T.P[i];
						if (P.Engines>0 && P.Live>0 && (P.Status==1 && StandStill(NPCNr,i) || P.Status==100)) {
							justCombat++;
						}
					}
					
					// Hunts need more than five free ships, counted with the same rule as in
					// KI8Attack.
					if (justCombat>5) {
						Report("Big Hunt "+T.TribeName);
						for(int i=0;i<T.P.Count;i++) {
							Peon P=(Peon)T.P[i];
							if (P.Engines>0 && P.Live>0 && (P.Status==1 && StandStill(NPCNr,i) || P.Status==100)) {
								switch(P.Typ) {
									case 0: //lsu
										break;
									case 1: // transport
										break;
									case 2: // outpost
										break;
									case 3: // mine
										break;
									case 4: // minelayer
										break;
									default: // Warship
										{
											// Same grid formula as the attack, centered on Hunttx
											// and Huntty; ctr is not declared in this method, so
											// its value carries over between hunts and slots
											// continue from where it stopped.
											int q=(int)Math.Sqrt(justCombat);
											if (q<2) q=2;
											P.DX=T.Hunttx+ctr%q*2;
											P.DY=T.Huntty+(ctr/q)%q*2;
											P.Status=1;
											P.Stance=2;
											T.P[i]=P;

											ctr++;
										}
										break;
								} // switch
							} // if
						} // for
					} // if 5 left
				} // if round+100
			} // if attack Nature

		} // KI General

		/// <summary>
		/// Refreshes the audience view for tribe AudienceNr: its stance toward the player, the
		/// player's spy bonus and spy icons, and the sympathy bars. Reads AudienceNr and SpNr, so a
		/// tribe must already be selected.
		/// </summary>
		void UpdateDiplomacy() {
			// While the audience panel is open, TribePicRound is stamped with the current round on
			// every refresh.
			if (rac.pan_Audience.Visible) {
				TribePicRound=Round;
			}

			Tribe T=(Tribe)TR[AudienceNr];
			// Stance and sympathy are taken from the other tribe's record about the player, not
			// the player's record about it.
			DiplomacyTyp d=(DiplomacyTyp)T.Diplomacy[SpNr-1];

			int Symp=(int)d.Sympathy;
			if (Symp>100) Symp=100;
			if (Symp<0) Symp=0;
		
			string s="";
			switch ((Stance)d.Stance) {
				case Stance.Vendetta:
				case Stance.War:
					s="War";
					break;
				case Stance.Peace:
					s="Peace";
					break;
				case Stance.NonAggressionPact:
					s="Non Aggression Pact";
					break;
				case Stance.TributeDemanded:
					s="Tribute demanded";
					break;
				case Stance.Tribute10:
					s="10% Tribute";
					break;
				case Stance.Alliance:
					s="Alliance";
					break;
			} // switch

			if (d.ResearchAgreement) s+=" research";
			if (d.TradeAgreement) s+=" trade";
			// Text is only assigned when it changed, so repeated refreshes leave an unchanged box
			// alone.
			if (s!=rac.txt_DiplomacyStance.Text) rac.txt_DiplomacyStance.Text=s;

			// SpyBonus is shown as its distance from 100, so 125 reads "Spy Bonus:25%" and 90
			// reads "-10%".
			rac.txt_SpyBonus.Text="Spy Bonus:"+((((Tribe)TR[SpNr-1]).SpyBonus-100))+"%";

			DiplomacyTyp sd=(DiplomacyTyp)((Tribe)TR[SpNr-1]).Diplomacy[AudienceNr];
			int ss=((Tribe)TR[SpNr-1]).DefensiveSpies;
			// At most ten defensive spy icons are drawn; the list is rebuilt only when the icon
			// count differs.
			if (ss>9) ss=10;
			if (ss!=rac.lst_SpyDefensive.Items.Count) {
				rac.lst_SpyDefensive.Clear();
				for (int i=0;i<ss;i++) {
					// Spy icons use image 39 plus the player's race.
					rac.lst_SpyDefensive.Items.Add("",39+(int)((Tribe)TR[SpNr-1]).Race);
				}
				ArrangeList(rac.lst_SpyDefensive);
			}
			// Offensive spies come from the player's own record about the audience tribe.
			if ((int)sd.Spys!=rac.lst_SpyOffensive.Items.Count) {
				rac.lst_SpyOffensive.Clear();
				for (int i=0;i<sd.Spys;i++) {
					rac.lst_SpyOffensive.Items.Add("",39+((Tribe)TR[SpNr-1]).Race);
				}
				ArrangeList(rac.lst_SpyOffensive);
			}
						
			// Draws straight onto the panel through CreateGraphics, so the bar lasts only until
			// the panel repaints.
			Graphics g=rac.pan_Symp.CreateGraphics();
			Pen pp=Pens.Black;
			Brush bb=Brushes.Black;
			Rectangle rr=new Rectangle(0,0,8,50);

			bb=Brushes.Orange;
			pp=Pens.Gray;

			// Bar height is raw sympathy clamped to 0 to panel height; e.g. sympathy 45 on a
			// 100-pixel panel fills the bottom 45 pixels yellow-green and the top 55 black.
			int Height=(int)d.Sympathy;
			if (Height>rac.pan_Symp.Height) Height=rac.pan_Symp.Height;
			if (Height<0) Height=0;

			// Colors: above 70 dark green, 50 to 70 green, 31 to 49 yellow-green, 11 to 30 yellow,
			// otherwise red.
			if (Height>70) bb=Brushes.DarkGreen;
			else if (Height>=50) bb=Brushes.Green;
			else if (Height>30) bb=Brushes.YellowGreen;
			else if (Height>10) bb=Brushes.Yellow;
			else bb=Brushes.Red;

			rr.Width=11;
			rr.Height=Height;
			rr.Y=rac.pan_Symp.Height-Height;
			g.FillRectangle(bb,rr);
			rr.Y=0;
			rr.Height=(int)(rac.pan_Symp.Height-Height);
			g.FillRectangle(Brushes.Black,rr);

			g.Dispose();

			if (rac.pan_Audience.Visible) {
				Tribe t=(Tribe)TR[AudienceNr];
				// banner
				Graphics gg=rac.pan_Symp2.CreateGraphics();
				// The banner frame is five nested rectangles, each one pixel further in, colored
				// by BannerColor 0 to 7; any other value draws no frame.
				for (int i=0;i<5;i++) {
					switch (t.BannerColor) {
						case 0:
							gg.DrawRectangle(System.Drawing.Pens.Red,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 1:
							gg.DrawRectangle(System.Drawing.Pens.Yellow,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 2:
							gg.DrawRectangle(System.Drawing.Pens.Green,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 3:
							gg.DrawRectangle(System.Drawing.Pens.Gray,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 4:
							gg.DrawRectangle(System.Drawing.Pens.Blue,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 5:
							gg.DrawRectangle(System.Drawing.Pens.Brown,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 6:
							gg.DrawRectangle(System.Drawing.Pens.LightBlue,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						case 7:
							gg.DrawRectangle(System.Drawing.Pens.Orange,x1+i,x1+i,x2-i*2,x2-i*2);
							break;
						}
				} // for banner

				// symp
				rr=new Rectangle(0,0,8,50);
				if (Height>70) bb=Brushes.DarkGreen;
				else if (Height>=50) bb=Brushes.Green;
				else if (Height>30) bb=Brushes.YellowGreen;
				else if (Height>10) bb=Brushes.Yellow;
				else bb=Brushes.Red;
				
				rr.Width=11;
				// The small bar is half height with its bottom at y=53; e.g. height 60 gives a
				// 30-pixel bar from y=23.
				rr.Height=Height/2;
				rr.X+=4;
				rr.Y=50-Height/2+3;
				gg.FillRectangle(bb,rr);
			}
		}

		/// <summary>
		/// Handles a click in the diplomat list: stores the chosen tribe in AudienceNr and fills
		/// the panel from both sides' records. Contact from either side is enough to show details.
		/// </summary>
		public void lst_Diplomats_SelectedIndexChanged(object sender, System.EventArgs e) {
			Tribe T=(Tribe)TR[SpNr-1];	// Player

			if (rac.lst_Diplomats.SelectedItems.Count>0) {
				ListViewItem li=rac.lst_Diplomats.Items[rac.lst_Diplomats.SelectedIndices[0]];
				AudienceNr=(int)li.Tag;

				DiplomacyTyp dp=(DiplomacyTyp)T.Diplomacy[AudienceNr];
				Tribe T2=(Tribe)TR[AudienceNr];
				DiplomacyTyp dd=(DiplomacyTyp)T2.Diplomacy[SpNr-1];

				if (SpNr-1!=AudienceNr) {
					if (dp.Contact || dd.Contact) {
						// Chat and audience controls are shown only for tribe indexes below SpAnz.
						if (AudienceNr<SpAnz) {
							rac.txt_Diplomacy.Show();
							rac.txt_AudienceChat.Show();
							rac.button19.Show();
							rac.cmd_AudienceOK.Show();
						} else {
							rac.txt_Diplomacy.Hide();
							rac.txt_AudienceChat.Hide();
							rac.cmd_AudienceOK.Hide();
						}

						rac.cmd_Espionage.ForeColor=Color.Orange;
						rac.cmd_Sabotage.ForeColor=Color.Orange;
						rac.cmd_Hide.ForeColor=Color.Orange;
						// The active espionage mode, 0 espionage, 1 sabotage, 2 hide, is marked
						// red and the others orange.
						switch (dp.EspionageSabotageHide) {
							case 0:
								rac.cmd_Espionage.ForeColor=Color.Red;
								break;
							case 1:
								rac.cmd_Sabotage.ForeColor=Color.Red;
								break;
							case 2:
								rac.cmd_Hide.ForeColor=Color.Red;
								break;
						}

						if (AudienceNr<SpAnz) {
							rac.txt_Diplomacy.Show();
						} else {
							rac.txt_Diplomacy.Hide();
						}
						if (AudienceNr<SpAnz) {
							rac.txt_AudienceChat.Show();
						} else {
							rac.txt_AudienceChat.Hide();
						}

						rac.pic_Ruler1B.BackgroundImage=rac.pic_Ruler1.BackgroundImage=rac.img_Diplomat.Images[T2.Race];
						rac.pic_Wappen.Image=imageList1.Images[26+T2.BannerColor];
						if (T2.bGameOver==false) {
							rac.txt_LeaderD1.Text=T2.LeaderName;
							rac.txt_RaceD1.Text=T2.TribeName;

							DiplomacyTyp d2=(DiplomacyTyp)T2.Diplomacy[SpNr-1];
							if (d2.Sympathy<0) d2.Sympathy=0;
							if (d2.Sympathy>100) d2.Sympathy=100;

							// The stance text is the selected tribe's view of the player.
							switch ((Stance)d2.Stance) {
								case Stance.Vendetta:
								case Stance.War:
									rac.txt_DiplomacyStance.Text="War";
									break;
								case Stance.Peace:
									rac.txt_DiplomacyStance.Text="Peace";
									break;
								case Stance.NonAggressionPact:
									rac.txt_DiplomacyStance.Text="Non Aggression Pact";
									break;
								case Stance.TributeDemanded:
									rac.txt_DiplomacyStance.Text="Tribute demanded";
									break;
								case Stance.Tribute10:
									rac.txt_DiplomacyStance.Text="10% Tribute";
									break;
								case Stance.Alliance:
									rac.txt_DiplomacyStance.Text="Alliance";
									break;
							} // switch
							if (d2.ResearchAgreement) rac.txt_DiplomacyStance.Text+=" research";
							if (d2.TradeAgreement) rac.txt_DiplomacyStance.Text+=" trade";
						} else {
							// A tribe whose game is over shows "Eliminated" in place of name and
							// stance.
							rac.txt_DiplomacyStance.Text="Eliminated";
						}

						ListMode=9;
						rac.lst_SpyDefensive.Clear();
						for (int i=0;i<T.DefensiveSpies;i++) {
							rac.lst_SpyDefensive.Items.Add("",39+T.Race);
						}
						ArrangeList(rac.lst_SpyDefensive);

						rac.lst_SpyOffensive.Clear();
						for (int i=0;i<dd.Spys;i++) {
							rac.lst_SpyOffensive.Items.Add("",39+T.Race);
						}
						ArrangeList(rac.lst_SpyOffensive);
					} else { // no contact
						rac.pic_Wappen.Image=imageList1.Images[7];
						rac.txt_LeaderD1.Text="";
						rac.txt_RaceD1.Text="";
						rac.txt_DiplomacyStance.Text="no contact";

						rac.lst_SpyOffensive.Clear();

						rac.pic_Ruler1B.BackgroundImage=rac.pic_Ruler1.BackgroundImage=rac.img_Diplomat.Images[13];
					} // if
				} else { // yourself
					// Selecting yourself gives a message and the colony view instead of an
					// audience.
					AddMsg("You try meditating about yourself, but suddenly come back to virtuality.");
					ShowColonies2();
					TribePicNow=T.Race;
					TribePicRound=Round;
				} // if
			} // if
		} // func
	
		/// <summary>
		/// Handles a click on a visitor: removes that entry, then opens an audience or, for
		/// Antarans, moves the view. Any exception is reported with a "Diplomacy:" prefix and not
		/// passed on.
		/// </summary>
		private void lst_Visitors_SelectedIndexChanged(object sender, System.EventArgs e) {
			try {
				if (lst_Visitors.SelectedItems.Count>0) {
					// The tribe number is read before the entry is removed, since removing it
					// drops the selection.
					int Nr=(int)lst_Visitors.SelectedItems[0].Tag;
					if ((int)Nr<SpAnz) {
						rac.txt_Diplomacy.Show();
						rac.txt_AudienceChat.Show();
						rac.button19.Show();
						rac.cmd_AudienceOK.Show();
					} else {
						rac.txt_Diplomacy.Hide();
						rac.txt_AudienceChat.Hide();
						rac.cmd_AudienceOK.Hide();
					}

					if (lst_Visitors.SelectedIndices.Count>0) {
						lst_Visitors.Items.RemoveAt(lst_Visitors.SelectedIndices[0]);
					}

					// When the last visitor is gone the list hides and the time and zoom sliders
					// return.
					if (lst_Visitors.Items.Count==0) {
						lst_Visitors.Hide();
						trackBar_Time.Show();
						trackBar_Zoom.Show();
					}

					lst_Visitors.Refresh();

					// Numbers beyond the tribe list lead to ShowLeaders.
					if (Nr<TR.Count) {
						Tribe T2=(Tribe)TR[Nr];

						if (T2.bAntarans) {
							// Only when Antarans target the player, and the targeted town center
							// index still exists, is the view moved there by setting Pos and
							// bRepos.
							if (AntaranAttackVictim==SpNr-1) {
								Tribe mt=(Tribe)TR[(int)(SpNr-1)];
								if (mt.TownCenter.Count>AntaranAttackTarget) {
									TC tc=(TC)mt.TownCenter[AntaranAttackTarget];
									Point p=new Point(tc.X,tc.Y);
									Pos=p;
									bRepos=true;
								} // if
							} // if
						} else { // normal race
							AudienceNr=(int)Nr;

							// The audience window is placed right of C, shifted further by the
							// widths of col and sur when they are visible.
							if (col.Visible) {
								rac.Left=C.Left+19+col.Width;
							} else {
								rac.Left=C.Left+19;
							}
							if (sur.Visible) {
								rac.Left+=sur.Width;
							}
							
							rac.Show();
							pic_ButtonsRight.BackgroundImage=img_Buttons.Images[6];
							// ShowRaces hides the audience panel, so the panel is shown again
							// right after it.
							ShowRaces();

							rac.pan_Audience.Show();
							rac.txt_LeaderD1.Text=T2.LeaderName;
							rac.txt_RaceD1.Text=T2.TribeName;
							DiplomacyTyp ddd=(DiplomacyTyp)T2.Diplomacy[SpNr-1];

							Tribe T3=(Tribe)TR[SpNr-1];
							rac.pic_Ruler2B.BackgroundImage=rac.pic_Ruler2.BackgroundImage=img_Heros.Images[1+T3.Race];
							rac.txt_LeaderD2.Text=T3.LeaderName;
							rac.txt_RaceD2.Text=T3.TribeName;

							ListMode=9;
							rac.lst_SpyDefensive.Clear();
							for (int i=0;i<T3.DefensiveSpies;i++) {
								rac.lst_SpyDefensive.Items.Add("",39+(int)T3.Race);
							}
							ArrangeList(rac.lst_SpyDefensive);

							DiplomacyTyp dp=(DiplomacyTyp)T2.Diplomacy[SpNr-1];
							rac.lst_SpyOffensive.Clear();
							for (int i=0;i<dp.Spys;i++) {
								rac.lst_SpyOffensive.Items.Add("",39+(int)T3.Race);
							}
							ArrangeList(rac.lst_SpyOffensive);
							
							// StartAudience(false) here; the audience button passes true.
							StartAudience(false);
						} // if
					} else { // new race
						ShowLeaders();
					} // if
				} // if
			} catch (Exception ee) {
				Report("Diplomacy:"+ee.Message);
			} // try
		} // func

		/// <summary>
		/// The three cancel handlers differ in what they show after HideAll: the main buttons, the
		/// race list, or nothing with a lobby sound.
		/// </summary>
		private void cmd_RacesCancel_Click(object sender, System.EventArgs e) {
			PlayMOOSound();
			HideAll();
			ShowButtons();
		}

		private void cmd_DiplomacyCancel_Click(object sender, System.EventArgs e) {
			HideAll();
			ShowRaces();
			PlayMOOSound();
		}

		public void cmd_AudienceCancel_Click(object sender, System.EventArgs e) {
			PlayMOOSound();
			HideAll();

			rac.pan_Audience.Hide();
			PlayLobbySound(Transport2sound);
		}

		public void cmd_Audience_Click(object sender, System.EventArgs e) {
			PlayMOOSound();
			rac.pan_Audience.Show();
			StartAudience(true);
		}

		public void cmd_War_Click(object sender, System.EventArgs e) {
			PlayMOOSoundAction();

			// Order text is "PeonDiplomacy<SpNr>;<AudienceNr+1>;<code>" with codes 0 war, 1 peace,
			// 2 espionage, 3 sabotage, 4 hide; e.g. player 2 declaring war on tribe index 0 sends
			// "PeonDiplomacy2;1;0".
			AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+0);
		}

		public void cmd_Peace_Click(object sender, System.EventArgs e) {
			PlayMOOSoundAction();

			AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+1);
		}

		public void cmd_Espionage_Click(object sender, System.EventArgs e) {
			PlayMOOSoundAction();

			AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+2);
			// Button colors change at once when the order is queued; the list handler later
			// recolors them from the stored espionage mode.
			rac.cmd_Espionage.ForeColor=Color.Red;
			rac.cmd_Sabotage.ForeColor=Color.Orange;
			rac.cmd_Hide.ForeColor=Color.Orange;
		}

		public void cmd_Sabotage_Click(object sender, System.EventArgs e) {
			AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+3);
			rac.cmd_Espionage.ForeColor=Color.Orange;
			rac.cmd_Sabotage.ForeColor=Color.Red;
			rac.cmd_Hide.ForeColor=Color.Orange;
		}

		public void cmd_Hide_Click(object sender, System.EventArgs e) {
			AddOrder("PeonDiplomacy"+SpNr+";"+(AudienceNr+1)+";"+4);
			rac.cmd_Espionage.ForeColor=Color.Orange;
			rac.cmd_Sabotage.ForeColor=Color.Orange;
			rac.cmd_Hide.ForeColor=Color.Red;
		}

		/// <summary>
		/// Rebuilds the diplomat list from scratch and resets the audience fields to the player's
		/// own leader, race and defensive spies. Sets ListMode 8, and the list handler sets 9.
		/// </summary>
		public void ShowRaces() {
			rac.pan_Audience.Hide();
			ListMode=8;
			rac.lst_Diplomats.Items.Clear();
			rac.txt_LeaderD1.Text="";
			rac.txt_RaceD1.Text="";
			rac.txt_DiplomacyStance.Text="";
			rac.lst_SpyOffensive.Clear();
			rac.pic_Ruler1B.BackgroundImage=rac.pic_Ruler1.BackgroundImage=rac.img_Diplomat.Images[13];

			rac.lst_SpyDefensive.Clear();
			Tribe T=(Tribe)TR[SpNr-1];
			for (int i=0;i<T.DefensiveSpies;i++) {
				rac.lst_SpyDefensive.Items.Add("",39+T.Race);
			}
			ArrangeList(rac.lst_SpyDefensive);

			rac.pic_Ruler2B.BackgroundImage=rac.pic_Ruler2.BackgroundImage=img_Heros.Images[1+T.Race];
			rac.txt_LeaderD2.Text=T.LeaderName;
			rac.txt_RaceD2.Text=T.TribeName;

			rac.cmd_Espionage.ForeColor=Color.Orange;
			rac.cmd_Sabotage.ForeColor=Color.Orange;
			rac.cmd_Hide.ForeColor=Color.Orange;
			rac.pic_Wappen.Image=imageList1.Images[7];

			// The player, Antarans and pirates never get an entry; Tag=i links each item to its
			// tribe index for UpdateRaces and the selection handler.
			for (int i=0;i<Universe.Players;i++) {
				if (i!=SpNr-1) {
					Tribe T2=(Tribe)TR[i];
					if (T2.bAntarans==false && T2.bPirates==false) {
						DiplomacyTyp dp=(DiplomacyTyp)T.Diplomacy[i];
						DiplomacyTyp dd=(DiplomacyTyp)T2.Diplomacy[SpNr-1];
						if (dp.Contact || dd.Contact) {
							// Picture is race plus one, replaced by the offline picture for status
							// 0 and by 101 when the game is over; later checks take priority.
							int Pic=1+T2.Race;
							if (T2.Status==0) Pic=92+7+4;
							if (T2.bGameOver) Pic=101;
							if (T2.bPirates) Pic=78+9;
							ListViewItem li=rac.lst_Diplomats.Items.Add(T2.LeaderName,Pic);
							li.Tag=i;
							li.SubItems.Add(T2.TribeName);

							if (T2.Status==0) {
								li.SubItems.Add("Offline");
							} else if (T2.bGameOver) {
								li.SubItems.Add("Eliminated");
							} else if (i==SpNr-1) {
								if (T2.Fame>0) {
									li.SubItems.Add("Fame "+(T2.Fame*T2.Bonus/100));
								} else {
									li.SubItems.Add("Yourself");
								}
							} else {
								// Sub-items are leader, tribe, then status or stance in slot 2,
								// then any treaties; UpdateRaces relies on slot 2 existing.
								string s=string.Empty;
								switch ((Stance)dd.Stance) {
									case Stance.Vendetta:
										s="Vendetta";
										break;
									case Stance.War:
										s="War";
										break;
									case Stance.Peace:
										s="Peace";
										break;
									case Stance.NonAggressionPact:
										s="None Aggression Pact";
										break;
									case Stance.TributeDemanded:
										s="Tribute demanded";
										break;
									case Stance.Tribute10:
										s="-10% Tribute";
										break;
									case Stance.Alliance:
										s="Alliance";
										break;
									default:
										s="unknown";
										break;
								}
								li.SubItems.Add(s);

								// Treaties come from the player's own record, while the stance
								// above comes from the other tribe's record.
								if (dp.TradeAgreement==true && dp.ResearchAgreement==true) {
									if (dp.ResearchAgreement) s="Trade & Research";
									li.SubItems.Add(s);
								} else {
									if (dp.TradeAgreement) {
										s="Trade Treaty";
										li.SubItems.Add(s);
									}
									if (dp.ResearchAgreement) {
										s="Research Treaty";
										li.SubItems.Add(s);
									}
								}

								li.ToolTipText="";
								for (int k=0;k<li.SubItems.Count;k++) li.ToolTipText+=li.SubItems[k].Text+"\n";
							} // if
						} else { // no contact
							int Pic=14;
							if (T2.Status==0) Pic=92+7+4;
							if (T2.bGameOver) Pic=101;
							if (T2.bPirates) Pic=78+9;
							ListViewItem li=rac.lst_Diplomats.Items.Add(T2.LeaderName,Pic);
							li.Tag=i;
							li.SubItems.Add(T2.TribeName);
							if (T2.bGameOver) {
								li.SubItems.Add("Eliminated");
							} else if (T2.Status==0) {
								li.SubItems.Add("Offline");
							} else {
								li.SubItems.Add("No Contact");
							}
							li.ToolTipText="";
							for (int k=0;k<li.SubItems.Count;k++) li.ToolTipText+=li.SubItems[k].Text+"\n";
						}
					} // if
				} // if
			} // for
		} // func

		/// <summary>
		/// Updates pictures and the status column of existing items without rebuilding, so the
		/// selection and order stay; each item's Tag gives the tribe index.
		/// </summary>
		void UpdateRaces() {
			Tribe T=(Tribe)TR[SpNr-1];

			for (int j=0;j<rac.lst_Diplomats.Items.Count;j++) {
				ListViewItem li=rac.lst_Diplomats.Items[j];
				int i=(int)li.Tag;
				Tribe T2=(Tribe)TR[i];
				if (T2.bAntarans==false && T2.bPirates==false) {
					DiplomacyTyp dp=(DiplomacyTyp)T.Diplomacy[i];
					DiplomacyTyp dd=(DiplomacyTyp)T2.Diplomacy[SpNr-1];
					if (dp.Contact || dd.Contact) {
						if (j<rac.lst_Diplomats.Items.Count) {
							int Pic=1+T2.Race;
							if (T2.Status==0) Pic=92+7+4;
							if (T2.bGameOver) Pic=101;
							if (T2.bPirates) Pic=78+9;
							li.ImageIndex=Pic;
							// Offline takes priority over eliminated here, the reverse of the
							// no-contact branch.
							if (T2.Status==0) {
								li.SubItems[2].Text="Offline";
							} else if (T2.bGameOver) {
								li.SubItems[2].Text="Eliminated";
							} else if (i==SpNr-1) {
								if (T2.Fame>0) {
									li.SubItems[2].Text="Fame "+(T2.Fame*T2.Bonus/100);
								}
							} else {
								string s=string.Empty;
								switch ((Stance)dd.Stance) {
									case Stance.Vendetta:
										s="Vendetta";
										break;
									case Stance.War:
										s="War";
										break;
									case Stance.Peace:
										s="Peace";
										break;
									case Stance.NonAggressionPact:
										s="None Aggression Pact";
										break;
									case Stance.TributeDemanded:
										s="demands Tribute";
										break;
									case Stance.Tribute10:
										s="-10% Tribute";
										break;
									case Stance.Alliance:
										s="Alliance";
										break;
									default:
										s="unknown";
										break;
								}
								li.SubItems[2].Text=s;

								li.ToolTipText="";
								for (int k=0;k<li.SubItems.Count;k++) li.ToolTipText+=li.SubItems[k].Text+"\n";
								li.ToolTipText=s;
							}
						}
					} else { // no contact
						// Without contact, slot 2 changes only for offline or eliminated tribes;
						// otherwise its earlier text stays.
						if (j<rac.lst_Diplomats.Items.Count) {
							int Pic=14;
							if (T2.Status==0) Pic=92+7+4;
							if (T2.bGameOver) Pic=101;
							if (T2.bPirates) Pic=78+9;
							li.ImageIndex=Pic;
							if (T2.Status==0) {
								li.SubItems[2].Text="Offline";
							} 
							if (T2.bGameOver) {
								li.SubItems[2].Text="Eliminated";
							} 
						}
					}
				}
			} // for
		} // func

		/// <summary>
		/// Empty text sends nothing; otherwise the order is
		/// "PeonChat&lt;SpNr&gt;;&lt;AudienceNr+1&gt;;&lt;text&gt;", and the text box is left as it
		/// is.
		/// </summary>
		public void cmd_AudienceOK_Click(object sender, System.EventArgs e) {
			if (rac.txt_AudienceChat.Text.Length>0) {
				AddOrder("PeonChat"+SpNr+";"+(AudienceNr+1)+";"+rac.txt_AudienceChat.Text);
			}
		}

	}
}
