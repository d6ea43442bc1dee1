/*
 * Runs a modal dialog that edits the Enabled and Visible flags of nine options (Add, Edit, Copy,
 * Delete, View, Search, Refresh, Print, Exit) held in an OptionEnvisible object. Assigning
 * OptionEnvisibleObject stores the caller's object by reference and loads each flag into a pair of
 * radio buttons. Pressing OK, or reading the property, writes the radio states back into that same
 * object, so the caller's instance changes in place. Cancel only sets the dialog result. A later
 * read of the property still copies the current radio states into the object, whichever button
 * closed the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ListSelectGridControl
{
    public class frmOptionEnvisible : System.Windows.Forms.Form
    {
        #region - - Control Fields - -

        /// <summary>
        /// Scrolling host for the nine group boxes. They stack at an 80-pixel pitch from y=8 to
        /// y=648, so content reaches 720 pixels while the panel is 280 tall, and AutoScroll
        /// supplies the scrollbar.
        /// </summary>
        private System.Windows.Forms.Panel pnlOptionEnvisible;
        private System.Windows.Forms.GroupBox gboAddOption;
        /// <summary>
        /// Radio buttons in one container are mutually exclusive. Each option therefore gets one
        /// panel for Enabled/Disabled and another for Visible/Invisible, so the two choices inside
        /// a group box do not clear each other.
        /// </summary>
        private System.Windows.Forms.Panel pnlAddEnabled;
        private System.Windows.Forms.Panel pnlAddVisible;
        private System.Windows.Forms.RadioButton rdoAddEnabled;
        private System.Windows.Forms.RadioButton rdoAddDisabled;
        private System.Windows.Forms.RadioButton rdoAddVisible;
        private System.Windows.Forms.RadioButton rdoAddInvisible;
        private System.Windows.Forms.GroupBox gboEditOption;
        private System.Windows.Forms.Panel pnlEditVisible;
        private System.Windows.Forms.RadioButton rdoEditInvisible;
        private System.Windows.Forms.RadioButton rdoEditVisible;
        private System.Windows.Forms.Panel pnlEditEnabled;
        private System.Windows.Forms.RadioButton rdoEditDisabled;
        private System.Windows.Forms.RadioButton rdoEditEnabled;
        private System.Windows.Forms.GroupBox gboCopyOption;
        private System.Windows.Forms.Panel pnlCopyVisible;
        private System.Windows.Forms.RadioButton rdoCopyInvisible;
        private System.Windows.Forms.RadioButton rdoCopyVisible;
        private System.Windows.Forms.Panel pnlCopyEnabled;
        private System.Windows.Forms.RadioButton rdoCopyDisabled;
        private System.Windows.Forms.RadioButton rdoCopyEnabled;
        private System.Windows.Forms.GroupBox gboDeleteOption;
        private System.Windows.Forms.Panel pnlDeleteVisible;
        private System.Windows.Forms.RadioButton rdoDeleteInvisible;
        private System.Windows.Forms.RadioButton rdoDeleteVisible;
        private System.Windows.Forms.Panel pnlDeleteEnabled;
        private System.Windows.Forms.RadioButton rdoDeleteDisabled;
        private System.Windows.Forms.RadioButton rdoDeleteEnabled;
        private System.Windows.Forms.GroupBox gboViewOption;
        private System.Windows.Forms.Panel pnlViewVisible;
        private System.Windows.Forms.RadioButton rdoViewInvisible;
        private System.Windows.Forms.RadioButton rdoViewVisible;
        private System.Windows.Forms.Panel pnlViewEnabled;
        private System.Windows.Forms.RadioButton rdoViewDisabled;
        private System.Windows.Forms.RadioButton rdoViewEnabled;
        private System.Windows.Forms.GroupBox gboSearchOption;
        private System.Windows.Forms.Panel pnlSearchVisible;
        private System.Windows.Forms.RadioButton rdoSearchInvisible;
        private System.Windows.Forms.RadioButton rdoSearchVisible;
        private System.Windows.Forms.Panel pnlSearchEnabled;
        private System.Windows.Forms.RadioButton rdoSearchDisabled;
        private System.Windows.Forms.RadioButton rdoSearchEnabled;
        private System.Windows.Forms.GroupBox gboRefreshOption;
        private System.Windows.Forms.Panel pnlRefreshVisible;
        private System.Windows.Forms.RadioButton rdoRefreshInvisible;
        private System.Windows.Forms.RadioButton rdoRefreshVisible;
        private System.Windows.Forms.Panel pnlRefreshEnabled;
        private System.Windows.Forms.RadioButton rdoRefreshDisabled;
        private System.Windows.Forms.RadioButton rdoRefreshEnabled;
        private System.Windows.Forms.GroupBox gboPrintOption;
        private System.Windows.Forms.Panel pnlPrintVisible;
        private System.Windows.Forms.RadioButton rdoPrintInvisible;
        private System.Windows.Forms.RadioButton rdoPrintVisible;
        private System.Windows.Forms.Panel pnlPrintEnabled;
        private System.Windows.Forms.RadioButton rdoPrintDisabled;
        private System.Windows.Forms.RadioButton rdoPrintEnabled;
        private System.Windows.Forms.GroupBox gboExitOption;
        private System.Windows.Forms.Panel pnlExitVisible;
        private System.Windows.Forms.RadioButton rdoExitInvisible;
        private System.Windows.Forms.RadioButton rdoExitVisible;
        private System.Windows.Forms.Panel pnlExitEnabled;
        private System.Windows.Forms.RadioButton rdoExitDisabled;
        private System.Windows.Forms.RadioButton rdoExitEnabled;
        /// <summary>
        /// OK keeps DialogResult None in the designer, so closing with OK always passes through
        /// btnOK_Click and its copy-back step.
        /// </summary>
        private FlatButtonControl.FlatButton btnOK;
        private FlatButtonControl.FlatButton btnCancel;

        #endregion

        #region - - Fields - -

        /// <summary>
        /// Null until the OptionEnvisibleObject setter receives an object. The getter,
        /// SetupDisplayContent and AssignValueToOptionEnvisible all skip their work while it is
        /// null.
        /// </summary>
        private OptionEnvisible m_objOptEnvisible = null;

        /// <summary>
        /// Designer component container, released by Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion 

        #region - - Constructed - -

        /// <summary>
        /// InitializeComponent must run first, because the setter's call to SetupDisplayContent
        /// writes to radio buttons that only exist after it has run.
        /// </summary>
        public frmOptionEnvisible()
        {
            InitializeComponent();
            InitialVar();
        }

        /// <summary>
        /// Standard form disposal: release the component container on an explicit dispose, then let
        /// the base Form dispose its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the layout. No radio button starts checked, so until an object is assigned
        /// neither choice in a pair is selected, and a copy-back would then store false for that
        /// flag.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmOptionEnvisible));
            this.pnlOptionEnvisible = new System.Windows.Forms.Panel();
            this.gboExitOption = new System.Windows.Forms.GroupBox();
            this.pnlExitVisible = new System.Windows.Forms.Panel();
            this.rdoExitInvisible = new System.Windows.Forms.RadioButton();
            this.rdoExitVisible = new System.Windows.Forms.RadioButton();
            this.pnlExitEnabled = new System.Windows.Forms.Panel();
            this.rdoExitDisabled = new System.Windows.Forms.RadioButton();
            this.rdoExitEnabled = new System.Windows.Forms.RadioButton();
            this.gboPrintOption = new System.Windows.Forms.GroupBox();
            this.pnlPrintVisible = new System.Windows.Forms.Panel();
            this.rdoPrintInvisible = new System.Windows.Forms.RadioButton();
            this.rdoPrintVisible = new System.Windows.Forms.RadioButton();
            this.pnlPrintEnabled = new System.Windows.Forms.Panel();
            this.rdoPrintDisabled = new System.Windows.Forms.RadioButton();
            this.rdoPrintEnabled = new System.Windows.Forms.RadioButton();
            this.gboRefreshOption = new System.Windows.Forms.GroupBox();
            this.pnlRefreshVisible = new System.Windows.Forms.Panel();
            this.rdoRefreshInvisible = new System.Windows.Forms.RadioButton();
            this.rdoRefreshVisible = new System.Windows.Forms.RadioButton();
            this.pnlRefreshEnabled = new System.Windows.Forms.Panel();
            this.rdoRefreshDisabled = new System.Windows.Forms.RadioButton();
            this.rdoRefreshEnabled = new System.Windows.Forms.RadioButton();
            this.gboSearchOption = new System.Windows.Forms.GroupBox();
            this.pnlSearchVisible = new System.Windows.Forms.Panel();
            this.rdoSearchInvisible = new System.Windows.Forms.RadioButton();
            this.rdoSearchVisible = new System.Windows.Forms.RadioButton();
            this.pnlSearchEnabled = new System.Windows.Forms.Panel();
            this.rdoSearchDisabled = new System.Windows.Forms.RadioButton();
            this.rdoSearchEnabled = new System.Windows.Forms.RadioButton();
            this.gboViewOption = new System.Windows.Forms.GroupBox();
            this.pnlViewVisible = new System.Windows.Forms.Panel();
            this.rdoViewInvisible = new System.Windows.Forms.RadioButton();
            this.rdoViewVisible = new System.Windows.Forms.RadioButton();
            this.pnlViewEnabled = new System.Windows.Forms.Panel();
            this.rdoViewDisabled = new System.Windows.Forms.RadioButton();
            this.rdoViewEnabled = new System.Windows.Forms.RadioButton();
            this.gboDeleteOption = new System.Windows.Forms.GroupBox();
            this.pnlDeleteVisible = new System.Windows.Forms.Panel();
            this.rdoDeleteInvisible = new System.Windows.Forms.RadioButton();
            this.rdoDeleteVisible = new System.Windows.Forms.RadioButton();
            this.pnlDeleteEnabled = new System.Windows.Forms.Panel();
            this.rdoDeleteDisabled = new System.Windows.Forms.RadioButton();
            this.rdoDeleteEnabled = new System.Windows.Forms.RadioButton();
            this.gboCopyOption = new System.Windows.Forms.GroupBox();
            this.pnlCopyVisible = new System.Windows.Forms.Panel();
            this.rdoCopyInvisible = new System.Windows.Forms.RadioButton();
            this.rdoCopyVisible = new System.Windows.Forms.RadioButton();
            this.pnlCopyEnabled = new System.Windows.Forms.Panel();
            this.rdoCopyDisabled = new System.Windows.Forms.RadioButton();
            this.rdoCopyEnabled = new System.Windows.Forms.RadioButton();
            this.gboEditOption = new System.Windows.Forms.GroupBox();
            this.pnlEditVisible = new System.Windows.Forms.Panel();
            this.rdoEditInvisible = new System.Windows.Forms.RadioButton();
            this.rdoEditVisible = new System.Windows.Forms.RadioButton();
            this.pnlEditEnabled = new System.Windows.Forms.Panel();
            this.rdoEditDisabled = new System.Windows.Forms.RadioButton();
            this.rdoEditEnabled = new System.Windows.Forms.RadioButton();
            this.gboAddOption = new System.Windows.Forms.GroupBox();
            this.pnlAddVisible = new System.Windows.Forms.Panel();
            this.rdoAddInvisible = new System.Windows.Forms.RadioButton();
            this.rdoAddVisible = new System.Windows.Forms.RadioButton();
            this.pnlAddEnabled = new System.Windows.Forms.Panel();
            this.rdoAddDisabled = new System.Windows.Forms.RadioButton();
            this.rdoAddEnabled = new System.Windows.Forms.RadioButton();
            this.btnOK = new FlatButtonControl.FlatButton();
            this.btnCancel = new FlatButtonControl.FlatButton();
            this.pnlOptionEnvisible.SuspendLayout();
            this.gboExitOption.SuspendLayout();
            this.pnlExitVisible.SuspendLayout();
            this.pnlExitEnabled.SuspendLayout();
            this.gboPrintOption.SuspendLayout();
            this.pnlPrintVisible.SuspendLayout();
            this.pnlPrintEnabled.SuspendLayout();
            this.gboRefreshOption.SuspendLayout();
            this.pnlRefreshVisible.SuspendLayout();
            this.pnlRefreshEnabled.SuspendLayout();
            this.gboSearchOption.SuspendLayout();
            this.pnlSearchVisible.SuspendLayout();
            this.pnlSearchEnabled.SuspendLayout();
            this.gboViewOption.SuspendLayout();
            this.pnlViewVisible.SuspendLayout();
            this.pnlViewEnabled.SuspendLayout();
            this.gboDeleteOption.SuspendLayout();
            this.pnlDeleteVisible.SuspendLayout();
            this.pnlDeleteEnabled.SuspendLayout();
            this.gboCopyOption.SuspendLayout();
            this.pnlCopyVisible.SuspendLayout();
            this.pnlCopyEnabled.SuspendLayout();
            this.gboEditOption.SuspendLayout();
            this.pnlEditVisible.SuspendLayout();
            this.pnlEditEnabled.SuspendLayout();
            this.gboAddOption.SuspendLayout();
            this.pnlAddVisible.SuspendLayout();
            this.pnlAddEnabled.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlOptionEnvisible
            // 
            this.pnlOptionEnvisible.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlOptionEnvisible.AutoScroll = true;
            this.pnlOptionEnvisible.Controls.Add(this.gboExitOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboPrintOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboRefreshOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboSearchOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboViewOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboDeleteOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboCopyOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboEditOption);
            this.pnlOptionEnvisible.Controls.Add(this.gboAddOption);
            this.pnlOptionEnvisible.Location = new System.Drawing.Point(8, 8);
            this.pnlOptionEnvisible.Name = "pnlOptionEnvisible";
            this.pnlOptionEnvisible.Size = new System.Drawing.Size(456, 280);
            this.pnlOptionEnvisible.TabIndex = 0;
            // 
            // gboExitOption
            // 
            this.gboExitOption.Controls.Add(this.pnlExitVisible);
            this.gboExitOption.Controls.Add(this.pnlExitEnabled);
            this.gboExitOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboExitOption.Location = new System.Drawing.Point(8, 648);
            this.gboExitOption.Name = "gboExitOption";
            this.gboExitOption.Size = new System.Drawing.Size(424, 72);
            this.gboExitOption.TabIndex = 8;
            this.gboExitOption.TabStop = false;
            this.gboExitOption.Text = "Exit Option";
            // 
            // pnlExitVisible
            // 
            this.pnlExitVisible.Controls.Add(this.rdoExitInvisible);
            this.pnlExitVisible.Controls.Add(this.rdoExitVisible);
            this.pnlExitVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlExitVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlExitVisible.Name = "pnlExitVisible";
            this.pnlExitVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlExitVisible.TabIndex = 1;
            // 
            // rdoExitInvisible
            // 
            this.rdoExitInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoExitInvisible.Name = "rdoExitInvisible";
            this.rdoExitInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoExitInvisible.TabIndex = 1;
            this.rdoExitInvisible.Text = "Invisible";
            // 
            // rdoExitVisible
            // 
            this.rdoExitVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoExitVisible.Name = "rdoExitVisible";
            this.rdoExitVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoExitVisible.TabIndex = 0;
            this.rdoExitVisible.Text = "Visible";
            // 
            // pnlExitEnabled
            // 
            this.pnlExitEnabled.Controls.Add(this.rdoExitDisabled);
            this.pnlExitEnabled.Controls.Add(this.rdoExitEnabled);
            this.pnlExitEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlExitEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlExitEnabled.Name = "pnlExitEnabled";
            this.pnlExitEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlExitEnabled.TabIndex = 0;
            // 
            // rdoExitDisabled
            // 
            this.rdoExitDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoExitDisabled.Name = "rdoExitDisabled";
            this.rdoExitDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoExitDisabled.TabIndex = 1;
            this.rdoExitDisabled.Text = "Disabled";
            // 
            // rdoExitEnabled
            // 
            this.rdoExitEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoExitEnabled.Name = "rdoExitEnabled";
            this.rdoExitEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoExitEnabled.TabIndex = 0;
            this.rdoExitEnabled.Text = "Enabled";
            // 
            // gboPrintOption
            // 
            this.gboPrintOption.Controls.Add(this.pnlPrintVisible);
            this.gboPrintOption.Controls.Add(this.pnlPrintEnabled);
            this.gboPrintOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboPrintOption.Location = new System.Drawing.Point(8, 568);
            this.gboPrintOption.Name = "gboPrintOption";
            this.gboPrintOption.Size = new System.Drawing.Size(424, 72);
            this.gboPrintOption.TabIndex = 7;
            this.gboPrintOption.TabStop = false;
            this.gboPrintOption.Text = "Print Option";
            // 
            // pnlPrintVisible
            // 
            this.pnlPrintVisible.Controls.Add(this.rdoPrintInvisible);
            this.pnlPrintVisible.Controls.Add(this.rdoPrintVisible);
            this.pnlPrintVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPrintVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlPrintVisible.Name = "pnlPrintVisible";
            this.pnlPrintVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlPrintVisible.TabIndex = 1;
            // 
            // rdoPrintInvisible
            // 
            this.rdoPrintInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoPrintInvisible.Name = "rdoPrintInvisible";
            this.rdoPrintInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoPrintInvisible.TabIndex = 1;
            this.rdoPrintInvisible.Text = "Invisible";
            // 
            // rdoPrintVisible
            // 
            this.rdoPrintVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoPrintVisible.Name = "rdoPrintVisible";
            this.rdoPrintVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoPrintVisible.TabIndex = 0;
            this.rdoPrintVisible.Text = "Visible";
            // 
            // pnlPrintEnabled
            // 
            this.pnlPrintEnabled.Controls.Add(this.rdoPrintDisabled);
            this.pnlPrintEnabled.Controls.Add(this.rdoPrintEnabled);
            this.pnlPrintEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPrintEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlPrintEnabled.Name = "pnlPrintEnabled";
            this.pnlPrintEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlPrintEnabled.TabIndex = 0;
            // 
            // rdoPrintDisabled
            // 
            this.rdoPrintDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoPrintDisabled.Name = "rdoPrintDisabled";
            this.rdoPrintDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoPrintDisabled.TabIndex = 1;
            this.rdoPrintDisabled.Text = "Disabled";
            // 
            // rdoPrintEnabled
            // 
            this.rdoPrintEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoPrintEnabled.Name = "rdoPrintEnabled";
            this.rdoPrintEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoPrintEnabled.TabIndex = 0;
            this.rdoPrintEnabled.Text = "Enabled";
            // 
            // gboRefreshOption
            // 
            this.gboRefreshOption.Controls.Add(this.pnlRefreshVisible);
            this.gboRefreshOption.Controls.Add(this.pnlRefreshEnabled);
            this.gboRefreshOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboRefreshOption.Location = new System.Drawing.Point(8, 488);
            this.gboRefreshOption.Name = "gboRefreshOption";
            this.gboRefreshOption.Size = new System.Drawing.Size(424, 72);
            this.gboRefreshOption.TabIndex = 6;
            this.gboRefreshOption.TabStop = false;
            this.gboRefreshOption.Text = "Refresh Option";
            // 
            // pnlRefreshVisible
            // 
            this.pnlRefreshVisible.Controls.Add(this.rdoRefreshInvisible);
            this.pnlRefreshVisible.Controls.Add(this.rdoRefreshVisible);
            this.pnlRefreshVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRefreshVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlRefreshVisible.Name = "pnlRefreshVisible";
            this.pnlRefreshVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlRefreshVisible.TabIndex = 1;
            // 
            // rdoRefreshInvisible
            // 
            this.rdoRefreshInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoRefreshInvisible.Name = "rdoRefreshInvisible";
            this.rdoRefreshInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoRefreshInvisible.TabIndex = 1;
            this.rdoRefreshInvisible.Text = "Invisible";
            // 
            // rdoRefreshVisible
            // 
            this.rdoRefreshVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoRefreshVisible.Name = "rdoRefreshVisible";
            this.rdoRefreshVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoRefreshVisible.TabIndex = 0;
            this.rdoRefreshVisible.Text = "Visible";
            // 
            // pnlRefreshEnabled
            // 
            this.pnlRefreshEnabled.Controls.Add(this.rdoRefreshDisabled);
            this.pnlRefreshEnabled.Controls.Add(this.rdoRefreshEnabled);
            this.pnlRefreshEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlRefreshEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlRefreshEnabled.Name = "pnlRefreshEnabled";
            this.pnlRefreshEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlRefreshEnabled.TabIndex = 0;
            // 
            // rdoRefreshDisabled
            // 
            this.rdoRefreshDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoRefreshDisabled.Name = "rdoRefreshDisabled";
            this.rdoRefreshDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoRefreshDisabled.TabIndex = 1;
            this.rdoRefreshDisabled.Text = "Disabled";
            // 
            // rdoRefreshEnabled
            // 
            this.rdoRefreshEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoRefreshEnabled.Name = "rdoRefreshEnabled";
            this.rdoRefreshEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoRefreshEnabled.TabIndex = 0;
            this.rdoRefreshEnabled.Text = "Enabled";
            // 
            // gboSearchOption
            // 
            this.gboSearchOption.Controls.Add(this.pnlSearchVisible);
            this.gboSearchOption.Controls.Add(this.pnlSearchEnabled);
            this.gboSearchOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboSearchOption.Location = new System.Drawing.Point(8, 408);
            this.gboSearchOption.Name = "gboSearchOption";
            this.gboSearchOption.Size = new System.Drawing.Size(424, 72);
            this.gboSearchOption.TabIndex = 5;
            this.gboSearchOption.TabStop = false;
            this.gboSearchOption.Text = "Search Option";
            // 
            // pnlSearchVisible
            // 
            this.pnlSearchVisible.Controls.Add(this.rdoSearchInvisible);
            this.pnlSearchVisible.Controls.Add(this.rdoSearchVisible);
            this.pnlSearchVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSearchVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlSearchVisible.Name = "pnlSearchVisible";
            this.pnlSearchVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlSearchVisible.TabIndex = 1;
            // 
            // rdoSearchInvisible
            // 
            this.rdoSearchInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoSearchInvisible.Name = "rdoSearchInvisible";
            this.rdoSearchInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoSearchInvisible.TabIndex = 1;
            this.rdoSearchInvisible.Text = "Invisible";
            // 
            // rdoSearchVisible
            // 
            this.rdoSearchVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoSearchVisible.Name = "rdoSearchVisible";
            this.rdoSearchVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoSearchVisible.TabIndex = 0;
            this.rdoSearchVisible.Text = "Visible";
            // 
            // pnlSearchEnabled
            // 
            this.pnlSearchEnabled.Controls.Add(this.rdoSearchDisabled);
            this.pnlSearchEnabled.Controls.Add(this.rdoSearchEnabled);
            this.pnlSearchEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlSearchEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlSearchEnabled.Name = "pnlSearchEnabled";
            this.pnlSearchEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlSearchEnabled.TabIndex = 0;
            // 
            // rdoSearchDisabled
            // 
            this.rdoSearchDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoSearchDisabled.Name = "rdoSearchDisabled";
            this.rdoSearchDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoSearchDisabled.TabIndex = 1;
            this.rdoSearchDisabled.Text = "Disabled";
            // 
            // rdoSearchEnabled
            // 
            this.rdoSearchEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoSearchEnabled.Name = "rdoSearchEnabled";
            this.rdoSearchEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoSearchEnabled.TabIndex = 0;
            this.rdoSearchEnabled.Text = "Enabled";
            // 
            // gboViewOption
            // 
            this.gboViewOption.Controls.Add(this.pnlViewVisible);
            this.gboViewOption.Controls.Add(this.pnlViewEnabled);
            this.gboViewOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboViewOption.Location = new System.Drawing.Point(8, 328);
            this.gboViewOption.Name = "gboViewOption";
            this.gboViewOption.Size = new System.Drawing.Size(424, 72);
            this.gboViewOption.TabIndex = 4;
            this.gboViewOption.TabStop = false;
            this.gboViewOption.Text = "View Option";
            // 
            // pnlViewVisible
            // 
            this.pnlViewVisible.Controls.Add(this.rdoViewInvisible);
            this.pnlViewVisible.Controls.Add(this.rdoViewVisible);
            this.pnlViewVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlViewVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlViewVisible.Name = "pnlViewVisible";
            this.pnlViewVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlViewVisible.TabIndex = 1;
            // 
            // rdoViewInvisible
            // 
            this.rdoViewInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoViewInvisible.Name = "rdoViewInvisible";
            this.rdoViewInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoViewInvisible.TabIndex = 2;
            this.rdoViewInvisible.Text = "Invisible";
            // 
            // rdoViewVisible
            // 
            this.rdoViewVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoViewVisible.Name = "rdoViewVisible";
            this.rdoViewVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoViewVisible.TabIndex = 1;
            this.rdoViewVisible.Text = "Visible";
            // 
            // pnlViewEnabled
            // 
            this.pnlViewEnabled.Controls.Add(this.rdoViewDisabled);
            this.pnlViewEnabled.Controls.Add(this.rdoViewEnabled);
            this.pnlViewEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlViewEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlViewEnabled.Name = "pnlViewEnabled";
            this.pnlViewEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlViewEnabled.TabIndex = 0;
            // 
            // rdoViewDisabled
            // 
            this.rdoViewDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoViewDisabled.Name = "rdoViewDisabled";
            this.rdoViewDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoViewDisabled.TabIndex = 1;
            this.rdoViewDisabled.Text = "Disabled";
            // 
            // rdoViewEnabled
            // 
            this.rdoViewEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoViewEnabled.Name = "rdoViewEnabled";
            this.rdoViewEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoViewEnabled.TabIndex = 0;
            this.rdoViewEnabled.Text = "Enabled";
            // 
            // gboDeleteOption
            // 
            this.gboDeleteOption.Controls.Add(this.pnlDeleteVisible);
            this.gboDeleteOption.Controls.Add(this.pnlDeleteEnabled);
            this.gboDeleteOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboDeleteOption.Location = new System.Drawing.Point(8, 248);
            this.gboDeleteOption.Name = "gboDeleteOption";
            this.gboDeleteOption.Size = new System.Drawing.Size(424, 72);
            this.gboDeleteOption.TabIndex = 3;
            this.gboDeleteOption.TabStop = false;
            this.gboDeleteOption.Text = "Delete Option";
            // 
            // pnlDeleteVisible
            // 
            this.pnlDeleteVisible.Controls.Add(this.rdoDeleteInvisible);
            this.pnlDeleteVisible.Controls.Add(this.rdoDeleteVisible);
            this.pnlDeleteVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDeleteVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlDeleteVisible.Name = "pnlDeleteVisible";
            this.pnlDeleteVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlDeleteVisible.TabIndex = 1;
            // 
            // rdoDeleteInvisible
            // 
            this.rdoDeleteInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoDeleteInvisible.Name = "rdoDeleteInvisible";
            this.rdoDeleteInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoDeleteInvisible.TabIndex = 1;
            this.rdoDeleteInvisible.Text = "Invisible";
            // 
            // rdoDeleteVisible
            // 
            this.rdoDeleteVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoDeleteVisible.Name = "rdoDeleteVisible";
            this.rdoDeleteVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoDeleteVisible.TabIndex = 0;
            this.rdoDeleteVisible.Text = "Visible";
            // 
            // pnlDeleteEnabled
            // 
            this.pnlDeleteEnabled.Controls.Add(this.rdoDeleteDisabled);
            this.pnlDeleteEnabled.Controls.Add(this.rdoDeleteEnabled);
            this.pnlDeleteEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlDeleteEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlDeleteEnabled.Name = "pnlDeleteEnabled";
            this.pnlDeleteEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlDeleteEnabled.TabIndex = 0;
            // 
            // rdoDeleteDisabled
            // 
            this.rdoDeleteDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoDeleteDisabled.Name = "rdoDeleteDisabled";
            this.rdoDeleteDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoDeleteDisabled.TabIndex = 1;
            this.rdoDeleteDisabled.Text = "Disabled";
            // 
            // rdoDeleteEnabled
            // 
            this.rdoDeleteEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoDeleteEnabled.Name = "rdoDeleteEnabled";
            this.rdoDeleteEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoDeleteEnabled.TabIndex = 0;
            this.rdoDeleteEnabled.Text = "Enabled";
            // 
            // gboCopyOption
            // 
            this.gboCopyOption.Controls.Add(this.pnlCopyVisible);
            this.gboCopyOption.Controls.Add(this.pnlCopyEnabled);
            this.gboCopyOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboCopyOption.Location = new System.Drawing.Point(8, 168);
            this.gboCopyOption.Name = "gboCopyOption";
            this.gboCopyOption.Size = new System.Drawing.Size(424, 72);
            this.gboCopyOption.TabIndex = 2;
            this.gboCopyOption.TabStop = false;
            this.gboCopyOption.Text = "Copy Option";
            // 
            // pnlCopyVisible
            // 
            this.pnlCopyVisible.Controls.Add(this.rdoCopyInvisible);
            this.pnlCopyVisible.Controls.Add(this.rdoCopyVisible);
            this.pnlCopyVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCopyVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlCopyVisible.Name = "pnlCopyVisible";
            this.pnlCopyVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlCopyVisible.TabIndex = 1;
            // 
            // rdoCopyInvisible
            // 
            this.rdoCopyInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoCopyInvisible.Name = "rdoCopyInvisible";
            this.rdoCopyInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoCopyInvisible.TabIndex = 1;
            this.rdoCopyInvisible.Text = "Invisible";
            // 
            // rdoCopyVisible
            // 
            this.rdoCopyVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoCopyVisible.Name = "rdoCopyVisible";
            this.rdoCopyVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoCopyVisible.TabIndex = 0;
            this.rdoCopyVisible.Text = "Visible";
            // 
            // pnlCopyEnabled
            // 
            this.pnlCopyEnabled.Controls.Add(this.rdoCopyDisabled);
            this.pnlCopyEnabled.Controls.Add(this.rdoCopyEnabled);
            this.pnlCopyEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCopyEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlCopyEnabled.Name = "pnlCopyEnabled";
            this.pnlCopyEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlCopyEnabled.TabIndex = 0;
            // 
            // rdoCopyDisabled
            // 
            this.rdoCopyDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoCopyDisabled.Name = "rdoCopyDisabled";
            this.rdoCopyDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoCopyDisabled.TabIndex = 1;
            this.rdoCopyDisabled.Text = "Disabled";
            // 
            // rdoCopyEnabled
            // 
            this.rdoCopyEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoCopyEnabled.Name = "rdoCopyEnabled";
            this.rdoCopyEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoCopyEnabled.TabIndex = 0;
            this.rdoCopyEnabled.Text = "Enabled";
            // 
            // gboEditOption
            // 
            this.gboEditOption.Controls.Add(this.pnlEditVisible);
            this.gboEditOption.Controls.Add(this.pnlEditEnabled);
            this.gboEditOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboEditOption.Location = new System.Drawing.Point(8, 88);
            this.gboEditOption.Name = "gboEditOption";
            this.gboEditOption.Size = new System.Drawing.Size(424, 72);
            this.gboEditOption.TabIndex = 1;
            this.gboEditOption.TabStop = false;
            this.gboEditOption.Text = "Edit Option";
            // 
            // pnlEditVisible
            // 
            this.pnlEditVisible.Controls.Add(this.rdoEditInvisible);
            this.pnlEditVisible.Controls.Add(this.rdoEditVisible);
            this.pnlEditVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlEditVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlEditVisible.Name = "pnlEditVisible";
            this.pnlEditVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlEditVisible.TabIndex = 1;
            // 
            // rdoEditInvisible
            // 
            this.rdoEditInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoEditInvisible.Name = "rdoEditInvisible";
            this.rdoEditInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoEditInvisible.TabIndex = 1;
            this.rdoEditInvisible.Text = "Invisible";
            // 
            // rdoEditVisible
            // 
            this.rdoEditVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoEditVisible.Name = "rdoEditVisible";
            this.rdoEditVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoEditVisible.TabIndex = 0;
            this.rdoEditVisible.Text = "Visible";
            // 
            // pnlEditEnabled
            // 
            this.pnlEditEnabled.Controls.Add(this.rdoEditDisabled);
            this.pnlEditEnabled.Controls.Add(this.rdoEditEnabled);
            this.pnlEditEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlEditEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlEditEnabled.Name = "pnlEditEnabled";
            this.pnlEditEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlEditEnabled.TabIndex = 0;
            // 
            // rdoEditDisabled
            // 
            this.rdoEditDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoEditDisabled.Name = "rdoEditDisabled";
            this.rdoEditDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoEditDisabled.TabIndex = 1;
            this.rdoEditDisabled.Text = "Disabled";
            // 
            // rdoEditEnabled
            // 
            this.rdoEditEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoEditEnabled.Name = "rdoEditEnabled";
            this.rdoEditEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoEditEnabled.TabIndex = 0;
            this.rdoEditEnabled.Text = "Enabled";
            // 
            // gboAddOption
            // 
            this.gboAddOption.Controls.Add(this.pnlAddVisible);
            this.gboAddOption.Controls.Add(this.pnlAddEnabled);
            this.gboAddOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboAddOption.Location = new System.Drawing.Point(8, 8);
            this.gboAddOption.Name = "gboAddOption";
            this.gboAddOption.Size = new System.Drawing.Size(424, 72);
            this.gboAddOption.TabIndex = 0;
            this.gboAddOption.TabStop = false;
            this.gboAddOption.Text = "Add Option";
            // 
            // pnlAddVisible
            // 
            this.pnlAddVisible.Controls.Add(this.rdoAddInvisible);
            this.pnlAddVisible.Controls.Add(this.rdoAddVisible);
            this.pnlAddVisible.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlAddVisible.Location = new System.Drawing.Point(216, 24);
            this.pnlAddVisible.Name = "pnlAddVisible";
            this.pnlAddVisible.Size = new System.Drawing.Size(200, 40);
            this.pnlAddVisible.TabIndex = 1;
            // 
            // rdoAddInvisible
            // 
            this.rdoAddInvisible.Location = new System.Drawing.Point(104, 8);
            this.rdoAddInvisible.Name = "rdoAddInvisible";
            this.rdoAddInvisible.Size = new System.Drawing.Size(88, 24);
            this.rdoAddInvisible.TabIndex = 1;
            this.rdoAddInvisible.Text = "Invisible";
            // 
            // rdoAddVisible
            // 
            this.rdoAddVisible.Location = new System.Drawing.Point(8, 8);
            this.rdoAddVisible.Name = "rdoAddVisible";
            this.rdoAddVisible.Size = new System.Drawing.Size(88, 24);
            this.rdoAddVisible.TabIndex = 0;
            this.rdoAddVisible.Text = "Visible";
            // 
            // pnlAddEnabled
            // 
            this.pnlAddEnabled.Controls.Add(this.rdoAddDisabled);
            this.pnlAddEnabled.Controls.Add(this.rdoAddEnabled);
            this.pnlAddEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlAddEnabled.Location = new System.Drawing.Point(8, 24);
            this.pnlAddEnabled.Name = "pnlAddEnabled";
            this.pnlAddEnabled.Size = new System.Drawing.Size(200, 40);
            this.pnlAddEnabled.TabIndex = 0;
            // 
            // rdoAddDisabled
            // 
            this.rdoAddDisabled.Location = new System.Drawing.Point(104, 8);
            this.rdoAddDisabled.Name = "rdoAddDisabled";
            this.rdoAddDisabled.Size = new System.Drawing.Size(88, 24);
            this.rdoAddDisabled.TabIndex = 1;
            this.rdoAddDisabled.Text = "Disabled";
            // 
            // rdoAddEnabled
            // 
            this.rdoAddEnabled.Location = new System.Drawing.Point(8, 8);
            this.rdoAddEnabled.Name = "rdoAddEnabled";
            this.rdoAddEnabled.Size = new System.Drawing.Size(88, 24);
            this.rdoAddEnabled.TabIndex = 0;
            this.rdoAddEnabled.Text = "Enabled";
            // 
            // btnOK
            // 
            this.btnOK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnOK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnOK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnOK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.IsDefaultButton = true;
            this.btnOK.Location = new System.Drawing.Point(312, 304);
            this.btnOK.Name = "btnOK";
            this.btnOK.PenWidth = 1;
            this.btnOK.ShowFocusWhenTabStop = true;
            this.btnOK.Size = new System.Drawing.Size(72, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Ok";
            this.btnOK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
            this.btnCancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
            this.btnCancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
            this.btnCancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(179)))), ((int)(((byte)(176)))), ((int)(((byte)(208)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.IsDefaultButton = false;
            this.btnCancel.Location = new System.Drawing.Point(392, 304);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.PenWidth = 1;
            this.btnCancel.ShowFocusWhenTabStop = true;
            this.btnCancel.Size = new System.Drawing.Size(72, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.btnCancel_Click);
            // 
            // frmOptionEnvisible
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(472, 343);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlOptionEnvisible);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOptionEnvisible";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Option Envisible Editor";
            this.pnlOptionEnvisible.ResumeLayout(false);
            this.gboExitOption.ResumeLayout(false);
            this.pnlExitVisible.ResumeLayout(false);
            this.pnlExitEnabled.ResumeLayout(false);
            this.gboPrintOption.ResumeLayout(false);
            this.pnlPrintVisible.ResumeLayout(false);
            this.pnlPrintEnabled.ResumeLayout(false);
            this.gboRefreshOption.ResumeLayout(false);
            this.pnlRefreshVisible.ResumeLayout(false);
            this.pnlRefreshEnabled.ResumeLayout(false);
            this.gboSearchOption.ResumeLayout(false);
            this.pnlSearchVisible.ResumeLayout(false);
            this.pnlSearchEnabled.ResumeLayout(false);
            this.gboViewOption.ResumeLayout(false);
            this.pnlViewVisible.ResumeLayout(false);
            this.pnlViewEnabled.ResumeLayout(false);
            this.gboDeleteOption.ResumeLayout(false);
            this.pnlDeleteVisible.ResumeLayout(false);
            this.pnlDeleteEnabled.ResumeLayout(false);
            this.gboCopyOption.ResumeLayout(false);
            this.pnlCopyVisible.ResumeLayout(false);
            this.pnlCopyEnabled.ResumeLayout(false);
            this.gboEditOption.ResumeLayout(false);
            this.pnlEditVisible.ResumeLayout(false);
            this.pnlEditEnabled.ResumeLayout(false);
            this.gboAddOption.ResumeLayout(false);
            this.pnlAddVisible.ResumeLayout(false);
            this.pnlAddEnabled.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region - - Property Procedure - -

        /// <summary>
        /// The single exchange point between the caller and the dialog: set it before showing the
        /// dialog, then read it after the dialog closes.
        /// </summary>
        public OptionEnvisible OptionEnvisibleObject
        {
            get
            {
                // With no object assigned, the getter returns null and leaves the radio buttons
                // untouched. Otherwise every read refreshes the object from the current radio
                // states before returning it.
                if (m_objOptEnvisible != null)
                {
                    AssignValueToOptionEnvisible();
                    return m_objOptEnvisible;
                }
                else
                    return null;
            }
            set
            {
                // A null assignment is ignored and the previously stored object stays. Once set,
                // the field cannot be cleared through this property.
                if (value != null)
                {
                    m_objOptEnvisible = value;
                    SetupDisplayContent();
                }
            }
        }

        #endregion

        #region - - For Display - -

        /// <summary>
        /// Loads each boolean flag into both buttons of its pair explicitly, rather than relying on
        /// the automatic unchecking between siblings. For example, AddOptionEnabled = false checks
        /// rdoAddDisabled and unchecks rdoAddEnabled, while AddOptionVisible = true checks
        /// rdoAddVisible and unchecks rdoAddInvisible.
        /// </summary>
        private void SetupDisplayContent()
        {
            if (m_objOptEnvisible != null)
            {
                // Add Option
                this.rdoAddDisabled.Checked = (m_objOptEnvisible.AddOptionEnabled == false);
                this.rdoAddEnabled.Checked = m_objOptEnvisible.AddOptionEnabled;
                this.rdoAddInvisible.Checked = (m_objOptEnvisible.AddOptionVisible == false);
                this.rdoAddVisible.Checked = m_objOptEnvisible.AddOptionVisible;

                // Edit Option
                this.rdoEditDisabled.Checked = (m_objOptEnvisible.EditOptionEnabled == false);
                this.rdoEditEnabled.Checked = m_objOptEnvisible.EditOptionEnabled;
                this.rdoEditInvisible.Checked = (m_objOptEnvisible.EditOptionVisible == false);
                this.rdoEditVisible.Checked = m_objOptEnvisible.EditOptionVisible;

                // Copy Option
                this.rdoCopyDisabled.Checked = (m_objOptEnvisible.CopyOptionEnabled == false);
                this.rdoCopyEnabled.Checked = m_objOptEnvisible.CopyOptionEnabled;
                this.rdoCopyInvisible.Checked = (m_objOptEnvisible.CopyOptionVisible == false);
                this.rdoCopyVisible.Checked = m_objOptEnvisible.CopyOptionVisible;

                // Delete Option
                this.rdoDeleteDisabled.Checked = (m_objOptEnvisible.DeleteOptionEnabled == false);
                this.rdoDeleteEnabled.Checked = m_objOptEnvisible.DeleteOptionEnabled;
                this.rdoDeleteInvisible.Checked = (m_objOptEnvisible.DeleteOptionVisible == false);
                this.rdoDeleteVisible.Checked = m_objOptEnvisible.DeleteOptionVisible;

                // View Option
                this.rdoViewDisabled.Checked = (m_objOptEnvisible.ViewOptionEnabled == false);
                this.rdoViewEnabled.Checked = m_objOptEnvisible.ViewOptionEnabled;
                this.rdoViewInvisible.Checked = (m_objOptEnvisible.ViewOptionVisible == false);
                this.rdoViewVisible.Checked = m_objOptEnvisible.ViewOptionVisible;

                // Search Option
                this.rdoSearchDisabled.Checked = (m_objOptEnvisible.SearchOptionEnabled == false);
                this.rdoSearchEnabled.Checked = m_objOptEnvisible.SearchOptionEnabled;
                this.rdoSearchInvisible.Checked = (m_objOptEnvisible.SearchOptionVisible == false);
                this.rdoSearchVisible.Checked = m_objOptEnvisible.SearchOptionVisible;

                // Refresh Option
                this.rdoRefreshDisabled.Checked = (m_objOptEnvisible.RefreshOptionEnabled == false);
                this.rdoRefreshEnabled.Checked = m_objOptEnvisible.RefreshOptionEnabled;
                this.rdoRefreshInvisible.Checked = (m_objOptEnvisible.RefreshOptionVisible == false);
                this.rdoRefreshVisible.Checked = m_objOptEnvisible.RefreshOptionVisible;

                // Print Option
                this.rdoPrintDisabled.Checked = (m_objOptEnvisible.PrintOptionEnabled == false);
                this.rdoPrintEnabled.Checked = m_objOptEnvisible.PrintOptionEnabled;
                this.rdoPrintInvisible.Checked = (m_objOptEnvisible.PrintOptionVisible == false);
                this.rdoPrintVisible.Checked = m_objOptEnvisible.PrintOptionVisible;

                // Exit Option
                this.rdoExitDisabled.Checked = (m_objOptEnvisible.ExitOptionEnabled == false);
                this.rdoExitEnabled.Checked = m_objOptEnvisible.ExitOptionEnabled;
                this.rdoExitInvisible.Checked = (m_objOptEnvisible.ExitOptionVisible == false);
                this.rdoExitVisible.Checked = m_objOptEnvisible.ExitOptionVisible;
            }
        }

        #endregion 

        #region - - Initial Private Function - -

        /// <summary>
        /// Resets the edited object to null so the form starts with nothing bound.
        /// </summary>
        private void InitialVar()
        {
            m_objOptEnvisible = null;
        }

        /// <summary>
        /// Reads only the Enabled and Visible button of each pair. A pair with its Disabled or
        /// Invisible button checked, or with neither checked, yields false. The nine options are
        /// independent, so the order of the assignments does not matter.
        /// </summary>
        private void AssignValueToOptionEnvisible()
        {
            if (m_objOptEnvisible != null)
            {
                // Add Option
                m_objOptEnvisible.AddOptionEnabled = this.rdoAddEnabled.Checked;
                m_objOptEnvisible.AddOptionVisible = this.rdoAddVisible.Checked;

                // Copy Option
                m_objOptEnvisible.CopyOptionEnabled = this.rdoCopyEnabled.Checked;
                m_objOptEnvisible.CopyOptionVisible = this.rdoCopyVisible.Checked;

                // Edit Option
                m_objOptEnvisible.EditOptionEnabled = this.rdoEditEnabled.Checked;
                m_objOptEnvisible.EditOptionVisible = this.rdoEditVisible.Checked;

                // Delete Option
                m_objOptEnvisible.DeleteOptionEnabled = this.rdoDeleteEnabled.Checked;
                m_objOptEnvisible.DeleteOptionVisible = this.rdoDeleteVisible.Checked;

                // View Option
                m_objOptEnvisible.ViewOptionEnabled = this.rdoViewEnabled.Checked;
                m_objOptEnvisible.ViewOptionVisible = this.rdoViewVisible.Checked;

                // Search Option
                m_objOptEnvisible.SearchOptionEnabled = this.rdoSearchEnabled.Checked;
                m_objOptEnvisible.SearchOptionVisible = this.rdoSearchVisible.Checked;

                // Refresh Option
                m_objOptEnvisible.RefreshOptionEnabled = this.rdoRefreshEnabled.Checked;
                m_objOptEnvisible.RefreshOptionVisible = this.rdoRefreshVisible.Checked;

                // Print Option
                m_objOptEnvisible.PrintOptionEnabled = this.rdoPrintEnabled.Checked;
                m_objOptEnvisible.PrintOptionVisible = this.rdoPrintVisible.Checked;

                // Exit Option
                m_objOptEnvisible.ExitOptionEnabled = this.rdoExitEnabled.Checked;
                m_objOptEnvisible.ExitOptionVisible = this.rdoExitVisible.Checked;
            }
        }

        #endregion 

        #region - - Event Procedure - -

        #region - - Button Events - -

        /// <summary>
        /// Copies the radio states into the object before setting DialogResult to OK, which closes
        /// a modal dialog. The caller therefore sees the edits even without reading the property.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            AssignValueToOptionEnvisible();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes without copying. The form's CancelButton and the Escape key reach this same
        /// handler, and the object keeps its earlier values unless the property is read afterwards.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion 

        #endregion
    }
}
