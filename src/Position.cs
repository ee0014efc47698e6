/*
 * Models an 8x8 board as a jagged array of ChessPiece plus the side to move, converts it to and
 * from a FEN-style string, and generates candidate moves for each piece. getLegalMovesFrom
 * dispatches on piece type: pawns are handled inline, kings and knights go through tryAndAddMove
 * one square at a time, and sliding pieces go through tryAndAddLinearMoves, which repeats
 * tryAndAddMove along a ray; both rest on isLegalSquare. doMove and undoMove change only the
 * layout, so callers switch the active player themselves and undo moves in reverse order on the
 * same Position. Clone gives an independent board.
 */
using System;
using System.Collections;

namespace Chessomatic
{
	public class Position : ICloneable
	{
		/// <summary>
		/// WHITE is 0, so a new Position, whose int field starts at 0, has white to move.
		/// </summary>
		public const int WHITE = 0, BLACK = 1;
	
	
		private int activePlayer;
		/// <summary>
		/// Indexed [file][rank]; rank 0 holds black's back row and rank 7 white's, so white pawns
		/// advance toward lower ranks.
		/// </summary>
		ChessPiece[][] layout = new ChessPiece[8][];
	
		public Position()
		{
			for (int file = 0; file < 8; file++)
			{
				layout[file] = new ChessPiece[8];
				for (int rank = 0; rank < 8; rank++)
				{
					layout[file][rank] = null;
				}
			}
		}
		
		/// <summary>
		/// Needs at least two space-separated fields, because fields[1] is read.
		/// </summary>
		public Position(string fenstring) : this()
		{
			// The reverse of getUCIFEN: the piece placement, then the side to move. The castling
			// and en passant fields are passed over.
			string[] fields = fenstring.Split(' ');
			// Rank starts at 0 as in getUCIFEN, and each '/' moves to the next rank; a digit skips
			// that many files, so "3p4" leaves files 0-2 empty, puts a pawn on file 3 and ends at
			// file 8.
			int rank = 0, file = 0;
			foreach (char c in fields[0])
			{
				if (c == '/')
				{
					rank++;
					file = 0;
				}
				else if (char.IsDigit(c))
				{
					file += c - '0';
				}
				else
				{
					// The letters are getFENname's, in the order of the type constants.
					layout[file][rank] = new ChessPiece("pbnrqk".IndexOf(char.ToLower(c)),
						char.IsUpper(c) ? WHITE : BLACK);
					file++;
				}
			}
			// Any side-to-move field other than "b" is read as white.
			if (fields[1] == "b")
				activePlayer = BLACK;
			else
				activePlayer = WHITE;
		}

		public void setPieceAt(int file, int rank, ChessPiece piece)
		{
			layout[file][rank] = piece;
		}
		
		public ChessPiece getPieceAt(int file, int rank)
		{
			return layout[file][rank];
		}
		
		public void setActivePlayer(int ap)
		{
			activePlayer = ap;
		}
		public int getActivePlayer()
		{
			return activePlayer;
		}

		/// <summary>
		/// Writes ranks 0 to 7 separated by '/', then " w" or " b" and a fixed " - -" for the
		/// castling and en passant fields.
		/// </summary>
		public string getUCIFEN()
		{
			string output = "";
			for (int rank = 0; rank < 8; rank++)
			{

				// Counts a run of empty files. The count is written before the next piece and at
				// the end of the rank, so an empty rank becomes "8" and a rank with one piece on
				// file 3 becomes "3", its letter, then "4".
				int spaces = 0;
				for (int file = 0; file < 8; file++)
				{
					if (layout[file][rank] == null)
					{
						spaces++;
						continue;
					}
					else
					{
						if (spaces != 0)
						{
							output += (spaces);
							spaces = 0;
						}
						
						output += layout[file][rank].getFENname();
					}
				}
				if (spaces != 0)
					output += spaces;
				if (rank != 7)
					output += '/';
			}
			output += ' ';
			if (activePlayer == Position.WHITE)
				output += "w";
			else
				output += "b";
			output += " - -";
			return output;
		}
		
		/// <summary>
		/// Overwrites whatever stood on the target square, so the Move must already carry that
		/// piece as its capture for undoMove to restore it. The active player is left unchanged.
		/// </summary>
		public void doMove(Move m)
		{
			layout[m.getToFile()][m.getToRank()] = layout[m.getFromFile()][m.getFromRank()];
			layout[m.getFromFile()][m.getFromRank()] = null;
			
		}
		

		/// <summary>
		/// The mover is copied back before the target square receives the captured piece (null for
		/// a plain move); in the reverse order the mover would be overwritten and lost.
		/// </summary>
		public void undoMove(Move m)
		{
			layout[m.getFromFile()][m.getFromRank()] = layout[m.getToFile()][m.getToRank()];
			layout[m.getToFile()][m.getToRank()] = m.getCapturedPiece();
		}

		
		/// <summary>
		/// Takes rank before file, the reverse of getPieceAt and setPieceAt; an empty square yields
		/// an empty list, and every Move built here has check and mate false.
		/// </summary>
		public ArrayList getLegalMovesFrom(int rank, int file)
		{
			if (layout[file][rank] == null) return new ArrayList();
			ArrayList moves = new ArrayList();
			int color = layout[file][rank].getColor();
			switch(layout[file][rank].getType())
			{
				case ChessPiece.PAWN:
					if (color == Position.WHITE)
					{
						// White pawns move toward rank 0. A straight step needs an empty square; the
						// two-step is tried only inside this branch, so the square it passes must be
						// empty first.
						if (isLegalSquare(rank -1, file, color) && layout[file][rank - 1] == null)
						{
							moves.Add(new Move(rank, file, rank - 1, file, null, false, false));
							// Rank 6 is white's pawn row, so the two-step starts only from there,
							// for example rank 6 to rank 4 when ranks 5 and 4 are empty.
							if (rank == 6)
							{
								if (isLegalSquare(rank - 2, file, color) && layout[file][rank - 2] == null)
									moves.Add(new Move(rank, file, rank - 2, file, null, false, false));
							}
						}
						// Diagonal steps are only captures: isLegalSquare rules out off-board
						// squares and own pieces, and the null check rules out empty squares.
						if (isLegalSquare(rank - 1, file - 1, color))
						{
							if (layout[file - 1][rank - 1] != null && layout[file - 1][rank - 1].getColor() == Position.BLACK)
							{
								moves.Add(new Move(rank, file, rank - 1, file - 1, layout[file-1][rank-1], false, false));
							}
						}
						if ( isLegalSquare(rank - 1, file + 1, color))
						{
							if (layout[file + 1][rank - 1] != null && layout[file + 1][rank - 1].getColor() == Position.BLACK)
							{
								moves.Add(new Move(rank, file, rank - 1, file + 1, layout[file + 1][rank - 1], false, false));
							}

						}

					}
					else
					{
						if (isLegalSquare(rank +1, file, color) && layout[file][rank + 1] == null)
						{
							moves.Add(new Move(rank, file, rank + 1, file, null, false, false));
							if (rank == 1)
							{
								if (isLegalSquare(rank + 2, file, color) && layout[file][rank + 2] == null)
									moves.Add(new Move(rank, file, rank + 2, file, null, false, false));
							}
							
						}
						if (isLegalSquare(rank + 1, file - 1, color))
						{
							if (layout[file - 1][rank + 1] != null && layout[file - 1][rank + 1].getColor() == Position.WHITE)
							{
								moves.Add(new Move(rank, file, rank + 1, file - 1, layout[file-1][rank+1], false, false));
							}
						}
						if (isLegalSquare(rank + 1, file + 1, color))
						{
							if (layout[file + 1][rank + 1] != null && layout[file + 1][rank + 1].getColor() == Position.WHITE)
							{
								moves.Add(new Move(rank, file, rank + 1, file + 1, layout[file + 1][rank + 1], false, false));
							}
						}
					}
					break;
				case ChessPiece.KING:
					// All nine offsets are tried; (0, 0) is the king's own square, which
					// isLegalSquare rejects because it holds a piece of the same colour.
					for (int i = -1; i <= 1; i++)
					{
						for (int j = -1; j <= 1; j++)
						{
							tryAndAddMove(rank, file, rank + i, file + j, color, moves);
						}
					}
					break;
				case ChessPiece.KNIGHT:
					tryAndAddMove(rank, file, rank - 1, file - 2, color, moves);
					tryAndAddMove(rank, file, rank - 1, file + 2, color, moves);
					tryAndAddMove(rank, file, rank + 1, file - 2, color, moves);
					tryAndAddMove(rank, file, rank + 1, file + 2, color, moves);
					tryAndAddMove(rank, file, rank - 2, file - 1, color, moves);
					tryAndAddMove(rank, file, rank - 2, file + 1, color, moves);
					tryAndAddMove(rank, file, rank + 2, file - 1, color, moves);
					tryAndAddMove(rank, file, rank + 2, file + 1, color, moves);
					break;
				case ChessPiece.BISHOP:
					tryAndAddLinearMoves(rank, file, -1, -1, color, moves);
					tryAndAddLinearMoves(rank, file, -1, 1, color, moves);
					tryAndAddLinearMoves(rank, file, 1, -1, color, moves);
					tryAndAddLinearMoves(rank, file, 1, 1, color, moves);
					break;
				case ChessPiece.QUEEN:
					tryAndAddLinearMoves(rank, file, -1, -1, color, moves);
					tryAndAddLinearMoves(rank, file, -1, 1, color, moves);
					tryAndAddLinearMoves(rank, file, 1, -1, color, moves);
					tryAndAddLinearMoves(rank, file, 1, 1, color, moves);
					tryAndAddLinearMoves(rank, file, 0, -1, color, moves);
					tryAndAddLinearMoves(rank, file, 0, 1, color, moves);
					tryAndAddLinearMoves(rank, file, -1, 0, color, moves);
					tryAndAddLinearMoves(rank, file, 1, 0, color, moves);
					break;
				case ChessPiece.ROOK:
					tryAndAddLinearMoves(rank, file, 0, -1, color, moves);
					tryAndAddLinearMoves(rank, file, 0, 1, color, moves);
					tryAndAddLinearMoves(rank, file, -1, 0, color, moves);
					tryAndAddLinearMoves(rank, file, 1, 0, color, moves);
					break;
			}
			return moves;
		}
		
		/// <summary>
		/// True for an on-board square that is empty or holds the other colour; the bounds are
		/// checked before layout is indexed, so off-board indexes are never read.
		/// </summary>
		private bool isLegalSquare(int rank, int file, int color)
		{
			if (rank < 0 || rank > 7)
				return false;
			if ( file < 0 || file > 7)
				return false;
			if (layout[file][rank] == null)
				return true;
			if (layout[file][rank].getColor() == color)
				return false;
			return true;
		}

		/// <summary>
		/// Adds a plain move or a capture of the piece standing there and returns whether it added
		/// one; that result drives the loop in tryAndAddLinearMoves.
		/// </summary>
		private bool tryAndAddMove(int fR, int fF, int tR, int tF, int color, ArrayList moves)
		{
			if (isLegalSquare(tR, tF, color))
			{
				if (layout[tF][tR] == null)
					moves.Add(new Move(fR, fF, tR, tF, null, false, false));
				else
					moves.Add(new Move(fR, fF, tR, tF, layout[tF][tR], false, false));
				return true;
			}
			return false;	
		}
		
		private void tryAndAddLinearMoves(int fR, int fF, int directionX, int directionY, int color, ArrayList moves)
		{
			int newRank = fR + directionY;
			int newFile = fF + directionX;
	
			// Steps one square at a time and stops at the edge or an own piece, adding nothing
			// there, or right after a capture; a rook on file 0 stepping right over empty files 1
			// and 2 to an enemy on file 3 adds three moves.
			while (tryAndAddMove(fR, fF, newRank, newFile, color, moves))
			{
				if (layout[newFile][newRank] != null && layout[newFile][newRank].getColor() != color)
					break;
		
				newRank += directionY;
				newFile += directionX;
			}
			return;
		}
		
		/// <summary>
		/// Black fills ranks 0 and 1 and white ranks 6 and 7, with the queen on file 3 and the king
		/// on file 4 for both; the side to move stays white.
		/// </summary>
		public static Position getDefaultStartingPosition()
		{
			Position pos = new Position();
			for (int i = 0; i < 8; i++)
			{
				pos.setPieceAt(i, 1, new ChessPiece(ChessPiece.PAWN, Position.BLACK));
				pos.setPieceAt(i, 6, new ChessPiece(ChessPiece.PAWN, Position.WHITE));
			}
			pos.setPieceAt(0, 0, new ChessPiece(ChessPiece.ROOK, Position.BLACK));
			pos.setPieceAt(1, 0, new ChessPiece(ChessPiece.KNIGHT, Position.BLACK));
			pos.setPieceAt(2, 0, new ChessPiece(ChessPiece.BISHOP, Position.BLACK));
			pos.setPieceAt(3, 0, new ChessPiece(ChessPiece.QUEEN, Position.BLACK));
			pos.setPieceAt(4, 0, new ChessPiece(ChessPiece.KING, Position.BLACK));
			pos.setPieceAt(5, 0, new ChessPiece(ChessPiece.BISHOP, Position.BLACK));
			pos.setPieceAt(6, 0, new ChessPiece(ChessPiece.KNIGHT, Position.BLACK));
			pos.setPieceAt(7, 0, new ChessPiece(ChessPiece.ROOK, Position.BLACK));


			pos.setPieceAt(0, 7, new ChessPiece(ChessPiece.ROOK, Position.WHITE));
			pos.setPieceAt(1, 7, new ChessPiece(ChessPiece.KNIGHT, Position.WHITE));
			pos.setPieceAt(2, 7, new ChessPiece(ChessPiece.BISHOP, Position.WHITE));
			pos.setPieceAt(3, 7, new ChessPiece(ChessPiece.QUEEN, Position.WHITE));
			pos.setPieceAt(4, 7, new ChessPiece(ChessPiece.KING, Position.WHITE));
			pos.setPieceAt(5, 7, new ChessPiece(ChessPiece.BISHOP, Position.WHITE));
			pos.setPieceAt(6, 7, new ChessPiece(ChessPiece.KNIGHT, Position.WHITE));
			pos.setPieceAt(7, 7, new ChessPiece(ChessPiece.ROOK, Position.WHITE));
			
			return pos;
		}
		
		public Object Clone()
		{
			Position n = (Position) this.MemberwiseClone();
			// MemberwiseClone copies activePlayer but would share layout, so new arrays are built
			// and each piece is cloned; the copy can then change without touching this board.
			n.layout = new ChessPiece[8][];
			for (int file = 0; file < 8; file++)
			{
				
				n.layout[file] = new ChessPiece[8];
				for (int rank = 0; rank < 8; rank++)
				{
					if(layout[file][rank] != null)
						n.layout[file][rank] = (ChessPiece) layout[file][rank].Clone();
				}
			}
			return n;
		}

	}
}
