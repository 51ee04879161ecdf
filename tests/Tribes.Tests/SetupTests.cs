/*
 * Walks the client's new-game setup through its dialogs by setting fields and clicking buttons on
 * the client's UI thread, then polling the client's state until the next step shows. Each test
 * opens a client once no server answers on port 10001, then goes through galaxy settings, race,
 * banner and ruler name, and reads its own tribe once round 1 has begun. The helpers must run in
 * that order, because each waits for the dialog that the step before it opens. One test runs a
 * hosting and a joining client side by side to check shared settings, chat relay and two players
 * asking for the same banner at once.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Tribes.Tests.ClientHost;

namespace Tribes.Tests
{
	/// <summary>the new-game setup dialogs NewGame, SelectRace, CustomRace1, SelectBanner and RulerName as the main form drives them</summary>
	[Collection("setup")]
	public class SetupTests
	{
		static ClientHost Open()
		{
			ServerHost.WaitFor(false);
			var h = new ClientHost();
			// A Step above 60 is what this test takes as the start panel being ready for clicks.
			Assert.True(h.WaitUntil(c => c.Step > 60), "start panel");
			return h;
		}

		static void SingleGame(ClientHost c)
		{
			c.Do(x => c.Field<Button>("cmd_StartPanelCont").PerformClick());
			// The galaxy dialog must exist and report its connection before any setting is changed
			// or accepted.
			Assert.True(c.WaitUntil(x => x.NG != null && x.NG.bconnected), "galaxy settings");
		}

		/// <summary>picks a setting in the galaxy dialog and waits until the server's answer shows it</summary>
		static void Change(ClientHost c, int setting, int index)
		{
			c.Do(x => Find<ComboBox>(x.NG, "cb_Setting" + setting).SelectedIndex = index);
			// The index alone would match at once, since the test has just set it; State 0 as well
			// means the exchange with the server has finished.
			Assert.True(c.WaitUntil(x => x.NG.State == 0 && Find<ComboBox>(x.NG, "cb_Setting" + setting).SelectedIndex == index), "setting sent");
		}

		static void Accept(ClientHost c) => c.Do(x => x.NG.cmd_NewGameAccept.PerformClick());

		static void Race(ClientHost c, int item)
		{
			Assert.True(c.WaitUntil(x => x.SR != null && x.SR.Visible, 30), "race");
			c.Do(x => { x.SR.lst_Races.Items[item].Selected = true; x.SR.cmd_RaceAccept.PerformClick(); });
		}

		static void Banner(ClientHost c, int b)
		{
			Assert.True(c.WaitUntil(x => x.SB != null && x.SB.Visible, 30), "banner");
			c.Do(x => Find<Button>(x.SB, "cmd_Banner" + b).PerformClick());
			// State 9 together with MyBanner equal to b means the banner was granted; a refused
			// pick leaves MyBanner at another value.
			Assert.True(c.WaitUntil(x => x.SB.State == 9 && x.MyBanner == b), "banner taken");
		}

		static void Ruler(ClientHost c, string name)
		{
			Assert.True(c.WaitUntil(x => x.RN != null && x.RN.Visible, 30), "ruler name");
			c.Do(x => { x.RN.txt_RulerName.Text = name; x.RN.cmd_RulerNameOK.PerformClick(); });
		}

		static ClientGUI1.Tribe Own(ClientHost c)
		{
			// Phase 10 with Round at least 1 means the game has begun. TR is indexed from zero, so
			// player SpNr is at SpNr - 1, for example player 2 at TR[1].
			Assert.True(c.WaitUntil(x => x.Phase == 10 && x.Round >= 1, 120), "round 1");
			return c.Get(x => (ClientGUI1.Tribe)x.TR[x.SpNr - 1]);
		}

		[Fact]
		public void LocalGameWithAChangedSettingReachesRoundOne()
		{
			using (var c = Open())
			{
				SingleGame(c);
				Assert.Equal(1, c.Get(x => x.Universe.Difficulty));
				// Difficulty follows the list index plus one: it is 1 by default, and index 2
				// gives 3.
				Change(c, 0, 2);
				Assert.Equal(3, c.Get(x => x.Universe.Difficulty));
				Change(c, 4, 2);
				Assert.Equal(3, c.Get(x => x.Universe.TechLevel));
				Assert.True(c.WaitUntil(x => Shows(Find<ComboBox>(x.NG, "cb_Setting1"), x.NG.ForeColor) && Shows(x.NG.cmd_NewGameAccept, x.NG.cmd_NewGameAccept.ForeColor), 5), "a setting's value and the Accept button are seen");
				Accept(c);
				Race(c, 2);
				Assert.False(c.Get(x => x.SR.label2.Visible), "the beginner's hint only shows at difficulty 1");
				string saved = Path.Combine(c.Dir, "Universe.txt");
				// An IOException while the server is still writing the file counts as not yet
				// saved, so the wait goes on.
				Assert.True(c.WaitUntil(x => { try { return File.ReadAllText(saved).StartsWith("3;"); } catch (IOException) { return false; } }), "the server keeps the settings for the next game");
				Banner(c, 3);
				Ruler(c, "Alice");
				var t = Own(c);
				Assert.Equal(2, t.Race);
				Assert.Equal(2, t.BannerColor);
				Assert.Equal("Alice", t.LeaderName);
				Assert.True(t.TownCenter.Count > 0, "the own home world");
				Assert.True(t.ResearchBonus >= 1000, "tech level 3 starts with a research bonus of 1000");
				Assert.True(c.WaitUntil(x => !x.RN.Visible && x.D.Visible, 5), "the game view replaces the ruler name");
			}
		}

		[Fact]
		public void CustomRaceBringsItsTraitsIntoTheGame()
		{
			using (var c = Open())
			{
				SingleGame(c);
				Accept(c);
				// List entry 13 is the one that opens the custom race dialog, not a ready-made
				// race.
				Race(c, 13);
				Assert.True(c.WaitUntil(x => x.custom != null && x.custom.Visible), "custom race");
				Assert.True(c.WaitUntil(x => Shows(Find<ComboBox>(x.custom, "cb_Grade0"), x.custom.ForeColor) && Shows(x.custom.cb_Government, x.custom.ForeColor), 5), "the race's values are seen");
				c.Do(x =>
				{
					x.custom.cb_RacePicture.SelectedIndex = 4;
					Find<ComboBox>(x.custom, "cb_Grade0").SelectedIndex = 3;
					x.custom.cb_Government.SelectedIndex = 2;
					x.custom.chk_Traits.SetItemChecked(16, true);
					x.custom.txt_TribeName.Text = "Zor,gs;"; // a comma would shift the fields
					x.custom.cmd_CustomOK.PerformClick();
				});
				Banner(c, 1);
				// Picture index 4 shows up as race 5 here, while the tribe's Race is checked as 4
				// further on.
				Assert.Equal(5, c.Get(x => x.MyRace));
				Ruler(c, "Bob");
				var t = Own(c);
				Assert.True(t.bCustom);
				Assert.Equal(4, t.Race);
				// The name entered as "Zor,gs;" must arrive without its comma and semicolon.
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
			{
				// The joining client opens in the same working folder and on the host's UI thread (ClientHost(first)).
				using (var join = new ClientHost(host))
				{
					File.WriteAllText(Path.Combine(host.Dir, "JoinIP.txt"), "127.0.0.1\r\n");
					host.Do(x =>
					{
						host.Field<Button>("cmd_StartPanelStart").PerformClick();
						var ip = host.Field<ComboBox>("comboBoxIP");
						ip.SelectedIndex = ip.Items.IndexOf("127.0.0.1");
						host.Field<Button>("cmd_Host").PerformClick();
					});
					Assert.True(host.WaitUntil(x => x.NG != null && x.NG.bconnected), "host: galaxy settings");
					Assert.True(join.WaitUntil(x => x.Step > 60), "join: start panel");
					join.Do(x => join.Field<Button>("cmd_StartPanelJoin").PerformClick());
					Assert.Equal("127.0.0.1", join.Get(x => join.Field<TextBox>("txt_IPAdr").Text));
					join.Do(x => join.Field<Button>("cmd_Start").PerformClick());
					Assert.True(join.WaitUntil(x => x.NG != null && x.NG.bconnected && x.SpNr == 2), "join: galaxy settings");
					foreach (var c in new[] { host, join })
						Assert.True(c.WaitUntil(x => x.SpAnz == 2 && x.lst_Clients.Items.Count == 2), "both in the client list");

					// the joining player accepts, the host then changes the size: both show it and the acceptance is dropped
					Accept(join);
					// bIamReadyNow marks the joining player's acceptance, which the host's change
					// below must clear again.
					Assert.True(join.WaitUntil(x => x.bIamReadyNow));
					Change(host, 1, 2);
					// Size index 2 arrives as NewGameSize 3, and both clients end with
					// Universe.Size 3.
					Assert.True(join.WaitUntil(x => x.NG.NewGameSize == 3 && Find<ComboBox>(x.NG, "cb_Setting1").SelectedIndex == 2), "the same settings");
					Assert.True(join.Get(x => x.NG.State == 0 && x.NG.cmd_NewGameAccept.Visible && !x.bIamReadyNow), "the change asks for a new acceptance");
					Accept(join);
					Accept(host);
					Race(host, 0);
					Race(join, 1);
					foreach (var c in new[] { host, join })
						Assert.True(c.WaitUntil(x => x.SB != null && x.SB.Visible, 30), "banner");

					// a chat line from the banner dialog is sent once
					join.Do(x =>
					{
						x.SB.txt_NewGameChat.Text = "hi there";
						// The private KeyDown handler is called with Enter, which sends the line
						// as the key would without needing keyboard focus.
						typeof(SelectBanner).GetMethod("txt_NewGameChat_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(x.SB, new object[] { x.SB.txt_NewGameChat, new KeyEventArgs(Keys.Enter) });
					});
					Assert.True(join.WaitUntil(x => x.SB.ChatState == 0 && x.SB.ChatText == ""), "the chat line is handed on once");
					Assert.True(host.WaitUntil(x => x.ChatText.EndsWith(":hi there")), "the host reads it");

					// both pick banner 1 in the same moment: the server gives it to one, the other hears NO and chooses again
					Assert.True(host.Get(x => { x.SB.cmd_Banner1.PerformClick(); join.Client.SB.cmd_Banner1.PerformClick(); return x.SB.State == 1 && join.Client.SB.State == 1; }));
					Assert.True(host.WaitUntil(x => x.SB.State != 1 && join.Client.SB.State != 1), "the server answers both");
					// The refused client has gone back to State 0, and the other must then hold
					// banner 1.
					var loser = host.Get(x => x.SB.State) == 0 ? host : join;
					var winner = loser == host ? join : host;
					Assert.Equal(0, loser.Get(x => x.SB.State));
					Assert.Equal(1, winner.Get(x => x.MyBanner));
					Assert.True(loser.WaitUntil(x => x.SB.Visible && !x.SB.cmd_Banner1.Enabled && x.SB.cmd_Banner2.Enabled), "the choice opens again without the taken banner");
					Banner(loser, 2);

					Ruler(host, "Alice");
					Ruler(join, "Bob");
					var t1 = Own(host);
					var t2 = Own(join);
					Assert.Equal("Alice", t1.LeaderName);
					Assert.Equal("Bob", t2.LeaderName);
					Assert.True(t1.TownCenter.Count > 0 && t2.TownCenter.Count > 0, "both home worlds");
					// The host's table holds the joining player's tribe at index 1, with the ruler
					// name given in the other client.
					Assert.Equal("Bob", host.Get(x => ((ClientGUI1.Tribe)x.TR[1]).LeaderName));
					Assert.Equal(new[] { 3, 3 }, new[] { host.Get(x => x.Universe.Size), join.Get(x => x.Universe.Size) });
				}
			}
		}

		[Fact]
		public void GalaxySettingsAcceptOnlyASentChangeAndCancelEndsTheProgram()
		{
			using (var c = Open())
			{
				SingleGame(c);
				Assert.True(c.Get(x =>
				{
					Find<ComboBox>(x.NG, "cb_Setting3").SelectedIndex = 1;
					x.NG.cmd_NewGameAccept.PerformClick();
					// The Accept click comes before the server has returned the changed player
					// count, so State must not reach 4 and the button stays visible.
					return x.NG.State != 4 && x.NG.cmd_NewGameAccept.Visible;
				}), "no acceptance before the server has the change");
				Assert.True(c.WaitUntil(x => x.NG.State == 0 && x.Universe.Players == 3), "the change comes back from the server");
				// Phase 2 shows the client is still in the galaxy settings after the round trip.
				Assert.Equal(2, c.Get(x => x.Phase));
				c.Do(x => x.NG.cmd_NewGameCancel.PerformClick());
				Assert.True(c.Ends(10), "Cancel closes the client");
				// The test expects the server started by this client to stop listening once the
				// client has ended.
				ServerHost.WaitFor(false);
			}
		}
	}
}
