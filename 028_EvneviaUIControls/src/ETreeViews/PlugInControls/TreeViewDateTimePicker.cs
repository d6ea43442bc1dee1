/*
 * Adapts a DateTimePicker as a tree-node editor whose string Value is formatted with CustFormat
 * and which can show a blank state. Pressing Delete, or setting Value to an empty string, switches
 * CustomFormat to a single space and sets bDel. The next OnValueChanged restores the format and
 * clears the flag. Enter is passed on as Tab, and leaving the control validates it, hides it
 * through the owning ETreeNode and selects the next tree node.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls;
using System.ComponentModel;


namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    public class TreeViewDateTimePicker : DateTimePicker, ITreeViewPlugInControl
    {
        #region Interop constants

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        
        #endregion

        #region Variables declaration

        private ETreeNode treeNode = null;
        /// <summary>
        /// True while the picker shows the blank format; the next value change clears it.
        /// </summary>
        private bool bDel = false;
        /// <summary>
        /// Default display pattern for Value, changeable through CustFormat.
        /// </summary>
        private string strFormat = "yyyy-MM-dd";

        #endregion

        #region Constructors

        /// <summary>
        /// Custom format mode is needed for CustomFormat to take effect, both for CustFormat and
        /// for the single-space blank.
        /// </summary>
        public TreeViewDateTimePicker()
        {
            this.Format = DateTimePickerFormat.Custom;
        }

        #endregion

        #region Overrides OnLeave

        /// <summary>
        /// Raises Validating, and a cancel keeps the editor open. Otherwise it hides the editor
        /// through treeNode and runs the base leave handling. SetNextNode runs unless validation
        /// was cancelled, including after a discarded exception.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool bSucess = true;
            try
            {
                System.ComponentModel.CancelEventArgs cancelEvent = new System.ComponentModel.CancelEventArgs();
                this.OnValidating(cancelEvent);
                if (cancelEvent.Cancel)
                {
                    bSucess = false;
                }
                else
                {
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

        #region Private Method

        /// <summary>
        /// Selects the next sibling if there is one, else the parent's next sibling. Failing that,
        /// it takes the next sibling of the nearest ancestor above the parent that has one. With no
        /// grandparent the edited node is reselected, and a root node with no next sibling changes
        /// nothing.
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

        #endregion

        #region Overrides OnKeyDown

        /// <summary>
        /// Delete blanks the display: the single-space format renders nothing, so the Value
        /// getter's trimmed Text comes back empty.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.CustomFormat = " ";
                this.Text = string.Empty;
                bDel = true;
            }
            base.OnKeyDown(e);
        }

        #endregion

        #region Overrides OnValueChanged

        /// <summary>
        /// After a blank, any new date restores CustFormat and rewrites Text from the picker's
        /// DateTime. base.Value is that DateTime, because the string Value declared here hides it.
        /// </summary>
        protected override void OnValueChanged(EventArgs e)
        {
            if (bDel == true)
            {
                this.CustomFormat = CustFormat;
                this.Text = base.Value.ToString(CustFormat);
                bDel = false;
            }
            base.OnValueChanged(e);
        }

        #endregion

        #region Overrides OnPreProcessMessage

        /// <summary>
        /// WM_KeyDown is not a part of Form OnPreProcessMessage Event
        /// </summary>
        /// <param name="m"></param>
        /// <returns></returns>
        public override bool PreProcessMessage(ref Message m)
        {
            // The low 16 bits of wParam are the key code. Enter, on key down or key up, reaches
            // the base handling as Tab.
            System.Windows.Forms.Keys keyData = (Keys)(m.WParam.ToInt32() & 65535);
            try
            {
                //If the message is WM_KEYDOWN or WN_KEYUP
                if ((m.Msg == WM_KEYDOWN) || (m.Msg == WM_KEYUP))
                {
                    switch (keyData)
                    {
                        //Condition: If the user enter presses the enter key
                        case Keys.Enter:
                            // Assigned result to the message WParam
                            m.WParam = new IntPtr((int)Keys.Tab);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return base.PreProcessMessage(ref m);
        }

        #endregion

        #region ITreeViewPlugInControl Members

        public void SetFocus()
        {
            this.Focus();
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

        public string CustFormat
        {
            get
            {
                return strFormat;
            }
            set
            {
                this.strFormat = value;
            }
        }

        /// <summary>
        /// The getter returns the displayed text, trimmed. The setter applies CustFormat and hands
        /// value to Text for parsing; if that throws, today's date is shown instead. An empty value
        /// only blanks the display and leaves the underlying date as it was.
        /// </summary>
        public string Value
        {
            get
            {
                return this.Text.Trim();
            }
            set
            {
                // Condition: That value is not empty string and null date
                if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(value))
                {
                    try
                    {
                        this.CustomFormat = CustFormat;
                        this.Text = value;
                    }
                    catch
                    {
                        this.Text = DateTime.Today.ToString(CustFormat);
                    }
                }
                else
                {
                    // Condition: That value is empty string or null date
                    this.CustomFormat = " ";
                    bDel = true;
                }
            }
        }

        #endregion
    }
}
