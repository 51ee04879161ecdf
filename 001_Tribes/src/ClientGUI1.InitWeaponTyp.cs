/*
 * Builds the weapon table WT as a fixed list of 39 weapon types, then walks it once to report each
 * name, update ChatText and set bSoundsLoaded. Every type is filled into the single working
 * variable WW and appended with WT.Add. Some entries start from a fresh WW via new(), while others
 * keep working on the previous WW. For those, any field not assigned still holds the value from
 * earlier assignments. Fast, Armored, MIRV, Overloaded, ECCM, EG, EN and NR are sometimes computed
 * from Level, so Level must be set before them within an entry.
 */
namespace Tribes;

public partial class ClientGUI1
{
    /// <summary>
    /// Takes no parameters and returns nothing; its results are the contents of WT, the final
    /// ChatText, bSoundsLoaded and the Report output.
    /// </summary>
    public void InitWeaponTyp()
    {
        // Emptying WT first makes indices start at 0 with Laser Cannon and keeps a second call
        // from leaving the new entries behind an older copy of the list.
        WT.Clear();
        // WW is the working record: each entry's fields are assigned to it and then it is handed
        // to WT.Add.
        WeaponTyp WW = new();
        WW.Name = "Laser Cannon";
        WW.Info = "Basic Beam Weapon";
        // MinDam and MaxDam are given as a lower and upper value; several entries set both to the
        // same number, such as 8 and 8 for Nuclear Missile.
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 10;
        WW.AttackSound = 0;
        WW.HitSound = 1;
        WW.Costs = 5;
        WW.Space = 10;
        WW.Category = 3;
        WW.SubCategory = 0;
        WW.Level = 0;
        WW.HeavyMount = 0;
        WW.PD = 0;
        // Beam and cannon entries set this group of six modifiers (AP, CO, NR, AF, SP, EN), while
        // missile and torpedo entries set Fast, Armored, MIRV, Overloaded, ECCM and EG together
        // with EN and NR.
        WW.AP = 1;
        WW.CO = 1;
        WW.NR = 1;
        WW.AF = 2;
        WW.SP = 99;
        WW.EN = 99;
        // Each kind flag (bBeam, bMissile, bBomb, bCannon, bFighter, bAntiMissile, bTorpedo,
        // bPermanentBeam, bField) marks the entry's kind; in this first group it is set just
        // before Add and cleared right after.
        WW.bBeam = true;
        WT.Add(WW);
        WW.bBeam = false;
        WW = new();
        WW.Name = "Nuclear Missile";
        WW.Info = "Basic Missile";
        WW.MinDam = 8;
        WW.MaxDam = 8;
        WW.MaxReload = 10;
        WW.AttackSound = 2;
        WW.HitSound = 1;
        WW.Costs = 20;
        WW.Space = 20;
        WW.Category = 1;
        WW.Level = 0;
        WW.SubCategory = 1;
        WW.HeavyMount = 0;
        WW.PD = 0;
        // These modifiers read WW.Level, so Level must already be assigned; with Level 0 they come
        // out as Fast 1, Armored 1, MIRV 2, ECCM 1 and EG 3.
        WW.Fast = WW.Level + 1;
        WW.Armored = WW.Level + 1;
        WW.MIRV = WW.Level + 2;
        WW.Overloaded = 99;
        WW.ECCM = WW.Level + 1;
        WW.EG = WW.Level + 3;
        WW.EN = 99;
        WW.NR = 99;
        WW.bMissile = true;
        WT.Add(WW);
        WW.bMissile = false;
        WW = new();
        WW.Name = "Nuclear Bomb";
        WW.Info = "Basic Ground Attack Weapon";
        WW.MinDam = 3;
        WW.MaxDam = 12;
        WW.MaxReload = 5;
        WW.AttackSound = 3;
        WW.HitSound = 1;
        WW.Costs = 2;
        WW.Space = 4;
        WW.Category = 4;
        WW.Level = 0;
        WW.SubCategory = 1;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.bBomb = true;
        WT.Add(WW);
        WW.bBomb = false;

        WW = new();
        WW.Name = "Mass Driver";
        WW.Info = "Damage not reduced by range";
        WW.MinDam = 6;
        WW.MaxDam = 6;
        WW.MaxReload = 10;
        WW.AttackSound = 4;
        WW.HitSound = 1;
        WW.Costs = 7;
        WW.Space = 10;
        WW.Category = 7;
        WW.Level = 0;
        WW.SubCategory = 2;
        WW.HeavyMount = 0;
        WW.PD = 0;
        // bCannon is assigned among the other fields here; what counts is its value when WT.Add
        // runs.
        WW.bCannon = true;
        WW.AP = 1;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 2;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);
        WW.bCannon = false;

        WW = new();
        WW.Name = "Interceptor";
        WW.Info = "4 interceptors carry best PD weapon";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 100;
        WW.AttackSound = 5;
        WW.HitSound = 1;
        WW.Costs = 10;
        WW.Space = 30;
        WW.Category = 0;
        WW.Level = 0;
        WW.SubCategory = 2;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.bFighter = true;
        WT.Add(WW);
        WW.bFighter = false;

        WW = new();
        WW.Name = "Anti Missile Rocket";
        WW.Info = "Destroys missiles";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 10;
        WW.AttackSound = 6;
        WW.HitSound = 1;
        WW.Costs = 5;
        WW.Space = 20;
        WW.Category = 0;
        WW.Level = 0;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.bAntiMissile = true;
        WT.Add(WW);
        WW.bAntiMissile = false;

        // This WW is renewed once and then reused for thirteen entries through Gauss Cannon;
        // bBeam, set here, stays true for the first twelve of them.
        WW = new();
        WW.bBeam = true;
        WW.Name = "Fusion Beam";
        WW.Info = "2x range damage penalties, Enveloping";
        WW.MinDam = 2;
        WW.MaxDam = 6;
        WW.MaxReload = 10;
        WW.AttackSound = 7;
        WW.HitSound = 1;
        WW.Costs = 5;
        WW.Space = 10;
        WW.Category = 3;
        WW.SubCategory = 0;
        // Chained assignment evaluates right to left, so Level, HeavyMount and PD all become 1.
        WW.PD = WW.HeavyMount = WW.Level = 1;
        WW.AP = 99;
        WW.CO = 2;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 3;
        WT.Add(WW);

        // No new() here: Neutron Blaster overwrites the Fusion Beam values in WW, and any field
        // this block does not assign keeps its Fusion Beam value.
        WW.Name = "Neutron Blaster";
        WW.Info = "kills Marines";
        WW.MinDam = 3;
        WW.MaxDam = 12;
        WW.MaxReload = 10;
        WW.AttackSound = 8;
        WW.HitSound = 1;
        WW.Costs = 8;
        WW.Space = 10;
        WW.Category = 3;
        WW.SubCategory = 0;
        WW.Level = 3;
        WW.HeavyMount = 3;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 4;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Ion Pulse Cannon";
        WW.Info = "Ignores armor";
        WW.MinDam = 2;
        WW.MaxDam = 10;
        WW.MaxReload = 10;
        WW.AttackSound = 9;
        WW.HitSound = 1;
        WW.Costs = 15;
        WW.Space = 30;
        WW.Category = 4;
        WW.SubCategory = 1;
        WW.Level = 3;
        WW.HeavyMount = 3;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 4;
        WW.NR = 99;
        WW.AF = 5;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Graviton Beam";
        WW.Info = "extra structure damage";
        WW.MinDam = 3;
        WW.MaxDam = 15;
        WW.MaxReload = 10;
        WW.AttackSound = 10;
        WW.HitSound = 1;
        WW.Costs = 12;
        WW.Space = 15;
        WW.Category = 3;
        WW.SubCategory = 0;
        WW.Level = 4;
        WW.HeavyMount = 4;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 5;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Phasor";
        WW.Info = "PD version available";
        WW.MinDam = 5;
        WW.MaxDam = 20;
        WW.MaxReload = 10;
        WW.AttackSound = 11;
        WW.HitSound = 1;
        WW.Costs = 10;
        WW.Space = 10;
        WW.Category = 3;
        WW.SubCategory = 1;
        WW.Level = 6;
        WW.HeavyMount = 6;
        WW.PD = 6;
        WW.AP = 99;
        WW.CO = 7;
        WW.NR = 99;
        WW.AF = 8;
        WW.SP = 8;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Disrupter";
        WW.Info = "Damage not reduced by range";
        WW.MinDam = 40;
        WW.MaxDam = 40;
        WW.MaxReload = 10;
        WW.AttackSound = 12;
        WW.HitSound = 1;
        WW.Costs = 25;
        WW.Space = 20;
        WW.Category = 3;
        WW.SubCategory = 1;
        WW.Level = 8;
        WW.HeavyMount = 8;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 10;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Mauler Device";
        WW.Info = "2x range damage penalities. Always hits";
        WW.MinDam = 100;
        WW.MaxDam = 100;
        WW.MaxReload = 10;
        WW.AttackSound = 13;
        WW.HitSound = 1;
        WW.Costs = 60;
        WW.Space = 40;
        WW.Category = 3;
        WW.SubCategory = 1;
        WW.Level = 9;
        WW.HeavyMount = 9;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Death Ray";
        WW.Info = "kills marines";
        // ResearchInfo is set on only some entries; because WW is not renewed, this text stays in
        // WW until Particle Beam replaces it.
        WW.ResearchInfo = "Fires an intense beam of cosmic rays inflicting 50-100 points of damage to shields. Any damaga that penetrate the shields kills 1 marine unit for every 5 points of internal damaga. Modifications: heavy mount, continuous";
        WW.MinDam = 50;
        WW.MaxDam = 100;
        WW.MaxReload = 10;
        WW.AttackSound = 14;
        WW.HitSound = 1;
        WW.Costs = 75;
        WW.Space = 30;
        // Category -1 is also used by Particle Beam, Black Hole Generator, Spatial Compressor,
        // XWing and Assault Shuttle.
        WW.Category = -1;
        WW.SubCategory = 0;
        WW.Level = 0;
        WW.HeavyMount = 0;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 0;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Particle Beam";
        WW.Info = "ignores shields";
        WW.ResearchInfo = "Fires a stream of matter in a focused energy beam that is naturally shield piercing, and inflicts 10-30 points of damage. Modifications: contimuous, heavy mount and point defense.";
        WW.MinDam = 10;
        WW.MaxDam = 30;
        WW.MaxReload = 10;
        WW.AttackSound = 15;
        WW.HitSound = 1;
        WW.Costs = 35;
        WW.Space = 15;
        WW.Category = -1;
        WW.SubCategory = 0;
        WW.Level = 99;
        WW.HeavyMount = 0;
        WW.PD = 0;
        WW.AP = 99;
        WW.CO = 0;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        // Stellar Converter assigns no ResearchInfo, so WW still holds the Particle Beam text when
        // it is added.
        WW.Name = "Stellar Converter";
        WW.Info = "Enveloping, Always hits, No range penalities";
        WW.MinDam = 400;
        WW.MaxDam = 400;
        WW.MaxReload = 10;
        WW.AttackSound = 16;
        WW.HitSound = 1;
        WW.Costs = 500;
        WW.Space = 500;
        WW.Category = 3;
        WW.SubCategory = 1;
        WW.Level = 10;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Black Hole Generator";
        WW.Info = "immobilize target, Implodes it in 3 turns";
        // This text replaces Particle Beam's and stays in WW for Plasma Cannon and Gauss Cannon,
        // which set no ResearchInfo of their own.
        WW.ResearchInfo = "Creates an artificial black hole. The target ship is trapped in an intense gravity pocket and cannot move. Unless the generator or the equipped ship can be destroyed in 2 turns, the black hole will destroy the target.";
        WW.MinDam = 0;
        WW.MaxDam = 0;
        WW.MaxReload = 50;
        WW.AttackSound = 16;
        WW.HitSound = 1;
        WW.Costs = 150;
        WW.Space = 150;
        WW.Category = -1;
        WW.SubCategory = 0;
        WW.Level = 99;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW.Name = "Plasma Cannon";
        WW.Info = "2x range damage penalties. Enveloping";
        WW.MinDam = 6;
        WW.MaxDam = 30;
        WW.MaxReload = 10;
        WW.AttackSound = 17;
        WW.HitSound = 1;
        WW.Costs = 15;
        WW.Space = 25;
        WW.Category = 3;
        WW.SubCategory = 0;
        WW.Level = 7;
        WW.HeavyMount = 7;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 8;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        // Switching bBeam off makes Gauss Cannon the first entry on this WW without the beam flag;
        // it gets bCannon instead, set just before its Add.
        WW.bBeam = false;
        WW.Name = "Gauss Cannon";
        WW.Info = "Damage not reduced by range";
        WW.MinDam = 18;
        WW.MaxDam = 18;
        WW.MaxReload = 10;
        WW.AttackSound = 4;
        WW.HitSound = 1;
        WW.Costs = 8;
        WW.Space = 10;
        WW.Category = 7;
        WW.Level = 5;
        WW.SubCategory = 1;
        WW.HeavyMount = 5;
        WW.PD = 5;
        WW.AP = 6;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 7;
        WW.SP = 99;
        WW.EN = 99;
        WW.bCannon = true;
        WT.Add(WW);
        WW.bCannon = false;

        // Each of the three remaining missiles gets a fresh WW, so nothing carries over from Gauss
        // Cannon; here bMissile is set first rather than last.
        WW = new();
        WW.bMissile = true;
        WW.Name = "Merculite Missile";
        WW.Info = "Improved Missile";
        WW.MinDam = 14;
        WW.MaxDam = 14;
        WW.MaxReload = 10;
        WW.AttackSound = 2;
        WW.HitSound = 1;
        WW.Costs = 20;
        WW.Space = 20;
        WW.Category = 1;
        WW.Level = 2;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        // With Level 2 this gives Fast 3, Armored 3, MIRV 4, ECCM 3 and EG 5.
        WW.Fast = WW.Level + 1;
        WW.Armored = WW.Level + 1;
        WW.MIRV = WW.Level + 2;
        WW.Overloaded = 99;
        WW.ECCM = WW.Level + 1;
        WW.EG = WW.Level + 3;
        WW.EN = 99;
        WW.NR = 99;
        WT.Add(WW);

        WW = new();
        WW.bMissile = true;
        WW.Name = "Pulson Missile";
        WW.Info = "Superior Missile";
        WW.MinDam = 20;
        WW.MaxDam = 20;
        WW.MaxReload = 10;
        WW.AttackSound = 2;
        WW.HitSound = 1;
        WW.Costs = 20;
        WW.Space = 20;
        WW.Category = 1;
        WW.Level = 3;
        WW.SubCategory = 2;
        WW.HeavyMount = 3;
        WW.PD = 3;
        // Level 3 gives Fast 4, Armored 4, MIRV 5, ECCM 4 and EG 6.
        WW.Fast = WW.Level + 1;
        WW.Armored = WW.Level + 1;
        WW.MIRV = WW.Level + 2;
        WW.Overloaded = 99;
        WW.ECCM = WW.Level + 1;
        WW.EG = WW.Level + 3;
        WW.EN = 99;
        WW.NR = 99;
        WT.Add(WW);

        WW = new();
        WW.bMissile = true;
        WW.Name = "Zeon Missile";
        WW.Info = "Ultimate Missile";
        WW.MinDam = 30;
        WW.MaxDam = 30;
        WW.MaxReload = 10;
        WW.AttackSound = 2;
        WW.HitSound = 1;
        WW.Costs = 20;
        WW.Space = 20;
        WW.Category = 1;
        WW.Level = 5;
        WW.SubCategory = 2;
        WW.HeavyMount = 5;
        WW.PD = 5;
        // Level 5 gives Fast 6, Armored 6, MIRV 7, ECCM 6 and EG 8.
        WW.Fast = WW.Level + 1;
        WW.Armored = WW.Level + 1;
        WW.MIRV = WW.Level + 2;
        WW.Overloaded = 99;
        WW.ECCM = WW.Level + 1;
        WW.EG = WW.Level + 3;
        WW.EN = 99;
        WW.NR = 99;
        WT.Add(WW);
        WW.bMissile = false;
        // bomb types
        WW = new();
        // Each bomb gets its own new WW with bBomb set first; all four bombs, Nuclear Bomb
        // included, share MaxReload 5, Costs 2 and Space 4.
        WW.bBomb = true;
        WW.Name = "Fusion Bomb";
        WW.Info = "Improved Ground Attack Weapon";
        WW.MinDam = 4;
        WW.MaxDam = 24;
        WW.MaxReload = 5;
        WW.AttackSound = 3;
        WW.HitSound = 1;
        WW.Costs = 2;
        WW.Space = 4;
        WW.Category = 4;
        WW.Level = 2;
        WW.SubCategory = 1;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);

        WW = new();
        WW.bBomb = true;
        WW.Name = "Anti Matter Bomb";
        WW.Info = "Superior Ground Attack Weapon";
        WW.MinDam = 5;
        WW.MaxDam = 40;
        WW.MaxReload = 5;
        WW.AttackSound = 3;
        WW.HitSound = 1;
        WW.Costs = 2;
        WW.Space = 4;
        WW.Category = 4;
        WW.Level = 4;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);

        WW = new();
        WW.bBomb = true;
        WW.Name = "Neutronium Bomb";
        WW.Info = "Ultimate Ground Attack Weapon";
        WW.MinDam = 10;
        WW.MaxDam = 60;
        WW.MaxReload = 5;
        WW.AttackSound = 3;
        WW.HitSound = 1;
        WW.Costs = 2;
        WW.Space = 4;
        WW.Category = 4;
        WW.Level = 0;
        WW.SubCategory = 1;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);
        WW.bBomb = false;
        // Fighter Types
        WW = new();
        // All fighter entries use MaxReload 100, and all use AttackSound 5 except XWing, which
        // uses 82.
        WW.bFighter = true;
        WW.Name = "Bomber";
        WW.Info = "4 bombers carry best bomb";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 100;
        WW.AttackSound = 5;
        WW.HitSound = 1;
        WW.Costs = 30;
        WW.Space = 30;
        WW.Category = 0;
        WW.Level = 8;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);

        WW = new();
        WW.bFighter = true;
        WW.Name = "Heavy Fighter";
        WW.Info = "4 Hvy Fighters.2x bomb + 2x best PD weap.";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 100;
        WW.AttackSound = 5;
        WW.HitSound = 1;
        WW.Costs = 40;
        WW.Space = 30;
        WW.Category = 0;
        WW.Level = 10;
        WW.SubCategory = 1;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);
        WW.bFighter = false;

        // There is no new() after Heavy Fighter, so the three torpedoes reuse that WW. These four
        // assignments act as shared settings for all three, and fields they never set, such as AP
        // or CO, keep whatever Heavy Fighter's WW held.
        WW.bTorpedo = true;
        WW.HeavyMount = 0;
        // MaxReload is set once here and applies to every torpedo, because none of the torpedo
        // blocks assigns it.
        WW.MaxReload = 20;
        WW.PD = 0;

        WW.Name = "Anti-Matter Torpedo";
        WW.Info = "fires every other turn";
        WW.MinDam = 25;
        WW.MaxDam = 25;
        // AttackSound comes from the member Torpedo63sound instead of a literal; the other two
        // torpedoes use 19 and 20.
        WW.AttackSound = Torpedo63sound;
        WW.HitSound = 1;
        WW.Costs = 15;
        WW.Space = 20;
        WW.Category = 4;
        WW.Level = 4;
        WW.SubCategory = 2;
        WW.Fast = 99;
        WW.Armored = 99;
        WW.MIRV = 99;
        // Unlike the missiles, Fast, Armored, MIRV and EG are fixed here, while Level 4 gives
        // Overloaded 5, ECCM 5 and EN 6.
        WW.Overloaded = WW.Level + 1;
        WW.ECCM = WW.Level + 1;
        WW.EG = 99;
        WW.EN = WW.Level + 2;
        WW.NR = 99;
        WT.Add(WW);

        WW.Name = "Proton Torpedo";
        WW.Info = "Direct fire torpedo";
        WW.MinDam = 40;
        WW.MaxDam = 40;
        WW.AttackSound = 19;
        WW.HitSound = 1;
        WW.Costs = 20;
        WW.Space = 30;
        WW.Category = 4;
        WW.Level = 7;
        WW.SubCategory = 2;
        WW.Fast = 99;
        WW.Armored = 99;
        WW.MIRV = 99;
        // Level 7 gives Overloaded 8, ECCM 8 and EN 9.
        WW.Overloaded = WW.Level + 1;
        WW.ECCM = WW.Level + 1;
        WW.EG = 99;
        WW.EN = WW.Level + 2;
        WW.NR = 99;
        WT.Add(WW);

        WW.Name = "Plasma Torpedo";
        WW.Info = "Damage reduced by range";
        WW.MinDam = 120;
        WW.MaxDam = 120;
        WW.AttackSound = 20;
        WW.HitSound = 1;
        WW.Costs = 75;
        WW.Space = 40;
        WW.Category = 4;
        WW.Level = 8;
        WW.SubCategory = 2;
        WW.Fast = 99;
        WW.Armored = 99;
        WW.MIRV = 99;
        WW.Overloaded = WW.Level + 1;
        WW.ECCM = WW.Level + 1;
        WW.EG = 99;
        WW.EN = WW.Level + 2;
        // Plasma Torpedo is the only torpedo whose NR is derived from Level (8 + 1 = 9); its
        // Overloaded and ECCM are also 9 and its EN is 10.
        WW.NR = WW.Level + 1;
        WT.Add(WW);

        // Clearing bTorpedo and resetting MaxReload to 10 prepares the same WW for the two
        // permanent beams. HeavyMount and PD stay 0, and the other modifiers keep Plasma Torpedo's
        // values: Fast, Armored, MIRV and EG 99, Overloaded 9, ECCM 9, EN 10, NR 9.
        WW.bTorpedo = false;
        WW.MaxReload = 10;

        WW.bPermanentBeam = true;
        WW.Name = "Tractor Beam";
        WW.Info = "Reduces target speed";
        WW.MinDam = 0;
        WW.MaxDam = 0;
        WW.AttackSound = 21;
        WW.HitSound = 21;
        WW.Costs = 5;
        WW.Space = 12;
        WW.Category = 3;
        WW.Level = 4;
        WW.SubCategory = 2;
        WT.Add(WW);

        // Gyro Destabilizer changes only the fields listed, so everything else, bPermanentBeam
        // included, is as it was for Tractor Beam.
        WW.Name = "Gyro Destabilizer";
        WW.Info = "Spins enemy ship, damages structure";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.AttackSound = 22;
        WW.HitSound = 23;
        WW.Costs = 12;
        WW.Space = 30;
        WW.Category = 7;
        WW.Level = 1;
        WW.SubCategory = 1;
        WT.Add(WW);

        // Swapping bPermanentBeam for bField turns the next three entries on this same WW into
        // field weapons.
        WW.bPermanentBeam = false;
        WW.bField = true;

        WW.Name = "Pulsar";
        WW.Info = "Damages everything in radius";
        WW.MinDam = 2;
        WW.MaxDam = 24;
        WW.AttackSound = 24;
        WW.HitSound = 24;
        WW.Costs = 7;
        WW.Space = 20;
        WW.Category = 7;
        WW.Level = 4;
        WW.SubCategory = 1;
        // Each field entry sets MaxReload explicitly: Lightning Field lowers it to 3, and Spatial
        // Compressor sets 10 again, which it would otherwise inherit as 3.
        WW.MaxReload = 10;
        WT.Add(WW);

        WW.bField = true;
        WW.Name = "Lightning Field";
        WW.Info = "Dummy";
        WW.MinDam = 1;
        WW.MaxDam = 5;
        WW.AttackSound = 25;
        WW.HitSound = 25;
        WW.Costs = 0;
        WW.Space = 0;
        WW.Category = 7;
        WW.Level = 4;
        WW.SubCategory = 0;
        WW.MaxReload = 3;
        WT.Add(WW);

        WW.Name = "Spatial Compressor";
        WW.Info = "Superior PB AE";
        WW.ResearchInfo = "Damages everything in radius";
        WW.MinDam = 10;
        WW.MaxDam = 120;
        WW.MaxReload = 10;
        WW.AttackSound = 24;
        WW.HitSound = 24;
        WW.Costs = 35;
        WW.Space = 30;
        WW.Category = -1;
        WW.SubCategory = 0;
        WW.Level = 99;
        // Only HeavyMount is reset here; PD is still 0 from the torpedo setup.
        WW.HeavyMount = 0;
        WT.Add(WW);

        WW.bField = false;
        // A fresh WW ends the chain of reuse, so XWing starts from what new() gives rather than
        // from Spatial Compressor's values.
        WW = new();
        WW.bFighter = true;
        WW.Name = "XWing";
        WW.Info = "Ultra Fighters  4 best PD weap.";
        WW.MinDam = 1;
        WW.MaxDam = 4;
        WW.MaxReload = 100;
        WW.AttackSound = 82;
        WW.HitSound = 1;
        WW.Costs = 40;
        WW.Space = 20;
        WW.Category = -1;
        WW.Level = 99;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);

        WW = new();
        WW.bFighter = true;
        WW.Name = "Assault Shuttle";
        WW.Info = "4 Shuttles, carry 4 marines.";
        WW.MinDam = 1;
        WW.MaxDam = 1;
        WW.MaxReload = 100;
        WW.AttackSound = 5;
        WW.HitSound = 1;
        WW.Costs = 2;
        WW.Space = 25;
        WW.Category = -1;
        WW.Level = 99;
        WW.SubCategory = 0;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WT.Add(WW);
        WW.bFighter = false;

        WW = new();
        // Plasma Web and Stasis Field each start from new() and set bBeam before any other field.
        WW.bBeam = true;
        WW.Name = "Plasma Web";
        WW.Info = "Enveloping, Persistent";
        WW.MinDam = 5;
        WW.MaxDam = 25;
        WW.MaxReload = 40;
        WW.AttackSound = 18;
        WW.HitSound = 18;
        WW.Costs = 16;
        WW.Space = 24;
        WW.Category = 3;
        WW.SubCategory = 2;
        WW.Level = 7;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        WW = new();
        WW.bBeam = true;
        WW.Name = "Stasis Field";
        WW.Info = "Entraps ship intil released";
        WW.MinDam = 0;
        WW.MaxDam = 0;
        WW.MaxReload = 50;
        WW.AttackSound = 26;
        WW.HitSound = 18;
        WW.Costs = 40;
        WW.Space = 45;
        WW.Category = 7;
        WW.SubCategory = 2;
        WW.Level = 6;
        WW.HeavyMount = 99;
        WW.PD = 99;
        WW.AP = 99;
        WW.CO = 99;
        WW.NR = 99;
        WW.AF = 99;
        WW.SP = 99;
        WW.EN = 99;
        WT.Add(WW);

        // Reads each entry back by index, casts it to WeaponTyp and stores it again after ChatText
        // is updated.
        for (int i = 0; i < WT.Count; i++)
        {
            WW = (WeaponTyp)WT[i];
            // With detail reporting on, each name is printed with its index, e.g. "Laser Cannon:
            // 0" first and "Stasis Field: 38" last. The index comes from the order of the Add
            // calls, so reordering entries changes it.
            if (DETAIL > 0) Report(WW.Name + ": " + i);
            // ChatText is overwritten on every pass, so after the loop it holds "Loading Stasis
            // Field".
            ChatText = "Loading " + WW.Name;
            WT[i] = WW;
        }
        // bSoundsLoaded becomes true only after every entry has been added and passed through the
        // loop.
        bSoundsLoaded = true;
        // With the 39 entries added above, this reports "39 Weapons loaded.".
        Report(WT.Count + " Weapons loaded.");
    }
}
