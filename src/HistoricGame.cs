using System;
using System.Collections;
using System.IO;

namespace Chessomatic
{
	/// <summary>
	/// A game read from a file, one ply a line as Move.ToString prints it ("e2-e4", "d5xe4",
	/// "d3-g6+"). A castling is written as the king's two-square move.
	/// </summary>
	public class HistoricGame
	{
		private ArrayList moveHistory = new ArrayList();

		///<summary>Constructor</summary>
		///<param name="filename">The game file.</param>
		public HistoricGame(string filename)
		{
			// Each ply is played from the starting position, so that the Move holds the piece it
			// takes.
			Position position = Position.getDefaultStartingPosition();
			StreamReader reader = new StreamReader(filename);
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				line = line.Trim();
				if (line.Length == 0)
					continue;
				int fromFile = line[0] - 'a';
				int fromRank = 8 - (line[1] - '0');
				int toFile = line[3] - 'a';
				int toRank = 8 - (line[4] - '0');
				// Move and Position know no castling, so the rook is moved beside the king here.
				if (position.getPieceAt(fromFile, fromRank).getType() == ChessPiece.KING &&
					Math.Abs(toFile - fromFile) == 2)
				{
					int rookFile = 0;
					if (toFile > fromFile)
						rookFile = 7;
					position.doMove(new Move(fromRank, rookFile, toRank, (fromFile + toFile) / 2,
						null, false, false));
				}
				Move m = new Move(fromRank, fromFile, toRank, toFile,
					position.getPieceAt(toFile, toRank), line.EndsWith("+"), line.EndsWith("!"));
				position.doMove(m);
				moveHistory.Add(m);
			}
			reader.Close();
		}

		/// <summary>
		/// Gets the plies of the game.
		/// </summary>
		/// <returns>An ArrayList of Move.</returns>
		public ArrayList getMoveHistory()
		{
			return moveHistory;
		}
	}
}
