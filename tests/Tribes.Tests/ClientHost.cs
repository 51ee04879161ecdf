using System;
using System.IO;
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
		public readonly string Dir = ServerHost.NewDir();
		Thread ui;

		public ClientHost()
		{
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

		public bool Running => ui.IsAlive;
		/// <summary>whether the program's message loop ends within the given seconds</summary>
		public bool Ends(int seconds) => ui.Join(seconds * 1000);
		public T Get<T>(Func<ClientGUI1, T> f) => (T)Client.Invoke(new Func<T>(() => f(Client)));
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

		public void Dispose()
		{
			if (Running) Do(c => c.Close());
			ui.Join(20000);
		}
	}
}
