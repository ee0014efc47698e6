using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chessomatic
{
	/// <summary>
	/// CapturedPieces is a UserControl that display the captured pieces in a 
	/// game.
	/// </summary>
	public class CapturedPieces : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds ChessPiece objects in the order they were added; each one is drawn in the next
		/// slot to the right.
		/// </summary>
		private ArrayList pieces = new ArrayList();

		///<summary>Constructor</summary>
		public CapturedPieces()
		{
			InitializeComponent();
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
			// 
			// CapturePieces
			//
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "CapturePieces";
			this.Resize += new System.EventHandler(this.CapturePieces_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.CapturePieces_Paint);
		}
		#endregion

		/// <summary>
		/// Add a piece to the pieces displayed in the captured zone.
		/// </summary>
		/// <param name="p">The prieces to be added.</param>
		public void AddPiece(ChessPiece p)
		{
			pieces.Add(p);
			Invalidate();
		}

		/// <summary>
		/// Remove a piece from the captured zone.
		/// </summary>
		/// <param name="p">The pieces to be removed.</param>
		public void removePiece(ChessPiece p)
		{
			// Only the first piece for which Equals returns true is removed. Breaking out right
			// away also keeps the foreach going no further over a list that has just changed.
			foreach (ChessPiece cp in pieces)
			{
				if (cp.Equals(p))
				{
					pieces.Remove(cp);
					break;
				}
			}
			Invalidate();
		}


		/// <summary>
		/// Paint event handler.
		/// </summary>
		private void CapturePieces_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			Graphics g = e.Graphics;
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bicubic;

			g.DrawRectangle(Pens.Black, 0, 0, Width - 1, Height - 1);

			for (int i = 0; i < pieces.Count; i++)
			{
				// Each slot is Width/18 pixels wide and high, and its top edge sits half a slot
				// above the middle line. A 360-pixel-wide strip gives 20-pixel slots, so the 19th
				// piece and every one after it are drawn past the right edge.
				g.DrawImage(((ChessPiece) pieces[i]).getImage(), 
					(Width/18)*i, Height/2 - Width/36, Width/18, Width/18);
			}
		}

		/// <summary>
		/// Resize event handler.
		/// </summary>
		private void CapturePieces_Resize(object sender, System.EventArgs e)
		{
			Invalidate();
		}
	}
}
