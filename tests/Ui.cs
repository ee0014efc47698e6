using System;
using System.Reflection;
using System.Windows.Forms;
using Chessomatic;
using Xunit;

// Controls share one X display under Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chessomatic.Tests
{
	/// <summary>
	/// Drives a main window built as Main builds it: raises its controls' events and reads their
	/// private state.
	/// </summary>
	class Ui
	{
		public MainForm Form = new MainForm();

		public T Find<T>(string name) where T : Control
		{
			return (T) Form.Controls[name];
		}

		public ChessBoard Board { get { return Find<ChessBoard>("chessBoard1"); } }
		public HistoryPanel History { get { return Find<HistoryPanel>("historyPanel1"); } }

		public static object Get(object o, string field)
		{
			return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void Raise(Control c, string method, EventArgs e)
		{
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { e });
		}

		/// <summary>Drags with the mouse from one square to another, as "e2", "e4".</summary>
		public void Drag(string from, string to)
		{
			Raise(Board, "OnMouseDown", At(from));
			Raise(Board, "OnMouseMove", At(to));
			Raise(Board, "OnMouseUp", At(to));
		}

		MouseEventArgs At(string square)
		{
			// The board's margins are 20 pixels left and 25 pixels top; rank 8 is the top row.
			int w = (Board.Width - 40) / 8, h = (Board.Height - 50) / 8;
			return new MouseEventArgs(MouseButtons.Left, 1, 20 + (square[0] - 'a') * w + w / 2,
				25 + ('8' - square[1]) * h + h / 2, 0);
		}

		public void Click(string buttonText)
		{
			foreach (Control c in History.Controls)
				if (c.Text == buttonText)
					Raise(c, "OnClick", EventArgs.Empty);
		}

		/// <summary>The board's piece placement, as getUCIFEN writes it.</summary>
		public string Fen()
		{
			return ((Position) Get(Board, "position")).getUCIFEN().Split(' ')[0];
		}

		public string Plies()
		{
			return string.Join(" ", ((System.Collections.ArrayList) Get(History, "moveHistory")).ToArray());
		}

		public int Captured(string strip)
		{
			return ((System.Collections.ArrayList) Get(Find<CapturedPieces>(strip), "pieces")).Count;
		}
	}
}
