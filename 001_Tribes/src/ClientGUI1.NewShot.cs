/*
 * Holds part of the game form's combat code: a computer tribe's periodic attack and hunt orders,
 * the table of shot types, the creation of shots and the frame-by-frame advance of beam shots.
 * InitShotTyp fills STyp, and the position of each entry in that list is the typ number that
 * NewShot takes and stores in a Shot's Typ field. NewShot builds a Shot aimed at a peon, town
 * center, other shot or plain board coordinates. It stores the shot in S, reusing the first slot
 * whose len is -10 or lower or else appending. Beam then moves such a shot one tile per call,
 * draws its frames on gameBoard and, at phase 21, sets len to -10 so the slot can be used again.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
namespace Tribes {
    public partial class ClientGUI1 : System.Windows.Forms.Form {
//###########################################################################
//###########################################################################
public void KIGeneral9(int NPCNr) {
    /* Computer Attack from Round to Round */
    Tribe Tribe = (Tribe)TR[NPCNr];
    // Picks the tribe to look at from the round count: the index changes every 10 rounds and
    // cycles through 0 to Players-2. With 4 players, rounds 0-9 give 0, 10-19 give 1, 20-29 give
    // 2, and rounds 30-39 wrap back to 0.
    int i = ((Round / 10) % (Universe.Players - 1));
    // An attack is only considered once more than 100 rounds have passed since this tribe's
    // BattleRound, e.g. BattleRound 250 allows it from round 351 on.
    if (Tribe.BattleRound + 100 < Round) {
        Tribe TR2 = (Tribe)TR[i];
        // Antaran tribes are skipped as targets unless they are flagged as winner.
        if (! TR2.bAntarans || TR2.bWinner) {
            // A tribe never targets itself.
            if (i != NPCNr) {
                // Only a diplomatic Stance of exactly 5 toward the chosen tribe leads to
                // KI9Attack; any other value skips the attack.
                if (((DiplomacyTyp)Tribe.Diplomacy[i]).Stance == 5) {
                    KI9Attack(NPCNr, i);
                }
            }
        }
    }
    // The hunt check runs only in the rounds where the cycling index equals 9, and only after
    // round 100 and more than 100 rounds past HuntRound.
    if (i == 9 && Round > 100 && Tribe.HuntRound + 100 < Round) {
        // The first pass only counts idle armed peons; the second pass repeats the same test, so
        // the count and the peons that are sent agree.
        int ctrUnassigned = 0;
        for (int z = 0; z < Tribe.P.Count; z++) {
             Peon P = (Peon)Tribe.P[z];
             // A living peon with engines counts when it stands still with Status 1, or with
             // Status 100 even while it moves.
             if (P.Engines > 0 && P.Live > 0 && (P.Status == 1 && StandStill(NPCNr, z) || P.Status == 100)) {
                   ctrUnassigned++;
             }
        }
        // More than 5 such peons are needed before any are sent; with 5 or fewer, nothing is
        // changed.
        if (ctrUnassigned > 5) {
            Report("Big Hunt "+Tribe.TribeName);
            for (int z = 0; z < Tribe.P.Count; z++) {
                Peon P = (Peon)Tribe.P[z];
                if (P.Engines > 0 && P.Live > 0 && (P.Status == 1 && StandStill(NPCNr, z) || P.Status == 100)) {
                    // Peon types 0 to 4 are never sent on the hunt; every other type falls to the
                    // default branch.
                    switch (P.Typ) {
                        case 0 : break;
                        case 1 : break;
                        case 2 : break;
                        case 3 : break;
                        case 4 : break;
                        default :
                        // Lays the hunters out on a square grid with 2 tiles between places, ctrle
                        // being the side length, at least 2. With 9 peons ctrle is 3, and ctr 4
                        // gives DX = Hunttx+2 and DY = Huntty+2.
                        int ctrle = (int)Math.Sqrt(ctrUnassigned);
                        if (ctrle < 2) ctrle = 2;
                        // ctr is neither declared nor reset in this method, so grid positions
                        // continue from the value left by earlier calls; the modulo keeps each
                        // offset between 0 and (ctrle-1)*2.
                        P.DX = Tribe.Hunttx + (ctr % ctrle)* 2;
                        P.DY = Tribe.Huntty + ((ctr / ctrle) % ctrle)* 2;
                        // Every sent peon gets Status 1 and Stance 2, so one that had Status 100
                        // no longer matches the Status 100 part of the test.
                        P.Status = 1;
                        P.Stance = 2;
                        // Writes the changed peon back into the list, which is what makes the
                        // change stick if Peon is a value type.
                        Tribe.P[z] = P;
                        ctr++;
                        break;
                    }
                }
            }  
        } 
    }  
}
//###########################################################################
//###########################################################################

//###########################################################################
//###########################################################################
    public void InitShotTyp() {
        // Builds the shot type table by filling one ShotTyp variable and adding it to STyp again
        // and again. The order of the Add calls fixes each type's index, which NewShot and stored
        // shots use as Typ, so inserting or removing an entry shifts every later index. Fields not
        // set again keep their last values until t is replaced by a new ShotTyp.
        ShotTyp t;
        t = new ShotTyp();
        t.Name = "Laser Beam";
        t.Animation = 1220;
        t.MinDam = 1;
        t.MaxDam = 4;
        t.bBeam = true;
        t.Range = 8;
        t.Radius = 0;
        t.wTyp = 0;
        STyp.Add(t);
        // Laser Beam PD and Hv keep wTyp 0 from the entry above.
        t.Name = "Laser Beam PD";
        t.Animation = 1220;
        t.MinDam = 1;
        t.MaxDam = 2;
        t.bBeam = true;
        t.Range = 4;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Laser Beam Hv";
        t.Animation = 1220;
        t.MinDam = 2;
        t.MaxDam = 6;
        t.bBeam = true;
        t.Range = 12;
        t.Radius = 0;
        STyp.Add(t);
        // Sets bBeam false and bMissile true; the Explosion entries below set bBeam back to true
        // but keep bMissile true.
        t.Name = "Nuclear Missile";
        t.Animation = 1160;
        t.MinDam = 8;
        t.MaxDam = 8;
        t.bBeam = false;
        t.bMissile = true;
        t.Range = 15;
        t.Radius = 0;
        t.wTyp = 1;
        STyp.Add(t);
        // Explosion 1 to 6 share MinDam 1, Range 1 and wTyp 1; each following entry changes only
        // its name, MaxDam and animation.
        t.Name = "Explosion 1";
        t.Animation = 030;
        t.MinDam = 1;
        t.MaxDam = 5;
        t.bBeam = true;
        t.Range = 1;
        t.Radius = 0;
        t.wTyp = 1;
        STyp.Add(t);
        t.Name = "Explosion 2";
        t.MaxDam = 10;
        t.Animation = 031;
        STyp.Add(t);
        t.Name = "Explosion 3";
        t.MaxDam = 20;
        t.Animation = 032;
        STyp.Add(t);
        t.Name = "Explosion 4";
        t.MaxDam = 40;
        t.Animation = 033;
        STyp.Add(t);
        t.Name = "Explosion 5";
        t.MaxDam = 80;
        t.Animation = 034;
        STyp.Add(t);
        t.Name = "Explosion 6";
        t.MaxDam = 150;
        t.Animation = 035;
        STyp.Add(t);
        // Sets bBomb; the Mass Driver entries clear it again while setting bCannon.
        t.Name = "Nuclear Bomb";
        t.Animation = 450;
        t.MinDam = 3;
        t.MaxDam = 12;
        t.bBeam = false;
        t.bMissile = false;
        t.bBomb = true;
        t.Range = 3;
        t.Radius = 0;
        t.wTyp = 2;
        STyp.Add(t);
        t.Name = "Mass Driver";
        t.Animation = 460;
        t.MinDam = 6;
        t.MaxDam = 6;
        t.bBeam = false;
        t.bMissile = false;
        t.bBomb = false;
        t.bCannon = true;
        t.Range = 8;
        t.Radius = 0;
        t.wTyp = 3;
        STyp.Add(t);
        t.Name = "Mass Driver PD";
        t.Animation = 460;
        t.MinDam = 3;
        t.MaxDam = 3;
        t.bBeam = false;
        t.bMissile = false;
        t.bBomb = false;
        t.bCannon = true;
        t.Range = 4;
        t.Radius = 0;
        t.wTyp = 3;
        STyp.Add(t);
        t.Name = "Mass Driver Hv";
        t.Animation = 460;
        t.MinDam = 9;
        t.MaxDam = 9;
        t.bBeam = false;
        t.bMissile = false;
        t.bBomb = false;
        t.bCannon = true;
        t.Range = 12;
        t.Radius = 0;
        t.wTyp = 3;
        STyp.Add(t);
        // bCannon is cleared so only bFighter marks the Interceptor; NewShot gives any bFighter
        // shot a len of 250 whatever range is passed in.
        t.bCannon = false;
        t.Name = "Interceptor";
        t.Animation = 1170;
        t.MinDam = 8;
        t.MaxDam = 8;
        t.Range = 25;
        t.Radius = 0;
        t.wTyp = 4;
        t.bFighter = true;
        STyp.Add(t);
        t.bFighter = false;
        t.Name = "Anti Missile Rocket";
        t.Animation = 1180;
        t.MinDam = 1;
        t.MaxDam = 2;
        t.Range = 10;
        t.Radius = 0;
        t.wTyp = 5;
        // bAntiMissile makes NewShot raise the shot's Attack to 1000.
        t.bAntiMissile = true;
        STyp.Add(t);
        t.bAntiMissile = false;
        // A fresh ShotTyp resets all flags, so this group and each later one that starts with new
        // begins from default values.
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 6;
        t.Name = "Fusion Beam";
        t.Animation = 1230;
        t.MinDam = 2;
        t.MaxDam = 6;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Fusion Beam PD";
        t.Animation = 1230;
        t.MinDam = 1;
        t.MaxDam = 3;
        t.Range = 4;
        STyp.Add(t);
        t.Name = "Fusion Beam Hv";
        t.Animation = 1230;
        t.MinDam = 3;
        t.MaxDam = 9;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 7;
        t.Name = "Neutron Beam";
        t.Animation = 1240;
        t.MinDam = 3;
        t.MaxDam = 12;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Neutron Beam Hv";
        t.Animation = 1240;
        t.MinDam = 4;
        t.MaxDam = 18;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 8;
        t.Name = "Ion Pulse Beam";
        t.Animation = 1250;
        t.MinDam = 2;
        t.MaxDam = 10;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Ion Pulse Beam Hv";
        t.Animation = 1250;
        t.MinDam = 3;
        t.MaxDam = 15;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 9;
        t.Name = "Graviton Beam";
        t.Animation = 1260;
        t.MinDam = 3;
        t.MaxDam = 15;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Graviton Beam Hv";
        t.Animation = 1260;
        t.MinDam = 4;
        t.MaxDam = 22;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 10;
        t.Name = "Phasor";
        t.Animation = 1220;
        t.MinDam = 5;
        t.MaxDam = 20;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Phasor PD";
        t.Animation = 1220;
        t.MinDam = 2;
        t.MaxDam = 10;
        t.Range = 4;
        STyp.Add(t);
        t.Name = "Phasor Hv";
        t.Animation = 1220;
        t.MinDam = 7;
        t.MaxDam = 30;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 11;
        t.Name = "Disrupter Beam";
        t.Animation = 1270;
        t.MinDam = 40;
        t.MaxDam = 40;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Disrupter Beam Hv";
        t.MinDam = 60;
        t.MaxDam = 60;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 12;
        t.Name = "Mauler Beam";
        t.Animation = 1280;
        t.MinDam = 100;
        t.MaxDam = 100;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Mauler Beam Hv";
        t.MinDam = 150;
        t.MaxDam = 150;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 13;
        t.Name = "Death Beam";
        t.Animation = 1240;
        t.MinDam = 50;
        t.MaxDam = 100;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Death Beam Hv";
        t.MinDam = 75;
        t.MaxDam = 150;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 14;
        t.Name = "Particle Beam";
        t.Animation = 1290;
        t.MinDam = 10;
        t.MaxDam = 30;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Particle Beam PD";
        t.MinDam = 5;
        t.MaxDam = 15;
        t.Range = 4;
        STyp.Add(t);
        t.Name = "Particle Beam Hv";
        t.MinDam = 15;
        t.MaxDam = 45;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 15;
        t.Name = "Stellar Beam";
        t.Animation = 1300;
        t.MinDam = 400;
        t.MaxDam = 400;
        t.Range = 12;
        t.Radius = 0;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 16;
        t.Name = "Black Beam";
        t.Animation = 1310;
        t.MinDam = 0;
        t.MaxDam = 0;
        t.Range = 10;
        t.Radius = 0;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 17;
        t.Name = "Plasma Beam";
        t.Animation = 1220;
        t.MinDam = 6;
        t.MaxDam = 30;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Plasma Beam Hv";
        t.MinDam = 9;
        t.MaxDam = 45;
        t.Range = 12;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = false;
        t.bCannon = true;
        t.wTyp = 18;
        t.Name = "Gauss Beam";
        t.Animation = 1320;
        t.MinDam = 18;
        t.MaxDam = 18;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t.Name = "Gauss Beam PD";
        t.MinDam = 9;
        t.MaxDam = 9;
        t.Range = 4;
        STyp.Add(t);
        t.Name = "Gauss Beam Hv";
        t.MinDam = 27;
        t.MaxDam = 27;
        t.Range = 12;
        STyp.Add(t);
        // Merculite, Pulson and Zeon missiles share Range 15; Zeon keeps the animation 1350 set
        // for Pulson.
        t = new ShotTyp();
        t.bMissile = true;
        t.bBeam = false;
        t.Animation = 1330;
        t.Radius = 0;
        t.Range = 15;
        t.Name = "Merculite Missile";
        t.MinDam = 14;
        t.MaxDam = 14;
        t.wTyp = 19;
        STyp.Add(t);
        t.Animation = 1350;
        t.Name = "PulsonMissile";
        t.MinDam = 20;
        t.MaxDam = 20;
        t.wTyp = 20;
        STyp.Add(t);
        t.Name = "ZeonMissile";
        t.MinDam = 30;
        t.MaxDam = 30;
        t.wTyp = 21;
        STyp.Add(t);
        // The three bombs share animation 450 and Range 3; AntiMatterBomb and NeutroniumBomb
        // differ only in name and wTyp.
        t = new ShotTyp();
        t.bBomb = true;
        t.Animation = 450;
        t.Range = 3;
        t.Radius = 0;
        t.Name = "FusionBomb";
        t.MinDam = 4;
        t.MaxDam = 24;
        t.wTyp = 22;
        STyp.Add(t);
        t.Name = "AntiMatterBomb";
        t.MinDam = 3;
        t.MaxDam = 12;
        t.wTyp = 23;
        STyp.Add(t);
        t.Name = "NeutroniumBomb";
        t.MinDam = 3;
        t.MaxDam = 12;
        t.wTyp = 24;
        STyp.Add(t);
        t = new ShotTyp();
        t.bFighter = true;
        t.Name = "Bomber";
        t.Animation = 1150;
        t.MinDam = 8;
        t.MaxDam = 8;
        t.Range = 25;
        t.Radius = 0;
        t.wTyp = 25;
        STyp.Add(t);
        t.Name = "HeavyFighter";
        t.Animation = 1140;
        t.MinDam = 8;
        t.MaxDam = 8;
        t.Range = 25;
        t.Radius = 0;
        t.wTyp = 26;
        STyp.Add(t);
        t = new ShotTyp();
        t.bTorpedo = true;
        t.Name = "Anti Matter";
        t.Animation = 1340;
        t.MinDam = 25;
        t.MaxDam = 25;
        t.Range = 20;
        t.Radius = 0;
        t.wTyp = 27;
        STyp.Add(t);
        t.Name = "Proton";
        t.Animation = 1360;
        t.MinDam = 40;
        t.MaxDam = 40;
        t.Range = 22;
        t.Radius = 0;
        t.wTyp = 28;
        STyp.Add(t);
        t.Name = "Plasma";
        t.Animation = 1345;
        t.MinDam = 120;
        t.MaxDam = 120;
        t.Range = 24;
        t.Radius = 0;
        t.wTyp = 29;
        STyp.Add(t);
        t = new ShotTyp();
        t.bPermanentBeam = true;
        t.Name = "Tractor";
        t.Animation = 1370;
        t.MinDam = 0;
        t.MaxDam = 0;
        t.Range = 10;
        t.Radius = 0;
        t.wTyp = 30;
        STyp.Add(t);
        t.Name = "Gyro";
        t.Animation = 1380;
        t.MinDam = 1;
        t.MaxDam = 4;
        t.Range = 10;
        t.Radius = 0;
        t.wTyp = 31;
        STyp.Add(t);
        // The three field entries have Radius 1 and Range 3; Pulsar and Lightning Field use MSGMAX
        // as wTyp, while Spatial Compressor uses 34.
        t = new ShotTyp();
        t.bField = true;
        t.Name = "Pulsar";
        t.Animation = 0;
        t.MinDam = 2;
        t.MaxDam = 24;
        t.Range = 3;
        t.Radius = 1;
        t.wTyp = MSGMAX;
        STyp.Add(t);
        t.Name = "Lightning Field";
        t.Animation = 0;
        t.MinDam = 1;
        t.MaxDam = 5;
        t.Range = 3;
        t.Radius = 1;
        t.wTyp = MSGMAX;
        STyp.Add(t);
        t.Name = "Spatial Compressor";
        t.Animation = 0;
        t.MinDam = 10;
        t.MaxDam = 120;
        t.Range = 3;
        t.Radius = 1;
        t.wTyp = 34;
        STyp.Add(t);
        t.bField = false;
        t = new ShotTyp();
        t.bFighter = true;
        t.Name = "XWing";
        t.Animation = 1365;
        t.MinDam = 16;
        t.MaxDam = 16;
        t.Range = 25;
        t.Radius = 0;
        t.wTyp = 35;
        STyp.Add(t);
        t.bFighter = false;
        t = new ShotTyp();
        t.bFighter = true;
        t.Name = "Assault Shuttle";
        t.Animation = 1590;
        t.MinDam = 1;
        t.MaxDam = 1;
        t.Range = 25;
        t.Radius = 0;
        t.wTyp = 36;
        STyp.Add(t);
        t.bFighter = false;
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 37;
        t.Name = "PlasmaWeb";
        t.Animation = 1520;
        t.MinDam = 5;
        t.MaxDam = 25;
        t.Range = 8;
        t.Radius = 0;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        t.wTyp = 38;
        t.Name = "Stasis";
        t.Animation = 1530;
        t.MinDam = 0;
        t.MaxDam = 0;
        t.Range = 4;
        t.Radius = 0;
        STyp.Add(t);
        t = new ShotTyp();
        t.bBeam = true;
        // Hyper Stellar Beam reuses wTyp 15, the same as Stellar Beam.
        t.wTyp = 15;
        t.Name = "Hyper Stellar Beam";
        t.Animation = 1300;
        t.MinDam = 800;
        t.MaxDam = 800;
        t.Range = 18;
        t.Radius = 0;
        STyp.Add(t);
        // The special entries below set only a name and an animation, leaving the other fields at
        // the defaults of a new ShotTyp. Space Debris appears three times with different
        // animations, so each has its own index.
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Flak Explosion";
        t.Animation = 1630;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Astronaut";
        t.Animation = 1100;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Nova Explosion";
        t.Animation = 3600;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Missile Explosion";
        t.Animation = 1640;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Space Debris";
        t.Animation = 1670;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Space Debris";
        t.Animation = 1680;
        STyp.Add(t);
        t = new ShotTyp();
        t.bSpecial = true;
        t.Name = "Space Debris";
        t.Animation = 1660;
        STyp.Add(t);
        // At DETAIL above 0, lists every type with its index, which is how the typ number for a
        // given name can be read off.
        for (int i = 0; i < STyp.Count; i++) {
            ShotTyp sty = (ShotTyp)STyp[i];
            if (DETAIL > 0) {
                Report(sty.Name+": "+i);
            }
        }
        Report(STyp.Count + " Shots loaded.");
    }
//###########################################################################
//###########################################################################

//###########################################################################
//###########################################################################
    public void NewShot(int typ, int x, int y, int sp, int p, int range, bool bPeon, int spOwn, int peOwn, int Amount, bool bTC, bool bShot) {
        // Leaves the thirteen later modifier flags false.
        NewShot(typ, x, y, sp, p, range, bPeon, spOwn, peOwn, Amount, bTC, bShot, false, false, false, false, false, false, false, false, false, false, false, false, false);
    }

    public void NewShot(int typ, int x, int y, int sp, int p, int range, bool bPeon, int spOwn, int peOwn, int Amount) {
        // Aims at a peon or at plain coordinates only, with bTC, bShot and all modifier flags
        // false.
        NewShot(typ, x, y, sp, p, range, bPeon, spOwn, peOwn, Amount, false, false, false, false, false, false, false, false, false, false, false, false, false, false, false);
    }

    public void NewShot(int typ, int x, int y, int sp, int p, int range, bool bPeon, int spOwn, int peOwn, int Amount, 
        bool bTC, bool bShot, bool bPD, bool bCO, bool bAP, bool bSP, bool bNR, 
        bool bAF, bool bEN, bool bArmored, bool bECCM, bool bEG, bool bFast, bool bMirv, bool bOverloaded) {
        // Nothing is created while iWorldPeace is above 0; callers get no shot and no error.
        if (iWorldPeace > 0) return;
        Shot t;
        t = new Shot();
        t.bPeon = bPeon;
        t.bShot = bShot;
        t.bTC = bTC;
        t.bPD = bPD;
	    t.bAP = bAP;
	    t.bCO = bCO;
	    t.bNR = bNR;
	    t.bSP = bSP;
	    t.bAF = bAF;
	    t.bEN = bEN;
        t.bArmored = bArmored;
        t.bECCM = bECCM;
        t.bEG = bEG;
        t.bFast = bFast;
        t.bMIRV = bMirv;
        t.bOverloaded = bOverloaded;
        // len holds the range passed in; a value of -10 or lower marks a free slot in S, as the
        // reuse loop below checks.
        t.len = range;
        t.Amount = Amount;
        // x1 and y1 keep the start tile; Beam moves only x and y.
        t.x = t.x1 = x;
        t.y = t.y1 = y;
        // s and p name the target: tribe and peon index for bPeon, tribe and town center index for
        // bTC, and the shot index in S for bShot. For a plain coordinate shot they are not set
        // here, and sp and p serve only as target coordinates below.
        if (bPeon || bTC) {
            t.s = sp;
            t.p = p;
        } else if (bShot) {
            t.s = sp;
            t.p = 0;
        }
        // A too-large typ is reported and replaced by 0, the first entry (Laser Beam), so it does
        // not reach the STyp lookups below.
        if (typ >= STyp.Count) {
            Report("Unknown Shot typ"+typ);
            typ = 0;
        } 
        t.Typ = typ;
        t.spOwn = spOwn;
        t.peOwn = peOwn;
        // Attack is built from the firing peon: 100, plus 25 per Computer level, plus the tribe's
        // ShipAttack, plus 50 when its type has Extras[1], plus 15 per Veteran level and its
        // tactified value. E.g. Computer 2, ShipAttack 10, Extras[1] set, Veteran 1 and tactified
        // 0 give 100+50+10+50+15 = 225.
        if (spOwn >= 0 && peOwn >= 0) {
            Tribe Tribe = (Tribe)TR[spOwn];
            Peon Peo = (Peon)Tribe.P[peOwn];
            PeonTyp PTy = (PeonTyp)PT[Peo.Typ];
            t.Attack = 100 + Peo.Computer * 25 + Tribe.ShipAttack;
            if ((bool)PTy.Extras[1]) {
                t.Attack += 50;
            }
            t.Attack += Peo.Veteran * 15;
            t.Attack += Peo.tactified;
        } else {
            t.Attack = 100;
        }
        /* Adapt to max Attack */
        ShotTyp ShTy = (ShotTyp)STyp[t.Typ];
        // Anti missile types replace the computed value with a flat 1000.
        if (ShTy.bAntiMissile) {
            t.Attack = 1000;
        }
        // By default sp and p are read as board coordinates; the three checks below replace them
        // with the position of a peon, town center or shot when its indexes pass the upper-bound
        // checks.
        int tx = sp;
        int ty = p;
        if (t.bPeon && t.s < TR.Count) {
            Tribe TR2 = (Tribe)TR[t.s];
            if (t.p < TR2.P.Count) {
                Peon Peo = (Peon)TR2.P[t.p];
                tx = Peo.X;
                ty = Peo.Y;
            }
        }
        if (t.bTC && t.s < TR.Count) {
            Tribe TR2 = (Tribe)TR[t.s];
            if (t.p < TR2.TownCenter.Count) {
                TC TC = (TC)TR2.TownCenter[t.p];
                tx = TC.X;
                ty = TC.Y;
            }
        }         
		if (t.bShot) {
			if (t.s < S.Count) {
				Shot ST = (Shot)S[t.s];
				tx = ST.x;
				ty = ST.y;
			}
		}  
        // A negative result from GetDir is clamped to 0 so dirz can be indexed; Beam instead
        // treats -1 as no step.
        t.dir = GetDir(t.x, t.y, tx, ty); 
        if (t.dir < 0) {
            t.dir = 0;
        }
        t.Angle = dirz[t.dir];
        // dx/dy keep the target position at creation; Beam keeps using them unless the target is a
        // peon, which it re-reads every step.
        t.dx = tx;
        t.dy = ty;
        t.Phase = 0;
        // Fighters get len 250 whatever range was passed.
        if (ShTy.bFighter) {
            t.Phase = 0;
            t.len = 250;
        }
        // Reuses the first slot whose len is -10 or lower; bReset stops later slots from being
        // overwritten, though the loop still runs over the whole list. Only if no slot is free is
        // the shot appended, and emptyShot ends as its index either way.
        bool bReset = false;
        int emptyShot = -1;
        for (int i = 0; i < S.Count; i++) {
            if (! bReset) {
                Shot s = (Shot)S[i];
                if (s.len <= -10) {
                    bReset = true;
                    S[i] = t;
                    emptyShot = i;
                    if (DETAIL > 1) { 
                        Report("Re Shot:"+emptyShot+" Typ:"+typ+ShTy.Name);
                    }
                }
            }
        }  
        if (! bReset) {
            emptyShot = S.Add(t);
            if (DETAIL > 1) { 
                Report("New Shot:"+emptyShot+" Typ:"+typ+ShTy.Name);
            }
        }
        // Draws the first frame at the start tile unless the type is a fighter or missile or the
        // tile is fogged.
        if (! ShTy.bFighter && ! ShTy.bMissile && ! IsFog(t.x, t.y)) {
            gameBoard[t.x, t.y].Foreground = (TileIndex)ShTy.Animation;
        } 
        // At DETAIL above 4, every stored shot with Typ 0 or more is listed after each new one.
        if (DETAIL > 4) {
            Report("Shots:"+S.Count);
            for (int i = 0; i < S.Count; i++) {
                Shot s = (Shot)S[i];
                if (s.Typ >= 0) {
                    Report(i+" Typ"+s.Typ+" X"+s.x+" Y"+s.y);
                }
            }            
        } 
        
    }

    /// <summary>
    /// Advances beam shot s by one phase per call and writes it back to S[s] at the end. Phases 1
    /// and 2 draw the launch frames in place. From phase 3 on, the shot moves one tile toward the
    /// target and tests for a hit; 19 is the impact frame and 20 the closing frame. At 21, len
    /// becomes -10 so NewShot may reuse the slot.
    /// </summary>
    public void Beam(int s) {
        Shot str = (Shot)S[s];
        ShotTyp ShTy = (ShotTyp)STyp[str.Typ];
        if (DETAIL > 3) {
            Report("Beam"+s+" X"+str.x+"Y"+str.y+"DX"+str.dx+"dy"+str.dy);
        }
        // Phase is raised before the switch, so a new shot with Phase 0 takes case 1 on its first
        // call.
        str.Phase++;
        int tx, ty;
        tx = str.dx;
        ty = str.dy;
        // A peon target is re-read each step so the beam follows it; other targets use the dx/dy
        // fixed by NewShot.
        if (str.bPeon && str.s < TR.Count) {
            Tribe TR2 = (Tribe)TR[str.s];
            Peon Peo = (Peon)TR2.P[str.p];
            tx = Peo.X;
            ty = Peo.Y;
        }
        switch (str.Phase) {
        case 1:
            if (! IsFog(str.x, str.y)) {
                // An Amount above 5 selects the alternate launch frames at Animation+8 and +9
                // instead of +0 and +1.
                if (str.Amount > 5) {
                    gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation+8);
                } else {
                    gameBoard[str.x, str.y].Foreground = (TileIndex)ShTy.Animation;
                }
            }
            break;
        case 2:     
            if (! IsFog(str.x, str.y)) {
                if (str.Amount > 5) {
                    gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation+9);
                } else {
                    gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation+1);
                }
            }
            break;
        default:
            // Clears the tile being left before stepping, so only the current tile shows the beam.
            if (! IsFog(str.x, str.y)) {
                gameBoard[str.x, str.y].Foreground = TileIndex.None;
            }
            int dir = GetDir(str.x, str.y, tx, ty);
            // A -1 from GetDir leaves the shot in place and sets len to 0, which ends the flight
            // below unless this tile gives a hit.
            if (dir == -1) {
                str.len = 0;
            } else {
                str.x += dirx[dir];
                str.y += diry[dir];
            }
            // parent picks the travel frame from the phase: 3-5 give 0, 6-8 give 1, 9-11 give 2,
            // and 12 onward stays at 3, i.e. frames Animation+2 to +5.
            int parent = (str.Phase - 3) / 3;
            if (parent > 3) {
                parent = 3;
            }
            // Anything on the middle layer of the new tile triggers the hit test. The shot is
            // written to S first because HitIt and Flak take only the index, and it is read back
            // after each call so that changes they make to S[s] are kept.
            if (gameBoard[str.x, str.y].Middle != TileIndex.None) {
                S[s] = str;
                if (HitIt(s)) {
                    str = (Shot)S[s];
                    WeaponTyp Wtyp = (WeaponTyp)WT[ShTy.wTyp];
                    PlayFightSound(str.x, str.y, Hitsound);
                    // A hit plays Hitsound and jumps to phase 19, so the impact frame is drawn
                    // below; the next two calls then pass through 20 and 21.
                    str.Phase = 19;
                    str.len = 1;
                } else {
                    str = (Shot)S[s];
                    // With no hit, Flak may still stop the shot at phase 19; otherwise a shot
                    // whose len is already 0 or less goes to phase 20.
                    if (Flak(s)) {
                        WeaponTyp Wtyp = (WeaponTyp)WT[ShTy.wTyp];
                        str = (Shot)S[s];
                        str.Phase = 19;
                    } else {
                        str = (Shot)S[s];
                        if (str.len <= 0) {
                           str.len = 1;
                           str.Phase = 20;
                        }
                    }
                    if (DETAIL > 1) { 
                        Report("Flak Beam");
                    }
                }
            } 
            // Ends a flight that has arrived (len 0 or less) without a hit by skipping to phase
            // 20, so the next call frees it at 21. The closing frame of case 20 is drawn only
            // after an impact at 19.
            if (str.len <= 0 && str.Phase < 19) {
                str.len = 1;
                str.Phase = 20;
            } else if (str.Phase == 19) {
                if (! IsFog(str.x, str.y)) {
                   gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation + 6);                   
                }
            } else { 
                if (! IsFog(str.x, str.y)) {
                   gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation + parent + 2);
                }
                // Range limits travel: a peon type with Extras[28] adds half, so 8 becomes 12 and
                // 12 becomes 18. Reaching phase Range+2 ends the beam, e.g. Range 8 stops at phase
                // 10, after eight steps starting at phase 3.
                int Range = ShTy.Range;
                if (str.spOwn >= 0 && str.peOwn >= 0) {
                    Tribe TR2 = (Tribe)TR[str.spOwn];
                    Peon Peo = (Peon)TR2.P[str.peOwn];
                    PeonTyp TP = (PeonTyp)PT[Peo.Typ];
                    if ((bool)TP.Extras[28]) {
                        Range += Range / 2;
                    }
                }
                if (str.Phase >= Range+2) {
                    str.Phase = 20;
                }
            }
            break;
        case 20:        
            if (! IsFog(str.x, str.y)) {
                gameBoard[str.x, str.y].Foreground = (TileIndex)(ShTy.Animation + 7);                
            }
            break;
        case 21:
            // len -10 marks the slot as free for NewShot to reuse.
            str.len = (-10);
            if (! IsFog(str.x, str.y)) {
               gameBoard[str.x, str.y].Foreground = TileIndex.None;               
            }
            break;
        }
        // Writes the changed copy back; every branch above works on the local str.
        S[s] = str;
    }
    }
}
