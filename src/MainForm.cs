/*
 * Builds the main window's controls, then hands the board, the history panel and both
 * captured-piece strips to a new Game, which sets the starting position and links itself to the
 * board and panel. The Game menu toggles the board's edit mode and opens a modal game-review
 * dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chessomatic
{
	/// <summary>
	/// The main window: the board between the two captured-piece strips, and the History panel on
	/// the right.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem editPositionMenuItem;
		private System.Windows.Forms.MenuItem reviewGameMenuItem;
		private ChessBoard chessBoard1;
		private HistoryPanel historyPanel1;
		private CapturedPieces whiteCapturedPieces;
		private CapturedPieces blackCapturedPieces;
		private Game game;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, since the controls passed here are created there.
			game = new Game(chessBoard1, historyPanel1, whiteCapturedPieces, blackCapturedPieces);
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.editPositionMenuItem = new System.Windows.Forms.MenuItem();
			this.reviewGameMenuItem = new System.Windows.Forms.MenuItem();
			this.chessBoard1 = new Chessomatic.ChessBoard();
			this.historyPanel1 = new Chessomatic.HistoryPanel();
			this.whiteCapturedPieces = new Chessomatic.CapturedPieces();
			this.blackCapturedPieces = new Chessomatic.CapturedPieces();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.editPositionMenuItem,
																					  this.reviewGameMenuItem});
			this.menuItem1.Text = "&Game";
			// 
			// editPositionMenuItem
			// 
			this.editPositionMenuItem.Index = 0;
			this.editPositionMenuItem.Text = "Edit Position";
			this.editPositionMenuItem.Click += new System.EventHandler(this.editPositionMenuItem_Click);
			// 
			// reviewGameMenuItem
			// 
			this.reviewGameMenuItem.Index = 1;
			this.reviewGameMenuItem.Text = "Review Game...";
			this.reviewGameMenuItem.Click += new System.EventHandler(this.reviewGameMenuItem_Click);
			// 
			// chessBoard1
			// 
			this.chessBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chessBoard1.Location = new System.Drawing.Point(0, 32);
			this.chessBoard1.Name = "chessBoard1";
			this.chessBoard1.Size = new System.Drawing.Size(360, 400);
			this.chessBoard1.TabIndex = 0;
			// 
			// historyPanel1
			// 
			this.historyPanel1.BackColor = System.Drawing.SystemColors.Window;
			this.historyPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.historyPanel1.Location = new System.Drawing.Point(360, 0);
			this.historyPanel1.Name = "historyPanel1";
			this.historyPanel1.Size = new System.Drawing.Size(192, 464);
			this.historyPanel1.TabIndex = 3;
			// 
			// whiteCapturedPieces
			// 
			this.whiteCapturedPieces.Dock = System.Windows.Forms.DockStyle.Top;
			this.whiteCapturedPieces.Location = new System.Drawing.Point(0, 0);
			this.whiteCapturedPieces.Name = "whiteCapturedPieces";
			this.whiteCapturedPieces.Size = new System.Drawing.Size(360, 32);
			this.whiteCapturedPieces.TabIndex = 1;
			// 
			// blackCapturedPieces
			// 
			this.blackCapturedPieces.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.blackCapturedPieces.Location = new System.Drawing.Point(0, 432);
			this.blackCapturedPieces.Name = "blackCapturedPieces";
			this.blackCapturedPieces.Size = new System.Drawing.Size(360, 32);
			this.blackCapturedPieces.TabIndex = 2;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(552, 464);
			this.Controls.Add(this.chessBoard1);
			this.Controls.Add(this.whiteCapturedPieces);
			this.Controls.Add(this.blackCapturedPieces);
			this.Controls.Add(this.historyPanel1);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "Chess";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new MainForm());
		}

		private void editPositionMenuItem_Click(object sender, System.EventArgs e)
		{
			// The check mark is flipped first and its new state is passed to the board, so the
			// menu and the board's edit mode stay in step.
			editPositionMenuItem.Checked = !editPositionMenuItem.Checked;
			chessBoard1.setEditMode(editPositionMenuItem.Checked);
		}

		private void reviewGameMenuItem_Click(object sender, System.EventArgs e)
		{
			ReviewGameDialog dialog = new ReviewGameDialog();
			dialog.ShowDialog(this);
			// A form shown with ShowDialog is only hidden when it closes, not disposed, so it is
			// disposed here.
			dialog.Dispose();
		}
	}
}
