/*
 * Lists games to review and shows the moves of one game loaded from a fixed file in an embedded
 * HistoryPanel. Ok sets DialogResult.OK and closes the form; Cancel gets DialogResult.Cancel
 * through button2 and the form's CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Chessomatic
{
	public class ReviewGameDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private HistoryPanel historyPanel1;
		private HistoricGame historicGame;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ReviewGameDialog ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// No Game is passed to the panel here, so its buttons would do nothing; they are
			// hidden.
			historyPanel1.setShowButtons(false);

			historicGame = new HistoricGame("game.txt");
			// The panel keeps this list by reference and paints it; update is not called, so
			// currentPly stays 0 and every ply is drawn in black.
			historyPanel1.setMoveHistory(historicGame.getMoveHistory());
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
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.historyPanel1 = new Chessomatic.HistoryPanel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Location = new System.Drawing.Point(8, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(304, 168);
			this.label1.TabIndex = 1;
			this.label1.Text = "In 1997, the IBM copmuter Deep Blue beat Gary Kasparov in a six game match, 3.5 t" +
				"o 2.5.  This is the last game in that series.  More important historical " +
				"facts would go here.  But I don\'t have time to research them.   Lorem ipsum dol" +
				"or sit amet, consectetuer adipiscing elit. Integer non erat congue velit phare" +
				"tra elementum. Quisque mauris. Maecenas ac wisi. Vivamus nonummy sapien tincidu" +
				"nt nibh. Morbi tincidunt neque quis augue. Aenean congue, dui laoreet nonummy i" +
				"mperdiet, nisl nisl suscipit felis, consequat aliquet orci arcu et sapien. Fusce" +
				" eu pede id urna rutrum gravida. Aliquam nonummy tortor ac mauris. Aliquam soll" +
				"icitudin risus sed risus. Suspendisse tincidunt neque. Nulla feugiat wisi at au" +
				"gue.";
			// 
			// listBox1
			// 
			this.listBox1.Items.AddRange(new object[] {
														  "Gary Kasparaov vs. Deep Blue - Game 1",
														  "Gary Kasparaov vs. Deep Blue - Game 2",
														  "Gary Kasparaov vs. Deep Blue - Game 3",
														  "Gary Kasparaov vs. Deep Blue - Game 4",
														  "Gary Kasparaov vs. Deep Blue - Game 5",
														  "Gary Kasparaov vs. Deep Blue - Game 6",
														  "Some guy v.s Other Guy Septmemer 18, 1956",
														  "Other Guy vs. Some Guy Septmemer 30, 1965"});
			this.listBox1.Location = new System.Drawing.Point(8, 8);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(304, 69);
			this.listBox1.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(240, 272);
			this.button1.Name = "button1";
			this.button1.TabIndex = 3;
			this.button1.Text = "&Ok";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(160, 272);
			this.button2.Name = "button2";
			this.button2.TabIndex = 4;
			this.button2.Text = "Cancel";
			// 
			// historyPanel1
			// 
			this.historyPanel1.BackColor = System.Drawing.SystemColors.Window;
			this.historyPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.historyPanel1.Location = new System.Drawing.Point(320, 0);
			this.historyPanel1.Name = "historyPanel1";
			this.historyPanel1.Size = new System.Drawing.Size(160, 300);
			this.historyPanel1.TabIndex = 5;
			// 
			// ReviewGameDialog
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(480, 300);
			this.Controls.Add(this.historyPanel1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.Name = "ReviewGameDialog";
			this.Text = "Select Game to Review";
			this.ResumeLayout(false);

		}
		#endregion
		
		private void button1_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
