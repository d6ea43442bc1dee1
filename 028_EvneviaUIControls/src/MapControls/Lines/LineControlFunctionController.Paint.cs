using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{
	public partial class LineControlFunctionController
	{
		/// <summary>
		/// Draws the line on the parent unless it is hidden: red while selected, blue while the
		/// mouse is over it, black otherwise. Then raises the line's own Paint event.
		/// </summary>
		private void ctlParent_Paint(object sender, PaintEventArgs e)
		{
			if (line == null || line.IsHidden)
				return;
			Color color = Color.Black;
			if (line.IsSelect)
				color = Color.Red;
			else if (line.IsOver)
				color = Color.Blue;
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(color))
				e.Graphics.DrawLine(pen, StartPoint, EndPoint);
			line.OnPaint(e);
		}
	}
}
