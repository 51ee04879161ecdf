using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tribes.Tests
{
	/// <summary>the new-game setup dialogs NewGame, SelectRace, CustomRace1, SelectBanner and RulerName as the main form drives them</summary>
	[Collection("setup")]
	public class SetupTests
	{
		static T Find<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

		static ClientHost Open()
		{
			ServerHost.WaitFor(false);
			var h = new ClientHost();
			Assert.True(h.WaitUntil(c => c.Step > 60), "start panel");
			return h;
		}

		static void SingleGame(ClientHost h)
		{
			h.Do(c => h.Field<Button>("cmd_StartPanelCont").PerformClick());
			Assert.True(h.WaitUntil(c => c.NG != null && c.NG.bconnected), "galaxy settings");
		}

		/// <summary>picks a setting in the galaxy dialog and waits until the server's answer shows it</summary>
		static void Change(ClientHost h, int setting, int index)
		{
			h.Do(c => Find<ComboBox>(c.NG, "cb_Setting" + setting).SelectedIndex = index);
			Assert.True(h.WaitUntil(c => c.NG.State == 0 && Find<ComboBox>(c.NG, "cb_Setting" + setting).SelectedIndex == index), "setting sent");
		}

		static void Accept(ClientHost h) => h.Do(c => c.NG.cmd_NewGameAccept.PerformClick());

		static void Race(ClientHost h, int item)
		{
			Assert.True(h.WaitUntil(c => c.SR != null && c.SR.Visible, 30), "race");
			h.Do(c => { c.SR.lst_Races.Items[item].Selected = true; c.SR.cmd_RaceAccept.PerformClick(); });
		}

		static void Banner(ClientHost h, int b)
		{
			Assert.True(h.WaitUntil(c => c.SB != null && c.SB.Visible, 30), "banner");
			h.Do(c => Find<Button>(c.SB, "cmd_Banner" + b).PerformClick());
			Assert.True(h.WaitUntil(c => c.SB.State == 9 && c.MyBanner == b), "banner taken");
		}

		static void Ruler(ClientHost h, string name)
		{
			Assert.True(h.WaitUntil(c => c.RN != null && c.RN.Visible, 30), "ruler name");
			h.Do(c => { c.RN.txt_RulerName.Text = name; c.RN.cmd_RulerNameOK.PerformClick(); });
		}

		static ClientGUI1.Tribe Own(ClientHost h)
		{
			Assert.True(h.WaitUntil(c => c.Phase == 10 && c.Round >= 1, 120), "round 1");
			return h.Get(c => (ClientGUI1.Tribe)c.TR[c.SpNr - 1]);
		}

		[Fact]
		public void LocalGameWithAChangedSettingReachesRoundOne()
		{
			using (var h = Open())
			{
				SingleGame(h);
				Assert.Equal(1, h.Get(c => c.Universe.Difficulty));
				Change(h, 0, 2);
				Assert.Equal(3, h.Get(c => c.Universe.Difficulty));
				Accept(h);
				Race(h, 2);
				Assert.False(h.Get(c => c.SR.label2.Visible), "the beginner's hint only shows at difficulty 1");
				string saved = Path.Combine(h.Dir, "Universe.txt");
				Assert.True(h.WaitUntil(c => { try { return File.ReadAllText(saved).StartsWith("3;"); } catch (IOException) { return false; } }), "the server keeps the settings for the next game");
				Banner(h, 3);
				Ruler(h, "Alice");
				var t = Own(h);
				Assert.Equal(2, t.Race);
				Assert.Equal(2, t.BannerColor);
				Assert.Equal("Alice", t.LeaderName);
				Assert.True(t.TownCenter.Count > 0, "the own home world");
				Assert.True(h.WaitUntil(c => !c.RN.Visible && c.D.Visible, 5), "the game view replaces the ruler name");
			}
		}

		[Fact]
		public void CustomRaceBringsItsTraitsIntoTheGame()
		{
			using (var h = Open())
			{
				SingleGame(h);
				Accept(h);
				Race(h, 13);
				Assert.True(h.WaitUntil(c => c.custom != null && c.custom.Visible), "custom race");
				h.Do(c =>
				{
					c.custom.cb_RacePicture.SelectedIndex = 4;
					Find<ComboBox>(c.custom, "cb_Grade0").SelectedIndex = 3;
					c.custom.cb_Government.SelectedIndex = 2;
					c.custom.chk_Traits.SetItemChecked(16, true);
					c.custom.txt_TribeName.Text = "Zor,gs;"; // a comma would shift the fields
					c.custom.cmd_CustomOK.PerformClick();
				});
				Banner(h, 1);
				Assert.Equal(5, h.Get(c => c.MyRace));
				Ruler(h, "Bob");
				var t = Own(h);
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
			using (var host = Open())
			using (var join = new ClientHost())
			{
				Environment.CurrentDirectory = host.Dir; // one process, one working folder: the joining client uses the host's
				File.WriteAllText(Path.Combine(host.Dir, "JoinIP.txt"), "127.0.0.1\r\n");
				host.Do(c =>
				{
					host.Field<Button>("cmd_StartPanelStart").PerformClick();
					var ip = host.Field<ComboBox>("comboBoxIP");
					ip.SelectedIndex = ip.Items.IndexOf("127.0.0.1");
					host.Field<Button>("cmd_Host").PerformClick();
				});
				Assert.True(host.WaitUntil(c => c.NG != null && c.NG.bconnected), "host: galaxy settings");
				Assert.True(join.WaitUntil(c => c.Step > 60), "join: start panel");
				join.Do(c => join.Field<Button>("cmd_StartPanelJoin").PerformClick());
				Assert.Equal("127.0.0.1", join.Field<TextBox>("txt_IPAdr").Text);
				join.Do(c => join.Field<Button>("cmd_Start").PerformClick());
				Assert.True(join.WaitUntil(c => c.NG != null && c.NG.bconnected && c.SpNr == 2), "join: galaxy settings");
				foreach (var h in new[] { host, join })
					Assert.True(h.WaitUntil(c => c.SpAnz == 2 && c.lst_Clients.Items.Count == 2), "both in the client list");

				// the joining player accepts, the host then changes the size: both show it and the acceptance is dropped
				Accept(join);
				Assert.True(join.WaitUntil(c => c.bIamReadyNow));
				Change(host, 1, 2);
				Assert.True(join.WaitUntil(c => c.NG.NewGameSize == 3 && Find<ComboBox>(c.NG, "cb_Setting1").SelectedIndex == 2), "the same settings");
				Assert.True(join.Get(c => c.NG.State == 0 && c.NG.cmd_NewGameAccept.Visible && !c.bIamReadyNow), "the change asks for a new acceptance");
				Accept(join);
				Accept(host);
				Race(host, 0);
				Race(join, 1);
				foreach (var h in new[] { host, join })
					Assert.True(h.WaitUntil(c => c.SB != null && c.SB.Visible, 30), "banner");

				// a chat line from the banner dialog is sent once
				join.Do(c =>
				{
					c.SB.txt_NewGameChat.Text = "hi there";
					typeof(SelectBanner).GetMethod("txt_NewGameChat_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c.SB, new object[] { c.SB.txt_NewGameChat, new KeyEventArgs(Keys.Enter) });
				});
				Assert.True(join.WaitUntil(c => c.SB.ChatState == 0 && c.SB.ChatText == ""), "the chat line is handed on once");
				Assert.True(host.WaitUntil(c => c.ChatText.EndsWith(":hi there")), "the host reads it");

				// both pick banner 1 at once: the server gives it to one, the other hears NO and chooses again
				Func<ClientHost, IAsyncResult> pick = h => h.Client.BeginInvoke(new Func<int>(() => { h.Client.SB.cmd_Banner1.PerformClick(); return h.Client.SB.State; }));
				IAsyncResult a = pick(host), b = pick(join);
				Assert.Equal(1, (int)host.Client.EndInvoke(a));
				Assert.Equal(1, (int)join.Client.EndInvoke(b));
				Assert.True(host.WaitUntil(c => c.SB.State != 1) && join.WaitUntil(c => c.SB.State != 1), "the server answers both");
				var loser = host.Get(c => c.SB.State) == 0 ? host : join;
				var winner = loser == host ? join : host;
				Assert.Equal(0, loser.Get(c => c.SB.State));
				Assert.Equal(1, winner.Get(c => c.MyBanner));
				Assert.True(loser.WaitUntil(c => c.SB.Visible && !c.SB.cmd_Banner1.Enabled && c.SB.cmd_Banner2.Enabled), "the choice opens again without the taken banner");
				Banner(loser, 2);

				Ruler(host, "Alice");
				Ruler(join, "Bob");
				var h1 = Own(host);
				var h2 = Own(join);
				Assert.Equal("Alice", h1.LeaderName);
				Assert.Equal("Bob", h2.LeaderName);
				Assert.True(h1.TownCenter.Count > 0 && h2.TownCenter.Count > 0, "both home worlds");
				Assert.Equal("Bob", host.Get(c => ((ClientGUI1.Tribe)c.TR[1]).LeaderName));
				Assert.Equal(new[] { 3, 3 }, new[] { host.Get(c => c.Universe.Size), join.Get(c => c.Universe.Size) });
			}
		}

		[Fact]
		public void GalaxySettingsAcceptOnlyASentChangeAndCancelEndsTheProgram()
		{
			using (var h = Open())
			{
				SingleGame(h);
				Assert.True(h.Get(c =>
				{
					Find<ComboBox>(c.NG, "cb_Setting3").SelectedIndex = 1;
					c.NG.cmd_NewGameAccept.PerformClick();
					return c.NG.State != 4 && c.NG.cmd_NewGameAccept.Visible;
				}), "no acceptance before the server has the change");
				Assert.True(h.WaitUntil(c => c.NG.State == 0 && c.Universe.Players == 3), "the change comes back from the server");
				Assert.Equal(2, h.Get(c => c.Phase));
				h.Do(c => c.NG.cmd_NewGameCancel.PerformClick());
				Assert.True(h.Ends(10), "Cancel closes the client");
				ServerHost.WaitFor(false);
			}
		}
	}
}
