/*
 * Tree view for data nodes that draws without a border. It can show or hide attribute nodes as the
 * leading children of a node, and does so recursively through the whole subtree below it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Xsl;
using Evnevia.UI.Controls.DataTreeViews.DataTreeNodes;
using Evnevia.UI.Controls.ETreeViews;


namespace Evnevia.UI.Controls.DataTreeViews
{
    public class DataTreeView : ETreeView
    {
        public DataTreeView()
            : base()
        {
            this.BorderStyle = BorderStyle.None;

        }

        /// <summary>
        /// 顯示屬性
        /// </summary>
        /// <param name="nodeParent"></param>
        /// <param name="bShow"></param>
        public static void ShowAttributes(DataTreeNodeBase nodeParent, bool bShow)
        {
            // 顯示屬性
            if (bShow)
            {
                // The attribute nodes are inserted back to front, each at index 0, so they end up
                // in list order. For attributes [a,b,c], inserting c, then b, then a gives a,b,c
                // ahead of the other children.
                for (int i = nodeParent.AttributeNodes.Count - 1; i >= 0; i--)
                {
                    ETreeNodeFactory.InsertChildNode((ETreeView)nodeParent.TreeView, nodeParent.Id, nodeParent.AttributeNodes[i] as DataAttributeTreeNode, 0);
                }
            }
            // 不顯示屬性
            else
            {
                // A snapshot of the children is taken first because RemoveNode changes
                // nodeParent.Nodes while the loop runs.
                DataTreeNodeBase[] arrNodes = new DataTreeNodeBase[nodeParent.Nodes.Count];

                nodeParent.Nodes.CopyTo(arrNodes, 0);

                foreach (DataTreeNodeBase node in arrNodes)
                    if (node is DataAttributeTreeNode)
                        ETreeNodeFactory.RemoveNode(node.TreeView as ETreeView, node);
            }

            // The recursion covers every remaining child, so one call updates the whole subtree.
            foreach (DataTreeNodeBase node in nodeParent.Nodes)
                ShowAttributes(node, bShow);
        }
    }
}
