/*
 * A line endpoint for a function's target side that adds no checks, so LinePoint's empty
 * validation hooks apply.
 */
using System.Windows.Forms;
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.Lines;

namespace Evnevia.UI.Controls.MapControls.FunctionPoints
{
	public class FunctionTargetLinePoint : Evnevia.UI.Controls.MapControls.LinePoints.LinePoint
	{
		public FunctionTargetLinePoint()
		{
		}
	}
}
