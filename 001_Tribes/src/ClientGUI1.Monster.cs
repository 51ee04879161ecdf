/*
 * Runs the per-round behaviour of two kinds of monster entities held in the list T. Each method
 * reads one entry, changes it and writes it back with T[t] = …. The index t is added to Round so
 * that periodic actions of different monsters fall on different rounds. While Amount is above 5 a
 * monster is active: it hunts enemy ships (Look4NearestPeon) and town centres (Look4EnemyTC),
 * deals damage, fires shots through NewShot, refills Amount at its home star and moves. Once
 * Amount is 5 or less it only counts down to 0 and draws fading tiles. Both methods share
 * gameBoard's Middle layer for drawing. When the attacked tribe index equals SpNr - 1 they record
 * the target in Hunttx, Huntty and HuntRound.
 */
namespace Tribes {
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ClientGUI1 : Form {

        /// <summary>
        /// Updates the four-tile monster T[t] for one round. Its footprint is the tiles at offsets
        /// (0,0), (1,1), (2,-2) and (3,-1) from (X, Y). Those indices are only valid if X is at
        /// least 0 and at most board width minus 4, and Y is from 2 up to board height minus 2.
        /// Amount above 5 means active, 1 to 5 means fading, and 0 means the method does nothing.
        /// </summary>
        private void TOSMonster2(int t) {
            int num17;
            // The type entry gives AmountMax, ShotTyp and AnimationStart, which the active branch
            // uses for refilling, shooting and drawing.
            Thing item = (Thing)this.T[t];
            ThingTyp typ = (ThingTyp)this.TT[item.Typ];
            if (item.Amount > 5) {
                // The home star is looked up from the monster's g and s. Its position is where the
                // monster refills, and for a monster that is not travelling it is also the origin
                // for aiming.
                GalaxyStruct struct2 = (GalaxyStruct)this.Universe.Galaxy[item.g];
                StarStruct struct3 = (StarStruct)struct2.Star[item.s];
                int num18 = -1;
                int dirX = 0;
                int dirY = 0;
                int num11 = item.X;
                int num12 = item.Y;
                // The search starts four tiles down-right of the monster. On success
                // Look4NearestPeon replaces num13 with a tribe index and num14 with a ship index,
                // which are used as TR[num13] and tribe.P[num14].
                int num13 = num11 + 4;
                int num14 = num12 + 4;
                // The search radius grows with the universe: for Size 3 it is 10 + 6 = 16.
                int num19 = 10 + (this.Universe.Size * 2);
                // Set when the monster fires or splits this round, which stops it from moving at
                // the end of the method.
                bool flag = false;
                if (this.Look4NearestPeon(item.Friend - 1, ref num13, ref num14, num19)) {
                    if (this.DETAIL > 0) {
                        this.Report("Monster Aggro Ship " + num11 + " " + num12);
                    }
                    Tribe tribe = (Tribe)this.TR[num13];
                    Peon peon = (Peon)tribe.P[num14];
                    PeonTyp typ2 = (PeonTyp)this.PT[peon.Typ];
                    // A travelling monster aims from its own position. A resident one aims from
                    // its home star to the ship. GetDir returns a negative value when it gives no
                    // direction, and then dirX and dirY stay 0.
                    if (item.bTravelling) {
                        num18 = this.GetDir(item.X, item.Y, peon.X, peon.Y);
                        if (num18 >= 0) {
                            dirX = this.dirx[num18];
                            dirY = this.diry[num18];
                        }
                    }
                    else {
                        num18 = this.GetDir(struct3.X, struct3.Y, peon.X, peon.Y);
                        if (num18 >= 0) {
                            dirX = this.dirx[num18];
                            dirY = this.diry[num18];
                        }
                    }
                    // Melee happens only when the tile one step ahead is close to the ship, as
                    // judged by CloseBy.
                    if (this.CloseBy(item.X + dirX, item.Y + dirY, peon.X, peon.Y)) {
                        if (num13 == (this.SpNr - 1)) {
                            this.Hunttx = peon.X;
                            this.Huntty = peon.Y;
                            this.HuntRound = this.Round;
                        }
                        // Damage is a fixed 50 per hit. Armour absorbs it first and any excess
                        // goes to structure. With ArmorRemained 30 and StructuredRemained 100,
                        // structure becomes 100 - 50 + 30 = 80 and armour becomes 0.
                        int num20 = 50;
                        this.AddScore(item.X, item.Y, num20, 0, 0);
                        if (peon.ArmorRemained > 0) {
                            if (peon.ArmorRemained > num20) {
                                peon.ArmorRemained -= num20;
                            }
                            else {
                                peon.StructuredRemained = (peon.StructuredRemained - num20) + peon.ArmorRemained;
                                peon.ArmorRemained = 0;
                            }
                        }
                        else {
                            peon.StructuredRemained -= num20;
                        }
                        // A ship whose structure reaches 0 or below is marked dead. If its type
                        // has no engines, every town centre of the same tribe on the same galaxy,
                        // star and planet loses Building slots 2 to 4 and is reported deactivated.
                        if (peon.StructuredRemained <= 0) {
                            peon.Live = 0;
                            if (typ2.Engines == 0) {
                                int num21 = tribe.TownCenter.Count - 1;
                                for (num17 = 0; num17 <= num21; num17++) {
                                    TC tc = (TC)tribe.TownCenter[num17];
                                    if ((tc.g == peon.g) && (tc.s == peon.s) && (tc.p == peon.p)) {
                                        tc.Building[2] = false;
                                        tc.Building[3] = false;
                                        tc.Building[4] = false;
                                        tribe.TownCenter[num17] = tc;
                                        this.Report("Starbase " + tc.Name + " deactivated");
                                    }
                                }
                            }
                        }
                        if (this.DETAIL > 2) {
                            this.Report("Monster ATTACK Peon " + (1 + num12) + " for " + (5 * (item.Typ + 1)) + " to " + peon.Live);
                        }
                        // The ship and tribe are stored back so the damage persists in TR.
                        tribe.P[num14] = peon;
                        this.TR[num13] = tribe;
                    }
                    else {
                        // The earthquake period is 64 / Difficulty rounds, offset by t, so
                        // Difficulty must not be 0. With Difficulty 4 it fires every 16 rounds.
                        // Its last argument grows with Amount: Amount 250 gives 1 + 2 = 3.
                        if (((this.Round + t) % (0x40 / this.Universe.Difficulty)) == 0) {
                            this.Earthquake(item.X, item.Y, 0x19, this.Universe.Difficulty, 1 + (item.Amount / 100));
                        }
                        // On every other round, if the ship is less than 12 tiles away on both
                        // axes, the monster fires four shots. They start two steps ahead along its
                        // heading, at extra offsets (0,0), (1,1), (1,-1) and (2,0), and each is
                        // followed by the weapon's attack sound.
                        if ((((this.Round + t) % 2) == 0) && (Math.Abs(item.X - peon.X) < 12) && (Math.Abs(item.Y - peon.Y) < 12)) {
                            flag = true;
                            ShotTyp typ3 = (ShotTyp)this.STyp[typ.ShotTyp];
                            WeaponTyp typ4 = (WeaponTyp)this.WT[typ3.wTyp];
                            this.NewShot(typ.ShotTyp, item.X + (dirX * 2), item.Y + (dirY * 2), num13, num14, 7, true, item.Friend - 1, -1, this.Universe.Difficulty);
                            this.PlayFightSound(item.X, item.Y, typ4.AttackSound);
                            this.NewShot(typ.ShotTyp, (item.X + (dirX * 2)) + 1, (item.Y + (dirY * 2)) + 1, num13, num14, 7, true, item.Friend - 1, -1, this.Universe.Difficulty);
                            this.PlayFightSound(item.X, item.Y, typ4.AttackSound);
                            this.NewShot(typ.ShotTyp, (item.X + (dirX * 2)) + 1, (item.Y + (dirY * 2)) - 1, num13, num14, 7, true, item.Friend - 1, -1, this.Universe.Difficulty);
                            this.PlayFightSound(item.X, item.Y, typ4.AttackSound);
                            this.NewShot(typ.ShotTyp, (item.X + (dirX * 2)) + 2, item.Y + (dirY * 2), num13, num14, 7, true, item.Friend - 1, -1, this.Universe.Difficulty);
                            this.PlayFightSound(item.X, item.Y, typ4.AttackSound);
                        }
                    }
                }
                // The search variables are reset for the town-centre search. The star coordinates
                // are overwritten at once by the monster position, so the search starts from the
                // monster with radius 512. On success num11 becomes a tribe index and num12 a
                // town-centre index.
                num18 = -1;
                num11 = struct3.X;
                num12 = struct3.Y;
                num19 = 0x200;
                num11 = item.X;
                num12 = item.Y;
                if (this.Look4EnemyTC(item.Friend - 1, ref num11, ref num12, num19)) {
                    if (this.DETAIL > 2) {
                        this.Report("Cellar Aggro TC " + (num12 + 1) + " of Tribe " + (num11 + 1));
                    }
                    Tribe tribe2 = (Tribe)this.TR[num11];
                    TC tc2 = (TC)tribe2.TownCenter[num12];
                    TCTyp typ5 = (TCTyp)this.TCT[tc2.Typ];
                    num18 = this.GetDir(item.X, item.Y, tc2.X, tc2.Y);
                    if (num18 >= 0) {
                        dirX = this.dirx[num18];
                        dirY = this.diry[num18];
                    }
                    num13 = tc2.X;
                    num14 = tc2.Y;
                    // Next to the town centre, each round sets Blockaded to 10, removes 10
                    // structure and feeds the monster 10 Amount, capped at AmountMax. With Amount
                    // 95 and AmountMax 100 the result is 100, not 105.
                    if (this.CloseBy(item.X, item.Y, tc2.X, tc2.Y)) {
                        tc2.Blockaded = 10;
                        tc2.StructuredRemained -= 10;
                        if (tc2.StructuredRemained <= 0) {
                            tc2.Live = 0;
                            // A destroyed town centre is removed from the board's Middle layer at
                            // its tile.
                            this.gameBoard[tc2.X, tc2.Y].Middle = TileIndex.None;
                        }
                        tribe2.TownCenter[num12] = tc2;
                        if ((item.Amount + 10) <= typ.AmountMax) {
                            item.Amount += 10;
                        }
                        else {
                            item.Amount = typ.AmountMax;
                        }
                        this.T[t] = item;
                    }
                }
                // The direction is recomputed toward the home star. The movement step at the end
                // therefore always heads home, and the ship and town-centre aiming above only
                // shapes where shots appear.
                num18 = this.GetDir(item.X, item.Y, struct3.X, struct3.Y);
                if (num18 >= 0) {
                    dirX = this.dirx[num18];
                    dirY = this.diry[num18];
                }
                // At or near the home star the monster refills 10 per round. Because the cap is
                // only checked before adding, Amount can exceed AmountMax by up to 9 before it
                // splits.
                if (((item.X == struct3.X) && (item.Y == struct3.Y)) || this.CloseBy(struct3.X, struct3.Y, item.X, item.Y)) {
                    if (item.Amount < typ.AmountMax) {
                        item.Amount += 10;
                        this.T[t] = item;
                    }
                    else if (item.Amount >= typ.AmountMax) {
                        struct3.Color = 0;
                        item.Amount = typ.AmountMax / 2;
                        item.s = this.RandNext(struct2.Star.Count);
                        this.T[t] = item;
                        Thing thing = new Thing {
                            g = 0,
                            s = this.RandNext(struct2.Star.Count),
                            p = 0,
                            Typ = 0x20,
                            X = item.X + 2,
                            Y = item.Y + 2,
                            Amount = item.Amount,
                            bTravelling = true
                        };
                        // Outside bApocalypse the spawned thing's Friend becomes Universe.Players
                        // - 1. Otherwise Friend keeps its default value.
                        if (!this.bApocalypse) {
                            thing.Friend = ((this.Universe.Players - 2) + 1);
                        }
                        this.AddThing(thing);
                        flag = true;
                    }
                }
                // bMoved is cleared every round and set again only when a step is actually taken.
                item.bMoved = false;
                // A step is tried only once every 8 rounds (offset by t), only when nothing was
                // fired or spawned this round, and only when a direction toward home exists.
                if (((((this.Round + t) % 8) == 0) & !flag) && (num18 >= 0)) {
                    item.dir = num18;
                    bool flag2 = true;
                    // The current footprint is cleared before the check. The destination footprint
                    // overlaps the current one, and without clearing, the monster would block
                    // itself. The step happens only if all four destination tiles are empty.
                    this.gameBoard[item.X, item.Y].Middle = TileIndex.None;
                    this.gameBoard[item.X + 1, item.Y + 1].Middle = TileIndex.None;
                    this.gameBoard[item.X + 2, item.Y - 2].Middle = TileIndex.None;
                    this.gameBoard[item.X + 3, item.Y - 1].Middle = TileIndex.None;
                    if (this.gameBoard[item.X + dirX, item.Y + dirY].Middle != TileIndex.None) {
                        flag2 = false;
                    }
                    if (this.gameBoard[(item.X + dirX) + 1, (item.Y + dirY) + 1].Middle != TileIndex.None) {
                        flag2 = false;
                    }
                    if (this.gameBoard[(item.X + dirX) + 2, (item.Y + dirY) - 2].Middle != TileIndex.None) {
                        flag2 = false;
                    }
                    if (this.gameBoard[(item.X + dirX) + 3, (item.Y + dirY) - 1].Middle != TileIndex.None) {
                        flag2 = false;
                    }
                    if (flag2) {
                        item.X += dirX;
                        item.Y += dirY;
                        item.bMoved = true;
                    }
                }
                // The footprint is always redrawn, at the new or the old position. This restores
                // the tiles cleared before the check when the step was blocked. The four parts use
                // AnimationStart, +1, +10 and +11.
                this.gameBoard[item.X, item.Y].Middle = (TileIndex)typ.AnimationStart;
                this.gameBoard[item.X + 1, item.Y + 1].Middle = (TileIndex)(typ.AnimationStart + 1);
                this.gameBoard[item.X + 2, item.Y - 2].Middle = (TileIndex)(typ.AnimationStart + 10);
                this.gameBoard[item.X + 3, item.Y - 1].Middle = (TileIndex)(typ.AnimationStart + 11);
                this.T[t] = item;
                return;
            }
            // Fading phase: Amount drops by 1 per round and all four tiles show tile 90 - Amount.
            // A monster entering at Amount 5 shows 86, 87, 88, 89 over the next rounds, and its
            // tiles are cleared when Amount reaches 0.
            if (item.Amount > 0) {
                int num22;
                item.Amount--;
                if (item.Amount > 0) {
                    num22 = 90 - item.Amount;
                    this.gameBoard[item.X, item.Y].Middle = (TileIndex)num22;
                    num22 = 90 - item.Amount;
                    this.gameBoard[item.X + 1, item.Y + 1].Middle = (TileIndex)num22;
                    num22 = 90 - item.Amount;
                    this.gameBoard[item.X + 2, item.Y - 2].Middle = (TileIndex)num22;
                    num22 = 90 - item.Amount;
                    this.gameBoard[item.X + 3, item.Y - 1].Middle = (TileIndex)num22;
                }
                else {
                    this.gameBoard[item.X, item.Y].Middle = TileIndex.None;
                    this.gameBoard[item.X + 1, item.Y + 1].Middle = TileIndex.None;
                    this.gameBoard[item.X + 2, item.Y - 2].Middle = TileIndex.None;
                    this.gameBoard[item.X + 3, item.Y - 1].Middle = TileIndex.None;
                }
                this.T[t] = item;
            }
        }

        /// <summary>
        /// Updates the single-tile monster T[t] for one round. It handles status effects (tractor,
        /// stasis, plasma web, black hole, gyro spin), then chases a ship, then a town centre, then
        /// its home star, and finally steps one tile. As in TOSMonster2, Amount above 5 is active
        /// and 1 to 5 fades out.
        /// </summary>
        private void TOSMonster3(int t) {
            int num14;
            Thing thing = (Thing)this.T[t];
            ThingTyp typ = (ThingTyp)this.TT[thing.Typ];
            if (thing.Amount > 5) {
                // Tractorized and Stasifed count down once per round here. Tractorized is
                // decremented again in the movement part, so an active, acting monster loses two
                // tractor rounds per round.
                if (thing.Tractorized > 0) {
                    thing.Tractorized--;
                }
                if (thing.Stasifed > 0) {
                    thing.Stasifed--;
                }
                // The monster acts only on every other round (offset by t) and only when not in
                // stasis. Otherwise the final else branch just animates it in place.
                if ((((this.Round + t) % 2) == 0) & (thing.Stasifed == 0)) {
                    GalaxyStruct struct2 = (GalaxyStruct)this.Universe.Galaxy[thing.g];
                    StarStruct struct3 = (StarStruct)struct2.Star[thing.s];
                    int dir = -1;
                    int dirX = 0;
                    int dirY = 0;
                    // num6 and num7 are the in/out pair for the ship search. x and y hold the
                    // monster position, or the home star for a resident monster, and serve as the
                    // target of the low-health shot below.
                    int x = thing.X;
                    int y = thing.Y;
                    int num6 = x;
                    int num7 = y;
                    if (!thing.bTravelling) {
                        x = struct3.X;
                        y = struct3.Y;
                    }
                    // The black-hole effect is tied to one ship (BlackHoleTribe, BlackHoleShip).
                    // It ends early if that ship is dead or more than 20 tiles away on either
                    // axis. If it runs its full count, it sets Amount to 5, which drops the
                    // monster out of the active state.
                    if (thing.BlackHoled > 0) {
                        Tribe tribe = (Tribe)this.TR[thing.BlackHoleTribe];
                        Peon peon = (Peon)tribe.P[thing.BlackHoleShip];
                        if ((peon.Live <= 0) || (Math.Abs(thing.X - peon.X) > 20) || (Math.Abs(thing.Y - peon.Y) > 20)) {
                            thing.BlackHoled = 0;
                            this.gameBoard[thing.X, thing.Y].Ground = TileIndex.None;
                        }
                        else {
                            thing.BlackHoled--;
                            if (thing.BlackHoled == 0) {
                                thing.Amount = 5;
                                this.gameBoard[thing.X, thing.Y].Ground = TileIndex.None;
                            }
                        }
                    }
                    // The plasma web counts down. Whenever the remaining count is a multiple of
                    // 10, Amount loses half of it, floored at 5. At PlasmaWebbed 40 the monster
                    // loses 20, and the same 20 is credited through AddScore. When the count
                    // reaches 0 the ground overlay is cleared.
                    if (thing.PlasmaWebbed > 0) {
                        thing.PlasmaWebbed--;
                        if (thing.PlasmaWebbed > 0) {
                            if ((thing.PlasmaWebbed % 10) == 0) {
                                thing.Amount = thing.Amount - (thing.PlasmaWebbed / 2);
                                this.AddScore(thing.X, thing.Y, thing.PlasmaWebbed / 2, 0, 0);
                                if (thing.Amount < 5) {
                                    thing.Amount = 5;
                                }
                            }
                        }
                        else {
                            this.gameBoard[thing.X, thing.Y].Ground = TileIndex.None;
                        }
                    }
                    // Overlays are drawn for active effects. The web uses the Foreground layer and
                    // cycles through 8 frames with Smooth. Stasis and black hole both use Ground,
                    // and the black-hole frames (5, via Smooth) are written last, so they win when
                    // both are active.
                    if (thing.Stasifed > 0) {
                        this.gameBoard[thing.X, thing.Y].Ground = (TileIndex)1080;
                    }
                    if (thing.PlasmaWebbed > 0) {
                        this.gameBoard[thing.X, thing.Y].Foreground = (TileIndex)(1540 + (this.Smooth % 8));
                    }
                    if (thing.BlackHoled > 0) {
                        this.gameBoard[thing.X, thing.Y].Ground = (TileIndex)(1390 + (this.Smooth % 5));
                    }
                    // The search range is 12 tiles at near-full Amount. Once Amount is more than
                    // 10 below AmountMax, the second check below sets the range to 15.
                    int range = 12;
                    if (thing.Amount < (typ.AmountMax - 10)) {
                        range = 0x10;
                        // Below AmountMax - 20, the monster fires shot type 0x3a every 16 rounds
                        // from its own tile toward x, y, with -1 passed in both side and owner
                        // positions.
                        if ((thing.Amount < (typ.AmountMax - 20)) && (((this.Round + t) % 0x10) == 0)) {
                            this.NewShot(0x3a, thing.X, thing.Y, x, y, 7, false, -1, -1, 2);
                        }
                    }
                    if (thing.Amount < (typ.AmountMax - 10)) {
                        range = 15;
                    }
                    // Ships are hunted only while Amount is above half of AmountMax. A weakened
                    // monster goes for town centres or home instead.
                    if ((thing.Amount > (typ.AmountMax / 2)) && this.Look4NearestPeon(thing.Friend - 1, ref num6, ref num7, range)) {
                        if (this.DETAIL > 0) {
                            this.Report("Monster Aggro Ship " + x + " " + y);
                        }
                        Tribe tribe2 = (Tribe)this.TR[num6];
                        Peon peon2 = (Peon)tribe2.P[num7];
                        PeonTyp typ2 = (PeonTyp)this.PT[peon2.Typ];
                        if ((thing.Amount > (typ.AmountMax / 2)) || (typ2.Engines > 0) || thing.bTravelling) {
                            dir = this.GetDir(thing.X, thing.Y, peon2.X, peon2.Y);
                            if (dir >= 0) {
                                dirX = this.dirx[dir];
                                dirY = this.diry[dir];
                            }
                        }
                        else {
                            dir = this.GetDir(thing.X, thing.Y, struct3.X, struct3.Y);
                            if (dir >= 0) {
                                dirX = this.dirx[dir];
                                dirY = this.diry[dir];
                            }
                        }
                        // Melee requires the next step to land exactly on the ship's tile. It
                        // deals 2 damage, armour first: with ArmorRemained 1, structure falls by 2
                        // - 1 = 1 and armour becomes 0.
                        if (((thing.X + dirX) == peon2.X) && ((thing.Y + dirY) == peon2.Y)) {
                            if (num6 == (this.SpNr - 1)) {
                                this.Hunttx = peon2.X;
                                this.Huntty = peon2.Y;
                                this.HuntRound = this.Round;
                            }
                            int num8 = 2;
                            this.AddScore(thing.X, thing.Y, num8, 0, 0);
                            if (peon2.ArmorRemained > 0) {
                                if (peon2.ArmorRemained > num8) {
                                    peon2.ArmorRemained -= num8;
                                }
                                else {
                                    peon2.StructuredRemained = (peon2.StructuredRemained - num8) + peon2.ArmorRemained;
                                    peon2.ArmorRemained = 0;
                                }
                            }
                            else {
                                peon2.StructuredRemained -= num8;
                            }
                            if (peon2.StructuredRemained <= 0) {
                                peon2.Live = 0;
                                if (typ2.Engines == 0) {
                                    int num19 = tribe2.TownCenter.Count - 1;
                                    for (num14 = 0; num14 <= num19; num14++) {
                                        TC tc = (TC)tribe2.TownCenter[num14];
                                        if ((tc.g == peon2.g) && (tc.s == peon2.s) && (tc.p == peon2.p)) {
                                            tc.Building[2] = false;
                                            tc.Building[3] = false;
                                            tc.Building[4] = false;
                                            tribe2.TownCenter[num14] = tc;
                                            this.Report("Starbase " + tc.Name + " deactivated");
                                        }
                                    }
                                }
                                // A destroyed ship with a leader settles the leader's fate. The
                                // LeaderTyp copy is written back to L and the ship's Leader is set
                                // to -1 afterwards.
                                if (peon2.Leader >= 0) {
                                    LeaderTyp typ3 = (LeaderTyp)this.L[peon2.Leader];
                                    // With survival pods, an astronaut is placed at the wreck and
                                    // the leader only becomes unassigned. Look4NearestTCNr turns
                                    // the wreck coordinates into a tribe and town-centre index so
                                    // the message can name the escape target. Messages appear only
                                    // when the tribe index equals SpNr - 1.
                                    if (tribe2.bSurvivalPods) {
                                        int num20 = peon2.X;
                                        int num21 = peon2.Y;
                                        this.AddAstronaut(num20, num21);
                                        if ((peon2.Leader == 0) || typ3.Name.StartsWith("AstroMech")) {
                                            this.PlayFightSound(num20, num21, this.Apertsound);
                                        }
                                        else {
                                            this.PlayFightSound(num20, num21, this.RightOnsound);
                                        }
                                        if (this.Look4NearestTCNr(ref num20, ref num21)) {
                                            Tribe tribe3 = (Tribe)this.TR[num20];
                                            TC tc2 = (TC)tribe3.TownCenter[num21];
                                            if (num6 == (this.SpNr - 1)) {
                                                this.AddMsg(peon2.Name + " destroyed. " + typ3.Name + " did make his escape to " + tc2.Name + ".");
                                            }
                                        }
                                        else if (num6 == (this.SpNr - 1)) {
                                            this.AddMsg(peon2.Name + " destroyed. " + typ3.Name + " did make his escape.");
                                        }
                                        typ3.bAssigned = false;
                                    }
                                    else {
                                        // Without pods, leader 0x26 stops existing without being
                                        // counted as eliminated, and every other leader is marked
                                        // eliminated. In both cases the leader is also made
                                        // invisible, unhired and unassigned.
                                        if (peon2.Leader == 0x26) {
                                            typ3.bEliminated = false;
                                            typ3.bExist = false;
                                            if (num6 == (this.SpNr - 1)) {
                                                this.AddMsg(peon2.Name + " destroyed. " + typ3.Name + " vanished.");
                                            }
                                        }
                                        else {
                                            if (num6 == (this.SpNr - 1)) {
                                                if ((peon2.Leader == 0) || typ3.Name.StartsWith("AstroMech")) {
                                                    this.AddMsg(peon2.Name + " with " + typ3.Name + " destroyed.");
                                                }
                                                else {
                                                    this.AddMsg(peon2.Name + " destroyed. " + typ3.Name + " died");
                                                    this.PlayFightSound(thing.X, thing.Y, this.Nosound);
                                                }
                                            }
                                            typ3.bEliminated = true;
                                        }
                                        typ3.bVisible = false;
                                        typ3.bHired = false;
                                        typ3.bAssigned = false;
                                    }
                                    this.L[peon2.Leader] = typ3;
                                    peon2.Leader = -1;
                                }
                            }
                            if (this.DETAIL > 2) {
                                this.Report("Monster ATTACK Peon " + (1 + y) + " for " + (5 * (thing.Typ + 1)) + " to " + peon2.Live);
                            }
                            // The attack frame is drawn on the monster's own tile, picked by Round
                            // modulo AnimationLength.
                            this.gameBoard[thing.X, thing.Y].Middle = (TileIndex)(typ.AnimationStart + (this.Round % typ.AnimationLength));
                            tribe2.P[num7] = peon2;
                            this.TR[num6] = tribe2;
                        }
                        // Every 8 rounds, if the ship is less than 18 tiles away on both axes, one
                        // shot starts a step ahead and is aimed using the tribe and ship indices
                        // num6 and num7.
                        if ((((this.Round + t) % 8) == 0) && (Math.Abs(thing.X - peon2.X) < 0x12) && (Math.Abs(thing.Y - peon2.Y) < 0x12)) {
                            this.NewShot(typ.ShotTyp, thing.X + dirX, thing.Y + dirY, num6, num7, 7, true, thing.Friend - 1, -1, 1);
                            ShotTyp typ4 = (ShotTyp)this.STyp[typ.ShotTyp];
                            WeaponTyp typ5 = (WeaponTyp)this.WT[typ4.wTyp];
                            this.PlayFightSound(thing.X, thing.Y, typ5.AttackSound);
                        }
                        if (this.DETAIL > 3) {
                            this.Report("Lion Aggro" + dirX + " " + dirY);
                        }
                    }
                    else {
                        // Without a ship to chase, the town-centre search starts from the home
                        // star with radius 7. It still requires Amount above half of AmountMax. On
                        // success x and y become the tribe and town-centre indexes.
                        x = struct3.X;
                        y = struct3.Y;
                        range = 7;
                        if (thing.Amount < (typ.AmountMax / 2)) {
                            range = 15;
                        }
                        if ((thing.Amount > (typ.AmountMax / 2)) && this.Look4EnemyTC(thing.Friend - 1, ref x, ref y, range)) {
                            if (this.DETAIL > 2) {
                                this.Report("Monster Aggro TC " + (y + 1) + " of Tribe " + (x + 1));
                            }
                            Tribe tribe4 = (Tribe)this.TR[x];
                            TC tc3 = (TC)tribe4.TownCenter[y];
                            TCTyp typ6 = (TCTyp)this.TCT[tc3.Typ];
                            dir = this.GetDir(thing.X, thing.Y, tc3.X, tc3.Y);
                            if (dir >= 0) {
                                dirX = this.dirx[dir];
                                dirY = this.diry[dir];
                            }
                            // A town centre is struck only when the next step lands on its tile,
                            // for 3 structure damage.
                            if (((thing.X + dirX) == tc3.X) && ((thing.Y + dirY) == tc3.Y)) {
                                if (x == (this.SpNr - 1)) {
                                    this.Hunttx = tc3.X;
                                    this.Huntty = tc3.Y;
                                    this.HuntRound = this.Round;
                                }
                                int num10 = 3;
                                this.AddScore(thing.X, thing.Y, num10, 0, 0);
                                tc3.StructuredRemained -= num10;
                                if (tc3.StructuredRemained <= 0) {
                                    tc3.Live = 0;
                                    this.gameBoard[tc3.X, tc3.Y].Middle = TileIndex.None;
                                }
                                if (tc3.Live < 0) {
                                    tc3.Live = 0;
                                }
                                if (this.DETAIL > 3) {
                                    this.Report("Monster ATTACK TC " + (1 + y) + " for " + (5 * (thing.Typ - 0x31)) + " to " + tc3.Live);
                                }
                                // The attack sound plays at most once per 20 rounds across all
                                // monsters, because LastBark is shared. Types below 0x34 use
                                // Stasissound and the others use Horrorsound.
                                if ((this.LastBark + 20) < this.Round) {
                                    this.LastBark = this.Round;
                                    if (thing.Typ < 0x34) {
                                        this.PlayFightSound(tc3.X, tc3.Y, this.Stasissound);
                                    }
                                    else {
                                        this.PlayFightSound(tc3.X, tc3.Y, this.Horrorsound);
                                    }
                                }
                                // A destroyed town centre gets Status 0, its planet's population
                                // is set to 0, and the planet entry is stored back into the star's
                                // Planet list.
                                if (tc3.Live <= 0) {
                                    this.gameBoard[tc3.X, tc3.Y].Middle = TileIndex.None;
                                    tc3.Live = 0;
                                    tc3.Status = 0;
                                    GalaxyStruct struct4 = (GalaxyStruct)this.Universe.Galaxy[tc3.g];
                                    StarStruct struct5 = (StarStruct)struct4.Star[tc3.s];
                                    PlanetStruct struct6 = (PlanetStruct)struct5.Planet[tc3.p];
                                    struct6.Pop = 0;
                                    struct5.Planet[tc3.p] = struct6;
                                    if (this.DETAIL > 3) {
                                        this.Report(tc3.Name + " destroyed.");
                                    }
                                    this.PlayFightSound(tc3.X, tc3.Y, this.Tonsound);
                                }
                                tribe4.TownCenter[y] = tc3;
                                this.TR[x] = tribe4;
                            }
                            // Every 8 rounds a ranged shot is fired at the town centre if it is
                            // less than 18 tiles away on both axes. Unlike the ship shot, it
                            // passes the town centre's tile coordinates and false.
                            if (((this.Round + t) % 8) == 0) {
                                num6 = tc3.X;
                                num7 = tc3.Y;
                                if ((Math.Abs(thing.X - tc3.X) < 0x12) && (Math.Abs(thing.Y - tc3.Y) < 0x12)) {
                                    this.NewShot(typ.ShotTyp, thing.X + dirX, thing.Y + dirY, num6, num7, 7, false, thing.Friend - 1, -1, 1);
                                    ShotTyp typ7 = (ShotTyp)this.STyp[typ.ShotTyp];
                                    WeaponTyp typ8 = (WeaponTyp)this.WT[typ7.wTyp];
                                    this.PlayFightSound(thing.X, thing.Y, typ8.AttackSound);
                                }
                            }
                        }
                        else {
                            // With no target, the monster heads home. Near the star, or when
                            // GetDir gives -1, it refills 1 Amount per acting round. Once full
                            // there is a 1-in-10 chance to pick a random galaxy and star, and
                            // otherwise a random star in its current galaxy.
                            dir = this.GetDir(thing.X, thing.Y, struct3.X, struct3.Y);
                            if (dir >= 0) {
                                dirX = this.dirx[dir];
                                dirY = this.diry[dir];
                            }
                            if (this.CloseBy(struct3.X, struct3.Y, thing.X, thing.Y) || (dir == -1)) {
                                if (this.DETAIL > 0) {
                                    this.Report("Tholium Fill up" + t + ":" + thing.Amount);
                                }
                                if (thing.Amount >= typ.AmountMax) {
                                    thing.Amount = typ.AmountMax;
                                    if (this.RandNext(10) == 0) {
                                        thing.g = this.RandNext(this.Universe.Galaxy.Count);
                                        GalaxyStruct struct7 = (GalaxyStruct)this.Universe.Galaxy[thing.g];
                                        thing.s = this.RandNext(struct7.Star.Count);
                                        this.Report("Tholium Retarget I " + t);
                                    }
                                    else {
                                        GalaxyStruct struct8 = (GalaxyStruct)this.Universe.Galaxy[thing.g];
                                        thing.s = this.RandNext(struct8.Star.Count);
                                        if (this.DETAIL > 0) {
                                            this.Report("Tholium Retarget II " + t);
                                        }
                                    }
                                }
                                else {
                                    thing.Amount++;
                                }
                                this.T[t] = thing;
                            }
                        }
                    }
                    // The movement part runs only if the effects above left Amount above 5. A
                    // monster pushed to 5 by the black hole or the web stays put, and starts
                    // fading next round.
                    if (thing.Amount > 5) {
                        thing.bMoved = false;
                        if (thing.Tractorized > 0) {
                            thing.Tractorized--;
                        }
                        // Gyro spin adds 0.03 × Gyromania to Angle and then decreases Gyromania.
                        // Gyromania 3 adds 0.09, then 0.06, then 0.03. Angle resets to 0 once it
                        // passes 2π.
                        if (thing.Gyromania > 0) {
                            thing.Angle += 0.03f * thing.Gyromania;
                            thing.Gyromania--;
                        }
                        if (thing.Angle > 6.2831855f) {
                            thing.Angle = 0f;
                        }
                        // Stepping requires no tractor, stasis, web or black hole effect and a
                        // valid direction. The target tile must pass FreePeon, and type 5 may not
                        // move while bEmpireStrikeBack is set.
                        if (((((thing.Tractorized == 0) & (thing.Stasifed == 0)) & (thing.PlasmaWebbed == 0)) & (thing.BlackHoled == 0)) && (dir >= 0)) {
                            thing.dir = dir;
                            if (this.FreePeon(thing.X + dirX, thing.Y + dirY) && ((thing.Typ != 5) || !this.bEmpireStrikeBack)) {
                                int num22;
                                // When TholiumCtr is above 1, every 8 rounds the monster leaves a
                                // new thing of type Typ + 1 on the tile behind it. The new thing
                                // gets full AmountMax, the same heading and Friend, and an Angle
                                // taken from dirz.
                                if ((this.TholiumCtr > 1) && (((this.Round + t) % 8) == 0)) {
                                    Thing thing2 = new Thing {
                                        Typ = thing.Typ + 1
                                    };
                                    ThingTyp typ9 = (ThingTyp)this.TT[thing2.Typ];
                                    thing2.X = thing.X - dirX;
                                    thing2.Y = thing.Y - dirY;
                                    thing2.dir = thing.dir;
                                    thing2.Friend = thing.Friend;
                                    thing2.Angle = this.dirz[thing.dir];
                                    thing2.Amount = typ9.AmountMax;
                                    this.AddThing(thing2);
                                    num22 = typ9.AnimationStart;
                                    this.gameBoard[thing.X - dirX, thing.Y - dirY].Middle = (TileIndex)num22;
                                }
                                // The old tile is cleared before the step, and the new tile is
                                // drawn with the current animation frame.
                                this.gameBoard[thing.X, thing.Y].Middle = TileIndex.None;
                                thing.X += dirX;
                                thing.Y += dirY;
                                thing.bMoved = true;
                                num22 = typ.AnimationStart + (this.Round % typ.AnimationLength);
                                this.gameBoard[thing.X, thing.Y].Middle = (TileIndex)num22;
                            }
                        }
                    }
                    else {
                        this.gameBoard[thing.X, thing.Y].Middle = (TileIndex)(typ.AnimationStart + (this.Round % typ.AnimationLength));
                        thing.bMoved = false;
                    }
                }
                else {
                    thing.bMoved = false;
                    this.gameBoard[thing.X, thing.Y].Middle = (TileIndex)(typ.AnimationStart + (this.Round % typ.AnimationLength));
                    this.T[t] = thing;
                }
                // The updated monster is stored on every active path, including the paths that did
                // not move.
                this.T[t] = thing;
                return;
            }
            // Fading phase for one tile: Amount drops by 1 per round, the tile shows 90 - Amount,
            // and it is cleared at 0.
            if (thing.Amount > 0) {
                thing.Amount--;
                if (thing.Amount > 0) {
                    this.gameBoard[thing.X, thing.Y].Middle = (TileIndex)(90 - thing.Amount);
                }
                else {
                    this.gameBoard[thing.X, thing.Y].Middle = TileIndex.None;
                }
                this.T[t] = thing;
            }
        }
    }
}
