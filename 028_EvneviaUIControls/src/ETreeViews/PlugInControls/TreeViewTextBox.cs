using System;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    /// <summary>
    /// Text editor for a tree node. Value is the text of the box; a leave that passes validation
    /// hides the control again and selects the next node.
    /// </summary>
    public class TreeViewTextBox : TextEditBoxControl.TextEditBox, ITreeViewPlugInControl
    {
        #region Variables declaration

        private const int DefaultWidth = 250;
        private int DefaultWidthGap = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth + 2;
        private ETreeNode treeNode = null;

        #endregion

        #region Constructors

        public TreeViewTextBox()
        {
        }

        #endregion

        #region ITreeViewPlugInControl Members

        public virtual void SetFocus()
        {
            this.Focus();
            CalControlWidth();
        }

        public ETreeNode TreeNode
        {
            get
            {
                return this.treeNode;
            }
            set
            {
                this.treeNode = value;
            }
        }

        public string Value
        {
            get
            {
                return this.StringValue;
            }
            set
            {
                this.StringValue = value;
            }
        }

        #endregion

        /// <summary>
        /// Stretches the box to end DefaultWidthGap short of the parent's right edge, never narrower
        /// than DefaultWidth; with no parent it is DefaultWidth.
        /// </summary>
        public virtual void CalControlWidth()
        {
            if (this.Parent != null)
            {
                int length = this.Parent.Width - this.Left - DefaultWidthGap;
                this.Width = length < DefaultWidth ? DefaultWidth : length;
            }
            else
                this.Width = DefaultWidth;
        }

        #region Overrides OnLeave

        protected override void OnLeave(EventArgs e)
        {
            System.ComponentModel.CancelEventArgs eCancel = new System.ComponentModel.CancelEventArgs();
            // A cancelled validation keeps the control shown on the node.
            this.OnValidating(eCancel);
            if (!eCancel.Cancel)
            {
                if (treeNode != null)
                    treeNode.HidePlugInControl();
                base.OnLeave(e);
                SetNextNode();
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Selects the node after the edited one, as the other plug-in editors do: the next sibling,
        /// else the next sibling of the nearest ancestor that has one. After the last node the
        /// selection stays.
        /// </summary>
        private void SetNextNode()
        {
            System.Windows.Forms.TreeNode node = treeNode;
            while (node != null && node.NextNode == null)
                node = node.Parent;
            if (node != null)
            {
                treeNode.TreeView.SelectedNode = node.NextNode;
                treeNode.TreeView.SelectedNode.EnsureVisible();
                treeNode.TreeView.Invalidate();
            }
        }

        #endregion
    }
}
