/*
 * Creates a line on the adapter's parent and records it in three places: the source point's Lines,
 * the target point's Lines, and the adapter's Lines. LineControlsAdapter.RemoveLine undoes all
 * three. No validation happens here.
 */
using System.Windows.Forms;

namespace Evnevia.UI.Controls.MapControls.Lines
{	
	public class LineControlFactory
	{
		public static LineControl CreateNewLine(LineControlsAdapter adapter, LinePoints.LinePoint sourcePoint, LinePoints.LinePoint targetPoint)
		{
			LineControl lineControl= new LineControl(adapter.ParentControl);
			lineControl.SourcePoint = sourcePoint;
			sourcePoint.Lines.Add(lineControl);
			lineControl.TargetPoint = targetPoint;
			targetPoint.Lines.Add(lineControl);
			adapter.Lines.Add(lineControl);
			return lineControl;
		}
	}
}
