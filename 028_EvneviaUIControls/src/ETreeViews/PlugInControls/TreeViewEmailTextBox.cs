/*
 * Wraps EmailTextBox as a tree-node editor and keeps the committed address in strValue. The Value
 * setter writes both the cache and StringValue. A leave that passes validation copies StringValue
 * into the cache, then hides the editor and selects the next tree node. Validation adds an email
 * pattern check on top of the base control's own checks.
 */
using System;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    public class TreeViewEmailTextBox : EmailControls.EmailTextBox, ITreeViewPlugInControl
    {
        #region Variables declaration

        /// <summary>
        /// Committed address returned by Value. It lags behind typing until the next successful
        /// leave.
        /// </summary>
        private string strValue = string.Empty;
        private ETreeNode treeNode = null;
        private string prevValue = string.Empty;

        #endregion

        #region Constructors

        public TreeViewEmailTextBox()
        {
        }

        #endregion

        #region ITreeViewPlugInControl Members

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

        /// <summary>
        /// The getter returns the cache, not the live StringValue.
        /// </summary>
        public string Value
        {
            get
            {
                return this.strValue;
            }
            // Setting Value updates the cache and the text shown in the box.
            set
            {
                this.strValue = value;
                this.StringValue = value;
            }
        }

        #endregion

        #region Overrides OnLeave

        /// <summary>
        /// Raises Validating, and on a cancel nothing changes and the editor stays open. Otherwise
        /// the typed text is committed, the editor is hidden through treeNode, and the base leave
        /// handling runs; SetNextNode then moves the selection. A discarded exception leaves
        /// bSucess true, so the move still happens.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool bSucess = true;
            try
            {
                System.ComponentModel.CancelEventArgs eCancel = new System.ComponentModel.CancelEventArgs();
                this.OnValidating(eCancel);
                if (eCancel.Cancel)
                {
                    bSucess = false;
                }
                else
                {
                    strValue = this.StringValue;
                    //After validation it calls hide plugin controls
                    treeNode.HidePlugInControl();
                    base.OnLeave(e);
                }
            }
            catch
            {
            }
            finally
            {
                if (bSucess) SetNextNode();
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Chooses the next sibling, else the parent's next sibling. Failing that, it takes the
        /// next sibling of the nearest ancestor above the parent that has one. Without a
        /// grandparent the edited node is reselected, and for a root node with no next sibling
        /// nothing is selected.
        /// </summary>
        private void SetNextNode()
        {
            try
            {
                System.Windows.Forms.TreeNode node = null;
                if (treeNode.NextNode != null)
                    node = treeNode.NextNode;
                else if (treeNode.Parent != null)
                {
                    System.Windows.Forms.TreeNode parent = null;
                    while (parent == null)
                    {
                        parent = treeNode.Parent.NextNode;
                        if (parent == null)
                        {
                            //Condition: That all current child node are selected => parent.parent is not null
                            if (treeNode.Parent.Parent != null)
                            {
                                System.Windows.Forms.TreeNode uncleNode = treeNode.Parent.Parent;
                                while (uncleNode.NextNode == null) uncleNode = uncleNode.Parent;
                                parent = uncleNode;
                                if ((parent != null) && (parent.NextNode != null))
                                    parent = parent.NextNode;
                                else
                                    parent = uncleNode;
                            }
                            //Condition: the last node is selected
                            else
                            {
                                parent = treeNode;
                            }
                        }
                    }
                    node = parent;
                }
                if (node != null)
                {
                    this.treeNode.TreeView.SelectedNode = node;
                    this.treeNode.TreeView.SelectedNode.EnsureVisible();
                    this.treeNode.TreeView.Invalidate();
                }
            }
            catch
            {
            }
        }

        #endregion

        #region Handles events

        /// <summary>
        /// Runs the base validation first and adds its own failure only when the base did not
        /// cancel. A non-empty StringValue that fails IsValidatePattern shows an error and cancels.
        /// An empty value passes here.
        /// </summary>
        protected override void txtEdit_Validating(Object sender, System.ComponentModel.CancelEventArgs e)
        {
            base.txtEdit_Validating(sender, e);
            if (!e.Cancel && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.StringValue) && !this.IsValidatePattern)
            {
                this.ErrorMessage("Value is not a valid email format!", true);
                e.Cancel = true;
            }
        }

        private void TreeViewEmailTextBox_TextEditBoxValidating(object sender, TextEditBoxControl.TextEditBoxCancelEventArgs e)
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets the name, the two tooltips and an empty line array for the embedded box.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "TreeViewEmailTextBox";
            this.SearchButtonToolTip = "Select an email address from the email address group list";
            this.TextBoxLines = new string[] { };
            this.TextBoxToolTip = "Input an email address";
        }

        #endregion
    }
}
