using System;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>
	/// Runs a ServerForm1 on its own UI thread, started on 127.0.0.1:10001 as the client's HostGame does.
	/// </summary>
	public sealed class ServerHost : IDisposable
	{
		public ServerForm1 Server;
		Thread ui;

		public ServerHost()
		{
			var ready = new ManualResetEvent(false);
			ui = new Thread(() =>
			{
				Server = new ServerForm1();
				Server.Shown += (s, e) => ready.Set();
				Application.Run(Server);
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			ready.WaitOne(20000);
			Server.Invoke((MethodInvoker)(() => { Server.SetIPText("127.0.0.1"); Server.StartServer(); }));
			Thread.Sleep(300);
		}

		/// <summary>one TCP connection per message, ASCII, one reply - as the client's Send</summary>
		public static string Send(string message)
		{
			using (var client = new TcpClient("127.0.0.1", 10001))
			{
				var stream = client.GetStream();
				byte[] data = Encoding.ASCII.GetBytes(message);
				stream.Write(data, 0, data.Length);
				data = new byte[1024];
				int n = stream.Read(data, 0, data.Length);
				return Encoding.ASCII.GetString(data, 0, n);
			}
		}

		public void Dispose()
		{
			Server.Invoke((MethodInvoker)(() => Server.Close()));
			ui.Join(10000);
		}
	}

	[Collection("server")]
	public class ServerTests
	{
		[Fact]
		public void HelloGivesPlayerNumbers()
		{
			using (new ServerHost())
			{
				Assert.Equal("HelloPlayer1", ServerHost.Send("HelloAlpha"));
				Assert.Equal("HelloPlayer2", ServerHost.Send("HelloBeta"));
			}
		}
	}
}
