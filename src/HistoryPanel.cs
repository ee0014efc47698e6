/*
 * Shows a game's moves as a numbered two-column list and turns the two lower buttons into undo and
 * redo (or previous and next) requests on a Game. The owner passes in the move list with
 * setMoveHistory and the Game with setGame, then calls update with the current ply. update only
 * records the ply and invalidates movesPanel; the drawing itself happens in movesPanel_Paint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Chessomatic
{
	public class HistoryPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label14;
		private Game game;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		/// <summary>
		/// Pixel offsets inside movesPanel: the x of white's and black's move text, and the height
		/// of one numbered row.
		/// </summary>
		private const int whitePlyTextX = 30;
		private const int blackPlyTextX = 85;
		private const int textYSpacing = 20;
		private System.Windows.Forms.Panel movesPanel;
		private System.Windows.Forms.Button button3;
		/// <summary>
		/// One-based ply number, compared against list index plus one while painting; the value 0
		/// matches no ply.
		/// </summary>
		private int currentPly = 0;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the caller's list itself, so moves added to it later appear on the next repaint;
		/// while it is null nothing is painted.
		/// </summary>
		private ArrayList moveHistory = null;

		public HistoryPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.label1 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.movesPanel = new System.Windows.Forms.Panel();
			this.button3 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "History";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.BackColor = System.Drawing.SystemColors.Window;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(88, 32);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 16);
			this.label11.TabIndex = 13;
			this.label11.Text = "Black";
			this.label11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label14
			// 
			this.label14.BackColor = System.Drawing.SystemColors.Window;
			this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label14.Location = new System.Drawing.Point(32, 32);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(48, 16);
			this.label14.TabIndex = 12;
			this.label14.Text = "White";
			this.label14.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button1.BackColor = System.Drawing.SystemColors.Control;
			this.button1.Location = new System.Drawing.Point(0, 320);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 24);
			this.button1.TabIndex = 24;
			this.button1.Text = "<< Undo";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackColor = System.Drawing.SystemColors.Control;
			this.button2.Location = new System.Drawing.Point(96, 320);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 24);
			this.button2.TabIndex = 25;
			this.button2.Text = "Redo >>";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// movesPanel
			// 
			this.movesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.movesPanel.Location = new System.Drawing.Point(8, 56);
			this.movesPanel.Name = "movesPanel";
			this.movesPanel.Size = new System.Drawing.Size(168, 224);
			this.movesPanel.TabIndex = 26;
			this.movesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.movesPanel_Paint);
			// 
			// button3
			// 
			this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.button3.BackColor = System.Drawing.SystemColors.Control;
			this.button3.Location = new System.Drawing.Point(0, 296);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(192, 24);
			this.button3.TabIndex = 27;
			this.button3.Text = "Return to Historic Game";
			this.button3.Visible = false;
			// 
			// HistoryPanel
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.button3);
			this.Controls.Add(this.movesPanel);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label14);
			this.Controls.Add(this.label11);
			this.Name = "HistoryPanel";
			this.Size = new System.Drawing.Size(192, 344);
			this.ResumeLayout(false);

		}
		#endregion

		private void label4_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (game != null) game.undoMove();		
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			if (game != null) game.redoMove();
		}
			
		public void setMoveHistory(ArrayList mh)
		{
			moveHistory = mh;
		}
		
		public void setGame(Game g)
		{
			game = g;
		}
		
		public void update(int ply)
		{
			currentPly = ply;
			movesPanel.Invalidate();
		}
		


		private void movesPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (moveHistory == null)
				return;
			Font f = new Font("Courier New", 10);
			Brush b = Brushes.Black;

			for (int i = 0; i < moveHistory.Count; i++)
			{
				// Once ply currentPly is reached the brush stays gray for it and for every later
				// ply, because it is never set back; with currentPly 3, plies 1 and 2 are black
				// and ply 3 onward gray.
				if (i + 1 == currentPly)
					b = Brushes.Gray;
				// Even indexes are white's plies and open a new row at y = (i / 2) * 20 with the
				// move number; index 4 gives the label "3." at y 40.
				if (i % 2 == 0)
					g.DrawString((i / 2 + 1) + ".", f, b, 0, (i / 2) * textYSpacing);

				if (i % 2 == 0)
					g.DrawString(((Move)moveHistory[i]).ToString(), f, b, whitePlyTextX, (i / 2) * textYSpacing);
				else
					g.DrawString(((Move)moveHistory[i]).ToString(), f, b, blackPlyTextX, (i / 2) * textYSpacing);							
			}
			f.Dispose();

		}


		public void setShowButtons(Boolean b)
		{
			button1.Visible = b;
			button2.Visible = b;
		}

		public void setIsHistoricGame(Boolean b)
		{
			if (b)
			{
				button1.Text = "<< Previous";
				button2.Text = "Next >>";
			}
			else
			{
				button1.Text = "<< Undo";
				button2.Text = "Redo >>";
			}
		}
		
		public void setShowReturnButton(Boolean b)
		{
			button3.Visible = b;
		}
	}
}
