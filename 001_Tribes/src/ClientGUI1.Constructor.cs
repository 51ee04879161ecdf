/*
 * Holds the per-window state of ClientGUI1 and the fixed lookup tables its other parts read. The
 * state covers zoom and scroll values, cursor and selection markers, sound numbers, display texts,
 * ship-class base figures, and the whole research tree with its costs and descriptions. Every
 * value is an instance field rather than a static one, so each new ClientGUI1 gets its own copy,
 * and C# runs all field initializers before the constructor body starts. The constructor then
 * builds the designer controls and attaches the mouse-wheel handler. The research tables line up
 * by index: ResearchTyp and the columns of ResearchCost share a category index, while
 * ResearchTitel, Research and ResearchInfo take that same category first and a level second.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.IO.Ports;
using System.Threading;
using Color = System.Drawing.Color;

namespace Tribes {
    public partial class ClientGUI1 : Form {
        // Beginn Global variables
        public int LoggInIndex;
        /// <summary>
        /// Both hint flags start true. Bool fields declared without an initializer, such as
        /// SpaceShipIcons below, start at the default false instead.
        /// </summary>
        public bool bMarineBarracksHint = true;
        public bool bFreightersHint = true;
        /// <summary>
        /// lasticon starts at -1, a value no array index can take, instead of the default 0. Code
        /// that uses it as an index has to treat -1 separately, or the lookup throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int lasticon = -1;
        /// <summary>
        /// No initializer, so this starts false and stays false until some code assigns it.
        /// </summary>
        public bool SpaceShipIcons;

        /// <summary>
        /// The four LastSnow arrays each have 16 slots and start filled with zeros. If they are
        /// read in step with one shared slot index, that common length of 16 is what keeps the
        /// index valid in all four, so resize them together.
        /// </summary>
        public int[] LastSnowX = new int[16];
        public int[] LastSnowY = new int[16];
        public int[] LastSnowDur = new int[16];
        public int[] LastSnowRadius = new int[16];

        /// <summary>
        /// Starts at -1 rather than 0, so a stored value of 0 or more can be told apart from the
        /// never-set state.
        /// </summary>
        public int MaxNewsHeight = -1;

        /// <summary>
        /// FastSpeedStart and the later FastSpeed both start at 64, but they are independent
        /// fields. Changing one initializer or assigning one at run time leaves the other
        /// untouched.
        /// </summary>
        public int FastSpeedStart = 64;
        // Ende Global variables

        public int TestSound = 64;
        /// <summary>
        /// One PeonTyp and one Weapon are created for each form by these initializers, before the
        /// constructor body and InitializeComponent run. They exist even while the designer
        /// controls are still being built.
        /// </summary>
        public PeonTyp ProtoTyp = new PeonTyp();
        public Weapon ProtoWeapon = new Weapon();
        /// <summary>
        /// Underground is an ordinary mutable int, not a const. Its value 49 is read at run time
        /// wherever it is used and can be reassigned, unlike a literal written in place.
        /// </summary>
        public int Underground = 49;
        /// <summary>
        /// Starts at 1, not 0, so an unassigned-looking 0 never appears here at construction.
        /// </summary>
        public int iFormation = 1;
        /// <summary>
        /// MAX_INFOTEXTURE and MAX_GALAXY are written like constants but are ordinary public int
        /// fields. Any code holding the form can change them, and the compiler does not fold them
        /// into the code the way it would a const.
        /// </summary>
        public int MAX_INFOTEXTURE = 21;
        public int MAX_GALAXY = 32;
        /// <summary>
        /// GalaxyBackground is a non-generic ArrayList that starts empty. Its items come back typed
        /// as object and must be cast; a wrong cast fails only at run time with
        /// InvalidCastException, not when compiling.
        /// </summary>
        public ArrayList GalaxyBackground = new ArrayList();
        /// <summary>
        /// Defaults to false because it has no initializer.
        /// </summary>
        public bool ShowSpaceMonster;
        /// <summary>
        /// Starts at 0f. As a float it keeps about seven significant decimal digits.
        /// </summary>
        public float dval1f;

        /// <summary>
        /// ledger has no initializer, so it starts as null, not as an empty string. Code that
        /// formats, measures or splits it before the first assignment needs a null check.
        /// longLedger is unsigned 64-bit: in unchecked code, subtracting past zero wraps to a very
        /// large value instead of going negative.
        /// </summary>
        public string ledger;
        public ulong longLedger;
        /// <summary>
        /// The three counters start at 0 and have no upper bound here. An int counter overflows
        /// silently past 2147483647 unless the code runs in a checked context.
        /// </summary>
        public int count1;
        public int count2;
        public int count3;

        /// <summary>
        /// These four spy and target numbers start at 0, unlike the -1 markers elsewhere in this
        /// class. Before assignment their value cannot be told apart from a real choice of entry 0.
        /// </summary>
        public int OwnSpyMissionNr;
        public int SpyMissionAimNr;
        public int TargetTech;
        public int TargetSpyMission;
        /// <summary>
        /// zoomFactor starts at 1f, the same value ZoomList holds at index 5. zoomFactorFont is a
        /// separate field starting at 0.9f, so the text scale and the map scale can differ.
        /// </summary>
        public float zoomFactor = 1f;
        public float zoomFactorFont = 0.9f;

        /// <summary>
        /// The offsets are float and the tile numbers are int. If a tile is taken from an offset by
        /// a plain cast, the cast truncates toward zero, so 2.7 becomes 2 and -0.5 becomes 0 rather
        /// than -1.
        /// </summary>
        public float X_Offset;
        public float Y_Offset;
        public int X_Tile;
        public int Y_Tile;

        public int mx;
        public int my;
        /// <summary>
        /// oldX and oldY start at 0, so a difference taken against them before their first
        /// assignment is measured from the origin.
        /// </summary>
        public int oldX;
        public int oldY;

        /// <summary>
        /// Both range options start true. The weapon and scan settings are separate flags and can
        /// be toggled independently.
        /// </summary>
        public bool bShowWeaponRangeOption = true;
        public bool bShowScanRangeOption = true;

        /// <summary>
        /// Both shot-line flags default to false and during defaults to 0, so all three start off
        /// or empty until assigned.
        /// </summary>
        public bool bDrawShotLines;
        public bool bDrawMissedShotLines;
        public int during;

        public bool kugel;
        /// <summary>
        /// mox starts negative at -12 and moy positive at 24. kugel, declared just above, defaults
        /// to false.
        /// </summary>
        public int mox = -12;
        public int moy = 24;
        /// <summary>
        /// All twelve tile-info strings start as a single space rather than empty or null. Any code
        /// that draws or measures them before the first update gets a non-null string of length 1.
        /// </summary>
        public string TileInfoLabel1 = " ";
        public string TileInfoLabel2 = " ";
        public string TileInfoLabel3 = " ";
        public string TileInfoLabel4 = " ";
        public string TileInfoLabel5 = " ";
        public string TileInfoLabel6 = " ";
        public string TileInfoLabel7 = " ";
        public string TileInfoLabel8 = " ";
        public string TileInfoLabel9 = " ";
        public string TileInfoLabel10 = " ";
        public string TileInfoLabel11 = " ";
        public string TileInfoLabel12 = " ";

        /// <summary>
        /// Each of the 11 entries is half the one before, from 32 (2 to the 5th) down to 0.03125 (2
        /// to the -5th), so index i holds 2^(5 - i) and index 5 holds 1. Valid indices run from 0
        /// to 10, and stepping past either end throws unless the caller clamps. Every value is an
        /// exact power of two, so float stores each one without rounding.
        /// </summary>
        public float[] ZoomList = { 32, 16, 8, 4, 2, 1, 0.5f, 0.25f, 0.125f, 0.0625f, 0.03125f };
        /// <summary>
        /// ZoomIndex 9 selects ZoomList[9], which is 2^(5 - 9) = 0.0625. It is a separate field
        /// from zoomFactor, which starts at 1f, the value found at index 5.
        /// </summary>
        public int ZoomIndex = 9;

        /// <summary>
        /// Starts at 9 rather than -1, so a cursor value is already set when the form opens.
        /// </summary>
        public int iSpecialCursor = 9;

        /// <summary>
        /// numTiles is 200000, far more than the 16384 cells of the 128 by 128 gameBoard declared
        /// below, so it is not the size of that array.
        /// </summary>
        public int numTiles = 200000;
        /// <summary>
        /// dxx and dxy start at 480 and 320, a 3:2 ratio. As plain fields they can be changed at
        /// run time, and nothing here recomputes one from the other.
        /// </summary>
        public int dxx = 480;
        public int dxy = 320;
        /// <summary>
        /// ListMode and OldListMode both start at -1, so the first comparison between them finds
        /// them equal, and both sit outside any valid array index until set.
        /// </summary>
        public int ListMode = -1;
        public int OldListMode = -1;
        /// <summary>
        /// Both start at -1, which no array can use as an index. Any lookup through PENR or SPNR
        /// has to test for -1 first, or it throws IndexOutOfRangeException.
        /// </summary>
        public int PENR = -1; //Planet enter
        public int SPNR = -1; //spacefleet enter
        /// <summary>
        /// PeonCursor and SpyCursor follow the same -1 convention as PENR and SPNR and need the
        /// same check before use as an index.
        /// </summary>
        public int PeonCursor = -1;
        public int SpyCursor = -1;

        /// <summary>
        /// One ToolTip per form, created before InitializeComponent runs. The field is private, so
        /// only members of this partial class can set its texts through it.
        /// </summary>
        ToolTip tip = new ToolTip();

        /// <summary>
        /// ShipOffset 9 is a plain mutable int. Each assignment replaces it for the whole form,
        /// because every member of this class shares this one field.
        /// </summary>
        public int ShipOffset = 9;
        /// <summary>
        /// The timer field is spelled with three s and has to be referenced exactly that way. It
        /// starts at 100, while AssistantMode starts at the -1 used in this class for "nothing
        /// chosen yet".
        /// </summary>
        public int AsssistantTimer = 100;
        public int AssistantMode = -1;
        /// <summary>
        /// The three old-total fields start at -1, so on the first comparison they differ from any
        /// current total of 0 or more, even when that total is 0.
        /// </summary>
        public int oldFreighterTotal = -1;
        public int oldCPTotal = -1;
        public int oldFood = -1;
        /// <summary>
        /// planetMap is another non-generic ArrayList that starts empty. Items are stored as
        /// object, so value types are boxed on insert and must be cast back on read.
        /// </summary>
        public ArrayList planetMap = new ArrayList();
        /// <summary>
        /// newoffset starts negative at -16, and ShowPlanetSort uses the -1 marker. Step 20 is a
        /// plain int that any code holding the form can change.
        /// </summary>
        public int newoffset = -16;
        public int ShowPlanetSort = -1;
        public int Step = 20;
        /// <summary>
        /// VERSION and VersionText are two separate literals that have to be kept in step by hand.
        /// Here 2394 matches the text " V2.394", which starts with a space so it can be appended
        /// directly after other text. TribesVersion, further down, is a third, independent version
        /// string.
        /// </summary>
        public int VERSION = 2394;
        public string VersionText = " V2.394";
        /// <summary>
        /// Starts at 64, the same as FastSpeedStart, but the two are separate fields.
        /// </summary>
        public int FastSpeed = 64;
        /// <summary>
        /// Both flags start true, so whatever they guard is on when the form opens.
        /// </summary>
        public bool bGuardian = true;
        public bool bUpdateMap = true;

        /// <summary>
        /// The sound numbers run from 27 to 84. Every value in that range is used by one field,
        /// except 41, which both Tonsound and Tempelsound hold. Declaration order is not numeric
        /// order: for example 41 comes before 40, and 47 to 50 come before 45 and 46. Look a value
        /// up by field name rather than by position in this list.
        /// </summary>
        public int Transportsound = 27;
        public int Transport2sound = 28;
        public int Teleportsound = 29;
        public int Landingsound = 30;
        public int Shieldsound = 31;
        public int Detonation1sound = 32;
        public int Detonation2sound = 33;
        public int Alarmsound = 34;
        public int tf7sound = 35;
        public int Cloaksound = 36;
        public int Stasissound = 37;
        public int MonsterEndsound = 38;
        public int Hitsound = 39;
        /// <summary>
        /// Tonsound shares the value 41 with Tempelsound below. Wherever the number is used as a
        /// key, the two names select the same entry.
        /// </summary>
        public int Tonsound = 41;
        public int Researchsound = 40;
        public int Gelugsound = 44;
        public int Apertsound = 42;
        public int Gongsound = 43;
        public int Tempelsound = 41;
        /// <summary>
        /// The four Momclick values 47 to 50 are declared before the Dudu values 45 and 46, so the
        /// numbers do not increase down the list.
        /// </summary>
        public int Momclick1sound = 47;
        public int Momclick2sound = 48;
        public int Momclick3sound = 49;
        public int Momclick4sound = 50;
        public int Dudu1sound = 45;
        public int Dudu2sound = 46;
        public int Mombeep1sound = 51;
        public int Mombeep2sound = 52;
        public int Mombeep3sound = 53;
        public int Move1sound = 54;
        public int TrekDoorsound = 55;
        public int Horrorsound = 56;
        public int Borgsound = 57;
        public int Empiresound = 58;
        public int MOMsound = 59;
        public int Goasound = 60;
        public int IntroTreeksound = 61;
        public int TrekInterludsound = 62;
        public int Applausesound = 63;
        public int Uhrsound = 64;
        public int PhasersStrikingHullsound = 65;
        public int DisruptorHitsOnHullsound = 66;
        public int SickbayScannersound = 67;
        public int WarpDriveMalfunctioningsound = 68;
        public int EngineeringRoomInteriorsound = 69;
        /// <summary>
        /// bridgeseq1 takes 70, then the next lines assign 72, 73 and 71. The numbering continues
        /// from 74 with Introsound.
        /// </summary>
        public int bridgeseq1sound = 70;
        public int ShuttlecraftInteriorsound = 72;
        public int CommunicatorBeepssound = 73;
        public int ViewingScreenMagnificationsound = 71;
        public int Introsound = 74;
        public int Escapesound = 75;
        public int Nosound = 76;
        public int RightOnsound = 77;
        public int Landing2sound = 78;
        public int GroundCombatsound = 79;
        public int Reflectsound = 80;
        public int Torpedo63sound = 81;
        public int Fighter62sound = 82;
        public int Awake66sound = 83;
        /// <summary>
        /// Themesound holds 84, the highest sound number in the list. A new entry that must not
        /// collide with an existing one needs a value outside 27 to 84.
        /// </summary>
        public int Themesound = 84;

        public string ftpServerIP = "files.example";
        public string ftpUserID = "FTP_USER_PLACEHOLDER";
        public string ftpPassword = "FTP_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// IP starts as string.Empty, so reading it before assignment gives a zero-length string
        /// rather than null. IP1, IP2 and IP3 are independent integers, and no code in this class
        /// combines them into IP.
        /// </summary>
        public string IP = string.Empty;
        public int IP1 = 192;
        public int IP2 = 168;
        public int IP3 = 2;

        /// <summary>
        /// A single Random per form keeps one continuous sequence. On .NET Framework, new Random
        /// objects are seeded from the system clock, so several made in quick succession can
        /// produce identical sequences. Random.Next(n) returns 0 to n - 1, never n.
        /// </summary>
        public Random rand = new Random();
        /// <summary>
        /// Round and Phase both start at 1, not 0, so code that counts them as positions already
        /// sees the first one when the form opens.
        /// </summary>
        public int Round = 1;
        public int Phase = 1;

        public int[] BosconianStandardShip = { 1607, 1608, 1617, 1618, 1609 };
        /// <summary>
        /// dirx and diry are read in pairs as the eight steps to a cell's neighbours: index 0 is
        /// (0,-1), 2 is (1,0), 4 is (0,1) and 6 is (-1,0), and each odd index is the diagonal
        /// between its two even neighbours, e.g. 3 is (1,1). The opposite of direction d is (d + 4)
        /// % 8, so 1 = (1,-1) reverses to 5 = (-1,1).
        /// </summary>
        public int[] dirx = { 0, 1, 1, 1, 0, -1, -1, -1 };
        public int[] diry = { -1, -1, 0, 1, 1, 1, 0, -1 };
        /// <summary>
        /// Seven numbers in groups that step by 3 (1400, 1403, 1406), with the groups 30 apart. The
        /// last group has only one entry, 1460.
        /// </summary>
        public int[] PulsarImage = { 1400, 1403, 1406, 1430, 1433, 1436, 1460 };
        /// <summary>
        /// Three numbers stepping by 3, the same spacing as the PulsarImage groups. Valid indices
        /// are 0 to 2.
        /// </summary>
        public int[] LightningFieldImage = { 1490, 1493, 1496 };
        /// <summary>
        /// The eight float values are multiples of π/4, falling by π/4 per index from 3π/4 and
        /// wrapping from 0 to 7π/4. Against dirx and diry, each entry equals the angle of that step
        /// with y negated, plus π/4. For example, index 2, step (1,0), has angle 0 and gets π/4;
        /// index 4, step (0,1), has angle 3π/2 and gets 7π/4.
        /// </summary>
        public float[] dirz = { 2.3561945f, 1.5707964f, 0.7853982f, 0f, 5.4977875f, 4.712389f, 3.926991f, 3.1415927f };

        /// <summary>
        /// ChatText starts as an empty string, not null, so appending to it works from the first
        /// message. StarGAP 17 and Inventur 10 are plain mutable ints.
        /// </summary>
        public string ChatText = "";
        public int StarGAP = 17;
        public int Inventur = 10;

        /// <summary>
        /// The 61 strings are display lines, not one entry per ability. A single ability's text
        /// often spans two or three elements, and the group headings are elements of their own, so
        /// an index here does not identify an ability. The trailing comma after the last line adds
        /// no extra element.
        /// </summary>
        public string[] Abilitiesbla = {
            "Some abilities have broad effects on your empire as a whole.",
            "Assassin: Has a chance of assassinating an enemy spy each turn.",
            "Commando: Increases the ground combat strength of all troops in the",
            "same system as the leader, both on planets and ships in orbit.",
            "Diplomat: Has a positive effect on your diplomatic status with all",
            "other empires.",
            "Famous: Increases the chance of other mercenaries applying and",
            "decreases their hiring cost.",
            "Megawealth: This leader is independently wealthy, and not only requires",
            "no maintenance cost, but also contributes income to your empire",
            "each turn",
            "Researcher: Generates research points every turn, based on the leaders",
            "experience level.",
            "Spy Master: Increases the effectiveness of all your spies operating in",
            "alien empires.",
            "Tech Knowledge: Reveals the secret of at least one unknown technology",
            "when hired.",
            "Telepath: Increases the effectiveness of all your agents defending",
            "against alien espionage and negates the effects of any enemy's",
            "telepathy at the leader's location.",
            "Trader: Increases the income you receive from trade agreements with",
            "other empires.",
            "COMMAND ABILITIES",
            "These abilities enhance the combat effectiveness of the ship or fleet to",
            "which you assign the officer.",
            "Engineer: Increases the restoration rate of the ships shields and helps",
            "repair damage during combat. In addition, an Engineer repairs all",
            "structural and internal systems damage after each battle.",
            "Helmsman: Increases the Ship Defense of every ship in the fleet.",
            "Fighter Pilot: Increases the defense and the beam weapon damage of all",
            "fighter craft used by the officer's fleet.",
            "Galactic Lore: Reveals the location and characteristics of every planet in",
            "the galaxy and increases both the fleet's Ship Attack and Ship",
            "Defense when fighting space monsters or Antarans.",
            "Navigator: Increases the scanning range of a ship (This is different here).",
            "Operations: Adds to your Command Rating, thus reducing or eliminating",
            "the maintenance cost of ships in your fleets.",
            "Ordnance: Increases the maximum potential damage of the",
            "ships attacks.",
            "Security: Increases the combat strength of the ship's Marines when",
            "defending against an enemy boarding party.",
            "Weaponry: Increases the Ship Attack of the officer's ship.",
            "These abilities enhance the productivity or morale of the colonies in the",
            "system to which the leader is assigned.",
            "Environmentalist: Reduces the pollution produced by industry in the",
            "system to which the leader is assigned.",
            "Farming Leader: Increases the amount of food grown on the colonies in",
            "the system.",
            "Financial Leader: Increases the income generated by colonies in",
            "the system.",
            "Instructor: Boosts the number of experience points earned each turn by",
            "all Marines and leaders in your empire.",
            "Labor Leader: Increases the productivity of workers in the system.",
            "Science Leader: Increases the research points generated by each colony",
            "in the system.",
            "Spiritual Leader: Raises the morale of all colonial populations in",
            "the system.",
            "Medicine: Increases the population growth rate of all colonies in",
            "the system.",
            "Tactics: Improves the coordination of the military forces in the system,",
            "adding to the Ship Attack and the strength of ground troops.",
        };

        /// <summary>
        /// The text is split into 39 display lines. A sentence can run across several elements, so
        /// the lines must be shown in order and without reordering to read correctly.
        /// </summary>
        public string[] introbla = {
            "(Excerpted from Pre-Psilonic Galactic Civilizations Vol. II, by Ectron",
            "Victor, retired Master Adjudicator, Psilon Central History Institute.)",
            "As a story is told and retold over the course of generations, no matter the",
            "attention paid to detail and no matter the importance of the tale, the truth",
            "is gradually nibbled away by little mistakes and innocent exaggerations.",
            "Carried off on these well-intentioned, tiny feet, the facts deteriorate",
            "softly and painlessly into a condition generally referred to as shrouded",
            "by time.",
            "The legends concerning the Orions and Antarans are shrouded by time.",
            "What is certain is that at one time both races coexisted in the galaxy. The",
            "scope of their power and technical advancement has surely been",
            "enhanced by hyperbole, but that they were far superior to anything now",
            "known is indisputable. Perhaps it was inevitable that two such behemoths",
            "meet in violence. The legends paint the Antarans as ruthless, xenophobic",
            "killers, but we all know that history is written by the victors.",
            "The Orion-Antaran war was a protracted holocaust of galactic",
            "proportions. While we can never know if they truly flung entire star",
            "systems across deep space as weapons (as the storytellers claim), our",
            "astrophysicists have uncovered evidence of directed energy bursts the",
            "power of which staggers the imagination. That both races had the ability",
            "to raze planets no one contests. The Orions eventually defeated the",
            "Antarans. Rather than exterminating the race, as the stories claim the",
            "Antarans would certainly have done, the Orions chose to imprison their",
            "enemies in a 'pocket dimension' a volume the size of a single star",
            "system, formed and carved somehow out of the fabric of space-time.",
            "Physicists to this day puzzle over the theory and the technique, but the",
            "result was obvious; the Antarans were banished one and all from",
            "this dimension.",
            "At this point, even the storytellers admit that the legends become vague.",
            "Some time after the war, the Orion race inexplicably disappeared. They",
            "left only two legacies for the galaxy's future inhabitants. One was the",
            "tales of their power and legends of the Antaran war; the other is the Orion",
            "system itself. One planet circles this star, and it is reputed to be the",
            "original home world of the Orion race. Despite the incredible potential this",
            "abandoned world must hold, no one has yet plundered or colonized it. The",
            "reason for this is that the system is only uninhabited, not undefended.",
            "The Orions left a single Guardian to protect their home. Perhaps they",
            "intend to return some day.",
            "Perhaps the Antarans intend to return, too.",
        };

        /// <summary>
        /// Six star type names with valid indices 0 to 5. Any stored star type outside that range
        /// has no name here.
        /// </summary>
        public string[] SunTyp ={
            "Brown Star", "Blue Star", "White Star", "Yellow Star", "Orange Star", "Red Star"
        };

        /// <summary>
        /// Twelve planet types. The trailing comma is allowed by C# and adds no empty element, so
        /// the length stays 12 and the last valid index is 11.
        /// </summary>
        public string[] PlanetTyp ={
            "Gaia", "Terran" , "Swamp", "Ocean", "Tundra", "Arid", "Desert",
            "Barren", "Radiant", "Toxic", "Gas Giant", "Asteroids",
        };

        /// <summary>
        /// Five mineral levels ordered from poorest to richest, so a higher index means a richer
        /// planet. Valid indices are 0 to 4.
        /// </summary>
        public string[] PlanetMineral ={
                                           "Very Poor", "Poor", "Abundant", "Rich", "Ultra Rich",
                                       };

        /// <summary>
        /// Five sizes ordered from smallest to largest, indices 0 to 4, the same length as
        /// PlanetMineral.
        /// </summary>
        public string[] PlanetSize ={
                                        "Tiny", "Small", "Medium", "Large", "Huge",
                                    };

        /// <summary>
        /// Three gravity classes ordered low, normal, heavy, so index 1 is the normal case.
        /// </summary>
        public string[] PlanetGravity ={
                                           "Low Gravity", "Normal Gravity", "Heavy Gravity",
                                       };

        /// <summary>
        /// The index equals the numeral's value: PlanetRoman[0] is "0", PlanetRoman[4] is "IV" and
        /// PlanetRoman[20] is "XX". With 21 entries, a number above 20 has no numeral and indexing
        /// it throws.
        /// </summary>
        public string[] PlanetRoman ={
                                         "0", "I", "II", "III", "IV", "V", "VI", "VII", "VIII",
                                         "IX", "X", "XI", "XII", "XIII", "XIV", "XV", "XVI", "XVII",
                                         "XVIII", "XIX", "XX",
                                     };

        /// <summary>
        /// Seventeen names with indices 0 to 16. The playable peoples come first (Alkari at 0
        /// through Trilerian at 12), then Custom at 13 and the non-player groups Antarans, Pirates
        /// and Monsters at 14 to 16. TribePic, TribeStartPlanet and ShipName are shorter than this
        /// array, so not every index here is valid in them.
        /// </summary>
        public string[] TribeName ={
                                       "Alkari", "Bulrathi", "Darlock", "Elerian", "Gnolam", "Human",
                                       "Klackon", "Meklar", "Mrrshan", "Psilon", "Sakkra", "Silicoid",
                                       "Trilerian", "Custom", "Antarans", "Pirates", "Monsters",
                                   };

        /// <summary>
        /// Thirteen entries, one for each TribeName index from 0 (Alkari) to 12 (Trilerian).
        /// Indexing with 13 or higher, e.g. Custom or Antarans, throws IndexOutOfRangeException.
        /// </summary>
        public int[] TribePic ={
                               2200, 2205, 2260, 2265, 2320, 2325, 2400, 2405, 2460, 2465, 2520,
                               2525, 2600
                           };

        /// <summary>
        /// Starts at -1, so it holds no valid TribePic index until it is set.
        /// </summary>
        public int TribePicNow = -1;

        /// <summary>
        /// Sixteen planet names, matching TribeName by index up to 15: index 5 pairs "Human" with
        /// "Sol", and index 14 pairs "Antarans" with "Antaran". TribeName index 16, Monsters, has
        /// no entry here.
        /// </summary>
        public string[] TribeStartPlanet ={
                                              "Altair", "Ursa", "Nazin", "Draconis", "Gnol", "Sol",
                                              "Kholdan", "Meklon", "Fieras", "Mentar", "Sssla", "Cryslon",
                                              "Trilar", "Custom", "Antaran", "Bronseca",
                                          };

        /// <summary>
        /// Sixty-five names grouped by the comments above each run. Names are not unique keys:
        /// "Virzixl" appears at both index 31 and index 33, and "Trrgh" also appears in StarNames,
        /// so look names up by index rather than by text.
        /// </summary>
        public string[] LeaderName ={
                                       // Human male
                                       "Peerik Kree", "Tavua Preet", "Tak Tochno", "Voreet Zry",
                               // Klackon
                               "Kravak", "Uzor",
                               // Meklar
                               "Krovog", "Grorvog", "Balkokzor", 
                               // Sakkra
                               "Trebakka", 
                               // Trilerian
                               "Morfane", "Ember", 
                               // Human female
                               "Greymoran", "Shador", "Mysvaleer", "Fireblade", "Greywind", "Berylia", 
                               // Bulrathi
                               "Erethia", 
                               // Psilon
                               "Myanmar",
                               // Human male
                               "Gnorm", "Trant", "Volm", "Dolgran", "Trorn", "Durash IV", 
                               // Darlock
                               "Rhodan",
                               // Human male
                               "Reid", "Alexander", "Sargon",
                               // Gnolam
                               "Qurtiqul",
                               // Alkari
                               "Virzixl",
                               // Elerian, apostrophes work only in labels and textboxes
                               // I used Elerian names without vocals
                               "Ixitixl",
                               // Also Alkari
                               "Virzixl",
                               // Mrrshan
                               "Trrgh",
                               // More Klackon
                               "M3-850T", "CZK-21", "Int-986", "QX-537",
                               // More Meklar
                               "Cog Primus",
                               // Psilon
                               "Parasha Vrm",
                               // Silicoid
                               "Harrara Ril", 
                               "Fargul", "Torfang", "Darquan", "Psiros",
                               // Antaran
                               "Menz Agitat", "Dynalon", "Amios",
                                // Making titans now
                               "Teska", "Seurak", "Ragzor", "Hissa", "Tyran", "Sauron", "Krakatos",
                               "Sedimin", "Sandebar", "Igneus Maximus", "Crystous", "Cress", "Llorian",
                                // Antaran new Family Names
                               "Aquilis", "Wavya", "Oraborus",
                           };

        /// <summary>
        /// A pool of 128 star names. It contains duplicates, "Min" appears twice, so picking names
        /// by index does not by itself guarantee distinct star names.
        /// </summary>
        public string[] StarNames = {
                                        "Tyr", "Proteus", "Hoshi", "Dorado", "Kailis", "Zenith", "Vath",
                                        "Atsui", "Caelab", "Kled", "Zerah", "Hase", "Lupus", 
                                        // 'Celestial bodies in the visible sky'
                                        "Adib", "Crius", "Dunwich", "Hera", "Pax", "Xendalla", "Endoria", "Rayden", "Sal", "Alaozar", "Hadramaut", 
                                        "Canopus", "Vespa", "Lyra", "Tiam", "Thuban", "Bogina", "Hally", "Aji", "Yekub", "Tauri", "Proxima", 
                                        "Pavo", "Jaculum", "Abbith", "Min", "Epsilon", "Seki", "Mutatrix", "Eridanus", "Osiris", "Perseo", "Biot", 
                                        // Other made up names
                                        "Ezor", "Templum", "Serapis", "Thok", "Ussika", "Pern",
                                        "Valkyr", "Irem", "Hut", "Aldeberan",
                                        // 'Celestial bodies in the visible sky'
                                        "Dame", "Lince", "Rahab", "Situla", "Zib", "Wesen", "Matar", "Triones", "Mariner", "Min", "Que", "Maalor", "Lacerta", "Corona", 
                                       //Other names
                                       "Trrgh", "Simag", "Berel", "Hydrae", "Zoctan", "Gamma", "Kakata", "Scaliger", "Menita", "Ishtar", "Kif", "Fakar", "Ivielda", "Leng", "Faelis", "Zona",
                                       "Tau Cygni", "Gokarna", "Osae", "Kae", "Justa", "Inganok", "Quayal", "Ulghe", "Umm",
                                       // Suns
                                       "Tatiana",
                                       "Quanda", "Octipes", "Indus", "Ganga", "Rosemund", "Veneris", "Tripton", "Propus", "Ensis", "Juka",
                                       "Herschel", "Olor", "Thond", "Sarkomand", "Kali", "Siktut", "Omega", "Rishka", "Seidon", "Ramad",
                                       "Alacast", "Asterion", "Dune", "Trantor", "Om", "Vandemar", "Alsakan", "Radelix", "Rigel", "Sirius",
                                       "Medion", "Organia"
                                    };

        /// <summary>
        /// Eight government names, indices 0 (Feudal) to 7 (Galactic Unification).
        /// </summary>
        public string[] Government ={
                                        "Feudal", "Dictatorship", "Democracy", "Unification", "Confederation",
                                        "Imperium", "Federation", "Galactic Unification",
                                    };

        /// <summary>
        /// Eight category names, one per research category. The count of 8 matches the column count
        /// of ResearchCost and the first dimension of ResearchTitel, Research and ResearchInfo, so
        /// a category index c selects ResearchTyp[c], column c of ResearchCost and block c of the
        /// three text tables. For example c = 3 gives "Physics" here and ResearchTitel[3,0] =
        /// "Physics".
        /// </summary>
        public string[] ResearchTyp ={
                                         // Command
                                         "Construction",
                                         // Industry
                                         "Chemistry",
                                         // Info
                                         "Computers",
                                         // Military
                                         "Physics",
                                         // Propulsion
                                         "Power",
                                         // special stuff    
                                         "Sociology",
                                         // weapons
                                         "Biology",
                                         // computer
                                         "Force Fields",
                                     };

        /// <summary>
        /// A private 16 by 6 rectangular array: GetLength(0) is 16 and GetLength(1) is 6. C#
        /// rejects ragged rows in a rectangular initializer, so every row must keep exactly six
        /// names. The row count is one less than TribeName's 17, and the six columns are one fewer
        /// than ShipClassName's seven entries. Rows 12 and 15 hold identical names.
        /// </summary>
        string[,] ShipName = {
	                 {
				 		"Fisher", "Sharpbeak", "Falcon", "Dreadwing", "Phoenix", "Dragon",
					 },
		             {
				 		"Swiftpaw", "Wolverine", "Coyote", "Wolf", "Ursus", "Kodiak",
					 },
		             {
				 		"Comet", "Seeker", "Corona", "StarStreak", "Sun Fire", "Nova",
					 },
		             {
				 		"Shurikin", "Bola", "Cutlass", "Sabre", "Dark Blade", "Excaliber",
					 },
		             {
				 		"Sprite", "Gremlin", "Goblin", "Ogre", "Troll", "Demon",
					 },
		             {
				 		"Gripen", "Rafale", "Interceptor", "Knight", "Nemesis", "Invicible",
					 },
		             {
				 		"Wasp", "Hornet", "Spider", "Scorpion", "Widow", "Tarantula",
					 },
		             {
				 		"Gatherer", "Ravager", "Destructor", "Tormentor", "Devastator", "Annihilator",
					 },
			         {
						"Bobcat", "Griffin", "Lynx", "Panther", "Warcat", "Sabretooth",
					},
					{
						"Escort", "Courier", "Corvette", "Fighter", "War Ship", "Dreadnought",
					},
					{
						"Gila", "Anaconda", "Cobra", "Viper", "King Cobra", "Venom",
					},
					{
						"Nexus", "Thunder", "Lightning", "Fury", "Tornado", "Armageddon",
					},
					{
						"Piranha", "Stingray", "Manta", "Morey", "Barrakuda", "Shark",
					},
					{
						"Custom  1", "Custom  2", "Custom  3", "Custom  4", "Custom  5", "Custom  6",
					},
					{
						"Raider", "Marauder", "Intruder", "Interdictor", "Harbinger", "Antaran 6",
					},
					{
						"Piranha", "Stingray", "Manta", "Morey", "Barrakuda", "Shark",
					},
				}; 

        /// <summary>
        /// BaseArmor, BaseSpace, BaseCosts, BaseBeamDefense and BaseExtraSpace each have seven
        /// entries, the same length as ShipClassName, so one class index reads them all. For
        /// example, index 3 gives 50 armor, 250 space, 500 cost, 75 beam defense and 50 extra
        /// space. All four per-class tables that rise do so with the index, while beam defense
        /// falls from 100 to 50.
        /// </summary>
        int[] BaseArmor = {
                              4, 10, 30, 50, 80, 150, 1000,
                          };

        /// <summary>
        /// The last entry is 0, unlike every other entry here. Any calculation that divides by a
        /// BaseSpace value needs to handle index 6.
        /// </summary>
        int[] BaseSpace = {
                              25, 60, 120, 250, 500, 1200, 0,
                          };

        /// <summary>
        /// Costs rise steeply with the index, from 20 at index 0 to 10000 at index 6. A product
        /// with larger counts or multipliers can exceed int range unless widened first.
        /// </summary>
        int[] BaseCosts = {
                              20, 70, 250, 500, 1500, 4000, 10000
                          };

        /// <summary>
        /// Beam defense falls as the index rises: index 0 gives 100 and index 6 gives 50.
        /// </summary>
        int[] BaseBeamDefense = {
                                    100, 90, 80, 75, 70, 65, 50,
                                };

        int[] BaseExtraSpace = {
                                   10, 15, 25, 50, 100, 250, 500,
                               };

        /// <summary>
        /// BaseShield has only six entries, one fewer than the other Base tables. Index 6, the
        /// seventh class, has no shield value, and reading it throws.
        /// </summary>
        int[] BaseShield = { 0, 1, 3, 5, 7, 10 };

        /// <summary>
        /// Seven class names, indices 0 (Fighter) to 6 (Cosmic Object). This is the index the Base
        /// tables and BaseShield are read with.
        /// </summary>
        public string[] ShipClassName =
       {
	  	   		"Fighter", "Destroyer", "Cruiser", "Battleship", "Titan", "Doom Star", "Cosmic Object",
      	  	 };

        /// <summary>
        /// Six multipliers. Entries 1 to 4 (2, 4, 6, 8) are the same factors that the armor
        /// descriptions in ResearchInfo quote for Tritanium, Zortrium, Neutronium and Adamantium.
        /// </summary>
        public int[] ArmorMultiplier = {1, 2, 4, 6, 8, 10};

        /// <summary>
        /// Entry i equals 1 &lt;&lt; i, so index 0 gives 1 and index 6 gives 64. There are seven
        /// entries, the same count as ShipClassName.
        /// </summary>
        public int[] ScoutLabResearchBonus = {1, 2, 4, 8, 16, 32, 64};

        /// <summary>
        /// Twelve weapon modification names, indices 0 (Point Defense) to 11 (MIRV).
        /// </summary>
        public string[] ModName =
     			{
				  "Point Defense", "Standard", "Heavy Mounted", "Continue", "Armor piercing", "Shield Piercing",
				  "Auto Fire", "No Range dissipation", "Fast", "Armored", "EECCM", "MIRV",
		   		};

        /// <summary>
        /// Five direction names. ArcName below abbreviates them in the same order: Forward is F,
        /// ExtFFWD is Fx, BackWD is B, ExtBackWD is Bx, and the fifth is 360°.
        /// </summary>
        public string[] WDirName =
        		{"Forward", "ExtFFWD", "BackWD", "ExtBackWD", "360° Degree",
				};

        /// <summary>
        /// Six short arc labels, one more than WDirName. Index 5 repeats "360°", so index 5 is
        /// valid here but out of range for WDirName.
        /// </summary>
        public string[] ArcName =
        		{
				  "F", "Fx", "B", "Bx", "360°", "360°",
		  		};

        /// <summary>
        /// A 2 by 7 rectangular table. Row 0 holds administrative titles and row 1 naval ones, each
        /// ordered from lowest to highest, so LeaderRank[1,4] is "Admiral". A rank index above 6
        /// has no title in either row.
        /// </summary>
        public string[,] LeaderRank =
		  		{
		  			{
						"Administrator", "Director", "Magistrate", "Commisioner", "Governor", "Lord", "Boss",
				  	},
				  	{
						"Commander", "Captain", "Commodore", "Rear Admiral", "Admiral", "Lord Admiral",
						"Free Lens man",
				  	}
				};

        /// <summary>
        /// Five crew ranks from Recruit (0) to Ultra-Elite (4).
        /// </summary>
        public string[] CrewRank =
		  		{
					"Recruit", "Regular", "Veteran", "Elite", "Ultra-Elite", 
				};

        /// <summary>
        /// Eight messages. The entries built with + are joined by the compiler into a single
        /// constant string, so each counts as one element and the length stays 8.
        /// </summary>
        public string[] AntaranMsg =
        		{
     				"We the Antarans have come to extinguish you from this galaxy!",
     				"You have been found unfit to exist within the same galaxy as the mighty Antarans.",
     				"We have come to erradicate all life forms from this galaxy. You cannot stand against us.",
     				"This galaxy will be cleansed of all inferior life forms. And indeed, all beings are inferior to the beautiful Antarans!",
     				"We have returned to continue our purification of this galaxy.",
     				"You continue to stand in the way of the Antaran Empire. You may not surrender, you cannot win," +
     					" your only option is death.",
     				"It is again your turn to be crushed beneath the great force that is the Antaran army.",
     				"All your petty squabbling with the other beings in this galaxy are meaningless." +
     					" The Antaran fleet will destroy you all, one by one."
     	   		};

        /// <summary>
        /// Four messages, each starting with a space so it can follow a name directly. For example,
        /// "Alkari" + FallenEmpireMsg[0] gives "Alkari Empire has been completely destroyed.". The
        /// second element is two literals joined with +, which still form one element.
        /// </summary>
        public string[] FallenEmpireMsg =
        		{
					" Empire has been completely destroyed.", " Empire has fallen, and will no longer wield" +
						" power in the galaxy.", " flag waves no more. No colonies or fleets remain in their Empire.",
						" Empire will live on only in the history books, as the last vestige of its power has been annihilated.",
				};

        /// <summary>
        /// Four interchangeable opening lines with indices 0 to 3. rand.Next(GNNIntroMsg.Length)
        /// returns a valid index because Next's upper bound is exclusive.
        /// </summary>
        public string[] GNNIntroMsg = { 
			      	   "You are tuned to GNN, your source for all the news you need to know.",
					   "Galactic News Network, the galaxy's most watched information source.",
					   "GNN. Where the news comes first.",
					   "This is GNN, bringing you today's headlines from across the galaxy."
		                    };

        /// <summary>
        /// A 13 by 8 table indexed as [level, category]. This is the reverse of ResearchTitel,
        /// Research and ResearchInfo, which take the category first. For example, the level 2 title
        /// of category 1 is ResearchTitel[1,2], and its cost is ResearchCost[2,1] = 650. Costs do
        /// not always rise with level: column 1 reaches 50000 at level 9 and then drops to 25000
        /// for levels 10 to 12, so do not assume a later level costs more.
        /// </summary>
        public int[,] ResearchCost =
				{
				{ 80, 50, 50, 50, 50, 150, 80, 250 },
				{ 150, 250, 150, 150, 80, 650, 400, 650 },
				{ 250, 650, 400, 250, 250, 1150, 900, 900 },
				{ 400, 1150, 900, 900, 900, 2000, 1150, 1500 },
				{ 650, 2000, 1500, 1150, 2000, 4500, 1500, 2000 },
				{ 900, 4500, 2750, 1500, 2750, 6000, 2750, 2750 },
				{ 1150, 10000, 3500, 2000, 3500, 15000, 4500, 3500 },
				{ 1500, 20000, 4500, 3500, 4500, 30000, 7500, 4500 },
				{ 2000, 25000, 6000, 4500, 10000, 45000, 20000, 7500 },
				{ 3500, 50000, 10000, 6000, 25000, 60000, 30000, 15000 },
				{ 6000, 25000, 25000, 15000, 25000, 60000, 40000, 25000 },
				{ 7500, 25000, 25000, 25000, 25000, 25000, 50000, 25000 },
				{ 25000, 25000, 25000, 25000, 25000, 25000, 60000, 25000 }
			};

        /// <summary>
        /// An 8 by 13 table indexed as [category, level], one title per research level. Because the
        /// array is rectangular, every category must list exactly 13 titles. Titles are not unique:
        /// category 1 has "Advanced Chemistry" at both level 1 and level 2.
        /// </summary>
        public string[,] ResearchTitel =
				{
				{
					// Command
					"Advanced Engineering",
					"Advanced Construction",
					"Capsule Construction",
					"Astro Engineering",
					"Robotics",
					"Servo Mechanics",
					"Astro Construction",
					"Advanced Manufacturing",
					"Advanced Robotics",
					"Tectonic Engineering",
					"Superscalar Construction",
					"Planetoid Construction",
					"Hyper Advanced ..",
				},
				{
					// Industry
					"Chemistry",
					"Advanced Chemistry",
					"Advanced Chemistry",
					"Molecular Compression",
					"Nano Technology",
					"Molecular Manipulation",
					"Molecular Control",
					"Galactic Chemistry",
					"Space Miners",
					"Hyper Advanced I..",
					"Hyper Advanced II..",
					"Hyper Advanced III..",
					"Hyper Advanced IV..",
				},
				{
					// Info
					"Electronics",
					"Optronics",
					"Artificial Intelligence",
					"Positronics",
					"Artificial Consciousness",
					"Cybertronics",
					"Cybertechnics",
					"Galactic Networking",
					"Moleculatronics",
					"Astrotech",
					"Hyper Advanced I..",
					"Hyper Advanced II..",
					"Hyper Advanced III..",
				},
				{
					// Military
					"Physics",
					"Fusion Physics",
					"Tachyon Physics",
					"Neutrino Physics",
					"Artificial Gravity",
					"Subspace Physics",
					"Multi-Phased Physics",
					"Plasma Physics",
					"Multi-Dimensional Physics",
					"Hype Dimensional Physics",
					"Temporal Physics",
					"Hyper Advanced I..",
					"Hyper Advanced II..",
				},
				{
					// Propulsion
					"Nuclear Fission",
					"Cold Fission",
					"Advanced Fission",
					"Ion Fission",
					"Anti-Matter Fission",
					"Matter Energy Conversion",
					"High Energy Distribution",
					"Hyper Dimensional Fission",
					"Interphased Fission",
					"Hyper Advanced..",
					"Hyper Advanced..",
					"Hyper Advanced..",
					"Hyper Advanced..",
				},
					{
						// Special
						"Military Tactics",
						"Xeno Relations",
						"Macro Economics",
						"Teaching Methods",
						"Advanced Governments",
						"Galactic Economics",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
					},
					{
						// Weapon
						"Astro Biology",
						"Advanced Biology",
						"Genetic Engineering",
						"Genetic Mutations",
						"Macro Genetics",
						"Evolutionary Genetics",
						"Artificial Life",
						"Trans Genetics",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
					},
					{
						// Computer
						"Advanced Magnetism",
						"Gravity Fields",
						"Magneto Gravitics ",
						"Electromagnetic Refraction",
						"Warp Fields",
						"Subspace Fields",
						"Distortion Fields",
						"Quantum Fields",
						"Transwarp Fields",
						"Temporal Fields",
						"Hyper Advanced..",
						"Hyper Advanced..",
						"Hyper Advanced..",
					},
				};

        /// <summary>
        /// An 8 by 13 by 3 table indexed as [category, level, option], holding up to three
        /// discoveries per research level. The rectangular shape forces exactly three strings in
        /// every slot, so "" fills options that do not exist, and category 0, level 12 is three
        /// empty strings. For example, Research[3,0,*] gives Laser Canon, Laser Rifle and Space
        /// Scanner, whose cost is ResearchCost[0,3] = 50.
        /// </summary>
        public string[,,] Research =
			{
				{
					{
						// Command
						"Anti Missile Rockets", "Reinforced Hull", "Fighter Bays"
					},
					// Command
					{
						"Automated Factories", "Heavy Armor", "Planetary Missile Base"
					},
					// Command
					{
						"Battle Pods", "Survival Pods", "Troop Pods"
					},
					{
						// Command
						"Armor Barracks", "Fighter Garrison", "Spaceport"
					},
					{
						// Command
						"Battlestation", "Powered Armor", "Robo Miners"
					},
					{
						// Command
						"Advanced Damage Control", "Assault Shuttles", "Fast Missile Racks"
					},
					{
						// Command
						"Battleoids", "Ground Batteries", "Titan Construction"
					},
					{
						// Command
						"Planet Construction", "Automated Repair Unit", "Recyclotron"
					},
					{
						// Command
						"Bomber Bays", "Robotic Factory", ""
					},
					{
						// Command
						"Deep Core Mining", "Core Waste Dumps", ""
					},
					{
						// Command
						"Advanced City Planning", "Heavy Fighter Bays", "Star Fortress"
					},
					{
						// Command
						"Artemis System Net", "Doom Star Construction", ""
					},
					{
						// Command
						"", "", ""
					},
				},
				{
					{
						"Fuel Tanks", "Nuclear Missile", "Titanium Armor"
					},
					// Industry
					{
						"Deuterium Fuel Tanks", "Tritanium Armor", ""
					},
					// Industry
					{
						"Merculite Missile", "Polution Preprocessor", ""
					},
					// Industry
					{
						"Atmospheric Renewer", "Iridium Fuel Cells", "Pulson Missile"
					},
					{
						// Industry
						"Microlite Construction", "Nano Dissasemblers", "Zortrium Armor"
					},
					{
						// Industry
						"Neutronium Armor", "Uridium Fuel Cells", "Zeon Missile"
					},
					{
						// Industry
						"Adamantium Armor", "Thorium Fuel Cells", ""
					},
					{
						// Industry
						"Star System Construction", "Planetary Armor", ""
					},
					{
						// Industry
						"Space Miners", "", ""
					},
					{
						// Industry
						"Improved Thorium Cells", "", ""
					},
					{
						// Industry
						"Ultimate Thorium Cells", "", ""
					},
					{
						// Industry
						"Chemistry III", "", ""
					},
					{
						// Industry
						"Chemistry IV", "", ""
					},
				},
				{
					{
						// Info
						"Electronic Computer", "", ""
					},
					{
						// Info
						"Dauntless Guidance System", "Optronic Computer", "Research Laboratory"
					},
					{
						// Info
						"Neural Scanner", "Scout Lab", "Security Stations"
					},
					{
						// Info
						"Holo Simulator", "Planetary Supercomputer", "Positronic Computer"
					},
					{
						// Info
						"Cyber-Security Link", "Emissions Guidance System", "Rangemaster Unit"
					},
					{
						// Info
						"Autolab", "Cybertronic Computer", "Structural Analyzer"
					},
					{
						// Info
						"Android Farmers", "Android Scientists", "Android Workers"
					},
					{
						// Info
						"Galactic Cybernet", "Virtual Reality Network", ""
					},
					{
						// Info
						"Achilles Targeting Unit", "Molecular Computer", "Pleasure Dome"
					},
					{
						// Info
						"Astro Mech", "", ""
					},
					{
						// Info
						"Computer II", "", ""
					},
					{
						// Info
						"Computer III", "", ""
					},
					{
						// Info
						"Computer IV", "", ""
					},
				},
				{
					{
						// Military
						"Laser Canon", "Laser Rifle", "Space Scanner"
					},
					{
						// Military
						"Fusion Beam", "Fusion Rifle", ""
					},
					{
						// Military
						"Battle Scanner", "Tachyon Communications", "Tachyon Scanner"
					},
					{
						// Military
						"Neutron Blaster", "Neutron Scanner", ""
					},
					{
						// Military
						"Graviton Beam", "Planetary Gravity Genrator", "Tractor Beam"
					},
					{
						// Military
						"Jump Gate", "Sub-Space Communications", ""
					},
					{
						// Military
						"Multi-Phased Shields", "Phasor", "Phasor Rifle"
					},
					{
						// Military
						"Plasma Cannon", "Plasma Rifle", "Plasma Web"
					},
					{
						// Military
						"Dimensional Portal", "Disrupter Cannon", ""
					},
					{
						// Military
						"Hyperspace Communications", "Mauler Device", "Sensors"
					},
					{
						// Military
						"Star Gate", "Stellar Converter", "Time Warp Facilitator"
					},
					{
						// Military
						"Planetoid", "", ""
					},
					{
						// Military
						"Physics II", "", ""
					},
				},
				{
					{
						// Propulsion
						"Freighters", "Nuclear Bomb", "Nuclear Drive"
					},
					{
						// Propulsion
						"Colony Ship", "Outpost Ship", "Transport"
					},
					{
						// Propulsion
						"Augmented Engines", "Fusion Bomb", "Fusion Drive"
					},
					{
						// Propulsion
						"Ion Drive", "Ion Pulse Cannon", "Shield Capacitors"
					},
					{
						// Propulsion
						"Anti-Matter Bomb", "Anti-Matter Drive", "Anti-Matter Torpedos"
					},
					{
						// Propulsion
						"Food Replicators", "Transporters", ""
					},
					{
						// Propulsion
						"Energy Absorber", "High Energy Focus", "Megafluxers"
					},
					{
						// Propulsion
						"Hyper Dive", "Hyper-X Capacitors", "Proton Torpedos"
					},
					{
						// Propulsion
						"Interphased Drive", "Neutronium Bomb", "Plasma Torpedos"
					},
					{
						// Propulsion
						"Anti Matter Cloud", "", ""
					},
					{
						// Propulsion
						"Power II", "", ""
					},
					{
						// Propulsion
						"Power III", "", ""
					},
					{
						// Propulsion
						"Power IV", "", ""
					},
				},
					{   // Special
						{
							// Special
							"Space Academy", "", ""
						},
						{
							// Special
							"Alien Management Center", "Xeno Psychology", ""
						},
						{
							// Special
							"Planetary Stock Exchange", "", ""
						},
						{
							// Special
							"Astro University", "", ""
						},
						{
							// Special
							"Advanced Government", "", ""
						},
						{
							// Special
							"Galactic Currency Exchange", "", ""
						},
						{
							// Special
							"Lensmen I", "", ""
						},
						{
							// Special
							"Lensmen II", "", ""
						},
						{
							// Special
							"Lensmen III", "", ""
						},
						{
							// Special
							"Morphogenetic Field", "", ""
						},
						{
							// Special
							"Galactic Lore", "", ""
						},
						{
							// Special
							"Sociology VI", "", ""
						},
						{
							// Special
							"Sociology VII", "", ""
						},
					},
					{
						{
							// Weapons
							"Biospheres", "Hydroponic Farms", ""
						},
						{
							// Weapons
							"Cloning Center", "Death Spores", "Soil Enrichment"
						},
						{
							// Weapons
							"Microbiotics", "Telepathic Training", ""
						},
						{
							// Weapons
							"Terraforming", "", ""
						},
						{
							// Weapons
							"Subterran Farms", "Weather Control System", ""
						},
						{
							// Weapons
							"Heightened Intelligence", "Psionics", ""
						},
						{
							// Weapons
							"Bio-Terminator", "Universal Antidote", ""
						},
						{
							// Weapons
							"Biomorphic Fungi", "Evolutionary Mutation", "Gaya Transformation"
						},
						{
							// Weapons
							"Space Eel Mutation", "", ""
						},
						{
							// Weapons
							"Space Crystal Mutation", "", ""
						},
						{
							// Weapons
							"Space Amoebea Mutation", "", ""
						},
						{
							// Weapons
							"Space Hydra Mutation", "", ""
						},
						{
							// Weapons
							"Space Dragon Mutation", "", ""
						},
					},
					{
						{
							// Computer
							"Class I Shield", "Ecm Jammer", "Mass Driver"
						},
						{
							// Computer
							"Anti-Grav Harness", "Gyro Destabilizer", "Inertial Stabilizer"
						},
						{
							// Computer
							"Class III Shield", "Planetary Radiation Shield", "Warp Dissipater"
						},
						{
							// Computer
							"Personal Shield", "Stealth Field", "Stealth Suit"
						},
						{
							// Computer
							"Lightning Field", "Pulsar", "Warp Interdictor"
						},
						{
							// Computer
							"Class V Shield", "Gauss Cannon", "Multi-Wave Ecm Jammer"
						},
						{
							// Computer
							"Cloaking Device", "Hard Shields", "Stasis Field"
						},
						{
							// Computer
							"Class VII Shield", "Planetary Flux Shield", "Wide Area Jammer"
						},
						{
							// Computer
							"Displacement Device", "Inertial Nullifier", "Sub Space Teleporter"
						},
						{
							// Computer
							"Class X Shield", "Phasing Cloak", "Planetary Barrier Shield"
						},
						{
							// Computer
							"Mind Shield", "", ""
						},
						{
							// Computer
							"Fields II", "", ""
						},
						{
							// Computer
							"Fields III", "", ""
						}
					},
				};

        /// <summary>
        /// Same 8 by 13 by 3 shape as Research, so the same three indices address a discovery's
        /// name there and its description here. For example, Research[3,0,0] is "Laser Canon" and
        /// ResearchInfo[3,0,0] begins "Laser Canon:". As with Research, "" fills option slots that
        /// hold no text, and strings joined with + are compiled into one element per slot.
        /// </summary>
        public string[,,] ResearchInfo =
				{
				{
					{
						// Command
						"Anti Missile Rockets: Can only target missiles. They have a maximum range of " +
							"15 squares and will fire defensively against approaching missiles if not yet " +
							"fired in that turn. The chance to score a hit is 85% minus 5% per square distance",
						// Command
						"Reinforced Hull: Triples the structural integrity of a ship and provides more" +
							" protection for the ship's drive system, tripling the amount of damage" +
							" required to destroy it.",
						// Command
						"Fighter Bays: Allows a ship to carry short range fighters. They can carry two" +
							" beam weapon of the best type that can have the point defense modification, and" +
							" can fire it 4 times before returning to the launching ship.",
					},
					{   // Command
						"Automated Factories: Aid industry workers in their building of finished " +
							"products. Generates 5 production and increases the production each worker generates by +1.",
						// Command
						"Heavy Armor: Heavy armor negates armor piercing effects and reinforces the armor " +
							"of a ship, tripling the amount of damage the armor can absorb.",
						// Command
						"Planetary Missile Base: Contains 300 space of your best missiles, with unlimited ammo.",
					},
					{   // Command
						"Battle Pods increase the available space on a ship by 50%.",
						// Command
						"Survival Pods: Provide suspended animation facilities for legendary officers if" +
							" their ship is destroyed. At least one friendly ship must survive the combat" +
							" to rescue any surviving officers.",
						// Command
						"Troop Pods house additional detachments of space marines, doubling the number of marines" +
							" on board a ship. The additional marines can defend the ship or board enemy ships.",
					},
					{   // Command
						"Armor Barracks creates tank battalions. It has 2 units when built , and adds 1 unit every 10 turns," +
							" up to half the planet's population. Eliminates the morale penalty for dictatorships and feudal goverments. ",
						// Command
						"Fighter Garrison: Planetary base that houses 10-interceptors",
						// Command
						"Spaceport: Site for commercial transactions, increasing the money " +
							"generation of a colony by 50%.",
						},
						{   // Command
						"Battlestation: Heavily armed star base. with +4 parsec scanning range bonus. Adds " +
							"+10% to the offense of ships in combat around it. Replaces a star base.",
						// Command
						"Powered Armor: Provides troops with superior power and mobility by mechanically magnifying" +
							" their natural strength. Powered armor equipped troops have a +10 bonus to " +
							"their combat rating.",
						// Command
						"Robo Miners: Automate many difficult tasks, increasing the productivity of industrial" +
							" workers. Generates 10 production and increases the production each worker" +
							" produces by +2.",
						},
					{   // Command
						"Advanced Damage Control: Completely repairs ships between battles. Automatically" +
							" included on all ships after the technique is researched.",
						// Command
						"Assault Shuttles: Squadron of 4 shuttles used to move 1 unit of marines each from the" +
							" launching ship onto enemy ships. They take 3 hits to destroy, modified by your " +
							"best armor, and move at a speed of 6.",
						// Command
						"Fast Missile Racks allow a ship to fire two volleys of missiles in one turn. " +
							"The ship takes one full turn without firing missiles to reload.",
						},
					{   // Command
						"Battleoids: Giant robot fighting vehicles superior in power and mobility to conventional" +
							" tanks. They have a +10 bonus to their combat rating and take 3 hits to destroy.",
						// Command
						"Ground Batteries: Ground installation that contains 300 space units of heavy mount and point" +
							" defense versions of the best available beam weapons.",
						// Command
						"Titan Construction: The titan class of starship is gigantic in proportion to" +
							" other ships, and requires advanced engineering techniques to both construct and" +
							" integrate ship systems.",
						},
					{   // Command
						"Artificial Planet: A colony that has an asteroid field or gas giant within its" +
							" star system can create a complete artificial planet capable of supporting life.",
						// Command
						"Automated Repair Unit: Repairs a ship during combat, restoring 20% of the armor or" +
							" structure and 10 % of the ship's internal systems each turn during combat.",
						// Command
						"Recyclotron: Allows scrap material reuse, reducing construction costs. Every unit" +
							" of population generates +1 production. This increase does not count toward the" +
							" planetary pollution level.",
						},
					{   // Command
						"Bomber Bays: Short range ships carying a bomb that can be dropped on a planet or detonate" +
							" on a ship. They carry one bomb each of the best type available. They move in groups of" +
							" 4 at a speed of 10. ",
						// Command
						"Robotic Factory: Builds mechanical workers that add production dependent on a colony's" +
							" mineral resources 5,8, 10, 15 or 20",
						// Command
						"",
					},
					{   // Command
						"Deep Core Mining: Allows miners to build stable tunnels deep into a planet." +
							" Generates 15 production and increases the productivity of each worker by +3 production each.",
						// Command
						"Core Waste Dumps: Take man-made toxic/polluting agents and store them deep within" +
							" the surface of a planet, far below surface water supplies. Planetary pollution is" +
							" completely eliminated.",
						// Command
						"",
					},
					{   // Command
						"Advanced City Planning: Pre planned, organized colony design techniques. The" +
							" improvements in organization increases the maximum population that can live on all" +
							" planets owned by the empire by +5.",
						// Command
						"Heavy Fighter Bay: Allows ships to carry heavy fighters equipped with 2 of the best" +
							" point dedfense weapons and 2 of the best bombs available. They have 5 hits, modified" +
							" by your best armor, and move at speed 12.",
						// Command
						"Star Fortress: A large military orbital platform. Has a +6 parsec scan range bonus and" +
							" adds +20% to both the offense and defense of all ships in combat around it. Replaces" +
							" battlestations and star bases.",
						},
					{   // Command
						"Artemis System Net: Network of mines. Ships have a chance of damagebased on size: " +
							"frigate-20%, destroyer-30%, cruiser-40%, battleship-50%, titan-80%,Doomstar-100%." +
							" Damage is 100-500 points less shields.",
						// Command
						"Doom Star Construction: Mobile planetoid bases. They are the largest ships that can be built.",
						// Command
						"",
						},
					{   // Command
						"", "", "",
					},
				},
				{
					{	// Industry
						"Standard Fuel Tanks: Supplies suffcient energy to propel a ship 4 parsecs before" +
							" refueling.",
						// Industry
						"Nuclear Missile: Carries a high-yield nuclear warhead that inflicts 8 points of" +
							" damage. Modifications: MIRV, emission guidance,fast,heavily armored and ECCM.",
						// Industry
						"Titanium Armor: The standard armor of ships.",
					},
					// Industry
					{
						// Industry
						"Deuterium Fuel Tanks: Supplies sufficient energy to propel a ship 6 parsecs before" +
							" refueling.",
						// Industry
						"Tritanium Armor: Ships with this armor have twice the base structure and armor" +
							" points. The hit points of fighters are multiplied by 1.5. Adds +10 to ground" +
							" troop combat strengths",
						// Industry
						"",
					},
					// Industry
					{
						// Industry
						"Merculite Missile: Carries a powerful, chemically-based explosive warhead capable of" +
							" delivering 14 points of damage. Modifications: MIRV, emissions guidancance, fast" +
							" armored, and ECCM.",
						// Industry
						"Polution Preprocessor: Uses advanced chemicals to process factory waste. Only half of" +
							" the actual production of the planet used to calculate pollution.",
						// Industry
						"",
					},
					// Industry
					{
						// Industry
						"Atmospheric Renewer: Eliminates many dangerous particles from the atmosphere of a" +
							" planet. The amount of production is quartered before calculating pollution." +
							" Effects are cumulative with a pollution processor.",
						// Industry
						"Iridium Fuel Cells: Supplies suffcient energy to propel a ship 9 parsecs before" +
							" refueling.",
						// Industry
						"Pulson Missile: Carries a powerful high-energy pulse capable of delivering 20 points" +
							" of damage. Modifications: MIRV, emissions guidancance, fast armored, and ECCM.",
					},
					{
						// Industry
						"Microlite Construction uses microscopic nano-machines to construct buildings and ships" +
							" with less metal but with the same strngthand durability. Increases productivity" +
							" of all workers by +1 production.",
						// Industry
						"Nano Disassemblers: Microscopic nano-machines capable of breaking down environmental" +
							" contaminants. Doubles the number of production units a planet can produce before any" +
							" pollution is created.",
						// Industry
						"Zortrium Armor: Ships with this armor have 4 times the base structure and armor points." +
							" The hit points of fighters are multiplied by 2. Adds +15 to ground troop combat strengths",
					},
					{
						// Industry
						"Neutronium Armor: Ships with this armor have 6 times the base structure and armor points." +
							" The hit points of fighters are multiplied by 3. Adds +20 to ground troop combat strengths",
						// Industry
						"Uridium Fuel Cells: Supplies sufficient energy to propel a ship 12 parsecs before" +
							" refueling.",
						// Industry
						"Zeon Missile: Carries a powerful explosive warhead capable of delivering 30 points of" +
							" damage. Modifications: MIRV, emissions guidancance, fast armored, and ECCM.",
					},
					{
						// Industry
						"Adamantium Armor: Ships with this armor have 8 times the base structure and armor" +
							" points. The hit points of fighters are multiplied by 4. Adds +25 to ground troop combat strengths",
						// Industry
						"Thorium Fuel Cells: Advanced fuel system that self-regenerates, providing all ships" +
							" with an nearly unlimited supply and range.",
						// Industry
						"",
					},
					{
						// Industry
						"Artificial Star System: An expensive ship equipement available to ship classes like cruiser" +
							" and bigger which allows to create a new star system (if there is free space) when destructing the vessel.",
						// Industry
						"Planetary Armor : A metallic sphere that protects also buildings from being bombarded.",
						// Industry
						"",
						},
					{
						// Industry
						"Space Miners: cloaked space mines deployable in deep space",
						"", "",
					},
					{
						// Industry
						"Improved Thorium Cells: Advanced fuel system that self-regenerates, providing all ships" +
							" with an quite unlimited supply and range.",
						"", "",
					},
					{
						// Industry
						"Ultimate Thorium CellsI: Advanced fuel system that self-regenerates, providing all ships" +
							" with an nearly unlimited supply and range. ",
						"", "",
					},
					{
						// Industry
						"Chemistry III", "", "",
					},
					{
						// Industry
						"Chemistry IV", "", "",
					},
				},
				{
					{
						// Info
						"Electronic Computer: Directs a starship weapons' fire and is automatically equipped on" +
							" all ships, increasing chance to hit by 25%. This bonus is lost if the computer is" +
							" damaged or destroyed.",
						"", "",
					},
					{
						// Info
						"Dauntless Guidance System: Provides friend-or-foe recognition guidance to missiles and" +
							" torpedos. They will retarget the nearest enemy ship if their first target is" +
							" destroyed.",
						// Info
						"Optronic Computer: Directs a starship weapons' fire and is automatically equipped on" +
							" all ships, increasing chance to hit by 50%. This bonus is lost if the computer is" +
							" damaged or destroyed.",
						// Info
						"Research Laboratory: Houses state-of-the-art compute equipment, creating a superior" +
							" research environment. Generates 5 research points and increases the research each" +
							" scientist produces by +1.",
					},
					{
						// Info
						"Neural Scanner: With improved data processing methods, the pathways of the brain can be" +
							" mapped and analyzed. Provides a near perfect lie detector used by spies to elicit" +
							" information, adding +10 to all spy rolls.",
						// Info
						"Scout Lab: A computer assisted labaratory that generates an amount of research" +
							" dependent on ship size: 1,2,4,8,16 or 32. Also adds +10 per size class to" +
							" the attack roll of all ships in a fleet fighting space monsters or Antarans.",
						// Info
						"Security Stations automatically controls and monitors vital sections of ship," +
							" attacking intruders with computer controlled weapons. Adds +20 to the combat" +
							" rols of marines when defending against enemy boarders.",
					},
					{
						// Info
						"Holo Simulator: Capable of creating realistic 3-D images from holographic projections." +
							" Increases a planet's morale by +20%.",
						// Info
						"Planetary Supercomputer: Supplies researchers with a vast amount of information." +
							" Generates 10 research points and increases the research each scientist produces by +2.",
						// Info
						"Positronic Computer: Directs all ships beam weapons fire, adding a 75% to hit." +
							" This bonus is lost if the computer is damaged or destroyed.",
					},
					{
						// Info
						"Cyber-Security Link provides a direct mental link to computers , allowing spies to" +
							" circumvent many automated security systems. Adds +10 to all spy rolls.",
						// Info
						"Emissions Guidance System tracks the warp signature of a vehicle. If the missile" +
							" penetrates the shields, all damage is applied to the ships drive, bypassing any" +
							" armor. Requires 4 times the space and costs 4 times more than regular missiles.",
						// Info
						"Rangemaster Unit corrects long-range inaccuracies, the actual range is divided by" +
							" three for purposes of to-hit bonuses only.",
					},
					{
						// Info
						"Autolab: A completely automated research facility. Generates 30 research points.",
						// Info
						"Cybertronic Computer: Learns and adapts using a neural net similar to the biological brain." +
							" Equipped on all ships it adds a 100% chance to hit with beam weapons. Attack bonus are" +
							" eliminated if the computer is damaged or destroyed.",
						// Info
						"Structural Analyzer links to the ship's weapons array to more choose target's weak armor" +
							" points. All damage that penetrates the target's shields is doubled.",
					},
					{
						// Info
						"Android Farmers: Mechanical Workers with a +3 food production bonus. Require 1 production" +
							" unit per turn instead of food. They are unaffected by morale, receive no racial bonuses" +
							", and generate no income.",
						// Info
						"Android Scientists:  Mechanical Workers that generate 3 research points. Require 1 production" +
							" unit per turn instead of food. They are unaffected by morale, receive no racial bonuses" +
							", and generate no income.",
						// Info
						"Android Workers: Mechanical Workers with a +3 production bonus. Require 1 production unit per" +
							" turn instead of food. They are unaffected by morale, receive no racial bonuses" +
							", and generate no income.",
					},
					{
						// Info
						"Galactic Cybernet: Nearly instantaneous galaxy-wide communications, allowing quick exchange" +
							" of information and ideas. The cybernet generates 15 research points and each scientist" +
							" generates +3 research.",
						// Info
						"Virtual Reality Network: Creates a galaxy wide cyberspace connection which individuals can" +
							" tap into to experience alternate realities. Increases morale +20% throughout your entire empire.",
						// Info
						"",
					},
					{
						// Info
						"Achilles Targeting Unit: Triples the chance of striking an enemy's weapon and shield systems" +
							" and completlely bypasses the target ship's armor.",
						// Info
						"Molecular Computer:  Directs a starship weapons' fire and is automatically equipped on all" +
							" ships, increasing chance to hit by 125%. If the computer is destroyed, the ship is loosing the bonus.",
						// Info
						"Pleasure Dome: The ultimate in virtual holographic entertainment, creating completly immersive" +
							" entertainment environments. It increases morale by 30% and is cumulative with holo simulator.",
					},
					{
						// Info
						"Astromech Droid: mechanical repair unit used also as a copilot in battle",
						"", "",
					},
					{
						// Info
						"Computer I", "", "",
					},
					{
						// Info
						"Computer II", "", "",
					},
					{
						// Info
						"Computer III", "", "",
					},
				},
				{
					{
						// Military
						"Laser Canon: Highly focused, coherent beams of light which deliver 1-4 points of damage." +
							" Modifications: autofire armor piercing,heavy mount,continuous,point defense, no" +
							" range dissipation.",
						// Military
						"Laser Rifle: A hand-held weapon that increases the combat rating of militia," +
							" troops and armor by +5. The bonus is not cumulative with other rifles",
						// Military
						"Space Scanner: Detects enemy ships.Base detection range is 1 parsec. Ships in transit" +
							" can be detectet 1 parsec further per class of ship",
					},
					{
						// Military
						"Fusion Beam: Projects a tetrium stream of charged particles, inflicting 2-6 point of" +
							" damage Modifications: heavy mount, continuous, point defense, enveloping",
						// Military
						"Fusion Rifle: A powerful hand-held rifle that increases the combat rating of militia," +
							" troops and armor by +10. The bonus is not cumulative with other rifles",
						// Military
						"",
					},
					{
						// Military
						"Battle Scanner: Increases a ships' chance to hit with beam weapons by 50%." +
							" Adds +2 parsecs to galactic scanning range.",
						// Military
						"Tachyon Communications: Integrated into star bases, battlestations and star fortresses." +
							" Emits signals which penetrate hyperspace. Increases the command points" +
							" of these bases by +1.",
						// Military
						"Tachyon Scanner: Detect enemy ships. Has a base detection range of 3 parsecs." +
							" Tachyon scanners reduce enemy ship's missile evasion by -20.",
					},
					{
						// Military
						"Neutron Blaster: Fires an intense beam of lethal radiation. Inflicts 3-12 points" +
							" of damage to shields. Any damaga that penetrate the shields kills 1 marine unit" +
							" for every 5 points of internal damage. Modifications: heavy mount, continuous",
						// Military
						"Neutron Scanner: Detect enemy ships. Has a base detection range of 5 parsecs." +
							" Neutron scanners reduce enemy ship's missile evasion by -40.",
						// Military
						"",
					},
					{
						// Military
						"Graviton Beam: Gravitic waves that tear a target apart. Inflicts 3-15 points" +
							" of damage. Any damage penetrating the ship's shields inflicts extra" +
							" structural damage. Modifications: heavy mount, continuous.",
						// Military
						"Planetary Gravity Genrator: Creates artificial gravity to normalize a planet to" +
							" standard gravity limits. Gravity generators eliminate the negative effects of" +
							" low and heavy gravity fields.     ",
						// Military
						"Tractor Beam: It requires 1 tractor beam per size class of target ship to completly" +
							" stop the target. Ships not heldcompletely lose a portion of movement. Motionless" +
							" ships ccan be boarded and are easy targets to hit.",
					},
					{
						// Military
						"Jump Gate forms a controlled wormhole between two points, increasing the speed of" +
							" ships moving through it by 3 parsecs a turn. Once discovered, all colonies will" +
							" automatically be equipped with one.",
						// Military
						"Sub-Space Communications: Integrated into star bases, battlestations and star fortresses." +
							" Increases the command points of these bases by +2.",
						// Military
						"",
					},
					{
						// Military
						"Multi-Phased Shields: Allows ships to rapidly change the frequency of their" +
							" shields, increasing the maximum strength by 50%.",
						// Military
						"Phasor: Fires a trans-warp beam of phased energy that actially exists in several" +
							" dimensions simultaneously, inflicting 5-20 points of damage. Modifications: autofire,continuous," +
							" heavy mount, point defense, shield piercing.",
						// Military
						"Phasor Rifle: A hand-held rifle that can almost desintigrate an opponent with one" +
							" blast, increasing the combat rating of militia, troops and armor by +20." +
							" The bonus is not cumulative with other rifles",
					},
					{
						// Military
						"Plasma Cannon: Fires a blast of plasma energy inflicting 6-30 points of damage to all" +
							" 4 shields of the target. Only focus well over a short range, doubling all" +
							" range penalties. Modifications: heavy mount and continuous fire.",
						// Military
						"Plasma Rifle: the most powerful held weapon, increasing the combat rating" +
							" of militia, troops and armor by +30. The bonus is not cumulative with other rifles",
						// Military
						"Plasma Web: An energy web that envelopes a target within a 15 square range." +
							" Inflicts 5-25 points of damage per turn. This damage persists," +
							" dissipating at a range of 5 points per turn.",
					},
					{
						// Military
						"Dimensional Portal: Allows ships to cross into the dimension of the antaran" +
							" home world.",
						// Military
						"Disrupter Cannon: Fires intense bolts of energy that inflict 40 points of" +
							" damage. Damage from disrupter bolts is not reduced by range. Modifications: autofire, heavy mount.",
						// Military
						"",
					},
					{
						// Military
						"Hyperspace Communications: Allows you to communicate with any ship already in" +
							" hyperspace so you can change its destination. Increases the command points of" +
							" star bases, battlestations and star fortresses by +3.",
						// Military
						"Mauler Device: Fires a bolt of pure energy that always hits. Inflicts 100 points" +
							" of damage, but with double the range penalties for dissipation. Modifications: heavy mount",
						// Military
						"Sensors: Detect enemy ships. Has a base detection range of 8 parsecs. " +
							"Sensors reduce enemy ship's missile evasion by -70.",
					},
					{
						// Military
						"Star Gate allows instantaneous movement between any of the your colonies." +
							" All colonies are automatically equipped with one once the technology is" +
							" researched.",
						// Military
						"Stellar Converter: A plasma cannon that can be mounted on a ship or a planet." +
							" Automatically inflicts 400 hits to all shields of any ship, regardless of" +
							" range and defense. Completely destroys a planet when used for orbital bombardment.",
						// Military
						"Time Warp Facilitator allows a ship to shift in and out of the time-space" +
							" continuum, enabling it to fire twice as fast as normal.",
					},
					{
						// Military
						"Planetoid: Mobile artificial planets designed to destroy cosmic objects.",
						// Military
						"",
						"",
					},
					{
						// Military
						"Physics II", "", ""
					},
				},
				{
					{
						// Propulsion
						"Freighters: A group of ships to transport food or colonists as needed between worlds." +
							" Each fleet contains 5 freighters. The fleet can transport 5 food units or one population" +
							" unit per turn. ",
						// Propulsion
						"Nuclear Bomb: A high-yield orbital bombardment device engineered to destroy ground forces" +
							" and colony installations, inflicting 3-12 points of damage.",
						// Propulsion
						"Nuclear Drive: Capable of moving a ship 1 parsecs per turn. This is the first ship" +
							" drive that makes interstellar travel possible.",
					},
					{
						// Propulsion
						"Colony Ship: Capable of creating a colony in a distant system. Will not engange in combat" +
							" and will be destroyed when attacked if not escorted by a military ship.",
						// Propulsion
						"Outpost Ship: Capable of creating an outpost on any uninhabitable planet. Outposts" +
							" function like a colony, except no population units may be moved there. Outposts" +
							" ships are unarmed and will be destroyed if not excorted by military ships.",
						// Propulsion
						"Transport: Tropp carries for landing 4 marine units on a planet. They do not engage in combat" +
							" and will be destroyed when attacked if not escorted by military ships. Once used they are" +
							" dismantled. Can only be built on planets with marine barracks.",
					},
					{
						// Propulsion
						"Augmented Engines: Increases ship's combat speed by +5.",
						// Propulsion
						"Fusion Bomb: A high-yield orbital bombardment device engineered to destroy ground forces" +
							" and colony installations, inflicting 4-24 points of damage.",
						// Propulsion
						"Fusion Drive: Capable of faster than light travel, moving a ship 2 parsecs a turn." +
							" All new ship drives are automatically upgraded when this technology is discovered.",
					},
					{
						// Propulsion
						"Ion Drive: Capable of moving a ship 3 parsecs a turn." +
							" All new ship drives are automatically upgraded when this technology is discovered.",
						// Propulsion
						"Ion Pulse Cannon: Fires a particle wave that overloads ships' systems and inflicts 2-10" +
							" points of damage, bypassing all armor. Comletely ineffective against monsters and" +
							" antaran ships. Modifications: autofire and continues",
						// Propulsion
						"Shield Capacitors: Increases the recharge rate of ship shields by 70%" +
							" of their maximum stength.",
					},
					{
						// Propulsion
						"Anti-Matter Bomb: A high-yield orbital bombardment device engineered to destroy ground forces" +
							" and colony installations, inflicting 5-40 points of damage.",
						// Propulsion
						"Anti-Matter Drive: Capable of moving a ship 4 parsecs a turn." +
							" All new ship drives are automatically upgraded when this technology is discovered.",
						// Propulsion
						"Anti-Matter Torpedos: These torpedos are balls of antimatter that explode on contact." +
							" They travel at a speed of 20 and inflict 25 points of damage and fire every other turn. Modifications:" +
							" overloaded,enveloping and ECCM.",
					},
					{
						// Propulsion
						"Food Replicators: Alter the molecular structure of inorganic material to create edible" +
							" food. Having a facility in a colony allows you to convert 2 units of production (energy)" +
							" into 1 unit of food as needed by the colony.",
						// Propulsion
						"Transporters allow a ship to move marines to an enemy ship at a range of 12" +
							" squares, Can also be used to drop bombs on planets up to 12 squares away.",
						// Propulsion
						"",
					},
					{
						// Propulsion
						"Energy Absorber: One quarter of all damage inflicted on a ship is instead stored in" +
							" the energy absorber. The ship must fire this stored energy at an enemy" +
							" ship in the next turn or it is lost.",
						// Propulsion
						"High Energy Focus: Allows a ship to channel the fire of its weapons more efficiently," +
							" increasing damage by 50% over base regardless of range. It does not improve the" +
							" chances of hitting distant targets.",
						// Propulsion
						"Megafluxers: Conduct and magnify energy transmission in less space, giving a ship more" +
							" spacefor equpment. Increases the amount of equipment it can carry by +25%." +
							" Megafluxers are used automatically on all ships once aquired.",
					},
					{
						// Propulsion
						"Hyper Drive: Capable of moving a ship 6 parsecs a turn." +
							" All new ship drives are automatically upgraded when this technology is discovered.",
						// Propulsion
						"Hyper-X Capacitors allow ship beam weapons to fire at a +50% range.",
						// Propulsion
						"Proton Torpedos: Energy projectiles traveling at trans-warp speed, striking their target" +
							" the turn they are fired. They inflict 40 points of damage and fire every other turn," +
							" with a max range of 24 squares. Modifications: overloaded," +
							"enveloping and ECCM.",
					},
					{
						// Propulsion
						"Interphased Drive: Capable of moving a ship 8 parsecs a turn." +
							" All new ship drives are automatically upgraded when this technology is discovered.",
						// Propulsion
						"Neutronium Bomb: A high-yield orbital bombardment device engineered to destroy ground" +
							" forces and colony installations, inflicting 10-60 points of damage.",
						// Propulsion
						"Plasma Torpedos: Plasma warhead capable of 120 points of damage. Travels at a combat speed of 24," +
							" losing 5 points of strength for each square traveled  and firing every other turn." +
							" Modifications: overloaded,enveloping, ECCM, no range dissipation.",
					},
					{
						// Propulsion
						"Anti-Matter Cloud: Mobile cosmic object designed to destroy artificial planetoids." +
							" Every collision with matter weakens the cloud by 25%.",
						"", "",
					},
					{
						// Propulsion
						"Power II", "", ""
					},
					{
						// Propulsion
						"Power III", "", ""
					},
					{
						// Propulsion
						"Power IV", "", ""
					},
				},
				{ // Special
					{
						// Special
						"Space Academy: Trains ship crews, adding 1 to their starting level." +
							" Ships stationed in the system gain 2 experience each turn.",
						"", "",
					},
					{
						// Special
						"Alien Management Center: Provides better control of occupied alien populations," +
							" adds +1 diplomatic point for every assimilated alien.",
						// Special
						"Xeno Psychology: Focuses on the motivations of other races in an attempt to" +
							" form deals that are more appealing. The effect is to add +10 diplomatic points" +
							" to every opponent.",
						"",
					},
					{
						// Special
						"Planetary Stock Exchange: Increases the revenues earned on a planet by 100% ",
						"", "",
					},
					{
						// Special
						"Astro University: Using the most advanced teaching methods available effiency" +
							" of farmers, workers and scientists is increased. Each receives a +1 bonus",
						"", "",
					},
					{
						// Special
						"Advanced Government", "", "",
					},
					{
						// Special
						"Galactic Currency Exchange: Eliminates the need for hard currency," +
							"replacing it with instantaneous electronic exchanges. Increasing the money generated by" +
							" all colonies by 50%.",
						"", "",
					},
					{
						// Special
						"Lensmen supported with lens from an high level alien race making them available" +
							" to do to do Superior space tasks.",
						"", "",
					},
					{
						// Special
						"Lensmen II: Generation II Planetary Lensman", "", "",
					},
					{
						// Special
						"Lensmen III: Generation III Ultimate Spacefarer Lensman", "", "",
					},
					{
						// Special
						"Morphogenetic Field makes the telepathic abilities available", "", "",
					},
					{
						// Special
						"Galactic Lore:  Reveals the location and characteristics of every planet in" +
							" the galaxy", "", "",
					},
					{
						// Special
						"Sociology I", "", "",
					},
					{
						// Special
						"Sociology II", "", "",
					},
				},
				{   // Weapons
					{
						// Weapons
						"Biospheres: Enables a colony to better control environmental conditions, allowing" +
							" colonization of the more intolerable areas of the planet." +
							" Maximum planetary population is increased by +2.",
						// Weapons
						"Hydroponic Farms: An automated, sealed environment in which food can be grown" +
							" , even on lifeless worlds. It increases the food output of a world by +2 food,",
						// Weapons
						"",
					},
					{
						// Weapons
						"Cloning Center: Allows doctors to replace failing or damaged organs," +
							" increasing the population growth by +100K each turn as long as the current population is below the planetary maximum.",
						// Weapons
						"Death Spores. Engineered viruses that attack organic lifeforms, Introduced by orbital bombardment," +
							" each launch has a 10% chance to kill one million colonosts. Use of" +
							" biological weapons incurs a major diplomatic penalty with all other races.",
						// Weapons
						"Soil Enrichment: Using nano-machines, planetary soil can be moleculary enriched and" +
							" fertilized, increasing the food a farmer can harvest by +1. Soil enrichment will not work in barren, radiated and toxic planets",
					},
					{
						// Weapons
						"Microbiotics:Microorganisms used to create drugs. Increases the population growth rate" +
							" of all planets by +25% and halves the percentage chance" +
							" for death spores and bio-terminators to kill colonists.",
						// Weapons
						"Telepathic Training: Develops the talent of naturally telepathic members of your" +
							" race. Enables you to form a more effective police force. Adds 5% to all" +
							" spying rolls.",
						// Weapons
						"",
					},
					{
						// Weapons
						"Terraforming: Makes a planet more hospitable. Barren becomes desert or tundra, deserts become arid, tundras become swamp, oceans," +
							" swamps and arid become terran." +
							" Each use on a planet increases cost by 250.",
						// Weapons
						"", "",
					},
					{
						// Weapons
						"Subterran Farms: An underground cavern system of automated farms. Increases the food" +
							" output of a planet by +4.",
						// Weapons
						"Weather Control System: Modifies a planet's weather patterns to create a more" +
							" stable farming environment. Food production is increased by +2 per farmer.",
						// Weapons
						"",
					},
					{
						// Weapons
						"Heightened Intelligence: Through genetic engineering, the average intelligence of the" +
							" entire race is substantially improved, increasing the research of all scientists by +1.",
						// Weapons
						"Psionics: Allows you to create psychic beings of immense" +
							" power. Spying bonuses are raised by +10%.Morale on all planets is increased by 10%" +
							" for dictatorship and imperium government.",
						// Weapons
						"",
					},
					{
						// Weapons
						"Bio-Terminator. The most advanced biochemical weapon ever devised," +
							" with a 20% chance of killing one million colonists, Use of" +
							" biological weapons incurs a major diplomatic penalty with all other races. ",
						// Weapons
						"Universal Antidote: Reduces the power of biological weapons by 50%.",
						// Weapons
						"",
					},
					{
						// Weapons
						"Biomorphic Fungi; Edible plants that grow anywhere, increasing the food" +
							" output of all planets by +1 food per farmer, including worlds with 0 food output.",
						// Weapons
						"Evolutionary Mutation increases the mystic abilities giving your pilots a slight look" +
							" into future adding +40 to their offense and +50 to their defense.",
						// Weapons
						"Gaya Transformation creates an environment suited to both plant and animal growth by introducing" +
							" genetically-engineered micoorganisms into the world. Can only be applied to terran environments.",
					},
					{
						// Weapons
						"Space Eel Mutation: Artificial space creatures which automatically attack any enemy.",
						"", "",
					},
					{
						// Weapons
						"Space Crystal Mutation: Artificial space creatures which automatically attack any enemy.",
						"", "",
					},
					{
						// Weapons
						"Space Amoebea Mutation: Artificial space creatures which automatically attack any enemy.",
						"", "",
					},
					{
						// Weapons
						"Space Hydra Mutation: Artificial space creatures which automatically attack any enemy.",
						"", "",
					},
					{
						// Weapons
						"Space Dragon Mutation: Artificial space creatures which automatically attack any enemy.",
						"", "",
					},
				},
				{
					{
						// Computer
						"Class I Shield: Protects ships from physical and energy attacks. Absorbs" +
							" up to 5 times the ship's size in damage before failing, with each" +
							" attack reduced by 1 point of damage. Regenerates 30% per combat turn.",
						// Computer
						"Ecm Jammer: Creates a magnetic pulse jamming both weapon tracking systems and" +
							" missile guidancance units, adding +70% to the ships's missile evasion.",
						// Computer
						"Mass Driver: A rail gun firing a hyper-velocity projectile. Inflicts 6" +
							" points of damage. Damage is not reduced by range. Modifications: autofire," +
							"armor piercing, heavy mount, point defense.",
					},
					{
						// Computer
						"Anti-Grav Harness: Allows ground troops and armor to fly, increasing" +
							" their mobility and defense. Adds +10 to their ground combat rating.",
						// Computer
						"Gyro Destabilizer: Creates a sudden rift in a ship's subspace field." +
							" Weakens the inertial controls of the ship, spinning it in random" +
							" directions, inflicting 1-4 points of structural damage times the" +
							" ships size class. Range is 15 squares.",
						// Computer
						"Inertial Stabilizer: Creates a partial warp field that can operate in" +
							" normal space. It vastly improves the ships's mobility and makes" +
							" it harder to target, adding +50 to ships's beam defense and halving" +
							" movement cost for turning.",
					},
					{
						// Computer
						"Class III Shield: Protects ships from physical and energy attacks. Absorbs" +
							" up to 15 times the ship's size in damage before failing, with each" +
							" attack reduced by 3 point of damage. Regenerates 30% per combat turn.",
						// Computer
						"Planetary Radiation Shield: Reduces solar and cosmic bombardment so lifeforms" +
							" can comfortably move about the surface. Radiated climates become Barren." +
							" Reduces damage against a planet by 5 points.",
						// Computer
						"Warp Dissipater: Creates a warp destabilizing field around the Ship." +
							" Generates a field 1 parsecs in radius that slows all enemy movement to" +
							" 1 parsec a turn.",
					},
					{
						// Computer
						"Personal Shield: Deflects physical and energy attacks," +
							" increasing the combat rating of militia, troops and armor by +20.",
						// Computer
						"Stealth Field: Reduces the gravity emissions from FTL drives. Ships equipped" +
							" with stealth fields can not be detected at any range on the main screen.",
						// Computer
						"Stealth Suit renders a person virtually invisible, blending the wearer into the" +
							" background. Adds +10 to all spy rolls.",
					},
					{
						// Computer
						"Lightning Field: Surrounds a ship in a powerful energized field capable of overloading" +
							" the targeting system of any missile, torpedo or fighter. Has a 50% chancee of destroying" +
							" these weapons before they damagae the ship.",
						// Computer
						"Pulsar: When fired, causes violent vibrations in ships, missiles and fighters" +
							" adjacent to the equipped ships. Inflicts 2-24 points of damage per size class" +
							" of the ship damaged.",
						// Computer
						"Warp Interdictor: Creates a warp destabilizing field around the star" +
							" system in which it is built. Generates a field 2 parsecs in radius that slows all" +
							" enemy movement to 1 parsec a turn.",
					},
					{
						// Computer
						"Class V Shield: Protects ships from physical and energy attacks. Absorbs" +
							" up to 25 times the ship's size in damage before failing, with each" +
							" attack reduced by 5 point of damage. Regenerates 30% per combat turn.",
						// Computer
						"Gauss Cannon: An extremly powerful linear accerator which inflicts 18" +
							" points of damage regardless of range. Modifications: autofire, armor piercing, heavy mount",
						// Computer
						"Multi-Wave Ecm Jammer: Jamming frequencies across the entire spectrum this" +
							" device adds +100 to the ships's missile evasion rating.",
					},
					{
						// Computer
						"Cloaking Device: Completely hides a ship from long range scans." +
							" In combat, it adds +40 to the ship's beam defense and missiles" +
							" have a 25% chance to miss.",
						// Computer
						"Hard Shields: Reduces the damage of any attack by an additional 3 points." +
							" Allows operation of all shields in nebula and prevents the use of enemy" +
							" transporters even after shields have been dropped." +
							" Immune to shield-piercing weapons.",
						// Computer
						"Stasis Field: Places target in suspended animation. It cannot fire," +
							" recharge weapons or cloak until 3 turns.",
					},
					{
						// Computer
						"Class VII Shield: Protects ships from physical and energy attacks. Absorbs" +
							" up to 35 times the ship's size in damage before failing, with each" +
							" attack reduced by 7 point of damage. Regenerates 30% per combat turn.",
						// Computer
						"Planetary Flux Shield: Seals planet in an energy field. Converts Radiated climates" +
							" into Barren. Reduces damage against a planet by 10 points." +
							" It replaces any planetary radiation shield already built.",
						// Computer
						"Wide Area Jammer: Adds +130 to a ship's missile evasion rating, adds +70 to" +
							" the missile evasion of other ships in the fleet. The fleets bonus is not" +
							" cumulative with any missile evasion bonus given by other jammers.",
					},
					{
						// Computer
						"Displacement Device: All weapons targeted against an equipped ship have a" +
							" 30% chance of missing completely, regardless of any other considerations.",
						// Computer
						"Inertial Nullifier: Creates a warp field that can operate in normal space." +
							" Increases ship mobility and makes it harder to target, Adds +100 to" +
							" the ships's beam defense, and allows it to change direction withou movement cost.",
						// Computer
						"Sub Space Teleporter: Allows a ship to execute a hyperspace jump of up to" +
							" 20 squares. The jump does not change the ship's direction, it must" +
							" rotate normally to change facing.",
					},
					{
						// Computer
						"Class X Shield: Protects ships from physical and energy attacks. Absorbs" +
							" up to 50 times the ship's size in damage before failing, with each" +
							" attack reduced by 10 point of damage. Regenerates 30% per combat turn.",
						// Computer
						"Phasing Cloak:  Allows a ship to temperorarily enter another dimension instead" +
							" of just visually dissapearing. While cloaked the ship cannot be detected" +
							" or attacked. Can only function for 10 turns, after which it will act like" +
							" an ordinary cloaking device.",
						// Computer
						"Planetary Barrier Shield:  Seals planet in an energy field. Converts Radiated" +
							" climates into Barren. Reduces damage against a planet by 20 points. Ground" +
							" troops and biological weapons can not pass.",
					},
					{
						// Computer
						"Mind Shield: isolates the planet against telepathic influences even if the star base is fallen.",
						"", "",
					},
					{
						// Computer
						"Fields II", "", ""
					},
					{

						// Computer
						"Fields III", "", ""
					},
				},
			};

        // /////////////////////////////////////////////////////////////////////////

        public System.Drawing.Point Pos = new System.Drawing.Point(0, 0);
        private ArrayList B = new ArrayList();
        /// <summary>
        /// MAXX and MAXY are mutable fields, but gameBoard below is sized with the literal 128, not
        /// with these fields. Changing MAXX or MAXY does not resize the board, and indices from 0
        /// to 127 are the only ones the array accepts.
        /// </summary>
        public int MAXX = 128;
        public int MAXY = 128;
        /// <summary>
        /// 128 times 128 gives 16384 cells. The array is allocated here, but each cell holds its
        /// type's default value until code fills it.
        /// </summary>
        public TileLocation[,] gameBoard = new TileLocation[128, 128]; 	// (Need for earlier maprework)
        /// <summary>
        /// Starts as the text "Lobby". Any comparison against it must use exactly this spelling and
        /// case, since ordinary string equality in C# is case-sensitive.
        /// </summary>
        public string CreationsState = "Lobby";
        /// <summary>
        /// A separate version label from VERSION and VersionText, not derived from either.
        /// </summary>
        public string TribesVersion = "SpacesTribes V1XX";
        public UniverseStruct Universe = new UniverseStruct();
        /// <summary>
        /// NewsCtrMax is 20 while NewsHideCtr has 16 slots. The two numbers are unrelated sizes,
        /// and NewsHideCtr starts all zero.
        /// </summary>
        public int NewsCtrMax = 20;
        /// <summary>
        /// AntaranAttackMax and AntaranFirstIcon are mutable ints with fixed starting values.
        /// AntaranAttackDelay has no initializer and starts at 0.
        /// </summary>
        public int AntaranAttackMax = 50;
        public int AntaranFirstIcon = 993;
        public int AntaranAttackDelay;
        /// <summary>
        /// SubSpaceTime starts at 20, the same as NewsCtrMax and SpaceStorms, though they are
        /// separate fields.
        /// </summary>
        public int SubSpaceTime = 20;
        public int[] NewsHideCtr = new int[16];
        /// <summary>
        /// Starts at -1, which no array index can take, so it shows that no rank has been assigned
        /// yet.
        /// </summary>
        public int HallOfFameRank = -1;
        /// <summary>
        /// Fleets starts at 2 and SpaceStorms at 20. SmoothOld uses the -1 marker, so its first
        /// real value always differs from it.
        /// </summary>
        public int Fleets = 2;
        public int SpaceStorms = 20;
        public int SmoothOld = -1;

        /// <summary>
        /// By the time this body runs, every field initializer in this class has already run, so
        /// all tables, lists, the ToolTip and the Random instance exist before InitializeComponent
        /// builds the controls. Creating a second ClientGUI1 repeats all of that and gives the new
        /// form its own copies.
        /// </summary>
        public ClientGUI1() {
            // Required for Windows Form Designer support
            InitializeComponent();
            // The wheel handler is attached after InitializeComponent, so it is bound to the fully
            // built form. Each construction adds exactly one subscription. Because the form both
            // raises the event and handles it, the subscription does not keep the form alive on
            // its own.
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnWindow_MouseWheel);
            C = this;
        }
    }
}
