/*
 * Runs one turn of orders for a computer-controlled tribe's idle ships, in two passes over its
 * peon list. The first pass takes stationary peons of type above 3. It sets their combat stance
 * from remaining structure compared with a maximum armor value. It sends damaged peons toward the
 * nearest own town center and counts the rest in Total. The second pass runs only when Total is
 * positive: it checks whether the tribe has contact with any other active non-Antaran tribe, then
 * gives each idle ship an action by its type, such as colonizing, raiding an enemy town center,
 * gathering at the tribe's battle point, exploring or orbiting. Any exception ends the pass and
 * goes to Report with a "KI8:" prefix, and changes already stored remain.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        #region "Fields"

        /// <summary>
        /// These four fields belong to the form; the method below reads the tribe's own Battletx,
        /// Battlety and BattleRound through Me instead.
        /// </summary>
        public bool KI;
        public int Battletx;
        public int Battlety;
        public int BattleRound;
        #endregion

        #region "Methods"

        /// <summary>
        /// NPCNr indexes both TR and the tribe's Diplomacy list, so both must have an entry for
        /// every tribe.
        /// </summary>
        private void KICheckIdle8(int NPCNr)
        {
            try
            {
                Tribe Me = (Tribe)TR[NPCNr];
                int Total = 0;
                for (int n = 0; n < Me.P.Count; n++)
                {
                    Peon p = (Peon)Me.P[n];
                    // Types 0 to 3 are skipped in this pass; only living, stationary peons with
                    // engines are handled.
                    if (p.Engines > 0 && p.Live > 0 && p.Typ > 3 && StandStill(NPCNr, n))
                    {
                        PeonTyp pt = (PeonTyp)PT[p.Typ];
                        // For example, base 30 with multiplier 2 gives 60, or 180 when Extras[2]
                        // is set; the default case below repeats this formula.
                        int MaxArmor = BaseArmor[pt.Class] * ArmorMultiplier[p.Armor];
                        if ((bool)pt.Extras[2] == true)
                        {
                            MaxArmor *= 3;
                        }
                        // Hierarchie
                        if (p.Status == 101 || p.Status == 102 || p.Status == 103)
                        {
                            // The thirds use integer division: with MaxArmor 10 the bounds are 6
                            // and 3, so structure 7 gives stance 3, 4 gives stance 2, and 3 or
                            // less drops to status 1.
                            if (p.StructuredRemained > ((MaxArmor / 3) * 2))
                            {
                                p.Stance = 3;
                                Me.P[n] = p;
                            }
                            else
                            {
                                if (p.StructuredRemained > (MaxArmor / 3))
                                {
                                    p.Stance = 2;
                                    Me.P[n] = p;
                                }
                                else
                                {
                                    // This change is not written back with Me.P[n] here, but it
                                    // lets the status-1 repair check just below handle this peon
                                    // in the same pass.
                                    p.Status = 1;
                                }
                            }
                        }
                        // Hierarchie
                        if (p.Status == 1 || p.Status == 100)
                        {
                            int x = p.X;
                            int y = p.Y;
                            if (p.StructuredRemained < MaxArmor)
                            {
                                // x and y start at the peon's position and come back as the found
                                // town center's coordinates; the destination is offset by +1 in x
                                // and -1 in y.
                                if (Look4NearestTC(NPCNr, ref x, ref y, false) == true)
                                {
                                    p.DX = x + 1;
                                    p.DY = y - 1;
                                    p.Stance = 1;
                                    Me.P[n] = p;
                                }
                                else
                                {
                                    Total++;
                                } // Keine eigenen TCs da
                            }
                            else
                            {
                                // Undamaged idle peons add to Total, which later sets the width of
                                // the battle formation.
                                Total++;
                            }
                        }
                        else
                        {
                            // Peons in any other status also count, so Total is every handled peon
                            // that was not sent for repair.
                            Total++;
                        }
                    }
                }
                if (Total > 0)
                {
                    // PacifistIsland stays true only if no other tribe that is neither Antaran nor
                    // game-over has contact with this tribe.
                    bool PacifistIsland = true;
                    for (int n = 0; n < TR.Count; n++)
                    {
                        if (n != NPCNr)
                        {
                            Tribe Other = (Tribe)TR[n];
                            if (Other.bAntarans == false && !Other.bGameOver)
                            {
                                if (((DiplomacyTyp)Me.Diplomacy[n]).Contact == true)
                                {
                                    PacifistIsland = false;
                                }
                            }
                        }
                    }
                    // KIAsleep numbers the ships that get a raid target or a formation slot, so
                    // the first one is 1.
                    int KIAsleep = 0;
                    for (int n = 0; n < Me.P.Count; n++)
                    {
                        Peon p = (Peon)Me.P[n];
                        PeonTyp pt = (PeonTyp)PT[p.Typ];
                        // && binds tighter than ||, so status-1 peons must be standing still while
                        // status-100 peons qualify anyway; unlike the first pass, types 0 to 3 are
                        // included.
                        if (pt.Engines > 0 && p.Engines > 0 && p.Live > 0 && (p.Status == 1 && StandStill(NPCNr, n) || p.Status == 100))
                        {
                            switch (p.Typ)
                            {
                                case 3: // Highlander
                                    break;
                                case 0: // Colonizer
                                    Colonize(NPCNr, n);
                                    break;
                                case 4: // Systemcolonizer
                                    ColonizeSystem(NPCNr, n);
                                    break;
                                case 1: // Outpost-Ship
                                    Outpostize(NPCNr, n);
                                    break;
                                case 2: // Scout
                                    bool AttackTC = false;
                                    for (int t = 0; t < TR.Count; t++)
                                    {
                                        if (t != NPCNr)
                                        {
                                            int tx = p.X;
                                            int ty = p.Y;
                                            // On success, tx and ty come back as the enemy tribe
                                            // index and its town center index, not map
                                            // coordinates.
                                            if (Look4ClosestEnemyTC(NPCNr, t, ref tx, ref ty) == true)
                                            {
                                                Tribe Enemy = (Tribe)TR[tx];
                                                if (Enemy.bAntarans == false)
                                                {
                                                    TC ETC = (TC)Enemy.TownCenter[ty];
                                                    // The center is chosen only if none of the six
                                                    // listed buildings exist, it is alive and its Typ is
                                                    // not 3.
                                                    if ((bool)ETC.Building[26] == false
                                                       && (bool)ETC.Building[02] == false
                                                       && (bool)ETC.Building[04] == false
                                                       && (bool)ETC.Building[03] == false
                                                       && (bool)ETC.Building[23] == false
                                                       && (bool)ETC.Building[09] == false && ETC.Live > 0 && ETC.Typ != 3)
                                                    {
                                                        // The loop goes on over later tribes, so a later
                                                        // match overwrites this target, and KIAsleep rises
                                                        // once for each match.
                                                        p.g = ETC.g; p.s = ETC.s; p.p = ETC.p;
                                                        p.DX = p.ResX = ETC.X;
                                                        p.DY = p.ResY = ETC.Y;
                                                        p.Status = 8;
                                                        Me.P[n] = p;
                                                        KIAsleep += 1;
                                                        AttackTC = true;
                                                    }
                                                } // Not Antarans !
                                            } // Found closest enemy TC
                                        } // Not this tribe
                                    } // For All Tribes
                                    // A scout with no suitable target in any tribe orbits instead.
                                    if (AttackTC == false)
                                    {
                                        Orbit(NPCNr, n);
                                    }
                                    break;
                                default: // Default WarType
                                     int MaxArmor = BaseArmor[pt.Class] * ArmorMultiplier[p.Armor];
                                    if ((bool)pt.Extras[2] == true)
                                    {
                                        MaxArmor *= 3;
                                    }
                                    if (p.StructuredRemained >= MaxArmor)
                                    {
                                        KIAsleep += 1;
                                        // Formation width is the floor of the square root, at
                                        // least 2: Total 9 gives 3, while Total 1 to 8 gives 1 or
                                        // 2 and is raised to 2.
                                        int Parallel = (int)Math.Sqrt(Total);
                                        if (Parallel < 2)
                                        {
                                            Parallel = 2;
                                        }
                                        // Ships gather only while the tribe's recorded battle
                                        // round is within the last 20 rounds.
                                        if (Me.BattleRound > Round - 20)
                                        {
                                            // Slots are two tiles apart: with Parallel 3 and
                                            // KIAsleep 4, DX is Battletx + 2 and DY is Battlety +
                                            // 2; KIAsleep 10 gives DX + 2 and wraps DY to
                                            // Battlety, since 10/3 = 3 and 3 % 3 = 0.
                                            p.DX = Me.Battletx + ((KIAsleep % Parallel) * 2);
                                            p.DY = Me.Battlety + (((KIAsleep / Parallel) % Parallel) * 2);
                                            p.Stance = 1;
                                            Me.P[n] = p;
                                            if (DETAIL > 1)
                                            {
                                                Report("KI Battle");
                                            }
                                        }
                                        else
                                        {
                                            // Outside a battle, classes 0 and 1 explore unless in
                                            // status 100; higher classes act only on a pacifist
                                            // island and are otherwise left unchanged.
                                            if (pt.Class < 2)
                                            {
                                                if (p.Status != 100)
                                                {
                                                    Explore(NPCNr, n);
                                                }
                                            }
                                            else if (PacifistIsland == true)
                                            {
                                                p.Stance = 2;
                                                Me.P[n] = p;
                                                // On a pacifist island, class 2 explores and class 3
                                                // and above orbit, both with stance 2.
                                                if (pt.Class < 3)
                                                {
                                                    if (p.Status != 100)
                                                    {
                                                        Explore(NPCNr, n);
                                                    }
                                                }
                                                else
                                                {
                                                    Orbit(NPCNr, n);
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Damaged ships with stance 0 go to the first town center
                                        // in the list, which is not necessarily the nearest; a
                                        // nonzero stance leaves them as they are.
                                        if (p.Stance == 0 && Me.TownCenter.Count > 0)
                                        {
                                            TC cTC = (TC)Me.TownCenter[0];
                                            p.Stance = 1;
                                            p.DX = cTC.X;
                                            p.DY = cTC.Y;
                                            Me.P[n] = p;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception Exc) { Report("KI8:" + Exc.Message); }
        }
        #endregion
    }
}
