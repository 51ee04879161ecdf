/*
 * Builds the leader roster. Each leader is created with an object initializer and appended to L,
 * so the order of the Add calls fixes its index. A second pass then walks L by index. For each
 * entry it stamps Animation from the position, calls LevelLeader with that index once per Rank
 * step, and, when DETAIL is above zero, reports the index, the LeaderRank text for the entry's Typ
 * and Rank, and the full name. The list index is the shared key between L, Animation and
 * LevelLeader, and a final Report gives the size of L.
 */
using System;
using System.Windows.Forms;

namespace Tribes
{
	public partial class ClientGUI1 : Form
	{
		/// <summary>
		/// Appends to L without clearing it first. The second pass then runs over every entry of L,
		/// not only the ones added here. A second call would therefore add the whole roster again
		/// and run LevelLeader again for entries already processed. L must already exist, and
		/// LeaderRank must accept every Typ/Rank pair used below.
		/// </summary>
		public void InitLeader()
		{
			// This first record sets many members explicitly, including zeros and false flags.
			// Most later records set only the members they need and leave the rest at LeaderTyp's
			// defaults. As the first Add it sits at index 0, so the pass below gives it Animation
			// 17. Its Rank of 0 means LevelLeader is never called for it.
			ClientGUI1.LeaderTyp item = new ClientGUI1.LeaderTyp()
			{
				Name = "R2D2",
				Name2 = " the Astromech droid",
				Typ = 1,
				Costs = 0,
				Maintenance = 0,
				TrNr = 0,
				TcPeNr = 0,
				Rank = 0,
				bHired = false,
				bVisible = false,
				Navigator = 1,
				Engineer = 1
			};
			// Every Add appends at the end, so the position in this sequence becomes the index
			// that the loop at the bottom uses for Animation, for LevelLeader and for the reported
			// number.
			this.L.Add(item);
			// No Rank is set here or in the next several records. For these, the count of
			// LevelLeader calls comes from LeaderTyp's default for Rank rather than from a value
			// written in this method.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Draxx",
				Typ = 0,
				Name2 = " the Spy Master",
				Costs = 100,
				Maintenance = 1,
				Assasin = 3,
				SpyMaster = 3,
				Assasin2 = 3,
				SpyMaster2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Emo",
				Typ = 0,
				Name2 = " the Science Leader",
				Costs = 30,
				Maintenance = 1,
				ScienceLeader = 10,
				ScienceLeader2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Galis",
				Typ = 0,
				Name2 = " the Financial Leader",
				Costs = 50,
				Maintenance = 1,
				FinancialLeader = 10,
				FinancialLeader2 = 10
			};
			this.L.Add(item);
			// First record with an explicit Rank above zero. It is the fifth Add (index 4), so the
			// pass below sets its Animation to 4 + 17 = 21 and calls LevelLeader(4) once.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tyranous",
				Typ = 1,
				Rank = 1,
				Name2 = " the Sakkra Armsman",
				Costs = 200,
				Maintenance = 2,
				Security = 2,
				Weaponry = 5,
				Commando = 2,
				Security2 = 2,
				Weaponry2 = 5,
				Commando2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Houri",
				Typ = 0,
				Name2 = " the Environmentalist",
				Costs = 40,
				Maintenance = 1,
				Enviromentalist = 15,
				Enviromentalist2 = 15
			};
			this.L.Add(item);
			// The paired members do not always match: Megawealth is 10 while Megawealth2 is 0. No
			// rule in this method keeps a value and its 2-suffixed twin equal, so each pair must
			// be set deliberately when a record is edited.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Lydon",
				Typ = 0,
				Name2 = " the Noble",
				Costs = 80,
				Maintenance = 0,
				Diplomat = 10,
				Famous = 60,
				Megawealth = 10,
				Diplomat2 = 10,
				Famous2 = 60,
				Megawealth2 = 0
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Urro",
				Typ = 0,
				Name2 = " the Ikarian Doctor",
				Costs = 60,
				Maintenance = 1,
				Medicine = 15,
				Researcher = 5,
				Medicine2 = 15,
				Researcher2 = 5
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Yota",
				Typ = 0,
				Name2 = " the Elder Sensei",
				Costs = 30,
				Maintenance = 1,
				Instructor = 1,
				Famous = 90,
				Instructor2 = 1,
				Famous2 = 90
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Crassis",
				Typ = 0,
				Name2 = " the Labour Leader",
				Costs = 30,
				Maintenance = 1,
				LaborLeader = 10,
				LaborLeader2 = 10
			};
			this.L.Add(item);
			// Sets Navigator2 without setting Navigator, so the two members of a pair are also
			// independent in which one is present.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Ruola",
				Typ = 1,
				Name2 = " the Weapons Officer",
				Costs = 30,
				Maintenance = 1,
				Weaponry = 5,
				Weaponry2 = 5,
				Navigator2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Altos",
				Typ = 1,
				Name2 = " the Alkari Pilot",
				Costs = 120,
				Maintenance = 2,
				FighterPilot = 5,
				Helmsman = 7,
				Navigator = 1,
				FighterPilot2 = 5,
				Helmsman2 = 7,
				Navigator2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Gizmo",
				Typ = 1,
				Name2 = " the Gadgeteer",
				Costs = 0,
				Maintenance = 1,
				Engineer = 2,
				Researcher = 5,
				Engineer2 = 2,
				Researcher2 = 5
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Garron",
				Typ = 0,
				Name2 = " the Ambassador",
				Costs = 0,
				Maintenance = 0,
				Diplomat = 15,
				Famous = 60,
				Megawealth = 10,
				Diplomat2 = 15,
				Famous2 = 60,
				Megawealth2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Cearn",
				Typ = 1,
				Rank = 1,
				Name2 = " the Tulosian Mercenary",
				Costs = 240,
				Maintenance = 3,
				Helmsman = 5,
				Navigator = 1,
				Ordnance = 5,
				Security = 2,
				Weaponry = 5,
				Helmsman2 = 5,
				Navigator2 = 1,
				Ordnance2 = 5,
				Security2 = 2,
				Weaponry2 = 5
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Cyr",
				Typ = 1,
				Rank = 0,
				Name2 = " the Fighter Pilot",
				Costs = 60,
				Maintenance = 1,
				FighterPilot = 10,
				FighterPilot2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Diablo",
				Typ = 1,
				Rank = 1,
				Name2 = " the Cyber Marauder",
				Costs = 280,
				Maintenance = 3,
				Ordnance = 5,
				Weaponry = 5,
				Assasin = 2,
				Commando = 2,
				SpyMaster = 2,
				Ordnance2 = 5,
				Weaponry2 = 5,
				Assasin2 = 2,
				Commando2 = 2,
				SpyMaster2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Grak",
				Typ = 1,
				Rank = 1,
				Name2 = " the Bulrathi Commando",
				Costs = 220,
				Maintenance = 3,
				Security = 2,
				Commando = 3,
				Famous = 60,
				Operations = 2,
				Security2 = 2,
				Commando2 = 3,
				Famous2 = 60,
				Operations2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Nhagg",
				Typ = 1,
				Rank = 1,
				Name2 = " the Armsmaster",
				Costs = 300,
				Maintenance = 3,
				Ordnance = 7,
				Weaponry = 5,
				Commando = 3,
				Ordnance2 = 7,
				Weaponry2 = 5,
				Commando2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Jarred",
				Typ = 1,
				Rank = 1,
				Name2 = " the Explorer",
				Costs = 200,
				Maintenance = 2,
				Helmsman = 5,
				Navigator = 1,
				Weaponry = 5,
				Diplomat = 10,
				Helmsman2 = 5,
				Navigator2 = 1,
				Weaponry2 = 5,
				Diplomat2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Nile",
				Typ = 1,
				Rank = 1,
				Name2 = " the Forsaken Warrior",
				Costs = 100,
				Maintenance = 1,
				Security = 3,
				Weaponry = 7,
				Commando = 3,
				Security2 = 3,
				Weaponry2 = 7,
				Commando2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kytryl",
				Typ = 1,
				Rank = 1,
				Name2 = " the Privateer",
				Costs = 30,
				Maintenance = 1,
				Helmsman = 7,
				Navigator = 1,
				Weaponry = 5,
				Famous = 60,
				Trader = 10,
				Helmsman2 = 7,
				Navigator2 = 1,
				Weaponry2 = 5,
				Famous2 = 60,
				Trader2 = 10
			};
			this.L.Add(item);
			// Another record whose pairs differ: Enviromentalist is 20 against Enviromentalist2
			// 10, and Medicine is 30 against Medicine2 5.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Ailis",
				Typ = 0,
				Rank = 1,
				Name2 = " the Gifted",
				Costs = 200,
				Maintenance = 2,
				Enviromentalist = 20,
				Medicine = 30,
				SpiritualLeader = 10,
				Enviromentalist2 = 10,
				Medicine2 = 5,
				SpiritualLeader2 = 10
			};
			this.L.Add(item);
			// Name2 is empty here. The other records start Name2 with a space, and that space
			// provides the gap after the comma in the report line. For this record the detail line
			// therefore ends in "Androgena," with nothing after the comma.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Androgena",
				Typ = 0,
				Rank = 1,
				Name2 = "",
				Costs = 220,
				Maintenance = 3,
				FarmingLeader = 20,
				FinancialLeader = 20,
				LaborLeader = 20,
				Medicine = 20,
				FarmingLeader2 = 10,
				FinancialLeader2 = 10,
				LaborLeader2 = 10,
				Medicine2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Felina",
				Typ = 0,
				Rank = 1,
				Name2 = " the Naturalist",
				Costs = 200,
				Maintenance = 2,
				Enviromentalist = 15,
				FarmingLeader = 15,
				Enviromentalist2 = 15,
				FarmingLeader2 = 15
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Grogg",
				Typ = 0,
				Rank = 1,
				Name2 = " the Gnolam Capitalist",
				Costs = 400,
				Maintenance = 0,
				FinancialLeader = 15,
				LaborLeader = 10,
				Megawealth = 10,
				FinancialLeader2 = 15,
				LaborLeader2 = 10,
				Megawealth2 = 0
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Ralleia",
				Typ = 0,
				Rank = 1,
				Name2 = " the Siren",
				Costs = 240,
				Maintenance = 3,
				SpiritualLeader = 15,
				Diplomat = 15,
				Famous = 60,
				SpiritualLeader2 = 15,
				Diplomat2 = 15,
				Famous2 = 60
			};
			this.L.Add(item);
			// Rank 2 gives two LevelLeader calls for this index. Navigator2 is 0 and Commando2 is
			// 1, even though Navigator is 1 and Commando is 2.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tulock",
				Typ = 1,
				Rank = 2,
				Name2 = " the Bounty Hunter",
				Costs = 600,
				Maintenance = 6,
				Helmsman = 7,
				Navigator = 1,
				Weaponry = 7,
				Assasin = 2,
				Commando = 2,
				Helmsman2 = 7,
				Navigator2 = 0,
				Weaponry2 = 7,
				Assasin2 = 2,
				Commando2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kimbuzzi",
				Typ = 0,
				Rank = 0,
				Name2 = " the Farming Leader",
				Costs = 120,
				Maintenance = 1,
				FarmingLeader = 10,
				FarmingLeader2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Matrix",
				Typ = 0,
				Rank = 2,
				Name2 = " the Cyber Mage",
				Costs = 420,
				Maintenance = 3,
				ScienceLeader = 15,
				SpiritualLeader = 15,
				Assasin = 2,
				Telepath = 3,
				ScienceLeader2 = 15,
				SpiritualLeader2 = 15,
				Assasin2 = 2,
				Telepath2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Rash-Iki",
				Typ = 0,
				Rank = 1,
				Name2 = " the Warlord",
				Costs = 330,
				Maintenance = 2,
				Instructor = 1,
				LaborLeader = 15,
				Tactics = 6,
				Commando = 2,
				Instructor2 = 1,
				LaborLeader2 = 15,
				Tactics2 = 6,
				Commando2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Orphus",
				Typ = 0,
				Rank = 2,
				Name2 = " the Peacemaker",
				Costs = 510,
				Maintenance = 6,
				Instructor = 1,
				Medicine = 15,
				SpiritualLeader = 15,
				Diplomat = 15,
				Famous = 60,
				Instructor2 = 1,
				Medicine2 = 15,
				SpiritualLeader2 = 15,
				Diplomat2 = 15,
				Famous2 = 60
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Mukirr",
				Typ = 1,
				Rank = 1,
				Name2 = " the Mrrshan Warrior",
				Costs = 180,
				Maintenance = 2,
				Weaponry = 7,
				Commando = 2,
				Weaponry2 = 7,
				Commando2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Slag",
				Typ = 1,
				Rank = 1,
				Name2 = " the Armsdealer",
				Costs = 340,
				Maintenance = 0,
				Helmsman = 5,
				Navigator = 1,
				Weaponry = 5,
				Megawealth = 10,
				Trader = 15,
				Helmsman2 = 5,
				Navigator2 = 1,
				Weaponry2 = 5,
				Megawealth2 = 10,
				Trader2 = 15
			};
			this.L.Add(item);
			// ScienceLeader is set but ScienceLeader2 is not, so the second member stays at its
			// default.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kirsus",
				Typ = 0,
				Rank = 1,
				Name2 = " the Psilon Scientist",
				Costs = 300,
				Maintenance = 2,
				Researcher = 8,
				ScienceLeader = 15,
				Researcher2 = 7
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Claw",
				Typ = 0,
				Rank = 3,
				Name2 = " the Klackon Taskmaster",
				Costs = 480,
				Maintenance = 3,
				FarmingLeader = 15,
				LaborLeader = 15,
				Operations = 3,
				FarmingLeader2 = 15,
				LaborLeader2 = 15,
				Operations2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Megatron",
				Typ = 0,
				Rank = 2,
				Name2 = " the Relic Android",
				Costs = 690,
				Maintenance = 4,
				FarmingLeader = 15,
				LaborLeader = 15,
				ScienceLeader = 15,
				FarmingLeader2 = 15,
				LaborLeader2 = 15,
				ScienceLeader2 = 15
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Torg",
				Typ = 0,
				Rank = 2,
				Name2 = " the Overlord",
				Costs = 300,
				Maintenance = 4,
				FarmingLeader = 15,
				LaborLeader = 15,
				FinancialLeader = 15,
				Commando = 2,
				FarmingLeader2 = 15,
				LaborLeader2 = 15,
				FinancialLeader2 = 15,
				Commando2 = 2
			};
			this.L.Add(item);
			// Rank 3 gives three LevelLeader calls. This is one of the few records that set a
			// b-prefixed flag other than bHired, bVisible or bExist.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kronos",
				Typ = 1,
				Rank = 3,
				Name2 = " the Ancient Spacefarer",
				Costs = 650,
				Maintenance = 7,
				GalacticLore = 7,
				Helmsman = 5,
				Navigator = 1,
				GalacticLore2 = 7,
				Helmsman2 = 5,
				Navigator2 = 1,
				bDimensionPortal = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tellik",
				Typ = 1,
				Rank = 3,
				Name2 = " the Legendary Engineer",
				Costs = 1200,
				Maintenance = 6,
				Engineer = 3,
				Ordnance = 7,
				Famous = 90,
				Operations = 3,
				Researcher = 7,
				Engineer2 = 3,
				Ordnance2 = 7,
				Famous2 = 90,
				Operations2 = 3,
				Researcher2 = 7
			};
			this.L.Add(item);
			// Sets no 2-suffixed members at all. Every member of that kind is left at LeaderTyp's
			// default.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Mentox",
				Typ = 0,
				Rank = 2,
				Name2 = " the Legendary Scientist",
				Costs = 450,
				Maintenance = 4,
				ScienceLeader = 15,
				Famous = 90,
				Researcher = 7
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Malovane",
				Typ = 0,
				Rank = 2,
				Name2 = " the Battle Lord",
				Costs = 480,
				Maintenance = 4,
				Instructor = 1,
				LaborLeader = 15,
				SpiritualLeader = 15,
				Commando = 2,
				Instructor2 = 1,
				LaborLeader2 = 15,
				SpiritualLeader2 = 15,
				Commando2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Skaine",
				Typ = 1,
				Rank = 2,
				Name2 = " the Legendary Pilot",
				Costs = 420,
				Maintenance = 4,
				FighterPilot = 7,
				Helmsman = 7,
				Navigator = 1,
				Weaponry = 5,
				Famous = 90
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Xantus",
				Typ = 0,
				Rank = 3,
				Name2 = " the Supreme Leader",
				Costs = 1200,
				Maintenance = 8,
				Enviromentalist = 15,
				FinancialLeader = 15,
				LaborLeader = 15,
				ScienceLeader = 15,
				SpiritualLeader = 15,
				Enviromentalist2 = 15,
				FinancialLeader2 = 15,
				LaborLeader2 = 15,
				ScienceLeader2 = 15,
				SpiritualLeader2 = 15
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Necron",
				Typ = 0,
				Rank = 3,
				Name2 = " the Dark Lord",
				Costs = 930,
				Maintenance = 7,
				FinancialLeader = 15,
				LaborLeader = 15,
				ScienceLeader = 15,
				SpiritualLeader = 15,
				Telepath = 3,
				FinancialLeader2 = 15,
				LaborLeader2 = 15,
				ScienceLeader2 = 15,
				SpiritualLeader2 = 15,
				Telepath2 = 3
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Brainac",
				Typ = 0,
				Rank = 2,
				Name2 = " the Intelectual",
				Costs = 550,
				Maintenance = 4,
				FarmingLeader = 45,
				LaborLeader = 30,
				ScienceLeader = 45,
				SpiritualLeader = 15,
				Tactics = 6,
				FarmingLeader2 = 5,
				LaborLeader2 = 5,
				ScienceLeader2 = 5,
				SpiritualLeader2 = 5,
				Tactics2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Sparky",
				Typ = 1,
				Rank = 0,
				Name2 = " the Meklarian Mechanist",
				Costs = 320,
				Maintenance = 3,
				Engineer = 3,
				Ordnance = 5,
				Engineer2 = 3,
				Ordnance2 = 5,
				bAutomaticRepairUnit = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kher",
				Typ = 1,
				Rank = 1,
				Name2 = " the Smuggler",
				Costs = 360,
				Maintenance = 3,
				Helmsman = 5,
				Navigator = 1,
				Weaponry = 5,
				Trader = 10,
				Helmsman2 = 5,
				Navigator2 = 1,
				Weaponry2 = 5,
				Trader2 = 10
			};
			this.L.Add(item);
			// Weaponry 22 is paired with Weaponry2 0, the widest gap between a value and its twin
			// among the armed records.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Karg",
				Typ = 1,
				Rank = 2,
				Name2 = " the Pirate Captain",
				Costs = 620,
				Maintenance = 6,
				GalacticLore = 7,
				Helmsman = 7,
				Navigator = 1,
				Weaponry = 22,
				Ordnance = 7,
				GalacticLore2 = 7,
				Helmsman2 = 7,
				Navigator2 = 1,
				Weaponry2 = 0,
				Ordnance2 = 7
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Aquasarrious",
				Typ = 1,
				Rank = 0,
				Name2 = " the Trilarian Navigator",
				Costs = 90,
				Maintenance = 1,
				Helmsman = 5,
				Navigator = 1,
				Weaponry = 5,
				Helmsman2 = 5,
				Navigator2 = 1,
				Weaponry2 = 5
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Dalan",
				Typ = 1,
				Rank = 3,
				Name2 = " the Legendary Pilot",
				Costs = 1400,
				Maintenance = 8,
				FighterPilot = 7,
				Helmsman = 7,
				Ordnance = 7,
				Weaponry = 7,
				Famous = 90,
				FighterPilot2 = 7,
				Helmsman2 = 7,
				Ordnance2 = 7,
				Weaponry2 = 7,
				Famous2 = 90
			};
			this.L.Add(item);
			// Rank 4 means four LevelLeader calls, and it requires LeaderRank to accept a column
			// index of 4 for Typ 1 when detail reporting is on. No 2-suffixed members are set.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Alien Mushroom",
				Typ = 1,
				Rank = 4,
				Name2 = " the Goa Trance Queen",
				Costs = 2400,
				Maintenance = 12,
				FighterPilot = 50,
				Helmsman = 50,
				Ordnance = 50,
				Weaponry = 50
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tara",
				Typ = 0,
				Rank = 4,
				Name2 = " the Incarnation",
				Costs = 2030,
				Maintenance = 16,
				FinancialLeader = 80,
				LaborLeader = 80,
				ScienceLeader = 80,
				SpiritualLeader = 80,
				Enviromentalist = 80,
				GalacticLore = 99
			};
			this.L.Add(item);
			// Navigator is -1 here, the only negative value assigned to any member in this method.
			// Code that reads Navigator as a count or an index will see this value for this entry.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Lukus",
				Typ = 1,
				Rank = 4,
				Name2 = " the Borg",
				Costs = 0,
				Maintenance = 8,
				FighterPilot = 60,
				Helmsman = 60,
				Ordnance = 60,
				Weaponry = 60,
				Navigator = -1
			};
			this.L.Add(item);
			// Lists almost every member explicitly, many of them as 0 or false. The order inside
			// the initializer does not matter, because each assignment is independent. Rank 5
			// gives five LevelLeader calls, and the detail report then needs LeaderRank[1, 5].
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Sun Ra",
				Name2 = " the Musician",
				Typ = 1,
				Maintenance = 20,
				TrNr = 0,
				TcPeNr = 0,
				Rank = 5,
				Costs = 0,
				bHired = false,
				bVisible = false,
				FinancialLeader = 0,
				LaborLeader = 0,
				FarmingLeader = 0,
				SpiritualLeader = 0,
				ScienceLeader = 0,
				Enviromentalist = 0,
				Medicine = 0,
				Researcher = 50,
				Megawealth = 0,
				GalacticLore = 70,
				bDimensionPortal = false,
				bEliminated = false,
				Engineer = 5,
				FighterPilot = 70,
				Helmsman = 70,
				Ordnance = 70,
				Weaponry = 70,
				Trader = 0,
				Assasin = 0,
				SpyMaster = 0,
				Navigator = 4,
				Commando = 0,
				Security = 0,
				Diplomat = 0,
				Telepath = 5,
				Instructor = 5,
				Tactics = 5,
				Operations = 5,
				Famous = 0
			};
			this.L.Add(item);
			// Rank 5 with Costs 0. bExist is set to true here and on a few later records. It is
			// left at its default everywhere else.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Darth Vader",
				Typ = 1,
				Rank = 5,
				Name2 = " the dark side of the force",
				Costs = 0,
				Maintenance = 8,
				FighterPilot = 100,
				Helmsman = 100,
				Ordnance = 50,
				Navigator = 3,
				Operations = 10,
				Assasin = 10,
				SpyMaster = 10,
				bExist = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Slith",
				Typ = 1,
				Rank = 1,
				Name2 = " the Rebel Pilot",
				Costs = 40,
				Maintenance = 1,
				Ordnance = 5,
				Weaponry = 5,
				Helmsman = 5,
				Navigator = 1,
				Ordnance2 = 5,
				Weaponry2 = 5,
				Helmsman2 = 5,
				Navigator2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Hawk",
				Typ = 1,
				Rank = 0,
				Name2 = " the Astrogator",
				Costs = 50,
				Maintenance = 1,
				Helmsman = 5,
				Navigator = 1,
				Helmsman2 = 5,
				Navigator2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Dantos",
				Typ = 1,
				Rank = 3,
				Name2 = " the Bandit Lord",
				Costs = 2100,
				Maintenance = 0,
				FighterPilot = 7,
				Helmsman = 5,
				Weaponry = 7,
				Famous = 80,
				Megawealth = 10,
				FighterPilot2 = 7,
				Helmsman2 = 5,
				Weaponry2 = 7,
				Famous2 = 80
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Valin",
				Typ = 0,
				Rank = 1,
				Name2 = " the Rogue Trader",
				Costs = 430,
				Maintenance = 0,
				FinancialLeader = 10,
				Trader = 15,
				Megawealth = 10,
				FinancialLeader2 = 10,
				Trader2 = 15,
				Megawealth2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Chug",
				Typ = 0,
				Rank = 1,
				Name2 = " the Planetologist",
				Costs = 300,
				Maintenance = 3,
				FarmingLeader = 10,
				Enviromentalist = 10,
				Researcher = 5,
				FarmingLeader2 = 10,
				Enviromentalist2 = 10,
				Researcher2 = 5,
				bTerraforming = true
			};
			this.L.Add(item);
			// Famous 100 is paired with Famous2 10, and Engineer 2 and SpyMaster 2 with twins of
			// 1. The 2-suffixed values here are lower than the base values.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tim",
				Typ = 1,
				Rank = 1,
				Name2 = " the Garage Man",
				Costs = 50,
				Maintenance = 1,
				Engineer = 2,
				Famous = 100,
				SpyMaster = 2,
				Engineer2 = 1,
				Famous2 = 10,
				SpyMaster2 = 1
			};
			this.L.Add(item);
			// Rank 5 again, so five LevelLeader calls. bExist is true, and no 2-suffixed members
			// are set.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Xyphys",
				Typ = 1,
				Rank = 5,
				Name2 = " the Antaran Warrior",
				Costs = 500,
				Maintenance = 5,
				FighterPilot = 7,
				Helmsman = 7,
				Ordnance = 7,
				Security = 3,
				Weaponry = 7,
				bExist = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Black Razor",
				Typ = 0,
				Rank = 1,
				Name2 = " the Enforcer",
				Costs = 150,
				Maintenance = 2,
				Assasin = 3,
				SpyMaster = 3,
				FarmingLeader = 10,
				FinancialLeader = 10,
				LaborLeader = 10,
				FarmingLeader2 = 10,
				FinancialLeader2 = 10,
				LaborLeader2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Cassandra",
				Typ = 0,
				Rank = 1,
				Name2 = " the Elerian Mystic",
				Costs = 150,
				Maintenance = 2,
				Diplomat = 10,
				Telepath = 3,
				Enviromentalist = 10,
				SpiritualLeader = 10,
				Diplomat2 = 10,
				Telepath2 = 3,
				Enviromentalist2 = 10,
				SpiritualLeader2 = 10,
				bTelepathicTraining = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Electra",
				Typ = 0,
				Rank = 2,
				Name2 = " the High Priestess",
				Costs = 250,
				Maintenance = 3,
				FarmingLeader = 15,
				Enviromentalist = 15,
				SpiritualLeader = 15,
				Telepath = 2,
				FarmingLeader2 = 15,
				Enviromentalist2 = 15,
				SpiritualLeader2 = 15,
				Telepath2 = 2
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Khunagg",
				Typ = 0,
				Rank = 1,
				Name2 = " the Ruthless",
				Costs = 150,
				Maintenance = 2,
				FarmingLeader = 10,
				LaborLeader = 10,
				Commando = 2,
				Tactics = 6,
				FarmingLeader2 = 10,
				LaborLeader2 = 10,
				Commando2 = 2,
				Tactics2 = 6
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Nimraaz",
				Typ = 0,
				Rank = 1,
				Name2 = " the Master Tactician",
				Costs = 100,
				Maintenance = 1,
				Tactics = 9,
				Commando = 3,
				Operations = 3,
				Instructor = 1,
				Tactics2 = 9,
				Commando2 = 3,
				Operations2 = 3,
				Instructor2 = 1
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Vott",
				Typ = 0,
				Rank = 2,
				Name2 = " the Technomancer",
				Costs = 350,
				Maintenance = 0,
				Megawealth = 10,
				Researcher = 7,
				FinancialLeader = 15,
				ScienceLeader = 15,
				Researcher2 = 7,
				FinancialLeader2 = 15,
				ScienceLeader2 = 15,
				bVirtualRealityNetwork = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Loknar",
				Typ = 1,
				Rank = 5,
				Name2 = " the Last Orion",
				Costs = 50,
				Maintenance = 5,
				FighterPilot = 7,
				GalacticLore = 7,
				Helmsman = 7,
				Ordnance = 7,
				Weaponry = 7,
				FighterPilot2 = 7,
				GalacticLore2 = 7,
				Helmsman2 = 7,
				Ordnance2 = 7,
				Weaponry2 = 7,
				bExist = true
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Mystic X",
				Typ = 1,
				Rank = 4,
				Name2 = " the Unknown",
				Costs = 500,
				Maintenance = 5,
				FighterPilot = 10,
				Helmsman = 10,
				Ordnance = 10,
				Weaponry = 10,
				FighterPilot2 = 10,
				Helmsman2 = 10,
				Ordnance2 = 10,
				Weaponry2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Tanus",
				Typ = 0,
				Rank = 2,
				Name2 = " the Revolutionary",
				Costs = 400,
				Maintenance = 4,
				FarmingLeader = 10,
				ScienceLeader = 10,
				LaborLeader = 10,
				SpiritualLeader = 10,
				FarmingLeader2 = 10,
				ScienceLeader2 = 10,
				LaborLeader2 = 10,
				SpiritualLeader2 = 10
			};
			this.L.Add(item);
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "V'Larr",
				Typ = 1,
				Rank = 0,
				Name2 = " the Independant Trader",
				Costs = 250,
				Maintenance = 0,
				Megawealth = 10,
				Helmsman = 5,
				Navigator = 1,
				Weaponry = 5,
				Megawealth2 = 1,
				Helmsman2 = 5,
				Navigator2 = 1,
				Weaponry2 = 5
			};
			this.L.Add(item);
			// Weaponry 200 and Commando 50 are paired with Weaponry2 20 and Commando2 5. The last
			// three records use this ten-to-one split between base and twin values.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Zulu",
				Typ = 1,
				Rank = 0,
				Name2 = " the Pilot",
				Costs = 0,
				Maintenance = 0,
				Weaponry = 200,
				Commando = 50,
				Weaponry2 = 20,
				Commando2 = 5,
				bExist = true
			};
			this.L.Add(item);
			// Navigator 3 is paired with Navigator2 0, while Researcher, Ordnance, Engineer and
			// Famous follow the ten-to-one split.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Spock",
				Typ = 1,
				Rank = 0,
				Name2 = " the Science Officer",
				Costs = 0,
				Maintenance = 0,
				Researcher = 50,
				Navigator = 3,
				Ordnance = 100,
				Engineer = 20,
				Famous = 500,
				Researcher2 = 5,
				Navigator2 = 0,
				Ordnance2 = 10,
				Engineer2 = 2,
				Famous2 = 50,
				bExist = true
			};
			this.L.Add(item);
			// Last Add. Its index is L.Count - 1 at this point, so any leader appended after it
			// takes the next index and Animation without shifting the existing ones.
			item = new ClientGUI1.LeaderTyp()
			{
				Name = "Kirk",
				Typ = 1,
				Rank = 1,
				Name2 = " the Captain",
				Costs = 0,
				Maintenance = 0,
				Tactics = 10,
				FighterPilot = 100,
				Instructor = 10,
				Ordnance = 100,
				Famous = 500,
				Tactics2 = 1,
				FighterPilot2 = 10,
				Instructor2 = 1,
				Ordnance2 = 10,
				Famous2 = 50,
				bExist = true
			};
			this.L.Add(item);
			// Runs over the whole list by index, because LevelLeader and the report identify a
			// leader by its position in L rather than by the record itself.
			for (int i = 0; i < this.L.Count; i++)
			{
				// The entry is read into a local, changed and stored back at the same index. If
				// LeaderTyp is a value type, that write-back is what makes the change reach L.
				ClientGUI1.LeaderTyp leader = (ClientGUI1.LeaderTyp)this.L[i];
				// Animation comes purely from the position. Index 0 gets 17, and index 4 gets 21.
				// Inserting or removing an Add above shifts the Animation of every later leader by
				// one.
				leader.Animation = i + 17;
				// The record is stored back before LevelLeader runs, so LevelLeader(i) finds the
				// entry in L with its Animation already set.
				this.L[i] = leader;
				// The loop count is the Rank of the local read at the top of this iteration. Rank
				// 0 or an unset Rank with a zero default makes no calls, and Rank 3 calls
				// LevelLeader(i) three times in a row.
				for (int j = 0; j < leader.Rank; j++)
				{
					// Passes the index, not the local record, so LevelLeader works on whatever is
					// stored in L at position i.
					this.LevelLeader(i);
				}
				// With DETAIL at zero or below, the per-leader line is skipped entirely. That also
				// skips the LeaderRank lookup, so a too-small LeaderRank only fails when detail
				// reporting is on.
				if (this.DETAIL > 0)
				{
					// Builds the line from the boxed index and strings. For the first record this
					// is "0. ", the LeaderRank text for Typ 1 and Rank 0, a space, then "R2D2,"
					// followed by " the Astromech droid". The result reads "R2D2, the Astromech
					// droid" after the rank text.
					this.Report(string.Concat(new object[] { i, ". ", this.LeaderRank[leader.Typ, leader.Rank], " ", leader.Name, ",", leader.Name2 }));
				}
			}
			// Counts the whole list, including any entries that were in L before this call. The
			// int is concatenated with the text, giving for example "5 Leaders loaded." when L
			// holds five entries.
			this.Report(string.Concat(this.L.Count, " Leaders loaded."));
		}
	}
}
