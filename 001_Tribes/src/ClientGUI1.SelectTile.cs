/*
 * Handles a click on a board tile: picks a unit or town under or next to it, fills the tile info
 * labels, and posts descriptive messages. SelectTile is the entry point. It first tries SelectTC
 * or SelectPeon on the clicked tile, then on the tile at (tx + 1, ty - 1), then on the eight
 * surrounding tiles. If nothing is picked, it posts star and planet descriptions. It then calls
 * ShowItemInfo on the tile, and on its neighbours if needed. ShowItemInfo reads the form fields tx
 * and ty, not SelectTile's parameters, so SelectTile moves those fields to scan neighbours and
 * restores them afterwards. SelectPeon marks peons through the selection flags stored in C.ST, and
 * issues attack orders when the clicked peon belongs to another tribe.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
        /// <summary>
        /// Scans every peon of every tribe for a live one at (x, y) whose Status is not 107, and
        /// returns whether any matched. The scan does not stop at the first match, so each matching
        /// peon is handled in turn. C.ST[i].OldPeon[j] is used as the selection record for peon j
        /// of tribe i, so the two lists must keep the same indexes.
        /// </summary>
        public bool SelectPeon(int x, int y, bool bDblClk)
	        {
			var peon_found = false;
			// Town selection is cleared before anything is looked at, so a peon click never leaves
			// a town selected as well.
			ClearTCSelection();
			for (int i = 0; i < C.TR.Count; i++) {
				Tribe t = (Tribe)C.TR[i];
				for (int j = 0; j < t.P.Count; j++) {
					Peon pe = (Peon)t.P[j];
					ShadowTribe st = (ShadowTribe)C.ST[i];
					ShadowTile s = (ShadowTile)((ShadowTribe)C.ST[i]).OldPeon[j];
					// Dead peons (Live of 0 or less) and peons with Status 107 are skipped, as are
					// peons on other tiles.
					if (x != pe.X || y != pe.Y || pe.Live <= 0 || pe.Status == 107)
						continue;

					peon_found = true;
					PeonTyp pt = (PeonTyp)C.PT[pe.Typ];
					// The label shows the type name and the 1-based position in the tribe list;
					// for example, index 2 gives "<type> 3".
					TileInfoLabel1 = pt.Name + " " + (j + 1);
					TileInfoLabel2 = t.TribeName;
					// SpNr is a 1-based tribe number, so this branch runs only for peons of the
					// tribe at C.TR[SpNr - 1], the same tribe SelectTile checks for game over.
					if (C.SpNr - 1 == i) {
						C.ShowSelectedPeon(i, j);
						TileInfoLabel2 = t.Name;
						ShowPeonToolBar(pe.Typ, false, t.Age);
						C.ShowShipToolBar(i, j);
						// Holding Shift toggles this peon's flag, so clicking a selected peon with
						// Shift deselects it; a plain click always sets it.
						if ((ModifierKeys & Keys.Shift) == Keys.Shift)
							s.bSelected = !s.bSelected;
						else
							s.bSelected = true;
						// The changed record is stored back into OldPeon and C.ST, so the stored
						// entries hold the new flag rather than only the local s.
						st.OldPeon[j] = s;
						C.ST[i] = st;

						// A double click also selects every live peon of the same type in this
						// tribe whose X and Y both lie strictly within 16 of the clicked peon. For
						// example, with the clicked peon at (100, 100), a peon at (115, 90) is
						// picked and one at (116, 100) is not.
						if (bDblClk) {
							for (int i2 = 0; i2 < t.P.Count; i2++) {
								Peon p2 = (Peon)t.P[i2];
								ShadowTile os = (ShadowTile)((ShadowTribe)C.ST[i]).OldPeon[i2];
								if (p2.X + 16 > pe.X && p2.X - 16 < pe.X && p2.Y + 16 > pe.Y && p2.Y - 16 < pe.Y && p2.Typ == pe.Typ && p2.Live > 0) {
									os.bSelected = true;
									C.ShowSelectedPeon(i, i2);
									st.OldPeon[i2] = os;
									C.ST[i] = st;
								}

							}
						}

						// Counts the selected peons of the own tribe, including the one just
						// clicked and any added by Shift or double click. For example, three flags
						// set gives "3 Ships", and one gives the peon's name with its Live value.
						int no = 0;
						for (int i2 = 0; i2 < t.P.Count; i2++) {
							ShadowTile os = (ShadowTile)((ShadowTribe)C.ST[C.SpNr - 1]).OldPeon[i2];
							if (os.bSelected)
								no++;
						}

						if (no > 1)
							TileInfoLabel1 = $"{no} Ships";
						else {
							TileInfoLabel1 = pe.Name;
							TileInfoLabel3 = "Live " + pe.Live;
						}
					} else if (C.ScanModus > 0)
						C.ShowShipToolBar(i, j);
					else {
						// Clicking another tribe's peon, with ScanModus at 0, makes every selected
						// live peon of the own tribe attack it. This loop walks OldPeon and
						// indexes P by the same i2, so both lists must be the same length.
						bool bAttack = false;
						ShadowTribe sts = (ShadowTribe)C.ST[C.SpNr - 1];
						Tribe ts = (Tribe)C.TR[C.SpNr - 1];
						for (int i2 = 0; i2 < sts.OldPeon.Count; i2++) {
							ShadowTile os = (ShadowTile)sts.OldPeon[i2];
							Peon p2 = (Peon)ts.P[i2];
							if (os.bSelected && p2.Live > 0) {
								bAttack = true;
								// The order text holds SpNr, then the 1-based attacker, target
								// tribe and target peon, then 0. For example, SpNr 2 with own peon
								// 0 attacking peon 4 of tribe 3 gives "PeonAttack2;1;4;5;0".
								AddOrder("PeonAttack" + C.SpNr + ";" + (i2 + 1) + ";" + (i + 1) + ";" + (j + 1) + ";0");
							}
						}
						// With no live peon selected, no order is sent and the toolbar is cleared.
						if (!bAttack) //if it isn't possible to attack a ship
							ShowNoToolBar();
					}
				}
			}

			return peon_found;
		}

        /// <summary>
        /// Fills the info labels for the tile at the fields tx and ty, and returns whether anything
        /// counted as information. A tile outside the board returns true at once, which also ends
        /// SelectTile's neighbour scan. The sections run in order. Star and planet details come
        /// first, then items, then shots, then star tiles at the (tx + 1, ty - 1) neighbour, then
        /// any foreground, then middle-layer and ground-layer names. Later sections can overwrite
        /// labels set by earlier ones.
        /// </summary>
        private bool ShowItemInfo()
        {
            var info = false;
            if (!C.Inside(tx, ty)) return true;

            // Star and planet lookup runs only after round 1, on tiles whose Ground value is 10 or
            // more and that have no foreground.
            if (RoundOld > 1 && (int)gameBoard[tx, ty].Ground >= 10 && gameBoard[tx, ty].Foreground == TileIndex.None) {
                // TR and SpNr are read here without C, while the rest of the file goes through C.
                Tribe t = (Tribe)TR[SpNr - 1];
                UniverseStruct U = C.Universe;
                for (var i = 0; i < U.Galaxy.Count; i++) {
                    GalaxyStruct GS = (GalaxyStruct)U.Galaxy[i];
                    for (var j = 0; j < GS.Star.Count; j++) {
                        StarStruct SS = (StarStruct)GS.Star[j];
                        // A star match sets the name and colour label and skips that star's
                        // planets. A planet match leaves info set, and later matches overwrite the
                        // labels.
                        if (tx == SS.X && ty == SS.Y) {
                            TileInfoLabel1 = SS.Name;
                            TileInfoLabel2 = C.SunTyp[SS.Color];
                            info = true;
                        } else {
                            for (var k = 0; k < SS.Planet.Count; k++) {
                                var PS = (PlanetStruct)SS.Planet[k];
                                if (tx == PS.X && ty == PS.Y) {
                                    // The owning tribe name is appended only when Race is not -1,
                                    // Race is below 14, and bApocalypse is off.
                                    if (PS.Race == -1 || C.bApocalypse)
                                        TileInfoLabel1 = PS.Name;
                                    else if (PS.Race < 14)
                                        TileInfoLabel1 = PS.Name + " (" + PS.TribeName + ")";
                                    else
                                        TileInfoLabel1 = PS.Name;

                                    
                                    // Climates 10 and 11 show only the type and "Inhabitable".
                                    // Every other climate shows size and mineral, plus gravity
                                    // whenever Gravity is not 1.
                                    switch (PS.Climate) {
                                        case 11:
                                            TileInfoLabel2 = C.PlanetTyp[PS.Climate];
                                            TileInfoLabel3 = "Inhabitable";
                                            break;

                                        case 10:
                                            TileInfoLabel2 = C.PlanetTyp[PS.Climate];
                                            TileInfoLabel3 = "Inhabitable";
                                            break;

                                        default:
                                            if (PS.Gravity != 1)
                                                TileInfoLabel2 = C.PlanetTyp[PS.Climate] + " " + C.PlanetSize[PS.Size] + "  " + C.PlanetMineral[PS.Mineral] + " " + C.PlanetGravity[PS.Gravity];
                                            else
                                                TileInfoLabel2 = C.PlanetTyp[PS.Climate] + " " + C.PlanetSize[PS.Size] + "  " + C.PlanetMineral[PS.Mineral];

                                            // Subterran tribes see Size * 2 added to MaxPop. For
                                            // example, Size 3 with MaxPop 10 shows "Maximum
                                            // Population 16".
                                            if (t.Subterran) {
                                                TileInfoLabel3 = "Maximum Population " + (PS.MaxPop + (PS.Size * 2));
                                            } else {
                                                TileInfoLabel3 = "Maximum Population " + PS.MaxPop;
                                            }
                                            // Label 4 is reset and each deposit flag appends its
                                            // text with a leading space. For example, gold plus
                                            // natives gives " Gold Deposits Natives".
                                            TileInfoLabel4 = "";
                                            if (PS.GoldDeposits)
                                                TileInfoLabel4 += " Gold Deposits";
                                            if (PS.GemDeposits)
                                                TileInfoLabel4 += " Gem Deposits";
                                            if (PS.Artefacts)
                                                TileInfoLabel4 += " Ancient Artefacts";
                                            if (PS.Natives)
                                                TileInfoLabel4 += " Natives";
                                            if (PS.Splinter)
                                                TileInfoLabel4 += " Splinter";

                                            break;
                                    }
                                    info = true;
                                }
                            }
                        }
                    }
                }
            }

			// Items are shown only on tiles with no foreground and a non-empty middle layer. A
			// matching item must have a positive Amount and a Typ below 6 or above 29.
			if (gameBoard[tx, ty].Foreground == TileIndex.None
			    && gameBoard[tx, ty].Middle != TileIndex.None) {
				
				for (var i = 0; i < C.T.Count; i++) {
					Thing TT = (Thing)C.T[i];
					if (TT.Amount > 0 && tx == TT.X && ty == TT.Y && (TT.Typ < 6 || TT.Typ > 29)) {
						ThingTyp T = (ThingTyp)C.TT[TT.Typ];
						TileInfoLabel3 = T.Name;
						TileInfoLabel4 = " " + TT.Amount;
						info = true;
					} else {
						// Only the first entry of C.T, and only while bEmpireStrikeBack is set, is
						// named "Death Star", whatever its Typ or Amount.
						if (i == 0 && tx == TT.X && ty == TT.Y && C.bEmpireStrikeBack) {
							TileInfoLabel3 = "Death Star";
							TileInfoLabel4 = " " + TT.Amount;
							info = true;
						}
					}
				}
			}

            // Shots are looked up only when nothing was found yet and the tile is not fogged. A
            // negative spOwn leaves the owner label untouched.
            if (!info && !C.IsFog(tx, ty)) {
                if (gameBoard[tx, ty].Foreground != TileIndex.None || gameBoard[tx, ty].Middle != TileIndex.None) {
                    for (var i = 0; i < C.S.Count; i++) {
                        Shot TT = (Shot)C.S[i];
                        if (TT.len > 0 && tx == TT.x && ty == TT.y) {
                            var T = (ShotTyp)C.STyp[TT.Typ];
                            TileInfoLabel10 = " " + TT.Amount + " " + T.Name;
                            if (TT.spOwn >= 0) {
                                var t = (Tribe)C.TR[TT.spOwn];
                                TileInfoLabel11 = t.TribeName;
                            }
                            info = true;
                        }
                    }
                }
            }

            // When nothing was found yet, the foreground of the diagonal neighbour at (tx + 1, ty
            // - 1) names a star colour or planet. This check is skipped when that neighbour is off
            // the board.
            if (!info && C.Inside(tx + 1, ty - 1)) {
                switch (gameBoard[tx + 1, ty - 1].Foreground) {
                    case TileIndex.Lila:
                    case TileIndex.LilaN:
                        TileInfoLabel4 = "Brown Star";
                        info = true;
                        break;

                    case TileIndex.Gelb:
                    case TileIndex.GelbN:
                        TileInfoLabel4 = "Blue Star";
                        info = true;
                        break;

                    case TileIndex.Grau:
                    case TileIndex.GrauN:
                        TileInfoLabel4 = "White Star";
                        info = true;
                        break;

                    case TileIndex.Gelb2:
                    case TileIndex.GelbN2:
                        TileInfoLabel4 = "Yellow Star";
                        info = true;
                        break;

                    case TileIndex.Gruen:
                    case TileIndex.GruenN:
                        TileInfoLabel4 = "Orange Star";
                        info = true;
                        break;

                    case TileIndex.Rot:
                    case TileIndex.RotN:
                        TileInfoLabel4 = "Red Star";
                        info = true;
                        break;

                    case TileIndex.Lila2:
                        TileInfoLabel4 = "Planet";
                        info = true;
                        break;
                } //end switch
            } //end if

            // Any foreground on the tile counts as information even without a label, which blocks
            // the two fallback switches below.
            if (gameBoard[tx, ty].Foreground != TileIndex.None) {
                info = true;
            }

            if (!info) {
                // These middle-layer tiles set the label but leave info false, so the ground
                // switch below still runs and may replace the label.
                switch (gameBoard[tx, ty].Middle) {
                    case TileIndex.Stern1:
                    case TileIndex.Stern2:
                    case TileIndex.DoppelStern:
                    case TileIndex.Nova:
                    case TileIndex.Wasser:
                    case TileIndex.Sturm:
                    case TileIndex.Komet:
                        TileInfoLabel4 = "Energy storm";
                        break;
                    }
                }

            if (!info) {
                switch (gameBoard[tx, ty].Ground) {
                    // Grass and GrauGood give no label and leave info false, so SelectTile goes on
                    // to look at the neighbours.
                    case TileIndex.Grass:
                        break;
                    case TileIndex.GrauGood:
                        break;
                    case TileIndex.Rot3:
                        TileInfoLabel4 = "Black Hole";
                        info = true;
                        break;
                    case TileIndex.Rocks:
                        TileInfoLabel4 = "Brown Star";
                        info = true;
                        break;
                    case TileIndex.GelbGood:
                        TileInfoLabel4 = "Blue Star";
                        info = true;
                        break;
                    case TileIndex.GruenGood:
                        TileInfoLabel4 = "White Star";
                        info = true;
                        break;
                    case TileIndex.RotGood:
                        TileInfoLabel4 = "Yellow Star";
                        info = true;
                        break;
                    case TileIndex.LeerGood:
                        TileInfoLabel4 = "Orange Star";
                        info = true;
                        break;
                    case TileIndex.GelbGood2:
                        TileInfoLabel4 = "Red Star";
                        info = true;
                        break;
                    case TileIndex.Nebel:
                    case TileIndex.Nebel1:
                    case TileIndex.Nebel2:
                    case TileIndex.Nebel3:
                    case TileIndex.Nebel4:
                    case TileIndex.Nebel6:
                    case TileIndex.Nebel8:
                        TileInfoLabel4 = "Distant Nebula";
                        info = true;
                        break;
                    case TileIndex.Nebel7:
                        TileInfoLabel4 = "Distant Galaxy";
                        info = true;
                        break;
                    case TileIndex.Nebel5:
                        TileInfoLabel4 = "Distant Nova";
                        info = true;
                        break;
                    case TileIndex.Nebel9:
                        TileInfoLabel4 = "Distant Nova";
                        info = true;
                        break;
                    case TileIndex.Nebel10:
                        TileInfoLabel4 = "Wormhole";
                        info = true;
                        break;
                    } //end switch
                } //end if

            return info;
            }

        /// <summary>
        /// Selects at the current fields tx and ty, treating the click as a double click.
        /// </summary>
        public void SelectTile() {
            SelectTile(tx, ty, true);
        }

        /// <summary>
        /// The parameters tx and ty shadow the fields of the same name. Every check here uses the
        /// parameters, while ShowItemInfo near the end reads this.tx and this.ty.
        /// </summary>
        public void SelectTile(int tx, int ty, bool bDblClk) {
			// Nothing happens while tiles are disabled, before round 1, or when SpNr is 0; the
			// last case would otherwise index C.TR at -1.
			if (!tilesEnabled || (RoundOld < 1) || (C.SpNr == 0)) return;

            Tribe t = (Tribe)C.TR[C.SpNr - 1];
	        if (t.bGameOver)
		        return;

			// Shift keeps the current town and peon selection, so the click adds to it.
			if ((ModifierKeys & Keys.Shift) != Keys.Shift) {
				ClearTCSelection();
				ClearPeonSelection();
			}

			// The toolbar is cleared first; SelectTC or SelectPeon shows the right one again if
			// something is picked.
			ShowNoToolBar();

			// The bounds come from the array itself, so negative or too-large coordinates fall
			// through to "Outer Space".
			if (tx >= 0 && tx < gameBoard.GetLength(0) && ty >= 0 && ty < gameBoard.GetLength(1)) {
				var found_selection = false;
				// The Middle value ranges checked here (430 to 449, 1619, 380 to 429, 530 to 999,
				// 1580 to 1589) do not overlap, so at most one selection call runs for the clicked
				// tile.
				if ((int)gameBoard[tx, ty].Middle >= 430 && (int)gameBoard[tx, ty].Middle < 450) {
                    found_selection = SelectTC(tx, ty, bDblClk);
                }

                if ((int)gameBoard[tx, ty].Middle == 1619) {
                    found_selection = SelectTC(tx, ty, bDblClk);
                }

				if ((int)gameBoard[tx, ty].Middle >= 380 && (int)gameBoard[tx, ty].Middle <= 429) {
                    found_selection = SelectPeon(tx, ty, bDblClk);
                }

				if ((int)gameBoard[tx, ty].Middle >= 530 && (int)gameBoard[tx, ty].Middle <= 999) {
					found_selection = SelectPeon(tx, ty, bDblClk);
				}

                if ((int)gameBoard[tx, ty].Middle >= 1580 && (int)gameBoard[tx, ty].Middle <= 1589) {
                    found_selection = SelectPeon(tx, ty, bDblClk);
                }

                if (!found_selection && C.Inside(tx + 1, ty - 1)) {
                    // This neighbour is read only when it lies inside the board.
                    if ((int)gameBoard[tx + 1, ty - 1].Middle >= 430 && (int)gameBoard[tx + 1, ty - 1].Middle < 450) {
                        found_selection = SelectTC(tx + 1, ty - 1, bDblClk);
                    }

					if ((int)gameBoard[tx + 1, ty - 1].Middle >= 380 && (int)gameBoard[tx + 1, ty - 1].Middle <= 429) {
                        found_selection = SelectPeon(tx + 1, ty - 1, bDblClk);
                    }

					// The peon range checked on neighbours stops at 799, narrower than the 530 to
					// 999 used for the clicked tile.
					if ((int)gameBoard[tx + 1, ty - 1].Middle >= 530 && (int)gameBoard[tx + 1, ty - 1].Middle <= 799) {
                        found_selection = SelectPeon(tx + 1, ty - 1, bDblClk);
                    }

                    if ((int)gameBoard[tx, ty].Middle >= 1580 && (int)gameBoard[tx, ty].Middle <= 1589) {
                        found_selection = SelectPeon(tx, ty, bDblClk);
                    }
				}

				if (!found_selection) {
					// The eight neighbours are tried through the C.dirx and C.diry offsets,
					// skipping any off the board. The check at the top of the loop ends the scan
					// on the iteration after a selection succeeds. The 1619 town case is not tried
					// here.
					for (int i = 0; i < 8; i++) {
                        if (found_selection)
                            break;
                        if (!C.Inside(tx + C.dirx[i], ty + C.diry[i]))
                            continue;

						if ((int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle >= 430 && (int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle < 450) {
							found_selection = SelectTC(tx + C.dirx[i], ty + C.diry[i], bDblClk);
						}

						if ((int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle >= 380 && (int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle <= 429) {
							found_selection = SelectPeon(tx + C.dirx[i], ty + C.diry[i], bDblClk);
						}

						if ((int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle >= 530 && (int)gameBoard[tx + C.dirx[i], ty + C.diry[i]].Middle <= 799) {
							found_selection = SelectPeon(tx + C.dirx[i], ty + C.diry[i], bDblClk);
						}

						if ((int)gameBoard[tx, ty].Middle >= 1580 && (int)gameBoard[tx, ty].Middle <= 1589) {
							found_selection = SelectPeon(tx, ty, bDblClk);
						}                    
    			    }
				}

				// A TC middle tile always sets the "Animal" label and plays the sound, whether or
				// not a selection was made.
				if (gameBoard[tx, ty].Middle == TileIndex.TC) {
					TileInfoLabel4 = "Animal";
					PlayTempelSound();
				}

				if (!found_selection) {
					// With nothing selected, a star ground tile posts two messages. The
					// continuation text of each pair is added before its opening sentence.
					switch (gameBoard[tx, ty].Ground) {
						case TileIndex.Rocks:
							C.AddMsg("Brown Stars are really cool! They 're so cool that astrononomers throughout the galaxy have been unable to put their majestic beauty into words: Peharps after another millenium of study , our vocabulary have been increased sufficiently to describe these bundles.");
							break;

						case TileIndex.GelbGood:
							C.AddMsg("Likely to have planets that will be mineral rich but totally unsuitable for supporting life.");
							C.AddMsg("The blue white stars are the hottest of all the stars, emitting extreme amounts of solar radiation.");
							break;

						case TileIndex.GruenGood:
							C.AddMsg("If present, these planets will be high in mineral resources, but can barely support life.");
							C.AddMsg("White Stars have a fair chance of having planets.");
							break;

						case TileIndex.RotGood:
							C.AddMsg("with moderate mineral resources and a good environment for supporting life.");
							C.AddMsg("Yellow stars are the same spectral class as our sun. The yellow star will quite frequently have planets");
							break;

						case TileIndex.LeerGood:
							C.AddMsg("but tend to be poor in meral resources.");
							C.AddMsg("Orange stars will frequently have planets with the best chances of being habitable,");
							break;

						case TileIndex.GelbGood2:
							C.AddMsg("If planets do exist, they will have minimal environments and extremly poor mineral resources.");
							C.AddMsg("Red stars are the coolest dimmest stars. They have a poor chance of having planets.");
							break;
					}
				}

				UniverseStruct U = C.Universe;
				// With nothing selected, every planet at the clicked tile posts climate, gravity,
				// mineral and size texts in that order, and a "Summary on" line is added last.
				// Climates 9 and 10 share one text, and climate 11 adds nothing for that section.
				if (!found_selection) {
					for (var i = 0; i < U.Galaxy.Count; i++) {
						GalaxyStruct GS = (GalaxyStruct)U.Galaxy[i];
						for (var j = 0; j < GS.Star.Count; j++) {
							StarStruct SS = (StarStruct)GS.Star[j];
							for (var k = 0; k < SS.Planet.Count; k++) {
								PlanetStruct PS = (PlanetStruct)SS.Planet[k];
								if (tx == PS.X && ty == PS.Y) {
									switch (PS.Climate) {
										case 0:
											C.AddMsg("one immense organism. These Gaia worlds are paradises for almost every type of being. Base Food per Unit: 3.");
											C.AddMsg("Gaia: On some rare worlds, the ecosphere of the planet has evolved into a harmony so efficient and well balanced that it seems to function as");
											break;

										case 1:
											C.AddMsg("equipment is necessary to survive on the surface. Base Food per Unit: 2");
											C.AddMsg("Terran: Except for the configuration of continents, most Terran worlds differ only slightly from the Earth. For most races, no special");
											break;

										case 2:
											C.AddMsg("Though these treacherous conditions are relatively fertile, the soggy heat promotes virulent organisms, which keep populations small. Base Food per Unit: 2");
											C.AddMsg("Swamp: Swamp worlds have very little dry land. The surface is heavily layered with thick, wild vegetation and decomposing organic matter.");
											break;

										case 3:
											C.AddMsg("workable waterproof habitats keep the populations of these worlds relatively small.Base Food per Unit: 2");
											C.AddMsg("Ocean: Water covers almost the entirety of an ocean planet. Colonies must be built underwater, and limits to the size and number of");
											break;

										case 4:
											C.AddMsg("otherwise minor accidents in the dangerous freezing conditions.Base Food per Unit: 1");
											C.AddMsg("Tundra: Permafrost covers the surface of a tundra planet throughout the year. Crops must be artificially warmed, and many farmers fall prey to");
											break;

										case 5:
											C.AddMsg("Base Food per Unit: 1");
											C.AddMsg("Arid: Arid worlds are nothing but rugged, rocky terrain, which is difficult to clear for farming. However, these planets offer lots of elbowroom.");
											break;

										case 6:
											C.AddMsg("mention Mars?) This perpetual weathering increases the maintenance cost of buildings by 25%.Base Food per Unit: 1");
											C.AddMsg("Desert: Desert planets have scarce, mostly underground water supplies and are constantly plagued by violent sandstorms. (Did someone");
											break;

										case 7:
											C.AddMsg("and thus no potential for natural farming. Base Food per Unit: 0");
											C.AddMsg("Barren: The surfaces of barren planets are covered by solid and pulverized rock (like Earth's moon). There is no soil, no surface water,");
											break;

										case 8:
											C.AddMsg("and gradual but constant deterioration increases the maintenance cost of all buildings by 25%.Base Food per Unit: 0");
											C.AddMsg("This constant radiation causes rampant infertility and reduces the maximum possible population by 75%. Natural farming is impossible,");
											C.AddMsg("Radiated: Some planets (Mercury is a good example) have no natural protection against the cosmic radiation emitted by their primary star.");
											break;
										case 9:
										case 10:
											C.AddMsg("but colonies can only survive on a solid planet. Every habitable world has several characteristics that determine how well a colony established there does.");
											C.AddMsg("Planets come into two different categories: gas giants,asterioids and habitable worlds. You can build a military outpost in a close orbit around a gas giant,");
											break;
									}

									// Only gravity values 0, 1 and 2 and mineral and size values 0
									// to 4 have texts; any other value adds nothing for that
									// section.
									switch (PS.Gravity) {
										case 0:
											C.AddMsg("causes decrease the output of farmers, scientists, and workersby 25%.");
											C.AddMsg("Low-G planets have a gravitational pull less than half that of the Earth (1 G). The disorientation and increased number of accidents this");
											break;

										case 1:
											C.AddMsg("Normal gravity worlds have gravity very close to 1 G. Production rates on these planets are unaffected by gravity.");
											break;

										case 2:
											C.AddMsg("Heavy-G planets put more than 1.5 G on their inhabitants. All three types of production are reduced by 50%.");
											break;
									}

									switch (PS.Mineral) {
										case 0:
											C.AddMsg("deposits of useful ores. Industrial production per population unit is minimal on ultra-poor worlds.Base Industry per Unit: 1");
											C.AddMsg("Ultra-Poor: These planets either have been mined to exhaustion by previous inhabitants or somehow formed without appreciable");
											break;

										case 1:
											C.AddMsg("Poor: Poor worlds have some mineral content, but not enough to make them really attractive to industrious colonists. Base Industry per Unit: 2");
											break;

										case 2:
											C.AddMsg("with ores, these worlds offer enough to fill the needs of an average with ores, these worlds offer enough to fill the needs of an average Base Industry per Unit: 3");
											C.AddMsg("Abundant: Despite what it sounds like, planets with abundant minerals are considered the norm in this galaxy. Though not bursting");
											break;

										case 3:
											C.AddMsg("planets.Base Industry per Unit: 5");
											C.AddMsg("Rich: Better than abundant is a world with a lithosphere rich in minerals. Even the most primitive mining techniques can be profitable on these");
											break;

										case 4:
											C.AddMsg("through the surface, and you can just forage around on the ground for through the surface, and you can just forage around on the ground for Base Industry per Unit: 8");
											C.AddMsg("Ultra-Rich: Though rare, the ultra-rich world is a miner's paradise,overflowing with useful deposits. Some of them poke right up");
											break;
									}

									switch (PS.Size) {
										case 0:
											C.AddMsg("thus have little or no atmosphere. Depending on the environment,each can support a maximum surface population of 1-5 units.");
											C.AddMsg("Tiny: These planets normally measure no more than 5 thousand kilometers in diameter. Tiny planets are almost invariably Low-G, and");
											break;

										case 1:
											C.AddMsg("atmosphere. These planets can support a maximum surface population of 2-10 units, depending on the environment.");
											C.AddMsg("Small: Ranging from 5 to 10 thousand kilometers in diameter, small worlds normally have enough gravity to hold an appreciable");
											break;

										case 2:
											C.AddMsg("factors). They are most often Normal-G and rarely lack an atmosphere.");
											C.AddMsg("Medium: Planets in the medium range (10 to 20 thousand km) can support 4-15 units of surface population (based on environmental");
											break;

										case 3:
											C.AddMsg("the environment. Though they range from Normal to Heavy-G, some have had their atmosphere blown away by an odd catastrophe.");
											C.AddMsg("Large: Those worlds with diameters of 20 to 50 thousand kilometers can support a maximum surface population of 5-20 units, depending on");
											break;

										case 4:
											C.AddMsg("hold 6-30 units of surface population (how many is modified by the environment) and is almost guaranteed to have an atmosphere.");
											C.AddMsg("Huge: These behemoth planets have diameters of more than 50 thousand km, and are unlikely to be less than Heavy-G. Each one can");
											break;
									}

									C.AddMsg("Summary on " + PS.Name + ":");
								}
							}
						}
					}
				}

				// If the clicked tile gives no information, the eight neighbours are tried until
				// one returns true. A neighbour off the board returns true and so ends the scan.
				// ShowItemInfo works on the fields, so they are saved in tx2 and ty2 first.
				if (!ShowItemInfo()) {
					int tx2 = this.tx;
					int ty2 = this.ty;
					bool found = false;
					for (int i = 0; i < 8; i++) {
						if (!found) {
							this.tx = tx2 + C.dirx[i];
							this.ty = ty2 + C.diry[i];
							found = ShowItemInfo();
						}
					}

					// The fields are restored even when a neighbour matched, so later code still
					// sees the clicked tile.
					this.tx = tx2;
					this.ty = ty2;
				}
			} else {
				// A click off the board only sets this label; no selection, message or sound
				// follows.
				TileInfoLabel4 = "Outer Space";
			}
        }
	}
}
