/*
 * Checks the main window's layout and menu, and checks that Edit Position lets drags ignore turn
 * order and move rules.
 */
using System.Windows.Forms;
using Chessomatic;
using Xunit;

namespace Chessomatic.Tests
{
	public class MainFormTests
	{
		/// <summary>
		/// Holds only the placement field, which is all Ui.Fen returns.
		/// </summary>
		const string Start = "rnbqkbnr/pppppppp/8/8/8/8/PPPPPPPP/RNBQKBNR";

		[Fact]
		public void MainWindowHoldsTheBoardInItsStartingPositionTheHistoryAndBothStrips()
		{
			Ui ui = new Ui();
			Assert.Equal(Start, ui.Fen());
			Assert.Equal(DockStyle.Right, ui.History.Dock);
			Assert.NotNull(ui.Find<CapturedPieces>("whiteCapturedPieces"));
			Assert.NotNull(ui.Find<CapturedPieces>("blackCapturedPieces"));
			Menu.MenuItemCollection items = ui.Form.Menu.MenuItems[0].MenuItems;
			Assert.Equal("Edit Position", items[0].Text);
			Assert.Equal("Review Game...", items[1].Text);
		}

		[Fact]
		public void EditPositionMovesAPieceOfEitherColourAnywhereUntilUnchecked()
		{
			Ui ui = new Ui();
			MenuItem editPosition = ui.Form.Menu.MenuItems[0].MenuItems[0];
			editPosition.PerformClick();
			Assert.True(editPosition.Checked);
			// A black pawn moves on White's turn, and the a1 rook lands on h8 in place of Black's
			// rook.
			ui.Drag("e7", "e3");
			ui.Drag("a1", "h8");
			Assert.Equal("rnbqkbnR/pppp1ppp/8/8/8/4p3/PPPPPPPP/1NBQKBNR", ui.Fen());

			editPosition.PerformClick();
			// This is not a knight move, so once edit mode is unchecked it changes nothing. No
			// drag in this test made a ply.
			ui.Drag("b1", "b4");
			Assert.Equal("rnbqkbnR/pppp1ppp/8/8/8/4p3/PPPPPPPP/1NBQKBNR", ui.Fen());
			Assert.Equal("", ui.Plies());
		}
	}
}
