/*
 * Builds a Position from a FEN string and checks that it reads back unchanged.
 */
using Xunit;

namespace Chessomatic.Tests
{
	public class PositionTests
	{
		[Fact]
		public void AFenStringBuildsThePositionThatGetUCIFENWritesBack()
		{
			string fen = "rnbqkbnr/pppppppp/8/8/4P3/8/PPPP1PPP/RNBQKBNR b - -";
			Position p = new Position(fen);
			Assert.Equal(fen, p.getUCIFEN());
			// Row 4 is rank 4, counted down from rank 8 at row 0.
			Assert.Equal(ChessPiece.PAWN, p.getPieceAt(4, 4).getType());
			Assert.Equal(ChessPiece.WHITE, p.getPieceAt(4, 4).getColor());
			Assert.Null(p.getPieceAt(4, 6));
			Assert.Equal(Position.BLACK, p.getActivePlayer());
		}
	}
}
