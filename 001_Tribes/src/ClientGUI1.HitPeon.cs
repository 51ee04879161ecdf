/*
 * Resolves one shot against the ships of every tribe other than the shot's owner. It takes the
 * first live peon standing on the shot's cell and rolls a random defense against a random attack.
 * On a hit it computes damage and passes it through reflection, the four directional shields,
 * armor and structure. Shot, tribe, peon and leader values are read from S, TR, PT and L, changed
 * in locals and stored back. A kill also updates starbase buildings, diplomacy sympathy, the
 * victim's leader and the shooter's drill, fame and leader experience.
 */
using System;

namespace Tribes
{
    public partial class ClientGUI1
    {
        /// <summary>
        /// s indexes S. Returns true once a peon has been hit, and then no further peon is
        /// examined. On a miss it returns false, but the shot is still stored back at the end.
        /// </summary>
        private bool HitPeon(int s)
        {
            var shot = (Shot)S[s];
            var st = (ShotTyp)STyp[shot.Typ];
            int x = shot.x, y = shot.y;
            bool destroyed = false;
            // The owner's own tribe is skipped. Once destroyed is set, every later iteration of
            // both loops does nothing, so the flag works as a break after the first hit.
            for (int o = 0; o < TR.Count; o++)
            {
                if (o != shot.spOwn && !destroyed)
                {
                    var tribe = (Tribe)TR[o];
                    for (int p = 0; p < tribe.P.Count; p++)
                    {
                        if (!destroyed)
                        {
                            var peon = (Peon)tribe.P[p];
                            var pt = (PeonTyp)PT[peon.Typ];
                            // Only peons with Live above zero whose coordinates equal the shot's
                            // cell exactly can be hit.
                            if (peon.Live > 0 && peon.X == x && peon.Y == y)
                            {
                                if (DETAIL > 1) Report("Shot " + st.Name + ' ' + s + " hits Ship " + peon.Name + ' ' + tribe.TribeName);
                                // AI help stuff here...
                                if (o >= SpAnz) { Cry4Help(o, x, y, 2); tribe = (Tribe)TR[o]; peon = (Peon)tribe.P[p]; pt = (PeonTyp)PT[peon.Typ]; }
                                // When the hit tribe is the one at SpNr - 1, the global battle
                                // position, round and attacking party are recorded.
                                if (o == SpNr - 1) { Battletx = peon.X; Battlety = peon.Y; BattleRound = Round; BattleParty = shot.spOwn; if (shot.spOwn >= 0) { BattleParty = shot.spOwn; } else { BattleParty = -1; } }
                                // Every hit tribe records where and when it was last attacked.
                                tribe.Battletx = peon.X; tribe.Battlety = peon.Y; tribe.BattleRound = Round;
                                // end of AI help
                                int def = tribe.ShipDefense + BaseBeamDefense[pt.Class];
                                // Each else-if chain grants only the first matching bonus. The
                                // cloaked bonus applies only when neither of the two flags before
                                // it is set.
                                if ((bool)(pt.Extras[7])) def += 100; else if ((bool)(pt.Extras[5])) def += 50;
                                if ((bool)(pt.Extras[34])) def += 60; else if ((bool)(pt.Extras[30])) def += 40; else if (peon.cloaked > 0) def += 30;
                                def += peon.Veteran * 15;
                                if (peon.Leader >= 0) { var lt = (LeaderTyp)L[peon.Leader]; def += lt.FighterPilot; }
                                def += peon.helmed;
                                // div is the penalty per phase step for beams and per range step
                                // for cannon. The attacker's Extras[23] lowers it from 3 to 1.
                                int attack = shot.Attack; int div = 3;
                                if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                {
                                    var shostr = (Tribe)TR[shot.spOwn];
                                    var asho = (Peon)shostr.P[shot.peOwn];
                                    var podobj = (PeonTyp)PT[asho.Typ];
                                    if ((bool)(podobj.Extras[23])) div = 1;
                                    // Tripling also marks the shot bAP, which later decides
                                    // whether the damage goes around the armor.
                                    if ((bool)(podobj.Extras[25])) { attack *= 3; shot.bAP = true; }
                                    // Integer half is added, so an attack of 30 becomes 45.
                                    if (st.bBeam && (bool)(podobj.Extras[1])) attack += attack / 2;
                                }
                                if (st.bBeam)
                                {
                                    // Beam attack falls with Phase. Attack 40 at Phase 5 with div
                                    // 3 gives 40 + 4 - 15 = 29.
                                    attack = attack + 4 - shot.Phase * div;
                                    if (shot.bPD) attack += 25;
                                    if (shot.bCO) attack += 25;
                                    if (shot.bAF) attack -= 20;
                                    // These weapon types override every earlier change with a
                                    // fixed 1000. Type 8 against a tribe with bAntarans is fixed
                                    // at 10.
                                    if (st.wTyp == 12 || st.wTyp == 16 || st.wTyp == 15) attack = 1000;
                                    if (st.wTyp == 8 && tribe.bAntarans) attack = 10;
                                }
                                if (st.bCannon)
                                {
                                    // Cannon attack falls by div for each unit of difference
                                    // between Range and len. Range 10, len 4 and div 3 give a
                                    // penalty of 18.
                                    attack -= (st.Range - shot.len) * div;
                                    if (shot.bPD) attack += 25;
                                    if (shot.bAF) attack -= 20;
                                }
                                if (st.bMissile || st.bTorpedo)
                                {
                                    // Missiles and torpedoes discard the beam defense computed
                                    // above. Defense is 100, less 20 per scanner level of the
                                    // shooting tribe. For example, iScanner 2 gives 60, and
                                    // Extras[6] without ECCM then brings it to 160.
                                    def = 100;
                                    if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                    {
                                        var shostr = (Tribe)TR[shot.spOwn];
                                        def = 100 - shostr.iScanner * 20;
                                    }
                                    // Only the first matching countermeasure counts. bECCM on the
                                    // shot halves its bonus.
                                    if ((bool)(pt.Extras[31])) { if (shot.bECCM) def += 65; else def += 130; }
                                    else if ((bool)(pt.Extras[6])) { if (shot.bECCM) def += 50; else def += 100; }
                                    else if ((bool)(pt.Extras[4]) || peon.EcmJammed > 0) { if (shot.bECCM) def += 35; else def += 70; }
                                    if ((bool)(pt.Extras[30])) def += 25;
                                    // Attack is fixed here, so all earlier attack changes are
                                    // dropped for these shots, leaving only the later leader and
                                    // weapon bonuses.
                                    if (shot.bEG) attack = 1000; else attack = 200;
                                }
                                // Bombs always roll 100 defense against 200 attack before the
                                // later bonuses.
                                if (st.bBomb) { def = 100; attack = 200; }
                                if (st.bPermanentBeam) attack = 1000;
                                // These attack bonuses apply only when the shot has both an owning
                                // tribe and an owning peon.
                                if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                {
                                    var shostr = (Tribe)TR[shot.spOwn];
                                    if (peon.Leader >= 0)
                                    {
                                        var l = (LeaderTyp)L[peon.Leader];
                                        attack += l.FighterPilot;
                                        if (shostr.bAntarans) attack += l.GalacticLore;
                                    }
                                    attack += peon.weaponed;
                                }
                                if (DETAIL > 2) Report("HitPeon-1");
                                // A negative attack is clamped to zero before its roll. Defense is
                                // rolled on def.
                                int zuw1 = RandNext(def); if (attack < 0) attack = 0; int zuw2 = RandNext(attack);
                                if (DETAIL > 1) Report("Def:" + zuw1 + '(' + def + ')' + "  Att:" + zuw2 + '(' + attack + ')');
                                bool dodge = false;
                                // A peon with Extras[32] dodges whenever RandNext(3) returns 0,
                                // whatever the rolls were.
                                if ((bool)(pt.Extras[32])) if (RandNext(3) == 0) dodge = true;
                                // The attack roll must be strictly greater than the defense roll,
                                // so ties miss.
                                if (zuw2 > zuw1 && !dodge)
                                {
                                    // hit
                                    if (DETAIL > 2) Report("HitPeon-2");
                                    // Base damage is a roll between MinDam and MaxDam, multiplied
                                    // by the shot's Amount.
                                    int dam = RandNext(st.MinDam, st.MaxDam) * shot.Amount;
                                    if (DETAIL > 2) Report("DamageA" + dam);
                                    // Weapon type 31 scales damage with the target's class. Class
                                    // 3 multiplies it by 5.
                                    if (st.wTyp == 31) { dam *= pt.Class + 2; peon.Gyromania = 50; }
                                    if (st.wTyp == 30) peon.Tractorized = peon.Tractorized + 50;
                                    // Only a peon with BlackHoled at zero is captured, and the
                                    // capturing tribe and peon indices are stored with it. A
                                    // second hit does not overwrite them.
                                    if (st.wTyp == 16 && peon.BlackHoled == 0) { peon.BlackHoled = 100; peon.BlackHoleTribe = shot.spOwn; peon.BlackHoleShip = shot.peOwn; }
                                    if (st.wTyp == 37) peon.PlasmaWebbed = peon.PlasmaWebbed + 50;
                                    if (st.wTyp == 38) peon.Stasifed = peon.Stasifed + 60;
                                    // Setting destroyed ends the search. Moving the shot onto the
                                    // peon makes the explosions and any reflected shot start from
                                    // the peon's cell.
                                    destroyed = true;
                                    shot.x = peon.X; shot.y = peon.Y;
                                    // phased beams
                                    if (st.bBeam)
                                    {
                                        // Beam damage is worked in float so the percentage falloff
                                        // keeps fractions until the final cast.
                                        float fak = 100f;
                                        float dam2 = dam;
                                        if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                        {
                                            var shostr = (Tribe)TR[shot.spOwn];
                                            var asho = (Peon)shostr.P[shot.peOwn];
                                            var podobj = (PeonTyp)PT[asho.Typ];
                                            // The attacker's Extras[10] multiplies beam damage by
                                            // 1.5 before falloff.
                                            if ((bool)(podobj.Extras[10]))
                                            {
                                                dam2 *= 1.5f;
                                                if (DETAIL > 2) Report("HEF multiplies dam " + dam2);
                                            }
                                        }
                                        // Above Phase 2, beams lose dfak percent per extra phase,
                                        // except weapon type 11 and shots marked bNR. Phase 6 with
                                        // dfak 2.5 gives fak 90, so 20 damage becomes 18. With
                                        // dfak 5, fak is 80 and the damage becomes 16. The result
                                        // is never below 1.
                                        if (shot.Phase > 2 && st.wTyp != 11 && !shot.bNR)
                                        {
                                            float dfak = 2.5f;
                                            if (st.wTyp == 6 || st.wTyp == 12 || st.wTyp == 17) dfak = 5f;
                                            fak = 100 - (shot.Phase - 2) * dfak;
                                            dam2 = (int)Math.Round(dam2 * fak / 100); if (dam2 <= 0) dam2 = 1;
                                        }
                                        // The bEN multiplier is applied after falloff, and the
                                        // cast to int truncates any fraction.
                                        if (shot.bEN) dam2 *= 4;
                                        dam = (int)dam2;
                                        if (DETAIL > 2) Report("DamageB" + dam);
                                    }
                                    // torpedos
                                    if (st.bTorpedo)
                                    {
                                        // Shot type 54 loses 2 damage per unit of difference
                                        // between Range and len. A negative result is raised to 1.
                                        if (shot.Typ == 54 && !shot.bNR)
                                        {
                                            if (DETAIL > 2) Report("Torpedo:" + st.Range + ' ' + shot.len);
                                            dam -= (st.Range - shot.len) * 2; if (dam < 0) dam = 1;
                                        }
                                        // The bEN and bOverloaded multipliers stack, so a shot
                                        // with both deals eight times the damage.
                                        if (shot.bEN) dam *= 4; if (shot.bOverloaded) dam *= 2;
                                        // Explosion size grows with damage: 35 damage gives size 1
                                        // + 3 = 4.
                                        AddMissileExplosion(shot.x, shot.y, 1 + dam / 10);
                                    }
                                    // missiles
                                    if (st.bMissile)
                                    {
                                        // A MIRV shot quadruples the damage before its explosion
                                        // is sized.
                                        if (shot.bMIRV) dam *= 4;
                                        AddMissileExplosion(shot.x, shot.y, 1 + dam / 10);
                                    }
                                    // attacker's leader and absorbed energy bonus
                                    if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                    {
                                        // The shooter's leader adds Ordnance. Any energy the
                                        // shooting peon has stored above 1 is spent here and reset
                                        // to 1. That peon is written back into its tribe's list so
                                        // the reset is kept.
                                        var sho = (Tribe)TR[shot.spOwn];
                                        var pe = (Peon)sho.P[shot.peOwn];
                                        if (pe.Leader >= 0)
                                        {
                                            var l = (LeaderTyp)L[pe.Leader];
                                            dam += l.Ordnance;
                                        }
                                        if (pe.EnergyAbsorbed > 1) { dam += pe.EnergyAbsorbed; pe.EnergyAbsorbed = 1; sho.P[shot.peOwn] = pe; }
                                    }
                                    if (DETAIL > 2) Report("DamageL" + dam);
                                    // A target with Extras[27] stores a quarter of the damage as
                                    // EnergyAbsorbed, which it adds to its own next hit through
                                    // the step above. It takes the rest. For example, 40 damage
                                    // stores 10 and deals 30. Below 4 damage, nothing is stored.
                                    if ((bool)(pt.Extras[27])) { peon.EnergyAbsorbed = peon.EnergyAbsorbed + dam / 4; dam -= dam / 4; if (DETAIL > 1) Report("Dam absorb:" + peon.EnergyAbsorbed + '+' + dam / 4); }
                                    if (dam > 0 && DETAIL > 2) Report("DamageABS" + dam);
                                    // The score is recorded here, before reflection and shields
                                    // reduce the damage.
                                    AddScore(x, y, dam, st.wTyp, 0);
                                    // reflecting shields
                                    if ((bool)(pt.Extras[35]))
                                    {
                                        // Only beams and cannon are reflected, and never weapon
                                        // type 14 or shots marked bSP.
                                        if (st.bBeam || st.bCannon)
                                        {
                                            if (st.wTyp != 14 && !shot.bSP)
                                            {
                                                int dii;
                                                // dii is only used in the report below.
                                                int d1 = (shot.dir + peon.Dir + 4) % 8; dii = d1 / 2;
                                                // Directions come in eight steps, so (dir + 4) % 8
                                                // is the direction opposite the shot. It sets the
                                                // angle at which the reflection effect is shown.
                                                peon.ReflectionShieldAngle = dirz[(shot.dir + 4) % 8];
                                                peon.ReflectionShieldPhase = 1;
                                                if (DETAIL > 1) Report("Reflection-1");
                                                // A reflection fires only when (Round + p) % 4 is 0,
                                                // so a given peon reflects in one round out of four.
                                                // Round 13 with p 3 gives 16 % 4 = 0 and reflects.
                                                int rr = (Round + p) % 4;
                                                if (rr == 0)
                                                {
                                                    PlayFightSound(peon.X, peon.Y, Reflectsound);
                                                    if (DETAIL > 1) Report("Reflection-2");
                                                    // A shot owned by a peon is sent back with the
                                                    // original owner's indices and the hit peon's
                                                    // indices (o, p). Any other shot is sent toward its
                                                    // x1, y1. Either way, the reflected hit deals no
                                                    // damage.
                                                    if (shot.bPeon && shot.spOwn >= 0 && shot.peOwn >= 0)
                                                    {
                                                        NewShot(shot.Typ, shot.x, shot.y, shot.spOwn, shot.peOwn, st.Range, shot.bPeon, o, p, shot.Amount);
                                                        var wp = (WeaponTyp)WT[st.wTyp];
                                                        PlayFightSound(shot.x, shot.y, wp.AttackSound);
                                                        dam = 0;
                                                    }
                                                    else
                                                    {
                                                        NewShot(shot.Typ, shot.x, shot.y, shot.x1, shot.y1, st.Range, false, o, p, shot.Amount);
                                                        var wp = (WeaponTyp)WT[st.wTyp];
                                                        PlayFightSound(shot.x, shot.y, wp.AttackSound);
                                                        dam = 0;
                                                    }
                                                }
                                                if (DETAIL > 2) Report("ReflectDir:" + shot.dir + ' ' + peon.Dir + ' ' + dii * 2 + "RR" + rr);
                                            }
                                        }
                                    }
                                    if (DETAIL > 3) Report("DamReflect"+dam);
                                    // shields
                                    int absorbedDamage = 0;
                                    // One of four shields takes the hit, chosen from the shot
                                    // direction relative to the peon's heading. Shot.dir 1 and
                                    // peon.Dir 2 give (1 + 2 + 4) % 8 = 7, so dii is 3. Weapon
                                    // types 14 and 31 and bSP shots ignore shields.
                                    if (dam > 0 && peon.Shield > 0 && st.wTyp != 14 && st.wTyp != 31 && !shot.bSP)
                                    {
                                        int dii;
                                        int d1 = (shot.dir + peon.Dir + 4) % 8; dii = d1 / 2;
                                        peon.ShieldAngle = dirz[(shot.dir + 4) % 8];
                                        if (DETAIL > 2) Report("DIR:" + shot.dir + ' ' + peon.Dir + ' ' + dii * 2);
                                        var sh = (ShieldTyp)peon.Shields[dii];
                                        if (DETAIL > 1) Report("Shield takes " + sh.Power + "of" + dam);
                                        // Power is subtracted on every hit and is never depleted.
                                        // Power 15 against 40 leaves 25 for the buffer. When
                                        // damage equals Power, the else branch reduces it to 0.
                                        if (sh.Power > dam) dam = 0;
                                        else
                                        {
                                            dam -= sh.Power;
                                            if (sh.Buffer > 0)
                                            {
                                                // ShieldPhase is set whenever the chosen shield
                                                // still has buffer left.
                                                peon.ShieldPhase = 1;
                                                // The buffer is used up and the rest passes on. A
                                                // buffer of 10 against 25 leaves 15, with the buffer
                                                // at 0.
                                                if (dam > sh.Buffer)
                                                {
                                                    if (DETAIL > 1) Report("Buffer absorbs " + sh.Buffer + " of " + dam);
                                                    // For weapon type 9, whatever the buffer absorbs is
                                                    // collected in absorbedDamage. That amount is later
                                                    // applied to the structure as well.
                                                    if (st.wTyp == 9) absorbedDamage += sh.Buffer;
                                                    dam -= sh.Buffer;
                                                    sh.Buffer = 0;
                                                }
                                                else
                                                {
                                                    if (st.wTyp == 9) absorbedDamage += dam;
                                                    sh.Buffer = sh.Buffer - dam;
                                                    if (DETAIL > 1) Report("Buffer absorbs" + dam);
                                                    dam = 0;
                                                }
                                            }
                                        }
                                        // The changed shield is stored back into its slot.
                                        peon.Shields[dii] = sh;
                                        // For weapon type 17 or bEN shots, the changed shield is
                                        // copied over all four slots, so one drained buffer drains
                                        // every facing.
                                        for (int ds = 0; ds < 4; ds++)
                                        {
                                            if (st.wTyp == 17 || shot.bEN)
                                                peon.Shields[ds] = sh;
                                        }
                                    }
                                    if (dam > 0)
                                    {
                                        if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                        {
                                            var shostr = (Tribe)TR[shot.spOwn];
                                            var asho = (Peon)shostr.P[shot.peOwn];
                                            var podobj = (PeonTyp)PT[asho.Typ];
                                            // The attacker's Extras[24] doubles only the damage
                                            // that got past the shields.
                                            if ((bool)(podobj.Extras[24])) dam *= 2;
                                        }
                                        if (st.wTyp == 7 || st.wTyp == 13)
                                        {
                                            // Weapon types 7 and 13 also kill 1 + dam/5 marines,
                                            // never going below zero. For example, 12 damage kills
                                            // 3.
                                            int ma = 1 + dam / 5; peon.Marines = peon.Marines - ma; if (peon.Marines < 0) peon.Marines = 0;
                                        }
                                        if (peon.ArmorRemained > 0)
                                        {
                                            // && binds tighter than ||. Armor absorbs unless the
                                            // shot is type 8, type 31, bAP or bEG and the peon's
                                            // Armor is 5 or more. Those shots go around the armor
                                            // only against Armor 5 or above.
                                            if (st.wTyp != 8 && st.wTyp != 31 && !shot.bAP && !shot.bEG || peon.Armor < 5)
                                            {
                                                if (peon.ArmorRemained > dam)
                                                    peon.ArmorRemained = peon.ArmorRemained - dam;
                                                else
                                                {
                                                    // Damage beyond the armor carries into structure.
                                                    // Armor 10 against 25 damage takes 15 off the
                                                    // structure and leaves the armor at 0.
                                                    peon.StructuredRemained = peon.StructuredRemained - dam + peon.ArmorRemained;
                                                    peon.ArmorRemained = 0;
                                                    AddDebrisExplosion(peon.X, peon.Y, 1);
                                                }
                                            }
                                            else
                                            {
                                                // Damage that goes around the armor hits structure
                                                // in full. The debris effect shows only in every
                                                // tenth round.
                                                peon.StructuredRemained = peon.StructuredRemained - dam;
                                                if ((Round % 10) == 0)
                                                    AddDebrisExplosion(peon.X, peon.Y, 2);
                                            }
                                        }
                                        else
                                        {
                                            peon.StructuredRemained = peon.StructuredRemained - dam;
                                            if ((Round % 10) == 0)
                                                AddDebrisExplosion(peon.X, peon.Y, 2);
                                        }
                                        if (DETAIL > 1) Report("Dam " + dam + ' ' + peon.StructuredRemained + "  " + peon.Name);
                                    }
                                    // Damage collected by the buffer for weapon type 9 is scored
                                    // at a cell offset from the hit and is subtracted from
                                    // structure even when no damage passed the shields.
                                    if (absorbedDamage > 0)
                                    {
                                        AddScore(x + 1, y - 1, absorbedDamage, st.wTyp, 0);
                                        peon.StructuredRemained = peon.StructuredRemained - absorbedDamage;
                                        if (DETAIL > 1) Report("DamageExtra " + dam);
                                    }
                                    // Engines stop and the destination is set to the current cell
                                    // once structure falls to a quarter of full. BaseArmor 40 and
                                    // multiplier 2 give a threshold of 20. With Extras[2], full
                                    // structure is tripled to 240 and the threshold becomes 60.
                                    int zuw = 1; if ((bool)(pt.Extras[2])) zuw = 3;
                                    if (peon.StructuredRemained <= BaseArmor[pt.Class] * ArmorMultiplier[peon.Armor] * zuw / 4)
                                    {
                                        peon.Engines = 0;
                                        peon.DX = peon.X; peon.DY = peon.Y;
                                    }
                                    if (peon.StructuredRemained <= 0)
                                    {
                                        // destroyed!
                                        peon.Live = 0;
                                    }
                                    else
                                    {
                                        // fullStructure repeats the calculation above, including
                                        // the tripling for Extras[2].
                                        int fullStructure = BaseArmor[pt.Class] * ArmorMultiplier[peon.Armor];
                                        if ((bool)(pt.Extras[2])) fullStructure *= 3;
                                        // A tribe at index SpAnz or above whose peon has a Leader
                                        // above 0 sets Stance to 0 once the peon is below half of
                                        // full structure.
                                        if (o >= SpAnz && peon.Leader > 0 && peon.StructuredRemained < (fullStructure / 2))
                                        {
                                            peon.Stance = 0;
                                            Report("KI Leader flees !");
                                        }
                                    }
                                    // Zeroing len ends the shot's remaining range after it hits.
                                    shot.len = 0;
                                    if (peon.Live <= 0)
                                    {
                                        AddDebrisExplosion(peon.X, peon.Y, 2 + pt.Class);
                                        if (DETAIL > 1) Report(peon.Name + " destroyed.");
                                        // A peon type without engines is matched to town centers
                                        // with the same g, s and p. Building entries 2, 3 and 4 of
                                        // each match are cleared and stored back.
                                        if (pt.Engines == 0)
                                        {
                                            for (int i = 0; i < tribe.TownCenter.Count; i++)
                                            {
                                                var tc = (TC)tribe.TownCenter[i];
                                                if (tc.g == peon.g && tc.s == peon.s && tc.p == peon.p)
                                                {
                                                    tc.Building[2] = false;
                                                    tc.Building[3] = false;
                                                    tc.Building[4] = false;
                                                    tribe.TownCenter[i] = tc;
                                                    Report("Starbase " + tc.Name + " deactivated");
                                                }
                                            }
                                        }
                                        peon.Live = 0;
                                        // A tribe at index SpAnz or above loses 10 sympathy toward
                                        // the shooter, but only while sympathy is above 10. So 11
                                        // becomes 1 and 10 stays 10. The player at SpNr - 1 is
                                        // told unless the stance is 5.
                                        if (o >= SpAnz && shot.spOwn >= 0)
                                        {
                                            var tyd = (DiplomacyTyp)tribe.Diplomacy[shot.spOwn];
                                            if (tyd.Sympathy > 10)
                                            {
                                                tyd.Sympathy = tyd.Sympathy - 10;
                                                tribe.Diplomacy[shot.spOwn] = tyd;
                                                if (tyd.Stance != 5 && shot.spOwn == SpNr - 1)
                                                    AddMsg("The " + tribe.TribeName + " blames you for a missing military ship.");
                                            }
                                        }
                                        if (peon.Leader >= 0)
                                        {
                                            var lt = (LeaderTyp)L[peon.Leader];
                                            // With survival pods the leader survives as an
                                            // astronaut and is unassigned but stays hired.
                                            // Look4NearestTCNr turns j and k into a tribe index
                                            // and a town center index for the escape message.
                                            if (tribe.bSurvivalPods)
                                            {
                                                { int j = peon.X; int k = peon.Y; AddAstronaut(j, k); PlayFightSound(j, k, RightOnsound); if (Look4NearestTCNr(ref j, ref k)) { var tri2 = (Tribe)TR[j]; var tc2 = (TC)tri2.TownCenter[k]; if (o == SpNr - 1) AddMsg(peon.Name + " destroyed. " + lt.Name + " did make his escape to " + tc2.Name + "."); } else if (o == SpNr - 1) AddMsg(peon.Name + " destroyed. " + lt.Name + " did make his escape."); } lt.bAssigned = false;
                                            }
                                            else
                                            {
                                                // Leader 38 is removed without being marked
                                                // eliminated. Any other leader is eliminated, hidden
                                                // and unhired.
                                                if (peon.Leader == 38)
                                                {
                                                    lt.bEliminated = false; lt.bExist = false;
                                                    if (o == SpNr - 1) AddMsg(peon.Name + " destroyed. " + lt.Name + " spades away.");
                                                }
                                                else
                                                {
                                                    if (o == SpNr - 1) if (peon.Leader == 0 || lt.Name.StartsWith("AstroMech")) AddMsg(peon.Name + " with " + lt.Name + " destroyed."); else { PlayFightSound(peon.X, peon.Y, Nosound); AddMsg(peon.Name + " destroyed. " + lt.Name + " died"); }
                                                    lt.bEliminated = true;
                                                }
                                                lt.bVisible = false; lt.bHired = false; lt.bAssigned = false;
                                            }
                                            // The leader is stored back before the peon drops its
                                            // reference.
                                            L[peon.Leader] = lt; peon.Leader = -1;
                                        }
                                        else
                                        {
                                            if (o == SpNr - 1) AddMsg(peon.Name + " destroyed");
                                            PlayFightSound(peon.X, peon.Y, Detonation1sound);
                                        }
                                        if (DETAIL > 1) Report("PeonDead:" + peon.Name);
                                        if (shot.spOwn >= 0 && shot.peOwn >= 0)
                                        {
                                            var shostr = (Tribe)TR[shot.spOwn];
                                            var asho = (Peon)shostr.P[shot.peOwn];
                                            // Drill rises on each kill. On the eleventh, it resets
                                            // and Veteran rises, up to 3, or up to 4 for a Warlord
                                            // tribe.
                                            if (((asho.Drill = asho.Drill + 1)) > 10)
                                            {
                                                asho.Drill = 0;
                                                int zz3 = 3; if (shostr.Warlord) zz3 = 4;
                                                if (asho.Veteran < zz3) asho.Veteran = asho.Veteran + 1;
                                                if (shot.spOwn == SpNr - 1) AddMsg("The crew of " + asho.Name + " advanced to " + CrewRank[asho.Veteran] + " level !");
                                            }
                                            // Destroying a peon of type 3 pays the shooting tribe
                                            // 50 BC.
                                            if (peon.Typ == 3) { shostr.BC = shostr.BC + 50; if (shot.spOwn == SpNr - 1) AddMsg("you get 50 BC by selling a captured freighters cargo."); }
                                            shostr.P[shot.peOwn] = asho;
                                            // Fame rises by 10 against a tribe with bAntarans,
                                            // otherwise by the victim's class. The score entry is
                                            // made only for shooters below SpAnz.
                                            if (tribe.bAntarans) { shostr.Fame = shostr.Fame + 10; if (shot.spOwn < SpAnz) AddScore(peon.X, peon.Y, 10, 99, 0); }
                                            else { shostr.Fame = shostr.Fame + pt.Class; if (shot.spOwn < SpAnz) AddScore(peon.X, peon.Y, pt.Class + 1, 99, 0); }
                                            if (asho.Leader >= 0)
                                            {
                                                var lt = (LeaderTyp)L[asho.Leader];
                                                // Experience rises by 10 + 20 × class, so a class 2
                                                // kill adds 50. Past 1000 the counter resets to 0
                                                // and the excess is lost.
                                                lt.RoundCtr = lt.RoundCtr + (10 + 20 * pt.Class);
                                                if (lt.RoundCtr > 1000)
                                                {
                                                    lt.RoundCtr = 0;
                                                    if (lt.Rank < 5)
                                                    {
                                                        lt.Rank = lt.Rank + 1;
                                                        // The leader is stored before LevelLeader and read
                                                        // back after it, so the changes LevelLeader stores
                                                        // in L are kept when it is written again below.
                                                        L[asho.Leader] = lt;
                                                        LevelLeader(asho.Leader);
                                                        if (shot.spOwn == SpNr - 1) AddMsg(lt.Name + " " + lt.Name2 + " gained a level");
                                                        lt = (LeaderTyp)L[asho.Leader];
                                                    }
                                                }
                                                L[asho.Leader] = lt;
                                            }
                                            // The shooting tribe is stored back so the drill, BC,
                                            // fame and peon changes are kept.
                                            TR[shot.spOwn] = shostr;
                                        }
                                    }
                                    if (DETAIL > 2) Report("TR" + o + "Peon" + p + "Shot" + s);
                                    // The hit peon and its tribe are stored back before they are
                                    // shown.
                                    tribe.P[p] = peon;
                                    TR[o] = tribe;
                                    ShowFightingPeon(o, p);
                                }
                            }
                        }
                    }
                }
            }
            // The shot is stored back on a hit or a miss, keeping its new position, len and bAP.
            S[s] = shot;
            return (destroyed);
        }
    }
}
