using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Runs the client form ClientGUI1 as its Main does, on its own UI thread, in a working folder that holds
	/// a copy of the files the client build puts beside TribesClient.exe (pictures, cursors, JoinIP.txt, HallOfFame.txt).
	/// </summary>
	public sealed class ClientHost : IDisposable
	{
		public ClientGUI1 Client;
		public readonly string Dir;
		Thread ui;
		bool second;

		public ClientHost()
		{
			Dir = ServerHost.NewDir();
			string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../001_Tribes/bin/Debug/net48"));
			foreach (string f in Directory.GetFiles(bin, "*", SearchOption.AllDirectories))
				if (!f.EndsWith(".dll") && !f.EndsWith(".exe") && !f.EndsWith(".pdb") && !f.EndsWith(".config") && !f.EndsWith(".so"))
				{
					string to = Path.Combine(Dir, f.Substring(bin.Length + 1));
					Directory.CreateDirectory(Path.GetDirectoryName(to));
					File.Copy(f, to);
				}
			Environment.CurrentDirectory = Dir;
			Exception error = null;
			var ready = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				try
				{
					Client = new ClientGUI1();
					Client.Shown += (s, e) => ready.Set();
					Application.Run(Client);
				}
				catch (Exception e) { error = e; ready.Set(); }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			if (!ready.WaitOne(30000) || error != null) throw new InvalidOperationException("the client window did not open", error);
		}

		/// <summary>a second client in the first one's folder, made on its UI thread: two UI threads crash Mono's drawing library</summary>
		public ClientHost(ClientHost first)
		{
			Dir = first.Dir;
			ui = first.ui;
			second = true;
			Client = first.Get(c => { var f = new ClientGUI1(); f.Show(); return f; });
		}

		/// <summary>raises an event of a control or form as the player's input does (PictureBoxes and labels have no PerformClick)</summary>
		public static void Raise(object o, string on, EventArgs e = null)
		{
			e = e ?? EventArgs.Empty;
			o.GetType().GetMethod(on, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(o, new object[] { e });
		}
		/// <summary>the pointer moved to a point of the screen, and a click there, as the player's mouse does (xdotool on the test's display)</summary>
		public static void Pointer(Point p, bool click = false) => Process.Start(new ProcessStartInfo("xdotool", "mousemove " + p.X + " " + p.Y + (click ? " click 1" : "")) { UseShellExecute = false }).WaitForExit();
		public static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];
		/// <summary>whether the control shows the colour on the screen inside its border, as a caption or value does: some pixels, less than half</summary>
		public static bool Shows(Control x, Color color)
		{
			var r = x.RectangleToScreen(x.ClientRectangle);
			r.Inflate(-3, -3);
			int n = 0;
			using (var b = new Bitmap(r.Width, r.Height))
			{
				using (var g = Graphics.FromImage(b)) g.CopyFromScreen(r.Location, Point.Empty, r.Size);
				for (int i = 0; i < r.Width; i++)
					for (int j = 0; j < r.Height; j++)
						if (b.GetPixel(i, j).ToArgb() == color.ToArgb()) n++;
			}
			return n > 0 && n < r.Width * r.Height / 2;
		}
		/// <summary>the shown messages, newest first, with the parts AddMsg splits long lines into joined again</summary>
		public static string Msg(ClientGUI1 c) => string.Concat(Enumerable.Range(0, c.Msg.Count).Select(i => ((ClientGUI1.MsgTyp)c.Msg[i]).Text));

		public bool Running => ui.IsAlive && !Client.IsDisposed;
		/// <summary>whether the program's message loop ends within the given seconds</summary>
		public bool Ends(int seconds) => ui.Join(seconds * 1000);
		/// <summary>runs on the UI thread; a UI thread that is busy for good fails the test instead of holding it</summary>
		public T Get<T>(Func<ClientGUI1, T> f)
		{
			if (!Client.InvokeRequired) return f(Client);
			var call = Client.BeginInvoke(new Func<T>(() => f(Client)));
			if (!call.AsyncWaitHandle.WaitOne(60000)) throw new TimeoutException("the client's UI thread does not answer");
			return (T)Client.EndInvoke(call);
		}
		public void Do(Action<ClientGUI1> a) => Get(c => { a(c); return 0; });
		/// <summary>a control or field of the form that its code keeps private</summary>
		public T Field<T>(string name) => Get(c => (T)typeof(ClientGUI1).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c));

		/// <summary>waits up to the given seconds for a condition read on the UI thread</summary>
		public bool WaitUntil(Func<ClientGUI1, bool> f, int seconds = 20)
		{
			for (int i = 0; i < seconds * 10; i++)
			{
				if (!Running) return false;
				if (Get(f)) return true;
				Thread.Sleep(100);
			}
			return false;
		}

		/// <summary>the setup dialogs as a player goes through them (settings accepted, the first race and banner, the offered ruler name), until round 2</summary>
		public void PassSetup()
		{
			Assert.True(WaitUntil(c => c.NG != null && c.NG.bconnected), "galaxy settings");
			Do(c => c.NG.cmd_NewGameAccept.PerformClick());
			Assert.True(WaitUntil(c => c.SR != null && c.SR.Visible, 30), "race");
			Do(c => { c.SR.lst_Races.Items[0].Selected = true; c.SR.cmd_RaceAccept.PerformClick(); });
			Assert.True(WaitUntil(c => c.SB != null && c.SB.Visible, 30), "banner");
			Do(c => c.SB.cmd_Banner1.PerformClick());
			Assert.True(WaitUntil(c => c.RN != null && c.RN.Visible, 30), "ruler name");
			Do(c => c.RN.cmd_RulerNameOK.PerformClick());
			Assert.True(WaitUntil(c => c.Phase == 10 && c.Round > 2, 120), "round 2");
		}

		public void Dispose()
		{
			if (Running) Do(c => c.Close());
			if (!second) ui.Join(20000);
		}
	}
}

namespace Tribes.Tests
{
	/// <summary>
	/// A client that hosts a local game on 127.0.0.1 from the start panel's single-game button and goes through the
	/// setup dialogs as a player does (settings accepted, the first race, the first banner, the offered ruler name),
	/// until its rounds run. Shared by the tests of a class (IClassFixture).
	/// </summary>
	public sealed class LocalGame : IDisposable
	{
		public readonly ClientHost Host;

		public LocalGame()
		{
			ServerHost.WaitFor(false);
			Host = new ClientHost();
			Host.WaitUntil(c => c.Step > 60);
			Host.Do(c => Host.Field<Button>("cmd_StartPanelCont").PerformClick());
			Host.PassSetup();
		}

		public void Dispose()
		{
			Host.Dispose();
			ServerHost.WaitFor(false);
		}
	}
}
