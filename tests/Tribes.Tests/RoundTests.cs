using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>runs the tests in the game's order: the monsters before the rounds wear them down, the raid after round 900, the end of the game last</summary>
	public class RoundOrder : ITestCaseOrderer
	{
		static readonly string[] order = { nameof(RoundTests.MonstersWalkHomeAreHeldAndDie), nameof(RoundTests.SpeedSetsTheRoundRateAndPauseStopsRounds),
			nameof(RoundTests.RoundsBringTheStarDateIncomeResearchAndGrowth), nameof(RoundTests.NewsIconsComeAndGo), nameof(RoundTests.ElectionsComeOnTheThousandthRound),
			nameof(RoundTests.ComputerPlayersBuildAndResearchButNotForTheHuman), nameof(RoundTests.AntaranRaidAndSpaceFluxStartAndEndWithTheirNews), nameof(RoundTests.TestPanelButtons),
			nameof(RoundTests.FinalWaveStartsAndEndsAndItsBasesAreOnTheirPlanets), nameof(RoundTests.LastTribeStandingWinsTheGalaxy), nameof(RoundTests.QuitAndCancelSayGoodbyeAndEndTheProgram),
			nameof(GameOverTests.SurrenderEndsTheGame), nameof(GameOverTests.ClosingTheWindowSaysGoodbye) };
		public IEnumerable<T> OrderTestCases<T>(IEnumerable<T> cases) where T : ITestCase => cases.OrderBy(t => Array.IndexOf(order, t.TestMethod.Method.Name));
	}

	/// <summary>The running game of a local game with one computer player: rounds, computer players, monsters and events, news, speed and pause, the test panel, game over and quit.</summary>
	[TestCaseOrderer("Tribes.Tests.RoundOrder", "Tribes.Tests")]
	public class RoundTests : IClassFixture<LocalGame>
	{
		readonly ClientHost host;
		public RoundTests(LocalGame game) { host = game.Host; }

		internal static ClientGUI1.Tribe Own(ClientGUI1 c) => (ClientGUI1.Tribe)c.TR[c.SpNr - 1];
		static ClientGUI1.TC Home(ClientGUI1 c) => (ClientGUI1.TC)Own(c).TownCenter[0];
		static ClientGUI1.StarStruct Star(ClientGUI1 c, int g, int s) => (ClientGUI1.StarStruct)((ClientGUI1.GalaxyStruct)c.Universe.Galaxy[g]).Star[s];
		static ClientGUI1.PlanetStruct HomePlanet(ClientGUI1 c) => (ClientGUI1.PlanetStruct)Star(c, Home(c).g, Home(c).s).Planet[Home(c).p];
		static ListViewItem News(ClientGUI1 c, int code) => c.lst_Visitors.Items.Cast<ListViewItem>().FirstOrDefault(i => i.ImageIndex == code);
		int Round => host.Get(c => c.Round);

		/// <summary>the order log the host's server writes once its listener has ended</summary>
		internal static string[] LastGame(ClientHost host)
		{
			string file = Path.Combine(host.Dir, "LastGame.txt");
			for (int i = 0; i < 50 && !File.Exists(file); i++) Thread.Sleep(100);
			Thread.Sleep(200);
			return File.ReadAllLines(file);
		}

		/// <summary>runs the rounds without a frame delay until the condition holds, then at the starting speed again</summary>
		bool Fast(Func<ClientGUI1, bool> until, int seconds = 30)
		{
			host.Do(c => c.FastSpeed = 0);
			try { return host.WaitUntil(until, seconds); }
			finally { host.Do(c => c.FastSpeed = 64); }
		}

		/// <summary>pauses by the pause box and waits until the worker sleeps, so the game's lists can be read and set</summary>
		void Paused(Action<ClientGUI1> a)
		{
			host.Do(c => c.checkBoxPause.Checked = true);
			Thread.Sleep(1500);
			try { host.Do(a); }
			finally { host.Do(c => c.checkBoxPause.Checked = false); }
		}

		[Fact]
		public void RoundsBringTheStarDateIncomeResearchAndGrowth()
		{
			var before = host.Get(c => new { c.Round, Own(c).BC, Own(c).ResearchBonus, Growth = HomePlanet(c).Pop * 1000 + HomePlanet(c).PopCtr });
			Assert.True(Fast(c => c.Round > before.Round + 30), "rounds advance in lockstep with the server");
			Paused(c =>
			{
				Assert.True(host.WaitUntil(x => x.txt_Round.Text == " " + (3500 + x.Round / 10) + "." + x.Round % 10, 3), "the star date is 3500 plus a tenth a round");
				Assert.True(Own(c).BC > before.BC, "income arrives");
				Assert.True(host.WaitUntil(x => host.Field<int>("oldbc") == Own(x).BC, 3), "the HUD shows the treasury");
				Assert.True(Own(c).ResearchBonus > before.ResearchBonus, "research without a field goes into the bonus pool");
				Assert.NotEqual(before.Growth, HomePlanet(c).Pop * 1000 + HomePlanet(c).PopCtr);
			});
		}

		[Fact]
		public void ElectionsComeOnTheThousandthRound()
		{
			// WorkTribes counts the election down before it starts a new one at round 1000, and votes at 1
			Assert.True(Fast(c => c.Round > 1001, 40));
			Paused(c => { Assert.True(c.bElection); Assert.Equal(1100 - c.Round, c.Elections); });
			Assert.True(Fast(c => c.Round > 1101));
			Assert.False(host.Get(c => c.bElection), "the high council has voted");
		}

		[Fact]
		public void ComputerPlayersBuildAndResearchButNotForTheHuman()
		{
			Assert.True(Fast(c => c.Round > 1300, 40)); // the computer players start slowly
			host.Do(c =>
			{
				var npc = (ClientGUI1.Tribe)c.TR[c.SpAnz];
				int built = npc.P.Cast<ClientGUI1.Peon>().Select(p => p.BuildAge).DefaultIfEmpty(0).Max(); // the first ships date from round 1
				Assert.True(npc.TownCenter.Count > 1 || built > 1, "the computer player has built ships or colonies");
				Assert.True(npc.Researched.Cast<bool>().Any(b => b), "the computer player has researched");
				Assert.Equal(-1, Own(c).ResearchCategory); // DoKI runs from SpAnz: no field is chosen for the human
			});
		}

		[Fact]
		public void MonstersWalkHomeAreHeldAndDie()
		{
			int t = -1, x = 0, y = 0;
			Paused(c =>
			{
				t = Enumerable.Range(0, c.T.Count).First(i => ((ClientGUI1.Thing)c.T[i]).Typ == 5 && ((ClientGUI1.Thing)c.T[i]).Amount > 5); // Orion's Guardian
				var th = (ClientGUI1.Thing)c.T[t];
				var home = Star(c, th.g, th.s);
				x = home.X + 6; y = home.Y;
				while (c.gameBoard[x, y].Middle != ClientGUI1.TileIndex.None) x++;
				c.gameBoard[th.X, th.Y].Middle = ClientGUI1.TileIndex.None;
				th.X = x; th.Y = y; th.Stasifed = 12; // a stasis shot holds it
				c.T[t] = th;
			});
			host.Do(c => c.FastSpeed = 9);
			try
			{
				int r = Round;
				Assert.True(host.WaitUntil(c => c.Round > r + 6), "rounds");
				Assert.Equal(x, host.Get(c => ((ClientGUI1.Thing)c.T[t]).X));
				Assert.True(host.WaitUntil(c => ((ClientGUI1.Thing)c.T[t]).X != x || ((ClientGUI1.Thing)c.T[t]).Y != y, 15), "Nature moves the monster");
				Paused(c =>
				{
					var th = (ClientGUI1.Thing)c.T[t];
					var tt = (ClientGUI1.ThingTyp)c.TT[5];
					Assert.InRange((int)c.gameBoard[th.X, th.Y].Middle, tt.AnimationStart, tt.AnimationStart + tt.AnimationLength - 1);
					Assert.Equal(ClientGUI1.TileIndex.None, c.gameBoard[x, y].Middle);
					th.Amount = 5; // struck down
					c.T[t] = th;
				});
				Assert.True(host.WaitUntil(c => ((ClientGUI1.Thing)c.T[t]).Amount == 0, 10), "the wreck counts down");
				Assert.Equal(ClientGUI1.TileIndex.None, host.Get(c => c.gameBoard[((ClientGUI1.Thing)c.T[t]).X, ((ClientGUI1.Thing)c.T[t]).Y].Middle));
			}
			finally { host.Do(c => c.FastSpeed = 64); }
		}

		[Fact]
		public void AntaranRaidAndSpaceFluxStartAndEndWithTheirNews()
		{
			Assert.True(Fast(c => c.Round > 905, 40)); // raids come after round 1000 - 100 x difficulty
			string home = null;
			Paused(c => { c.TEST = 1; c.AntaranAttackCtr = c.AntaranAttackMax; home = Home(c).Name; }); // the test switch makes the own tribe the victim
			try
			{
				Assert.True(Fast(c => c.AntaranMode > 0 && News(c, 15) != null, 10), "the raid starts with its news icon");
				Assert.Contains("We will destroy your colony on " + home, host.Get(Msg));
				Assert.True(Fast(c => c.AntaranMode == 0 && News(c, 15) == null), "the raid ends and its icon goes");
			}
			finally { host.Do(c => c.TEST = 0); }
			host.Do(c => c.SpaceFlux = 3);
			Assert.True(host.WaitUntil(c => c.SpaceFlux == 0, 10));
			Assert.Contains("the hyperspace flux that sealed entry into hyperspace has ended", host.Get(Msg));
		}

		[Fact]
		public void NewsIconsComeAndGo()
		{
			ListViewItem item = null;
			Paused(c =>
			{
				c.AddNews("0;1;Bye"); // no icon of this code yet
				c.AddNews("0;1;Envoy");
				c.AddNews("0;1;Envoy"); // one icon a code
				c.AddNews("no news"); // not "code;planet;name": ignored
				item = News(c, 0);
				Assert.Equal(new object[] { "Envoy", 1, 1 }, new object[] { item.ToolTipText, item.Tag, c.lst_Visitors.Items.Cast<ListViewItem>().Count(i => i.ImageIndex == 0) });
				Assert.True(c.lst_Visitors.Visible && !c.trackBar_Time.Visible && c.NewsHideCtr[0] == 30, "the news strip replaces the speed slider");
			});
			Assert.True(Fast(c => News(c, 0) == null, 10), "a code below 15 says Bye itself after 30 rounds");
			host.Do(c => { c.AddNews("99;0;Herald"); c.AddNews("99;0;Bye"); });
			Assert.Null(host.Get(c => News(c, 99)));
		}

		[Fact]
		public void SpeedSetsTheRoundRateAndPauseStopsRounds()
		{
			try
			{
				host.Do(c => { while (c.FastSpeed > 0) c.button24.PerformClick(); }); // Fast
				int r = Round;
				Thread.Sleep(1000);
				Assert.True(Round - r > 15, "no frame delay: many rounds a second");
				host.Do(c => c.trackBar_Time.Value = 10); // 100 ms a frame, 12 frames a round
				Thread.Sleep(300);
				r = Round;
				Thread.Sleep(2500);
				Assert.InRange(Round - r, 1, 3);
				foreach (Action<ClientGUI1> pause in new Action<ClientGUI1>[] { c => c.checkBoxPause.Checked = true, c => c.trackBar_Time.Value = c.trackBar_Time.Maximum })
				{
					host.Do(pause);
					Thread.Sleep(1500); // the round under way ends
					r = Round;
					Thread.Sleep(2000);
					Assert.Equal(r, Round);
					host.Do(c => { c.checkBoxPause.Checked = false; c.trackBar_Time.Value = 8; });
					Assert.True(host.WaitUntil(c => c.Round > r, 5), "rounds go on");
				}
			}
			finally { host.Do(c => { c.checkBoxPause.Checked = false; c.trackBar_Time.Value = 7; c.trackBar_Time.Value = 8; }); }
		}

		[Fact]
		public void TestPanelButtons()
		{
			string log = Path.Combine(host.Dir, "MOOLogfile" + host.Get(c => c.SpNr) + ".txt");
			// nothing sets TEST: the test sets it and shows the panel as Form1_Load does when it is 1
			host.Do(c => { c.TEST = 1; c.panel3.Visible = true; c.checkBox_List.Checked = false; c.buttonClean.PerformClick(); });
			try
			{
				host.Do(c => c.buttonStats.PerformClick());
				Assert.Equal(0, host.Get(c => c.lst_Report.Items.Count)); // the report list only fills while its box is checked
				host.Do(c => { c.checkBox_List.Checked = true; c.buttonStats.PerformClick(); });
				string[] lines = host.Get(c => c.lst_Report.Items.Cast<object>().Select(o => o.ToString()).ToArray());
				Assert.Contains(lines, l => l.StartsWith("Things:"));
				Assert.Contains(lines, l => l.StartsWith("Tribe 1:"));
				host.Do(c => c.button7.PerformClick());
				Assert.Equal(lines, File.ReadAllLines(log));
				host.Do(c => c.buttonClean.PerformClick());
				Assert.Equal(0, host.Get(c => c.lst_Report.Items.Count));
				File.Delete(log);
				Directory.CreateDirectory(log); // the log can't be written: reported
				host.Do(c => c.button7.PerformClick());
				Assert.StartsWith("Error saving Log", host.Get(c => c.lst_Report.Items[0].ToString()));

				int[] before = null, after = null;
				Func<ClientGUI1, int[]> count = c => new[] { 0, 1 }.Select(i => ((ClientGUI1.Tribe)c.TR[i]).P.Cast<ClientGUI1.Peon>().Count(p => p.Live > 0)).ToArray();
				Paused(c => { before = count(c); c.button6.PerformClick(); c.button2.PerformClick(); c.button4.PerformClick(); after = count(c); });
				Assert.Equal(new[] { before[0] + 1, before[1] + 4 }, after); // Ship for tribe 1, Fleet for tribe 2
				Assert.True(host.Get(c => c.T.Cast<ClientGUI1.Thing>().Any(t => t.Typ == 32 && t.Amount > 5)), "Monsters: the cellar nebula");
				host.Do(c => c.button5.PerformClick());
				Assert.Equal(new[] { 0, 100 }, host.Get(c => new[] { c.FastSpeed, c.Round - c.LastClickRound }));
				host.Do(c => c.button9.PerformClick());
				Assert.Equal(45, host.Get(c => c.FastSpeed));

				host.Do(c => host.Field<Button>("Borg").PerformClick()); // the Empire strikes back: the Death Star stays put
				Assert.True(host.Get(c => c.bEmpireStrikeBack && News(c, 72) != null), "Borg: the Empire strikes back");
				var star = host.Get(c => (ClientGUI1.Thing)c.T[c.DoomStarThing]);
				int r = Round;
				Assert.True(host.WaitUntil(c => c.Round > r + 4), "rounds");
				Assert.Equal(new[] { star.X, star.Y }, host.Get(c => new[] { ((ClientGUI1.Thing)c.T[c.DoomStarThing]).X, ((ClientGUI1.Thing)c.T[c.DoomStarThing]).Y }));
			}
			finally { host.Do(c => { c.TEST = 0; c.panel3.Visible = false; c.FastSpeed = 64; }); }
		}

		[Fact]
		public void LastTribeStandingWinsTheGalaxy()
		{
			int pirates = host.Get(c => c.Universe.Players - 1), npc = host.Get(c => c.SpAnz);
			host.Do(c => c.AddOrder("PeonDiplomacy" + (npc + 1) + ";" + c.SpNr + ";17")); // the computer player capitulates to us
			Assert.True(host.WaitUntil(c => ((ClientGUI1.Tribe)c.TR[npc]).bGameOver, 20), "the computer player falls");
			Assert.Equal(10, host.Get(c => c.Phase)); // the pirates are left
			Paused(c =>
			{
				c.DeathStarDestroyed = c.bFinalWave = true; // as the Death Star's end and the final wave leave them
				var p = (ClientGUI1.Tribe)c.TR[pirates];
				for (int i = 0; i < p.TownCenter.Count; i++) { var tc = (ClientGUI1.TC)p.TownCenter[i]; tc.Live = 0; p.TownCenter[i] = tc; } // and the last pirate bases fall
			});
			Assert.True(host.WaitUntil(c => c.Phase > 10, 20), "WorkTC: phase 11 when the own tribe is the last one");
			Assert.True(host.WaitUntil(c =>
			{
				foreach (var f in Application.OpenForms.OfType<Best>().ToArray()) f.Close(); // the high score's dialog
				return c.Phase == 12;
			}, 10), "after the high score check phase 12");
			Assert.Contains(host.Get(c => Own(c).TribeName) + " has conquered the whole galaxy !", host.Get(Msg));
			Assert.True(host.Get(c => c.hof != null && c.hof.Visible), "the hall of fame");
			int r = Round;
			Assert.True(host.WaitUntil(c => c.Round > r + 2), "the galaxy goes on for browsing");
		}

		[Fact]
		public void FinalWaveStartsAndEndsAndItsBasesAreOnTheirPlanets()
		{
			host.Do(c => c.FinalCountdown = 2); // as the Death Star's end sets it
			Assert.True(host.WaitUntil(c => c.bFinalWave && News(c, 105) != null, 10), "the final wave starts with its news");
			Assert.Contains("First you must survive this Final Wave", host.Get(Msg));
			int r = Round;
			Assert.True(host.WaitUntil(c => c.Round > r + 12, 30), "rounds go on with the bosconian bases");
			Assert.True(host.Get(c => News(c, 105) == null && c.iWorldPeace == 0), "the wave's news and Organia's peace end");
			Assert.Contains("The world peace of Organia has ended", host.Get(Msg));
			Assert.All(host.Get(c => ((ClientGUI1.Tribe)c.TR[c.Universe.Players - 1]).TownCenter.Cast<ClientGUI1.TC>().ToArray()),
				tc => Assert.InRange(tc.p, 0, host.Get(c => Star(c, tc.g, tc.s).Planet.Count) - 1));
		}

		[Fact]
		public void QuitAndCancelSayGoodbyeAndEndTheProgram()
		{
			host.Do(c => c.checkBoxPause.Checked = true); // quit while paused
			Thread thread = host.Get(c => c.GameThread);
			host.Do(c => c.button3.PerformClick());
			Assert.True(host.Ends(20), "the window closes");
			Assert.True(thread.Join(5000), "the game thread ends");
			ServerHost.WaitFor(false); // the host's server has stopped
			string[] lines = LastGame(host);
			Assert.StartsWith("SetUniverse", lines[0]);
			Assert.Contains(lines, l => l.StartsWith("Round"));

			using (var setup = new ClientHost()) // Cancel in the galaxy settings
			{
				setup.WaitUntil(c => c.Step > 60);
				setup.Do(c => setup.Field<Button>("cmd_StartPanelCont").PerformClick());
				Assert.True(setup.WaitUntil(c => c.NG != null && c.NG.bconnected));
				Assert.Equal("Cancel", setup.Get(c => c.cmd_OK.Text));
				setup.Do(c => c.cmd_OK.PerformClick());
				Assert.True(setup.Ends(20));
				ServerHost.WaitFor(false);
			}
		}
	}

	/// <summary>A local game that ends when the own tribe surrenders, and the window closed after it.</summary>
	[TestCaseOrderer("Tribes.Tests.RoundOrder", "Tribes.Tests")]
	public class GameOverTests : IClassFixture<LocalGame>
	{
		readonly ClientHost host;
		public GameOverTests(LocalGame game) { host = game.Host; }
		int Round => host.Get(c => c.Round);

		[Fact]
		public void SurrenderEndsTheGame()
		{
			int npc = host.Get(c => c.SpAnz), colonies = host.Get(c => ((ClientGUI1.Tribe)c.TR[npc]).TownCenter.Count);
			Assert.False(host.Get(c => RoundTests.Own(c).bGameOver));
			host.Do(c => c.AddOrder("PeonDiplomacy" + c.SpNr + ";99;17")); // to no one: ignored
			int r = Round;
			Assert.True(host.WaitUntil(c => c.Round > r + 3), "rounds");
			Assert.Equal(10, host.Get(c => c.Phase));
			host.Do(c => c.AddOrder("PeonDiplomacy" + c.SpNr + ";" + (npc + 1) + ";17")); // the audience's capitulation
			Assert.True(host.WaitUntil(c => c.Phase == 12, 20), "WorkTC ends the game: phase 11, the high score check, phase 12");
			Assert.True(host.Get(c => RoundTests.Own(c).bGameOver && ((ClientGUI1.Tribe)c.TR[npc]).TownCenter.Count > colonies), "the colonies went to the computer player");
			Assert.Contains("You surrender to", host.Get(Msg));
		}

		[Fact]
		public void ClosingTheWindowSaysGoodbye()
		{
			host.Do(c => c.FastSpeed = 0);
			Assert.True(host.WaitUntil(c => c.Round > 40), "the server saves a game of more than 33 lines");
			host.Do(c => c.Close());
			Assert.True(host.Ends(20));
			ServerHost.WaitFor(false); // the host's server has stopped
			Assert.Contains(RoundTests.LastGame(host), l => l.StartsWith("PeonDiplomacy"));
		}
	}
}
