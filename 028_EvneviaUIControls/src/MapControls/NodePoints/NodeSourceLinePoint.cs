/*
 * Connector type for source-tree nodes, which MapperWriter.WriteLines checks for.
 */
namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    public class NodeSourceLinePoint : Evnevia.UI.Controls.MapControls.LinePoints.LinePoint
    {
        public NodeSourceLinePoint()
        {
        }
    }
}
