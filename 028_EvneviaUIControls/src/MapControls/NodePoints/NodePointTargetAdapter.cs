/*
 * Right-tree version of NodePointAdapter. It creates NodeTargetLinePoint connectors on the left
 * side, and a click completes a line by passing the point as the target. If a clicked target point
 * already has lines, the user must answer Yes before another line is assigned; any other answer
 * cancels the assignment. Parent must be a MapperPanel.
 */
using Evnevia.UI.Controls.MapControls.LinePoints;
using Evnevia.UI.Controls.MapControls.MapperBuilder;
using Evnevia.UI.Controls.MsgDialog;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    /// <summary>
    /// 该类存储TreeView对应的连接点的集合。
    /// </summary>
    public class NodePointTargetAdapter : NodePointAdapter
    {
        public NodePointTargetAdapter(System.Windows.Forms.Control ctlParent)
            : base(ctlParent)
        {
        }


        public override void AfterPointClick(LinePoint sender)
        {
            bool bIsAssign = true;
            if (sender is NodeTargetLinePoint)
            {
                if (sender.Lines.Count > 0)
                {
                    if (QuestionYesNoDialog.Show("Duplicate target assignment! Do you continue to proceed?") != System.Windows.Forms.DialogResult.Yes)
                    {
                        bIsAssign = false;
                    }
                }
            }
            if (bIsAssign)
                ((MapperPanel)Parent).LineControlsAdapter.SetTarget(sender);
        }

        public override JoinPointSide GetJoinPointSide()
        {
            return JoinPointSide.Left;
        }


        public override LinePoint GetLinePoint()
        {
            return new NodeTargetLinePoint();
        }
    }
}
