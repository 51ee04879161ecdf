using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>orders the tests of a class by name</summary>
	public class ByName : ITestCaseOrderer
	{
		public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase => cases.OrderBy(c => c.TestMethod.Method.Name);
	}

	/// <summary>races, audiences, spies, the council and leaders in a local game with one computer race; the tests share the
	/// game and run in the order of their names, so the first one finds the race not yet met</summary>
	[TestCaseOrderer("Tribes.Tests.ByName", "Tribes.Tests")]
	public class DiplomacyTests : IClassFixture<LocalGame>
	{
		readonly ClientHost h;
		public DiplomacyTests(LocalGame game) { h = game.Host; }

		static ClientGUI1.Tribe Tr(ClientGUI1 c, int i) => (ClientGUI1.Tribe)c.TR[i];
		static ClientGUI1.DiplomacyTyp Dip(ClientGUI1 c, int from, int to) => (ClientGUI1.DiplomacyTyp)Tr(c, from).Diplomacy[to];
		static ClientGUI1.LeaderTyp Lead(ClientGUI1 c, int i) => (ClientGUI1.LeaderTyp)c.L[i];
		static int Me(ClientGUI1 c) => c.SpNr - 1;
		static int Ki(ClientGUI1 c) => Enumerable.Range(0, c.TR.Count).First(i => i != Me(c) && !Tr(c, i).bAntarans && !Tr(c, i).bPirates);
		static string Name(ClientGUI1.Tribe t) => t.LeaderName + " of the " + t.TribeName;
		/// <summary>named techs a has and b lacks, by category, or by row as spies take them</summary>
		static IEnumerable<string> Techs(ClientGUI1 c, int a, int b, bool rows = false) => Enumerable.Range(0, 288)
			.Select(n => rows ? (n / 3 % 8, n / 24, n % 3) : (n / 36, n / 3 % 12, n % 3))
			.Where(t => Tr(c, a).Researched[t.Item1, t.Item2, t.Item3] && !Tr(c, b).Researched[t.Item1, t.Item2, t.Item3] && c.Research[t.Item1, t.Item2, t.Item3].Length > 0)
			.Select(t => c.Research[t.Item1, t.Item2, t.Item3]);
		internal static void Said(ClientHost h, string text) => Assert.True(h.WaitUntil(c => Msg(c).Contains(text), 20), "message: " + text + " / " + h.Get(Msg));
		void Said(string text) => Said(h, text);

		/// <summary>a click on zone 1 (leaders) or 2 (races) of the right button strip, whose handler reads the mouse</summary>
		internal static void Strip(ClientHost h, int zone) => h.Do(c => { Cursor.Position = new Point(c.Left + 304 + 80 * zone - 40, c.Top + 5); Raise(c.pic_ButtonsRight, "OnClick", EventArgs.Empty); });

		/// <summary>a shortcut run while checkBoxPause holds the game thread</summary>
		T Paused<T>(Func<ClientGUI1, T> f)
		{
			var pause = h.Field<CheckBox>("checkBoxPause");
			h.Do(c => pause.Checked = true);
			for (int r = -1, now; (now = h.Get(c => c.Round)) != r; r = now) Thread.Sleep(1500);
			try { return h.Get(f); }
			finally { h.Do(c => pause.Checked = false); }
		}

		/// <summary>contact comes from a scan (Look4NearestPeon, Look4EnemyTC, Look4ClosestEnemyTC) that finds the other tribe
		/// in range, but the home worlds lie beyond the first ships' reach. Shortcut: the own scan over the whole galaxy, once.</summary>
		void Contact()
		{
			if (!h.Get(c => Dip(c, Me(c), Ki(c)).Contact))
				Paused(c => { var tc = (ClientGUI1.TC)Tr(c, Me(c)).TownCenter[0]; int x = tc.X, y = tc.Y; return c.Look4EnemyTC(Me(c), ref x, ref y, 1000); });
			Assert.True(h.Get(c => Dip(c, Me(c), Ki(c)).Contact));
		}

		void SelectRace() => h.Do(c => { foreach (ListViewItem i in c.rac.lst_Diplomats.Items) i.Selected = (int)i.Tag == Ki(c); });
		string Lines() => h.Get(c => string.Join("|", c.rac.lst_Audience1.Items.Cast<ListViewItem>().Select(i => i.Text)));
		void Pick(string entry) => h.Do(c => c.rac.lst_Audience2.Items.Cast<ListViewItem>().First(i => i.Text == entry).Selected = true);
		void Shows(string stance) => Assert.True(h.WaitUntil(c => c.rac.txt_DiplomacyStance.Text == stance), stance);
		string Menus() => h.Get(c => string.Join("|", c.rac.lst_Audience2.Items.Cast<ListViewItem>().Select(i => i.Text)));

		[Fact]
		public void AudienceMakesTreatiesDemandsTributeAndDeclaresWarAndPeace()
		{
			Strip(h, 2);
			Assert.True(h.Get(c => c.rac.Visible && c.ListMode == 8));
			Assert.True(h.WaitUntil(c => ClientHost.Shows(c.rac.cmd_Audience, c.rac.cmd_Audience.ForeColor), 5), "the Audience caption is seen");
			string ki = h.Get(c => Tr(c, Ki(c)).TribeName);
			if (!h.Get(c => Dip(c, Me(c), Ki(c)).Contact || Dip(c, Ki(c), Me(c)).Contact))
			{
				Assert.Equal(new[] { "No Contact" }, h.Get(c => c.rac.lst_Diplomats.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray()));
				SelectRace();
				Shows("no contact");
				h.Do(c => c.rac.cmd_Audience.PerformClick()); // the mistake: an audience with a race never met
				Said("The " + ki + " have no contact with us !");
				Assert.False(h.Get(c => c.rac.pan_Audience.Visible));
			}
			Contact();
			Assert.True(h.WaitUntil(c => c.rac.lst_Diplomats.Items[0].SubItems[2].Text == "Peace"), "the race list shows the met race");
			SelectRace();
			Shows("Peace");
			h.Do(c => c.rac.cmd_Audience.PerformClick());
			Assert.True(h.Get(c => c.rac.pan_Audience.Visible));
			if (h.Get(c => Dip(c, Ki(c), Me(c)).Sympathy >= 50))
				Assert.Contains(h.Get(c => "Greetings, noble " + Tr(c, Me(c)).LeaderName), Lines());
			bool repulsive = Repulsive();
			Assert.Equal((repulsive ? "" : "Propose Treaty|Demand Tribute|Offer Technology|") + "Declare War|Surrender|Good Bye", Menus().Replace("Exchange Tech|", ""));
			string them = h.Get(c => Name(Tr(c, Ki(c))));

			if (!repulsive)
			{
				Pick("Propose Treaty");
				Assert.Equal("You propose a treaty", Lines());
				Assert.Equal("Trade Treaty|Research Treaty|Alliance|Cancel", Menus());
			}
			bool fair = h.Get(c => { int a = Tr(c, Me(c)).BC, b = Tr(c, Ki(c)).BC; return a > b / 2 && b > a / 2 || Tr(c, Ki(c)).Race == 4; });
			Offer(5, "Trade Treaty");
			Said(fair ? them + " agrees to the trade treaty." : them + " says this treaty is not comfortable to us.");
			Assert.Contains(fair ? "I agree to the trade treaty." : "this treaty is not comfortable to us.", Lines());
			if (fair)
			{
				Shows("Peace trade");
				Offer(18, "Cancel", "Break Treaty");
				Said("You cancel all treaties with " + them + ".");
				Shows("Peace");
			}

			Offer(0, "Declare War");
			Said("You declare war on " + them + " !");
			Shows("War");
			if (!repulsive)
			{
				Pick("Propose Treaty");
				Assert.Equal("Trade Treaty|Research Treaty|Non-Agression Pact|Cancel", Menus());
			}
			Offer(7, "Non-Agression Pact");
			Said("You declare a non-aggression pact to " + them + " !");
			Shows("Non Aggression Pact");
			Offer(1, "Cancel", "Propose Treaty", "Peace Treaty");
			Said("You declare peace to " + them + " !");
			Shows("Peace");
			Assert.Contains("I agree to the peace treaty.", Lines());

			// a demand is met above 80 sympathy and otherwise costs 10 of it
			float sympathy = h.Get(c => Dip(c, Ki(c), Me(c)).Sympathy);
			Offer(19, "Cancel", "Demand Tribute");
			Assert.True(h.WaitUntil(c => Msg(c).Contains(them + " agrees to pay 10%") || Msg(c).Contains(them + " refuses to pay 10% Tribute to you.")), "the answer");
			if (h.Get(c => Msg(c).Contains(them + " agrees to pay 10%")))
				Assert.Equal(4, h.Get(c => Dip(c, Me(c), Ki(c)).Stance));
			else
				Assert.True(h.Get(c => Dip(c, Ki(c), Me(c)).Sympathy) < sympathy - 5);
			Pick("Good Bye");
			Assert.False(h.Get(c => c.rac.pan_Audience.Visible));
		}

		bool Repulsive() => h.Get(c => Tr(c, Me(c)).Repulsive || Tr(c, Ki(c)).Repulsive);

		/// <summary>picks menu entries, or where a Repulsive tribe hides them sends the order the last one sends</summary>
		void Offer(int code, params string[] entries)
		{
			if (("|" + Menus() + "|").Contains("|" + entries[0] + "|"))
				foreach (string e in entries) Pick(e);
			else
			{
				Assert.True(Repulsive());
				h.Do(c => c.AddOrder("PeonDiplomacy" + c.SpNr + ";" + (Ki(c) + 1) + ";" + code));
			}
		}

		void OpenRaces() { if (!h.Get(c => c.rac.Visible)) Strip(h, 2); Assert.True(h.Get(c => c.rac.Visible)); }
		void Audience() { OpenRaces(); SelectRace(); h.Do(c => c.rac.cmd_Audience.PerformClick()); Assert.True(h.Get(c => c.rac.pan_Audience.Visible)); }

		[Fact]
		public void OffersAreWeighedBySympathyAndTheTechsOnlyOneSideHas()
		{
			Contact();
			Audience();
			if (Repulsive()) // a Repulsive tribe on either side hides treaties, tribute and techs
			{
				Assert.Equal("Declare War|Surrender|Good Bye", Menus());
				Pick("Good Bye");
				return;
			}
			string them = h.Get(c => Name(Tr(c, Ki(c))));
			if (h.Get(c => Dip(c, Me(c), Ki(c)).Stance) == 1) // an alliance is offered in peace and needs more than 90 sympathy
			{
				float sympathy = h.Get(c => Dip(c, Ki(c), Me(c)).Sympathy);
				Pick("Propose Treaty");
				Pick("Alliance");
				Said(sympathy > 90 ? "You started an Alliance with " + them + " !" : them + " refuses to agree to the Alliance with you !");
				Pick("Cancel");
			}
			// the offer lists the techs we have and they lack; a given tech leaves the list
			Func<string[]> ours = () => h.Get(c => Techs(c, Me(c), Ki(c)).ToArray());
			string[] offer = ours();
			Pick("Offer Technology");
			Assert.Equal(string.Join("|", offer.Concat(new[] { "Cancel" })), Menus());
			if (offer.Length > 0)
			{
				Pick(offer[0]);
				Said("You give " + offer[0]);
				Assert.DoesNotContain(offer[0], ours());
			}
			Pick("Cancel");
			Pick("Good Bye");
		}

		[Fact]
		public void CouncilShowsTheCandidatesAndCountsTheVote()
		{
			h.WaitUntil(c => !c.ele.Visible, 20); // a former council has closed
			Paused(c => { c.StartElections(); return 0; }); // shortcut: WorkTribes calls it every 1000 rounds
			Said("The high council has convened to elect one leader to be emperor of the galaxy.");
			Assert.True(h.WaitUntil(c => c.ele.Visible), "the council window");
			Assert.True(h.WaitUntil(c => ClientHost.Shows(c.ele.lbl_Candidate1, c.ele.lbl_Candidate1.ForeColor) && ClientHost.Shows(c.ele.lbl_Votes2, c.ele.lbl_Votes2.ForeColor)
				&& ClientHost.Shows(c.ele.cmd_Vote1, c.ele.cmd_Vote1.ForeColor), 5), "the candidates, their votes and the vote buttons' captions are seen");
			var (c1, c2, me, total) = h.Get(c => (c.candidate1, c.candidate2, Me(c), c.PlanetsTotal));
			Assert.Contains(me, new[] { c1, c2 });
			var names = h.Get(c => new[] { c.ele.lbl_Candidate1.Text, c.ele.lbl_Candidate2.Text, c.ele.cmd_Vote1.Text, c.ele.cmd_Vote2.Text });
			Assert.Equal(h.Get(c => new[] { Tr(c, c1).LeaderName, Tr(c, c2).LeaderName, Tr(c, c1).TribeName, Tr(c, c2).TribeName }), names);
			Said(h.Get(c => "Nominations are " + Name(Tr(c, c1)) + " and " + Name(Tr(c, c2)) + "."));
			int other = h.Get(c => c.GetTCAlive(me == c1 ? c2 : c1)), mine = h.Get(c => c.GetTCAlive(me)); // the computer nominee votes for itself
			h.Do(c => (me == c1 ? c.ele.cmd_Vote1 : c.ele.cmd_Vote2).PerformClick());
			Assert.False(h.Get(c => c.ele.cmd_Vote0.Visible || c.ele.cmd_Vote1.Visible || c.ele.cmd_Vote2.Visible), "one vote only");
			var my = h.Get(c => Tr(c, me));
			Said(Name(my) + ": " + mine + " votes for " + my.LeaderName);
			int v1 = me == c1 ? mine : other, v2 = me == c1 ? other : mine; // more than two thirds of all colonies win
			Said(mine > total * 2 / 3 ? " the high council elected " + Name(my) + " new emperor of the galaxy !" : h.Get(c => Name(Tr(c, c1)) + " has " + v1
				+ " Votes.  " + Name(Tr(c, c2)) + " has " + v2 + " Votes.  None of the Nominated has a 66% majority."));
			Assert.True(h.WaitUntil(c => !c.ele.Visible, 20), "the council closes");
		}

		/// <summary>shortcut: Heroes (every 500 rounds) runs until it has made us an offer that fits</summary>
		int Offer(Func<int, int, int, bool> fits) => Paused(c => // type, price, BC
		{
			for (int k = 0; k < 500; k++)
			{
				c.Heroes();
				for (int j = 0; j < c.L.Count; j++)
					if (Lead(c, j).TrNr == Me(c) && Lead(c, j).bExist && Lead(c, j).bVisible && !Lead(c, j).bHired && fits(Lead(c, j).Typ, Price(c, j), Tr(c, Me(c)).BC)) return j;
			}
			return -1;
		});
		void OpenLeaders() { if (h.Get(c => c.lea.Visible)) Strip(h, 1); Strip(h, 1); Assert.True(h.Get(c => c.lea.Visible && c.ListMode == 10)); }
		void Row(int nr) // after the list has been shown anew for the last order
		{
			Assert.True(h.WaitUntil(c => !c.bReshowLeaders));
			h.Do(c => { foreach (ListViewItem i in c.lea.lst_Leaders.Items) i.Selected = (int)i.Tag == nr; });
		}
		string Cell(int nr, int sub) => h.Get(c => c.lea.lst_Leaders.Items.Cast<ListViewItem>().First(i => (int)i.Tag == nr).SubItems[sub].Text);
		string Title(int nr) => h.Get(c => c.LeaderRank[Lead(c, nr).Typ, Lead(c, nr).Rank] + " " + Lead(c, nr).Name + ", " + Lead(c, nr).Name2);
		/// <summary>the price shown and charged: Repulsive doubles it, then Charismatic halves it</summary>
		static int Price(ClientGUI1 c, int nr) { var t = Tr(c, Me(c)); int p = Lead(c, nr).Costs; if (t.Repulsive) p *= 2; if (t.Charismatic) p /= 2; return p; }
		void Hire(int nr)
		{
			int price = h.Get(c => Price(c, nr)), before = h.Get(c => Tr(c, Me(c)).BC);
			Row(nr);
			Assert.Equal("Hire", h.Get(c => c.lea.cmd_LeaderHire.Text));
			h.Do(c => c.lea.cmd_LeaderHire.PerformClick());
			Said("You hired " + Title(nr) + ".");
			Assert.True(h.WaitUntil(c => !c.bReshowLeaders && Cell(nr, 1) == "Officer Pool"), "the list shows the hired leader");
			int income = h.Get(c => Math.Abs(Tr(c, Me(c)).BCNew));
			Assert.InRange(before - h.Get(c => Tr(c, Me(c)).BC), price - income, price + income);
		}

		[Fact]
		public void LeadersAreHiredAssignedToAColonyAndAShipAndDismissed()
		{
			int dear = Offer((typ, price, bc) => price > bc);
			OpenLeaders();
			Assert.Equal(h.Get(c => "Costs " + Price(c, dear) + "  (" + Lead(c, dear).Maintenance + ")"), Cell(dear, 1));
			Row(dear);
			h.Do(c => c.lea.cmd_LeaderHire.PerformClick()); // the mistake: too few BC
			Said("You are short by ");
			Assert.False(h.Get(c => Lead(c, dear).bHired));

			int gov = Offer((typ, price, bc) => typ == 0 && price > 0 && price <= Math.Min(60, bc));
			OpenLeaders();
			Hire(gov);
			Row(gov);
			Assert.Equal("Dismiss", h.Get(c => c.lea.cmd_LeaderHire.Text));
			string home = h.Get(c => ((ClientGUI1.TC)Tr(c, Me(c)).TownCenter[0]).Name);
			Assert.True(h.Get(c => c.lea.lst_LeaderColonies.Visible && c.lea.lst_LeaderColonies.Items.Count == c.GetTCAlive(Me(c))));
			h.Do(c => c.lea.lst_LeaderColonies.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 0).Selected = true);
			Said(Title(gov) + " is now assigned to " + home);
			Said(Title(gov) + " arrived at " + home);
			Assert.Equal(gov, h.Get(c => ((ClientGUI1.TC)Tr(c, Me(c)).TownCenter[0]).Leader));

			int pilot = Offer((typ, price, bc) => typ == 1 && price <= Math.Min(60, bc));
			OpenLeaders();
			Hire(pilot);
			Row(pilot);
			var ship = h.Get(c => c.lea.lst_LeaderShips.Items.Cast<ListViewItem>().Select(i => (int)i.Tag).First());
			Assert.True(h.Get(c => c.lea.lst_LeaderShips.Visible && !c.lea.lst_LeaderColonies.Visible));
			string name = h.Get(c => ((ClientGUI1.Peon)Tr(c, Me(c)).P[ship]).Name);
			h.Do(c => c.lea.lst_LeaderShips.Items.Cast<ListViewItem>().First(i => (int)i.Tag == ship).Selected = true);
			Said(Title(pilot) + " is now assigned to " + name);
			Said(Title(pilot) + " arrived on " + name);
			Assert.Equal(pilot, h.Get(c => ((ClientGUI1.Peon)Tr(c, Me(c)).P[ship]).Leader));

			OpenLeaders(); // a leader on the way is missing from the list until it is opened again
			Row(pilot);
			h.Do(c => c.lea.cmd_LeaderHire.PerformClick());
			Said("You dismissed " + Title(pilot) + ".");
			Assert.True(h.WaitUntil(c => !c.bReshowLeaders && c.lea.lst_Leaders.Items.Cast<ListViewItem>().All(i => (int)i.Tag != pilot)), "the dismissed leader leaves the list");
		}

		/// <summary>a spy carried as the player's mouse does: a click on the first icon of one list, the pointer moved onto the
		/// other list and one click there</summary>
		void Drag(ListView from, ListView to)
		{
			Pointer(h.Get(c => { var r = from.GetItemRect(0); return from.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)); }), true);
			Assert.True(h.WaitUntil(c => c.SpyCursor == 0, 5), "the spy is picked");
			var drop = h.Get(c => to.PointToScreen(new Point(60, to.Height / 2)));
			Pointer(drop);
			Thread.Sleep(500);
			Pointer(drop, true);
			Assert.True(h.WaitUntil(c => c.SpyCursor == -1, 5), "the spy is placed");
		}

		[Fact]
		public void SpiesAreSentAndSetToSabotageHideAndEspionage()
		{
			Contact();
			// a spy ordered (after clearing the queue) and bought as the shop and its Buy button do
			var (nr, spies) = h.Get(c => (c.SpNr, Tr(c, Me(c)).DefensiveSpies));
			h.Do(c => { c.AddOrder("PeonUpgrade" + nr + ";1;1"); c.AddOrder("PeonUpgrade" + nr + ";1;2"); });
			Func<ClientGUI1, ClientGUI1.TC> home = c => (ClientGUI1.TC)Tr(c, Me(c)).TownCenter[0];
			Assert.True(h.WaitUntil(c => home(c).NextPeonTyp == -2 && home(c).CountDown > 1, 20), "the spy is built");
			Assert.True(h.WaitUntil(c => Tr(c, Me(c)).BC >= (((ClientGUI1.UpgradeTyp)c.UT[1]).Duration - (int)home(c).ProductionNow) * 2, 60), "money for the spy");
			h.Do(c => c.AddOrder("PeonTrade" + nr + ";1"));
			Assert.True(h.WaitUntil(c => Tr(c, Me(c)).DefensiveSpies == spies + 1, 20), "the spy is bought");
			OpenRaces();
			SelectRace();
			var def = h.Get(c => c.rac.lst_SpyDefensive);
			var off = h.Get(c => c.rac.lst_SpyOffensive);
			Assert.True(h.WaitUntil(c => def.Items.Count == spies + 1 && off.Items.Count == 0), "the spy lists");

			int round = h.Get(c => c.Round);
			Drag(def, def); // the mistake: the spy is put back; there is no spy abroad to call home
			Assert.True(h.WaitUntil(c => c.Round > round + 1) && h.Get(c => Tr(c, Me(c)).DefensiveSpies) == spies + 1);
			Drag(def, off);
			Assert.True(h.WaitUntil(c => Dip(c, Me(c), Ki(c)).Spys == 1 && Tr(c, Me(c)).DefensiveSpies == spies && off.Items.Count == 1 && def.Items.Count == spies), "the spy goes abroad");

			string them = h.Get(c => Name(Tr(c, Ki(c))));
			foreach (var (button, mode, word) in new[] { ("cmd_Sabotage", 1, "Sabotage"), ("cmd_Hide", 2, "Infiltration"), ("cmd_Espionage", 0, "Espionage") })
			{
				var b = h.Get(c => (Button)c.rac.Controls.Find(button, true)[0]);
				h.Do(c => b.PerformClick());
				Assert.Equal(Color.Red, h.Get(c => b.ForeColor));
				Said(word + " activated on " + them + " !");
				Assert.Equal(mode, h.Get(c => Dip(c, Me(c), Ki(c)).EspionageSabotageHide));
			}

			// the report (shortcut: every 100 rounds): without defensive spies there the spy steals a tech and is used up;
			// against defensive spies one side loses a spy
			var (loot, guards) = h.Get(c => (Techs(c, Ki(c), Me(c), true).FirstOrDefault(), Tr(c, Ki(c)).DefensiveSpies));
			Paused(c => typeof(ClientGUI1).GetMethod("Espionage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null));
			int abroad = h.Get(c => Dip(c, Me(c), Ki(c)).Spys);
			if (guards > 0)
				Assert.Equal(guards, abroad + h.Get(c => Tr(c, Ki(c)).DefensiveSpies));
			else if (loot != null)
			{
				Said(loot + " technology was stolen from " + h.Get(c => Tr(c, Ki(c)).TribeName) + " by your spies !");
				Assert.Equal(0, abroad);
			}
			else
				Assert.Equal(1, abroad);
		}
	}

	/// <summary>chat in a game of two human players: a host and a client on its UI thread that joins through JoinIP.txt</summary>
	public class ChatTests
	{
		static void Pass(ClientHost p, int race, int banner, string ruler)
		{
			Assert.True(p.WaitUntil(c => c.SR != null && c.SR.Visible, 30), "race");
			p.Do(c => { c.SR.lst_Races.Items[race].Selected = true; c.SR.cmd_RaceAccept.PerformClick(); });
			Assert.True(p.WaitUntil(c => c.SB != null && c.SB.Visible, 30), "banner");
			p.Do(c => ((Button)c.SB.Controls.Find("cmd_Banner" + banner, true)[0]).PerformClick());
			Assert.True(p.WaitUntil(c => c.RN != null && c.RN.Visible, 30), "ruler name");
			p.Do(c => { c.RN.txt_RulerName.Text = ruler; c.RN.cmd_RulerNameOK.PerformClick(); });
		}

		static void Chat(ClientHost p, string text, bool enter)
		{
			var box = p.Field<TextBox>("txt_Chat");
			var ok = p.Field<Button>("cmd_ChatOK");
			Assert.True(p.Get(c => ok.Visible && !box.Visible));
			p.Do(c => ok.PerformClick());
			Assert.True(p.Get(c => box.Visible && c.ListMode == 12), "the chat line opens");
			p.Do(c => { box.Text = text; if (enter) Raise(box, "OnKeyUp", new KeyEventArgs(Keys.Enter)); else ok.PerformClick(); });
			Assert.False(p.Get(c => box.Visible));
		}

		/// <summary>host and join a game of two and go to its rounds (the server answers Stop to differing random counters)</summary>
		static void Start(ClientHost a, ClientHost b)
		{
			Assert.True(a.WaitUntil(c => c.Step > 60) && b.WaitUntil(c => c.Step > 60), "start panels");
			a.Do(c =>
			{
				a.Field<Button>("cmd_StartPanelStart").PerformClick();
				var ip = a.Field<ComboBox>("comboBoxIP");
				ip.SelectedIndex = ip.Items.IndexOf("127.0.0.1");
				a.Field<Button>("cmd_Host").PerformClick();
			});
			Assert.True(a.WaitUntil(c => c.NG != null && c.NG.bconnected), "host: galaxy settings");
			b.Do(c => { b.Field<Button>("cmd_StartPanelJoin").PerformClick(); b.Field<Button>("cmd_Start").PerformClick(); });
			Assert.True(b.WaitUntil(c => c.NG != null && c.NG.bconnected && c.SpNr == 2), "join: galaxy settings");
			Assert.True(a.WaitUntil(c => c.SpAnz == 2) && b.WaitUntil(c => c.SpAnz == 2), "two players");
			b.Do(c => c.NG.cmd_NewGameAccept.PerformClick());
			Assert.True(b.WaitUntil(c => c.bIamReadyNow));
			a.Do(c => c.NG.cmd_NewGameAccept.PerformClick());
			Pass(a, 0, 1, "Alice");
			Pass(b, 1, 2, "Bob");
			Assert.True(a.WaitUntil(c => c.Phase == 10 && c.Round > 2, 60) && b.WaitUntil(c => c.Phase == 10 && c.Round > 2, 30), "the two run their rounds in step");
		}

		[Fact]
		public void ChatLinesReachTheOtherPlayer()
		{
			ServerHost.WaitFor(false);
			using (var a = new ClientHost())
			using (var b = new ClientHost(a))
			{
				Start(a, b);
				string alice = a.Get(c => ((ClientGUI1.Tribe)c.TR[0]).TribeName), bob = b.Get(c => ((ClientGUI1.Tribe)c.TR[1]).TribeName);
				Chat(a, "hello Bob", false);
				DiplomacyTests.Said(b, "Alice of the " + alice + " says: hello Bob");
				DiplomacyTests.Said(a, "You say hello Bob to Bob of the " + bob);
				Chat(b, "hi Alice", true);
				DiplomacyTests.Said(a, "Bob of the " + bob + " says: hi Alice");
				Chat(a, "ok;qxz", false); // a ';' ends the order's text field: the rest is lost
				DiplomacyTests.Said(b, "Alice of the " + alice + " says: ok");
				Assert.DoesNotContain("qxz", b.Get(Msg));
				DiplomacyTests.Strip(b, 2); // the audience's chat line to a race chosen in the races window
				b.Do(c => { c.rac.lst_Diplomats.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 0).Selected = true; c.rac.txt_AudienceChat.Text = "psst";
					Raise(c.rac.cmd_AudienceOK, "OnClick", EventArgs.Empty); });
				DiplomacyTests.Said(a, "Bob of the " + bob + " says: psst");
			}
		}
	}
}
