using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Runs a ServerForm1 on its own UI thread in a working folder of its own (Universe.txt, LastGame.txt),
	/// started on 127.0.0.1:10001 as the client's HostGame does.
	/// </summary>
	public sealed class ServerHost : IDisposable
	{
		ServerForm1 Server;
		readonly string ownDir; // deleted at the end
		Thread ui;

		public ServerHost(string dir = null, bool start = true)
		{
			WaitFor(false); // no other server on the port
			ownDir = dir == null ? dir = NewDir() : null;
			Environment.CurrentDirectory = dir;
			Exception error = null;
			var ready = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				try
				{
					Server = new ServerForm1();
					Server.Shown += (s, e) => ready.Set();
					Application.Run(Server);
				}
				catch (Exception e) { error = e; ready.Set(); }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			if (!ready.WaitOne(20000) || error != null) throw new InvalidOperationException("the server window did not open", error);
			if (start)
			{
				Do(s => { s.SetIPText("127.0.0.1"); s.StartServer(); });
				WaitFor(true);
			}
		}

		public static string NewDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tribes-" + Guid.NewGuid().ToString("N"))).FullName;

		public T Get<T>(Func<ServerForm1, T> f) => (T)Server.Invoke(new Func<T>(() => f(Server)));
		public void Do(Action<ServerForm1> a) => Get(s => { a(s); return 0; });
		public T Find<T>(string name) where T : Control => (T)Server.Controls.Find(name, true)[0];
		public void Click(string button) => Do(s => Find<Button>(button).PerformClick());
		/// <summary>clicks the button that lies in front at the middle of the named control, as the mouse does there; returns its caption</summary>
		public string ClickAt(string name) => Get(s =>
		{
			var c = Find<Control>(name);
			var at = new Point(c.Left + c.Width / 2, c.Top + c.Height / 2);
			var front = (Button)c.Parent.Controls.Cast<Control>().First(x => x.Visible && x.Bounds.Contains(at));
			front.PerformClick();
			return front.Text;
		});

		/// <summary>one TCP connection per message, ASCII, one reply - as the client's Send; the half-close ends a Bye's empty reply</summary>
		public static string Send(string message)
		{
			using (var client = new TcpClient("127.0.0.1", 10001) { ReceiveTimeout = 10000 })
			{
				var stream = client.GetStream();
				byte[] data = Encoding.ASCII.GetBytes(message);
				stream.Write(data, 0, data.Length);
				client.Client.Shutdown(SocketShutdown.Send);
				return new StreamReader(stream, Encoding.ASCII).ReadToEnd();
			}
		}

		public static bool Listening()
		{
			try { using (new TcpClient("127.0.0.1", 10001)) return true; }
			catch (SocketException) { return false; }
		}

		public static void WaitFor(bool listening)
		{
			for (int i = 0; i < 100 && Listening() != listening; i++) Thread.Sleep(100);
			Assert.Equal(listening, Listening());
		}

		public void Dispose()
		{
			try { if (ui.IsAlive) Do(s => s.Close()); }
			catch (InvalidOperationException) { } // already closed
			ui.Join(10000);
			WaitFor(false);
			Environment.CurrentDirectory = Path.GetTempPath(); // not the folder that goes
			try { if (ownDir != null) Directory.Delete(ownDir, true); }
			catch (IOException) { } // the listener may still be saving
		}
	}

	[Collection("server")]
	public class ServerTests
	{
		// two players join and accept the galaxy, which moves the server on to race selection
		static readonly string[] Join = { "HelloAlpha", "HelloPlayer1", "HelloBeta", "HelloPlayer2" };
		static readonly string[] Accept = { "Ready1", "ok", "Ready2", "ok",
			"ClientList1", "ClientList1;Alpha;2,2;Beta;2", "ClientList2", "ClientList1;Alpha;2,2;Beta;2" };
		static readonly string[] Races = { "SetRace1,3", "OK", "SetBanner1,1", "OK", "SetRulerName1,Alice", "OK",
			"SetRace2,5", "OK", "SetBanner2,2", "OK", "SetRulerName2,Bob", "OK",
			"ClientList1", "ClientList1;Alpha;3,2;Beta;3", "ClientList2", "ClientList1;Alpha;4,2;Beta;3" };
		static readonly string[] Launch = { "IamReady1", "Wait", "IamReady2", "Go", "IamReady1", "Go",
			"Creation", "CreationDone1;14;2;*", "Round1;1;0", "ok", "Round2;1;0", "AllDone" };

		/// <summary>sends message, reply, message, reply...; a reply ending in * is a prefix</summary>
		static void Talk(params string[] script)
		{
			for (int i = 0; i < script.Length; i += 2)
			{
				string want = script[i + 1], reply = ServerHost.Send(script[i]);
				if (want.EndsWith("*") && reply.StartsWith(want.TrimEnd('*'))) want = reply;
				Assert.Equal(script[i] + " > " + want, script[i] + " > " + reply);
			}
		}

		[Fact]
		public void StartButtonListensAndCancelStops()
		{
			using (var host = new ServerHost(start: false))
			{
				host.Do(s => s.txt_migraPort.Text = ""); // no port: the listener gives up, the window still closes
				host.Click("cmd_Start");
				Thread.Sleep(500);
				Assert.False(ServerHost.Listening());
			}
			using (var host = new ServerHost(start: false))
			{
				host.Do(s => { s.SetIPText("127.0.0.1"); host.Find<CheckBox>("checkBox_List").Checked = true; });
				Thread.Sleep(500); // painted
				Assert.True(host.Get(s => ClientHost.Shows(host.Find<Control>("cmd_Start"), Color.Black) && ClientHost.Shows(host.Find<Control>("label3"), Color.Black)), "the Start caption and the address label are seen");
				Assert.Equal("Start", host.ClickAt("cmd_Start"));
				ServerHost.WaitFor(true);
				Talk("Yoho, hello Tribes !", "Tribes Server I");
				Assert.Contains(host.Get(s => host.Find<ListBox>("lst_Report").Items.Cast<string>().ToArray()), l => l.EndsWith(" TCPIP Listener Thread started."));
				Assert.Equal("Cancel", host.ClickAt("cmd_Start")); // Start has given way to Cancel
				ServerHost.WaitFor(false);
			}
		}

		[Fact]
		public void PlayersJoinAndShowInTheWindow()
		{
			using (var host = new ServerHost())
			{
				host.Do(s => host.Find<CheckBox>("checkBox_List").Checked = true);
				Talk(Join);
				Talk("Ready1", "ok", "Waiting2", "ok", "Ready9", "ok", // no player 9: nothing changes
					"ClientList2", "ClientList1;Alpha;2,2;Beta;1");
				Assert.Equal(new[] { " 2;Beta;New Game", " 1;Alpha;Select Race" }, host.Get(s => host.Find<ListView>("lst_Clients").Items
					.Cast<ListViewItem>().Select(i => string.Join(";", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray()));
				var report = host.Get(s => host.Find<ListBox>("lst_Report").Items.Cast<string>().ToArray());
				Assert.Contains(report, l => l.EndsWith(" <HelloBeta"));
				Assert.Contains(report, l => l.EndsWith(" >HelloPlayer2"));
			}
		}

		[Fact]
		public void GalaxySettingsAreSavedAndReadAtTheNextStart()
		{
			string dir = ServerHost.NewDir();
			File.WriteAllText(Path.Combine(dir, "Universe.txt"), "big;galaxy\n");
			using (new ServerHost(dir))
			{
				Talk("GetUniverse", "GetUniverse1,2,2,2,2,1,1,1"); // an unreadable Universe.txt leaves the defaults
				Talk(Join);
				Talk("SetUniverse3,4,1,5,3,0,1,0", "OK", "GetUniverse", "GetUniverse3,4,1,5,3,0,1,0");
				Talk(Accept);
				Assert.Equal("3;4;1;5;3;0;1;0", File.ReadAllLines("Universe.txt")[0]);
			}
			using (new ServerHost(dir))
				Talk("GetUniverse", "GetUniverse3,4,1,5,3,0,1,0");
			Directory.Delete(dir, true);
		}

		[Fact]
		public void RaceBannerAndRulerNameMakeThePlayerInfo()
		{
			using (new ServerHost())
			{
				Talk(Join);
				Talk(Accept);
				Talk("GetBanner", "GetBanner1,1,1,1,1,1,1,1,",
					"SetRace1,3", "OK", "SetRace2,14,5,2,Zorks", "OK", // 14: a custom race, 5 its picture
					"SetBanner1,1", "OK", "SetBanner2,1", "NO", "SetBanner2,2", "OK",
					"GetBanner", "GetBanner0,0,1,1,1,1,1,1,",
					"SetRulerName1,Alice", "OK", "SetRulerName2,Bob", "OK",
					"ClientList1", "ClientList1;Alpha;3,2;Beta;3", "ClientList2", "ClientList1;Alpha;4,2;Beta;3",
					"GetPlayer1", "GetPlayer1,3,1,Alice", "GetPlayer2", "GetPlayer2,5,2,Bob,2,14,5,2,Zorks");
			}
		}

		[Fact]
		public void CreationAndRoundsRelayTheOrdersToEveryPlayer()
		{
			using (new ServerHost())
			{
				Talk(Join);
				Talk(Accept);
				Talk(Races);
				Talk(Launch);
				Talk("PeonMove1;1;10;10", "ok", "PeonChat2;1;hi", "ok",
					"Round1;1;7", "Waiting", "Round2;1;7", "Ready2",
					"GetOrder1", "OrdersPeonMove1;1;10;10|PeonChat2;1;hi", "GetOrder2", "OrdersPeonChat2;1;hi",
					"Round1;1;7", "Ready2", "GetOrder3", "No such order !", // the late player replays round 1
					"PeonGate1;2", "ok", "Round1;2;7", "Waiting", "Round2;2;7", "Ready1", "GetOrder1", "PeonGate1;2",
					"Round1;3;7", "Waiting", "Round2;3;8", "Stop"); // the random counters differ
			}
		}

		[Fact]
		public void ChatBeforeTheGameReachesEveryPlayer()
		{
			using (new ServerHost())
				Talk("Chat", "Chat", "ChatAlpha:hi all", "ChatAlpha:hi all", "Chat", "ChatAlpha:hi all"); // a Chat without text only polls
		}

		[Fact]
		public void LeftGameIsSavedAndContinued()
		{
			using (new ServerHost())
			{
				Talk(Join);
				Talk(Accept);
				Talk(Races);
				Talk(Launch);
				for (int i = 1; i <= 21; i++) Talk("PeonStop1;" + i, "ok");
				Talk("Bye3", "", "Round1;1;5", "Waiting", "Round2;1;5", "Ready21", // no player 3: no PeonOffline3
					"Bye1", "", "Bye2", "");
				var saved = File.ReadAllLines("LastGame.txt");
				Assert.Equal(34, saved.Length);
				Assert.Equal(new[] { "SetUniverse1,2,2,2,2,1,1,1", "SetRace1,3", "SetRulerName2,Bob", "PeonStop1;1", "Round2" },
					new[] { saved[0], saved[3], saved[8], saved[12], saved[33] });
				// the first Continue asks for LastGame.txt, the next message loads it; ready once all old players are back
				Talk("HelloAlpha", "HelloPlayer1", "Continue1", "loading", "Continue1", "waiting",
					"HelloBeta", "HelloPlayer2", "Continue2", "ready2;2", "GetPlayer2", "GetPlayer2,5,2,Bob");
			}
		}
	}
}
