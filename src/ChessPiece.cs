using System;
using System.Drawing;

namespace Chessomatic
{
	/// <summary>
	/// Stores a chess piece.  ChessPiece associates a piece type and its color.
	/// </summary>
	public class ChessPiece : ICloneable
	{
		///<summary>Pawn</summary>
		public const int PAWN = 0;
		///<summary>Bishop</summary>
		public const int BISHOP = 1;
		///<summary>Knight</summary>
		public const int KNIGHT = 2;
		///<summary>Rook</summary>
		public const int ROOK = 3;
		///<summary>Queen</summary>
		public const int QUEEN = 4;
		///<summary>King</summary>
		public const int KING = 5;

		///<summary>White</summary>
		public const int WHITE = 0;
		///<summary>Black</summary>
		public const int BLACK = 1;

		private int type;
		private int color;
		private Bitmap image;

		///<summary>Constructor</summary>
		///<param name="t">Piece type.</param>
		///<param name="c">Piece color.</param>
		public ChessPiece(int t, int c)
		{
			type = t;
			color = c;
			string filestring = "";
			if (color == WHITE)
			{
				filestring = "w_";
			}
			else
			{
				filestring = "b_";
			}
			switch (type)
			{
				case PAWN:
					filestring += "pawn";
					break;
				case BISHOP:
					filestring += "bishop";
					break;
				case KNIGHT:
					filestring += "knight";
					break;
				case ROOK:
					filestring += "rook";
					break;
				case QUEEN:
					filestring += "queen";
					break;
				case KING:
					filestring += "king";
					break;
			}
			// The image is loaded from a relative "pieces" folder, so it depends on the current
			// working directory. Each piece, and each clone of it, loads its own Bitmap.
			image = new Bitmap("pieces/" + filestring + ".png", false);
		}


		///<summary>Gets the piece type.</summary>
		///<returns>Piece type.</returns>
		public int getType()
		{
			return type;
		}

		///<summary>Gets the piece color.</summary>
		///<returns>Piece color.</returns>
		public int getColor()
		{
			return color;
		}

		///<summary>Gets the piece's bitmap.</summary>
		///<returns>The piece bitmap.</returns>
		public Image getImage()
		{
			return image;
		}

		///<summary>
		///Gets the one-character name used in Forsyth-Edwards Notation.
		///</summary>
		///<returns>One-character name used in Forsyth-Edwards Notation.</returns>
		public char getFENname()
		{
			// For any type that is not a known constant, the name stays a space.
			char name = ' ';
			switch (type)
			{
				case PAWN:
					name = 'p';
					break;
				case BISHOP:
					name = 'b';
					break;
				case KNIGHT:
					name = 'n';
					break;
				case ROOK:
					name = 'r';
					break;
				case QUEEN:
					name = 'q';
					break;
				case KING:
					name = 'k';
					break;
			}
			// In FEN, white pieces are upper case and black pieces are lower case.
			if (color == WHITE)
			{
				name = char.ToUpper(name);
			}

			return name;
		}

		#region Cloning
		///<summary>
		///Returns a clone of the ChessPiece.
		///</summary>
		///<returns>A ChessPiece that holds the same information as the
		///current instance.</returns>
		public object Clone()
		{
			// The clone is built with the constructor, so it loads a new image file rather than
			// sharing this piece's Bitmap.
			return new ChessPiece(type, color);
		}
		#endregion
	}
}
