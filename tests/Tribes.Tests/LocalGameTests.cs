/*
 * Checks, through the shared LocalGame fixture, that a local game's rounds keep advancing, that
 * the own tribe holds a home world, and that turning on Repeat in that home world's shop before it
 * has built anything does not stall the rounds.
 */
using Xunit;

namespace Tribes.Tests
{
	public class LocalGameTests : IClassFixture<LocalGame>
	{
		LocalGame game;
		public LocalGameTests(LocalGame game) { this.game = game; }

		[Fact]
		public void RoundsAdvanceWithTheOwnHomeWorld()
		{
			int round = game.Host.Get(c => c.Round);
			Assert.True(game.Host.WaitUntil(c => c.Round > round + 2, 30), "rounds advance in lockstep with the server");
			Assert.True(game.Host.Get(c => ((ClientGUI1.Tribe)c.TR[c.SpNr - 1]).TownCenter.Count) > 0, "the own tribe has its home world");

			// the shop's Repeat on the home world before it has built anything: the rounds go on
			game.Host.Do(c =>
			{
				// TR is indexed from zero while SpNr counts from one, so SpNr - 1 is the own
				// tribe.
				var tc = (ClientGUI1.TC)((ClientGUI1.Tribe)c.TR[c.SpNr - 1]).TownCenter[0];
				c.SelectTC(tc.X, tc.Y, false);
				c.cmd_PlanetBuy.PerformClick(); // Change: the shop
				c.cmd_SortBC.PerformClick();
			});
			Assert.True(game.Host.WaitUntil(c => ((ClientGUI1.TC)((ClientGUI1.Tribe)c.TR[c.SpNr - 1]).TownCenter[0]).bRepeat, 10), "repeat is on");
			// The round is read again so the second wait counts only the rounds played after
			// Repeat is on.
			round = game.Host.Get(c => c.Round);
			Assert.True(game.Host.WaitUntil(c => c.Round > round + 2, 30), "rounds advance with repeat on");
		}
	}
}
