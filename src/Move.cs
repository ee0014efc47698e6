/*
 * Records one move as from and to squares in Position's rank and file coordinates, plus the
 * captured piece if any and check and mate flags, and prints it in long algebraic form.
 */
namespace Chessomatic
{
	public class Move
	{
		private int fromRank, fromFile, toRank, toFile;
		private ChessPiece captured;
		private bool check, mate;
		public Move(int fR, int fF, int tR, int tF, ChessPiece c, bool ch, bool m)
		{
			fromRank = fR;
			fromFile = fF;
			toRank = tR;
			toFile = tF;
			captured = c;
			check = ch;
			mate = m;
		}
		
		public bool isCapture()
		{
			return captured != null;
		}
		public int getFromRank()
		{
			return fromRank;
		}
		public int getFromFile()
		{
			return fromFile;
		}
		public int getToRank()
		{
			return toRank;
		}
		public int getToFile()
		{
			return toFile;
		}

		public ChessPiece getCapturedPiece()
		{
			return captured;
		}
		
		public override string ToString () 
		{
			
			// File 0 prints as 'a' and rank r as 8 - r, so file 4 rank 6 to rank 4 with no capture
			// gives "e2-e4"; check wins over mate when both are set.
			string output = "";
			output += (char) ('a' + fromFile);
			output += (8- fromRank);
			if (captured != null)
				output += 'x';
			else
				output += '-';
				
			output += (char) ('a' + toFile);
			output += (8- toRank);
			
			if (check)
				output += '+';
			else if(mate)
				output += '!';

			return output;
		}
	}
}
