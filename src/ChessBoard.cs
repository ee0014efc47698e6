using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Chessomatic
{
	/// <summary>
	/// ChessBoard is a UserControl to display a chessboard in a 
	/// graphical window.
	/// </summary>
	public class ChessBoard : System.Windows.Forms.UserControl
	{

		public enum BeepType: int
		{
			SimpleBeep =-1,
			Ok =0,
			IconAsterisk =0x40,
			IconExclamation =0x30,
			IconHand =0x10,
			IconQuestion =0x20
		}
		[DllImport("user32.dll")]
		public static extern bool MessageBeep(BeepType Sound);

		public const int WHITE = 0;
		public const int BLACK = 1;
		private const int vertMargin = 25;
		private const int horizMargin = 20;

		private Position position;
		private int activeRank = -1;
		private int activeFile = -1;
		private int hoverRank = -1;
		private int hoverFile = -1;
		private int oldHoverRank = -1;
		private int oldHoverFile = -1;
		private bool dragging = false;
		private int activeColor;
		private Bitmap chessBoardBmp = null;
		private ArrayList threatArrows = null;
		private ArrayList greenThreatArrows = null;
		private bool allowUserToControl = false;
		private Game game;
		private bool editMode = false;
		private System.ComponentModel.Container components = null;
		
		///<summary>Constructor</summary>
		public ChessBoard()
		{
			InitializeComponent();

			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);

			position = new Position();
			activeRank = -1;
			activeFile = -1;
			activeColor = WHITE;
			redrawChessBoardBmp();
			BackgroundImage = chessBoardBmp;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "ChessBoard";
			this.Size = new System.Drawing.Size(256, 280);
			this.SizeChanged += new System.EventHandler(this.ChessBoard_SizeChanged);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChessBoard_MouseUp);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ChessBoard_Paint);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChessBoard_MouseMove);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChessBoard_MouseDown);
		}
		#endregion

		/// <summary>
		/// Sets allowUserToControl.
		/// </summary>
		/// <param name="b">allowUserToControl</param>
		public void setAllowUserToControl(bool b)
		{
			allowUserToControl = b;
		}

		/// <summary>
		/// Sets the game.
		/// </summary>
		/// <param name="g">The game.</param>
		public void setGame(Game g)
		{
			game = g;
		}

		/// <summary>
		/// Sets the board position.
		/// </summary>
		/// <param name="p">The position.</param>
		public void setPosition(Position p)
		{
			position = p;
			redrawChessBoardBmp();
			Invalidate();
		}

		/// <summary>
		/// Sets the active color.
		/// </summary>
		/// <param name="c">The active color.</param>
		public void setActiveColor(int c)
		{
			activeColor = c;
		}

		/// <summary>
		/// Retrieves the active color.
		/// </summary>
		/// <returns>The active color.</returns>
		public int getActiveColor()
		{
			return activeColor;
		}

		/// <summary>
		/// Does a move on the board and redraws the board bitmap.
		/// </summary>
		/// <param name="m">The move.</param>
		public void doMove(Move m)
		{
			position.doMove(m);
			redrawChessBoardBmp();
		}

		/// <summary>
		/// Undoes a move on the board and redraws the board bitmap.
		/// </summary>
		/// <param name="m">The move.</param>
		public void undoMove(Move m)
		{
			position.undoMove(m);
			redrawChessBoardBmp();
		}

		/// <summary>
		/// Sets the edit mode.
		/// </summary>
		/// <param name="b">True to activate edit mode, false to
		/// deactivate edit mode.</param>
		public void setEditMode(bool b)
		{
			editMode = b;
		}


		/// <summary>
		/// Paint event handler for board
		/// </summary>
		private void ChessBoard_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// These sizes have to match redrawChessBoardBmp, highlightSquare, drawThreatArrow and
			// the mouse handlers. The 40 and 50 are twice horizMargin and twice vertMargin, so a
			// 256 x 280 control gives squares 27 x 28.
			int squareWidth = (Width - 40) / 8;
			int squareHeight = (Height - 50) / 8;

			Graphics g = e.Graphics;

			// The background bitmap is built at the control's size, so it is rebuilt here the
			// first time a paint follows a resize.
			if ((chessBoardBmp.Size.Height != Height) ||
				(chessBoardBmp.Size.Width != Width))
			{
				redrawChessBoardBmp();
			}

			if (dragging)
			{
				//highlight starting square
				if (!editMode)
				{
					highlightSquare(g, activeFile, activeRank, Color.FromArgb(255, 255, 100));
			
					//highlight possible moves from that location
					ArrayList moves = position.getLegalMovesFrom(activeRank, activeFile);
					if (moves != null)
					{
						foreach (Move m in moves)
						{
							highlightSquare(g, m.getToFile(), 
								m.getToRank(), Color.FromArgb(50, 200, 50));
						}
					}
					// Both arrow lists are filled by ChessBoard_MouseMove, which MouseDown calls
					// before it sets off any repaint, so neither list is null while a drag is
					// going on.
					foreach (Move m in greenThreatArrows)
					{
						if (m.isCapture())
						{
							drawThreatArrow(g, m.getFromFile(), m.getFromRank(), 
								m.getToFile(), m.getToRank(), Color.FromArgb(100, 0, 255, 0));
						}
					}
					foreach (Move m in threatArrows)
					{
						if (m.isCapture())
						{
							drawThreatArrow(g, m.getFromFile(), m.getFromRank(), 
								m.getToFile(), m.getToRank(), Color.FromArgb(100, 255, 0, 0));
						}
					}
				}


				// The dragged piece is drawn as a square as big as the smaller side of a board
				// square, which is the same size as the pieces drawn in the bitmap.
				int col;
				if (squareWidth < squareHeight)
					col = squareWidth;
				else
					col = squareHeight;
			
				// This gives the control's top-left corner in screen coordinates, so that
				// Control.MousePosition can be changed into client coordinates. The image is then
				// centred on the cursor.
				Rectangle rect = RectangleToScreen(new Rectangle(0, 0,0,0));
			
				g.DrawImage(position.getPieceAt(activeFile, activeRank).getImage(), 
					Control.MousePosition.X - rect.X - col/2, 
					Control.MousePosition.Y - rect.Y - col/2,
					col, col);
			}

		}

		/// <summary>
		/// Redraws the chess board bitmap.
		/// </summary>
		private void redrawChessBoardBmp()
		{
			// A new bitmap is made on every call and set as BackgroundImage, and the one before it
			// is disposed. The piece being dragged is left out of it, because Paint draws that
			// piece under the cursor.
			Bitmap oldBmp = chessBoardBmp;
			chessBoardBmp = new Bitmap(Width, Height);
			this.BackgroundImage = chessBoardBmp;
			if (oldBmp != null)
				oldBmp.Dispose();
			Graphics g = Graphics.FromImage(chessBoardBmp);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;

			g.Clear(SystemColors.Control);
			SolidBrush brush1 = new SolidBrush(Color.WhiteSmoke);
			SolidBrush brush2 = new SolidBrush(Color.Bisque);

			int squareWidth = (Width - 40) / 8;
			int squareHeight = (Height - 50) / 8;


			//draw board
			for (int x = 0; x < 8; x++)
			{
				for (int y = 0; y < 8; y++)
				{
					SolidBrush brush;
					if ((x + y)%2 == 0)
					{
						brush = brush1;
					}
					else
					{
						brush = brush2;
					}
					g.FillRectangle(brush, squareWidth*x + horizMargin, squareHeight*y + vertMargin, squareWidth, squareHeight);
					g.DrawRectangle(Pens.Black, squareWidth*x + horizMargin, squareHeight*y + vertMargin, squareWidth, squareHeight);

					if (position.getPieceAt(x, y) != null)
					{
						// While a drag is going on, the square the drag started from is drawn
						// empty.
						if (!dragging || x != activeFile || y != activeRank)
						{
							if (squareWidth < squareHeight)
							{
								g.DrawImage(position.getPieceAt(x, y).getImage(), 
									squareWidth*x + horizMargin, 
									squareHeight*y + vertMargin + (squareHeight/2 - squareWidth/2),
									squareWidth, squareWidth);
							}
							else
							{
								g.DrawImage(position.getPieceAt(x, y).getImage(), 
									squareWidth*x + horizMargin + (squareWidth/2 - squareHeight/2),
									squareHeight*y + vertMargin,
									squareHeight, squareHeight);

							}
						}
					}

					Invalidate();
				}
			}

			//write labels

			Font f = new Font("Arial", 14);
			SolidBrush labelBrush = new SolidBrush(Color.Black);
			for (int i = 0; i < 8; i++)
			{
				// Rank labels count down from 8 at the top row (y = 0) to 1 at the bottom row (y =
				// 7), so row y shows rank 8 - y.
				g.DrawString(Convert.ToString(8- i, 10), f, labelBrush, 0, vertMargin + i*squareHeight + squareHeight/2 - 8);
				g.DrawString(Convert.ToString(8- i, 10), f, labelBrush, Width - horizMargin, vertMargin + i*squareHeight + squareHeight/2 - 8);

			}
			for (int i = 0; i < 8; i++)
			{
				// Column x gets the file letter 'a' + x, so x = 0 is labelled a and x = 7 is
				// labelled h.
				string text = Convert.ToString((char)('a' + i));
				g.DrawString(text, f, labelBrush, horizMargin + i*squareWidth + squareWidth/2 - 6, 0);
				g.DrawString(text, f, labelBrush, horizMargin + i*squareWidth + squareWidth/2 - 6, Height - vertMargin);
			}
			brush1.Dispose();
			brush2.Dispose();
			f.Dispose();
			labelBrush.Dispose();
			g.Dispose();



		}

		/// <summary>
		/// Highlights a square in a particular color by drawing a square
		/// outline.
		/// </summary>
		/// <param name="g">The graphics object to draw with.</param>
		/// <param name="x">The x position of the square (file).</param>
		/// <param name="y">The y position of the square (rank).</param>
		/// <param name="c">The color to highlight.</param>
		private void highlightSquare(Graphics g, int x, int y, Color c)
		{
			int squareWidth = (Width - 40) / 8;
			int squareHeight = (Height - 50) / 8;

			Pen pen = new Pen(c, 3);

			// The 3-pixel outline is drawn 2 pixels inside the square's edges, so the black grid
			// lines still show.
			g.DrawRectangle(pen, x*squareWidth + horizMargin + 2, y*squareHeight + vertMargin + 2, 
				squareWidth - 4, squareHeight - 4);
			pen.Dispose();
				
		}


		/// <summary>
		/// Draws a threat arrow (used to highlight a threat against an enemy piece).
		/// </summary>
		/// <param name="g">The graphics object to use.</param>
		/// <param name="fF">The "from" file.</param>
		/// <param name="fR">The "from" rank.</param>
		/// <param name="tF">The "to" file.</param>
		/// <param name="tR">The "to" rank.</param>
		/// <param name="c">The color to use.</param>
		private void drawThreatArrow(Graphics g, int fF, int fR, int tF, int tR, Color c)
		{
			int squareWidth = (Width - 40) / 8;
			int squareHeight = (Height - 50) / 8;

			Pen pen = new Pen(c, 5);
			//arrow part

			g.DrawLine(pen, squareWidth*fF + horizMargin + squareWidth/2, squareHeight*fR + vertMargin + squareHeight/2,
				squareWidth*tF + horizMargin + squareWidth/2, squareHeight*tR + vertMargin + squareHeight/2);

			//circle part
			g.DrawEllipse(pen, squareWidth*tF + horizMargin + squareWidth/2 - 5, 
				squareHeight*tR + vertMargin + squareHeight/2 - 5, 10, 10);
			pen.Dispose();
		}


		/// <summary>
		/// Resize event handler.
		/// </summary>
		private void ChessBoard_SizeChanged(object sender, System.EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Mouse down event handler.
		/// </summary>
		private void ChessBoard_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!allowUserToControl)
			{
				return;
			}

			int squareWidth = (Width - 40) / 8;
			int squareHeight = (Height - 50) / 8;

			// Clicks in the top or left margin are thrown away here because integer division would
			// round small negative offsets to square 0. Clicks past the bottom or right of the
			// board are caught further down by the check for values above 7.
			if (e.X - horizMargin < 0 || e.Y - vertMargin < 0)
			{
				return;
			}

			int x = (e.X - horizMargin)/squareWidth;
			int y = (e.Y - vertMargin)/squareHeight;

			if (y > 7 || x > 7)
			{
				return;
			}

			// Make sure there is a piece at the square
			if (position.getPieceAt(x, y) == null)
			{
				return;
			}

			// Make sure the piece is of the right color
			if (position.getPieceAt(x, y).getColor() != activeColor && !editMode)
			{
				return;
			}

			activeRank = y;
			activeFile = x;
			dragging = true;
			// This fills the hover square and both arrow lists before the first paint, which
			// depends on them being set.
			ChessBoard_MouseMove(sender, e);
			redrawChessBoardBmp();
			Invalidate();
		}

		/// <summary>
		/// Mouse up event handler.
		/// </summary>
		private void ChessBoard_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!dragging)
			{
				return;
			}

			if (editMode)
			{
				if (hoverRank != activeRank || hoverFile != activeFile)
				{
					// In edit mode the piece moves with no check that the move is legal. Whatever
					// stood on the target square is passed in as the captured piece.
					position.doMove(new Move(activeRank, activeFile, hoverRank, 
						hoverFile, position.getPieceAt(hoverFile, hoverRank), false, false));
				}
				else
				{
					MessageBeep(BeepType.IconExclamation);
				}
			}
			else if (!editMode)
			{
				bool legalMove = false;
			
				// The move is only handed to the game when one has been set. Without a game, a
				// legal drop does nothing to the board except that no beep is played.
				foreach (Move m in position.getLegalMovesFrom(activeRank, activeFile))
				{
					if (m.getToRank() == hoverRank && 
						m.getToFile() == hoverFile)
					{
						legalMove = true;
						if (game != null)
						{
							game.processMove(m);
						}
					}
				}
				if (!legalMove)
				{
					MessageBeep(BeepType.IconExclamation);
				}
			}
			// The drag state is reset in every case, whether the drop was accepted or not, so the
			// next MouseDown starts from nothing.
			dragging = false;
			activeRank = -1;
			activeFile = -1;
			hoverRank = -1;
			hoverFile = -1;
			redrawChessBoardBmp();
			Invalidate();
		}

		/// <summary>
		/// Mouse move event handler.
		/// </summary>
		private void ChessBoard_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (dragging)
			{
				oldHoverRank = hoverRank;
				oldHoverFile = hoverFile;
				int squareWidth = (Width - 40) / 8;
				int squareHeight = (Height - 50) / 8;
				// The square under the cursor is clamped to 0-7, so dropping outside the board
				// counts as dropping on the nearest edge square.
				hoverFile = (e.X - horizMargin)/squareWidth;
				hoverRank = (e.Y - vertMargin)/squareHeight;

				if (hoverRank > 7)
				{
					hoverRank = 7;
				}
				if (hoverFile > 7)
				{
					hoverFile = 7;
				}
				if (hoverRank < 0)
				{
					hoverRank = 0;
				}
				if (hoverFile < 0)
				{
					hoverFile = 0;
				}

				// The threats are only worked out again when the cursor moves onto a different
				// square, because this means asking for the legal moves of every piece on the
				// board.
				if (hoverRank != oldHoverRank || hoverFile != oldHoverFile)
				{
					//temporarily add active piece to new posistion
					ChessPiece hPiece = position.getPieceAt(hoverFile, hoverRank);
					ChessPiece aPiece = position.getPieceAt(activeFile, activeRank);

					// The position is changed for a short time so that the threats show where the
					// piece would be if dropped here. The two setPieceAt calls near the end put
					// back both squares, including any piece that stood on the hover square.
					position.setPieceAt(activeFile, activeRank, null);
					position.setPieceAt(hoverFile, hoverRank, aPiece);

					//recalculate threat arrows

					threatArrows = new ArrayList();
					for (int y = 0; y < 8; y++)
					{
						for (int x = 0; x < 8; x++)
						{
							if (position.getPieceAt(x, y) != null &&
								position.getPieceAt(x, y).getColor() != activeColor)
							{
								// The red arrows come from the side not moving, and the green
								// arrows from the side moving. Paint draws only the moves that are
								// captures.
								threatArrows.AddRange(position.getLegalMovesFrom(y, x));
							}
						}
					}

					//find all moves of the active color's pieces

					greenThreatArrows = new ArrayList();
					for (int y = 0; y < 8; y++)
					{
						for (int x = 0; x < 8; x++)
						{
							if (position.getPieceAt(x, y) != null &&
								position.getPieceAt(x, y).getColor() == activeColor)
							{
								greenThreatArrows.AddRange(
									position.getLegalMovesFrom(y, x));
							}
						}
					}
					

					position.setPieceAt(activeFile, activeRank, aPiece);
					position.setPieceAt(hoverFile, hoverRank, hPiece);
				}

				Invalidate();
			}
		} 
	}
}
