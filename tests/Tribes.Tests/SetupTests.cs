using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>the new-game setup dialogs NewGame, SelectRace, CustomRace1, SelectBanner and RulerName as the main form drives them</summary>
	[Collection("setup")]
	public class SetupTests
	{
		// The helpers take the client window itself: a second client shares the first one's UI thread.
		static T Get<T>(ClientGUI1 c, Func<ClientGUI1, T> f) => (T)c.Invoke(new Func<T>(() => f(c)));
		static void Do(ClientGUI1 c, Action<ClientGUI1> a) => Get(c, x => { a(x); return 0; });
		static T Field<T>(ClientGUI1 c, string name) => (T)typeof(ClientGUI1).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(c);
		static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

		static bool Wait(ClientGUI1 c, Func<ClientGUI1, bool> f, int seconds = 20)
		{
			for (int i = 0; i < seconds * 10; i++)
			{
				if (c.IsDisposed) return false;
				if (Get(c, f)) return true;
				Thread.Sleep(100);
			}
			return false;
		}

		static ClientHost Open()
		{
			ServerHost.WaitFor(false);
			var h = new ClientHost();
			Assert.True(Wait(h.Client, c => c.Step > 60), "start panel");
			return h;
		}

		static void SingleGame(ClientGUI1 c)
		{
			Do(c, x => Field<Button>(x, "cmd_StartPanelCont").PerformClick());
			Assert.True(Wait(c, x => x.NG != null && x.NG.bconnected), "galaxy settings");
		}

		/// <summary>picks a setting in the galaxy dialog and waits until the server's answer shows it</summary>
		static void Change(ClientGUI1 c, int setting, int index)
		{
			Do(c, x => Find<ComboBox>(x.NG, "cb_Setting" + setting).SelectedIndex = index);
			Assert.True(Wait(c, x => x.NG.State == 0 && Find<ComboBox>(x.NG, "cb_Setting" + setting).SelectedIndex == index), "setting sent");
		}

		static void Accept(ClientGUI1 c) => Do(c, x => x.NG.cmd_NewGameAccept.PerformClick());

		static void Race(ClientGUI1 c, int item)
		{
			Assert.True(Wait(c, x => x.SR != null && x.SR.Visible, 30), "race");
			Do(c, x => { x.SR.lst_Races.Items[item].Selected = true; x.SR.cmd_RaceAccept.PerformClick(); });
		}

		static void Banner(ClientGUI1 c, int b)
		{
			Assert.True(Wait(c, x => x.SB != null && x.SB.Visible, 30), "banner");
			Do(c, x => Find<Button>(x.SB, "cmd_Banner" + b).PerformClick());
			Assert.True(Wait(c, x => x.SB.State == 9 && x.MyBanner == b), "banner taken");
		}

		static void Ruler(ClientGUI1 c, string name)
		{
			Assert.True(Wait(c, x => x.RN != null && x.RN.Visible, 30), "ruler name");
			Do(c, x => { x.RN.txt_RulerName.Text = name; x.RN.cmd_RulerNameOK.PerformClick(); });
		}

		static ClientGUI1.Tribe Own(ClientGUI1 c)
		{
			Assert.True(Wait(c, x => x.Phase == 10 && x.Round >= 1, 120), "round 1");
			return Get(c, x => (ClientGUI1.Tribe)x.TR[x.SpNr - 1]);
		}

		[Fact]
		public void LocalGameWithAChangedSettingReachesRoundOne()
		{
			using (var h = Open())
			{
				var c = h.Client;
				SingleGame(c);
				Assert.Equal(1, Get(c, x => x.Universe.Difficulty));
				Change(c, 0, 2);
				Assert.Equal(3, Get(c, x => x.Universe.Difficulty));
				Accept(c);
				Race(c, 2);
				Assert.False(Get(c, x => x.SR.label2.Visible), "the beginner's hint only shows at difficulty 1");
				string saved = Path.Combine(h.Dir, "Universe.txt");
				Assert.True(Wait(c, x => { try { return File.ReadAllText(saved).StartsWith("3;"); } catch (IOException) { return false; } }), "the server keeps the settings for the next game");
				Banner(c, 3);
				Ruler(c, "Alice");
				var t = Own(c);
				Assert.Equal(2, t.Race);
				Assert.Equal(2, t.BannerColor);
				Assert.Equal("Alice", t.LeaderName);
				Assert.True(t.TownCenter.Count > 0, "the own home world");
				Assert.True(Wait(c, x => !x.RN.Visible && x.D.Visible, 5), "the game view replaces the ruler name");
			}
		}

		[Fact]
		public void CustomRaceBringsItsTraitsIntoTheGame()
		{
			using (var h = Open())
			{
				var c = h.Client;
				SingleGame(c);
				Accept(c);
				Race(c, 13);
				Assert.True(Wait(c, x => x.custom != null && x.custom.Visible), "custom race");
				Do(c, x =>
				{
					x.custom.cb_RacePicture.SelectedIndex = 4;
					Find<ComboBox>(x.custom, "cb_Grade0").SelectedIndex = 3;
					x.custom.cb_Government.SelectedIndex = 2;
					x.custom.chk_Traits.SetItemChecked(16, true);
					x.custom.txt_TribeName.Text = "Zor,gs;"; // a comma would shift the fields
					x.custom.cmd_CustomOK.PerformClick();
				});
				Banner(c, 1);
				Assert.Equal(5, Get(c, x => x.MyRace));
				Ruler(c, "Bob");
				var t = Own(c);
				Assert.True(t.bCustom);
				Assert.Equal(4, t.Race);
				Assert.Equal("Zorgs", t.TribeName);
				Assert.Equal(50, t.PopGrowth);
				Assert.Equal(2, t.Government);
				Assert.True(t.Lucky);
				Assert.False(t.Telepathic);
				Assert.True(t.TownCenter.Count > 0, "the own home world");
			}
		}

		[Fact]
		public void HostAndJoinPassTheDialogsTogether()
		{
			using (var h = Open())
			{
				// The joining client opens in the same working folder and, as Mono's drawing library is not safe for two
				// UI threads at once, on the host's UI thread.
				ClientGUI1 host = h.Client, join = Get(host, x => { var f = new ClientGUI1(); f.Show(); return f; });
				try
				{
					File.WriteAllText(Path.Combine(h.Dir, "JoinIP.txt"), "127.0.0.1\r\n");
					Do(host, x =>
					{
						Field<Button>(x, "cmd_StartPanelStart").PerformClick();
						var ip = Field<ComboBox>(x, "comboBoxIP");
						ip.SelectedIndex = ip.Items.IndexOf("127.0.0.1");
						Field<Button>(x, "cmd_Host").PerformClick();
					});
					Assert.True(Wait(host, x => x.NG != null && x.NG.bconnected), "host: galaxy settings");
					Assert.True(Wait(join, x => x.Step > 60), "join: start panel");
					Do(join, x => Field<Button>(x, "cmd_StartPanelJoin").PerformClick());
					Assert.Equal("127.0.0.1", Get(join, x => Field<TextBox>(x, "txt_IPAdr").Text));
					Do(join, x => Field<Button>(x, "cmd_Start").PerformClick());
					Assert.True(Wait(join, x => x.NG != null && x.NG.bconnected && x.SpNr == 2), "join: galaxy settings");
					foreach (var c in new[] { host, join })
						Assert.True(Wait(c, x => x.SpAnz == 2 && x.lst_Clients.Items.Count == 2), "both in the client list");

					// the joining player accepts, the host then changes the size: both show it and the acceptance is dropped
					Accept(join);
					Assert.True(Wait(join, x => x.bIamReadyNow));
					Change(host, 1, 2);
					Assert.True(Wait(join, x => x.NG.NewGameSize == 3 && Find<ComboBox>(x.NG, "cb_Setting1").SelectedIndex == 2), "the same settings");
					Assert.True(Get(join, x => x.NG.State == 0 && x.NG.cmd_NewGameAccept.Visible && !x.bIamReadyNow), "the change asks for a new acceptance");
					Accept(join);
					Accept(host);
					Race(host, 0);
					Race(join, 1);
					foreach (var c in new[] { host, join })
						Assert.True(Wait(c, x => x.SB != null && x.SB.Visible, 30), "banner");

					// a chat line from the banner dialog is sent once
					Do(join, x =>
					{
						x.SB.txt_NewGameChat.Text = "hi there";
						typeof(SelectBanner).GetMethod("txt_NewGameChat_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(x.SB, new object[] { x.SB.txt_NewGameChat, new KeyEventArgs(Keys.Enter) });
					});
					Assert.True(Wait(join, x => x.SB.ChatState == 0 && x.SB.ChatText == ""), "the chat line is handed on once");
					Assert.True(Wait(host, x => x.ChatText.EndsWith(":hi there")), "the host reads it");

					// both pick banner 1 in the same moment: the server gives it to one, the other hears NO and chooses again
					Assert.True(Get(host, x => { x.SB.cmd_Banner1.PerformClick(); join.SB.cmd_Banner1.PerformClick(); return x.SB.State == 1 && join.SB.State == 1; }));
					Assert.True(Wait(host, x => x.SB.State != 1 && join.SB.State != 1), "the server answers both");
					var loser = Get(host, x => x.SB.State) == 0 ? host : join;
					var winner = loser == host ? join : host;
					Assert.Equal(0, Get(loser, x => x.SB.State));
					Assert.Equal(1, Get(winner, x => x.MyBanner));
					Assert.True(Wait(loser, x => x.SB.Visible && !x.SB.cmd_Banner1.Enabled && x.SB.cmd_Banner2.Enabled), "the choice opens again without the taken banner");
					Banner(loser, 2);

					Ruler(host, "Alice");
					Ruler(join, "Bob");
					var t1 = Own(host);
					var t2 = Own(join);
					Assert.Equal("Alice", t1.LeaderName);
					Assert.Equal("Bob", t2.LeaderName);
					Assert.True(t1.TownCenter.Count > 0 && t2.TownCenter.Count > 0, "both home worlds");
					Assert.Equal("Bob", Get(host, x => ((ClientGUI1.Tribe)x.TR[1]).LeaderName));
					Assert.Equal(new[] { 3, 3 }, new[] { Get(host, x => x.Universe.Size), Get(join, x => x.Universe.Size) });
				}
				finally
				{
					Do(join, x => x.Close());
				}
			}
		}

		[Fact]
		public void GalaxySettingsAcceptOnlyASentChangeAndCancelEndsTheProgram()
		{
			using (var h = Open())
			{
				var c = h.Client;
				SingleGame(c);
				Assert.True(Get(c, x =>
				{
					Find<ComboBox>(x.NG, "cb_Setting3").SelectedIndex = 1;
					x.NG.cmd_NewGameAccept.PerformClick();
					return x.NG.State != 4 && x.NG.cmd_NewGameAccept.Visible;
				}), "no acceptance before the server has the change");
				Assert.True(Wait(c, x => x.NG.State == 0 && x.Universe.Players == 3), "the change comes back from the server");
				Assert.Equal(2, Get(c, x => x.Phase));
				Do(c, x => x.NG.cmd_NewGameCancel.PerformClick());
				Assert.True(h.Ends(10), "Cancel closes the client");
				ServerHost.WaitFor(false);
			}
		}
	}
}
