/*
 * Hosts a TextEditBox with an open-file dialog as a tree-node editor that stores either a file
 * path or a file's contents. FileName chooses the mode. In path mode, Value is the typed path, and
 * validation checks that the file exists. Otherwise, each read of Value loads the file named in
 * the box and returns it as Base64 text. The control fits its width to the parent on construction,
 * resize and focus. Leaving it validates, hides the editor through the owning ETreeNode and
 * selects the next tree node.
 */
using System;
using System.Windows.Forms;
using Evnevia.UI.Controls;
using System.ComponentModel;

namespace Evnevia.UI.Controls.ETreeViews.PlugInControls
{
    public class TreeViewFileBox : System.Windows.Forms.UserControl, ITreeViewPlugInControl
    {
        #region Variables declaration

        /// <summary>
        /// Minimum width. DefaultWidthGap is the space left at the parent's right edge: one scroll
        /// bar width plus 2.
        /// </summary>
        const int DefaultWidth = 250;
        private TextEditBoxControl.TextEditBox txtFileName;
        private int DefaultWidthGap = SystemInformation.VerticalScrollBarWidth + 2;
        private string strValue = string.Empty;
        private ETreeNode treeNode = null;
        /// <summary>
        /// True for path mode, false for content mode.
        /// </summary>
        private bool bFileName = true;
        /// <summary>
        /// While any of these three flags is true, OnLeave skips validation and does not move to
        /// the next node.
        /// </summary>
        private bool bShowing = false;
        private bool bFindMouse = false;
        private bool bClearMouse = false;
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructors

        public TreeViewFileBox()
        {
            InitializeComponent();
            
            CalControlWidth();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The box opens a file dialog with an all-files filter, flags missing files and reports
        /// through txtFileName_TextEditBoxValidating. SizeChanged refits the box.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TreeViewFileBox));
            this.txtFileName = new TextEditBoxControl.TextEditBox();
            this.SuspendLayout();
            // 
            // txtFileName
            // 
            this.txtFileName.AllowSearchOrFileDialogFunction = TextEditBoxControl.enumSearchableField.OpenFileDialog;
            this.txtFileName.BooleanValue = false;
            this.txtFileName.ByteValue = ((byte)(0));
            this.txtFileName.DataSource = null;
            this.txtFileName.DateTimeValue = new System.DateTime(((long)(0)));
            this.txtFileName.DecimalValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtFileName.DoubleValue = 0;
            this.txtFileName.EditAndLabelRatio = 0;
            this.txtFileName.FileDialogCheckFileExist = true;
            this.txtFileName.FileDialogFileFilter = "All files (*.*)|*.*";
            this.txtFileName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.LabelAllowDrop = false;
            this.txtFileName.LabelAutoSize = false;
            this.txtFileName.LabelBackColor = System.Drawing.SystemColors.Control;
            this.txtFileName.LabelBorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFileName.LabelCursor = System.Windows.Forms.Cursors.Default;
            this.txtFileName.LabelDescOutputLayout = null;
            this.txtFileName.LabelEnabled = false;
            this.txtFileName.LabelFlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.txtFileName.LabelFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.LabelForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFileName.LabelImage = null;
            this.txtFileName.LabelImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtFileName.LabelImageIndex = -1;
            this.txtFileName.LabelImageList = null;
            this.txtFileName.LabelRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFileName.LabelText = "";
            this.txtFileName.LabelTextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.txtFileName.LabelUseMnemonic = false;
            this.txtFileName.LabelVisible = false;
            this.txtFileName.Location = new System.Drawing.Point(0, 0);
            this.txtFileName.LongValue = ((long)(0));
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.NumberRoundingClass = null;
            this.txtFileName.OnlyTextBoxReadOnly = false;
            this.txtFileName.SearchButtonBackColor = System.Drawing.SystemColors.Control;
            this.txtFileName.SearchButtonBackgoundImage = null;
            this.txtFileName.SearchButtonCursor = System.Windows.Forms.Cursors.Default;
            this.txtFileName.SearchButtonEnabled = true;
            this.txtFileName.SearchButtonFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.SearchButtonForeColor = System.Drawing.SystemColors.ControlText;
            this.txtFileName.SearchButtonImage = ((System.Drawing.Image)(resources.GetObject("txtFileName.SearchButtonImage")));
            this.txtFileName.SearchButtonRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFileName.SearchButtonTapStop = true;
            this.txtFileName.SearchButtonText = "";
            this.txtFileName.SearchButtonTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.txtFileName.SearchButtonToolTip = "Select an attachment file";
            this.txtFileName.SearchButtonVisible = true;
            this.txtFileName.SearchCriteriaSelection = false;
            this.txtFileName.ShowErrorWhenSelectedFileNotExist = true;
            this.txtFileName.ShowSearchButton = true;
            this.txtFileName.Size = new System.Drawing.Size(256, 24);
            this.txtFileName.TabIndex = 0;
            this.txtFileName.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.txtFileName.TextBoxBackgroundImage = null;
            this.txtFileName.TextBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.txtFileName.TextBoxCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.txtFileName.TextBoxContextMenu = null;
            this.txtFileName.TextBoxCursor = System.Windows.Forms.Cursors.IBeam;
            this.txtFileName.TextBoxFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFileName.TextBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.txtFileName.TextBoxHideSelection = true;
            this.txtFileName.TextBoxIMEMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtFileName.TextBoxLines = new string[] { };
            this.txtFileName.TextBoxPasswordChar = '\0';
            this.txtFileName.TextBoxReadOnly = false;
            this.txtFileName.TextBoxRightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFileName.TextBoxScrollBars = System.Windows.Forms.ScrollBars.None;
            this.txtFileName.TextBoxTag = null;
            this.txtFileName.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtFileName.TextBoxToolTip = "Specifiy the attachment file location";
            this.txtFileName.TextBoxWordWrap = true;
            this.txtFileName.TextEditBoxOutputLayout = null;
            this.txtFileName.TimeSpanValue = System.TimeSpan.Parse("-10675199.02:48:05.4775808");
            this.txtFileName.TextEditBoxValidating += new TextEditBoxControl.TextEditBox.TextEditBoxValidatingEventHandler(this.txtFileName_TextEditBoxValidating);
            // 
            // TreeViewFileBox
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.txtFileName);
            this.Name = "TreeViewFileBox";
            this.Size = new System.Drawing.Size(256, 24);
            this.SizeChanged += new System.EventHandler(this.TreeViewFileBox_SizeChanged);
            this.ResumeLayout(false);

        }

        #endregion

        #region Public methods

        /// <summary>
        /// Refreshes strValue from the text box; the Value getter calls this on every read.
        /// </summary>
        public virtual void SetValue()
        {
            ConstructFileStringValue();
        }

        public virtual void ClearValue()
        {
            this.strValue = string.Empty;
            this.txtFileName.StringValue = string.Empty;
        }

        /// <summary>
        /// Width is refitted first, since Left or the parent may have changed since construction.
        /// Focus then passes to the inner text box.
        /// </summary>
        public virtual void SetFocus()
        {
            CalControlWidth();
            this.Focus();
            this.txtFileName.Focus();
        }

        #endregion

        #region Public Prperty

        /// <summary>
        /// The raw typed path, in either mode.
        /// </summary>
        public string ControlInputValue
        {
            get
            {
                if (this.txtFileName != null)
                    return this.txtFileName.StringValue;
                else
                    return string.Empty;
            }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// In path mode, copies the text. In content mode, reads the named file into bytes and
        /// stores them as Base64, or an empty string when the read returns null. Example: a file
        /// holding the three bytes 1, 2, 3 becomes "AQID". Without a text box, the value is empty.
        /// </summary>
        private void ConstructFileStringValue()
        {
            if (this.txtFileName != null)
                if (bFileName)
                    this.strValue = txtFileName.StringValue;
                else
                {
                    // With no path typed, the content already held in Value is kept.
                    if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(txtFileName.StringValue))
                        return;
                    strValue = string.Empty;
                    byte[] OutFileData = Common.FileHelper.FileTool.ReadFileContentToByteArray(txtFileName.StringValue);
                    if (OutFileData != null)
                        strValue = Convert.ToBase64String(OutFileData, 0, OutFileData.Length);
                }
            else
                this.strValue = string.Empty;
        }

        /// <summary>
        /// Width is the room from Left to the parent's right edge minus DefaultWidthGap, but never
        /// less than DefaultWidth. Example: with the parent 600 wide, Left 100 and a gap of 19, the
        /// width is 481; with the parent 300 wide it would be 181, which is raised to 250. The
        /// inner box then fills the control.
        /// </summary>
        private void CalControlWidth()
        {
            if (this.Parent != null)
            {
                int defaultTreeNodeWidth = this.Parent.Width - this.Left - DefaultWidthGap;
                if (defaultTreeNodeWidth < DefaultWidth)
                {
                    this.Width = DefaultWidth;
                }
                else
                {
                    this.Width = defaultTreeNodeWidth;
                }
            }
            else
            {
                this.Width = DefaultWidth;
            }
            this.txtFileName.Height = this.Height;
            this.txtFileName.Width = this.Width;
        }

        #endregion

        #region Overrides OnLeave

        /// <summary>
        /// Raises Validating only when no flag is set. A cancel, or a set flag, keeps the editor
        /// open and skips SetNextNode. A discarded exception still lets SetNextNode run.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            bool bSucess = true;
            try
            {
                if ((!bShowing) && (!bFindMouse) && (!bClearMouse))
                {
                    System.ComponentModel.CancelEventArgs eCancel = new System.ComponentModel.CancelEventArgs();
                    this.OnValidating(eCancel);
                    if (eCancel.Cancel)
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
                else
                    bSucess = false;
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
        /// Selects the next sibling, else the parent's next sibling. Failing that, it takes the
        /// next sibling of the nearest ancestor above the parent that has one. With no grandparent
        /// the edited node is reselected, and a root node with no next sibling leaves the selection
        /// unchanged.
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

        #region Handles Events 

        /// <summary>
        /// Only path mode is checked, and an empty path passes. A non-empty path to a missing file
        /// cancels with an error message.
        /// </summary>
        private void txtFileName_TextEditBoxValidating(object sender, TextEditBoxControl.TextEditBoxCancelEventArgs e)
        {
            // Validate the selected attachement file
            if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(this.txtFileName.StringValue)
                && (bFileName == true)
                && (!System.IO.File.Exists(txtFileName.StringValue)))
                    {
                        e.Cancel = true;
                        e.ErrorMessage = "Your specified attachement file does not exist !";
                    }
        }

        private void TreeViewFileBox_SizeChanged(object sender, EventArgs e)
        {
            CalControlWidth();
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
        /// Reading re-runs ConstructFileStringValue, so in content mode each read reloads the file.
        /// Setting stores value as given. The box shows it only in path mode, because in content
        /// mode value is file data rather than a path.
        /// </summary>
        public string Value
        {
            get
            {
                SetValue();
                return strValue;
            }
            set
            {
                strValue = value;
                if (this.txtFileName != null)
                    this.txtFileName.StringValue = bFileName ? value : string.Empty;
            }
        }

        /// <summary>
        /// Also turns the box's missing-file error on in path mode and off in content mode.
        /// </summary>
        public Boolean FileName
        {
            get
            {
                return bFileName;
            }
            set
            {
                bFileName = value;
                txtFileName.ShowErrorWhenSelectedFileNotExist = bFileName;
            }
        }
        
        #endregion
    }
}
