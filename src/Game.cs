using System;
using System.Collections;

namespace Chessomatic
{
	/// <summary>
	/// A game played on a ChessBoard. Game keeps the list of plies that the HistoryPanel shows,
	/// puts captured pieces into the CapturedPieces strips and passes the turn between the colors.
	/// </summary>
	public class Game
	{
		private ChessBoard chessBoard;
		private HistoryPanel historyPanel;
		private CapturedPieces whiteCapturedPieces;
		private CapturedPieces blackCapturedPieces;
		/// <summary>
		/// Every ply played, including the undone ones after currentPly.
		/// </summary>
		private ArrayList moveHistory = new ArrayList();
		/// <summary>
		/// Number of plies on the board; the plies from this index on have been undone.
		/// </summary>
		private int currentPly = 0;

		///<summary>Constructor</summary>
		///<param name="board">The board the game is played on.</param>
		///<param name="history">The panel that lists the plies.</param>
		///<param name="whiteCaptured">The strip for the white pieces taken.</param>
		///<param name="blackCaptured">The strip for the black pieces taken.</param>
		public Game(ChessBoard board, HistoryPanel history, CapturedPieces whiteCaptured,
			CapturedPieces blackCaptured)
		{
			chessBoard = board;
			historyPanel = history;
			whiteCapturedPieces = whiteCaptured;
			blackCapturedPieces = blackCaptured;

			chessBoard.setPosition(Position.getDefaultStartingPosition());
			chessBoard.setAllowUserToControl(true);
			chessBoard.setGame(this);
			historyPanel.setGame(this);
			historyPanel.setMoveHistory(moveHistory);
		}

		/// <summary>
		/// Plays a move on the board. The plies that were undone are dropped first.
		/// </summary>
		/// <param name="m">The move.</param>
		public void processMove(Move m)
		{
			moveHistory.RemoveRange(currentPly, moveHistory.Count - currentPly);
			moveHistory.Add(m);
			redoMove();
		}

		/// <summary>
		/// Takes the last ply on the board back. At the start of the game it does nothing.
		/// </summary>
		public void undoMove()
		{
			if (currentPly == 0)
				return;
			currentPly--;
			Move m = (Move) moveHistory[currentPly];
			chessBoard.undoMove(m);
			if (m.isCapture())
				getCapturedPieces(m.getCapturedPiece()).removePiece(m.getCapturedPiece());
			update();
		}

		/// <summary>
		/// Plays the next undone ply again. With nothing undone it does nothing.
		/// </summary>
		public void redoMove()
		{
			if (currentPly == moveHistory.Count)
				return;
			Move m = (Move) moveHistory[currentPly];
			currentPly++;
			chessBoard.doMove(m);
			if (m.isCapture())
				getCapturedPieces(m.getCapturedPiece()).AddPiece(m.getCapturedPiece());
			update();
		}

		/// <summary>
		/// Gives the turn to the color whose ply is next and has the panel paint the undone
		/// plies gray.
		/// </summary>
		private void update()
		{
			// White plays the even plies, and WHITE is 0.
			chessBoard.setActiveColor(currentPly % 2);
			if (currentPly == moveHistory.Count)
				historyPanel.update(0);
			else
				historyPanel.update(currentPly + 1);
		}

		/// <summary>
		/// Gets the strip for a captured piece's color.
		/// </summary>
		private CapturedPieces getCapturedPieces(ChessPiece p)
		{
			if (p.getColor() == ChessPiece.WHITE)
				return whiteCapturedPieces;
			return blackCapturedPieces;
		}
	}
}
