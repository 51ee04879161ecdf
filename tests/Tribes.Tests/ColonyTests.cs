/*
 * Drives one shared local game through the client's colony list, planet toolbar, shop, research
 * window and ship designer, raising the form's events by reflection or moving the real pointer.
 * Each test then checks the orders queued in OrderList1 at once, and the messages and the tribe's
 * state a round or more later, polling on the UI thread with WaitUntil. Every test of the class
 * runs in the same game, so a test reads only messages from the round it starts in. It also puts
 * back what it changes, such as the tax rate, trade goods at the head of the queue, or workers
 * turned scientists. The helpers reach the local tribe through SpNr - 1 and its home world as
 * TownCenter[0].
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>Colonies, the shop and build queue, research and ship design in a local game.</summary>
	public class ColonyTests : IClassFixture<LocalGame>
	{
		readonly ClientHost h;
		readonly int from; // the round the test starts in: older messages belong to other tests
		/// <summary>
		/// xUnit makes a new ColonyTests for each test, so from is read again each time while the
		/// host and its game stay the same.
		/// </summary>
		public ColonyTests(LocalGame game) { h = game.Host; from = h.Get(c => c.Round); }

		const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		/// <summary>
		/// A left-button press with one click at 0,0, passed to the lists' OnMouseUp.
		/// </summary>
		static readonly MouseEventArgs Left = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
		/// <summary>
		/// Reads a field, private or public, of any object; used for controls of the research and
		/// modification windows reached by name.
		/// </summary>
		static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);
		/// <summary>
		/// SpNr counts players from 1 and TR from 0.
		/// </summary>
		static ClientGUI1.Tribe Me(ClientGUI1 c) => (ClientGUI1.Tribe)c.TR[c.SpNr - 1];
		static ClientGUI1.TC Tc(ClientGUI1 c, int i = 0) => (ClientGUI1.TC)Me(c).TownCenter[i];
		/// <summary>whether the BC pay for the current product (twice its missing production), not done in two rounds</summary>
		static bool Affords(ClientGUI1 c, int spare)
		{
			var t = Tc(c);
			// A non-negative NextPeonTyp indexes PT; a negative one -n names upgrade UT[n - 1], so
			// -64 reads UT[63].
			int cost = t.NextPeonTyp >= 0 ? ((ClientGUI1.PeonTyp)c.PT[t.NextPeonTyp]).ProductionTime : ((ClientGUI1.UpgradeTyp)c.UT[-t.NextPeonTyp - 1]).Duration;
			// Needs more than two rounds of production still missing and BC for twice that plus
			// spare: cost 300, ProductionNow 100, Production 50 leaves 200 > 100, so BC must reach
			// 400 + spare.
			return t.CountDown > 1 && cost - t.ProductionNow > 2 * t.Production && Me(c).BC >= 2 * (cost - (int)t.ProductionNow) + spare;
		}
		/// <summary>whether the treasury moved by the amount, give or take a round's income</summary>
		static bool Paid(ClientGUI1 c, int before, int income, int amount) => Math.Abs(Me(c).BC - before - amount) <= Math.Max(income, Math.Abs(Me(c).BCNew));
		/// <summary>
		/// Only messages of the test's own rounds count.
		/// </summary>
		string Said(ClientGUI1 c) => string.Concat(c.Msg.Cast<ClientGUI1.MsgTyp>().Where(m => m.Round >= from).Select(m => m.Text)); // AddMsg splits long lines
		/// <summary>
		/// A prefix match, since queued orders carry more fields after the ones a test checks.
		/// </summary>
		static bool Ordered(ClientGUI1 c, string o) => c.OrderList1.Cast<string>().Any(s => s.StartsWith(o));
		/// <summary>
		/// The # becomes the player's number and Peon goes in front, so "Tax#;20" with SpNr 2
		/// queues "PeonTax2;20".
		/// </summary>
		static void Order(ClientGUI1 c, string o) => c.AddOrder("Peon" + o.Replace("#", "" + c.SpNr));
		/// <summary>the home world's planet toolbar, as a click on it on the map opens it</summary>
		static void Home(ClientGUI1 c) { var t = Tc(c); c.SelectTC(t.X, t.Y, false); }
		/// <summary>picks the last colonist of one job list with a click on its icon and drops it with a click on the other list's
		/// right end (where Mono lays out a list's scrollbar), the pointer moved there as the player's mouse does</summary>
		void Move(Func<ClientGUI1, ListView> from, Func<ClientGUI1, ListView> to)
		{
			// The centre of the list's last item, turned into screen coordinates and clicked
			// through xdotool.
			Pointer(h.Get(c => { var l = from(c); var r = l.GetItemRect(l.Items.Count - 1); return l.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2)); }), true);
			// PeonCursor turns non-negative while a colonist is held.
			Assert.True(h.WaitUntil(c => c.PeonCursor >= 0, 5), "the colonist is picked");
			// Eight pixels in from the target list's right edge, at half its height.
			var drop = h.Get(c => to(c).PointToScreen(new Point(to(c).Width - 8, to(c).Height / 2)));
			Pointer(drop);
			Thread.Sleep(500);
			// The pointer first moves there, rests half a second, then clicks at the same point.
			Pointer(drop, true);
			Assert.True(h.WaitUntil(c => c.PeonCursor == -1, 5), "the colonist is dropped");
		}
		static void Shop(ClientGUI1 c, Func<ListViewItem, bool> which)
		{
			// First throws if no item matches; the selection alone places no order, the mouse-up
			// below does.
			c.lst_Shop.Items.Cast<ListViewItem>().First(which).Selected = true;
			Raise(c.lst_Shop, "OnMouseUp", Left);
		}
		/// <summary>
		/// Waits for more than n rounds past the current one, so Rounds(0) waits one round; fails
		/// after 30 seconds.
		/// </summary>
		void Rounds(int n) { int r = h.Get(c => c.Round); Assert.True(h.WaitUntil(c => c.Round > r + n, 30)); }

		[Fact]
		public void ColonyListOpensTheHomeWorldWhereAFarmerBecomesWorker()
		{
			int f = 0, w = 0;
			h.Do(c =>
			{
				// Set before the click, so the strip's OnClick finds the pointer in that zone.
				Cursor.Position = new Point(c.Left + 40, c.Top + 10); // the colonies zone of the button strip
				Raise(c.pic_ButtonsLeft, "OnClick");
				Assert.True(c.col.Visible);
				// One line for each colony with Live above zero.
				Assert.Equal(Me(c).TownCenter.Cast<ClientGUI1.TC>().Count(t => t.Live > 0), c.col.lst_Colonies.Items.Count);
				var sort = c.col.cb_Sort;
				Assert.True(sort.Visible && sort.Top >= c.col.lst_Colonies.Bottom && sort.Bottom <= c.col.ClientSize.Height, "the sort box below the list, in the window");
				sort.SelectedIndex = 3; // Food
				// Sorted by food, the home world's line begins with its food in three digits: 7
				// shows as "007 F".
				Assert.StartsWith(Tc(c).Food.ToString("000") + " F", c.col.lst_Colonies.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 0).Text);
				sort.SelectedIndex = 0;
				c.col.lst_Colonies.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 0).Selected = true;
				// A double click on the selected line opens that colony's planet toolbar.
				Raise(c.col.lst_Colonies, "OnDoubleClick");
				var t0 = Tc(c);
				Assert.True(c.ListMode == 3 && c.TCNR == 0 && c.txt_PlanetName.Text == t0.Name, "the home world's toolbar");
				// Each strip holds the colony's people of that job, humans and androids together.
				Assert.Equal(new[] { t0.Farmer + t0.iAndroidFarmers, t0.Worker + t0.iAndroidWorkers, t0.Researcher + t0.iAndroidResearchers },
					new[] { c.lst_ShortCuts.Items.Count, c.lst_PlanetWorker.Items.Count, c.lst_PlanetResearcher.Items.Count });
				foreach (var l in new[] { c.lst_ShortCuts, c.lst_PlanetWorker, c.lst_PlanetResearcher })
				{
					// The handle is read before the pointer passes, so a window made anew would
					// show as a different handle.
					var window = l.Handle;
					Raise(l, "OnMouseEnter");
					Raise(l, "OnMouseLeave");
					Assert.Equal(window, l.Handle); // the pointer's passing keeps the list's window
					// one icon a person, side by side in the strip, as many as it holds
					var icons = Enumerable.Range(0, Math.Min(l.Items.Count, 4)).Select(l.GetItemRect).ToList();
					// Up to four icons share one Y, end inside the list and go left to right.
					Assert.True(icons.All(r => r.Y == icons[0].Y && r.Right <= l.ClientSize.Width) && icons.Zip(icons.Skip(1), (a, b) => a.X < b.X).All(x => x), l.Name + " in a row");
				}
				// Kept for the checks after the drag moves below.
				f = t0.Farmer; w = t0.Worker;
			});
			// Dropped back on its own list.
			Move(c => c.lst_ShortCuts, c => c.lst_ShortCuts);
			h.Do(c =>
			{
				Assert.False(Ordered(c, "PeonChange" + c.SpNr + ";1;0;"), "a farmer put back on the farm is no order");
				Assert.Equal(f + Tc(c).iAndroidFarmers, c.lst_ShortCuts.Items.Count);
			});
			// From the farm to the workers.
			Move(c => c.lst_ShortCuts, c => c.lst_PlanetWorker);
			Assert.True(h.WaitUntil(c => Tc(c).Worker == w + 1, 10), "the job changes a round later");
			Assert.True(h.WaitUntil(c => c.lst_PlanetWorker.Items.Count == w + Tc(c).iAndroidWorkers + 1, 5), "the worker list shows it");
			h.Do(c =>
			{
				Assert.Equal(f - 1, Tc(c).Farmer);
				Assert.Contains("Farmer becomes worker on Planet " + Tc(c).Name, Said(c));
				// Hidden first, so the button is what shows it again.
				c.col.Hide();
				Raise(c.cmd_Colonies, "OnClick"); // the Colonies button beside the view
				Assert.True(c.col.Visible && c.col.lst_Colonies.Items.Count > 0, "the colony list");
			});
		}

		[Fact]
		public void RenameAndTaxRateBecomeOrders()
		{
			int tax = 0, old = 0;
			h.Do(c =>
			{
				Home(c);
				old = Me(c).TaxRate;
			});
			// The name's text colour must be drawn before the keys are raised.
			Assert.True(h.WaitUntil(c => Shows(c.txt_PlanetName, c.txt_PlanetName.ForeColor), 5), "the colony's name is seen");
			h.Do(c =>
			{
				c.txt_PlanetName.Text = "";
				Raise(c.txt_PlanetName, "OnKeyUp", new KeyEventArgs(Keys.Return));
				// With an empty name, Return queues nothing.
				Assert.False(Ordered(c, "PeonPName"), "an empty name is no order");
				c.txt_PlanetName.Text = "Nova Prime";
				Raise(c.txt_PlanetName, "OnKeyUp", new KeyEventArgs(Keys.Return));
				// A click on the BC picture opens the tax panel.
				Raise(c.pic_BC, "OnClick");
				Assert.True(c.pan_Taxrate.Visible);
				// A rate that differs from the current one, so the change can be seen.
				tax = old == 35 ? 20 : 35;
				c.track_TaxRate.Value = tax;
				c.cmd_SetTax.PerformClick();
				// The panel closes and the label changes at once, before the round brings the new
				// rate back.
				Assert.True(!c.pan_Taxrate.Visible && c.lbl_TaxRate.Text == "Tax " + tax + "%");
			});
			// Both orders come back with a round: the colony's name and the tribe's rate.
			Assert.True(h.WaitUntil(c => Tc(c).Name == "Nova Prime" && Me(c).TaxRate == tax, 10));
			h.Do(c =>
			{
				var t = Tc(c);
				// The galaxy's planet record carries the new name too.
				Assert.Equal("Nova Prime", ((ClientGUI1.PlanetStruct)((ClientGUI1.StarStruct)((ClientGUI1.GalaxyStruct)c.Universe.Galaxy[t.g]).Star[t.s]).Planet[t.p]).Name);
				Assert.Contains("is now called Nova Prime", Said(c));
				Assert.Contains("Tax rate set to " + tax + "%", Said(c));
				// The old rate is queued again for the tests that follow.
				Order(c, "Tax#;" + old);
			});
		}

		[Fact]
		public void TaxRateTakesItsShareOfProductionHalfIntoBC()
		{
			h.Do(c =>
			{
				int old = Me(c).TaxRate;
				// For rates 0 and 40, the tax order is applied at once and colony 0 recomputed,
				// without waiting for a round.
				var split = new[] { 0, 40 }.Select(rate =>
				{
					c.HandlePeonOrder("PeonTax" + c.SpNr + ";" + rate);
					c.CalculateTC(c.SpNr - 1, 0);
					return new[] { (int)Tc(c).Production, Tc(c).TaxProduction, Tc(c).TaxBC };
				}).ToArray();
				// Puts the rate back before the asserts, which may throw.
				c.HandlePeonOrder("PeonTax" + c.SpNr + ";" + old);
				int gross = split[0][0];
				Assert.True(gross > 0 && split[0][1] == 0 && split[0][2] == 0, "no tax takes nothing");
				// 40 % of the untaxed production, truncated: gross 125 takes 50.
				Assert.Equal((int)(gross * 0.4f), split[1][1]);
				// Half the tax becomes BC: 50 gives 25.
				Assert.Equal(split[1][1] / 2, split[1][2]);
				// What stays is gross less tax, or one less by rounding: 75 or 74.
				Assert.InRange(split[1][0], gross - split[1][1] - 1, gross - split[1][1]);
			});
		}

		[Fact]
		public void FarmerTravelsToASecondColonyByFreighter()
		{
			h.Do(c =>
			{
				Order(c, "Upgrade#;1;1"); // trade goods: the queue is free for two freighters
				Order(c, "Create#;1;4"); // PT[3], the freighter
				Order(c, "Create#;1;4");
				// A second colony founded on an earlier run stands already.
				if (Me(c).TownCenter.Count > 1) return;
				// the colony ship settles the nearest free planet with room, as its colonize order does
				var t = Tc(c);
				var g = (ClientGUI1.GalaxyStruct)c.Universe.Galaxy[t.g];
				var free = Enumerable.Range(0, g.Star.Count).SelectMany(s => ((ClientGUI1.StarStruct)g.Star[s]).Planet.Cast<ClientGUI1.PlanetStruct>().Select((pl, p) => new { s, p, pl }))
					.Where(x => x.pl.Pop == 0 && x.pl.Climate <= 9 && x.pl.MaxPop > 1).OrderBy(x => Math.Abs(x.pl.X - t.X) + Math.Abs(x.pl.Y - t.Y)).First();
				// The first live peon of Typ 0; the order counts peons from 1.
				int ship = Me(c).P.Cast<ClientGUI1.Peon>().ToList().FindIndex(p => p.Typ == 0 && p.Live > 0);
				Order(c, "Work#;" + (ship + 1) + ";" + free.pl.X + ";" + free.pl.Y + ";1;" + t.g + ";" + free.s + ";" + free.p);
			});
			Assert.True(h.WaitUntil(c => Me(c).TownCenter.Count > 1, 40), "the colony ship founds a colony");
			int f = 0, to = 0;
			// At least four units of freighter room free.
			Func<ClientGUI1, bool> carry = c => Me(c).FreighterTotal - Me(c).FreighterUsed >= 4;
			// The first pass sends the farmer with too few freighters, the second after they are
			// bought.
			for (int k = 0; k < 2; k++)
			{
				// Only on the second pass, up to 120 rounds: the product is bought whenever
				// Affords holds, then a round passes.
				for (int r = 0; k == 1 && r < 120 && !h.Get(carry); r++)
				{
					h.Do(c => { if (Affords(c, 100)) Order(c, "Trade#;1"); }); // leaves BC for the other tests
					Rounds(0);
				}
				h.Do(c =>
				{
					// The first pass expects no room, the second room.
					Assert.Equal(k == 1, carry(c));
					Home(c);
					f = Tc(c).Farmer;
					c.lst_ShortCuts.Items[c.lst_ShortCuts.Items.Count - 1].Selected = true;
					Raise(c.lst_ShortCuts, "OnClick");
					// A left mouse-up on the picked last farmer offers the other colonies.
					Raise(c.lst_ShortCuts, "OnMouseUp", Left);
					Assert.True(c.lst_TransferPlanets.Visible, "the other colonies are offered");
					var item = c.lst_TransferPlanets.Items[0];
					// The item's Tag is the colony's index; the order counts from 1.
					to = (int)item.Tag;
					item.Selected = true;
					Raise(c.lst_TransferPlanets, "OnMouseUp", Left);
					Assert.True(Ordered(c, "PeonTransfer" + c.SpNr + ";1;" + (to + 1) + ";0") && c.PeonCursor == -1);
				});
				if (k == 0)
				{
					// Refused for want of freighters, so the farm keeps its count.
					Assert.True(h.WaitUntil(c => Said(c).Contains("You need more Freighters !"), 10));
					Assert.Equal(f, h.Get(c => Tc(c).Farmer));
				}
			}
			// The destination's farmers before the farmer arrives.
			int f2 = h.Get(c => Tc(c, to).Farmer);
			Assert.True(h.WaitUntil(c => Tc(c).Farmer == f - 1, 10), "the farmer leaves");
			h.Do(c => Assert.Contains("Farmer transfer from " + Tc(c).Name + " to " + Tc(c, to).Name + " ETA:", Said(c)));
			Assert.True(h.WaitUntil(c => Tc(c, to).Farmer == f2 + 1 && Said(c).Contains("Farmer arrived at " + Tc(c, to).Name), 30), "and arrives");
		}

		[Fact]
		public void ShopOrdersAShipAndABuildingIntoTheQueueAndBuysTheShip()
		{
			int ship = 0, bc = 0, income = 0;
			string name = null;
			h.Do(c =>
			{
				Home(c);
				// With trade goods at the head of the queue the button reads Change.
				Assert.Equal("Change", c.cmd_PlanetBuy.Text);
				c.cmd_PlanetBuy.PerformClick();
				Assert.True(c.ListMode == 6 && c.lst_Shop.Visible && c.cmd_PlanetBuy.Text == "Design", "the shop");
				// The item with picture 0 is trade goods, as the message checked next says.
				Shop(c, i => i.ImageIndex == 0);
				Assert.Contains("Trade Goods ordered on " + Tc(c).Name, Said(c));
				// The shop's Tag less ShipOffset is the ship's index in PT.
				ship = (int)c.lst_Shop.Items.Cast<ListViewItem>().First(i => i.Text == "Freighter").Tag - c.ShipOffset;
				name = ((ClientGUI1.PeonTyp)c.PT[ship]).Name;
				Shop(c, i => i.Text == "Freighter");
				Shop(c, i => i.Text == "Housing");
				// Trade goods (upgrade 1), the freighter (PT index + 1) and housing (upgrade 64).
				Assert.True(Ordered(c, "PeonUpgrade" + c.SpNr + ";1;1") && Ordered(c, "PeonCreate" + c.SpNr + ";1;" + (ship + 1)) && Ordered(c, "PeonUpgrade" + c.SpNr + ";1;64"));
				Assert.Contains("New " + name + " ordered on " + Tc(c).Name, Said(c));
			});
			Assert.True(h.WaitUntil(c => Tc(c).CountDown > 1 && Tc(c).NextPeonTyp == ship && Tc(c).OrderList.Count == 1, 10), "the ship first, the building waits");
			// The waiting building shows as picture 63, the index of upgrade 64 in UT.
			Assert.True(h.WaitUntil(c => c.lst_PlanetQueue.Items.Count == 2 && c.lst_PlanetQueue.Items[1].ImageIndex == 63, 5), "the queue shows both");
			h.Do(c => c.cmd_PlanetChange.PerformClick()); // closes the shop
			Assert.True(h.WaitUntil(c => c.ListMode == 3 && c.cmd_PlanetBuy.Text == "Buy", 5), "the toolbar's button buys");
			// Waits until the missing production is worth buying, with 10 BC to spare.
			Assert.True(h.WaitUntil(c => Affords(c, 10), 40), "the price falls as the ship is built");
			// BC and income saved just before the purchase, for Paid.
			h.Do(c => { bc = Me(c).BC; income = Math.Abs(Me(c).BCNew); c.cmd_PlanetBuy.PerformClick(); });
			Assert.True(h.WaitUntil(c => Said(c).Contains(name + " Production finished for"), 10));
			h.Do(c =>
			{
				int paid = int.Parse(Regex.Match(Said(c), name + @" Production finished for (\d+) BC").Groups[1].Value);
				// The price is twice the missing production, so even and never above twice the
				// full ProductionTime.
				Assert.True(paid > 0 && paid % 2 == 0 && paid <= 2 * ((ClientGUI1.PeonTyp)c.PT[ship]).ProductionTime, "twice the production still missing");
				Assert.True(Paid(c, bc, income, -paid));
			});
			// oldbc catches up when the shown treasury is redrawn.
			Assert.True(h.WaitUntil(c => c.oldbc == Me(c).BC, 5), "the treasury shows the new BC");
			// NextPeonTyp -64 means the housing upgrade now in production.
			Assert.True(h.WaitUntil(c => Said(c).Contains("finished construction: " + name) && Tc(c).NextPeonTyp == -64, 10), "the building follows");
			h.Do(c => c.cmd_PlanetBuy.PerformClick());
			// Buying the housing costs more than what the purchase left.
			Assert.True(h.WaitUntil(c => Said(c).Contains("you are short by"), 10), "housing costs more than the treasury");
			// Trade goods again, for the next test.
			h.Do(c => Order(c, "Upgrade#;1;1"));
		}

		[Fact]
		public void TradeGoodsEmptiesTheQueueAndOneProductIsBoughtARound()
		{
			h.Do(c =>
			{
				Home(c);
				// Create orders count ship types from 1.
				int scout = c.PT.Cast<ClientGUI1.PeonTyp>().ToList().FindIndex(p => p.Name == "Scout") + 1;
				Order(c, "Upgrade#;1;1");
				Order(c, "Create#;1;" + scout);
				Order(c, "Create#;1;" + scout);
			});
			// One scout in production, the second left in OrderList.
			Assert.True(h.WaitUntil(c => Tc(c).CountDown > 1 && Tc(c).OrderList.Count == 1, 10), "one ship in the making, one waiting");
			Assert.True(h.WaitUntil(c => c.lst_PlanetQueue.Items.Count == 2 && c.cmd_PlanetBuy.Text == "Buy", 5));
			Assert.True(h.WaitUntil(c => Affords(c, 10), 40));
			// Two purchases in one round: the second is refused.
			h.Do(c => { Order(c, "Trade#;1"); Order(c, "Trade#;1"); });
			Assert.True(h.WaitUntil(c => Said(c).Contains("You can buy only one Product in a round."), 10));
			h.Do(c => Order(c, "Upgrade#;1;1"));
			// Trade goods clear both the production and the waiting order.
			Assert.True(h.WaitUntil(c => Tc(c).CountDown == 0 && Tc(c).OrderList.Count == 0, 10), "trade goods clear the queue");
			Assert.True(h.WaitUntil(c => c.lst_PlanetQueue.Items.Count == 1 && c.lst_PlanetQueue.Items[0].ToolTipText == "Trade Goods" && c.cmd_PlanetBuy.Text == "Change", 5));
		}

		[Fact]
		public void ScrapSellsABuildingForHalfItsCost()
		{
			const int barracks = 5;
			int bc = 0, income = 0;
			h.Do(c =>
			{
				Home(c);
				// Raising the list's selection change opens the colony's surface view.
				Raise(c.lst_PlanetBC, "OnSelectedIndexChanged"); // the surface view
				Assert.True(c.ListMode == 11 && c.cmd_PlanetBuy.Text == "Scrap");
			});
			Assert.True(h.WaitUntil(c => Shows(c.cmd_PlanetBuy, c.cmd_PlanetBuy.ForeColor), 5), "Scrap is seen");
			h.Do(c =>
			{
				// The shop lists the index of each building the colony has, in order.
				Assert.Equal(Enumerable.Range(0, Tc(c).Building.Count).Where(i => (bool)Tc(c).Building[i]), c.lst_Shop.Items.Cast<ListViewItem>().Select(i => (int)i.Tag));
				// Scrap with nothing chosen only asks for a choice.
				c.cmd_PlanetBuy.PerformClick();
				Assert.Contains("Select a building to scrap !", Said(c));
				var item = c.lst_Shop.Items.Cast<ListViewItem>().First(i => (int)i.Tag == barracks);
				// Half the cost, by integer division: Duration 75 sells for 37.
				Assert.Equal("Sell " + ((ClientGUI1.UpgradeTyp)c.UT[barracks]).Duration / 2, item.SubItems[1].Text);
				item.Selected = true;
				c.cmd_PlanetBuy.PerformClick();
				// The second Scrap is refused with "This was already scrapped !".
				c.cmd_PlanetBuy.PerformClick();
				bc = Me(c).BC;
				income = Math.Abs(Me(c).BCNew);
			});
			Assert.True(h.WaitUntil(c => !(bool)Tc(c).Building[barracks], 10));
			h.Do(c =>
			{
				var ut = (ClientGUI1.UpgradeTyp)c.UT[barracks];
				Assert.Contains(ut.Name + " scrapped on " + Tc(c).Name + " for " + ut.Duration / 2 + " BC.", Said(c));
				Assert.Contains("This was already scrapped !", Said(c));
				// The treasury grows by the selling price.
				Assert.True(Paid(c, bc, income, ut.Duration / 2));
			});
		}

		[Fact]
		public void ResearchChosenInTheResearchWindowStartsAndArrives()
		{
			int cat = 0, sub = 0, lvl = 0, moved = 0, r0 = 0;
			h.Do(c =>
			{
				Home(c);
				moved = Tc(c).Worker; // workers turn scientists, so the research comes sooner
				// Each worker changes from job 1 to job 2; the same count goes back at the end.
				for (int k = 0; k < moved; k++) Order(c, "Change#;1;1;2");
				Raise(c.pic_Research, "OnClick");
				Assert.True(c.r3.Visible);
				cat = Enumerable.Range(0, 8).OrderBy(i => int.Parse(Get<Label>(c.r3, "lbl_Research" + (i + 1) + "Cost").Text)).First(); // the cheapest field
				var lst = Get<ListView>(c.r3, "lst_Research" + (cat + 1));
				// The first item with text in the cheapest field.
				var item = lst.Items.Cast<ListViewItem>().First(i => i.Text.Length > 0);
				sub = item.Index;
				// The field's level before research, to see it rise.
				lvl = Me(c).Upgrades[cat];
				item.Selected = true;
				Raise(lst, "OnClick");
				// The order is queued and the window closes.
				Assert.True(Ordered(c, "PeonResearch" + c.SpNr + ";" + cat + ";" + sub) && !c.r3.Visible);
			});
			Assert.True(h.WaitUntil(c => Me(c).ResearchCategory == cat || Me(c).Upgrades[cat] > lvl, 10), "a round later"); // a full pool completes it at once
			h.Do(c => { Assert.Contains(c.ResearchTyp[cat] + " Research ", Said(c)); r0 = Me(c).Research; });
			Assert.True(h.WaitUntil(c => (Me(c).Research > r0 && c.oldResearch == Me(c).Research) || Me(c).Upgrades[cat] > lvl, 30), "the research points grow every tenth round");
			Assert.True(h.WaitUntil(c => Me(c).Upgrades[cat] > lvl, 60), "the tech arrives");
			h.Do(c =>
			{
				// Researched is marked at the old level and the chosen item, and no field is being
				// researched.
				Assert.True(Me(c).Researched[cat, lvl, sub] && Me(c).ResearchCategory == -1);
				Assert.Contains("Your scientists have completed their research in", Said(c));
				for (int k = 0; k < moved; k++) Order(c, "Change#;1;2;1");
			});
		}

		[Fact]
		public void ResearchClickWithoutChoiceSendsNothingAndHighFieldsCountAsSeven()
		{
			h.Do(c =>
			{
				Raise(c.pic_Research, "OnClick");
				// Nothing selected in the second field.
				foreach (ListViewItem i in c.r3.lst_Research2.Items) i.Selected = false;
				Raise(c.r3.lst_Research2, "OnClick");
				Assert.False(Ordered(c, "PeonResearch"), "no choice, no order");
				// No order, and the window stays open.
				Assert.True(c.r3.Visible, "the window stays open");
				c.r3.Hide();
				// Field 9, beyond the eight the window offers.
				Order(c, "Research#;9;0");
			});
			Assert.True(h.WaitUntil(c => Me(c).ResearchCategory == 7, 10), "fields 8 to 10 are taken as field 7");
			h.Do(c => Assert.Contains(c.ResearchTyp[7] + " Research ", Said(c)));
		}

		/// <summary>the ship designer, opened from the home world's shop, with no weapons</summary>
		static void Designer(ClientGUI1 c)
		{
			Home(c);
			c.cmd_PlanetBuy.PerformClick(); // Change: the shop
			c.cmd_PlanetBuy.PerformClick(); // Design
			c.cmd_DesignClearWeapon.PerformClick();
		}
		/// <summary>adds the first weapon type through the Modifications window: Add, then Done</summary>
		static void Weapon(ClientGUI1 c, int amount)
		{
			c.cmd_DesignAddWeapon.PerformClick();
			// The weapon type with Tag 0, WT[0].
			c.mod.lst_WeaponDesign.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 0).Selected = true;
			c.mod.txt_WeaponAmount.Text = "" + amount;
			Get<Button>(c.mod, "cmd_WeaponDesign2Add").PerformClick();
			Get<Button>(c.mod, "cmd_WeaponDesignCancel").PerformClick();
		}

		[Fact]
		public void DesignerBuildsANewShipTypeThatTheShopOffers()
		{
			h.Do(c =>
			{
				Designer(c);
				Assert.True(c.ListMode == 13 && c.pan_Design.Visible);
				while (c.ClassNr != 1) c.cmd_DesignClassRight.PerformClick();
				// One step right gives TypNr 1 and a name ending in " II".
				c.cmd_DesignTypRight.PerformClick();
				Assert.Equal(c.ShipClassName[1], c.txt_DesignClass.Text);
				Assert.True(c.TypNr == 1 && c.txt_DesignTyp.Text.EndsWith(" II"));
				// The cost with no weapons, to see a weapon raise it.
				int cost = c.TotalCost;
				Weapon(c, 1);
				Assert.True(!c.mod.Visible && c.ProtoTyp.Weapon.Count == 1 && c.TotalCost > cost);
				Assert.Equal("1 " + ((ClientGUI1.WeaponTyp)c.WT[0]).Name, c.lst_WeaponReport.Items[0].Text);
				c.txt_DesignTyp.Text = "Colony Guard";
				c.cmd_DesignEditWeapon.PerformClick();
				// The design button of the weapon strip sends the design and returns to the shop.
				Assert.True(Ordered(c, "PeonDesign" + c.SpNr + ";1;1;Colony Guard;") && c.ListMode == 6);
			});
			Assert.True(h.WaitUntil(c => c.lst_Shop.Items.Cast<ListViewItem>().Any(i => i.Text == "Colony Guard"), 10), "the shop offers the new type");
			h.Do(c =>
			{
				var pt = c.PT.Cast<ClientGUI1.PeonTyp>().Last(p => p.Name == "Colony Guard");
				// Of the same class and type, with the one weapon, made by this player (SpNr
				// counts from 1).
				Assert.True(pt.Class == 1 && pt.Typ == 1 && pt.Weapon.Count == 1 && pt.Creator == c.SpNr - 1);
			});
		}

		[Fact]
		public void DesignSavedToAShpFileLoadsBack()
		{
			string line = null;
			h.Do(c => { Home(c); c.cmd_PlanetBuy.PerformClick(); });
			Assert.True(h.WaitUntil(c => c.cmd_PlanetBuy.Text == "Design" && Shows(c.cmd_PlanetBuy, c.cmd_PlanetBuy.ForeColor), 5), "the shop's Design is seen");
			h.Do(Designer);
			Assert.True(h.WaitUntil(c => Shows(c.cmd_DesignSave, c.cmd_DesignSave.ForeColor) && Shows(c.cmd_DesignLoad, c.cmd_DesignLoad.ForeColor), 5), "Save and Load are seen");
			h.Do(c =>
			{
				c.txt_DesignTyp.Text = "Shelf Queen";
				c.cmd_DesignSave.PerformClick();
				// The design is written as one order line to a file named after it in the working
				// folder.
				line = File.ReadAllLines(Path.Combine(h.Dir, "Shelf Queen.shp"))[0];
				Assert.StartsWith("PeonDesign" + c.SpNr + ";" + c.ClassNr + ";" + c.TypNr + ";Shelf Queen;", line);
				Assert.Contains("Ship Design Shelf Queen.shp saved.", Said(c));
				c.cmd_DesignLoad.PerformClick();
				Assert.True(c.ListMode == 14 && c.lst_Constructions.Visible);
				c.cmd_DesignEditWeapon.PerformClick(); // loads the chosen files: none
				Assert.Contains("Select a Construction", Said(c));
				c.lst_Constructions.Items.Cast<ListViewItem>().First(i => i.Text == "Shelf Queen").Selected = true;
				Raise(c.lst_Constructions, "OnDoubleClick");
				// The loaded line is queued unchanged, and the shop opens again.
				Assert.True(c.OrderList1.Contains(line) && c.ListMode == 6);
			});
			Assert.True(h.WaitUntil(c => c.PT.Cast<ClientGUI1.PeonTyp>().Any(p => p.Name == "Shelf Queen"), 10), "the loaded design is built");
		}

		[Fact]
		public void WeaponsTakeSpaceByAmountAndAnOversizedDesignIsRefused()
		{
			h.Do(c =>
			{
				Designer(c);
				int space = c.SpaceRemained;
				Weapon(c, 1);
				// The space one weapon takes.
				int one = space - c.SpaceRemained;
				c.cmd_DesignClearWeapon.PerformClick();
				Weapon(c, 3);
				Assert.True(one > 0 && c.SpaceRemained == space - 3 * one, "three weapons take three times the space");
				c.cmd_DesignClearWeapon.PerformClick();
				// A thousand overfill the hull: space below zero and the costs in red.
				Weapon(c, 1000);
				Assert.True(c.SpaceRemained < 0 && c.lbl_Costs.ForeColor == Color.Red);
				c.cmd_DesignAddWeapon.PerformClick();
				c.mod.txt_WeaponAmount.Text = "abc"; // typed: no number counts as none
				c.mod.cmd_DesignWeaponAmountRight.PerformClick();
				// "abc" counts as none, and the right arrow makes it 1.
				Assert.Equal("1", c.mod.txt_WeaponAmount.Text);
				Get<Button>(c.mod, "cmd_WeaponDesignCancel").PerformClick();
				// An oversized design is refused: no order, and the designer stays open.
				c.cmd_DesignEditWeapon.PerformClick();
				Assert.Contains("Not enough space.", Said(c));
				Assert.True(!Ordered(c, "PeonDesign") && c.ListMode == 13, "nothing is built");
				c.cmd_DesignSHipCancel.PerformClick();
				// Cancel goes back to the shop.
				Assert.Equal(6, c.ListMode);
			});
		}
	}
}
