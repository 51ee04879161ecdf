using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Xunit;
using static Tribes.ClientGUI1;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>
	/// Galaxy view, selection, fleets, ship orders and combat in a local game. The mouse goes through the poll ComputeMousePos:
	/// the cursor where the code's own CalculateVideoPosFromPos/CalculatePosFromMouse put a tile, the X11 driver's buttons.
	/// </summary>
	[TestCaseOrderer("Tribes.Tests.ByName", "Tribes.Tests")]
	public class FleetTests : IClassFixture<LocalGame>
	{
		readonly ClientHost h;
		public FleetTests(LocalGame game) { h = game.Host; }

		const MouseButtons Left = MouseButtons.Left, Right = MouseButtons.Right;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Type X11 = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11");
		static T F<T>(object o, string n) => (T)o.GetType().GetField(n, All).GetValue(o);
		static Tribe Me(ClientGUI1 c) => (Tribe)c.TR[c.SpNr - 1];
		static Peon P(ClientGUI1 c, int i) => (Peon)Me(c).P[i];
		static ShadowTile Sh(ClientGUI1 c, int i) => (ShadowTile)((ShadowTribe)c.ST[c.SpNr - 1]).OldPeon[i];
		static TC Home(ClientGUI1 c) => (TC)Me(c).TownCenter[0];
		static IEnumerable<int> Own(ClientGUI1 c) => Enumerable.Range(0, Me(c).P.Count);
		static Point Pt(Peon p) => new Point(p.X, p.Y);
		static bool Near(Point a, int x, int y, int d) => Math.Abs(a.X - x) <= d && Math.Abs(a.Y - y) <= d;
		static int Count(ClientGUI1 c, string m) => L<MsgTyp>(c.Msg).Count(x => x.Text == m);
		static Point To(Peon p) => new Point(p.DX, p.DY);
		static int[] Selected(ClientGUI1 c) => Own(c).Where(i => Sh(c, i).bSelected).ToArray();
		// a copy of a list the game thread changes (by index: an enumerator would object)
		static List<T> L<T>(System.Collections.IList a) => Enumerable.Range(0, a.Count).Select(i => (T)a[i]).ToList();
		static string Cockpit(ClientGUI1 c) => string.Join("|", c.shi.lst_Cockpit.Items.Cast<object>());
		static string[] Listed(ClientGUI1 c) => c.col.lst_Colonies.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
		static ListView FleetBar(ClientGUI1 c) => F<ListView>(c, "lst_FleetNew");
		int Ship(Func<Peon, PeonTyp, bool> f) => h.Get(c => Own(c).First(i => P(c, i).Live > 0 && f(P(c, i), (PeonTyp)c.PT[P(c, i).Typ])));
		bool Scout(Peon p, PeonTyp t) => p.Typ > 4 && t.Engines > 0;
		void Speed(int v) => h.Do(c => F<TrackBar>(c, "trackBar_Time").Value = v);
		float Zoom(Action<ClientGUI1> a) => h.Get(c => { a(c); return c.zoomFactor; });
		static void Press(ClientGUI1 c, string pic) => Raise(F<Control>(c, pic), "OnClick", EventArgs.Empty);
		void Wait(Func<ClientGUI1, bool> f, int s = 10, Func<ClientGUI1, string> why = null, [CallerLineNumber] int line = 0) => Assert.True(h.WaitUntil(f, s), "line " + line + (why == null ? "" : ": " + h.Get(why)));
		void Rounds(int n) { int r = h.Get(c => c.Round); Wait(c => c.Round >= r + n); }
		static int[] Tags(ClientGUI1 c) => c.col.lst_Colonies.Items.Cast<ListViewItem>().Select(i => (int)i.Tag).ToArray();

		static void Shift(bool down) => F<byte[]>(X11.GetField("Keyboard", All).GetValue(null), "key_state_table")[0x10] = (byte)(down ? 0x80 : 0);

		static void Answer(ClientGUI1 c)
		{
			if (c.r3.Visible && c.r3.lst_Research1.Items.Count > 0)
			{
				c.r3.lst_Research1.Items[0].Selected = true;
				Raise(c.r3.lst_Research1, "OnClick", EventArgs.Empty);
			}
		}

		// what the poll sees: cursor and buttons (a research question popping up is answered first)
		static void Mouse(ClientGUI1 c, Point screen, MouseButtons b)
		{
			Answer(c);
			Cursor.Position = screen;
			X11.GetField("MouseState", All).SetValue(null, b);
			c.ComputeMousePos();
		}

		// the screen point the poll maps to tile (x, y), searched around CalculateVideoPosFromPos's point
		static Point At(ClientGUI1 c, int x, int y)
		{
			c.CalculateVideoPosFromPos(x, y);
			int vx = c.vx, vy = c.vy, tx = c.tx, ty = c.ty;
			for (int i = 0; i < 81; i++)
			{
				int mx = vx + (int)((i % 9 - 4) * 24 * c.zoomFactor), my = vy + (int)((i / 9 - 4) * 12 * c.zoomFactor);
				c.CalculatePosFromMouse(mx, my, false);
				bool hit = c.tx == x && c.ty == y;
				c.tx = tx; c.ty = ty;
				if (hit) return new Point(c.D.Left + mx - c.mox, c.D.Top + my - c.moy);
			}
			throw new InvalidOperationException("tile " + x + "," + y + " is not on the screen");
		}

		void Click(Func<ClientGUI1, Point> at, MouseButtons b = Left)
		{
			h.Do(c => Mouse(c, at(c), b));
			h.Do(c => Mouse(c, Cursor.Position, MouseButtons.None));
		}

		void Click(int x, int y, MouseButtons b = Left) => Click(c => At(c, x, y), b);
		void Pick(int k) => Click(c => At(c, P(c, k).X, P(c, k).Y));
		void Aim(int x, int y, MouseButtons b) { Center(x, y); Click(x, y, b); }
		static void Move(ClientGUI1 c, int k, Point t) => c.AddOrder("PeonMove" + c.SpNr + ";" + (k + 1) + ";" + t.X + ";" + t.Y);
		static bool Free(ClientGUI1 c, Point t) => c.gameBoard[t.X, t.Y].Middle == TileIndex.None && Planets(c).All(p => p.X != t.X || p.Y != t.Y);

		void Center(int x, int y)
		{
			h.Do(c => { c.Pos = new Point(x, y); c.bRepos = true; });
			Wait(c => !c.bRepos);
		}

		// a zone of the button strip below the view, where the mouse is on the screen
		static void Strip(ClientGUI1 c, string pic, int x, int y)
		{
			Cursor.Position = F<Control>(c, "pan_NewButtons").PointToScreen(new Point(x, y));
			Press(c, pic);
		}

		// the nearest free habitable planet that a colony ship's right-click on it lands on
		static PlanetStruct Planet(ClientGUI1 c, int k, bool inRange)
		{
			var home = Home(c);
			return Planets(c).Where(p => p.Climate <= 9 && p.Pop == 0 && c.gameBoard[p.X, p.Y].Middle == TileIndex.None
				&& Beside(c, p.X, p.Y) == new Point(p.X, p.Y) && c.InRange(c.SpNr - 1, k, p.X, p.Y) == inRange)
				.OrderBy(p => Math.Max(Math.Abs(p.X - home.X), Math.Abs(p.Y - home.Y))).First();
		}
		static List<PlanetStruct> Planets(ClientGUI1 c) => L<GalaxyStruct>(c.Universe.Galaxy)
			.SelectMany(g => L<StarStruct>(g.Star)).SelectMany(s => L<PlanetStruct>(s.Planet)).ToList();
		// where a colony ship's right-click on (x, y) lands: the last habitable planet beside it
		static Point Beside(ClientGUI1 c, int x, int y) => Planets(c).Where(p => p.Climate <= 9).Select(p => new Point(p.X, p.Y)).LastOrDefault(p => Near(p, x, y, 1));

		[Fact]
		public void Job07_GalaxyViewScrollsZoomsAndJumps()
		{
			h.Do(c => F<Button>(c, "cmd_MoveHome").PerformClick());
			Wait(c => !c.bRepos);
			var home = h.Get(c => c.Pos);
			Func<string, Point> move = b => h.Get(c => { F<Button>(c, b).PerformClick(); return new Point(c.Pos.X - home.X, c.Pos.Y - home.Y); });
			Assert.Equal(new Point(-3, 3), move("cmd_MoveUp"));
			Assert.Equal(new Point(0, 6), move("cmd_MoveRight"));
			Assert.Equal(new Point(3, 3), move("cmd_MoveDown"));
			Assert.Equal(new Point(0, 0), move("cmd_MoveLeft"));

			Assert.Equal(1.1f, Zoom(c => F<Button>(c, "cmd_ZoomIn").PerformClick()));
			Assert.True(h.Get(c => c.Pos.X > home.X && c.Pos.X - home.X == c.Pos.Y - home.Y), "zooming in keeps the centre tile");
			Assert.Equal(1f, Zoom(c => F<Button>(c, "cmd_ZoomOut").PerformClick()));
			Assert.Equal(1.1f, Zoom(c => Raise(c, "OnMouseWheel", new MouseEventArgs(0, 0, 9, 9, 120))));
			Assert.Equal(1f, Zoom(c => Raise(c, "OnMouseWheel", new MouseEventArgs(0, 0, 9, 9, -120))));
			Assert.Equal(1.5f, Zoom(c => F<TrackBar>(c, "trackBar_Zoom").Value = 5));
			Assert.Contains("ZoomFactor:1.5", h.Get(Msg));
			// the centre button: upper band zooms out a step, lower band in, middle band goes home at zoom 1
			Assert.Equal(1.6f, Zoom(c => Strip(c, "pic_ButtonsCenter", 300, 5)), 3);
			Assert.Equal(1.5f, Zoom(c => Strip(c, "pic_ButtonsCenter", 300, 55)), 3);
			h.Do(c => Strip(c, "pic_ButtonsCenter", 300, 30));
			Wait(c => !c.bRepos && c.Pos == home && c.zoomFactor == 1f && F<TrackBar>(c, "trackBar_Zoom").Value == 10);
			// no battle yet: the battle button keeps the view
			Assert.Equal(home, h.Get(c => { Press(c, "pic_Command"); return c.Pos; }));

			// the minimap has a point for each star; a click there takes the view to that star
			Wait(c => c.r2.Visible && c.planetMap.Count == ((GalaxyStruct)c.Universe.Galaxy[0]).Star.Count, 20);
			var star = h.Get(c =>
			{
				var t = Home(c);
				var s = (StarStruct)((GalaxyStruct)c.Universe.Galaxy[0]).Star[t.s];
				var p = (Point)c.planetMap[t.s];
				Raise(c.r2, "OnMouseClick", new MouseEventArgs(Left, 1, p.X, p.Y, 0));
				return new[] { new Point(s.X, s.Y), c.Pos };
			});
			Assert.Equal(star[0], star[1]);
			// it draws the own ships in the banner colour and the cross of the last battle
			// (it is drawn every tenth round straight on the window, so it is looked at right after that)
			Wait(c =>
			{
				Answer(c);
				if (c.Round % 10 != 5) return false;
				var r = c.r2.RectangleToScreen(c.r2.ClientRectangle);
				var b = new Bitmap(r.Width, r.Height);
				using (var g = Graphics.FromImage(b)) g.CopyFromScreen(r.Location, Point.Empty, r.Size);
				var seen = Enumerable.Range(0, r.Width * r.Height).Select(i => b.GetPixel(i % r.Width, i / r.Width)).ToList();
				return seen.Contains(Color.FromArgb(255, 0, 0)) && seen.Contains(Color.FromArgb(240, 128, 128));
			}, 40);
		}

		[Fact]
		public void Job08_SelectionByClickAndRectangle()
		{
			var home = h.Get(Home);
			Center(home.X, home.Y);
			Click(home.X, home.Y);
			Assert.Equal("3 0 True", h.Get(c => c.ListMode + " " + c.TCNR + " " + ((ShadowTile)((ShadowTribe)c.ST[c.SpNr - 1]).OldTC[0]).bSelected));

			int k = Ship((p, t) => p.Typ == 0);
			Pick(k);
			Assert.Equal(new[] { k }, h.Get(Selected));
			Assert.Equal("4 " + k + " True " + h.Get(c => P(c, k).Name), h.Get(c => c.ListMode + " " + c.PENR + " " + c.shi.Visible + " " + c.shi.txt_ShipName.Text));

			// a rectangle from an empty spot over the home system selects every ship in it
			int e = h.Get(c => Enumerable.Range(3, 9).First(i => Enumerable.Range(0, 9).All(j => c.gameBoard[home.X - i + j % 3 - 1, home.Y - i + j / 3 - 1].Middle == TileIndex.None)));
			h.Do(c => Mouse(c, At(c, home.X - e, home.Y - e), Left));
			h.Do(c => Mouse(c, At(c, home.X + 3, home.Y + 3), Left));
			h.Do(c => Mouse(c, Cursor.Position, MouseButtons.None));
			int[] inside = h.Get(c => Own(c).Where(i => P(c, i).Live > 0 && new[] { P(c, i).X - home.X, P(c, i).Y - home.Y }.All(d => d >= -e && d <= 3)).ToArray());
			Assert.True(inside.Length > 1);
			Assert.Equal(inside, h.Get(Selected));
			Assert.Equal(inside.Length + " Ships", h.Get(c => c.TileInfoLabel1));

			// a click into empty space drops the selection and the toolbars
			Click(home.X - 6, home.Y - 6);
			Assert.Empty(h.Get(Selected));
			Assert.Equal(-1, h.Get(c => c.ListMode));
		}

		[Fact]
		public void Job13_ShipsGroupedIntoFleets()
		{
			h.Do(c => Strip(c, "pic_ButtonsLeft", 200, 22));
			int[] ships = h.Get<int[]>(Tags);
			Assert.True(ships.Length > 1);
			Assert.True(h.Get(c => c.col.Visible && c.colmode == 2 && c.col.lbl_Titel.Text == ships.Length + " Ships"));

			// two ships picked in the list go to the fifth fleet
			h.Do(c =>
			{
				var l = c.col.lst_Colonies;
				l.SelectedItems.Clear();
				l.Items[0].Selected = l.Items[1].Selected = true;
				Raise(l, "OnClick", EventArgs.Empty);
			});
			Assert.Equal(ships.Take(2).OrderBy(i => i), h.Get(Selected).Intersect(ships));
			h.Do(c => c.col.cb_Fleet.SelectedIndex = 4);
			Assert.True(h.Get(c => Sh(c, ships[0]).Fleet == 4 && Sh(c, ships[1]).Fleet == 4));
			Assert.Equal("4;2", h.Get(c => FleetBar(c).Items[4].Text));

			// the fleet bar selects a fleet's ships; an empty fleet selects none
			h.Do(c => FleetBar(c).Items[4].Selected = true);
			Assert.Equal(ships.Take(2).OrderBy(i => i), h.Get(Selected));
			h.Do(c => { FleetBar(c).SelectedItems.Clear(); FleetBar(c).Items[7].Selected = true; });
			Assert.Empty(h.Get(Selected));

			// the ship window's fleet box moves the shown ship on its own
			var home = h.Get(Home);
			Center(home.X, home.Y);
			Pick(ships[0]);
			h.Do(c => c.shi.cb_Fleet.SelectedIndex = 6);
			Assert.Equal(6, h.Get(c => Sh(c, ships[0]).Fleet));
			Assert.Equal("4;1", h.Get(c => FleetBar(c).Items[4].Text));
		}

		[Fact]
		public void Job14_Rule_ColonizingNeedsAFreePlanetInReach()
		{
			Speed(8);
			int k = Ship((p, t) => p.Typ == 0);
			var home = h.Get(Home);
			var far = h.Get(c => Planet(c, k, false));
			var near = h.Get(c => Planet(c, k, true));
			Center(home.X, home.Y);
			Pick(k);
			Assert.Equal(k, h.Get(c => c.PENR));

			// a planet beyond the fuel range: the landing order comes back "Target out of range"
			Aim(far.X, far.Y, Right);
			Wait(c => Msg(c).Contains("Target out of range"));
			Assert.Equal(1, h.Get(c => P(c, k).Status));

			// beside the home planet: the ship goes there and finds it colonized
			Center(home.X, home.Y);
			var next = h.Get(c => Enumerable.Range(0, 9).Select(i => new Point(home.X + i % 3 - 1, home.Y + i / 3 - 1))
				.Where(t => t != Pt(P(c, k)) && Planets(c).All(p => p.X != t.X || p.Y != t.Y) && Beside(c, t.X, t.Y) == new Point(home.X, home.Y))
				.OrderBy(t => Free(c, t) ? 0 : 1).First());
			h.Do(c => { foreach (int i in Own(c).Where(i => P(c, i).Live > 0 && Pt(P(c, i)) == next)) Move(c, i, new Point(next.X - 4, next.Y - 4)); }); // a ship parked there goes
			Wait(c => Free(c, next), 20);
			Click(next.X, next.Y, Right);
			Wait(c => Cockpit(c).Contains("Prepare landing on " + home.Name));
			Speed(1);
			Wait(c => Msg(c).Contains("Planet " + home.Name + " already colonized."), 30);
			Speed(8);
			Assert.True(h.Get(c => P(c, k).Live > 0 && P(c, k).Status == 1));

			// a free planet in reach: the ship becomes a colony, which the colony list shows
			Aim(near.X, near.Y, Right);
			Speed(1);
			Wait(c => L<TC>(Me(c).TownCenter).Any(t => t.Name == near.Name && t.Live > 0), 30, c => near.Name + " " + near.X + "," + near.Y + " ship " + P(c, k).X + "," + P(c, k).Y + " to " + To(P(c, k)) + " st " + P(c, k).Status + " live " + P(c, k).Live + " | " + Cockpit(c) + " | " + Msg(c));
			Speed(8);
			Assert.Contains("New Colony on " + near.Name, h.Get(Msg));
			Assert.True(h.Get(c => P(c, k).Live <= 0));
			h.Do(c => Strip(c, "pic_ButtonsLeft", 40, 22));
			Assert.Equal(0, h.Get(c => c.colmode));
			Assert.Contains(h.Get(Listed), t => t.Contains(near.Name));
		}

		[Fact]
		public void Job14_Rule_MovesNeedEnginesAndReach()
		{
			Speed(8);
			int k = Ship(Scout), b = Ship((p, t) => t.Engines == 0);
			h.Do(c => c.AddOrder("PeonStance" + c.SpNr + ";" + (k + 1) + ";5")); // passive: it leaves the monsters alone
			var home = h.Get(Home);
			int reach = h.Get(c => Me(c).FuelRange + ((bool)((PeonTyp)c.PT[P(c, k).Typ]).Extras[0] ? Me(c).FuelRange / 2 : 0));
			// the reach is a square around each colony, its edge outside
			Assert.True(h.Get(c => c.InRange(c.SpNr - 1, k, home.X + reach - 1, home.Y - reach + 1)));
			var outside = h.Get(c => new[] { new Point(reach, 0), new Point(-reach, 0), new Point(0, reach), new Point(0, -reach) }
				.Select(d => new Point(home.X + d.X, home.Y + d.Y))
				.First(t => !L<Tribe>(c.TR).SelectMany(r => L<TC>(r.TownCenter))
					.Any(o => o.Live > 0 && Math.Abs(o.X - t.X) < reach && Math.Abs(o.Y - t.Y) < reach)));
			Assert.False(h.Get(c => c.InRange(c.SpNr - 1, k, outside.X, outside.Y)));

			// moves the map never sends: beyond the reach, and for a ship without engines
			int n = h.Get(c => Count(c, "Target out of range"));
			var d0 = h.Get(c => To(P(c, k)));
			h.Do(c => { Move(c, k, outside); Move(c, b, new Point(home.X + 2, home.Y)); });
			Wait(c => Count(c, "Target out of range") > n && Cockpit(c).Contains("Engines still not working"), 10, c => Msg(c) + " || " + Cockpit(c));
			Assert.Equal(d0, h.Get(c => To(P(c, k))));

			// a move in reach: the ship goes a tile a round at most on each axis
			var to = h.Get(c => Enumerable.Range(0, 25).Select(i => new Point(home.X - 7 + i % 5, home.Y + 3 + i / 5)).First(t => Free(c, t)));
			h.Do(c => Move(c, k, to));
			var track = new List<Point>();
			Wait(c =>
			{
				var p = Pt(P(c, k));
				if (track.Count == 0 || track.Last() != p) track.Add(p);
				return Near(p, to.X, to.Y, 1);
			}, 30, c => string.Join(" ", track) + " st " + P(c, k).Status + " live " + P(c, k).Live + " to " + to);
			Assert.True(track.Zip(track.Skip(1), (a, z) => Math.Max(Math.Abs(a.X - z.X), Math.Abs(a.Y - z.Y))).All(s => s == 1));
		}

		[Fact]
		public void Job14_ShipOrdersFromTheMapAndTheShipWindow()
		{
			Speed(8);
			var home = h.Get(Home);
			Center(home.X, home.Y);
			int k = Ship(Scout);
			Pick(k);
			Assert.True(h.Get(c => c.ListMode == 4 && c.PENR == k && c.shi.Visible));
			Assert.True(h.WaitUntil(c => Shows(c.shi.cmd_Scan, c.shi.cmd_Scan.ForeColor), 5), "the ship window's captions are seen");
			// passive, so that it leaves the monsters alone meanwhile
			h.Do(c => c.shi.cb_Stance.SelectedIndex = 4);
			Wait(c => P(c, k).Stance == 4);
			var to = h.Get(c => new[] { 3, -3 }.SelectMany(x => new[] { new Point(P(c, k).X + x, P(c, k).Y - 3), new Point(P(c, k).X + x, P(c, k).Y + 3) })
				.First(t => Free(c, t) && Free(c, new Point(t.X + 2, t.Y)))); // empty tiles for the move and the waypoint
			Func<ClientGUI1, bool> idle = c => P(c, k).WP.Count == 0 && Pt(P(c, k)) == To(P(c, k));
			Click(to.X, to.Y, Right);
			Wait(c => To(P(c, k)) == to && Cockpit(c).Contains("New coordinates"));
			Wait(c => idle(c) && Near(Pt(P(c, k)), to.X, to.Y, 1), 20);
			// Shift adds a waypoint instead
			h.Do(c => Shift(true));
			Click(to.X + 2, to.Y, Right);
			h.Do(c => Shift(false));
			Wait(c => Cockpit(c).Contains("New Waypoint:" + (to.X + 2) + "-" + to.Y));
			Wait(idle, 20);
			// a tile beyond the reach gets no order
			var d = h.Get(c => Enumerable.Range(1, 60).Select(i => new Point(to.X - i, to.Y - i)).First(t => !c.InRange(c.SpNr - 1, k, t.X, t.Y)));
			Aim(d.X, d.Y, Right);
			Rounds(2);
			Assert.NotEqual(d, h.Get(c => To(P(c, k))));

			var back = h.Get(c => Pt(P(c, k)));
			Aim(back.X, back.Y, Left); // the ship window again, whatever the far click picked
			Wait(c => c.ListMode == 4 && c.PENR == k && idle(c));
			int dir = h.Get(c => P(c, k).Dir);
			h.Do(c => c.shi.cmd_ShipLeft.PerformClick());
			Wait(c => P(c, k).Dir == (dir + 1) % 8 && Cockpit(c).Contains("Turn left"), 10, c => P(c, k).Dir + " " + dir + " " + Cockpit(c));
			h.Do(c => c.shi.cmd_ShipRight.PerformClick());
			Wait(c => P(c, k).Dir == dir && Cockpit(c).Contains("Turn right"), 10, c => P(c, k).Dir + " " + dir + " " + Cockpit(c));
			// weapons: a click on a row switches that weapon; below the last row switches none
			Func<ClientGUI1, bool> off = c => ((Weapon)P(c, k).Weapon[0]).bDisabled;
			h.Do(c => Raise(c.shi.lst_Weapons, "OnMouseDown", new MouseEventArgs(Left, 1, 5, 3, 0)));
			Wait(c => off(c) && Cockpit(c).Contains(" disabled."));
			h.Do(c => Raise(c.shi.lst_Weapons, "OnMouseDown", new MouseEventArgs(Left, 1, 5, 11 * P(c, k).Weapon.Count + 3, 0)));
			Rounds(2);
			Assert.True(h.Get(off));
			h.Do(c => { c.shi.txt_ShipName.Text = "Hawk"; Raise(c.shi.txt_ShipName, "OnKeyUp", new KeyEventArgs(Keys.Return)); });
			Wait(c => P(c, k).Name == "Hawk" && Msg(c).Contains("now called Hawk"));
			Assert.Equal(1, h.Get(c => { c.shi.cmd_Scan.PerformClick(); c.shi.cmd_Board.PerformClick(); return c.ScanModus * c.BoardModus; }));
			h.Do(c => c.shi.cmd_Patrol.PerformClick());
			Wait(c => Cockpit(c).Contains("Exploration started."), 10, Cockpit);
			// "Retreat" self-destructs the ship
			h.Do(c => c.shi.cmd_Retreat.PerformClick());
			Wait(c => Msg(c).Contains("Self Destruct Hawk") && P(c, k).Live <= 0, 20);
		}

		[Fact]
		public void Job15_ShipAttacksAMonsterAndTheBattleIsKept()
		{
			// a new scout from the home planet's yard; another one when pirates on the way destroy it before it can fire
			Speed(8);
			var home = h.Get(Home);
			int typ = h.Get(c => L<Peon>(Me(c).P).First(p => p.Typ > 4 && ((PeonTyp)c.PT[p.Typ]).Engines > 0).Typ);
			Func<ClientGUI1, int, Thing> th = (c, i) => (Thing)c.T[i];
			int s = -1, m = -1, r0 = 0;
			var end = Point.Empty;
			bool fired = false, armourFirst = true;
			Func<ClientGUI1, Point> mob = c => new Point(th(c, m).X, th(c, m).Y);
			for (int attempt = 0; !fired && attempt < 3; attempt++)
			{
				int[] alive = h.Get(c => Own(c).Where(i => P(c, i).Live > 0).ToArray());
				Func<ClientGUI1, int> built = c => Own(c).Where(i => P(c, i).Live > 0 && P(c, i).Typ == typ && !alive.Contains(i)).DefaultIfEmpty(-1).First();
				h.Do(c => c.AddOrder("PeonCreate" + c.SpNr + ";1;" + (typ + 1)));
				Speed(1);
				Wait(c => built(c) >= 0, 30);
				s = h.Get(built);
				Speed(8);
				// a near and weak monster
				m = h.Get(c => Enumerable.Range(0, c.T.Count).Where(i => th(c, i).Typ < 6 && th(c, i).Amount > 5)
					.OrderBy(i => Math.Abs(th(c, i).X - home.X) + Math.Abs(th(c, i).Y - home.Y) + 15 * th(c, i).Typ).First());
				// a right-click on the monster before the ship is picked sends nothing
				var at = h.Get(mob);
				Center(at.X, at.Y);
				Click(c => At(c, mob(c).X, mob(c).Y), Right);
				Rounds(2);
				Assert.False(h.Get(c => P(c, s).Status == 103 && P(c, s).EnemyPeon == m));
				// picked on the map, it goes on the offensive and is sent against the monster
				at = h.Get(c => Pt(P(c, s)));
				Aim(at.X, at.Y, Left);
				h.Do(c => c.shi.cb_Stance.SelectedIndex = 3);
				at = h.Get(mob);
				Center(at.X, at.Y);
				Click(c => At(c, mob(c).X, mob(c).Y), Right);
				Wait(c => P(c, s).Status == 103 && P(c, s).EnemyPeon == m);

				// it flies there and fights; struck, it loses armour before structure, until it is destroyed
				int hp = h.Get(c => P(c, s).StructuredRemained), amount = h.Get(c => th(c, m).Amount);
				r0 = h.Get(c => c.Round);
				fired = false; armourFirst = true;
				Speed(5); // slow enough that a reload or a shot in flight is seen, then fast
				Wait(c =>
				{
					var p = P(c, s);
					fired |= th(c, m).Amount < amount || L<Weapon>(p.Weapon).Any(w => w.Reload > 0) || L<Shot>(c.S).Any(x => x.spOwn == c.SpNr - 1 && x.peOwn == s);
					if (fired) F<TrackBar>(c, "trackBar_Time").Value = 1;
					armourFirst &= p.StructuredRemained == hp || p.ArmorRemained <= 0;
					if (p.Live > 0) end = Pt(p);
					return p.Live <= -98;
				}, 90, c => "ship " + Pt(P(c, s)) + " st " + P(c, s).Status + " live " + P(c, s).Live + " monster " + mob(c) + " typ " + th(c, m).Typ + " amount " + th(c, m).Amount + " fired " + fired);
			}
			Speed(8);
			Assert.True(fired, "it fired: " + h.Get(Msg));
			Assert.True(armourFirst, "armour is struck first");
			// the fight's place is kept: the battle where a shot struck the ship, the hunt where the monster rammed it
			var now = end; // where the ship was last
			var place = h.Get(c => c.BattleRound > r0 ? new Point(c.Battletx, c.Battlety) : c.HuntRound > r0 ? new Point(c.Hunttx, c.Huntty) : Point.Empty);
			Assert.True(Near(place, now.X, now.Y, 15), place + " " + now);
			var jump = h.Get(c => { var b = new Point(c.Battletx, c.Battlety); Press(c, "pic_Command"); return new[] { b, c.Pos }; });
			Assert.True(jump[0].X <= 0 || jump[0] == jump[1], "to the last battle " + jump[0] + " " + jump[1]);
			// the destroyed ship leaves the ship list
			h.Do(c => { if (c.col.Visible) c.col.Hide(); Strip(c, "pic_ButtonsLeft", 200, 22); });
			Assert.DoesNotContain(s, h.Get<int[]>(Tags));
		}
	}
}
