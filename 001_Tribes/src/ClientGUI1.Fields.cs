/*
 * Holds the main game form's shared state as public fields, along with a per-round Monster step
 * and the index enums that the KI code uses. The dialog fields hold the other windows. The
 * ArrayLists hold game records by index, and the many old/Old fields keep the last shown value so
 * a view can compare against it. Monster reads a Thing from T and its ThingTyp from TT, changes
 * the local copy and writes it back into T, setting the Middle layer of gameBoard at the monster's
 * tile as it goes. Most enums rename values of other enums such as Weap, Extra and Stance, so
 * several names can share one number.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

namespace Tribes
{
    public partial class ClientGUI1 : Form
    {
        /// <summary>
        /// The form itself, set in the constructor.
        /// </summary>
        public ClientGUI1 C;

        // Dialog windows, made in ClientGUI1_Shown or when first needed.
        public Display D;
        public Map1 r2;
        public Modifications mod;
        public Research3 r3;
        public Manual11 m;
        public Surface1 sur;
        public Colony1 col;
        public Settings settings;
        public Options1 options;
        public Leaders1 lea;
        public Races1 rac;
        public Elections1 ele;
        public Ship2 shi;
        public ServerForm1 sf;
        public Lobby1 lobby;
        public NewGame NG;
        public SelectRace SR;
        public SelectBanner SB;
        public RulerName RN;
        public CustomRace1 custom;
        public HallOfFame hof;
        public GreatHallOfFame ghof;

        public ArrayList UT = new ArrayList(); // all the upgrade typ records
        public ArrayList ET = new ArrayList(); // all the extra typ records
        public ArrayList ST = new ArrayList(); // one ShadowTribe per tribe
        public ArrayList OrderList1 = new ArrayList();
        public ArrayList OrderList2 = new ArrayList();
        public ArrayList Msg = new ArrayList(); // MSGMAX MsgTyp entries
        public ArrayList soundlist = new ArrayList();
        /// <summary>
        /// Unlike the ArrayLists above, FleetsNodes and the two arrays below start as null and must
        /// be assigned before use.
        /// </summary>
        public ArrayList FleetsNodes;
        public MovingSprite[] InfoSprite;
        public TileInstance[] visibleTiles;

        // Start, network and setup
        public int port;
        public int tmph;
        public int tmph2;
        public int Adapter;
        public Thread VideoThread;
        public Thread GameThread;
        /// <summary>
        /// 1 server, 2 client.
        /// </summary>
        public int GameMode;
        public bool bHost;
        public bool bServerStarted;
        public bool bSpaceNet;
        public bool bOffline;
        public bool bContinue;
        public bool bLoading;
        public bool bIntro;
        public bool bSoundsLoaded;
        public bool bRunning;
        public bool bDoubleDisplay;
        public bool WorkerAlive;
        public bool bIamReady;
        public bool bIamReadyNow;
        public int MyRace;
        public int MyBanner;
        /// <summary>
        /// Test mode: above 0 extra reports, above 1 the setup dialogs complete themselves.
        /// </summary>
        public int TEST;
        public int MaxRound;
        public int TCMax;
        public int PeonMax;
        public int PeonAlive;
        public int LabMax;
        public int Seed;
        public int ctr;
        public int randakt;
        public int randctr;

        public Cursor CursorHand;
        public Cursor CursorNo;
        public Cursor CursorTarget;
        public Cursor CursorScan;
        public Cursor CursorBoard;
        public Cursor CursorLand;
        public Cursor CursorE;
        public Cursor CursorW;
        public Cursor CursorN;
        public Cursor CursorNW;
        public Cursor CursorS;
        public Cursor CursorSW;
        public Cursor CursorNE;
        public Cursor CursorSE;

        // View, mouse and selection
        public int tx;
        public int ty;
        public int x1;
        public int y1;
        public int x2;
        public int y2;
        public int vx;
        public int vy;
        public int CenterX;
        public int CenterY;
        public int VideoX;
        public int VideoY;
        public int CCX;
        public int CCY;
        public int LastMouseX;
        public int LastMouseY;
        public int mx3;
        public int my3;
        public int iScrollDir;
        public int RoundOld;
        public int DebugPhase;
        public int MouseCursorTyp;
        public int BoardModus;
        public int ScanModus;
        public int iBuildTyp;
        public int LastClickRound;
        public int OldMapRound;
        public int iCenterRefresh;
        public bool tilesEnabled;
        public bool bRepos;
        public bool bRectSelect;
        public bool ldown;
        public bool bButtonClicked;
        public bool bCursorInside;
        public bool bBuildCursor;
        public bool isHelpShowing;
        public bool bPause;

        // Toolbars, lists and their change caches (-1: nothing shown yet)
        public int TCNR = -1;
        public int AudienceNr;
        public int colmode;
        public int ShowColonySort = -1;
        public int FreeColonyShipCtr;
        public int ShipTypsAvailable;
        public int item1;
        public int item2;
        public int introblactr;
        public int pValue;
        public int AssistantRound;
        public int AR2;
        public int SR2;
        public int oldbc = -1;
        public int oldbcnew = -1;
        public int oldCPUsed = -1;
        public int oldFreighterUsed = -1;
        public int oldResearch = -1;
        public int oldResearchNow = -1;
        public int OldResearchBonus = -1;
        public int oldcat = -1;
        public int oldsubcat = -1;
        public int oldlvl = -1;
        public int oldindex = -1;
        public float OldBC = -1;
        public float OldFood = -1;
        public float OldProduction = -1;
        public float OldResearch = -1;
        public int OldMoral = -1;
        public int OldGov = -1;
        public int DefenseSoldiers;
        public int DefenseTanks;
        public int OldDefenseSoldiers = -1;
        public int OldDefenseTanks = -1;
        public bool bBlockedStatus;
        public bool tmpclick;
        public bool bIgnoreReturn;
        public bool bOptions;
        public bool bTestTimer;
        public bool bPrepare;
        public bool bResearchUpdate;
        public bool bReshowLeaders;
        public bool bRaceUpdateView;
        public bool bUpatePlanetView;

        // Ship design
        public int ClassNr;
        public int TypNr;
        public int WeaponNr;
        public int WeaponTypNr = -1;
        public int ExtraTypNr = -1;
        public int SpaceRemained;
        public int TotalCost;

        // Tech trade offer in the audience: research [ca, up, sc] for [ca3, up3, sc3]
        public int ca;
        public int up;
        public int sc;
        public int ca3;
        public int up3;
        public int sc3;

        // Events, news and their countdowns
        public int GNNBot;
        public int NewsCtr;
        public int StatsCtr;
        public int MoneyCtr;
        public int PopBoomCtr;
        public int NewSystemCtr;
        public int Marriage;
        public int ShipExploded;
        public int MineralImprovment;
        public int HappyScientist;
        public int EmpireFallen;
        public int PiratesCtr;
        public int ArmageddonCtr;
        public int TholiumCaptain;
        public int TholiumCtr;
        public int HyperSpaceBeastAttackCtr;
        public int AntaranPotraitCtr;
        public int AntaranAttackCtr;
        public int AntaranAttackNr;
        public int AntaranAttackVictim;
        public int AntaranAttackTarget;
        public int AntaranAttackDir;
        public int AntaranMode;
        public int Elections;
        public int candidate1;
        public int candidate2;
        public int PlanetsMax1;
        public int PlanetsMax2;
        public int PlanetsTotal;
        public int SuperNovaTribe;
        public int SuperNovaResearch;
        public int SubSpaceLevel;
        public int SpaceFlux;
        public int iWorldPeace;
        public int BosconianCtr;
        public int eventctr;
        public int LastBark;
        public int LastBattleMsg;
        public int LastSoundRound;
        public int TribePicRound;
        /// <summary>
        /// Starts at -1, while the other counters in this group start at 0.
        /// </summary>
        public int BattleParty = -1;
        public int RoundSoundCtr;
        public int oldrun;
        public int FinalFame;
        public bool bNewsAdd;
        public bool bBosconian;
        public bool bFinalWave;
        public bool bElection;
        public bool bOrganiaEvent;
        public bool bWeather;
        public bool bDoomsdayMachine;
        public bool bMeteroid;
        public bool bRays;
        public bool bTholiumWeb;
        public bool Pirates;

        // PT indices of special ship types, set when they are created
        public int NXShipTyp;
        /// <summary>
        /// Before that they read 0, the int default, which is also the index of the first PT entry.
        /// </summary>
        public int AncientShipTyp;
        public int AntaranTitanTyp;
        public int BosconianBattleShip;
        public int BosconianTitanShip;

        /// <summary>
        /// Per-round step of the space monsters, thing types 0 to 5. Like the ToS monsters it
        /// acts on every other round: it hunts the nearest ship within 12 tiles, rams it when
        /// adjacent and fires its ShotTyp every 8th round, else it returns to its home star.
        /// Amount 1 to 5 runs the wreck countdown.
        /// </summary>
        private void Monster(int t)
        {
            // th is changed as a local and is kept only through the writes back into T on the two
            // exit paths.
            Thing th = (Thing)T[t];
            ThingTyp tty = (ThingTyp)TT[th.Typ];
            // Amount serves as both hit points and wreck timer: at 5 or less, none of the hunting
            // code below runs. For example, Amount 3 drops to 2 and the tile becomes 90 - 2 = 88,
            // while Amount 1 drops to 0 and the tile is cleared. The early return skips the
            // animation frame at the end, so the wreck tile stays.
            if (th.Amount <= 5)
            {
                th.Amount--;
                gameBoard[th.X, th.Y].Middle = th.Amount > 0 ? (TileIndex)(90 - th.Amount) : TileIndex.None;
                T[t] = th;
                return;
            }
            // Cleared on every call and set again only when a step is actually taken.
            th.bMoved = false;
            // HitMonster's special weapons (types 0 to 4) wear off as in TOSMonster3 and hold the
            // monster meanwhile: a web burns it, a black hole that runs out takes it. The Death
            // Star (type 5 once the Empire strikes back) stays where its overlay is drawn.
            if (th.Tractorized > 0) th.Tractorized--;
            if (th.Stasifed > 0) th.Stasifed--;
            // The web counts down by one per call. Each time the new count is a multiple of 10,
            // the monster loses half of that count, never going below 5. For example, PlasmaWebbed
            // 21 becomes 20 and Amount 100 becomes 90. At 5, the next call takes the wreck branch.
            if (th.PlasmaWebbed > 0 && --th.PlasmaWebbed % 10 == 0) th.Amount = Math.Max(5, th.Amount - th.PlasmaWebbed / 2);
            // When the black hole count reaches 0, Amount 5 sends the monster into the wreck
            // countdown on the next call.
            if (th.BlackHoled > 0 && --th.BlackHoled == 0) th.Amount = 5;
            // held only stops movement; ramming and shooting still happen. Stasis, by contrast,
            // skips the whole hunting step below.
            bool held = th.Tractorized + th.PlasmaWebbed + th.BlackHoled > 0 || (th.Typ == 5 && bEmpireStrikeBack);
            // Adding t staggers the monsters: at Round 10, things 0 and 2 act while thing 1 waits
            // until round 11.
            if ((Round + t) % 2 == 0 && th.Stasifed == 0)
            {
                StarStruct home = (StarStruct)((GalaxyStruct)Universe.Galaxy[th.g]).Star[th.s];
                int u = th.X, v = th.Y;
                int dir = -1;
                // u and v start at the monster's position. On success they hold the tribe index
                // and the ship index within that tribe, which is how the TR[u] and P[v] reads
                // below use them. The search radius is 12 tiles.
                if (Look4NearestPeon(th.Friend - 1, ref u, ref v, 12))
                {
                    Tribe tr = (Tribe)TR[u];
                    Peon pe = (Peon)tr.P[v];
                    dir = GetDir(th.X, th.Y, pe.X, pe.Y);
                    // Adjacent here means that one step in dir lands exactly on the ship.
                    if (dir >= 0 && th.X + dirx[dir] == pe.X && th.Y + diry[dir] == pe.Y)
                    {
                        // Damage 5 per monster step, armour first, as the monster reports say.
                        int dam = 5 * (th.Typ + 1);
                        AddScore(th.X, th.Y, dam, 0, 0);
                        if (pe.ArmorRemained >= dam)
                            pe.ArmorRemained -= dam;
                        else
                        {
                            pe.StructuredRemained -= dam - pe.ArmorRemained;
                            pe.ArmorRemained = 0;
                        }
                        if (pe.StructuredRemained <= 0)
                            pe.Live = 0;
                        // SpNr is 1-based, so this matches when the victim belongs to the local
                        // player. The hit position and round are then kept in the Hunt fields.
                        if (u == SpNr - 1)
                        {
                            Hunttx = pe.X;
                            Huntty = pe.Y;
                            HuntRound = Round;
                        }
                        tr.P[v] = pe;
                        TR[u] = tr;
                        // Clearing dir keeps the monster on its tile after ramming, so it stays
                        // adjacent for the next hit.
                        dir = -1;
                    }
                    // This is only reached on even Round + t, so the monster fires when Round + t
                    // is a multiple of 8, whether or not it rammed. The shot targets the tribe and
                    // ship index found above.
                    if ((Round + t) % 8 == 0)
                    {
                        NewShot(tty.ShotTyp, th.X, th.Y, u, v, 7, true, th.Friend - 1, -1, Universe.Difficulty);
                        // The attack sound comes from the weapon type behind the monster's shot
                        // type.
                        PlayFightSound(th.X, th.Y, ((WeaponTyp)WT[((ShotTyp)STyp[tty.ShotTyp]).wTyp]).AttackSound);
                    }
                }
                else if (!CloseBy(home.X, home.Y, th.X, th.Y))
                    dir = GetDir(th.X, th.Y, home.X, home.Y);
                if (dir >= 0 && !held)
                {
                    // The heading is stored even when the next tile turns out to be blocked.
                    th.dir = dir;
                    // If the tile is not free, the monster waits and tries again on its next
                    // active round. The old tile is cleared before the coordinates change, so no
                    // stale image is left behind.
                    if (FreePeon(th.X + dirx[dir], th.Y + diry[dir]))
                    {
                        gameBoard[th.X, th.Y].Middle = TileIndex.None;
                        th.X += dirx[dir];
                        th.Y += diry[dir];
                        th.bMoved = true;
                    }
                }
            }
            // Drawn on every call, including off rounds and while held. For example,
            // AnimationStart 40, AnimationLength 4 and Round 10 give tile 42.
            gameBoard[th.X, th.Y].Middle = (TileIndex)(tty.AnimationStart + Round % tty.AnimationLength);
            T[t] = th;
        }

        // Index enums of the KI files. Research fields and climates use the numbers the other
        // KI files write out: field 1 Chemistry, 3 Physics, 4 Power; climate 1 turns Gaia, 2 to 7
        // can be terraformed, above 9 needs planet construction.
        public enum U { WarpTechnology = 1, SpecWarpSpeed1 = 3, SpaceFlight = 4 }
        /// <summary>
        /// Uses the same three numbers as U, so Loadsof.Wheel and U.WarpTechnology are both 1 once
        /// cast to int.
        /// </summary>
        public enum Loadsof { Wheel = 1, Laserbeam = 3, Constructorspace = 4 }
        /// <summary>
        /// Carries the number of Weap.StellarConverter, the same value as wT.PlanetKiller below.
        /// </summary>
        public enum R { Nanotech = (int)Weap.StellarConverter }
        public enum Logging { KI = 0 }
        public enum Org { plants = 6 }
        public enum RacialTrait { poison = (int)RaceTyp.Darlock }
        /// <summary>
        /// Only 0 and 2 are named; 1 has no name here.
        /// </summary>
        public enum Gravity { light = 0, heavy = 2 }
        /// <summary>
        /// OffWarSpec, Stances.Hostile and Enums.TribeStances.War all hold the value of Stance.War,
        /// so they change together if Stance is renumbered.
        /// </summary>
        public enum Diplomacy { OffWarSpec = (int)Stance.War }
        public enum Stances { Neutral = (int)Stance.Peace, Hostile = (int)Stance.War }
        // The other KI files skip holo simulator and pleasure dome when Government % 4 == 3.
        public enum GovernmentTyp { Dictatorship = 3 }
        // Confederation, which builds ships at 1/3 cost (research text in ClientGUI1.10.cs).
        public static class GOVERNMENT { public const int MILITARISTIC = 4; }
        /// <summary>
        /// PlanetClimate and ClimateTyp both start at 1 and count up, but they name the numbers
        /// differently. For example, 1 is toxic in one and CLIMATE_GAIA in the other, and 6 is eden
        /// against CLIMATE_TOXIC. Only the int value carries across between them.
        /// </summary>
        public enum PlanetClimate { toxic = 1, gaiasbounty, desert, verdant, tropic, eden, utopia }
        /// <summary>
        /// CLIMATE_MARGINAL is set to 9 explicitly, so 8 has no name.
        /// </summary>
        public enum ClimateTyp { CLIMATE_GAIA = 1, CLIMATE_DESERT, CLIMATE_ARID, CLIMATE_SWAMP, CLIMATE_STEPPE, CLIMATE_TOXIC, CLIMATE_INFERNO, CLIMATE_MARGINAL = 9 }
        // Ship classes as GetBestShip and the ShipName columns take them (ShipClassName order).
        public enum PeonClass { Fighter, Escort, Cruiser, Destroyer, Titan, Doomsday }
        public enum ShipNameIndex { Corvette, Light_Cruiser, Heavy_Cruiser, Battleship }
        // PT indices of the civilian types and the PeonCreate numbers minus 1.
        public enum PeonTypeTyp { ptColonizer, ptOutpost, ptAttacker, ptFreighter, ptSettler }
        public enum CreateCosts { CreateColonist, CreateColonist2, CreateMarine, CreateTransport }

        public static class Enums
        {
            public enum TribeStances { War = (int)Stance.War }
            /// <summary>
            /// Counts 0 to 5 like PeonClass, so each size name has the same number as the class
            /// name in the same position; for example, Titan is 4 in both.
            /// </summary>
            public enum ShipSizeIndex { Starfighter, Corvette, Destroyer, CommandShip, Titan, Doomstar }
            /// <summary>
            /// Primitive is 2 and the rest count up to Exotic at 7, exactly the range the climate
            /// comment above calls terraformable.
            /// </summary>
            public enum ClimateTypes { Primitive = 2, Swamp, Jungle, Desert, Barking, Exotic }
            /// <summary>
            /// Here 4 is the divisor and GovernmentTyp.Dictatorship is the remainder. Government 7
            /// gives 7 % 4 = 3 and matches, while 8 gives 0 and does not.
            /// </summary>
            public enum GovernmentMultiples { Dictatorship = 4 } // Government % 4 != 3, as above
        }

        /// <summary>
        /// Building indices (UT order) as ClientGUI1.7.cs names them; the KI there relies on
        /// them being consecutive.
        /// </summary>
        public enum TCStructure
        {
            /// <summary>
            /// Only the first member of each run carries a number, and the rest count up from it.
            /// Starport to StarFortress are 2 to 4, and AutomatedFactories to MindShield are 6 to
            /// 59, leaving 0, 1, 5 and 60 unnamed. Inserting or removing a name in a run shifts
            /// every later index up to MindShield.
            /// </summary>
            Starport = 2, BattleStation, StarFortress,
            AutomatedFactories = 6, ResearchLab, HydroponicFarms, FighterGarrison, SubterranFarms,
            RoboMinerPlant, RoboticFactory, DeepCoreMining, PlanetarySuperComputer, AutoLab,
            Biospheres, Spaceport, PollutionPreprocessor, AtmosphericRenewer, SoilEnrichment,
            GravityGenerator, GroundBatteries, MissileBase, RadiationShield, FluxShield,
            BarrierShield, NanotechInstitute, SpaceAcademy, AstroUniversity, WeatherControlSystem,
            PlanetaryStockExchange, CloningCenter, ClimateCreator, HoloSimulator, PleasureDome,
            GalacticCyberNet, ArtemisSystemNet, CoreWasteDumps, DimensionPortal, ArmorBarracks,
            PlanetConstruction, Recyclotron, AndroidFarmers, AndroidResearcher, AndroidWorker,
            FoodReplicators, AlienManagementCenter, GayaTransformation, WarpInterdictor, LensMan1,
            LensMan2, LensMan3, AstroMech, Gigantor, Cthulhu, Juggernaut, Satan, Destiny,
            MindShield,
            /// <summary>
            /// Restarts at 61, so ExpandMobileTC stays 61 and MegaEngine 62 regardless of edits to
            /// the run above.
            /// </summary>
            ExpandMobileTC = 61, MegaEngine,
        }

        // Indices used by InitPeonTyp: ET entries, STyp shot types and WT weapon types.
        public enum EXII
        {
            Colonisator = (int)Extra.ExtendedFuelTank,
            /// <summary>
            /// Scanner, Battle_Scanner and Long_Range_Scanner share one value, so once stored they
            /// cannot be told apart.
            /// </summary>
            Scanner = (int)Extra.BattleScanner,
            Battle_Scanner = (int)Extra.BattleScanner,
            Long_Range_Scanner = (int)Extra.BattleScanner,
            Reinforced_Hull = (int)Extra.ReinforcedStructure,
            Steoroids = (int)Extra.HeavyArmor,
            Inertial_Stabilizer = (int)Extra.InertialStabilizer,
            Warpfield_Stabilizer = (int)Extra.InertialNullifier,
            Maneuvering_Jets = (int)Extra.AugmentedEngines,
            Automated_Repair = (int)Extra.AutomaticRepairUnit,
            Hyperspace_Comm_Receiver = (int)Extra.RangemasterUnit,
            Stealth_Field = (int)Extra.StealthField,
            Cloak = (int)Extra.CloakingDevice,
            Transwarp_Drive = (int)Extra.SubSpaceTeleporter,
            Nebula_Gas_Harvester = (int)Extra.SpaceMiners,
        }
        public enum GI
        {
            /// <summary>
            /// Each member is spelled out because the indices are not consecutive. Laser to Seeker
            /// are 0 to 3 and the rest jump, so any new name needs its own explicit value.
            /// </summary>
            Laser = 0, Chaingun = 1, SpaceMachinegun = 2, Seeker = 3, Gamma = 16, Delta = 18, Ion = 21,
            Electro = 29, PlanetKiller = 37, AntiMatterTorp = 52, Plasma = 54, EMP = 56, Stasis = 63,
        }
        public enum wT
        {
            /// <summary>
            /// Every member takes its number from Weap, so these move with Weap if it is
            /// renumbered.
            /// </summary>
            Projectile = (int)Weap.LaserBeam, Rocket = (int)Weap.NuclearMissile, beam = (int)Weap.FusionBeam,
            Ion = (int)Weap.IonPulseBeam, Electro = (int)Weap.DisruptorBeam, PlanetKiller = (int)Weap.StellarConverter,
            AntiMatterTorp = (int)Weap.AntiMatterTorpedo, Plasma = (int)Weap.PlasmaTorpedo,
            EMP = (int)Weap.GyroDestabilisator, Stasis = (int)Weap.Stasis,
        }
    }
}
