/*
 * Runs the per-tick behaviour of a tribe's units (peons) in combat, exploration, boarding,
 * transport and docking support, and draws a unit's board tile. Each method looks up the tribe in
 * TR and the unit in that tribe's P list by index, works on local copies, and stores them back
 * into the lists at the end, so any change meant to persist must be made on thisPeon/thisTribe
 * before those write-backs. FightPeon first lets MissileDefenseFire try point-defence fire. Only
 * if that did not fire does it try its own weapons against the unit named by EnemyTribe/EnemyPeon,
 * and failing that it recruits one idle ally. Explore lays out waypoints and sets Status 100,
 * ExplorePeon steers a unit along such a route, and StandStill is the shared "alive, arrived, no
 * waypoints left" test.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Media;
using System.Timers;



namespace Tribes
{
    public partial class ClientGUI1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Once the unit has arrived and has no waypoints left, this queues its rest position
        /// (ResX/ResY, set by Explore) and sets Status 1. Separately, it looks for the nearest
        /// bonus within the type's Horizont; if one is found and is not already the destination,
        /// the current destination is pushed onto WP and the bonus becomes DX/DY, so the route
        /// resumes after the detour.
        /// </summary>
        public void ExplorePeon(int s, int p)
        {
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];

            thisPeon.BoredCtr = 0;

            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            if ((thisPeon.DX == thisPeon.X) && (thisPeon.DY == thisPeon.Y) && (thisPeon.WP.Count == 0)){
                Point Waypoint;

                Waypoint = new Point(thisPeon.ResX, thisPeon.ResY);
                thisPeon.WP.Add(Waypoint);
                thisPeon.Status = 1;
                // The cockpit message appears only when s is the local player's tribe (SpNr - 1 ==
                // s), ListMode is 4 and PENR selects this unit; FightPeon repeats the same test.
                if (((SpNr - 1) == s) && (ListMode == 4) && (PENR == p)){
                    AddCockpitMessage("Exploration finished.");
                }
            }

            int nearx = thisPeon.X;
            int neary = thisPeon.Y;
            // nearx/neary start at the unit's own position and are passed by ref; when the call
            // returns true they hold the bonus position.
            if (Look4NearestBonus(ref nearx, ref neary, thisPeonTyp.Horizont)){
                // Without this check, a unit already heading for the bonus would push its own
                // destination onto WP every tick.
                if (!((nearx == thisPeon.DX) && (neary == thisPeon.DY))){
                    Point Waypoint;

                    Waypoint = new Point(thisPeon.DX, thisPeon.DY);
                    thisPeon.WP.Add(Waypoint);

                    thisPeon.DX = nearx;
                    thisPeon.DY = neary;
                }
            }

            // The local copies are stored back so the changes reach the shared TR list.
            thisTribe.P[p] = (Peon)thisPeon;
            TR[s] = (Tribe)thisTribe;
        }

        /// <summary>
        /// ShowSelectedPeon and ShowPeon both draw the same tile as the fighting view.
        /// </summary>
        public void ShowSelectedPeon(int s, int p)
        {
            ShowFightingPeon(s, p);
        }

        /// <summary>
        /// Sets only the Middle layer of the tile at the unit's position. The choice depends on
        /// whether the type is singular and, for non-singular units, on the tribe and on Bosconian
        /// mode.
        /// </summary>
        public void ShowFightingPeon(int s, int p)
        {
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            int x, y;

            x = thisPeon.X;
            y = thisPeon.Y;

            if (thisPeonTyp.bSingular){
                gameBoard[x, y].Middle = (TileIndex)thisPeonTyp.FightAnimation;

                // The BosconianBattleShip type swaps to damage frames at WalkAnimation + 10 once
                // StructuredRemained is at or below two thirds of its armour basis, and at
                // WalkAnimation + 20 at or below one third. The second test runs after the first,
                // so it wins when both hold.
                if (thisPeon.Typ == BosconianBattleShip){
                    int factor = 1;
                    if ((bool)thisPeonTyp.Extras[2]){
                        factor = 3;
                    }

                    // Integer maths divides before doubling: for a basis of 50 (factor 1), 50/3*2
                    // = 32 and 50/3 = 16. If Extras[2] sets factor 3, the basis triples, so 150
                    // gives 100 and 50.
                    if (thisPeon.StructuredRemained <= ((BaseArmor[thisPeonTyp.Class] * ArmorMultiplier[thisPeon.Armor]) * factor / 3 * 2)){
                        gameBoard[thisPeon.X, thisPeon.Y].Middle = (TileIndex)(thisPeonTyp.WalkAnimation + 10);
                    }

                    if (thisPeon.StructuredRemained <= ((BaseArmor[thisPeonTyp.Class] * ArmorMultiplier[thisPeon.Armor]) * factor / 3)){
                        gameBoard[thisPeon.X, thisPeon.Y].Middle = (TileIndex)(thisPeonTyp.WalkAnimation + 20);
                    }
                }
            }else{
                // Pirate units of type 0–4 in Bosconian mode take their tile from the
                // BosconianStandardShip table. All other non-singular units use FightAnimation
                // offset by BannerColor.
                if (thisTribe.bPirates && bBosconian && thisPeon.Typ < 5){
                    gameBoard[x, y].Middle = (TileIndex)BosconianStandardShip[thisPeon.Typ]; //Bosconian
                }else{
                    gameBoard[x, y].Middle = (TileIndex)(thisPeonTyp.FightAnimation + thisPeon.BannerColor);
                }
            }
        }

        public void ShowPeon(int s, int p)
        {
            ShowFightingPeon(s, p);
        }

        /// <summary>
        /// Works in two phases and returns true only when the second phase fired a mounted weapon.
        /// FightPeon treats that as this unit's shot for the tick.
        /// </summary>
        public bool MissileDefenseFire(int s, int p)
        {
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            bool bFireOnMissile = false;

            // First phase, for types with Extras[19]: every live enemy missile, fighter or torpedo
            // shot within a 4-tile box sets MissileWarning to 5, plays a sound and spawns shot
            // type 58 aimed at entry i of S with range 3. This phase leaves bFireOnMissile false,
            // so it can fire once per threat and never blocks the second phase.
            if ((bool)thisPeonTyp.Extras[19]){
                for (int i = 0; i < S.Count; i++){
                    Shot thisShot = (Shot)S[i];
                    ShotTyp thisShotTyp = (ShotTyp)STyp[thisShot.Typ];
                    WeaponTyp thisWeaponTyp = (WeaponTyp)WT[thisShotTyp.wTyp];

                    if ((thisShot.spOwn != s) && (thisShot.len > 0)){
                        if (thisWeaponTyp.bMissile || thisWeaponTyp.bFighter || thisWeaponTyp.bTorpedo){
                            if ((thisPeon.X >= thisShot.x - 4) && (thisPeon.X <= thisShot.x + 4) && (thisPeon.Y >= thisShot.y - 4) && (thisPeon.Y <= thisShot.y + 4)){
                                thisPeon.MissileWarning = 5;
                                PlayFightSound(thisPeon.X, thisPeon.Y, thisWeaponTyp.AttackSound);
                                NewShot(58, thisPeon.X, thisPeon.Y, i, 0, 3, false, s, p, 1, false, true);
                            }
                        }
                    }
                }
            }

            // Picks the loaded (Reload <= 0), non-heavy-mount cannon, beam or anti-missile weapon
            // with the longest Range. The test uses strict >, so on equal ranges the first weapon
            // wins, and a weapon with Range 0 is never picked because bestrange starts at 0.
            int wnr = -1;
            int bestrange = 0;

            for (int i = 0; i < thisPeon.Weapon.Count; i++){
                Weapon thisWeapon = (Weapon)thisPeon.Weapon[i];
                WeaponTyp thisWeaponTyp = (WeaponTyp)WT[thisWeapon.wTyp];
                if (thisWeaponTyp.bCannon || thisWeaponTyp.bBeam || thisWeaponTyp.bAntiMissile){
                    if (!thisWeapon.bHeavyMount && (thisWeapon.Reload <= 0) && (thisWeapon.Range > bestrange)){
                        bestrange = thisWeapon.Range;
                        wnr = i;
                    }
                }
            }

            if (wnr >= 0){
                Weapon thisWeapon = (Weapon)thisPeon.Weapon[wnr];
                WeaponTyp thisWeaponTyp = (WeaponTyp)WT[thisWeapon.wTyp];

                if (!bFireOnMissile){
                    // Scans S in order and stops at the first enemy threat the chosen weapon
                    // actually fires on. A threat outside the arc does not stop the scan, so a
                    // later shot can still be engaged.
                    for (int i = 0; (i < S.Count) && (bFireOnMissile == false); i++){
                        Shot thisShot = (Shot)S[i];
                        ShotTyp thisShotTyp = (ShotTyp)STyp[thisShot.Typ];
                        WeaponTyp thisShotWeaponTyp = (WeaponTyp)WT[thisShotTyp.wTyp];

                        if (thisShot.spOwn != s){
                            // Missiles always count as threats; fighters count only when the
                            // chosen weapon is not anti-missile.
                            if (thisShotWeaponTyp.bMissile || ((thisShotWeaponTyp.bFighter) && !thisWeaponTyp.bAntiMissile)){
                                // Reach is a square box of half-width Range around the shot, so
                                // diagonal reach is the same as straight reach.
                                if ((thisShot.len > 0) &&
                                    (thisPeon.X >= (thisShot.x - thisWeapon.Range)) &&
                                    (thisPeon.X <= (thisShot.x + thisWeapon.Range)) &&
                                    (thisPeon.Y >= (thisShot.y - thisWeapon.Range)) &&
                                    (thisPeon.Y <= (thisShot.y + thisWeapon.Range))){
                                    thisPeon.MissileWarning = 20;
                                    int d = GetDir(thisPeon.X, thisPeon.Y, thisShot.x, thisShot.y);
                                    bool bInArc = true;

                                    // When GetDir returns a negative value, the arc test is
                                    // skipped and bInArc stays true.
                                    if (d >= 0){
                                        // The angle is the absolute difference from the ship's
                                        // heading, folded to 0..pi. Arc 0 covers under 45° (front), 1 under 90°, 2
                                        // over 135° (rear), 3 over 90°, and any other arc value
                                        // fires all round. These limits differ from the ones
                                        // FightPeon uses for arcs 1 and 3.
                                        float angle = Math.Abs(dirz[d] - thisPeon.Angle);
                                        if (angle > Math.PI) angle = (float)(2.0 * Math.PI - angle);
                                        bInArc = false;
                                        switch (thisWeapon.Arc)
                                        {
                                            case 0: if (angle < (float)Math.PI / 4) bInArc = true; break;
                                            case 1: if (angle < (float)Math.PI / 2) bInArc = true; break;
                                            case 2: if (angle > (float)Math.PI - ((float)Math.PI / 4)) bInArc = true; break;
                                            case 3: if (angle > (float)Math.PI / 2) bInArc = true; break;
                                            default: bInArc = true; break;
                                        }
                                    }

                                    if (bInArc){
                                        int mod = 1;
                                        // Tribes with Extras[26] reload in half the time:
                                        // MaxReload 10 becomes 5.
                                        if ((bool)thisTribe.Extras[26]){
                                            mod = 2;
                                        }

                                        // A bAF weapon sets Reload only on every third shot:
                                        // Reload2 counts 1, 2, 3, and on reaching 3 it resets to 0
                                        // and the reload starts.
                                        if (thisWeapon.bAF){
                                            if (++thisWeapon.Reload2 > 2){
                                                thisWeapon.Reload2 = 0;
                                                thisWeapon.Reload = thisWeaponTyp.MaxReload / mod;
                                            }
                                        }else{
                                            thisWeapon.Reload = thisWeaponTyp.MaxReload / mod;
                                        }

                                        thisPeon.Animation = thisPeonTyp.FightAnimation;
                                        thisPeon.AnimationCtr = 0;

                                        if (thisWeapon.Range > 0){
                                            PlayFightSound(thisPeon.X, thisPeon.Y, thisWeaponTyp.AttackSound);
                                            // An anti-missile weapon passes the shot index i as
                                            // its target. Any other weapon aims at the shot's
                                            // current x/y and passes along all of its modifier
                                            // flags.
                                            if (thisWeaponTyp.bAntiMissile){
                                                NewShot(thisWeapon.Typ, thisPeon.X, thisPeon.Y, i, 0, thisWeapon.Range, false, s, p, thisWeapon.Amount, false, true);
                                            }else{
                                                NewShot(thisWeapon.Typ, thisPeon.X, thisPeon.Y, thisShot.x, thisShot.y, thisWeapon.Range, false, s, p, thisWeapon.Amount,
                                                        false, false, thisWeapon.bPD, thisWeapon.bCO, thisWeapon.bAP, thisWeapon.bSP, thisWeapon.bNR, thisWeapon.bAF, thisWeapon.bEN, thisWeapon.bArmored,
                                                        thisWeapon.bECCM, thisWeapon.bEG, thisWeapon.bFast, thisWeapon.bMIRV, thisWeapon.bOverloaded);
                                            }
                                        }

                                        bFireOnMissile = true;
                                        // The weapon is stored back only when it fired; the
                                        // updated MissileWarning is stored with the unit below.
                                        thisPeon.Weapon[wnr] = thisWeapon;
                                    }else{
                                        if (DETAIL > 2) Report("Mis not in arc:" + thisPeon.Name + " " + thisWeaponTyp.Name);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            thisTribe.P[p] = (Peon)thisPeon;

            return bFireOnMissile;
        }

        /// <summary>
        /// One combat tick for unit p of tribe s against its stored enemy. It runs point defence,
        /// then tries the first weapon that can fire, then tries to call an ally. When the target
        /// is dead, it resets the unit and searches for a new enemy.
        /// </summary>
        public void FightPeon(int s, int p)
        {
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            thisPeon.BoredCtr = 0;
            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            // Stale enemy indices make the method return without touching any state.
            if (thisPeon.EnemyTribe >= TR.Count){
                return;
            }

            Tribe enemyTribe = (Tribe)TR[thisPeon.EnemyTribe];

            if (thisPeon.EnemyPeon >= enemyTribe.P.Count){
                return;
            }

            Peon enemyPeon = (Peon)enemyTribe.P[thisPeon.EnemyPeon];

            // A dead target sets Status 1 here; the else branch at the end then clears targeting
            // and finds a new enemy.
            if (enemyPeon.Live <= 0){
                thisPeon.Status = 1;
            }

            PeonTyp enemyPeonTyp = (PeonTyp)PT[enemyPeon.Typ];
            // When point defence fired, bFired starts out true, so both the weapon loop and the
            // assist search do nothing this tick.
            bool bFired = MissileDefenseFire(s, p);

            if (enemyPeon.Live > 0){
                // A targeted unit keeps the flag only while the enemy is within the scan horizon.
                // For example, Horizont 5 + BaseScanRange 2 + Bonus 2 (Extras[1]) + Navigator 1 +
                // SubSpaceLevel 0 = 10: an enemy 10 tiles off on either axis stays targeted, while
                // one 11 tiles off clears it.
                if (thisPeon.targeted){
                    int Bonus = 0;
                    if ((bool)thisPeonTyp.Extras[1]){
                        Bonus = 2;
                    }
                    if (thisPeon.Leader >= 0)
                    {
                        LeaderTyp thisLeaderTyp = (LeaderTyp)L[thisPeon.Leader];
                        Bonus += thisLeaderTyp.Navigator;
                    }
                    int newhor = thisPeonTyp.Horizont + thisTribe.BaseScanRange + Bonus + SubSpaceLevel;
                    if ((thisPeon.X >= enemyPeon.X - newhor) && (thisPeon.X <= enemyPeon.X + newhor) && (thisPeon.Y >= enemyPeon.Y - newhor) && (thisPeon.Y <= enemyPeon.Y + newhor)){
                        thisPeon.targeted = true;
                    }else{
                        thisPeon.targeted = false;
                    }
                }
                
                // Tries each weapon in order until one fires; every unfired weapon repeats the
                // facing, range and out-of-range steps below.
                for (int w = 0; w < thisPeon.Weapon.Count; w++)
                {
                    if (!bFired)
                    {
                        Weapon thisWeapon = (Weapon)thisPeon.Weapon[w];
                        WeaponTyp thisWeaponTyp = (WeaponTyp)WT[thisWeapon.wTyp];
                        thisPeon.BoredCtr = 0;
                        // The unit turns toward the enemy only while standing still, so a moving
                        // unit keeps its heading for the arc test.
                        int d = GetDir(thisPeon.X, thisPeon.Y, enemyPeon.X, enemyPeon.Y);
                        if ((d >= 0) && StandStill(s, p))
                        {
                            thisPeon.Dir = d;
                        }
                        int realRange = thisWeapon.Range;
                        // Types with Extras[28] add half the range to beams, using integer
                        // division: Range 6 gives 9 and Range 5 gives 7.
                        if ((bool)thisPeonTyp.Extras[28] && thisWeaponTyp.bBeam){
                            realRange += (thisWeapon.Range / 2);
                        }
                        if ((thisPeon.X >= (enemyPeon.X - realRange)) && (thisPeon.X <= (enemyPeon.X + realRange)) &&
                            (thisPeon.Y >= (enemyPeon.Y - realRange)) && (thisPeon.Y <= (enemyPeon.Y + realRange))
                        )
                        {
                            // Records where and in which Round the tribe last fought.
                            thisTribe.Battletx = thisPeon.X;
                            thisTribe.Battlety = thisPeon.Y;
                            thisTribe.BattleRound = Round;

                            float angle = 0;
                            // With d < 0 the angle stays 0, so arcs 0 and 1 and the default still
                            // fire, but arcs 2 and 3 do not.
                            if (d >= 0){
                                angle = Math.Abs(dirz[d] - thisPeon.Angle);
                                if (angle > Math.PI) angle = (float)(2.0 * Math.PI - angle);
                            }

                            bool bInArc = false;

                            // Arc 0 covers under 45° (front), 1 under 135°, 2 over 135° (rear), 3
                            // over 45°, and any other value fires all round.
                            switch (thisWeapon.Arc)
                            {
                                case 0: if (angle < (float)Math.PI / 4) { bInArc = true; } break;
                                case 1: if (angle < (float)Math.PI * 3 / 4) { bInArc = true; } break;
                                case 2: if (angle > (float)Math.PI - ((float)Math.PI / 4)) { bInArc = true; } break;
                                case 3: if (angle > (float)Math.PI / 4) { bInArc = true; } break;
                                default: bInArc = true; break;
                            }

                            if (thisWeapon.Reload <= 0)
                            {
                                // Bombs and anti-missile weapons never fire from here, and neither
                                // does a weapon with bDisabled set.
                                if (bInArc && !thisWeaponTyp.bBomb && !thisWeaponTyp.bAntiMissile && !thisWeapon.bDisabled)
                                {
                                    int mod = 1;
                                    if ((bool)thisTribe.Extras[26]) mod = 2;

                                    if (thisWeapon.bAF){
                                        if (++thisWeapon.Reload2 > 2){
                                            thisWeapon.Reload2 = 0;
                                            thisWeapon.Reload = thisWeaponTyp.MaxReload / mod;
                                        }
                                    }else if ((bool)thisPeonTyp.Extras[21]){
                                        if (++thisWeapon.Reload2 > 1){
                                            thisWeapon.Reload2 = 0;
                                            thisWeapon.Reload = thisWeaponTyp.MaxReload * 2 / mod;
                                        }
                                    }else{
                                        thisWeapon.Reload = thisWeaponTyp.MaxReload / mod;
                                    }

                                    thisPeon.Animation = thisPeonTyp.FightAnimation;
                                    thisPeon.AnimationCtr = 0;

                                    // A Range 0 weapon still takes its reload and counts as having
                                    // fired, but creates no shot.
                                    if (thisWeapon.Range > 0){
                                        if (DETAIL > 1) Report(thisPeon.Name + " shots " + enemyPeon.Name);

                                        // The shot targets the enemy by tribe and unit index with
                                        // realRange, so the extended beam range applies to the
                                        // shot as well.
                                        NewShot(thisWeapon.Typ, thisPeon.X, thisPeon.Y, thisPeon.EnemyTribe, thisPeon.EnemyPeon, realRange, true, s, p, thisWeapon.Amount, false, false,
                                                thisWeapon.bPD, thisWeapon.bCO, thisWeapon.bAP, thisWeapon.bSP, thisWeapon.bNR, thisWeapon.bAF, thisWeapon.bEN, thisWeapon.bArmored,
                                                thisWeapon.bECCM, thisWeapon.bEG, thisWeapon.bFast, thisWeapon.bMIRV, thisWeapon.bOverloaded);
                                        PlayFightSound(thisPeon.X, thisPeon.Y, thisWeaponTyp.AttackSound);
                                        // Each missile shot takes one from MissilesNow; nothing
                                        // here checks that the count is above zero.
                                        if (thisWeaponTyp.bMissile){
                                            thisWeapon.MissilesNow = thisWeapon.MissilesNow - 1;
                                        }
                                    }
                                    bFired = true;
                                    thisPeon.Weapon[w] = thisWeapon;

                                    // A target with Stance > 0 that stands still fights back. It
                                    // keeps its previous status in OldStatus unless it is already
                                    // at 101, and unless its status is 101 or 102 it switches to
                                    // 101 with the shooter as its enemy.
                                    if (enemyPeon.Stance > 0){
                                        if ((enemyPeon.X == enemyPeon.DX) && (enemyPeon.Y == enemyPeon.DY) && (enemyPeon.WP.Count == 0)){
                                            if (enemyPeon.Status != 101){
                                                enemyPeon.OldStatus = enemyPeon.Status;
                                            }
                                            if ((enemyPeon.Status != 101) && (enemyPeon.Status != 102)){
                                                enemyPeon.Status = 101;
                                                enemyPeon.EnemyTribe = s;
                                                enemyPeon.EnemyPeon = p;
                                            }
                                        }
                                    }else{
                                        // A target with Stance 0 and engines sets Status 1 and
                                        // heads for one tile right and one tile up of the nearest
                                        // TC of its own tribe. The bMarine flag comes from the
                                        // attacker's type.
                                        if (enemyPeonTyp.Engines > 0){
                                            enemyPeon.Status = 1;
                                            int nearx = enemyPeon.X;
                                            int neary = enemyPeon.Y;
                                            if (Look4NearestTC(thisPeon.EnemyTribe, ref nearx, ref neary, thisPeonTyp.bMarine)){
                                                enemyPeon.DX = nearx + 1;
                                                enemyPeon.DY = neary - 1;
                                            }
                                        }
                                    }

                                    // The enemy's tribe is stored back at once, because this
                                    // method never reloads it.
                                    enemyTribe.P[thisPeon.EnemyPeon] = enemyPeon;
                                    TR[thisPeon.EnemyTribe] = enemyTribe;
                                }
                            }
                        }else{
                            // When out of range and standing still, a unit with Stance > 1 and
                            // engines chases the enemy while it is InRange and otherwise drops to
                            // Status 1. A unit with lower stance gives up.
                            if (StandStill(s, p)){
                                if (thisPeon.Stance > 1){
                                    if (thisPeonTyp.Engines > 0){
                                        if (enemyPeon.Live > 0){
                                            if (InRange(s, p, enemyPeon.X, enemyPeon.Y)){
                                                thisPeon.DX = enemyPeon.X;
                                                thisPeon.DY = enemyPeon.Y;
                                            }else{
                                                thisPeon.Status = 1;
                                            }
                                        }else{
                                            thisPeon.Status = 1;
                                            // Stance 2 units also head back to their rest
                                            // position.
                                            if (thisPeon.Stance == 2){
                                                thisPeon.DX = thisPeon.ResX;
                                                thisPeon.DY = thisPeon.ResY;
                                            }
                                        }
                                    }
                                }else{
                                    thisPeon.Status = 1;
                                }
                            }
                        }
                    }
                }

                // When nothing fired, this recruits the first other unit that is at Status 1, has
                // Stance 1 and is not targeted, and is within this unit's scan horizon. The ally
                // copies this unit's Status and enemy.
                if (!bFired){
                    for (int i = 0; i < thisTribe.P.Count; i++){
                        if ((p != i) && !bFired){
                            Peon thisOtherPeon = (Peon)thisTribe.P[i];

                            if ((thisOtherPeon.Status == 1) && (thisOtherPeon.Stance == 1) && !thisOtherPeon.targeted){
                                int Bonus = 0;
                                if ((bool)thisPeonTyp.Extras[1]) Bonus = 2;
                                if (thisOtherPeon.Leader >= 0)
                                {
                                    LeaderTyp thisLeaderTyp = (LeaderTyp)L[thisOtherPeon.Leader];
                                    Bonus += thisLeaderTyp.Navigator;
                                }
                                // The horizon uses this unit's type and Extras[1] but the ally's
                                // leader Navigator.
                                int newhor = thisPeonTyp.Horizont + thisTribe.BaseScanRange + Bonus + SubSpaceLevel;

                                if ((thisPeon.X >= (thisOtherPeon.X - newhor)) && (thisPeon.X <= (thisOtherPeon.X + newhor)) &&
                                    (thisPeon.Y >= (thisOtherPeon.Y - newhor)) && (thisPeon.Y <= (thisOtherPeon.Y + newhor))){
                                    thisOtherPeon.Status = thisPeon.Status;
                                    thisOtherPeon.EnemyTribe = thisPeon.EnemyTribe;
                                    thisOtherPeon.EnemyPeon = thisPeon.EnemyPeon;
                                    thisTribe.P[i] = thisOtherPeon;
                                    if (((SpNr - 1) == s) && (ListMode == 4) && (PENR == i)){
                                        AddCockpitMessage("Assisting " + thisOtherPeon.Name + " on target " + enemyPeon.Name + ".");
                                    }
                                    if (((SpNr - 1) == s) && (ListMode == 4) && (PENR == p)){
                                        AddCockpitMessage("calling " + thisOtherPeon.Name + " assist on target " + enemyPeon.Name + ".");
                                    }
                                    // Setting bFired ends the search, so each tick recruits at
                                    // most one ally.
                                    bFired = true;
                                }
                            }
                        }
                    }
                }

                thisTribe.P[p] = thisPeon;
                TR[s] = thisTribe;
            }else{
                if (((SpNr - 1) == s) && (ListMode == 4) && (PENR == p)){
                    AddCockpitMessage("Target " + enemyPeon.Name + " destroyed.");
                }
                thisPeon.Status = 1;
                thisPeon.targeted = false;
                // The unit is stored back before Look4NearestEnemy, which reads it from TR by
                // index and would otherwise see the old status.
                thisTribe.P[p] = thisPeon;
                TR[s] = thisTribe;
                Look4NearestEnemy(s, p);
            }
        }

        /// <summary>
        /// Returns true only when x2,y2 equals x1,y1 offset by one of the eight dirx/diry steps.
        /// </summary>
        public bool CloseBy(int x1, int y1, int x2, int y2)
        {
            bool back = false;
            for (int j = 0; j < 8; j++){
                if ((x1 + dirx[j]) == x2 && (y1 + diry[j]) == y2){
                    back = true;
                }
            }
            return back;
        }

        /// <summary>
        /// Expects EnemyTribe/EnemyPeon to be valid indices, since there is no bounds check here.
        /// Once adjacent to a live target that has free boarding capacity, the unit leaves the
        /// board and takes Status 107.
        /// </summary>
        public void BoardingPeon(int s, int p){
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];

            thisPeon.BoredCtr = 0;
            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            Tribe enemyTribe = (Tribe)TR[thisPeon.EnemyTribe];
            Peon enemyPeon = (Peon)enemyTribe.P[thisPeon.EnemyPeon];
            PeonTyp enemyPeonTyp = (PeonTyp)PT[enemyPeon.Typ];

            // A dead or full target (OnBoard at MaxOnBoard) makes the unit give up with Status 1.
            if ((enemyPeon.Live > 0) && (enemyPeon.OnBoard < enemyPeonTyp.MaxOnBoard)){
                if (CloseBy(thisPeon.X, thisPeon.Y, enemyPeon.X, enemyPeon.Y)){
                    // Both tile layers are cleared because the boarded unit is no longer drawn at
                    // its old position.
                    gameBoard[thisPeon.X, thisPeon.Y].Middle = TileIndex.None;
                    gameBoard[thisPeon.X, thisPeon.Y].Foreground = TileIndex.None;
                    thisPeon.Status = 107;
                    enemyPeon.OnBoard = enemyPeon.OnBoard + 1;
                    enemyTribe.P[thisPeon.EnemyPeon] = enemyPeon;
                }else{
                    // When not yet adjacent, the unit moves toward the target's current position;
                    // the next call checks again.
                    thisPeon.DX = enemyPeon.X;
                    thisPeon.DY = enemyPeon.Y;
                }
            }else{
                thisPeon.Status = 1;
            }
            thisTribe.P[p] = thisPeon;
            TR[s] = thisTribe;
        }

        /// <summary>
        /// Keeps a carried unit at the same coordinates as its carrier, which is stored as its
        /// enemy. If the carrier is dead, the carried unit's Live is set to 0.
        /// </summary>
        public void TransportPeon(int s, int p){
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            thisPeon.BoredCtr = 0;

            Tribe enemyTribe = (Tribe)TR[thisPeon.EnemyTribe];
            Peon enemyPeon = (Peon)enemyTribe.P[thisPeon.EnemyPeon];

            if (enemyPeon.Live > 0){
                thisPeon.X = enemyPeon.X;
                thisPeon.Y = enemyPeon.Y;
            }else{
                thisPeon.Live = 0;
            }
            thisTribe.P[p] = thisPeon;
            TR[s] = thisTribe;
        }

        /// <summary>
        /// Adds one marine per call to every unit of tribe s inside the square of half-width h
        /// around x,y, up to a limit that depends on its class.
        /// </summary>
        public void IncreaseMarines(int s, int x, int y, int h){
            Tribe thisTribe = (Tribe)TR[s];

            for (int i = 0; i < thisTribe.P.Count; i++){
                Peon thisPeon = (Peon)thisTribe.P[i];
                if ((thisPeon.X >= (x - h)) && (thisPeon.X <= (x + h)) && (thisPeon.Y >= (y - h)) && (thisPeon.Y <= (y + h))){
                    PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

                    int MaxMarines = 0;

                    // Classes outside 0–5 leave MaxMarines at 0, so such units never gain marines.
                    switch (thisPeonTyp.Class)
                    {
                        case 0: MaxMarines = 5; break;
                        case 1: MaxMarines = 8; break;
                        case 2: MaxMarines = 12; break;
                        case 3: MaxMarines = 20; break;
                        case 4: MaxMarines = 30; break;
                        case 5: MaxMarines = 50; break;
                    }
                    // Extras[15] doubles the limit: class 2 goes from 12 to 24.
                    if ((bool)thisPeonTyp.Extras[15]){
                        MaxMarines *= 2;
                    }
                    if (thisPeon.Marines < MaxMarines){
                        // The report fires only on the increment that reaches the limit exactly.
                        if (++thisPeon.Marines == MaxMarines){
                            Report(thisPeon.Name + " Marines filled up");
                        }
                        // FillingUpCrew is set to 10 each time a marine is added.
                        thisPeon.FillingUpCrew = 10;
                    }
                    thisTribe.P[i] = thisPeon;
                }
            }
            TR[s] = thisTribe;
        }

        /// <summary>
        /// Sets Close2StarBase to 15 for every unit of tribe s in the square of half-width h around
        /// x,y; units outside the square are not touched.
        /// </summary>
        public void HangarRepair(int s, int x, int y, int h){
            Tribe thisTribe = (Tribe)TR[s];

            for (int i = 0; i < thisTribe.P.Count; i++){
                Peon thisPeon = (Peon)thisTribe.P[i];
                if ((thisPeon.X >= (x - h)) && (thisPeon.X <= (x + h)) && (thisPeon.Y >= (y - h)) && (thisPeon.Y <= (y + h))){
					thisPeon.Close2StarBase = 15;
                    thisTribe.P[i] = thisPeon;
                }
            }
            TR[s] = thisTribe;
        }

        /// <summary>
        /// Resets destination and rest position to the current tile, clears WP and queues
        /// exploration waypoints, then sets Status 100. The waypoints take the unit out and then
        /// back to its rest position.
        /// </summary>
        public void Explore(int s, int p)
        {
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            thisPeon.DX = thisPeon.X;
            thisPeon.DY = thisPeon.Y;
            thisPeon.ResX = thisPeon.X;
            thisPeon.ResY = thisPeon.Y;
            thisPeon.WP.Clear();

            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            // Rings start at d = 8 and grow by 4 up to twice FuelRange; each ring tries all eight
            // directions. The step is (Horizont/2 - 1) * d, subtracted, so points lie opposite
            // dirx/diry. For example, Horizont 6 and FuelRange 6 give rings d = 8 and 12 at 16 and
            // 24 tiles, with at most 16 waypoints.
            for (int d = 8; d <= (thisTribe.FuelRange * 2); d += 4){
                for (int j = 0; j < 8; j++){
                    int newx = thisPeon.X - ((((int)(thisPeonTyp.Horizont / 2)) - 1) * dirx[j] * d);
                    int newy = thisPeon.Y - ((((int)(thisPeonTyp.Horizont / 2)) - 1) * diry[j] * d);
                    // Only InRange points are queued, so DX/DY ends at the last accepted point, or
                    // at the start tile if none is accepted.
                    if (InRange(s, p, newx, newy)){
                        Point Waypoint;

                        Waypoint = new Point(newx, newy);
                        thisPeon.WP.Add(Waypoint);

                        thisPeon.DX = newx;
                        thisPeon.DY = newy;
                    }
                }
            }

            thisPeon.Status = 100;

            thisTribe.P[p] = (Peon)thisPeon;
        }
        
        /// <summary>
        /// Only for a live unit that has arrived and has no waypoints, this queues eight waypoints
        /// around its star and sets Status 1.
        /// </summary>
        public void Orbit(int s, int p){
            Tribe thisTribe = (Tribe)TR[s];
            Peon thisPeon = (Peon)thisTribe.P[p];
            PeonTyp thisPeonTyp = (PeonTyp)PT[thisPeon.Typ];

            if ((thisPeon.Live > 0) && (thisPeon.DX == thisPeon.X) && (thisPeon.DY == thisPeon.Y) && (thisPeon.WP.Count == 0)){
                GalaxyStruct thisGalaxy = (GalaxyStruct)Universe.Galaxy[thisPeon.g];
                StarStruct thisStar = (StarStruct)thisGalaxy.Star[thisPeon.s];
                PlanetStruct thisPlanet = (PlanetStruct)thisStar.Planet[thisPeon.p];

                for (int d = 0; d < 8; d++)
                {
                    Point Waypoint;

                    // Each waypoint lies 6 tiles from the star's X/Y in one of the eight dirx/diry
                    // directions, in table order.
                    Waypoint = new Point(thisStar.X + (dirx[d] * 6), thisStar.Y + (diry[d] * 6));

                    thisPeon.WP.Add(Waypoint);
                }
                thisPeon.Status = 1;
                thisTribe.P[p] = thisPeon;
                if (DETAIL > 1) Report(thisPeon.Name + " of " + thisTribe.TribeName + " in Orbit of " + thisStar.Name);
                TR[s] = thisTribe;
            }
        }

		/// <summary>
		/// True only for a live unit that is at its destination with an empty waypoint list.
		/// FightPeon uses it to decide facing and chasing.
		/// </summary>
		public bool StandStill(int s, int p){
			bool back = false;
			Tribe thisTribe = (Tribe)TR[s];
			Peon thisPeon = (Peon)thisTribe.P[p];

			if (thisPeon.Live > 0 && thisPeon.DX == thisPeon.X && thisPeon.DY == thisPeon.Y && thisPeon.WP.Count == 0)
			{
				back = true;
			}

			return back;
		}
    }
}
