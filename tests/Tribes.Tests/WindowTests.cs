/*
 * Exercises the windows of a running game client through one shared fixture. AutoGame writes
 * Auto.txt into the client's folder as soon as the current directory changes, starts a LocalGame,
 * waits past round 5 and records the own tribe's autobuild flags. xUnit hands that single AutoGame
 * to every WindowTests case, so all tests share one game. Each test passes lambdas to the host's
 * Do, Get and WaitUntil, and puts back the values it changes: offsets, slider, Auto.txt and
 * cursor. QuitLast moves the quit test after all others because it ends that game.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>
	/// The LocalGame with an Auto.txt in the client's folder before the game starts, as the autobuild settings of an
	/// earlier game leave it: new planets and the second upgrade (UT[3]) on.
	/// </summary>
	public sealed class AutoGame : IDisposable
	{
		public readonly LocalGame Game;
		public readonly bool[] RoundTwo; // bAutobuildOnNewPlanet, UT[2], UT[3] of the own tribe after round 2

		public AutoGame()
		{
			string before = Environment.CurrentDirectory; // ClientHost moves into the client's new folder first
			// The relative path resolves against the new current directory, so the file lands in
			// the client's folder. The loop polls every 5 ms; if the directory never changes,
			// put.Wait() below does not return.
			var put = Task.Run(() => { while (Environment.CurrentDirectory == before) Thread.Sleep(5); File.WriteAllText("Auto.txt", "1,0,1\r\n"); });
			Game = new LocalGame();
			put.Wait();
			Game.Host.WaitUntil(c => c.Round > 5); // round 2's order is applied when the server echoes it
			// The array order matches the comment on RoundTwo, and
			// AutobuildSettingsSavedToAutoTxtAndReadAtRoundTwo compares against it.
			RoundTwo = Game.Host.Get(c => new[] { Own(c).bAutobuildOnNewPlanet, Autobuild(c, 2), Autobuild(c, 3) });
		}

		/// <summary>
		/// SpNr counts from 1 and TR from 0, so player 1 is TR[0].
		/// </summary>
		public static ClientGUI1.Tribe Own(ClientGUI1 c) => (ClientGUI1.Tribe)c.TR[c.SpNr - 1];
		/// <summary>
		/// bAutobuild holds one flag per player, indexed the same way as TR in Own.
		/// </summary>
		public static bool Autobuild(ClientGUI1 c, int ut) => (bool)((ClientGUI1.UpgradeTyp)c.UT[ut]).bAutobuild[c.SpNr - 1];
		public void Dispose() => Game.Dispose();
	}

	/// <summary>runs the quit through the options last: it ends the game the other tests share</summary>
	public class QuitLast : ITestCaseOrderer
	{
		/// <summary>
		/// The key is false for every other test and true for the quit test. OrderBy is stable and
		/// puts false before true, so the rest keep their order and the quit runs last.
		/// </summary>
		public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase => cases.OrderBy(t => t.TestMethod.Method.Name == nameof(WindowTests.QuitThroughTheOptions));
	}

	/// <summary>The windows the main form opens (minimap, research, options, autobuild settings, speed, manual) in a running game.</summary>
	[TestCaseOrderer("Tribes.Tests.QuitLast", "Tribes.Tests")]
	public class WindowTests : IClassFixture<AutoGame>
	{
		readonly AutoGame auto;
		readonly ClientHost host;
		public WindowTests(AutoGame auto) { this.auto = auto; host = auto.Game.Host; }

		/// <summary>
		/// Reads the client's round afresh on each use, so two reads can differ.
		/// </summary>
		int Round => host.Get(c => c.Round);

		[Fact]
		public void MinimapClickMovesTheViewAndTheOptionsToggleIt()
		{
			Assert.True(host.WaitUntil(c => c.r2.Visible && c.planetMap.Count > 0), "the minimap is shown and drawn");
			Assert.True(host.Get(c => c.r2.Left >= c.Left && c.r2.Right <= c.Left + c.pan_Armatur2.Left && c.r2.Owner == c.D && c.D.Owner == c), "left of the right bar, owned by the display");
			// the star whose map point is farthest from the view and shared by no other star
			int j = host.Get(c =>
			{
				// planetMap point i and Star[i] belong to the same star, so an index picked from
				// the points also selects the star.
				var pts = c.planetMap.Cast<Point>().ToList();
				var stars = ((ClientGUI1.GalaxyStruct)c.Universe.Galaxy[0]).Star.Cast<ClientGUI1.StarStruct>().ToList();
				// Only points no other star shares are kept, so a click there hits one star. The
				// key is the negative Manhattan distance to Pos, so the farthest star sorts first.
				// A star at (10,4) with Pos (0,0) gives -14 and beats one at (3,3), which gives
				// -6.
				return Enumerable.Range(0, pts.Count).Where(i => pts.Count(p => p == pts[i]) == 1)
					.OrderBy(i => -Math.Abs(stars[i].X - c.Pos.X) - Math.Abs(stars[i].Y - c.Pos.Y)).First();
			});
			host.Do(c => { var p = (Point)c.planetMap[j]; Raise(c.r2, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0)); });
			Assert.True(host.WaitUntil(c => !c.bRepos, 10), "the view takes the new position");
			host.Do(c =>
			{
				var s = (ClientGUI1.StarStruct)((ClientGUI1.GalaxyStruct)c.Universe.Galaxy[0]).Star[j];
				Assert.True(s.X - c.Pos.X == s.Y - c.Pos.Y && s.X > c.Pos.X, "the clicked star is the centre of the view");
			});

			host.Do(c => Raise(c.pic_Game, "OnClick", EventArgs.Empty));
			Assert.True(host.Get(c => c.options.checkBox3.Checked));
			// Read with Get rather than WaitUntil, so unchecking must hide the minimap within the
			// handler itself.
			host.Do(c => c.options.checkBox3.Checked = false);
			Assert.False(host.Get(c => c.r2.Visible));
			// Re-checking before Done leaves the minimap visible for the other tests.
			host.Do(c => { c.options.checkBox3.Checked = true; Find<Button>(c.options, "cmd_OptionsDone").PerformClick(); });
			Assert.True(host.Get(c => c.r2.Visible && !c.options.Visible));
		}

		[Fact]
		public void ResearchChosenAndACategoryOpened()
		{
			host.Do(c => Raise(c.pic_Research, "OnClick", EventArgs.Empty));
			host.Do(c =>
			{
				var t = AutoGame.Own(c);
				Assert.True(c.r3.Visible && c.r3.Left >= c.Left, "the research window is open on the main window");
				// The title is picked by the tribe's current upgrade level in category 2, and so
				// is the first list entry.
				Assert.Equal(c.ResearchTitel[2, t.Upgrades[2]], c.r3.lbl_Research3.Text);
				Assert.Equal(c.Research[2, t.Upgrades[2], 0], c.r3.lst_Research3.Items[0].Text.TrimStart('+'));
				Raise(c.r3.lst_Research3, "OnClick", EventArgs.Empty); // nothing selected: no order, the window stays
				Assert.True(c.r3.Visible);
				c.r3.lst_Research3.Items[1].Selected = true;
				Raise(c.r3.lst_Research3, "OnMouseLeave", EventArgs.Empty); // leaving the list drops the choice
				Assert.Empty(c.r3.lst_Research3.SelectedItems);
				// Item 2 becomes sub-research 2, which the wait below checks once the order comes
				// back.
				c.r3.lst_Research3.Items[2].Selected = true;
				Raise(c.r3.lst_Research3, "OnClick", EventArgs.Empty);
				Assert.False(c.r3.Visible);
			});
			Assert.True(host.WaitUntil(c => AutoGame.Own(c).ResearchCategory == 2 && AutoGame.Own(c).SubResearchCategory == 2, 10), "the echoed order sets the research");
			// The message text is built from the same tables: category name, then the chosen entry
			// at index 2.
			Assert.Contains(host.Get(c => c.ResearchTyp[2] + " Research " + c.Research[2, AutoGame.Own(c).Upgrades[2], 2] + " started"), host.Get(Msg));

			// a field's title (hidden in Research3's designer) opens its details left of the research window
			host.Do(c => { Raise(c.pic_Research, "OnClick", EventArgs.Empty); Raise(c.r3.lbl_Research5, "OnClick", EventArgs.Empty); });
			host.Do(c =>
			{
				// Single also asserts that exactly one Research2 is open.
				var r = Application.OpenForms.OfType<Research2>().Single();
				Assert.True(r.Visible && r.Owner == c.r3 && r.Left == c.r3.Left - 300 && r.Top == c.r3.Top);
				// lbl_Research5 opens category 4, one below its number.
				Assert.Equal(c.ResearchTyp[4], Find<Label>(r, "lbl_Category").Text);
				Assert.Contains(Find<ListView>(r, "lst_Category").Items.Cast<ListViewItem>(), i => i.Text.Trim() == c.Research[4, 0, 0]);
				Find<Button>(r, "cmd_ResearchDone").PerformClick();
				// Done closes the form rather than hiding it, since it drops out of OpenForms.
				Assert.Empty(Application.OpenForms.OfType<Research2>());
				// Hides the research window so later tests start without it.
				c.r3.Hide();
			});
		}

		[Fact]
		public void OptionsWriteScanRangeAndMouseOffsetsBack()
		{
			// mox is set before the options open, so num_MX must show -48 on opening.
			host.Do(c => { c.mox = -48; c.bShowScanRangeOption = true; Raise(c.pic_Game, "OnClick", EventArgs.Empty); });
			host.Do(c =>
			{
				Assert.True(c.options.Visible && c.options.Owner == c.D);
				Assert.True(c.options.checkBox1.Checked);
				Assert.Equal(-48, c.options.num_MX.Value); // the offsets of some screens are negative
				Assert.Equal(c.moy, c.options.num_MY.Value);
				c.options.checkBox1.Checked = false;
				c.options.num_MX.Value = -20;
				c.options.num_MY.Value = 30;
				// The controls write straight into the client's fields, before Done is pressed.
				Assert.Equal(new object[] { false, -20, 30 }, new object[] { c.bShowScanRangeOption, c.mox, c.moy });
			});
			// mx is the cursor X minus D.Left plus mox, and my the same with moy. With -20 and 30
			// this gives X - Left - 20 and Y - Top + 30.
			Assert.True(host.WaitUntil(c => c.mx == Cursor.Position.X - c.D.Left - 20 && c.my == Cursor.Position.Y - c.D.Top + 30, 5), "the mouse position uses the new offsets");
			// Sets the offsets and the flag back to -12, 24 and true after closing, so the other
			// tests do not see this test's values.
			host.Do(c => { Find<Button>(c.options, "cmd_OptionsDone").PerformClick(); c.mox = -12; c.moy = 24; c.bShowScanRangeOption = true; });
			Assert.False(host.Get(c => c.options.Visible));
		}

		[Fact]
		public void AutobuildSettingsSavedToAutoTxtAndReadAtRoundTwo()
		{
			Assert.Equal(new[] { true, false, true }, auto.RoundTwo); // "1,0,1" from Auto.txt
			host.Do(c => { Raise(c.pic_Game, "OnClick", EventArgs.Empty); Find<Button>(c.options, "cmd_Settings").PerformClick(); });
			host.Do(c =>
			{
				var list = Find<ListView>(c.settings, "lst_Autobuild");
				Assert.True(c.settings.Visible);
				// The list has one item for each UT entry but the first.
				Assert.Equal(c.UT.Count - 1, list.Items.Count);
				Assert.Equal(((ClientGUI1.UpgradeTyp)c.UT[3]).Name, list.Items[2].Text);
				// Items 0 and 2 are checked, matching the 1,0,1 fixture line: list item k is field
				// k of Auto.txt.
				Assert.Equal(new[] { 0, 2 }, list.CheckedIndices.Cast<int>());
				list.Items[0].Checked = false;
				list.Items[1].Checked = true;
				Find<Button>(c.settings, "cmd_SettingsSave").PerformClick();
				Assert.False(c.settings.Visible);
				Find<Button>(c.options, "cmd_OptionsDone").PerformClick();
			});
			string[] flags = File.ReadAllLines(Path.Combine(host.Dir, "Auto.txt")).Single().Split(',');
			Assert.Equal(new[] { "0", "1", "1" }, flags.Take(3));
			// Saving writes one field per list item, zero for every unchecked one past the third.
			Assert.True(flags.Skip(3).All(f => f == "0") && flags.Length == host.Get(c => c.UT.Count) - 1);
		}

		[Fact]
		public void AutoTxtFirstLineOnlyAndNoMoreEntriesThanUpgrades()
		{
			int n = host.Get(c => c.UT.Count);
			// The line has n+3 fields with a 1 at every third index (0, 3, 6, ...), so more fields
			// are given than there are upgrades. Index 0 sets the new-planet flag, index i sets
			// UT[i+1], index 3 turns UT[4] on and index 2 leaves UT[3] off.
			string line = string.Join(",", Enumerable.Range(0, n + 3).Select(i => i % 3 == 0 ? "1" : "0"));
			try
			{
				// The second line is all zeros; if it were applied, the checks below on UT[4] and
				// the new-planet flag would fail.
				File.WriteAllText(Path.Combine(host.Dir, "Auto.txt"), line + "\r\n0,0,0\r\n");
				host.Do(c => c.LoadAutobuild());
				Assert.True(host.WaitUntil(c => AutoGame.Autobuild(c, 4) && !AutoGame.Autobuild(c, 3), 10), "the order of the first line is applied");
				int round = Round;
				host.Do(c =>
				{
					Assert.True(AutoGame.Own(c).bAutobuildOnNewPlanet);
					// Checks each field from 1 to n-2 against UT[2] to UT[n-1]. The fields beyond
					// these have no upgrade to set.
					for (int i = 1; i + 1 < n; i++) Assert.Equal(i % 3 == 0, AutoGame.Autobuild(c, i + 1));
				});
				Assert.True(host.WaitUntil(c => c.Round > round + 1, 10), "the entries past the upgrade list are left out and the game goes on");
			}
			finally { File.WriteAllText(Path.Combine(host.Dir, "Auto.txt"), "1,0,1\r\n"); }
		}

		[Fact]
		public void SpeedButtonsSliderAndPauseBoxSetTheWorkersPace()
		{
			// 64 ms is 8 squared, the speed that slider position 8 gives.
			Assert.True(host.WaitUntil(c => c.Round > 10 && c.FastSpeed == 64, 20));
			host.Do(c => c.button24.PerformClick()); // Fast: 15 ms less
			// 49 is 7 squared, so the slider moves to 7.
			Assert.True(host.WaitUntil(c => c.FastSpeed == 49 && c.trackBar_Time.Value == 7 && c.lbl_Time.Text == "49 ms", 5), "the slider follows the speed");
			Assert.Contains("Game Speed:49 ms", host.Get(Msg));

			host.Do(c => c.checkBoxPause.Checked = true);
			Assert.True(host.Get(c => c.bPause));
			// The first sleep lets a round already in progress finish. After that, two seconds
			// must pass with no new round.
			Thread.Sleep(1500);
			int round = Round;
			Thread.Sleep(2000);
			Assert.Equal(round, Round);
			host.Do(c => c.checkBoxPause.Checked = false);
			Assert.True(host.WaitUntil(c => c.Round > round + 1, 10), "the rounds go on");

			host.Do(c => c.trackBar_Time.Value = c.trackBar_Time.Maximum);
			Assert.True(host.Get(c => c.bPause && c.lbl_Time.Text == "pause"));
			host.Do(c => c.trackBar_Time.Value = 8);
			// Any position below the maximum ends the pause. 8 restores 64 ms for the other tests.
			Assert.True(host.Get(c => !c.bPause && c.FastSpeed == 64 && c.lbl_Time.Text == "64 ms"));
		}

		[Fact]
		public void TimeSliderSquaresIntoFastSpeedAndButtonsStayInRange()
		{
			host.Do(c =>
			{
				try
				{
					for (int v = c.trackBar_Time.Minimum; v <= c.trackBar_Time.Maximum; v++)
					{
						c.trackBar_Time.Value = v;
						// Position v gives v squared; for example 7 gives 49.
						Assert.Equal(v * v, c.FastSpeed);
						Assert.Equal(v == c.trackBar_Time.Maximum, c.bPause); // only the right end pauses
					}
					// After the loop the slider sits at its maximum, and the paused speed stays
					// 121.
					c.button23.PerformClick(); // Slow at 121 ms: already slower than 120
					Assert.Equal(121, c.FastSpeed);
					c.trackBar_Time.Value = 10;
					c.button23.PerformClick();
					// Position 10 gives 100, and Slow adds 15, giving 115.
					Assert.Equal(115, c.FastSpeed);
					c.trackBar_Time.Value = 3;
					c.button24.PerformClick(); // Fast at 9 ms: no less than 0
					// Position 3 gives 9, and Fast would take it to -6, so the speed is held at 0.
					Assert.Equal(0, c.FastSpeed);
				}
				finally { c.trackBar_Time.Value = 8; }
			});
		}

		[Fact]
		public void ManualOpensFromTheButtonStripWithTheIntroText()
		{
			try
			{
				for (int i = 0; i < 2; i++) // the third zone of the right strip; twice gives no second copy
					host.Do(c => { Cursor.Position = c.pic_ButtonsRight.PointToScreen(new Point(220, 30)); Raise(c.pic_ButtonsRight, "OnClick", EventArgs.Empty); });
				host.Do(c =>
				{
					// The manual is owned by the main form, not by the display that owns the
					// options.
					Assert.True(c.m.Visible && c.m.Owner == c);
					Assert.Equal(c.introbla, c.m.lst_Manual.Items.Cast<string>());
					Find<Button>(c.m, "cmd_ManualDone").PerformClick();
					Assert.False(c.m.Visible);
				});
			}
			finally { host.Do(c => Cursor.Position = new Point(c.D.Left + c.D.Width / 2, c.D.Top + c.D.Height / 2)); }
		}

		[Fact]
		public void QuitThroughTheOptions()
		{
			host.Do(c => { Raise(c.pic_Game, "OnClick", EventArgs.Empty); Find<Button>(c.options, "cmd_OptionsQuit").PerformClick(); });
			// Waits up to 20 for the client program to end. QuitLast runs this after every other
			// test, since they need the game.
			Assert.True(host.Ends(20), "OptionsQuit ends the program");
		}
	}
}
