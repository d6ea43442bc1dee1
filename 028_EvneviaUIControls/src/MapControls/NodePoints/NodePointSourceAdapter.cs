/*
 * Left-tree version of NodePointAdapter. It creates NodeSourceLinePoint connectors, and a click on
 * one starts a line by passing it to the panel's line adapter as the source. Parent must be a
 * MapperPanel.
 */
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.MapperBuilder;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    /// <summary>
    /// 该类存储TreeView对应的连接点的集合。
    /// </summary>
    public class NodePointSourceAdapter : NodePointAdapter
    {
        public NodePointSourceAdapter(System.Windows.Forms.Control ctlParent)
            : base(ctlParent)
        {
        }
        public override void AfterPointClick(LinePoint sender)
        {
            ((MapperPanel)Parent).LineControlsAdapter.SetSource(sender);
        }

        public override LinePoint GetLinePoint()
        {
            return new NodeSourceLinePoint();
        }
    }
}
