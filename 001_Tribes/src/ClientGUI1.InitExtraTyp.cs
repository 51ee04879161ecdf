/*
 * Builds the catalogue of ship extras that the rest of the form reads from ET, and adds two
 * helpers for the planet shop panel. InitExtraTyp fills one ExtraTyp variable field by field,
 * passes it to ET.Add, and repeats this for 41 entries. It then reads ET back to report each name
 * with its position and the total count. CloseShop puts the planet buttons back into their normal
 * state for the current player's town center and redraws its toolbar. InQueue scans the planet
 * queue list for an item showing a given icon.
 */
using System;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Appends 41 extras to ET in a fixed order. ET is not cleared first, so a second call
        /// appends another 41 and the reported count grows to 82. If ET starts empty, each entry's
        /// position equals its place in this sequence: Extra Fuel Tanks is 0 and Warp Dissipater is
        /// 40.
        /// </summary>
        public void InitExtraTyp()
        {
            Tribes.ClientGUI1.ExtraTyp ex;
            int i;
            // A single ExtraTyp instance is created and refilled for every entry instead of
            // constructing a new one per block.
            ex = new Tribes.ClientGUI1.ExtraTyp();
            // Every block assigns all nine fields before calling Add. A new entry must do the
            // same, because a field it leaves out keeps whatever the block above set.
            ex.Name = "Extra Fuel Tanks";
            ex.ShortInfo = "Increase range by +50%";
            ex.Info = "Extra Fuel Tanks: Increase the overall range of a ship by +50%, but at the cost of a considerable amount of space.";
            // Only four entries use cat -1: Extra Fuel Tanks, Reflection Shields, Damper Field and
            // Quantum Detonator. All four pair it with lvl 0 and subcat 0, and they are the only
            // entries with a non-empty Info text.
            ex.cat = -1;
            ex.lvl = 0;
            ex.subcat = 0;
            // SpaceTyp is 1 on every entry except BattlePods, which uses 2 together with a
            // negative Space value.
            ex.SpaceTyp = 1;
            // Space values here range from 0.2 to 3.0. Cost is 1.0 on all entries except
            // BattlePods (0.5) and Lightning Field (4.0).
            ex.Space = 1.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Battle Scanner";
            ex.ShortInfo = "+50% to hit with beam weapons";
            ex.Info = "";
            ex.cat = 3;
            ex.lvl = 2;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.5f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Reinforced Hull";
            ex.ShortInfo = "Triples structure points of a ship";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 0;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 1.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Heavy Armor";
            ex.ShortInfo = "Triples armor points of a ship";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 1;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 1.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Ecm Jammer";
            ex.ShortInfo = "+70% missile evasion";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 0;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.4f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Inertial Stabilizer";
            ex.ShortInfo = "+50 beam defense, half turning costs";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 1;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.6f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "MultiWaveEcmJammer";
            ex.ShortInfo = "+100% missile evasion";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 5;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 1.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Inertial Nullifier";
            ex.ShortInfo = "+100 beam defense, no turning costs";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 8;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 1.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Hard Shields";
            ex.ShortInfo = "+3 shield strength";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 6;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.6f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "ShieldCapacitors";
            ex.ShortInfo = "increase shield recharge rate +70%";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 3;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.5f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "High Energy Focus";
            ex.ShortInfo = "beam weapons +50% damage";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 6;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "MultiPhasedShields";
            ex.ShortInfo = "shield strength +50%";
            ex.Info = "";
            ex.cat = 3;
            ex.lvl = 6;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.5f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "DeathSpores";
            ex.ShortInfo = "20% chance of killing colonists";
            ex.Info = "";
            ex.cat = 6;
            ex.lvl = 1;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "BattlePods";
            ex.ShortInfo = "Increases available space 50%";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 2;
            ex.subcat = 0;
            // BattlePods is the only entry with SpaceTyp 2. The code that reads SpaceTyp can use
            // this to tell it apart from the rest.
            ex.SpaceTyp = 2;
            // This is the only negative Space value in the table, paired with SpaceTyp 2 and the
            // table's only Cost below 1.0.
            ex.Space = -0.5f;
            ex.Cost = 0.5f;
            ET.Add(ex);
            ex.Name = "Augmented Engines";
            ex.ShortInfo = "Increases combat speed by +50%";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 2;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Troop Pods";
            ex.ShortInfo = "Doubles marines on board";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 2;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "ScoutLabs";
            ex.ShortInfo = "+10% vs monsters, adds research";
            ex.Info = "";
            ex.cat = 2;
            ex.lvl = 2;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Bio-Terminator";
            ex.ShortInfo = "20% chance of killing colonists";
            ex.Info = "";
            ex.cat = 6;
            ex.lvl = 6;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Automatic Repair Unit";
            ex.ShortInfo = "Repairs damage each combat turn";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 7;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.2f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Lightning Field";
            ex.ShortInfo = "50% chance to destroy missiles/fighters";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 4;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            // At 4.0, Lightning Field has four times the Cost of almost every other entry.
            ex.Cost = 4.0f;
            ET.Add(ex);
            ex.Name = "Transporter";
            ex.ShortInfo = "Marines can board ships at 12 square";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 5;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.6f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Fast Missile Racks";
            ex.ShortInfo = "2 shot launcher with 1 turn wait";
            ex.Info = "";
            ex.cat = 0;
            ex.lvl = 5;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.4f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Security Stations";
            ex.ShortInfo = "+20 % to marine defense";
            ex.Info = "";
            ex.cat = 2;
            ex.lvl = 2;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.3f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Rangemaster Unit";
            ex.ShortInfo = "Reduces range to hit penalties by 1/3";
            ex.Info = "";
            ex.cat = 2;
            ex.lvl = 4;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.7f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Structural Analyzer";
            ex.ShortInfo = "Doubles any damage that penetrates shield";
            ex.Info = "";
            ex.cat = 2;
            ex.lvl = 5;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.6f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Achilles Targeting Unit";
            ex.ShortInfo = "Negates amor. More 2x chance to hit.";
            ex.Info = "";
            ex.cat = 2;
            ex.lvl = 8;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.9f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "TimeWarpFacilitator";
            ex.ShortInfo = "Ship attacks twice per turn.";
            ex.Info = "";
            ex.cat = 3;
            ex.lvl = 10;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 1.5f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "EnergyAbsorber";
            ex.ShortInfo = "Reduces damage by 1/4. Fires absorbed energy.";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 6;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "HyperXCapacitors";
            ex.ShortInfo = "Beam weapons range +50%.";
            ex.Info = "";
            ex.cat = 4;
            ex.lvl = 7;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "StealthField";
            ex.ShortInfo = "Invisible on main screen.";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 3;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 0.4f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "CloakingDevice";
            ex.ShortInfo = "+40% defense, Invisible on main screen.";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 6;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.7f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "WideAreaJammer";
            ex.ShortInfo = "+130% missile evasion, +70% rest of fleet";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 7;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 1.4f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "DisplacementDevice";
            ex.ShortInfo = "30% chance for each weapon to miss.";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 8;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "SubSpaceTeleporter";
            ex.ShortInfo = "Moves ship up to 20 squares in combat.";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 8;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "PhasingCloak";
            ex.ShortInfo = "Invisible in combat and on main screen.";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 9;
            ex.subcat = 1;
            ex.SpaceTyp = 1;
            ex.Space = 1.5f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Reflection Shields";
            ex.ShortInfo = "reflects 1/4 beam attack";
            ex.Info = "Reflection Shields: if hit by a beam there is a 25% chance of reflecting the damage.";
            // Like Extra Fuel Tanks, this entry has cat -1, lvl 0, subcat 0 and a filled-in Info
            // text.
            ex.cat = -1;
            ex.lvl = 0;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Damper Field";
            ex.ShortInfo = "absorbs 1/4 damage";
            ex.Info = "Damper Field: absorbs 1/4 of all damage.";
            ex.cat = -1;
            ex.lvl = 0;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 1.4f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Star Generator";
            ex.ShortInfo = "creates new star system";
            ex.Info = "";
            ex.cat = 1;
            ex.lvl = 7;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            // At 3.0, Star Generator has the largest Space in the table. Space Miners comes next
            // with 2.0.
            ex.Space = 3.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Quantum Detonator";
            ex.ShortInfo = "Extended Explosion";
            ex.Info = "Quantum Detonator: Triples the damage when a ship explodes.";
            ex.cat = -1;
            ex.lvl = 0;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 0.8f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Space Miners";
            ex.ShortInfo = "deploys mines";
            ex.Info = "";
            ex.cat = 1;
            ex.lvl = 8;
            ex.subcat = 0;
            ex.SpaceTyp = 1;
            ex.Space = 2.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            ex.Name = "Warp Dissipater";
            ex.ShortInfo = "slows down enemy ships";
            ex.Info = "";
            ex.cat = 7;
            ex.lvl = 2;
            ex.subcat = 2;
            ex.SpaceTyp = 1;
            ex.Space = 1.0f;
            ex.Cost = 1.0f;
            ET.Add(ex);
            // Walks the whole of ET, including any entries that were already there before this
            // call, so the reported positions are absolute indices into ET.
            for (i = 0; i < ET.Count; i++)
            {
                // The cast runs for every element even when DETAIL is 0, so an element of another
                // type in ET would make it throw.
                ex = (Tribes.ClientGUI1.ExtraTyp)ET[i];
                // Per-entry lines are reported only when DETAIL is positive. For example, with
                // DETAIL 1 and an empty starting ET, the first line reads "Extra Fuel Tanks: 0".
                if (DETAIL > 0)
                {
                    Report(ex.Name + ": " + Convert.ToString(i));
                }
            }
            // Always reported, whatever DETAIL is. With an empty starting ET the text is "41
            // Extras loaded.".
            Report(Convert.ToString(ET.Count) + " Extras loaded.");
        }

        /// <summary>
        /// Restores the shop buttons to their default captions for the town center selected by SpNr
        /// and TCNR, then redraws that planet's toolbar.
        /// </summary>
        private void CloseShop()
        {
            cmd_PlanetBuy.Text = "Buy";
            // SpNr counts from 1, so SpNr - 1 is the index into TR, while TCNR is used directly as
            // the index into that tribe's TownCenter. The toggle caption shows the town center's
            // bAuto flag: true gives "Auto On" and false gives "Auto Off".
            if (((ClientGUI1.TC)((ClientGUI1.Tribe)TR[SpNr - 1]).TownCenter[TCNR]).bAuto)
            {
                cmd_SortBC.Text = "Auto On";
            }
            else
            {
                cmd_SortBC.Text = "Auto Off";
            }
            // Passes the same zero-based tribe index and TCNR so the toolbar matches the town
            // center whose flag was just read.
            ShowPlanetToolBar(SpNr - 1, TCNR);
        }

        /// <summary>
        /// Returns true when at least one item in lst_PlanetQueue has ImageIndex equal to icon. An
        /// empty queue returns false.
        /// </summary>
        private bool InQueue(int icon)
        {
            bool found;
            System.Windows.Forms.ListViewItem item;
            int count, index, step, last;
            found = false;
            // Step is fixed at 1, so the condition reduces to index <= last, and index runs from 1
            // to the item count. The count is read once before the loop starts, and the loop has
            // no early exit, so every item is visited even after a match.
            for (count = lst_PlanetQueue.Items.Count, index = 1, last = count, step = 1; step >= 0 ? index <= last : index >= last; index += step)
            {
                // Index is one-based, so subtracting 1 converts it to the list's zero-based
                // position.
                item = lst_PlanetQueue.Items[index - 1];
                if (item.ImageIndex == icon)
                {
                    // Found is only ever set to true, never back to false. For example, with items
                    // whose ImageIndex values are 4, 7 and 4 and icon 4, it is set true at items 1
                    // and 3, and the method returns true.
                    found = true;
                }
            }

            return found;
        }
    }
}
