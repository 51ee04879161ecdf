/*
 * Fills the colony shop list with what the current player can order at the selected colony: trade
 * goods, spies, buildings, special projects, basic ships and the ship designs the tribe may build.
 * PrepareShop takes the player's tribe from TR and follows the colony record's galaxy, star and
 * planet indices down to the planet. It then tests each entry against research flags, existing
 * buildings, queued orders through InQueue, and planet traits. Each building entry uses one
 * running id as its UT index, its Building index, its InQueue key and its image index, so the
 * order of the blocks matters. Ship entries instead carry a Tag of ShipOffset plus a slot number.
 * The method ends by storing in ShipTypsAvailable how many of the player's own designs were
 * listed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{

        /// <summary>
        /// Rebuilds lst_Shop from nothing on every call, because the list is cleared before any
        /// item is added, so calling it again after research, construction or queue changes
        /// refreshes the offer. Nothing is returned; the results are the list items, the button
        /// texts and ShipTypsAvailable.
        /// </summary>
        private void PrepareShop()
        {
            pan_Armatur.Show();
            ShowPlanetToolBar(false);
            pic_PlanetSurface.Visible = true;
            OldDefenseSoldiers = 0;
            // The shop list is sized to the panel width less 190 pixels; a panel 800 wide gives a
            // list 610 wide.
            lst_Shop.Width = pan_Armatur.Width - 190;
            lst_Shop.Show();
            lst_PlanetQueue.Show();
            // SpNr is used minus one as the index into TR, so it counts from one: player 1 reads
            // TR[0]. The same SpNr - 1 value is compared with design creators near the end.
            Tribe TR0 = (Tribe)TR[SpNr - 1];
            // TCNR picks the selected colony record of this tribe. Its g, s and p values are used
            // as indices into the galaxy, star and planet lists in turn, so P0 is the colony's
            // planet and S0 the star system whose other planets are scanned further down.
            TC TC0 = (TC)TR0.TownCenter[TCNR];
            GalaxyStruct G0 = (GalaxyStruct)Universe.Galaxy[TC0.g];
            StarStruct S0 = (StarStruct)G0.Star[TC0.s];
            PlanetStruct P0 = (PlanetStruct)S0.Planet[TC0.p];
            cmd_SortBC.Show();
            // The repeat button only shows the colony's bRepeat state as text here; nothing is
            // toggled.
            if (TC0.bRepeat) { cmd_SortBC.Text = "Repeat On"; } else { cmd_SortBC.Text = "Repeat Off"; }
            ListMode = 6;
            cmd_PlanetChange.Visible = true;
            cmd_PlanetBuy.Text = "Design";
            cmd_PlanetBuy.Visible = true;
            // Clearing first keeps items from an earlier list mode or an earlier shop call from
            // piling up; everything below is appended in display order.
            lst_Shop.Items.Clear();
            // Trade Goods is always the first item and uses image 0; it gets no cost column.
            ListViewItem I = lst_Shop.Items.Add("Trade Goods", 0);
            I.ToolTipText = "Trade Goods\nConverts the production of colony into BCs for the imperial treasury.";
            // Image slot 1 is replaced with a picture chosen by race before the Spy item uses it:
            // Race 0 loads resources\spy1.jpg and Race 2 loads spy3.jpg. The path is relative to
            // the working directory, and Image.FromFile throws if the file cannot be opened.
            imageList48.Images[1] = Image.FromFile("resources\\spy" + (TR0.Race + 1) + ".jpg");
            // Spy is always listed, with a fixed cost of 100 written into both the sub-item and
            // the tooltip rather than read from UT.
            I = lst_Shop.Items.Add("Spy", 1);
            I.SubItems.Add("Costs 100");
            I.ToolTipText = "Spy\nTrains a number of spies that you can either use as defensive agents or active spies to steal technology or sabotage enemy installations. Cost 100.";
            UpgradeTyp UT0;
            // Every building block below follows one pattern. An entry shows only if the tribe has
            // the enabling research flag (Starbase and Marine Barracks need none), the colony's
            // Building slot is still false, and InQueue reports no order with that id. The UT
            // entry at the same index supplies Duration as the shown cost and Maintenance for the
            // tooltip, so a building that already stands or is already queued drops out of the
            // shop.
            if ((bool)TC0.Building[2] == false && InQueue(2) == false)
            {
                UT0 = (UpgradeTyp)UT[2];
                I = lst_Shop.Items.Add("Starbase", 2);
                // Starbase and Marine Barracks use fixed names with the UT Info text. Researched
                // buildings take both name and tooltip from the Research and ResearchInfo tables,
                // indexed by the UT entry's cat, lvl and subcat.
                I.ToolTipText = "Starbase\n" + UT0.Info + " Costs " + UT0.Duration + "  Maintenance " + UT0.Maintenance;
                I.SubItems.Add("Costs " + UT0.Duration);
            }
            UpgradeTyp UT1;
            // Battle station and star fortress use the starbase checks plus a tribe flag. Building
            // slots 2, 3 and 4 are the ones the ship section later accepts for ship classes above
            // 1.
            if (TR0.bBattleStation == true && (bool)TC0.Building[3] == false && InQueue(3) == false)
            {
                UT1 = (UpgradeTyp)UT[3];
                I = lst_Shop.Items.Add(Research[UT1.cat, UT1.lvl, UT1.subcat], 3);
                I.ToolTipText = ResearchInfo[UT1.cat, UT1.lvl, UT1.subcat] + " Costs " + UT1.Duration + "  Maintenance " + UT1.Maintenance;
                I.SubItems.Add("Costs " + UT1.Duration);
            }
            UpgradeTyp UT2;
            if (TR0.bStarFortress == true && (bool)TC0.Building[4] == false && InQueue(4) == false)
            {
                UT2 = (UpgradeTyp)UT[4];
                I = lst_Shop.Items.Add(Research[UT2.cat, UT2.lvl, UT2.subcat], 4);
                I.ToolTipText = ResearchInfo[UT2.cat, UT2.lvl, UT2.subcat] + " Costs " + UT2.Duration + "  Maintenance " + UT2.Maintenance;
                I.SubItems.Add("Costs " + UT2.Duration);
            }
            UpgradeTyp UT3;
            // Marine Barracks needs no research. Its Building slot 5 also decides whether the
            // Transport ship is offered further down.
            if ((bool)TC0.Building[5] == false && InQueue(5) == false)
            {
                UT3 = (UpgradeTyp)UT[5];
                I = lst_Shop.Items.Add("Marine Barracks", 5);
                I.ToolTipText = "Marine Barracks:" + UT3.Info + " Costs " + UT3.Duration + "  Maintenance " + UT3.Maintenance;
                I.SubItems.Add("Costs " + UT3.Duration);
            }
            // From here id runs as a counter starting at 6, and it is incremented after every
            // block whether or not the item was added, so each block sees exactly one number. The
            // Building index written in each condition equals id at that point (6, 7, 8 and
            // onward). Inserting or removing a block would shift every later id away from its UT
            // entry, Building slot, queue key and image.
            int id = 6;
            UpgradeTyp UT4;
            if (TR0.bAutomatedFactories == true && (bool)TC0.Building[6] == false && InQueue(id) == false)
            {
                UT4 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT4.cat, UT4.lvl, UT4.subcat], id);
                I.ToolTipText = ResearchInfo[UT4.cat, UT4.lvl, UT4.subcat] + " Costs " + UT4.Duration + "  Maintenance " + UT4.Maintenance;
                I.SubItems.Add("Costs " + UT4.Duration);
            }
            id++;
            UpgradeTyp UT5;
            if (TR0.bResearchLab == true && (bool)TC0.Building[7] == false && InQueue(id) == false)
            {
                UT5 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT5.cat, UT5.lvl, UT5.subcat], id);
                I.SubItems.Add("Costs " + UT5.Duration);
                I.ToolTipText = ResearchInfo[UT5.cat, UT5.lvl, UT5.subcat] + " Costs " + UT5.Duration + "  Maintenance " + UT5.Maintenance;
            }
            id++;
            UpgradeTyp UT6;
            // Hydroponic farms, and the subterranean farms and soil enrichment below, are withheld
            // from Lithovore tribes in addition to the usual checks.
            if (TR0.bHydroponicFarms == true && (bool)TC0.Building[8] == false && InQueue(id) == false && TR0.Lithovore == false)
            {
                UT6 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT6.cat, UT6.lvl, UT6.subcat], id);
                I.SubItems.Add("Costs " + UT6.Duration);
                I.ToolTipText = ResearchInfo[UT6.cat, UT6.lvl, UT6.subcat] + " Costs " + UT6.Duration + "  Maintenance " + UT6.Maintenance;
            }
            id++;
            UpgradeTyp UT7;
            if (TR0.bFighterGarrison == true && (bool)TC0.Building[9] == false && InQueue(id) == false)
            {
                UT7 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT7.cat, UT7.lvl, UT7.subcat], id);
                I.SubItems.Add("Costs " + UT7.Duration);
                I.ToolTipText = ResearchInfo[UT7.cat, UT7.lvl, UT7.subcat] + " Costs " + UT7.Duration + "  Maintenance " + UT7.Maintenance;
            }
            id++;
            UpgradeTyp UT8;
            if (TR0.bSubterranFarms == true && (bool)TC0.Building[10] == false && InQueue(id) == false && TR0.Lithovore == false)
            {
                UT8 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT8.cat, UT8.lvl, UT8.subcat], id);
                I.SubItems.Add("Costs " + UT8.Duration);
                I.ToolTipText = ResearchInfo[UT8.cat, UT8.lvl, UT8.subcat] + " Costs " + UT8.Duration + "  Maintenance " + UT8.Maintenance;
            }
            id++;
            UpgradeTyp UT9;
            if (TR0.bRoboMinerPlant == true && (bool)TC0.Building[11] == false && InQueue(id) == false)
            {
                UT9 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT9.cat, UT9.lvl, UT9.subcat], id);
                I.SubItems.Add("Costs " + UT9.Duration);
                I.ToolTipText = ResearchInfo[UT9.cat, UT9.lvl, UT9.subcat] + " Costs " + UT9.Duration + "  Maintenance " + UT9.Maintenance;
            }
            id++;
            UpgradeTyp UT10;
            if (TR0.bRoboticFactory == true && (bool)TC0.Building[12] == false && InQueue(id) == false)
            {
                UT10 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT10.cat, UT10.lvl, UT10.subcat], id);
                I.SubItems.Add("Costs " + UT10.Duration);
                I.ToolTipText = ResearchInfo[UT10.cat, UT10.lvl, UT10.subcat] + " Costs " + UT10.Duration + "  Maintenance " + UT10.Maintenance;
            }
            id++;
            UpgradeTyp UT11;
            if (TR0.bDeepCoreMining == true && (bool)TC0.Building[13] == false && InQueue(id) == false)
            {
                UT11 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT11.cat, UT11.lvl, UT11.subcat], id);
                I.SubItems.Add("Costs " + UT11.Duration);
                I.ToolTipText = ResearchInfo[UT11.cat, UT11.lvl, UT11.subcat] + " Costs " + UT11.Duration + "  Maintenance " + UT11.Maintenance;
            }
            id++;
            UpgradeTyp UT12;
            if (TR0.bPlanetarySuperComputer == true && (bool)TC0.Building[14] == false && InQueue(id) == false)
            {
                UT12 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT12.cat, UT12.lvl, UT12.subcat], id);
                I.SubItems.Add("Costs " + UT12.Duration);
                I.ToolTipText = ResearchInfo[UT12.cat, UT12.lvl, UT12.subcat] + " Costs " + UT12.Duration + "  Maintenance " + UT12.Maintenance;
            }
            id++;
            UpgradeTyp UT13;
            if (TR0.bAutoLab == true && (bool)TC0.Building[15] == false && InQueue(id) == false)
            {
                UT13 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT13.cat, UT13.lvl, UT13.subcat], id);
                I.SubItems.Add("Costs " + UT13.Duration);
                I.ToolTipText = ResearchInfo[UT13.cat, UT13.lvl, UT13.subcat] + " Costs " + UT13.Duration + "  Maintenance " + UT13.Maintenance;
            }
            id++;
            UpgradeTyp UT14;
            if (TR0.bBiospheres == true && (bool)TC0.Building[16] == false && InQueue(id) == false)
            {
                UT14 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT14.cat, UT14.lvl, UT14.subcat], id);
                I.SubItems.Add("Costs " + UT14.Duration);
                I.ToolTipText = ResearchInfo[UT14.cat, UT14.lvl, UT14.subcat] + " Costs " + UT14.Duration + "  Maintenance " + UT14.Maintenance;
            }
            id++;
            UpgradeTyp UT15;
            if (TR0.bSpaceport == true && (bool)TC0.Building[17] == false && InQueue(id) == false)
            {
                UT15 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT15.cat, UT15.lvl, UT15.subcat], id);
                I.SubItems.Add("Costs " + UT15.Duration);
                I.ToolTipText = ResearchInfo[UT15.cat, UT15.lvl, UT15.subcat] + " Costs " + UT15.Duration + "  Maintenance " + UT15.Maintenance;
            }
            id++;
            UpgradeTyp UT16;
            // The three waste buildings are offered only to tribes that are not Tolerant, each
            // above a rising waste threshold: more than 2 here, more than 3 for the atmospheric
            // renewer, and more than 4 for the core waste dumps. With Waste at 3, only this first
            // one appears.
            if (TR0.bPollutionPreprocessor == true && (bool)TC0.Building[18] == false && InQueue(id) == false && TR0.Tolerant == false && TC0.Waste > 2)
            {
                UT16 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT16.cat, UT16.lvl, UT16.subcat], id);
                I.SubItems.Add("Costs " + UT16.Duration);
                I.ToolTipText = ResearchInfo[UT16.cat, UT16.lvl, UT16.subcat] + " Costs " + UT16.Duration + "  Maintenance " + UT16.Maintenance;
            }
            id++;
            UpgradeTyp UT17;
            // Waste must exceed 3, so a colony at exactly 3 sees the preprocessor but not this
            // entry.
            if (TR0.bAtmosphericRenewer == true && (bool)TC0.Building[19] == false && InQueue(id) == false && TR0.Tolerant == false && TC0.Waste > 3)
            {
                UT17 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT17.cat, UT17.lvl, UT17.subcat], id);
                I.SubItems.Add("Costs " + UT17.Duration);
                I.ToolTipText = ResearchInfo[UT17.cat, UT17.lvl, UT17.subcat] + " Costs " + UT17.Duration + "  Maintenance " + UT17.Maintenance;
            }
            id++;
            UpgradeTyp UT18;
            // Soil enrichment also needs a planet Climate below 7; a Climate of 7 or more keeps it
            // off the list.
            if (TR0.bSoilEnrichment == true && (bool)TC0.Building[20] == false && InQueue(id) == false && TR0.Lithovore == false && P0.Climate < 7)
            {
                UT18 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT18.cat, UT18.lvl, UT18.subcat], id);
                I.SubItems.Add("Costs " + UT18.Duration);
                I.ToolTipText = ResearchInfo[UT18.cat, UT18.lvl, UT18.subcat] + " Costs " + UT18.Duration + "  Maintenance " + UT18.Maintenance;
            }
            id++;
            UpgradeTyp UT19;
            // The gravity generator is never offered to HighG tribes. With HighG already false
            // inside, the next two tests reduce to two cases: a tribe without LowG sees it unless
            // the planet's Gravity is 1, and a LowG tribe sees it unless Gravity is 0. So a normal
            // tribe sees it on Gravity 0 or 2, while a LowG tribe on Gravity 0 does not.
            if (TR0.bGravityGenerator == true && (bool)TC0.Building[21] == false && InQueue(id) == false && TR0.HighG == false)
            {
                if (TR0.LowG == true || TR0.HighG == true || P0.Gravity != 1)
                {
                    if (TR0.LowG == false || P0.Gravity != 0)
                    {
                        UT19 = (UpgradeTyp)UT[id];
                        I = lst_Shop.Items.Add(Research[UT19.cat, UT19.lvl, UT19.subcat], id);
                        I.SubItems.Add("Costs " + UT19.Duration);
                        I.ToolTipText = ResearchInfo[UT19.cat, UT19.lvl, UT19.subcat] + " Costs " + UT19.Duration + "  Maintenance " + UT19.Maintenance;
                    }
                }
            }
            id++;
            UpgradeTyp UT20;
            if (TR0.bGroundBatteries == true && (bool)TC0.Building[22] == false && InQueue(id) == false)
            {
                UT20 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT20.cat, UT20.lvl, UT20.subcat], id);
                I.SubItems.Add("Costs " + UT20.Duration);
                I.ToolTipText = ResearchInfo[UT20.cat, UT20.lvl, UT20.subcat] + " Costs " + UT20.Duration + "  Maintenance " + UT20.Maintenance;
            }
            id++;
            UpgradeTyp UT21;
            if (TR0.bMissileBase == true && (bool)TC0.Building[23] == false && InQueue(id) == false)
            {
                UT21 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT21.cat, UT21.lvl, UT21.subcat], id);
                I.SubItems.Add("Costs " + UT21.Duration);
                I.ToolTipText = ResearchInfo[UT21.cat, UT21.lvl, UT21.subcat] + " Costs " + UT21.Duration + "  Maintenance " + UT21.Maintenance;
            }
            id++;
            UpgradeTyp UT22;
            if (TR0.bRadiationShield == true && (bool)TC0.Building[24] == false && InQueue(id) == false)
            {
                UT22 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT22.cat, UT22.lvl, UT22.subcat], id);
                I.SubItems.Add("Costs " + UT22.Duration);
                I.ToolTipText = ResearchInfo[UT22.cat, UT22.lvl, UT22.subcat] + " Costs " + UT22.Duration + "  Maintenance " + UT22.Maintenance;
            }
            id++;
            UpgradeTyp UT23;
            if (TR0.bFLuxShield == true && (bool)TC0.Building[25] == false && InQueue(id) == false)
            {
                UT23 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT23.cat, UT23.lvl, UT23.subcat], id);
                I.SubItems.Add("Costs " + UT23.Duration);
                I.ToolTipText = ResearchInfo[UT23.cat, UT23.lvl, UT23.subcat] + " Costs " + UT23.Duration + "  Maintenance " + UT23.Maintenance;
            }
            id++;
            UpgradeTyp UT24;
            if (TR0.bBarrierShield == true && (bool)TC0.Building[26] == false && InQueue(id) == false)
            {
                UT24 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT24.cat, UT24.lvl, UT24.subcat], id);
                I.SubItems.Add("Costs " + UT24.Duration);
                I.ToolTipText = ResearchInfo[UT24.cat, UT24.lvl, UT24.subcat] + " Costs " + UT24.Duration + "  Maintenance " + UT24.Maintenance;
            }
            id++;
            UpgradeTyp UT25;
            // This block is gated by entry 15 of the tribe's Weapon list, cast to bool, rather
            // than by a named tribe flag.
            if ((bool)TR0.Weapon[15] == true && (bool)TC0.Building[27] == false && InQueue(id) == false)
            {
                UT25 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT25.cat, UT25.lvl, UT25.subcat], id);
                I.SubItems.Add("Costs " + UT25.Duration);
                I.ToolTipText = ResearchInfo[UT25.cat, UT25.lvl, UT25.subcat] + " Costs " + UT25.Duration + "  Maintenance " + UT25.Maintenance;
            }
            id++;
            UpgradeTyp UT26;
            if (TR0.bSpaceAcademy == true && (bool)TC0.Building[28] == false && InQueue(id) == false)
            {
                UT26 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT26.cat, UT26.lvl, UT26.subcat], id);
                I.SubItems.Add("Costs " + UT26.Duration);
                I.ToolTipText = ResearchInfo[UT26.cat, UT26.lvl, UT26.subcat] + " Costs " + UT26.Duration + "  Maintenance " + UT26.Maintenance;
            }
            id++;
            UpgradeTyp UT27;
            if (TR0.bAstroUniversity == true && (bool)TC0.Building[29] == false && InQueue(id) == false)
            {
                UT27 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT27.cat, UT27.lvl, UT27.subcat], id);
                I.SubItems.Add("Costs " + UT27.Duration);
                I.ToolTipText = ResearchInfo[UT27.cat, UT27.lvl, UT27.subcat] + " Costs " + UT27.Duration + "  Maintenance " + UT27.Maintenance;
            }
            id++;
            UpgradeTyp UT28;
            // Weather control shares the Lithovore exclusion of the farm entries.
            if (TR0.bWeatherControlSystem == true && (bool)TC0.Building[30] == false && InQueue(id) == false && TR0.Lithovore == false)
            {
                UT28 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT28.cat, UT28.lvl, UT28.subcat], id);
                I.SubItems.Add("Costs " + UT28.Duration);
                I.ToolTipText = ResearchInfo[UT28.cat, UT28.lvl, UT28.subcat] + " Costs " + UT28.Duration + "  Maintenance " + UT28.Maintenance;
            }
            id++;
            UpgradeTyp UT29;
            if (TR0.bPlanetaryStockExchange == true && (bool)TC0.Building[31] == false && InQueue(id) == false)
            {
                UT29 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT29.cat, UT29.lvl, UT29.subcat], id);
                I.SubItems.Add("Costs " + UT29.Duration);
                I.ToolTipText = ResearchInfo[UT29.cat, UT29.lvl, UT29.subcat] + " Costs " + UT29.Duration + "  Maintenance " + UT29.Maintenance;
            }
            id++;
            UpgradeTyp UT30;
            if (TR0.bCloningCenter == true && (bool)TC0.Building[MSGMAX] == false && InQueue(id) == false)
            {
                UT30 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT30.cat, UT30.lvl, UT30.subcat], id);
                I.SubItems.Add("Costs " + UT30.Duration);
                I.ToolTipText = ResearchInfo[UT30.cat, UT30.lvl, UT30.subcat] + " Costs " + UT30.Duration + "  Maintenance " + UT30.Maintenance;
            }
            id++;
            // A becomes true only for planet Climate values 2 through 7; any other value,
            // including 0, 1 and anything above 7, keeps terraforming hidden.
            bool A = false;
            switch (P0.Climate)
            {
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                    A = true;
                    break;
            }
            UpgradeTyp UT31;
            if (TR0.bTerraforming == true && (bool)TC0.Building[33] == false)
            {
                if (A == true && InQueue(id) == false)
                {
                    UT31 = (UpgradeTyp)UT[id];
                    I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                    // The terraforming price grows by 250 for each time P0 has been terraformed:
                    // with Duration 1000 and Terraformed 2, both the list and the tooltip show
                    // 1500.
                    I.SubItems.Add("Costs " + (UT31.Duration + (P0.Terraformed * 250)));
                    I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + (UT31.Duration + (P0.Terraformed * 250)) + "  Maintenance " + UT31.Maintenance;
                }
            }
            id++;
            UpgradeTyp UT32;
            // HoloSimulator and PleasureDome are hidden when Government modulo 4 equals 3.
            // Government 3 or 7 hides them, while 4 (remainder 0) or 5 (remainder 1) shows them.
            if (TR0.bHoloSimulator == true && (bool)TC0.Building[34] == false && InQueue(id) == false && TR0.Government % 4 != 3)
            {
                UT32 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT32.cat, UT32.lvl, UT32.subcat], id);
                I.SubItems.Add("Costs " + UT32.Duration);
                I.ToolTipText = ResearchInfo[UT32.cat, UT32.lvl, UT32.subcat] + " Costs " + UT32.Duration + "  Maintenance " + UT32.Maintenance;
            }
            id++;
            UpgradeTyp UT33;
            if (TR0.bPleasureDome == true && (bool)TC0.Building[35] == false && InQueue(id) == false && TR0.Government % 4 != 3)
            {
                UT33 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT33.cat, UT33.lvl, UT33.subcat], id);
                I.SubItems.Add("Costs " + UT33.Duration);
                I.ToolTipText = ResearchInfo[UT33.cat, UT33.lvl, UT33.subcat] + " Costs " + UT33.Duration + "  Maintenance " + UT33.Maintenance;
            }
            id++;
            UpgradeTyp UT34;
            if (TR0.bGalacticCyberNet == true && (bool)TC0.Building[36] == false && InQueue(id) == false)
            {
                UT34 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT34.cat, UT34.lvl, UT34.subcat], id);
                I.SubItems.Add("Costs " + UT34.Duration);
                I.ToolTipText = ResearchInfo[UT34.cat, UT34.lvl, UT34.subcat] + " Costs " + UT34.Duration + "  Maintenance " + UT34.Maintenance;
            }
            id++;
            UpgradeTyp UT35;
            if (TR0.bArtemisSystemNet == true && (bool)TC0.Building[37] == false && InQueue(id) == false)
            {
                UT35 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT35.cat, UT35.lvl, UT35.subcat], id);
                I.SubItems.Add("Costs " + UT35.Duration);
                I.ToolTipText = ResearchInfo[UT35.cat, UT35.lvl, UT35.subcat] + " Costs " + UT35.Duration + "  Maintenance " + UT35.Maintenance;
            }
            id++;
            UpgradeTyp UT36;
            // Core waste dumps need Waste above 4, the highest of the three waste thresholds.
            if (TR0.bCoreWasteDumps == true && (bool)TC0.Building[38] == false && InQueue(id) == false && TR0.Tolerant == false && TC0.Waste > 4)
            {
                UT36 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT36.cat, UT36.lvl, UT36.subcat], id);
                I.SubItems.Add("Costs " + UT36.Duration);
                I.ToolTipText = ResearchInfo[UT36.cat, UT36.lvl, UT36.subcat] + " Costs " + UT36.Duration + "  Maintenance " + UT36.Maintenance;
            }
            id++;
            UpgradeTyp UT37;
            if (TR0.bDimensionPortal == true && (bool)TC0.Building[39] == false && InQueue(id) == false)
            {
                UT37 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT37.cat, UT37.lvl, UT37.subcat], id);
                I.SubItems.Add("Costs " + UT37.Duration);
                I.ToolTipText = ResearchInfo[UT37.cat, UT37.lvl, UT37.subcat] + " Costs " + UT37.Duration + "  Maintenance " + UT37.Maintenance;
            }
            id++;
            UpgradeTyp UT38;
            if (TR0.bArmorBarracks == true && (bool)TC0.Building[40] == false && InQueue(id) == false)
            {
                UT38 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT38.cat, UT38.lvl, UT38.subcat], id);
                I.SubItems.Add("Costs " + UT38.Duration);
                I.ToolTipText = ResearchInfo[UT38.cat, UT38.lvl, UT38.subcat] + " Costs " + UT38.Duration + "  Maintenance " + UT38.Maintenance;
            }
            id++;

            // B becomes true when any planet of the star system, the colony's own planet included,
            // has Climate above 9; planet construction at id 41 is offered only then. The UT31
            // variable is reused here and later only as a holder for the current UT entry.
            bool B = false;
            for (int x = 0; x < S0.Planet.Count; x++)
            {
                PlanetStruct NC0 = (PlanetStruct)S0.Planet[x];
                if (NC0.Climate > 9) { B = true; }
            }
            if (TR0.bPlanetConstruction == true)
            {
                if (B == true && InQueue(id) == false)
                {
                    UT31 = (UpgradeTyp)UT[id];
                    I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                    I.SubItems.Add("Costs " + UT31.Duration);
                    I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
                }
            }
            id++;
            UpgradeTyp UT39;
            if (TR0.bRecyclotron == true && (bool)TC0.Building[42] == false && InQueue(id) == false)
            {
                UT39 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT39.cat, UT39.lvl, UT39.subcat], id);
                I.SubItems.Add("Costs " + UT39.Duration);
                I.ToolTipText = ResearchInfo[UT39.cat, UT39.lvl, UT39.subcat] + " Costs " + UT39.Duration + "  Maintenance " + UT39.Maintenance;
            }
            id++;
            UpgradeTyp UT40;
            // The three android entries at ids 43 to 45 have no Building or InQueue test and
            // depend on population room instead: planet Pop plus all three android counts must
            // stay below MaxPop. With Pop 8, one android farmer and no other androids, MaxPop 10
            // gives 9 < 10 and the entries appear, while MaxPop 9 hides all three. The farmer is
            // also withheld from Lithovore tribes.
            if (TR0.Lithovore == false && TR0.bAndroidFarmer == true && P0.Pop + TC0.iAndroidFarmers + TC0.iAndroidResearchers + TC0.iAndroidWorkers < P0.MaxPop)
            {
                UT40 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT40.cat, UT40.lvl, UT40.subcat], id);
                I.SubItems.Add("Costs " + UT40.Duration);
                I.ToolTipText = ResearchInfo[UT40.cat, UT40.lvl, UT40.subcat] + " Costs " + UT40.Duration + "  Maintenance " + UT40.Maintenance;
            }
            id++;
            // The researcher and worker entries use the same population test as the farmer but
            // have no Lithovore test.
            if (TR0.bAndroidResearcher == true && P0.Pop + TC0.iAndroidFarmers + TC0.iAndroidResearchers + TC0.iAndroidWorkers < P0.MaxPop)
            {
                UT31 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                I.SubItems.Add("Costs " + UT31.Duration);
                I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
            }
            id++;
            if (TR0.bAndroidWorker == true && P0.Pop + TC0.iAndroidFarmers + TC0.iAndroidResearchers + TC0.iAndroidWorkers < P0.MaxPop)
            {
                UT31 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                I.SubItems.Add("Costs " + UT31.Duration);
                I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
            }
            id++;
            UpgradeTyp UT41;
            if (TR0.bFoodReplicators == true && (bool)TC0.Building[46] == false && InQueue(id) == false)
            {
                UT41 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT41.cat, UT41.lvl, UT41.subcat], id);
                I.SubItems.Add("Costs " + UT41.Duration);
                I.ToolTipText = ResearchInfo[UT41.cat, UT41.lvl, UT41.subcat] + " Costs " + UT41.Duration + "  Maintenance " + UT41.Maintenance;
            }
            id++;
            UpgradeTyp UT42;
            if (TR0.bAlienManagementCenter == true && (bool)TC0.Building[47] == false && InQueue(id) == false)
            {
                UT42 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT42.cat, UT42.lvl, UT42.subcat], id);
                I.SubItems.Add("Costs " + UT42.Duration);
                I.ToolTipText = ResearchInfo[UT42.cat, UT42.lvl, UT42.subcat] + " Costs " + UT42.Duration + "  Maintenance " + UT42.Maintenance;
            }
            id++;
            UpgradeTyp UT43;
            // Gaya transformation is offered only when the planet's Climate equals exactly 1.
            if (TR0.bGayaTransformation == true && (bool)TC0.Building[48] == false && InQueue(id) == false && P0.Climate == 1)
            {
                UT43 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT43.cat, UT43.lvl, UT43.subcat], id);
                I.SubItems.Add("Costs " + UT43.Duration);
                I.ToolTipText = ResearchInfo[UT43.cat, UT43.lvl, UT43.subcat] + " Costs " + UT43.Duration + "  Maintenance " + UT43.Maintenance;
            }
            id++;
            UpgradeTyp UT44;
            if (TR0.bWarpInterdictor == true && (bool)TC0.Building[49] == false && InQueue(id) == false)
            {
                UT44 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT44.cat, UT44.lvl, UT44.subcat], id);
                I.SubItems.Add("Costs " + UT44.Duration);
                I.ToolTipText = ResearchInfo[UT44.cat, UT44.lvl, UT44.subcat] + " Costs " + UT44.Duration + "  Maintenance " + UT44.Maintenance;
            }
            id++;
            UpgradeTyp UT45;
            // The three LensMan entries at ids 50 to 52 and the AstroMech entry at 53 depend only
            // on their tribe flags.
            if (TR0.bLensMan1 == true)
            {
                UT45 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT45.cat, UT45.lvl, UT45.subcat], id);
                I.SubItems.Add("Costs " + UT45.Duration);
                I.ToolTipText = ResearchInfo[UT45.cat, UT45.lvl, UT45.subcat] + " Costs " + UT45.Duration + "  Maintenance " + UT45.Maintenance;
            }
            id++;
            UpgradeTyp UT46;
            if (TR0.bLensMan2 == true)
            {
                UT46 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT46.cat, UT46.lvl, UT46.subcat], id);
                I.SubItems.Add("Costs " + UT46.Duration);
                I.ToolTipText = ResearchInfo[UT46.cat, UT46.lvl, UT46.subcat] + " Costs " + UT46.Duration + "  Maintenance " + UT46.Maintenance;
            }
            id++;
            UpgradeTyp UT47;
            if (TR0.bLensMan3 == true)
            {
                UT47 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT47.cat, UT47.lvl, UT47.subcat], id);
                I.SubItems.Add("Costs " + UT47.Duration);
                I.ToolTipText = ResearchInfo[UT47.cat, UT47.lvl, UT47.subcat] + " Costs " + UT47.Duration + "  Maintenance " + UT47.Maintenance;
            }
            id++;
            if (TR0.bAstroMech == true)
            {
                Report("AstroTech Shop");
                UT45 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT45.cat, UT45.lvl, UT45.subcat], id);
                I.SubItems.Add("Costs " + UT45.Duration);
                I.ToolTipText = ResearchInfo[UT45.cat, UT45.lvl, UT45.subcat] + " Costs " + UT45.Duration + "  Maintenance " + UT45.Maintenance;
            }
            id++;
            UpgradeTyp UT48;
            // SpaceMonsterCreation acts as a level: each of the five entries at ids 54 to 58 needs
            // a higher value than the one before. A level of 3 lists the first three, and 0 lists
            // none.
            if (TR0.SpaceMonsterCreation > 0)
            {
                UT48 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT48.cat, UT48.lvl, UT48.subcat], id);
                I.SubItems.Add("Costs " + UT48.Duration);
                I.ToolTipText = ResearchInfo[UT48.cat, UT48.lvl, UT48.subcat] + " Costs " + UT48.Duration + "  Maintenance " + UT48.Maintenance;
            }
            id++;
            UpgradeTyp UT49;
            if (TR0.SpaceMonsterCreation > 1)
            {
                UT49 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT49.cat, UT49.lvl, UT49.subcat], id);
                I.SubItems.Add("Costs " + UT49.Duration);
                I.ToolTipText = ResearchInfo[UT49.cat, UT49.lvl, UT49.subcat] + " Costs " + UT49.Duration + "  Maintenance " + UT49.Maintenance;
            }
            id++;
            if (TR0.SpaceMonsterCreation > 2)
            {
                UT31 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                I.SubItems.Add("Costs " + UT31.Duration);
                I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
            }
            id++;
            if (TR0.SpaceMonsterCreation > 3)
            {
                UT31 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                I.SubItems.Add("Costs " + UT31.Duration);
                I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
            }
            id++;
            if (TR0.SpaceMonsterCreation > 4)
            {
                UT31 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT31.cat, UT31.lvl, UT31.subcat], id);
                I.SubItems.Add("Costs " + UT31.Duration);
                I.ToolTipText = ResearchInfo[UT31.cat, UT31.lvl, UT31.subcat] + " Costs " + UT31.Duration + "  Maintenance " + UT31.Maintenance;
            }
            id++;
            UpgradeTyp UT50;
            if (TR0.bMindShield == true && (bool)TC0.Building[59] == false && InQueue(id) == false)
            {
                UT50 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT50.cat, UT50.lvl, UT50.subcat], id);
                I.SubItems.Add("Costs " + UT50.Duration);
                I.ToolTipText = ResearchInfo[UT50.cat, UT50.lvl, UT50.subcat] + " Costs " + UT50.Duration + "  Maintenance " + UT50.Maintenance;
            }
            id++;
            // Capitol depends on the tribe-wide bCapitol flag rather than this colony's Building
            // slot. Once the tribe has one, it is hidden at every colony; while none exists, it
            // shows at each colony that has not queued it.
            if (TR0.bCapitol == false && InQueue(id) == false)
            {
                UT49 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add("Capitol", id);
                I.SubItems.Add("Costs " + UT49.Duration);
                I.ToolTipText = "Capitol: " + UT49.Info + " Costs " + UT49.Duration + "  Maintenance " + UT49.Maintenance;
            }
            id++;
            // bEmpireStrikeBack is read without a tribe or colony prefix, so this entry does not
            // depend on the selected player or colony; its tooltip puts fixed wording before the
            // UT Info text.
            if (bEmpireStrikeBack == true)
            {
                UT48 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add("BORG Cube", id);
                I.SubItems.Add("Costs " + UT48.Duration);
                I.ToolTipText = "Wave II special " + UT48.Info + " Costs " + UT48.Duration + "  Maintenance " + UT48.Maintenance;
            }
            id++;
            UpgradeTyp UT51;
            // Metal sphere is the last entry that follows the full building pattern, with id and
            // Building index both 62.
            if (TR0.bMetalSphere == true && (bool)TC0.Building[62] == false && InQueue(id) == false)
            {
                UT51 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add(Research[UT51.cat, UT51.lvl, UT51.subcat], id);
                I.SubItems.Add("Costs " + UT51.Duration);
                I.ToolTipText = ResearchInfo[UT51.cat, UT51.lvl, UT51.subcat] + " Costs " + UT51.Duration + "  Maintenance " + UT51.Maintenance;
            }
            id++;
            // Housing is offered while the planet still has room to grow and no housing order is
            // queued. The empty sub-item leaves its cost column blank, and the UT entry read into
            // UT51 is not used in the text.
            if (P0.Pop < P0.MaxPop && InQueue(id) == false)
            {
                UT51 = (UpgradeTyp)UT[id];
                I = lst_Shop.Items.Add("Housing", id);
                I.SubItems.Add("");
                I.ToolTipText = "Increases the population growth by 25%";
            }
            // After this increment id has passed the last building slot; the ship items below use
            // ShipOffset-based image indices and Tags instead.
            id++;

            // The starter ships depend on the tribe's Upgrades levels: entry 4 above 1 together
            // with entry 1 above 0 unlocks the colony ship, outpost and transport. Their costs are
            // fixed numbers in the text, not values from UT or PT.
            if (TR0.Upgrades[4] > 1 && TR0.Upgrades[1] > 0)
            {
                // A colony ship needs Pop above 1, so a colony of one cannot list it.
                if (P0.Pop > 1)
                {
                    I = lst_Shop.Items.Add("Colony Ship", ShipOffset);
                    // Ship entries get a Tag of ShipOffset plus a slot number (0 to 4 for the
                    // fixed ships), which sets them apart from the building entries above, whose
                    // Tag stays null.
                    I.Tag = ShipOffset;
                    I.ToolTipText = ResearchInfo[4, 1, 0] + " Costs 500";
                    I.SubItems.Add("Costs 500");
                }
                I = lst_Shop.Items.Add("Outpost", ShipOffset + 1);
                // The outpost, like the freighter and colony base, only gets a cost column when
                // the colony's Production is positive; with Production 0 the row shows its name
                // only.
                if (TC0.Production > 0) { I.SubItems.Add("Costs 100"); }
                I.Tag = ShipOffset + 1;
                I.ToolTipText = ResearchInfo[4, 1, 1] + " Costs 100";
                // Transport requires Building slot 5, the slot the Marine Barracks block reads.
                if ((bool)TC0.Building[5] == true)
                {
                    I = lst_Shop.Items.Add("Transport", ShipOffset + 2);
                    I.Tag = ShipOffset + 2;
                    I.ToolTipText = ResearchInfo[4, 1, 2] + " Costs 100";
                    I.SubItems.Add("Costs 100");
                }
            }
            if (TR0.Upgrades[4] > 0)
            {
                // The freighter needs only Upgrades entry 4 above 0, so a tribe at level 1 there
                // sees the freighter but not the colony ship, outpost or transport.
                I = lst_Shop.Items.Add("Freighter", ShipOffset + 3);
                I.Tag = ShipOffset + 3;
                I.ToolTipText = ResearchInfo[4, 0, 0] + " Costs 50";
                if (TC0.Production > 0) { I.SubItems.Add("Costs 50"); }
            }

            // BB becomes true when Pop exceeds 1 and some other planet of the same system has
            // Climate below 10 and no population. The index TC0.p is skipped, so the colony's own
            // planet never counts as a target.
            bool BB = false;
            if (P0.Pop > 1)
            {
                for (int x = 0; x < S0.Planet.Count; x++)
                {
                    if (x != TC0.p)
                    {
                        PlanetStruct NC0 = (PlanetStruct)S0.Planet[x];
                        if (NC0.Climate < 10 && NC0.Pop == 0)
                        {
                            BB = true;
                        }
                    }
                }
            }
            if (BB == true)
            {
                I = lst_Shop.Items.Add("Colony Base", ShipOffset + 4);
                if (TC0.Production > 0) { I.SubItems.Add("Costs 200"); }
                I.Tag = ShipOffset + 4;
                // The turn estimate is added only when Production is positive, which avoids
                // dividing by zero. 200 / Production uses integer division, so Production 30 gives
                // 6 turns and Production 250 gives 0.
                I.ToolTipText = "Colony Base: Creates a colony on another planet inside the same star system as the building colony.\nCosts " + 200 + (TC0.Production > 0 ? "\n" + (int)(200 / (TC0.Production)) + " turns" : "");
            }
            // SC counts only listed designs whose Creator is this player; shared designs with
            // Creator -1 are listed but not counted.
            int SC = 0;
            // Design ships need positive Upgrades entries 4, 1 and 3. The loop walks PT from the
            // highest index down to 5, so the first five PT entries never appear here. Because the
            // Tag is ShipOffset + n with n at least 5, design tags never collide with the fixed
            // ship tags ShipOffset to ShipOffset + 4.
            if (TR0.Upgrades[4] > 0 && TR0.Upgrades[1] > 0 && TR0.Upgrades[3] > 0)
            {
                for (int n = PT.Count - 1; n >= 5; n--)
                {
                    PeonTyp PP0 = (PeonTyp)PT[n];
                    // Entries with no engines are skipped entirely.
                    if (PP0.Engines > 0)
                    {
                        bool UseShip = true;
                        // Classes above 1 need at least one of Building slots 2, 3 or 4 at this
                        // colony. Classes 4 and 5 additionally need bTitanConstruction and
                        // bDoomStarConstruction respectively.
                        if (PP0.Class > 1)
                        {
                            if ((bool)TC0.Building[2] == false && (bool)TC0.Building[3] == false && (bool)TC0.Building[4] == false) { UseShip = false; }
                        }
                        if (PP0.Class == 4) { if (TR0.bTitanConstruction == false) { UseShip = false; } }
                        if (PP0.Class == 5) { if (TR0.bDoomStarConstruction == false) { UseShip = false; } }
                        // Class 6 is hidden by default and reopened only by a matching pair:
                        // bBulletPlanet with Engines 1, or bAntiMatterCloud with Engines 2. Any
                        // other engine count keeps it hidden.
                        if (PP0.Class == 6) { UseShip = false; }
                        if (PP0.Class == 6)
                        {
                            if (TR0.bBulletPlanet == true && PP0.Engines == 1) { UseShip = true; }
                            if (TR0.bAntiMatterCloud == true && PP0.Engines == 2) { UseShip = true; }
                        }

                        if (UseShip == true)
                        {
                            // Only designs without a creator (Creator -1) or made by this player
                            // are shown. The four PT indices held in LoknarTyp, AncientShipTyp,
                            // NCCShipTyp and NXShipTyp are never listed.
                            if (PP0.Creator == -1 || PP0.Creator == SpNr - 1)
                            {
                                if (n != LoknarTyp && n != AncientShipTyp && n != NCCShipTyp && n != NXShipTyp)
                                {
                                    // The image index comes from class and type in rows of eight:
                                    // Class 2 with Typ 3 gives ShipOffset + 8 + 16 + 3 =
                                    // ShipOffset + 27. Class 6 overrides this with ShipOffset +
                                    // 49, or ShipOffset + 50 when Engines is 2.
                                    int id2 = ShipOffset + 8 + (PP0.Class * 8) + PP0.Typ;
                                    if (PP0.Class == 6)
                                    {
                                        id2 = ShipOffset + 8 + 40 + 1;
                                        if (PP0.Engines == 2)
                                        {
                                            id2++;
                                        }
                                    }
                                    // The design's Name is the item text, so two designs with the
                                    // same name appear as separate rows, distinguished only by
                                    // their Tag.
                                    string S1 = PP0.Name;
                                    I = lst_Shop.Items.Add(S1, id2);
                                    // The Tag records the design's PT index plus ShipOffset. Two
                                    // designs of the same class and type therefore share an image
                                    // but keep distinct tags.
                                    I.Tag = ShipOffset + n;
                                    I.SubItems.Add("Costs " + PP0.ProductionTime);
                                    // The turn estimate divides PP0.Cost by Production with
                                    // integer division and only when Production is positive, while
                                    // the list column and the "Costs" text show ProductionTime.
                                    // Cost 600 with Production 50 gives 12 turns.
                                    if (TC0.Production > 0) { I.ToolTipText = ShipClassName[PP0.Class] + "\n" + PP0.Name + "\nCosts " + PP0.ProductionTime + "\n" + (PP0.Cost / TC0.Production) + " turns"; }
                                    else { I.ToolTipText = PP0.Name + " " + PP0.ProductionTime + "\n" + ShipClassName[PP0.Class]; }
                                    // A2 stays true only if the tribe has every weapon type the
                                    // design carries and every extra the design has switched on.
                                    // Positions in PP0.Extras are matched against the same
                                    // positions in TR0.Extras.
                                    bool A2 = true;
                                    for (int x = 0; x < PP0.Weapon.Count; x++)
                                    {
                                        Weapon W0 = (Weapon)PP0.Weapon[x];
                                        if ((bool)TR0.Weapon[W0.wTyp] == false) { A2 = false; }
                                    }
                                    for (int x = 0; x < PP0.Extras.Count; x++)
                                    {
                                        if ((bool)PP0.Extras[x] == true)
                                        {
                                            if ((bool)TR0.Extras[x] == false)
                                            {
                                                A2 = false;
                                            }
                                        }
                                    }

                                    // Black marks a design whose parts are all known to the tribe
                                    // and red one with at least one missing part; red designs are
                                    // still listed.
                                    if (A2 == true) { I.BackColor = Color.Black; }
                                    else { I.BackColor = Color.Red; }
                                    if (PP0.Creator == SpNr - 1) { SC++; }
                                }
                            }
                        }
                    }
                }
            }
            // This is written once after the loop, so ShipTypsAvailable is zero when the Upgrades
            // test fails or no design of this player qualifies.
            ShipTypsAvailable = SC;
        }
	}
}
