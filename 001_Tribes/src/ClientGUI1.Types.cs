/*
 * Defines the game's record types and numbering enums as members nested inside the ClientGUI1
 * form, with no methods of their own. Every record is a struct. Assigning one, or casting it back
 * out of an ArrayList, yields a copy, and changes to that copy are lost unless it is stored back.
 * Its ArrayList, array and string fields still point at the same objects as the original's. A new
 * or default struct leaves every ArrayList, array and string field null and every number zero or
 * false, so collections must be created before the first Add or index. Several enums repeat or
 * reorder values, so name lookups, casts and switches over them need care.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace Tribes
{
	public partial class ClientGUI1 : System.Windows.Forms.Form
	{

        #region Enums Item definition

        /// <summary>
        /// Holds only strings and numbers, so a default ExtraTyp needs no further allocation: Name,
        /// ShortInfo and Info start null, and SpaceTyp, Space, Cost, cat, lvl and subcat start at
        /// zero.
        /// </summary>
        public struct ExtraTyp
        {
            public string Name;
            public int SpaceTyp;
            public float Space;
            public float Cost;
            public int cat;
            public int lvl;
            public int subcat;
            public string ShortInfo;
            public string Info;
        }
        /// <summary>
        /// Has no explicit values, so each of the 41 members equals its position, from 0 to 40.
        /// Inserting a member anywhere but the end shifts every later number and changes the
        /// meaning of any int already stored or compared. Extra.LightningField and
        /// Weap.LightningField are members of different enums, so each must be qualified by its
        /// enum name.
        /// </summary>
        public enum Extra
        {
            ExtendedFuelTank,       //0
            BattleScanner,          //1
            ReinforcedStructure,    //2
            HeavyArmor,             //3
            EcmJammer,              //4
            InertialStabilizer,     //5
            MultiWaveEcmJammer,     //6
            InertialNullifier,      //7
            HardShields,            //8
            ShieldCapacitors,       //9
            HighEnergyFocus,        //10
            MultiPhasedShields,     //11
            DeathSpores,            //12
            BattlePods,             //13
            AugmentedEngines,       //14
            TroopPods,              //15
            ScoutLabs,              //16
            BioTerminators,         //17
            AutomaticRepairUnit,    //18
            LightningField,         //19
            Transporter,            //20
            FastMissileRacks,       //21
            SecurityStations,       //22
            RangemasterUnit,        //23
            StructuralAnalyzer,     //24
            AchillesTargetingUnit,  //25
            TimeWarpFacilitator,    //26
            EnergyAbsorber,         //27
            HyperXCapacitors,       //28
            StealthField,           //29
            CloakingDevice,         //30
            WideAreaJammer,         //31
            DisplacementDevice,     //32
            SubSpaceTeleporter,     //33
            PhasingCloak,           //34
            ReflectionShield,       //35
            DamperShield,           //36
            Stargenerator,          //37
            QuantumDetonator,       //38
            SpaceMiners,            //39
            WarpDissipater,         //40
        }
        /// <summary>
        /// Five ints and no reference fields, so a default ShieldTyp is complete as it stands, with
        /// every counter at zero.
        /// </summary>
        public struct ShieldTyp
        {
            public int Power;
            public int MaxPower;
            public int Buffer;
            public int MaxBuffer;
            public int reload;
        }
        /// <summary>
        /// Name and Info start null and the three int codes start at zero. bAutobuild is the only
        /// collection and must be created before use.
        /// </summary>
        public struct UpgradeTyp
        {
            public string Name;
            public int Duration;
            public int Maintenance;
            public int cat;
            public int lvl;
            public int subcat;
            public string Info;
            /// <summary>
            /// An ArrayList boxes each bool, so reading an element needs a cast such as
            /// (bool)u.bAutobuild[i], and a missing or non-bool element makes that cast throw.
            /// </summary>
            public System.Collections.ArrayList bAutobuild;		// booleans in c#
        }
        /// <summary>
        /// Only value fields and a string, so copies of a TCTyp share nothing. bWonder starts false
        /// in a default instance.
        /// </summary>
        public struct TCTyp
        {
            public string Name;
            public int w;
            public int h;
            public int MaxStructure;
            public int MaxMagic;
            public int MaxPopulation;
            public int MaxReload;
            public int Horizont;
            public int Range;
            public int Attack;
            public int ProductionTime;
            public bool bWonder;

            public int Animation;
            public int AnimationSelect;
            /// <summary>
            /// An int field that happens to share its name with the ShotTyp struct declared further
            /// down; the two are unrelated in the type system.
            /// </summary>
            public int ShotTyp;
        }
        /// <summary>
        /// Values are explicit and listed out of numeric order: Colony 0, Outpost 1, Transport 2,
        /// then ColonyBase 4 before Freighter 3. Casting the int 3 gives Freighter, not the fourth
        /// name listed. Enum.GetValues returns the members sorted by value, so ColonyBase comes
        /// last there.
        /// </summary>
        public enum Ship
        {
            Colony = 0,         //0=Colony
            Outpost = 1,        //1=Outpost
            Transport = 2,      //2=Transport
            ColonyBase = 4,     //4=ColonyBase
            Freighter = 3,      //3=Freighter
        }
        #endregion
        /// <summary>
        /// Maps names onto tile numbers, and many numbers carry several names. Cloud and Rocks are
        /// both 10, and 9, 16, 18, 19, 27 and 59 each have two or more names. ToString on such a
        /// value may return any of its names. A switch cannot hold case labels for two names of one
        /// value, because the compiler rejects duplicate labels.
        /// </summary>
        public enum TileIndex
        {
            /// <summary>
            /// None is -1, so the implicit members that follow count up from 0: Stern1 0, Stern2 1,
            /// DoppelStern 2, Nova 3, Wasser 4. A default TileLocation or Location therefore holds
            /// Stern1 in every layer, not None, so an empty layer has to be set to None explicitly.
            /// </summary>
            None = -1,
            Stern1,
            Stern2,
            DoppelStern,
            Nova,
            Wasser,
            Grass = 8,
            Flowers = 26,
            Rocks = 10,
            Gebirge = 34,
            Minen = 23,
            Wald = 30,
            /// <summary>
            /// Has the same value as Rocks, so a test against Cloud also matches any layer set to
            /// Rocks, and the reverse.
            /// </summary>
            Cloud = 10,
            TC = 28,
            // Tile numbers the board layers use: Middle 5 and 6 storms, Ground 10 + star colour,
            // Foreground 69 + colour and 75 + colour star halos, 9 the flickering target marker.
            Sturm = 5,
            Komet = 6,
            Indicator1 = 9,
            mo9_ = 9,
            TRIBE_TOWN_CENTER_SEL = 9,
            PlainRiver = 9,
            /// <summary>
            /// With the Ground rule of 10 plus the star colour, colour 0 gives 10 (the value of
            /// Rocks and Cloud), colour 1 gives 11 here, and colour 6 gives 16, the value shared by
            /// Rot3, BlackHole and Mine.
            /// </summary>
            GelbGood = 11,
            GruenGood = 12,
            RotGood = 13,
            LeerGood = 14,
            GelbGood2 = 15,
            Rot3 = 16,
            /// <summary>
            /// BlackHole and Mine equal Rot3 (16), and WormHole equals Wurmloch1 and Nebel10 (18),
            /// so these pairs cannot be told apart once stored.
            /// </summary>
            BlackHole = 16,
            Mine = 16,
            GrauGood = 17,
            Wurmloch1 = 18,
            WormHole = 18,
            Nebel10 = 18,
            Wurmloch2 = 19,
            WormHole2 = 19,
            Planetnodestroyed1 = 27,
            BackFlag = 27,
            StarCross = 50,
            L_Pentagon = 59,
            Flag = 59,
            StartShot = 68,
            /// <summary>
            /// The Foreground rule of 69 plus colour runs along this row: colour 0 gives Lila 69,
            /// and colour 5 gives Rot 74.
            /// </summary>
            Lila = 69, Gelb = 70, Grau = 71, Gelb2 = 72, Gruen = 73, Rot = 74,
            /// <summary>
            /// The halo rule of 75 plus colour runs along this row: colour 0 gives LilaN 75, and
            /// colour 5 gives RotN 80. A colour of 6 would put the Foreground tile at 75, which is
            /// LilaN itself, and the halo at 81, which is Lila2.
            /// </summary>
            LilaN = 75, GelbN = 76, GrauN = 77, GelbN2 = 78, GruenN = 79, RotN = 80, Lila2 = 81,
            /// <summary>
            /// Planets lie above MountainSnow2 up to DeadlyGrass: 90 + Typ * 10 + Rot.
            /// </summary>
            MountainSnow2 = 89,
            /// <summary>
            /// Worked through the 90 + Typ * 10 + Rot rule: Typ 0 with Rot 0 gives 90, one past
            /// MountainSnow2; Typ 3 with Rot 4 gives 124; and Typ 28 with Rot 9 gives 379, this
            /// member's value and the top of the range.
            /// </summary>
            DeadlyGrass = 379,
            /// <summary>
            /// SelectTileA, Neptun1, AntaranBase, DogMarker and PirateFort are fixed numbers placed
            /// above the planet range, so no Typ and Rot pair from the planet rule reaches them.
            /// </summary>
            SelectTileA = 530,
            Neptun1 = 990,
            AntaranBase = 992,
            DogMarker = 999,
            PirateFort = 1600,
            /// <summary>
            /// Aliases None, so it equals -1, and any test for "no tile" also matches it.
            /// </summary>
            Gruben4 = None,
            /// <summary>
            /// Compared but never placed by this client, so numbered past the tile set.
            /// </summary>
            Bar = 5000, FuelLeakAtA, FuelLeakAtC, Surface7, Surface8,
            /// <summary>
            /// Members after Bar count up by one from 5000: FuelLeakAtA 5001 to Surface8 5004,
            /// Nebel 5005, Nebel1 5006 up to Nebel9 5014, SS_Ruin 5015 and on to SS_Wonder4 5026.
            /// Inserting a name inside this tail renumbers everything after it.
            /// </summary>
            Nebel, Nebel1, Nebel2, Nebel3, Nebel4, Nebel5, Nebel6, Nebel7, Nebel8, Nebel9,
            SS_Ruin, SS_RuinFilled, SS_RuinEmpty, SS_RuinMoss, SS_RuinMossFilled, SS_RuinMossEmpty,
            SS_RuinCasein, SS_WonderBorder, SS_Wonder1, SS_Wonder2, SS_Wonder3, SS_Wonder4,
        }
        /// <summary>
        /// Implicit values from 0 to 6 in the listed order, so numeric comparisons between stances
        /// follow this list, with Alliance lowest and Vendetta highest. Peon.Stance and
        /// PeonTyp.Stance are plain ints and need a cast to compare with these names.
        /// </summary>
        public enum Stance
        {
            Alliance,		//0
            Peace,			//1
            NonAggressionPact,	//2
            TributeDemanded,	//3
            Tribute10,		//4
            War,			//5
            Vendetta		//6
        }

        /// <summary>
        /// Has 39 members, valued 0 to 38 by position. The trailing numbers in the comments only
        /// mirror those positions, so reordering members would leave them wrong while the compiler
        /// stays silent.
        /// </summary>
        public enum Weap
        {
            LaserBeam,		//0
            NuclearMissile,	//1
            NuclearBomb,	//2
            MassDriver,		//3
            Interceptor,	//4
            AntiMissileRocket,	//5
            FusionBeam,		//6
            NeutronBeam,		//7
            IonPulseBeam,		//8
            GravitonBeam,		//9
            PhasorBeam,		//10
            DisruptorBeam,		//11
            MaulerBeam,		//12
            DeathRayBeam,		//13
            ParticleBeam,	//14
            StellarConverter,	//15
            BlackHoleGenerator,	//16
            PlasmaCannon,	//17
            GaussCannon,	//18
            MerculiteMissile,	//19
            PulsonMissile,	//20
            ZeonMissile,	//21
            FusionBomb,		//22
            AntiMatterBomb,	//23
            NeutroniumBomb,	//24
            Bomber,			//25
            HeavyFighter,	//26
            AntiMatterTorpedo,	//27
            ProtonTorpedo,	//28
            PlasmaTorpedo,	//29
            TractorBeam,	//30
            GyroDestabilisator,	//31
            Pulsar,			//32
            LightningField,	//33
            SpatialCompressor,	//34
            XWing,			//35
            Assault,		//36
            PlasmaWeb,		//37
            Stasis,			//38
        }
        /// <summary>
        /// Has 17 members: 0 to 12 for the named races, 13 for Custom, and 14 to 16 for Antarans,
        /// Pirates and Monsters. Tribe.Race and PlanetStruct.Race are ints, so comparing them with
        /// these names needs a cast.
        /// </summary>
        public enum RaceTyp
        {
            Alkari,		//0
            Bulrathi,	//1
            Darlock,	//2
            Elerian,	//3
            Gnolam,		//4
            Human,		//5
            Klackon,	//6
            Meklar,		//7
            Mrrshan,	//8
            Psilon,		//9
            Sakkra,		//10
            Silicoid,	//11
            Trilerian,	//12
            Custom,		//13
            Antarans,	//14
            Pirates,	//15
            Monsters	//16
        }
        /// <summary>
        /// Template of only value fields and strings. The int fields PD through EG share their
        /// letter codes with the bool flags bPD through bEG in Shot and Weapon, so turning one into
        /// the other needs an explicit test such as PD != 0. The bBeam to bPermanentBeam flags are
        /// independent bools, so the struct itself does not limit how many are set at once.
        /// </summary>
        public struct WeaponTyp
        {
            public string Name;
            public string Info;
            public string ResearchInfo;
            public bool bBeam;
            public bool bMissile;
            public bool bCannon;
            public bool bAntiMissile;
            public bool bFighter;
            public bool bField;
            public bool bBomb;
            public bool bTorpedo;
            public bool bPermanentBeam;
            public int Animation;

            public int HeavyMount;

            public int PD;
            public int AP;
            public int CO;
            public int NR;
            public int AF;
            public int SP;
            public int EN;
            public int Fast;
            public int ECCM;
            public int Armored;
            public int Overloaded;
            public int MIRV;
            public int EG;

            public int MinDam;
            public int MaxDam;
            public int AttackSound;
            public int HitSound;
            public int MaxReload;
            public int Space;
            public int Costs;
            public int Category;
            public int Level;
            public int SubCategory;
        }
        /// <summary>
        /// BlackHoleX and BlackHoleY sit beside the X, Y, W, H box as separate ints. Star is an
        /// untyped ArrayList that stays null until created, and its elements come back as object.
        /// </summary>
        public struct GalaxyStruct
        {
            public int BlackHoleX;
            public int BlackHoleY;
            public int X;
            public int Y;
            public int W;
            public int H;
            public string Name;
            public System.Collections.ArrayList Star;
        }
        /// <summary>
        /// Planet is an untyped ArrayList, so its elements need a cast. If they are structs, the
        /// cast yields a copy that must be written back with list[i] = value for changes to last.
        /// </summary>
        public struct StarStruct
        {
            public int X;
            public int Y;
            public int Color;
            public int Dir;
            public string Name;
            public System.Collections.ArrayList Planet;

            public int Dist;
            public int MoveCtr;
            public bool bMoved;

            public int TimeSpaceAnomaly;
        }
        /// <summary>
        /// Its ints, floats and flags copy by value, but People is a reference. A copied
        /// PlanetStruct therefore shares its People list with the original, and adding to the
        /// copy's list also changes the original's.
        /// </summary>
        public struct PlanetStruct
        {
            public int X;
            public int Y;
            public int Typ;
            public int Dir;
            public int Rot;
            public int Race;
            public int AnimationStart;
            public int AnimationLength;
            public string Name;
            public string TribeName;

            public int Dist;
            public int MoveCtr;
            public bool bMoved;

            public bool Artefacts;
            public bool GemDeposits;
            public bool GoldDeposits;

            public bool Natives;
            public bool Splinter;
            public bool AncientShip;

            public int Climate;
            public int Size;
            public int Mineral;
            public int Spin;
            public int Gravity;
            public int MaxPop;
            public int MaxPopStart;
            public int Pop;
            public int PopCtr;
            public int Terraformed;
            public System.Collections.ArrayList People;
        }
        /// <summary>
        /// A large per-unit record. Each cast out of an ArrayList copies every field, while WP,
        /// Shields and Weapon stay shared between the copy and the original. Any change to a value
        /// field of the copy is lost unless the copy is written back into the list.
        /// </summary>
        public struct Peon
        {
            /// <summary>
            /// Civilian PT indices, as KICheckIdle4 reads P.Typ.
            /// </summary>
            public enum PEON_TYPE { PEON_TYPE_COLONIZER, PEON_TYPE_OUTPOSTER, PEON_TYPE_ORBITER, PEON_TYPE_BUILDER, PEON_TYPE_COLONIZERSYSTEM }
            public int X;
            public int DX;
            public int ResX;
            public int Y;
            public int DY;
            public int ResY;
            public string Name;
            public int Status;
            /// <summary>
            /// A default Peon holds 0 here, not the -1 the field comment describes, so it names
            /// tribe 0 until the field is set.
            /// </summary>
            public int EnemyTribe;		//-1 = kein Ziel
            public int EnemyPeon;
            public bool bMoved;

            public bool bPopulate;
            public int Live;
            public int Magic;
            public int Amount;
            /// <summary>
            /// An untyped list that starts null, so it must be created before the first Add or
            /// Count.
            /// </summary>
            public System.Collections.ArrayList WP;
            public int LookAroundCtr;
            public int AngryCtr;
            public int Animation;
            public int AnimationCtr;
            public int AnimationCtr2;
            public int Dir;
            public int Typ;
            public int OldStatus;
            public int OnBoard;
            public int Stance;
            public int Veteran;
            public int Drill;
            public int Moral;
            public int BoredCtr;
            public int RestlessCtr;
            public int RumbelCtr;

            public int RadarReload;
            public float Angle;		//x.g.s.p
            public int g;
            public int s;
            public int p;

            public int Smooth;
            public int BuildAge;
            public int Leader;

            public int ArmorRemained;
            public int StructuredRemained;
            /// <summary>
            /// Shields and Weapon are ArrayLists that start null. Shield and Weapon elsewhere in
            /// the struct are unrelated ints or types of similar name.
            /// </summary>
            public System.Collections.ArrayList Shields;
            public int ShieldPhase;	//x.s.p
            public int ReflectionShieldPhase;	//x.s.p
            public float ShieldAngle;
            public float ReflectionShieldAngle;

            public int Engines;
            public int Computer;
            public int Armor;
            public int Shield;
            /// <summary>
            /// An ArrayList field that shares its name with the Weapon struct declared below; the
            /// field and the struct are unrelated in the type system.
            /// </summary>
            public System.Collections.ArrayList Weapon;

            public int Marines;
            public int BannerColor;

            // Spells
            public int Gyromania;
            /// <summary>
            /// These counters and the targeted flag all start at zero or false, so a default Peon
            /// carries none of these effects.
            /// </summary>
            public int Tractorized;
            public int MissileWarning;
            public int EnergyAbsorbed;
            public int WarpInterdicted;
            public int BlackHoled;
            public int PlasmaWebbed;
            public int Stasifed;
            public int teleported;
            public int EcmJammed;
            public int cloaked;
            public int tactified;
            public int helmed;
            public int weaponed;
            public int Close2StarBase;
            public int BlackHoleTribe;
            public int BlackHoleShip;
            public int SpaceMiners;
            public bool targeted;
            public int FillingUpCrew;
            public int Repairing;
            public int LastRepairTime;
        }
        /// <summary>
        /// Pairs with Peon by field name. Computer, Armor, Shield, Engines and Weapon have the same
        /// types in both, and MaxOnBoard and MaxLive sit opposite Peon's OnBoard and Live. Weapon
        /// and Extras are ArrayLists that start null.
        /// </summary>
        public struct PeonTyp
        {
            public string Name;
            public int IdleAnimation;
            public int WalkAnimation;
            public int FightAnimation;
            public int MaxOnBoard;
            public int MaxLive;
            public int ProductionTime;
            public int Horizont;
            public int Speed;
            public int Stance;
            public bool bSiege;
            public bool bMarine;
            public bool bMounted;
            public bool bTransport;
            public bool bAir;
            public bool bSpace;

            public int Computer;
            public int Armor;
            public int Shield;
            public int Engines;
            public System.Collections.ArrayList Weapon;

            public System.Collections.ArrayList Extras;

            public int Creator;	//1 = Miliz
            public int Class;	//0 = MP, 1 = GH
            public int Typ;
            public int Cost;
            public bool bSingular;
        }
        /// <summary>
        /// Three layers of one cell. Its layout matches Location, but the two are distinct types,
        /// so one can only be turned into the other by copying field by field.
        /// </summary>
        public struct TileLocation
        {
            public ClientGUI1.TileIndex Ground;
            public ClientGUI1.TileIndex Middle;
            public ClientGUI1.TileIndex Foreground;
        }
        /// <summary>
        /// Per-colony record whose OrderList and Building lists start null. Its name is shared with
        /// TileIndex.TC, which is the tile number 28; one is a struct and the other an enum member,
        /// so the two never mix.
        /// </summary>
        public struct TC
        {
            public int Typ;
            public int X;
            public int DX;
            public int Y;
            public int DY;
            public string Name;
            public int Status;
            public int Live;
            public int Magic;
            public System.Collections.ArrayList OrderList;
            public int CountDown;
            public int NextPeonTyp;
            public int OldPeonTyp;
            public int FirstPeonPhase;
            public int ReloadF;
            public int ReloadG;
            public int ReloadM;
            public int EnemyTribe;
            public int EnemyPeon;
            public bool bMoved;

            public bool bNatives;
            public int Dir;
            public int Farmer;
            public int Worker;
            public int Researcher;
            public float BC;
            public float Maintenance;
            public float Research;
            public float Food;
            public float Production;
            public float Waste;
            public float TotalWaste;
            public float FoodPlus;
            public float ProductionNow;

            public int g;
            public int s;
            public int p;
            public float Angle;

            public int iMarines;
            public int iTanks;
            public int iBattleoids;
            public bool bGroundCombat;
            /// <summary>
            /// A default TC holds 0 here, which the field comment reads as no invader.
            /// </summary>
            public int Invasor;			//0 = keiner, 1 = ich, 2 = ANDERER
            public int iInvasionMarines;

            public float Foodperfarmer;
            public float Industryperworker;
            public float Researchperscientiest;

            public System.Collections.ArrayList Building;
            public float FreighterHungry;
            public float FreighterFood;
            public int StructuredRemained;
            public int ShieldRemained;
            public int ShieldPhase;	//x.s.p
            public int TaxProduction;
            public int TaxBC;
            public float ShieldAngle;

            public int Leader;
            public bool bRepeat;
            public bool bAuto;
            public int iAndroidWorkers;
            public int iAndroidResearchers;
            public int iAndroidFarmers;

            public int Revolution;
            public int Moral;
            public int Poisened;
            public int BirthBoom;
            public int PartyTime;
            public int Blockaded;
            public int GroundDamage;

            public string LastOrder;
        }
        /// <summary>
        /// TileIndex here is an int field named after the enum, so storing a ClientGUI1.TileIndex
        /// needs an explicit cast, and None is stored as -1. Color is a System.Drawing.Color, whose
        /// default is Color.Empty, not black.
        /// </summary>
        public struct TileInstance
        {
            public int TileIndex;
            public float X;
            public float Y;
            public float Z;
            public float ZF;
            public System.Drawing.Color Color;
            public int W;
            public int H;
            public bool Step48;
        }
        /// <summary>
        /// The field comment codes Typ from 1 to 5, so a default TransferOrder, with Typ 0, matches
        /// none of them until Typ is set.
        /// </summary>
        public struct TransferOrder 
		{
			public int ETA;		// for OnMovingTransfer
			public int Typ;		//1 = Mining, 2 = Tech, 3 = Stars, 4 = Share World, 5 = Conquer 
			public int tcnr1;	//Freighter
			public int tcnr2;	//Zielort
		}

         /// <summary>
         /// Holds one player's state. Upgrades and Researched are arrays, and P, TownCenter,
         /// Weapon, Extras, Diplomacy and TransferList are ArrayLists. All of these start null in a
         /// default Tribe and are shared, not duplicated, when a Tribe is copied, so changing a
         /// list through a copy changes it for the original too.
         /// </summary>
         public struct Tribe
		{
			public int SpNr;
			public string Name;
			public int Status;				//1. Spielinitialisierung ist fertig
			public int Phase;
			public int Race;
			public bool bAntarans;
			public bool bPirates;
			public int BannerColor;
			public string LeaderName;
			public System.Collections.ArrayList P;		//Peons
			public System.Collections.ArrayList TownCenter;		//Town-Center
			public int BC;
			public int BCNew;
			public int Research;
			public int ResearchNow;
			public int ResearchBonus;
			public int Food;
			public int SpyBonus;
			public int Wood;
			public int Iron;
			public int Gold;
			public int Stone;
			public int Oil;
			public int Uran;
			public int Multiplier;
			public int MultiplierCtr;
			public int Age;
			public string Epoche;
			public int BuildingsInThisAge;
			public bool bHeroAlive;
			public bool bGameOver;
			public bool bWinner;
			/// <summary>
			/// An int array that starts null. Its length is fixed when it is created, and indexing
			/// past that length throws IndexOutOfRangeException.
			/// </summary>
			public int[] Upgrades;
			/// <summary>
			/// A three-dimensional bool array indexed as [a, b, c]. Its bounds are fixed by new
			/// bool[x, y, z], and an index outside any of them throws IndexOutOfRangeException.
			/// </summary>
			public bool[,,] Researched;
			public int FuelRange;
			public int BaseScanRange;
			public int TaxRate;

			public int iScanner;
			public int iCommunication;
			public int iFuelTanks;
			public int iDrive;
			public int iArmor;
			public int iComputer;
			public int iRifle;
			public int iBomb;
			public int iShield;
			public System.Collections.ArrayList Weapon;
			public System.Collections.ArrayList Extras;
			public bool bBattleStation;
			public bool bStarFortress;

			public bool bHydroponicFarms;
			public bool bSubterranFarms;
			public bool bWeatherControlSystem;
			public bool bFoodReplicators;

			public bool bAutomatedFactories;
			public bool bRoboMinerPlant;
			public bool bRoboticFactory;
			public bool bDeepCoreMining;

			public bool bResearchLab;
			public bool bPlanetarySuperComputer;
			public bool bAutoLab;
			public bool bGalacticCyberNet;

			public bool bBiospheres;
			public bool bSpaceport;
			public bool bPlanetaryStockExchange;

			public bool bPollutionPreprocessor;
			public bool bAtmosphericRenewer;
			public bool bCoreWasteDumps;
			public bool bSoilEnrichment;
			public bool bTerraforming;

			public bool bGravityGenerator;
			public bool bDimensionPortal;

			public bool bGroundBatteries;
			public bool bMissileBase;
			public bool bFighterGarrison;
			public bool bRadiationShield;
			public bool bFLuxShield;
			public bool bBarrierShield;

			public bool bSpaceAcademy;
			public bool bAstroUniversity;

			public bool bCloningCenter;
			public bool bHoloSimulator;
			public bool bPleasureDome;

			public bool bArtemisSystemNet;

			public bool bArmorBarracks;
			public bool bBattleoids;
			public bool bPlanetConstruction;
			public bool bRecyclotron;

			public bool bAlienManagementCenter;
			public bool bGayaTransformation;
			public bool bAndroidWorker;
			public bool bAndroidResearcher;
			public bool bAndroidFarmer;

			// Orion Special Items
			public bool bLensMan1;
			public bool bLensMan2;
			public bool bLensMan3;
			public bool bAstroMech;
			public bool bMindShield;
			public bool bMetalSphere;

			// Earth Wonders
			public bool bTitanConstruction;
			public bool bDoomStarConstruction;

			// Meklar New Structures
			public bool bFighterBays;
			public bool bAdvancedDamageControl;
			public bool bGalacticCurrencyEchange;

			public bool bHeightenedIntelligence;
			public bool bPsionics;
			public bool bTelepathicTraining;
			public bool bMicrobiotics;
			public bool bVirtualRealityNetwork;
			public bool bAdvancedCityPlanning;

			// new Races
			public bool bDauntlessGuidanceSystem;
			public bool bAntiGravHarness;
			public bool bPersonalShield;
			public bool bPoweredArmor;
			public bool bSurvivalPods;
			public bool bEmissionsGuidanceSystem;
			public bool bMicroliteConstruction;
			public bool bNanoDisassemblers;
			public bool bMegafluxers;
			public bool bStarGate;
			public bool bJumpGate;
			public bool bAntiDote;
			public bool bUsedBWeapons;
			public bool bEvolutionaryMutation;
			public bool bBiomorphicFungi;
			public bool bWarpInterdictor;
			public bool bBulletPlanet;
			public bool bAntiMatterCloud;
			/// <summary>
			/// An int among the surrounding bool flags, so it is compared numerically rather than
			/// tested as true or false.
			/// </summary>
			public int SpaceMonsterCreation;

			public int ResearchCategory;
			public int SubResearchCategory;

			public int FreighterUsed;
			public int FreighterTotal;
			public int CommandPointsUsed;
			public int CommandPointsTotal;
			public int PopGrowth;

			/// <summary>
			/// Farming, Industry, Science and Money are floats, while BC, Research and Food above
			/// are ints, so mixing them in arithmetic promotes to float, and storing a result back
			/// into an int needs a cast.
			/// </summary>
			public float Farming;
			public float Industry;
			public float Science;
			public float Money;

			// Race Values
			public int ShipDefense;
			public int ShipAttack;
			public int GroundCombat;
			public int Espionage;
			public int Government;
			public bool FantasticTrader;
			public bool LowG;
			public bool HighG;
			public bool Aquatic;
			public bool Subterran;
			public bool LargeHomeWorld;
			public bool RichHomeWorld;
			public bool PoorHomeWorld;
			public bool ArtefactsWorld;
			public bool Cybernetic;
			public bool Lithovore;
			public bool Repulsive;
			public bool Charismatic;
			public bool Uncreative;
			public bool Creative;
			public bool Tolerant;
			public bool Telepathic;
			public bool Lucky;
			public bool Omniscient;
			public bool StealthyShips;
			public bool TransDimensional;
			public bool Warlord;
			public int Charisma;
			public int Famous;
			public int DefensiveSpies;

			/// <summary>
			/// Starts null. Each entry is returned as object, so an entry read out needs a cast to
			/// whatever type was stored.
			/// </summary>
			public System.Collections.ArrayList Diplomacy;

			public bool bNoRoom;
			public bool bDivided;

			public int Battletx;
			public int Battlety;
			public int BattleRound;
			public int Hunttx;
			public int Huntty;
			public int HuntRound;

			public bool bDimensionPortalBuild;
			public int LeaderLike;
			public bool bMarriaged;
			public bool bVoted;
			public bool bCapitol;
			public int Fame;
			public int iVoted;
			public int ShipVersion;

			public int AntiMatterCloudTyp;
			public int PlanetoidTyp;

			public bool bCustom;
			public string Customization;

			public string TribeName;
			public int Bonus;
			public int TechExCat;
			public int TechExSubCat1;
			public int TechExSubCat2;
			public int TechExLvl;
			public int TechExPartner;

			/// <summary>
			/// Starts null. TransferOrder is a struct, so any one kept here would be boxed, and
			/// changing a copy taken out does not change the stored entry.
			/// </summary>
			public System.Collections.ArrayList TransferList;

			public bool bAutobuildOnNewPlanet;
		}
		
		/// <summary>
		/// Mixes implicit and explicit values: None -1, Colony 0, AllShips 1, SelectedShips 2,
		/// Planet 3, Ship 4, Research 5, then Planets 7 and Shop 6. Races 8 restarts the count, so
		/// Diplomacy is 9 and the rest run to PlanetLanding 15. No value repeats, but Shop is
		/// listed after Planets although it is lower, so the listed order is not the numeric order.
		/// </summary>
		public enum ListModeTyp
        {
            None = -1,
            Colony,     // Show current listmode colonies
            AllShips,   // Show all ships
            SelectedShips, // List only selected ships
            Planet,     // Show planet information 
            Ship,
            Research,
            Planets = 7,
            Shop = 6,       // Show a list of ships that can be built as well as upgrades management
            Races = 8,
            Diplomacy,
            Leaders,
            Surface,
            Chat,
            Design,
            DesignLoad,
            PlanetLanding,
        }
		
        /// <summary>
        /// Same three-layer layout as TileLocation but a separate type. A default instance holds
        /// Stern1 (0) in every layer.
        /// </summary>
        public struct Location
        {
            public ClientGUI1.TileIndex Ground;
            public ClientGUI1.TileIndex Middle;
            public ClientGUI1.TileIndex Foreground;
        }
       
        /// <summary>
        /// Every skill appears twice, as a plain name and a name ending in 2, from FighterPilot and
        /// FighterPilot2 through Megawealth and Megawealth2. Animation is the one int in the first
        /// run with no partner. Every skill starts at 0 in a default instance.
        /// </summary>
        public struct LeaderTyp
        {
            public string Name;
            public string Name2;
            public int TrNr;
            public int TcPeNr;
            public int Rank;
            public int Costs;
            public int Maintenance;
            public int HireCtr;
            public int Typ;
            public int RoundCtr;
            public int TcPeNrNew;
            public int ETA;
            public bool bExist;
            public bool bHired;
            public bool bEliminated;
            public bool bVisible;
            public bool bAssigned;
            public bool bTerraforming;
            public bool bAutomaticRepairUnit;
            public bool bDimensionPortal;

            public bool bTelepathicTraining;
            public bool bVirtualRealityNetwork;

            public int FighterPilot;
            public int Helmsman;
            public int Ordnance;
            public int Weaponry;
            public int Famous;
            public int Commando;
            public int Navigator;
            public int ScienceLeader;
            public int Researcher;
            public int SpiritualLeader;
            public int Assasin;
            public int Telepath;
            public int Security;
            public int Trader;
            public int Engineer;
            public int Diplomat;
            public int SpyMaster;
            public int Instructor;
            public int LaborLeader;
            public int Tactics;
            public int GalacticLore;
            public int Operations;
            public int Enviromentalist;
            public int Medicine;
            public int FarmingLeader;
            public int FinancialLeader;
            public int Megawealth;
            public int Animation;

            public int FighterPilot2;
            public int Helmsman2;
            public int Ordnance2;
            public int Weaponry2;
            public int Famous2;
            public int Commando2;
            public int Navigator2;
            public int ScienceLeader2;
            public int Researcher2;
            public int SpiritualLeader2;
            public int Assasin2;
            public int Telepath2;
            public int Security2;
            public int Trader2;
            public int Engineer2;
            public int Diplomat2;
            public int SpyMaster2;
            public int Instructor2;
            public int LaborLeader2;
            public int Tactics2;
            public int GalacticLore2;
            public int Operations2;
            public int Enviromentalist2;
            public int Medicine2;
            public int FarmingLeader2;
            public int FinancialLeader2;
            public int Megawealth2;
        }
        public struct MsgTyp
        {
            public string Text;
            public int Round;
        }
        /// <summary>
        /// position is a System.Drawing.Point, so a default MovingSprite sits at (0, 0) with
        /// Visible false.
        /// </summary>
        public struct MovingSprite
        {
            /// <summary>
            /// Position in FormCoordinates
            /// </summary>
            public System.Drawing.Point position;
            public bool Visible;
            public int Round;
        }
        /// <summary>
        /// The bPD to bEG flags share their letters with the int modifiers of WeaponTyp and the
        /// flags of Weapon. spOwn and peOwn are plain ints, so nothing in the struct ties a shot to
        /// a tribe or unit object.
        /// </summary>
        public struct Shot
        {
            public int Typ;
            public bool bPeon;
            public bool bTC;
            public bool bShot;
            public int x;
            public int y;
            public int dir;
            public int x1;
            public int y1;
            public int dx;
            public int dy;
            public int s;
            public int p;
            public int len;
            public int spOwn;
            public int peOwn;
            public float Angle;
            public int Phase;
            public int Attack;
            public int Amount;

            public bool bPD;
            public bool bAP;
            public bool bCO;
            public bool bNR;
            public bool bAF;
            public bool bSP;
            public bool bEN;
            public bool bFast;
            public bool bArmored;
            public bool bMIRV;
            public bool bOverloaded;
            public bool bECCM;
            public bool bEG;
        }
        public struct ShotTyp
        {
            public string Name;	//Text anzeigen z.B. "Lupe" oder "Kanone" oder Raumschiffname

            public int Animation;	//Schuss-Grafik
            public int Range;	//Schussreichweite
            public int Radius;	//Explosionsradius
            public int Speed;	//Flug(dx,dy)

            public int MinDam;
            public int MaxDam;

            public bool bBeam;
            public bool bMissile;
            public bool bCannon;
            public bool bAntiMissile;
            public bool bFighter;
            public bool bField;
            public bool bBomb;
            public bool bTorpedo;

            public bool bPermanentBeam;
            public int wTyp;
            public bool bSpecial;
        }
        /// <summary>
        /// Carries BlackHoled, PlasmaWebbed, Stasifed, Gyromania, Tractorized, BlackHoleTribe and
        /// BlackHoleShip as ints, with the same names and types as in Peon, along with the float
        /// AngleDelta.
        /// </summary>
        public struct Thing
        {
            public int X;
            public int Y;
            public int Typ;
            public int Friend;
            public int Amount;

            public int dir;
            public int g;
            public int s;
            public int p;
            public float Angle;
            public float AngleDelta;
            public bool bMoved;

            public bool bTravelling;
            public int BlackHoled;
            public int PlasmaWebbed;
            public int Stasifed;
            public int Gyromania;
            public int Tractorized;
            public int BlackHoleTribe;
            public int BlackHoleShip;
        }
        /// <summary>
        /// ShotTyp here is again an int field, unrelated to the ShotTyp struct of the same name.
        /// </summary>
        public struct ThingTyp
        {
            public string Name;		//Dirt, Replica Monster, Space Amoeba,...
            public int AnimationStart;
            public int AnimationLength;
            public int AmountMax;
            public int ShotTyp;
        }
        /// <summary>
        /// The field comments mark -1 as unused, but a default Weapon holds 0 in both Typ and wTyp.
        /// A newly created entry therefore reads as type 0 until both fields are set to -1.
        /// </summary>
        public struct Weapon
        {
            public int Amount;
            public int Typ;		//-1 = unused;
            public int wTyp;		//-1 = unused;
            public bool bHeavyMount;

            public bool bPD;
            public bool bAP;
            public bool bCO;
            public bool bNR;
            public bool bAF;
            public bool bSP;
            public bool bEN;
            public bool bFast;
            public bool bArmored;
            public bool bMIRV;
            public bool bOverloaded;
            public bool bECCM;
            public bool bEG;

            public int Range;
            public int Arc;
            public int Reload;
            public int Reload2;
            public int MissilesMax;
            public int MissilesNow;
            public bool bDisabled;
        }
        /// <summary>
        /// Has no access modifier, so as a nested type it is private to ClientGUI1, unlike the
        /// public records around it, and it cannot appear in the signature of any public member.
        /// </summary>
        struct ParalaxGalaxy
        {
            public int x;
            public int y;
            public int nr;
            public int dist;
            public float z;
            public float AngleDelta;
            public int typ;
        }
        /// <summary>
        /// The only collection is Galaxy, an untyped ArrayList that starts null. The rest are ints
        /// that start at zero in a default instance.
        /// </summary>
        public struct UniverseStruct
        {
            public int Difficulty;
            public int Size;
            public int Age;
            public int Players;
            public int TechLevel;
            public int Tactical;
            public int Events;
            public int Antarans;
            public System.Collections.ArrayList Galaxy;
        }

        /// <summary>
        /// Five private delegate types with the same shape, each taking one string and returning
        /// nothing. Being distinct types, an instance of one cannot be assigned to a variable of
        /// another without building a new delegate from it.
        /// </summary>
        private delegate void SetTextCallback(string text);
        private delegate void SetTextCallback2(string text);
        private delegate void SetTextCallback3(string text);
        private delegate void SetTextCallback4(string text);
        private delegate void SetTextCallback5(string text);
        /// <summary>
        /// Has no reference fields, so a default instance is complete, with Fleet 0 and all three
        /// flags false.
        /// </summary>
        public struct ShadowTile
        {
            public int X;
            public int Y;
            public int Fleet;
            public bool CarryItem;
            public bool bSelected;
            public bool bDeleteMe;
        }
        /// <summary>
        /// vx and vy are two ints declared on one line. OldPeon and OldTC are ArrayLists that start
        /// null and, when a ShadowTribe is copied, stay shared with the original.
        /// </summary>
        public struct ShadowTribe
        {
            public int vx, vy;
            public System.Collections.ArrayList OldPeon;
            public System.Collections.ArrayList OldTC;
        }
	
    }
}
