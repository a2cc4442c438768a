/*
 * Draws fixed vertical rule lines at preset x positions, plus a bottom border, onto a control.
 */
using System.Windows.Forms;
using System.Drawing;

namespace OddsBoard
{
	class ctlDrawing
	{
		public static void DrawRuledline( Control ctl )
		{
			// CreateGraphics draws on the current surface only, so the lines vanish on the next
			// repaint unless this runs again.
			using ( Graphics g = ctl.CreateGraphics( ) )
			{
				foreach (LineInfo line in lines) {
					if (line.Visible) {
						g.DrawLine( Pens.Silver, line.X, 0, line.X, ctl.Height );
					}
				}

				// Height minus one keeps the border inside the client area.
				int y = ctl.Height - 1;
				g.DrawLine( Pens.Silver, 0, y, ctl.Width, y );

			}
		}

		static LineInfo[] lines = { new LineInfo(310, true), new LineInfo(385, true),
									new LineInfo(505, true), new LineInfo(630, true),
									new LineInfo(790, true), new LineInfo(884, true),
									new LineInfo(1065, true), new LineInfo(1140, true),
									new LineInfo(1230, true), new LineInfo(1340, true),
									new LineInfo(1440, true) };
		class LineInfo
		{
			public float X;
			public bool Visible;

			public LineInfo(float _x, bool _v)
			{
				X = _x;
				Visible = _v;
			}
		}

	}
}
