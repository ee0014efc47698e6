/*
 * Reads game.txt and compares its plies, printed and joined with spaces, to the expected line.
 */
using Xunit;

namespace Chessomatic.Tests
{
	public class HistoricGameTests
	{
		[Fact]
		public void TheShippedGameReadsAsThePanelPrintsIt()
		{
			// e1-g1 castles, so the later f1-e1 moves the rook.
			string expected = "e2-e4 c7-c6 d2-d4 d7-d5 b1-c3 d5xe4 c3xe4 b8-d7 e4-g5 g8-f6 f1-d3 e7-e6 " +
				"g1-f3 h7-h6 g5xe6 d8-e7 e1-g1 f7xe6 d3-g6+ e8-d8 c1-f4 b7-b5 a2-a4 c8-b7 f1-e1 f6-d5 " +
				"f4-g3 d8-c8 a4xb5 c6xb5 d1-d3 b7-c6 g6-f5 e6xf5 e1xe7 f8xe7 c2-c4";
			Assert.Equal(expected, string.Join(" ", new HistoricGame("game.txt").getMoveHistory().ToArray()));
		}
	}
}
