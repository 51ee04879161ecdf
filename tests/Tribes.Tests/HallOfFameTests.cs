using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// stubs/HallOfFameServer/server.py on a free port in its own temp folder, with the given great hall rows;
	/// the client's requests to www.halloffame.example reach it through the process-wide proxy (as with http_proxy).
	/// </summary>
	sealed class WebStandIn : IDisposable
	{
		readonly Process python;
		readonly IWebProxy oldProxy = WebRequest.DefaultWebProxy;

		public WebStandIn(params string[] hall)
		{
			var free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			string dir = ServerHost.NewDir();
			File.WriteAllLines(Path.Combine(dir, "halloffame.txt"), hall);
			string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/HallOfFameServer/server.py"));
			python = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
			python.BeginErrorReadLine(); // the request log
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", port)) break; }
				catch (SocketException) { Thread.Sleep(100); }
			}
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		}

		public void Dispose()
		{
			WebRequest.DefaultWebProxy = oldProxy;
			python.Kill();
			python.WaitForExit();
		}
	}

	public class HallOfFameTests
	{
		static string[] Rows(string hallText) => hallText.Split(',').Where(r => r.Length > 0).ToArray();
		static string[] FileRows(ClientHost h) => File.ReadAllLines(Path.Combine(h.Dir, "HallOfFame.txt")).Where(r => r.Length > 0).ToArray();
		static ClientGUI1.Tribe Own(ClientGUI1 c) => (ClientGUI1.Tribe)c.TR[c.SpNr - 1];
		static Best OpenBest() => Application.OpenForms.OfType<Best>().FirstOrDefault();

		/// <summary>
		/// Shortcut to game over: the game is paused (the player's pause, so the game thread no longer writes the
		/// tribes back), then the own tribe's fame, FinalFame and Phase 11 are set as WorkTC sets them when the own
		/// tribe falls; the timer's Phase 11 runs CheckHighScore and moves on to Phase 12.
		/// </summary>
		static void GameOver(ClientHost h, int fame)
		{
			h.Do(c => c.bPause = true);
			Thread.Sleep(1500);
			h.Do(c =>
			{
				var T = Own(c);
				T.Fame = fame;
				c.TR[c.SpNr - 1] = T;
				c.FinalFame = T.Fame * T.Bonus / 100;
				c.Phase = 11;
			});
		}

		/// <summary>the start panel's SpaceTribes.Net button, then Host on 127.0.0.1 in the lobby</summary>
		static void HostInLobby(ClientHost h)
		{
			Assert.True(h.WaitUntil(c => c.Step > 60));
			h.Do(c => h.Field<Button>("cmd_StartPanelLoad").PerformClick());
			Assert.True(h.Get(c => c.lobby.Visible && c.Phase == 0));
			h.Do(c => { c.lobby.comboBoxIP.SelectedItem = "127.0.0.1"; c.lobby.cmd_Host.PerformClick(); });
			Assert.True(h.WaitUntil(c => c.NG != null && c.NG.bconnected), "the hosted game's settings");
			Assert.True(h.Get(c => c.bSpaceNet && c.GameMode == 1 && !c.lobby.Visible));
		}

		[Fact]
		public void HallButtonShowsTheTenRows()
		{
			using (var host = new ClientHost())
			{
				Assert.True(host.WaitUntil(c => c.Step > 60));
				host.Do(c => host.Field<Button>("cmd_StartPanelHall").PerformClick());
				Assert.True(host.Get(c => c.hof != null && c.hof.Visible));
				Assert.Equal(10, FileRows(host).Length);
				Assert.Equal(FileRows(host), Rows(host.Get(c => c.hof.HallOfFameText)));
				Assert.Equal(-1, host.Get(c => c.hof.HallOfFameRank)); // no row marked

				// a row with only two fields is left out when the hall is drawn
				host.Do(c => { c.hof.HallOfFameText = "Leader;Tribe," + string.Join(",", FileRows(host).Skip(1)) + ","; c.hof.ShowHall(); });
			}
		}

		[Fact]
		public void GameOverInsertsAFameThatBeatsARowWithBestForTheFirstPlace()
		{
			ServerHost.WaitFor(false);
			using (var host = new ClientHost())
			{
				// the hall seen on the start panel before the game
				Assert.True(host.WaitUntil(c => c.Step > 60));
				host.Do(c => host.Field<Button>("cmd_StartPanelHall").PerformClick());
				host.Do(c => ((Button)c.hof.Controls.Find("button1", true)[0]).PerformClick());
				string[] before = FileRows(host);
				host.Do(c => host.Field<Button>("cmd_StartPanelCont").PerformClick());
				host.PassSetup();

				// a fame below every row: the file keeps its rows, no row marked, no Best
				GameOver(host, 50);
				Assert.True(host.WaitUntil(c => c.Phase == 12, 10), "game over");
				Assert.Equal(before, FileRows(host));
				Assert.True(host.Get(c => c.hof.Visible && c.hof.HallOfFameRank == -1 && OpenBest() == null));

				// a second game over (shortcut: Phase 11 again) with a fame above the first row
				GameOver(host, 5000);
				Assert.True(host.WaitUntil(c => OpenBest() != null, 10), "Best for the first place");
				string leader = host.Get(c => Own(c).LeaderName);
				Assert.Contains(leader, host.Get(c => OpenBest().label1.Text));
				host.Do(c => ((Button)OpenBest().Controls.Find("cmd_OK", true)[0]).PerformClick());
				Assert.True(host.WaitUntil(c => c.Phase == 12 && OpenBest() == null, 10), "Best closed");
				string row = host.Get(c => leader + ";" + Own(c).TribeName + ";");
				string[] after = FileRows(host);
				Assert.Equal(before, after.Skip(1));
				Assert.StartsWith(row, after[0]);
				Assert.EndsWith(";5000", after[0]);
				// the hall shows the new table with the new row marked
				Assert.Equal(after, Rows(host.Get(c => c.hof.HallOfFameText)));
				Assert.True(host.Get(c => c.hof.Visible && c.hof.HallOfFameRank == 0));

				// a row whose score is no number is kept, and a hall file that is gone gets the new row;
				// a custom race's bonus of 50 halves the fame of 100 into the score of the row
				string mine = row + after[0].Split(';')[2] + ";50";
				File.WriteAllLines(Path.Combine(host.Dir, "HallOfFame.txt"), before.Take(9).Concat(new[] { "Nobody;Nobody;Easy;lots" }));
				host.Do(c => { var T = Own(c); T.Bonus = 50; c.TR[c.SpNr - 1] = T; });
				GameOver(host, 100);
				Assert.True(host.WaitUntil(c => c.Phase == 12, 10), "game over");
				Assert.Equal(before.Take(9).Concat(new[] { mine, "Nobody;Nobody;Easy;lots" }), FileRows(host));
				File.Delete(Path.Combine(host.Dir, "HallOfFame.txt"));
				GameOver(host, 100);
				Assert.True(host.WaitUntil(c => OpenBest() != null, 10), "Best for the first place");
				host.Do(c => ((Button)OpenBest().Controls.Find("cmd_OK", true)[0]).PerformClick());
				Assert.True(host.WaitUntil(c => c.Phase == 12, 10), "game over");
				Assert.Equal(new[] { mine }, FileRows(host));
			}
			ServerHost.WaitFor(false);
		}

		[Fact]
		public void LobbyGameIsListedInASecondLobbyAndJoined()
		{
			ServerHost.WaitFor(false);
			using (new WebStandIn())
			using (var a = new ClientHost())
			using (var b = new ClientHost(a))
			{
				HostInLobby(a);
				Assert.True(b.WaitUntil(c => c.Step > 60));
				b.Do(c => b.Field<Button>("cmd_StartPanelLoad").PerformClick());
				Assert.Equal(1, b.Get(c => c.lobby.lst_Games.Items.Count));
				Assert.Equal("127.0.0.1", b.Get(c => (string)c.lobby.lst_Games.Items[0].Tag));
				Assert.Equal("1 Player", b.Get(c => c.lobby.lst_Games.Items[0].SubItems[1].Text));

				// Join with no game chosen: the lobby stays, nothing starts
				b.Do(c => c.lobby.cmd_Join.PerformClick());
				Thread.Sleep(300);
				Assert.True(b.Get(c => c.lobby.Visible && c.lobby.Status == 0 && c.Phase == 0 && c.NG == null));

				b.Do(c => { c.lobby.lst_Games.Items[0].Selected = true; c.lobby.cmd_Join.PerformClick(); });
				Assert.True(b.WaitUntil(c => c.NG != null && c.NG.bconnected), "joined");
				Assert.True(a.WaitUntil(c => c.SpAnz == 2) && b.Get(c => c.SpAnz == 2 && c.bSpaceNet && c.GameMode == 2 && c.IP == "127.0.0.1"));

				// once the host accepts the settings its game leaves the lobby list
				a.Do(c => c.NG.cmd_NewGameAccept.PerformClick());
				Assert.True(a.WaitUntil(c => c.HttpPost("http://www.halloffame.example/GetGames.php", "") == "", 10), "game taken off the list");
			}
			ServerHost.WaitFor(false);
		}

		[Fact]
		public void LobbyGameOverShowsTheNewEntryInTheGreatHall()
		{
			ServerHost.WaitFor(false);
			using (new WebStandIn("Ann;Humans;Hard;009000", "Bob;Psilon;Easy;000100"))
			using (var host = new ClientHost())
			{
				HostInLobby(host);
				host.PassSetup();
				GameOver(host, 5000);
				Assert.True(host.WaitUntil(c => c.Phase == 12, 10), "game over");
				string[] hall = Rows(host.Get(c => c.ghof.HallOfFameText));
				Assert.Equal("Ann;Humans;Hard;009000", hall[0]);
				Assert.StartsWith(host.Get(c => Own(c).LeaderName + ";" + Own(c).TribeName + ";"), hall[1]);
				Assert.EndsWith(";005000", hall[1]);
				Assert.Equal("Bob;Psilon;Easy;000100", hall[2]);
				Assert.Equal(10, hall.Length); // the table the hall draws
				Assert.True(host.Get(c => c.ghof.Visible && c.bSpaceNet));

				// the site can't be reached at the next game over: its error boxes, then the local hall takes the row
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
				GameOver(host, 550);
				for (int i = 0; i < 100 && host.Get(c => c.Phase) != 12; i++)
				{
					host.Do(c => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray()) f.Close(); });
					Thread.Sleep(200);
				}
				Assert.True(host.Get(c => c.Phase == 12 && c.hof.Visible && !c.bSpaceNet), "game over in the local hall");
				Assert.EndsWith(";550", FileRows(host)[5]);
			}
			ServerHost.WaitFor(false);
		}
	}
}
