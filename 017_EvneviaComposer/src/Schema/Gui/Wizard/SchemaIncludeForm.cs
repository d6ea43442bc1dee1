/*
 * Dialog that edits the xs:include entries of a schema using a tree and a property grid. The
 * constructor wraps each include of a deep copy of the schema in SchemaInclude_Impl, one tree node
 * each, and restores full paths from the shared ComposerConstant.newIncludes map. m_hash maps each
 * wrapper to its node, so edits in the grid relabel the node. Add and Remove change only the tree.
 * On closing after OK the entries are validated, then the caller's collection is refilled from the
 * tree, newIncludes is brought in line with it, and FinishCollectionUpdate is called.
 */
#region Using directives

using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Schema;

using log4net;

#endregion

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Dialog for editing the includes of a schema, the counterpart of SchemaImportForm for
	/// xs:include entries (which carry a location but no namespace).
	/// </summary>
	public class SchemaIncludeForm : System.Windows.Forms.Form
	{
		#region Components

		private FlatButtonControl.FlatButton button_Cancel;
		private FlatButtonControl.FlatButton button_OK;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private FlatButtonControl.FlatButton button_Remove;
		private FlatButtonControl.FlatButton button_Add;
		private System.Windows.Forms.TreeView treeView1;

		#endregion
		
		#region Fields

		/// <summary>
		/// Logger for this class; only LoadControlsCaption writes to it.
		/// </summary>
		private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		// the form works on a deep copy of the schema; the original include collection is
		// refilled from the tree only when OK passes the checks
		private XmlSchema m_schema;
		/// <summary>
		/// Set only by the OK button and read once in the Closing handler.
		/// </summary>
		private bool m_ok = false;
		/// <summary>
		/// Maps each SchemaInclude_Impl to its tree node; filled in the constructor and by Add.
		/// </summary>
		private Hashtable m_hash = new Hashtable();

		/// <summary>
		/// The caller's collection, cleared and refilled only when OK passes every check.
		/// </summary>
		private SchemaIncludeCollection m_original_collection = null;

		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors & Destructor

		public SchemaIncludeForm(SchemaIncludeCollection inc, XmlSchema schema)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_original_collection = inc;

			m_schema = ComposerHelper.DeepCopySchema(schema);
			// Only XmlSchemaInclude items get a node; other entries of Includes are left out.
			for (int i = 0; i < m_schema.Includes.Count; i++)
			{
				if (m_schema.Includes[i] is XmlSchemaInclude)
				{
					Evnevia.Composer.Schema.Impl.SchemaInclude_Impl impl = new Evnevia.Composer.Schema.Impl.SchemaInclude_Impl((XmlSchemaInclude)m_schema.Includes[i]);
					// Full paths of includes added earlier are restored from the shared map, keyed
					// by their schemaLocation.
					if (ComposerConstant.newIncludes != null && ComposerConstant.newIncludes.Contains(impl.SchemaLocation))
						impl.SchemaFullLocation = ComposerConstant.newIncludes[impl.SchemaLocation] as string;

					TreeNode node = new TreeNode(impl.SchemaLocation);
					node.Tag = impl;
					treeView1.Nodes.Add(node);
					m_hash.Add(impl, node);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.button_Cancel = new FlatButtonControl.FlatButton();
			this.button_OK = new FlatButtonControl.FlatButton();
			this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
			this.button_Remove = new FlatButtonControl.FlatButton();
			this.button_Add = new FlatButtonControl.FlatButton();
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.tpCtl = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Cancel.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Cancel.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Cancel.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.button_Cancel.IsDefaultButton = false;
			this.button_Cancel.Location = new System.Drawing.Point(392, 290);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.PenWidth = 1;
			this.button_Cancel.ShowFocusWhenTabStop = true;
			this.button_Cancel.Size = new System.Drawing.Size(80, 32);
			this.button_Cancel.TabIndex = 18;
			this.button_Cancel.Text = "&Cancel";
			this.button_Cancel.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_OK.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_OK.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_OK.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			// None: Click marks the choice and then closes the form; under Mono a DialogResult closes a
			// modal form at once, before Click has run.
			this.button_OK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_OK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.button_OK.IsDefaultButton = true;
			this.button_OK.Location = new System.Drawing.Point(304, 290);
			this.button_OK.Name = "button_OK";
			this.button_OK.PenWidth = 3;
			this.button_OK.ShowFocusWhenTabStop = true;
			this.button_OK.Size = new System.Drawing.Size(80, 32);
			this.button_OK.TabIndex = 17;
			this.button_OK.Text = "&Ok";
			this.button_OK.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_OK_Click);
			// 
			// propertyGrid1
			// 
			this.propertyGrid1.CommandsVisibleIfAvailable = true;
			this.propertyGrid1.LargeButtons = false;
			this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid1.Location = new System.Drawing.Point(208, 21);
			this.propertyGrid1.Name = "propertyGrid1";
			this.propertyGrid1.Size = new System.Drawing.Size(264, 263);
			this.propertyGrid1.TabIndex = 16;
			this.propertyGrid1.Text = "propertyGrid1";
			this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
			// 
			// button_Remove
			// 
			this.button_Remove.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Remove.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Remove.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Remove.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Remove.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Remove.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.button_Remove.IsDefaultButton = false;
			this.button_Remove.Location = new System.Drawing.Point(112, 263);
			this.button_Remove.Name = "button_Remove";
			this.button_Remove.PenWidth = 1;
			this.button_Remove.ShowFocusWhenTabStop = true;
			this.button_Remove.Size = new System.Drawing.Size(80, 32);
			this.button_Remove.TabIndex = 15;
			this.button_Remove.Text = "&Remove";
			this.button_Remove.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Remove_Click);
			// 
			// button_Add
			// 
			this.button_Add.BackColorDown = System.Drawing.SystemColors.InactiveCaption;
			this.button_Add.BackColorFocus = System.Drawing.SystemColors.InactiveCaptionText;
			this.button_Add.BorderColorFocus = System.Drawing.SystemColors.Highlight;
			this.button_Add.DefaultAcceptButtonBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(179)), ((System.Byte)(176)), ((System.Byte)(208)));
			this.button_Add.DialogResult = System.Windows.Forms.DialogResult.None;
			this.button_Add.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.button_Add.IsDefaultButton = false;
			this.button_Add.Location = new System.Drawing.Point(16, 263);
			this.button_Add.Name = "button_Add";
			this.button_Add.PenWidth = 1;
			this.button_Add.ShowFocusWhenTabStop = true;
			this.button_Add.Size = new System.Drawing.Size(80, 32);
			this.button_Add.TabIndex = 14;
			this.button_Add.Text = "&Add";
			this.button_Add.Click += new FlatButtonControl.FlatButton.ClickEventHandler(this.button_Add_Click);
			// 
			// treeView1
			// 
			this.treeView1.ImageIndex = -1;
			this.treeView1.Location = new System.Drawing.Point(16, 21);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = -1;
			this.treeView1.Size = new System.Drawing.Size(176, 229);
			this.treeView1.TabIndex = 13;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
			// 
			// SchemaIncludeForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(488, 331);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.propertyGrid1);
			this.Controls.Add(this.button_Remove);
			this.Controls.Add(this.button_Add);
			this.Controls.Add(this.treeView1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SchemaIncludeForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Include Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaIncludeForm_Closing);
			this.Load += new System.EventHandler(this.SchemaIncludeForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Events
		
		/// <summary>
		/// Close raises Closing, where m_ok decides whether the entries are checked and saved.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			m_ok = true;
			this.Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			m_ok = false;
			this.Close();
		}

		private void button_Add_Click(object sender, System.EventArgs e)
		{
			// The set of current node texts, each added once because Hashtable.Add throws on a
			// repeated key, is passed with the LOCATION base to GetSequenceName to name the new
			// include's location.
			Hashtable hash = new Hashtable();
			foreach (TreeNode n in treeView1.Nodes)
				if (!hash.Contains(n.Text))
					hash.Add(n.Text, "");

			// The new wrapper is built over the working copy m_schema and selected at once, so the
			// grid shows it ready for editing.
			Evnevia.Composer.Schema.Impl.SchemaInclude_Impl impl = new Evnevia.Composer.Schema.Impl.SchemaInclude_Impl(
				m_schema, 
				ComposerHelper.GetSequenceName(hash, ComposerConstant.LOCATION));

			TreeNode node = new TreeNode(impl.SchemaLocation);
			node.Tag = impl;
			treeView1.Nodes.Add(node);
			m_hash.Add(impl, node);
			treeView1.SelectedNode = node;
			treeView1.Focus();
		}

		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			// Without a selection there is nothing to remove.
			if (treeView1.SelectedNode == null)
				return;

			treeView1.Nodes.Remove(treeView1.SelectedNode);
			treeView1.Focus();

			// After removal the tree may select another node, whose AfterSelect updates the grid;
			// the grid is emptied only when nothing is selected.
			if (treeView1.SelectedNode == null)
				propertyGrid1.SelectedObject = null;
		}
		
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			propertyGrid1.SelectedObject = e.Node.Tag;
		}

		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The grid only ever holds node tags, so the cast holds; the node label follows the
			// edited SchemaLocation.
			ISchemaInclude include = (ISchemaInclude)propertyGrid1.SelectedObject;

			if (m_hash.Contains(include))
			{
				TreeNode node = (TreeNode)m_hash[include];
				node.Text = include.SchemaLocation;
			}
		}

		/// <summary>
		/// Runs on every close; only after OK are the entries checked (a location is given, no
		/// file name twice, each chosen file reads as a schema) and written back. A failed check
		/// shows its message and keeps the dialog open.
		/// </summary>
		private void SchemaIncludeForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (!m_ok)
				return;
			// Cleared before checking, so after a failed check a later close, such as from the
			// title bar, skips the checks and leaves the caller's collection untouched.
			m_ok = false;

			Hashtable h_filename = new Hashtable();
			string duplicates = string.Empty;

			foreach (TreeNode node in treeView1.Nodes)
			{
				Evnevia.Composer.Schema.Impl.SchemaInclude_Impl impl = (Evnevia.Composer.Schema.Impl.SchemaInclude_Impl)node.Tag;

				// A location equal to the bare current-path prefix also counts as empty.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaLocation) 
					|| impl.SchemaLocation.Equals(ComposerConstant.CURRENT_PATH_PREFIX))
				{	//Schema Location can not be empty..
					ShowWarning("W-2546", "Schema Location can not be empty..");
					e.Cancel = true;
					return;
				}

				// Duplicates are judged by file name: when three nodes share one, the second and
				// third locations are each appended on a new line to the list shown.
				string filename = ComposerHelper.GetFileName(impl.SchemaLocation);
				if (h_filename.Contains(filename))
					duplicates = duplicates + "\r\n" + impl.SchemaLocation;
				else
					h_filename.Add(filename, impl.SchemaLocation);
			}

			if (duplicates.Length > 0)
			{	//Found duplicated file name of location as following, please check.
				ShowWarning("E-2538", ComposerConstant.FOUND_DUPLICATED_LOCATION, duplicates);
				e.Cancel = true;
				return;
			}

			// here we only verify that each chosen file is a valid XmlSchema
			foreach (TreeNode node in treeView1.Nodes)
			{
				Evnevia.Composer.Schema.Impl.SchemaInclude_Impl impl = (Evnevia.Composer.Schema.Impl.SchemaInclude_Impl)node.Tag;
				// Entries without a full path have no file to check and are skipped.
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaFullLocation))
					continue;

				FileStream fs = null;
				try
				{
					fs = new FileStream(impl.SchemaFullLocation, FileMode.Open, FileAccess.Read);
					XmlReaderSettings settings = new XmlReaderSettings();
					// The file is parsed as a schema with DTD parsing on and no resolver, so
					// external references are not fetched; any exception cancels the close with an
					// error message.
					settings.DtdProcessing = DtdProcessing.Parse;
					settings.XmlResolver = null;
					XmlSchema.Read(XmlReader.Create(fs, settings), null);
				}
				catch
				{
					MessageBoxComponent.MsgBox.Show(Evnevia.Resources.ResourceHelper.GetMessage("E-2524"),
						MessageBoxComponent.DialogType.Error,
						"Error", false,
						MessageBoxButtons.OK);

					e.Cancel = true;
					return;
				}
				finally
				{
					// The stream is closed whether or not the read succeeded.
					if (fs != null)
						fs.Close();
				}
			}

			// All checks have passed at this point, so the caller's collection is replaced by the
			// tree's entries in tree order.
			m_original_collection.Clear();
			foreach (TreeNode node in treeView1.Nodes)
			{
				Evnevia.Composer.Schema.Impl.SchemaInclude_Impl impl = (Evnevia.Composer.Schema.Impl.SchemaInclude_Impl)node.Tag;
				m_original_collection.Add(impl);

				// put in external files, so the save copies them beside the schema
				if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaFullLocation) 
					|| impl.SchemaFullLocation.StartsWith(ComposerConstant.CURRENT_PATH_PREFIX))
					continue;
				// An existing key is removed first so the full path is replaced rather than Add
				// throwing.
				if (ComposerConstant.newIncludes.Contains(impl.SchemaLocation))
					ComposerConstant.newIncludes.Remove(impl.SchemaLocation);
				ComposerConstant.newIncludes.Add(impl.SchemaLocation, impl.SchemaFullLocation);
			}

			// remove entries in newIncludes that are no longer included
			string[] keys = new string[ComposerConstant.newIncludes.Count];
			// Keys are copied to an array first, because removing from a Hashtable while
			// enumerating its keys throws.
			ComposerConstant.newIncludes.Keys.CopyTo(keys, 0);
			foreach (string key in keys)
			{
				// A key stays only if its file name matches one of the tree's entries.
				if (!h_filename.Contains(ComposerHelper.GetFileName(key)))
					ComposerConstant.newIncludes.Remove(key);
			}

			try
			{
				// A failure here is reported but does not cancel the close.
				m_original_collection.FinishCollectionUpdate();
			}
			catch (Exception ex)
			{
				MessageBoxComponent.MsgBox.Show(Common.ExceptionHelper.ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
					MessageBoxComponent.DialogType.Error,
					"Error", false,
					MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Shows the message of the given id in the current language (the English text when there
		/// is none), followed by the detail.
		/// </summary>
		private void ShowWarning(string messageId, string message)
		{
			ShowWarning(messageId, message, string.Empty);
		}

		private void ShowWarning(string messageId, string message, string detail)
		{
			Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
			// Without the settings instance the given text is used unchanged; the detail follows
			// directly, and for duplicates it starts each location on a new line.
			if (app_setting != null)
				message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
					app_setting.LanguageCaptionDataTable,
					app_setting.LanguageCode,
					app_setting.ApplicationName,
					messageId), message);

			MessageBoxComponent.MsgBox.Show(message + detail,
				MessageBoxComponent.DialogType.Warning,
				"Validation", false,
				MessageBoxButtons.OK);
		}

		#endregion

		private void SchemaIncludeForm_Load(object sender, System.EventArgs e)
		{
			LoadControlsCaption();
		}

		#region LoadControlsCaption
		/// <summary>
		/// Puts the captions of the current language on the form; a failure is only logged.
		/// </summary>
		private void LoadControlsCaption()
		{
			try
			{
				Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();

				LoadControlLanguageCaption.LoadLanguageCaption load_CLC
					= new LoadControlLanguageCaption.LoadLanguageCaption();

				load_CLC.LoadControlResourceText(
					   app_setting.LanguageCaptionDataTable,
					   app_setting.LanguageCode,
					   this,
					   tpCtl,
					   app_setting.LanguageCaptionFile);
										
				load_CLC = null;
			}
			catch (Exception ex)
			{
				// The failure is logged with this method's name, and the form keeps its designer
				// captions.
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion
	}
}
