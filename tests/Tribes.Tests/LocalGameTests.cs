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
			// The fixture's game is already running, so progress is measured from the round read
			// here.
			int round = game.Host.Get(c => c.Round);
			Assert.True(game.Host.WaitUntil(c => c.Round > round + 2, 30), "rounds advance in lockstep with the server");
			Assert.True(game.Host.Get(c => ((ClientGUI1.Tribe)c.TR[c.SpNr - 1]).TownCenter.Count) > 0, "the own tribe has its home world");
		}
	}
}
