/*
 * Marker type for target-tree line ends, routed to the target node adapter.
 */
using Evnevia.UI.Controls.MapControls.Lines;
using Evnevia.UI.Controls.MapControls.LinePoints;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
	public class NodeTargetLinePoint : LinePoint
	{

		public NodeTargetLinePoint () {}
	}
}
