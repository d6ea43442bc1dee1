/*
 * Creates one connection point for each tree node and keeps the points aligned beside the tree
 * view. BuildTreeNodePoint walks a tree depth-first. For each node it adds a LinePoint control to
 * Parent and a NodePoint to MapPoints, so MapPoints follows tree order with the root first.
 * RePosition moves each point to the vertical middle of its node. It hides the point when the node
 * is a top-level node, a detached attribute, scrolled out of view, or inside a collapsed branch.
 * GetNodePoint finds a point by the node's full path, which is how saved lines are reconnected.
 */
using System;
using System.Windows.Forms;
using Common.ExceptionHelper;
using Common.LoggerHelper;
using log4net;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.MapControls.LinePoints;

namespace Evnevia.UI.Controls.MapControls.NodePoints
{
    /// <summary>
    /// 该类存储TreeView对应的连接点的集合。
    /// </summary>
    public class NodePointAdapter : MapPointAdapter
    {
        public NodePointAdapter(Control ctlParent)
            : base(ctlParent)
        {

        }

        /// <summary>
        /// Returns true as soon as the tree's first node is collapsed, or a DataElementRootTreeNode
        /// directly under it is collapsed. It also returns true when such a node's parent is the
        /// TopNode and is collapsed. Exceptions are logged and rethrown.
        /// </summary>
        protected bool RootElementTreeNodeIsCollapse()
        {
            bool bRtn = false;
            
            try
            {
                foreach (NodePoint np in this.MapPoints)
                {
                    if (np.TreeNode != null)
                    {
                        if (!(np.TreeNode is DataAttributeTreeNode) && np.TreeNode == np.TreeNode.TreeView.Nodes[0])
                        {
                            if (!np.TreeNode.IsExpanded)
                            {
                                bRtn = true;
                                break;
                            }
                        }
                        else if (np.TreeNode is DataElementRootTreeNode)
                        {
                            if (np.TreeNode == np.TreeNode.TreeView.Nodes[0] || np.TreeNode.Parent == np.TreeNode.TreeView.Nodes[0])
                            {
                                if (!np.TreeNode.IsExpanded)
                                {
                                    bRtn = true;
                                    break;
                                }
                                if (np.TreeNode.Parent == np.TreeNode.TreeView.TopNode)
                                {
                                    if (!np.TreeNode.Parent.IsExpanded)
                                    {
                                        bRtn = true;
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
            return bRtn;
        }
        public override void RePosition()
        {
            try
            {
                // Holds the Top of the last positioned point. Top-level and detached points are
                // parked at this value, starting from 0.
                int iTop = 0;

                // Checked once before the loop, because a collapsed root hides every point.
                bool bRootCollapse = RootElementTreeNodeIsCollapse();

                foreach (NodePoint np in this.MapPoints)
                {
                    if (np.TreeNode != null)
                    {
                        if (!(np.TreeNode is DataAttributeTreeNode) && np.TreeNode == np.TreeNode.TreeView.Nodes[0])
                        {
                            np.LinePoint.Top = iTop;
                            np.LinePoint.Visible = false;
                        }
                        else
                        {
                            if (np.TreeNode is DataElementRootTreeNode)
                            {
                                if (np.TreeNode == np.TreeNode.TreeView.Nodes[0] || np.TreeNode.Parent == np.TreeNode.TreeView.Nodes[0])
                                {
                                    np.LinePoint.Top = iTop;
                                    np.LinePoint.Visible = false;
                                    continue;
                                }

                            }
                            if (np.TreeNode is DataAttributeTreeNode)
                            {
                                // An attribute node with no parent is not in the tree, so its
                                // point is parked and hidden.
                                if (np.TreeNode.Parent == null)
                                {
                                    np.LinePoint.Top = iTop;
                                    np.LinePoint.Visible = false;
                                    continue;
                                }
                            }
                            int m;
                            // Starts from the node's Y in tree-view coordinates. If any ancestor
                            // below TopNode is collapsed, that ancestor's position replaces it.
                            m = np.TreeNode.Bounds.Y;
                            CheckParentCollapse(np.TreeNode, ref m);
                            // A negative Y means the node is scrolled above the view, so the point
                            // is parked at RefTop and hidden.
                            if (m < 0)
                            {
                                np.LinePoint.Top = this.iRefTop;
                                np.LinePoint.Visible = false;
                            }
                            else if (m + np.TreeNode.Bounds.Height >= np.TreeNode.TreeView.Height)
                            {
                                np.LinePoint.Top = np.TreeNode.TreeView.Height + this.iRefTop;
                                np.LinePoint.Visible = false;
                            }
                            else
                            {
                                // For example, Y 40, node height 16 and RefTop 24 give 40 + (16 -
                                // 6) / 2 + 24 = 69, using integer division.
                                np.LinePoint.Top = m + (np.TreeNode.Bounds.Height - 6) / 2 + this.iRefTop;
                                np.LinePoint.Visible = true;
                            }
                            if (bRootCollapse)
                            {
                                np.LinePoint.Visible = false;
                            }
                            
                            iTop = np.LinePoint.Top;
                        }
                    }

                }
                // Invalidates the parent control so it repaints with the new positions.
                this.Parent.Invalidate();

            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Recursive parent nodes to check for collapse status 
        /// </summary>
        /// <param name="node"></param>
        void CheckParentCollapse(TreeNode node, ref int iY)
        {
            if (node.Parent != null && node.Parent != node.TreeView.TopNode)
            {
                if (!node.Parent.IsExpanded)//修改子孙节点的坐标
                    iY = node.Parent.Bounds.Y + 8;
                CheckParentCollapse(node.Parent, ref iY);
            }
        }


        /// <summary>
        /// 根据传入的TreeNode创建相应的LinePoint，并加入集合中
        /// </summary>
        /// <param name="treeNodeParent"></param>
        public void BuildTreeNodePoint(TreeNode treeNodeParent)
        {
            try
            {
                // The point type comes from the overridable GetLinePoint and the side from
                // GetJoinPointSide, which the target adapter overrides.
                LinePoint lp = this.GetLinePoint();
                lp.JoinPointSide = this.GetJoinPointSide();
                this.LinePointAddClickEvent(lp);
                lp.Left = PointLeft;

                // The point becomes a child control of Parent. Its Top is left for RePosition to
                // set.
                this.Parent.Controls.Add(lp);
                
                NodePoint nodePoint = new NodePoint();
                nodePoint.TreeNode = treeNodeParent;
                nodePoint.LinePoint = lp;
                int index = this.MapPoints.Add(nodePoint);
                // When Add returns 0, the point belongs to the tree's starting node, and its width
                // is set to 0.
                if (index == 0)
                {
                    lp.Width = 0; //把根Point的宽度设置为0                
                }
                //处理LinePoint和NodePoint相互关系
                lp.MapPoint = nodePoint;
                lp.PointName = treeNodeParent.FullPath;

                // Children are handled in their Nodes order, depth-first, so every descendant gets
                // a point.
                foreach (TreeNode node in treeNodeParent.Nodes)
                {
                    BuildTreeNodePoint(node);
                }

            }
            catch (Exception ex)
            {
                Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw;
            }

        }

        /// <summary>
        /// Existing points keep their old Left, so this must be called after PointLeft changes.
        /// </summary>
        public void ResetPointPosition()
        {
            foreach (NodePoint np in this.MapPoints)
            {
                np.LinePoint.Left = this.PointLeft;
            }
        }

        /// <summary>
        /// Linear search in MapPoints order that returns the first match. Sibling nodes with equal
        /// paths always resolve to the earlier one, and null is returned when nothing matches.
        /// </summary>
        public NodePoint GetNodePoint(string strFullPath)
        {
            foreach (NodePoint np in this.MapPoints)
            {
                if (np.TreeNode.FullPath == strFullPath)
                {
                    return np;
                }
            }
            return null;
        }

        #region properties
        public int RefTop
        {
            get
            {
                return iRefTop;
            }
            set
            {
                iRefTop = value;
            }
        }
        public int PointLeft
        {
            get
            {
                return iPointLeft;
            }
            set
            {
                iPointLeft = value;
            }
        }
        #endregion

        #region private attributes
        /// <summary>
        /// Vertical offset added to each computed Top when a point is shown or parked below or
        /// above the view.
        /// </summary>
        private int iRefTop = 24;
        private int iPointLeft = 0;   //节点连接点的left属性
        #endregion

    }
}
