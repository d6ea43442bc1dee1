/*
 * Map point for one tree node. TreeNode and LinePoint are typed views over the base class's
 * MapObject and FirstLinePoint, which lets NodePointAdapter pair a tree node with its connector.
 * Reading TreeNode throws InvalidCastException if MapObject holds anything other than a TreeNode.
 */
using System.Windows.Forms;
using Evnevia.Data.Xml;
using Evnevia.UI.Controls.DataTreeViews;
using Evnevia.UI.Controls.MapControls.LinePoints;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    public class NodePoint: MapPoint
    {
        #region Properties
        public TreeNode TreeNode
        {
            get
            {
                return (TreeNode)this.MapObject;
            }
            set
            {
                this.MapObject = value;
            }
        }
        public Evnevia.UI.Controls.MapControls.LinePoints.LinePoint LinePoint
        {
            get
            {
                return this.FirstLinePoint;
            }
            set
            {
                this.FirstLinePoint = value;
            }
        }
        #endregion

        public NodePoint()
        {
        }
    }
}
