/*
 * Drives a main window through Ui by dragging pieces and clicking the history panel's buttons. It
 * then checks the board's piece placement, the listed plies, the captured-piece counts and the
 * panel's currentPly.
 */
using System;
using System.Drawing;
using Xunit;

namespace Chessomatic.Tests
{
	public class GameTests
	{
		[Fact]
		public void ACaptureGoesIntoTheStripAndTheHistory()
		{
			Ui ui = new Ui();
			Image board = ui.Board.BackgroundImage;
			ui.Drag("e2", "e4");
			// The board's previous bitmap is disposed when it is drawn anew.
			Assert.Throws<ArgumentException>(() => board.Width);
			// Black is to move, so a white piece can't be picked up.
			ui.Drag("d2", "d4");
			ui.Drag("d7", "d5");
			ui.Drag("e4", "d5");
			Assert.Equal("e2-e4 d7-d5 e4xd5", ui.Plies());
			Assert.Equal("rnbqkbnr/ppp1pppp/8/3P4/8/8/PPPP1PPP/RNBQKBNR", ui.Fen());
			// The white pawn took a black pawn, and Game files each capture under the color of the
			// piece taken.
			Assert.Equal(1, ui.Captured("blackCapturedPieces"));
			Assert.Equal(0, ui.Captured("whiteCapturedPieces"));
		}

		[Fact]
		public void UndoAndRedoStepThroughThePliesAndANewMoveReplacesTheUndoneOnes()
		{
			Ui ui = new Ui();
			ui.Drag("e2", "e4");
			ui.Drag("d7", "d5");
			ui.Drag("e4", "d5");
			ui.Click("<< Undo");
			ui.Click("<< Undo");
			Assert.Equal("rnbqkbnr/pppppppp/8/8/4P3/8/PPPP1PPP/RNBQKBNR", ui.Fen());
			Assert.Equal(0, ui.Captured("blackCapturedPieces"));
			// Two undos bring Game from ply 3 to ply 1, and Game hands the panel its ply count
			// plus one, here 2.
			Assert.Equal(2, Ui.Get(ui.History, "currentPly"));

			ui.Click("Redo >>");
			ui.Click("Redo >>");
			// The third redo finds no undone ply and does nothing. At the last ply, Game passes 0
			// to the panel.
			ui.Click("Redo >>");
			Assert.Equal("rnbqkbnr/ppp1pppp/8/3P4/8/8/PPPP1PPP/RNBQKBNR", ui.Fen());
			Assert.Equal(1, ui.Captured("blackCapturedPieces"));
			Assert.Equal(0, Ui.Get(ui.History, "currentPly"));

			for (int i = 0; i < 4; i++)
				ui.Click("<< Undo");
			Assert.Equal("rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR", ui.Fen());
			// With every ply undone, processMove drops all three plies before it adds this one.
			ui.Drag("d2", "d4");
			Assert.Equal("d2-d4", ui.Plies());
			Assert.Equal(0, Ui.Get(ui.History, "currentPly"));
		}

		[Fact]
		public void AnIllegalDropChangesNothingAndAPawnCannotStepOntoAPiece()
		{
			Ui ui = new Ui();
			ui.Drag("e2", "e5");
			Assert.Equal("rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR", ui.Fen());
			ui.Drag("e2", "e4");
			ui.Drag("e7", "e5");
			ui.Drag("e4", "e5");
			Assert.Equal("rnbqkbnr/pppp1ppp/8/4p3/4P3/8/PPPP1PPP/RNBQKBNR", ui.Fen());
			Assert.Equal("e2-e4 e7-e5", ui.Plies());
			Position position = (Position) Ui.Get(ui.Board, "position");
			Assert.Empty(position.getLegalMovesFrom(4, 4));
			Assert.Empty(position.getLegalMovesFrom(3, 4));
		}
	}
}
