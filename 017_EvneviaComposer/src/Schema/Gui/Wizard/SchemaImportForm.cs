/*
 * Lets the user edit the import list of one XML schema in a modal dialog, working on a deep copy
 * so that Cancel leaves the caller's data untouched. The constructor wraps each import of the copy
 * in an editable object and shows it as a tree node; selecting a node puts that object in the
 * property grid, and grid edits retitle the node. Clicking OK sets a flag that the Closing handler
 * checks before it validates every node, reads each referenced file as a schema and only then
 * rewrites the caller's collection, the original schema's namespace declarations and the shared
 * ComposerConstant.newImports location map. Any failed check cancels the close so the user can
 * correct it.
 */
#region Using directives

using System;
using System.Reflection;
using System.Web;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.XPath;

using Common.ExceptionHelper;
using log4net;
using Evnevia.ComposerCommon;

#endregion

namespace Evnevia.Composer.Schema.Gui.Wizard
{
	/// <summary>
	/// Dialog for editing the imports of a schema.
	/// </summary>
	public class SchemaImportForm : System.Windows.Forms.Form
	{
		#region Components

		/// <summary>
		/// FlatButton Click handlers close the form themselves; the Cancel button also carries
		/// DialogResult.Cancel and is the form's CancelButton.
		/// </summary>
		private FlatButtonControl.FlatButton button_Cancel;
		private FlatButtonControl.FlatButton button_OK;
		private System.Windows.Forms.PropertyGrid propertyGrid1;
		private FlatButtonControl.FlatButton button_Remove;
		private FlatButtonControl.FlatButton button_Add;
		private System.Windows.Forms.TreeView treeView1;

		#endregion
		
		#region Fields

		/// <summary>
		/// Logger used only when LoadControlsCaption fails.
		/// </summary>
		private ILog iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		// use m_schema to manipulate all operation, because it is a deeply copied schema
		// after clicked OK, we use m_schema to updated the original schema. 
		// we also update global collection
		private XmlSchema m_schema;
		/// <summary>
		/// The caller's schema: the copy supplies the namespaces already declared, but new
		/// declarations are added to this instance, and its target namespace is what imports are
		/// checked against.
		/// </summary>
		private XmlSchema m_schema_ori;
		/// <summary>
		/// Set only by the OK and Cancel clicks; the Closing handler applies changes only when it
		/// is true and resets it at once, so a close cancelled by validation needs another OK
		/// click.
		/// </summary>
		private bool m_ok = false;
		/// <summary>
		/// Maps each import object to its tree node so a property-grid edit can find the node to
		/// retitle; the tree, not this table, is what the Closing handler reads.
		/// </summary>
		private Hashtable m_hash = new Hashtable();

		// use to store imports in our forms, it will pass back to original imports collection
		private SchemaImportCollection m_imports = new SchemaImportCollection();

		// use to store original SchemaImportCollection
		// if cancel, the imports collection will fall back to original collection
		private SchemaImportCollection m_original_collection = 
			new SchemaImportCollection();

		/// <summary>
		/// Passed to the caption loader so tooltips are localized along with the controls.
		/// </summary>
		private System.Windows.Forms.ToolTip tpCtl;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors & Destructor

		/// <summary>
		/// imp is the caller's collection that is cleared and refilled on OK; schema is copied and
		/// never read for its includes directly.
		/// </summary>
		public SchemaImportForm(SchemaImportCollection imp, XmlSchema schema)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Busy cursor while the copy is made and the tree is filled; restored at the end of
			// the constructor.
			this.Cursor = Cursors.AppStarting;
			m_original_collection = imp;
			m_schema_ori = schema;
			int i = 0;

			//////////////////////////////////////
			// collect all XmlSchemaImport to imports as ISchemaImport
			// set tag for treeView for ISchemaImport
			//////////////////////////////////////
			m_schema = ComposerHelper.DeepCopySchema(schema);
			for (i = 0; i < m_schema.Includes.Count; i++)
			{
				// Includes can also hold include or redefine entries; only imports are shown.
				if (m_schema.Includes[i] is XmlSchemaImport)
				{
					XmlSchemaImport temp = (XmlSchemaImport)m_schema.Includes[i];
					Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl = new Composer.Schema.Impl.SchemaImport_Impl(temp);
					// newImports maps a schema location to the full file path chosen earlier, so a
					// reopened dialog shows the same full location.
					if (ComposerConstant.newImports != null && ComposerConstant.newImports.Count > 0)
					{
						if (ComposerConstant.newImports.Contains(impl.SchemaLocation))
							impl.SchemaFullLocation = ComposerConstant.newImports[impl.SchemaLocation] as string;
					}
					m_imports.Add(impl);					
				}
			}

			// Second pass so nodes follow the order the imports had in the schema.
			for (i = 0; i < m_imports.Count; i++)
			{
				TreeNode node = new TreeNode(m_imports[i].Namespace);
				node.Tag = m_imports[i];
				treeView1.Nodes.Add(node);
				m_hash.Add(m_imports[i], node);
			}

			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer-created components (the tooltip) are disposed only on an explicit dispose,
			// not from a finalizer.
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
			// SchemaImportForm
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
			this.Name = "SchemaImportForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Schema Import Form";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SchemaImportForm_Closing);
			this.Load += new System.EventHandler(this.SchemaImportForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
		
		#region Events
		
		/// <summary>
		/// Close raises Closing, where the flag set here decides whether anything is saved.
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

		/// <summary>
		/// Creates a new import with a namespace name derived from "Namespace" and the set of
		/// namespaces currently in the tree, then selects it so the grid shows it for editing.
		/// </summary>
		private void button_Add_Click(object sender, System.EventArgs e)
		{
			Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl; 
			TreeNode node;
			Hashtable hash = new Hashtable();

			// check treeView Node first, in case user didn't click OK before entering this event
			for (int i = 0; i < treeView1.Nodes.Count; i++)
			{
				node = treeView1.Nodes[i];
				impl = ((Evnevia.Composer.Schema.Impl.SchemaImport_Impl)node.Tag);

				// Duplicate namespaces among existing nodes are skipped because Hashtable.Add
				// throws on a repeated key.
				if (!hash.Contains(impl.Namespace))
					hash.Add(impl.Namespace, "");
			}

			impl = new Evnevia.Composer.Schema.Impl.SchemaImport_Impl(
				m_schema, 
				ComposerHelper.GetSequenceName(hash, "Namespace"));

			// A new import starts with its full location equal to its location, which the file
			// check and the newImports update on OK both read.
			impl.SchemaFullLocation = impl.SchemaLocation;
			node = new TreeNode(impl.Namespace);
			node.Tag = impl;
			treeView1.Nodes.Add(node);
			m_hash.Add(impl, node);
			treeView1.SelectedNode = node;
			treeView1.Focus();
		}

		/// <summary>
		/// Removes only the tree node; the import is dropped from the caller's collection when OK
		/// rebuilds it from the tree.
		/// </summary>
		private void button_Remove_Click(object sender, System.EventArgs e)
		{
			if (treeView1.SelectedNode == null)
				return;

			treeView1.Nodes.Remove(treeView1.SelectedNode);
			treeView1.Focus();

			// After a removal the tree may move the selection to another node, which refreshes the
			// grid through AfterSelect; when nothing is left selected the grid is cleared here
			// instead.
			if (treeView1.SelectedNode == null)
				propertyGrid1.SelectedObject = null;
		}
		
		private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			propertyGrid1.SelectedObject = e.Node.Tag;
		}

		/// <summary>
		/// Namespace edits in the grid are mirrored to the node text; any other property change
		/// rewrites the same text harmlessly.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			ISchemaImport import = (ISchemaImport)propertyGrid1.SelectedObject;

			if (m_hash.Contains(import))
			{
				TreeNode node = (TreeNode)m_hash[import];
				node.Text = import.Namespace;
			}
		}

		/// <summary>
		/// Validation runs in a fixed order and stops at the first failure: empty namespace, empty
		/// or "./" location, duplicate namespace plus file name, duplicate file name, unreadable
		/// external file, then namespace overlap with the main schema. Each failure warns and sets
		/// e.Cancel so the dialog stays open.
		/// </summary>
		private void SchemaImportForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// remove blank item and put update item into master
			// remember to clean all empty entity in ComposerConstant.newImports
			if (m_ok)
			{
				m_ok = false;
				int i = 0;

				///////////////////////////
				// check duplicated namespace and schemalocation
				Hashtable h_ns_loc = new Hashtable();
				SchemaImportCollection duplicateImp = new SchemaImportCollection();

				// check duplicated file name
				Hashtable h_filename = new Hashtable();
				SchemaImportCollection duplicateFilename = new SchemaImportCollection();

				for (i = 0; i < treeView1.Nodes.Count; i++)
				{
					TreeNode node = treeView1.Nodes[i];
					Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl = (Evnevia.Composer.Schema.Impl.SchemaImport_Impl)node.Tag;
					// Nodes without an import object are skipped in this loop.
					if (impl == null)
						continue;

					// handle exception empty value
					if (impl.SchemaLocation == null)
						impl.SchemaLocation = string.Empty;

					// validate namespace value not to be empty value.
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.Namespace))
					{	//Namespace can not be empty..
						Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
						string message = "Namespace can not be empty..";
						if (app_setting != null)
						{
							message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
								app_setting.LanguageCaptionDataTable,
								app_setting.LanguageCode,
								app_setting.ApplicationName,
								"W-2547"),message);
							message = message + "\r\n\r\n" + impl.SchemaLocation;
						}
						MessageBoxComponent.MsgBox.Show(message,
							MessageBoxComponent.DialogType.Warning,
							"Validation", false,
							MessageBoxButtons.OK);

						e.Cancel = true;
						return;
					}
					// validate Schema Location value not to be empty value.
					// also check value not to be "./" 
					if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaLocation) 
					|| impl.SchemaLocation.Equals("./"))
					{	//Schema Location can not be empty..
						Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
						string message = "Schema Location can not be empty..";
						if (app_setting != null)
						{
							message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
								app_setting.LanguageCaptionDataTable,
								app_setting.LanguageCode,
								app_setting.ApplicationName,
								"W-2546"),message);
							message = message + "\r\n\r\n" + impl.Namespace;
						}
						MessageBoxComponent.MsgBox.Show(message,
							MessageBoxComponent.DialogType.Warning,
							"Validation", false,
							MessageBoxButtons.OK);

						e.Cancel = true;
						return;
					}

					// get filename..
					string filename = ComposerHelper.GetFileName(impl.SchemaLocation);
					// The key is namespace and file name joined, so "urn:a" with a location whose
					// file name is "b.xsd" gives "urn:ab.xsd"; a second node producing the same
					// key is collected as a duplicate.
					if (h_ns_loc.Contains(impl.Namespace + filename))
						duplicateImp.Add(impl);
					else
						h_ns_loc.Add(impl.Namespace + filename, impl.SchemaLocation);

					// check duplicate filename..
					if (h_filename.Contains(filename))
						duplicateFilename.Add(impl);
					else
						h_filename.Add(filename, impl.Namespace);
				}

				// Only one kind of duplicate is reported per attempt; namespace-plus-file clashes
				// win over file-name clashes.
				if (duplicateImp.Count > 0)
				{	//Found duplicated namespaces and location as following, please check..
					Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
					string message = "Found duplicated namespaces and location as following, please check..";
					if (app_setting != null)
						message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
						    app_setting.LanguageCaptionDataTable,
						    app_setting.LanguageCode,
						    app_setting.ApplicationName,
						    "E-2537"),message);
					message = message + "\r\n";

					for (i = 0; i < duplicateImp.Count; i++)
						message = message + "\r\n" + duplicateImp[i].Namespace + " " + duplicateImp[i].SchemaLocation;

					MessageBoxComponent.MsgBox.Show(message,
						MessageBoxComponent.DialogType.Warning,
						"Validation", false,
						MessageBoxButtons.OK);

					e.Cancel = true;
					return;
				}				
				else if (duplicateFilename.Count > 0)
				{	//Found duplicated file name of location as following, please check.
					Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
					string message = "Found duplicated file name of location as following, please check.";
					if (app_setting != null)
						message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
						    app_setting.LanguageCaptionDataTable,
						    app_setting.LanguageCode,
						    app_setting.ApplicationName,
						    "E-2538"),message);
					message = message + "\r\n";
					for (i = 0; i < duplicateFilename.Count; i++)
						message = message + "\r\n" + duplicateFilename[i].Namespace + " " + duplicateFilename[i].SchemaLocation;

					MessageBoxComponent.MsgBox.Show(message,
						MessageBoxComponent.DialogType.Warning,
						"Validation", false,
						MessageBoxButtons.OK);

					e.Cancel = true;
					return;
				}		
				else
				{
					// verify the external file
					// here we only use to verify a file is valid XmlSchema, we not intent to change the types
					XmlSchema sch = null;
					foreach (TreeNode node in treeView1.Nodes)
					{
						Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl = (Evnevia.Composer.Schema.Impl.SchemaImport_Impl)node.Tag;
						// Imports with no full location have no file to check and skip only this
						// file test.
						if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaFullLocation))
							continue;
						string extNS = string.Empty;
						FileStream fs = null;
						try
						{
							fs = new FileStream(impl.SchemaFullLocation, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
							XmlReaderSettings settings = new XmlReaderSettings();
							// DTDs are parsed but, with no resolver, external references in the
							// file are not fetched.
							settings.DtdProcessing = DtdProcessing.Parse;
							settings.XmlResolver = null;
							// XmlSchema.Read with a null handler throws on schema errors, which
							// the catch below reports the same way as a missing or unreadable
							// file.
							sch = XmlSchema.Read(XmlReader.Create(fs, settings), null);
							if (sch != null)
								extNS = Common.DetermineValueHelper.NullVal.IfNullStringVal(sch.TargetNamespace, string.Empty);
							else
							{
								MessageBoxComponent.MsgBox.Show(Evnevia.Resources.ResourceHelper.GetMessage("E-2524"),
									MessageBoxComponent.DialogType.Error,
									"Error", false,
									MessageBoxButtons.OK);

								e.Cancel = true;
								return;
								
							}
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
							// The stream is closed on every path, including the early returns.
							if (fs != null)
								fs.Close();
						}

						string ns = Common.DetermineValueHelper.NullVal.IfNullStringVal(m_schema_ori.TargetNamespace, string.Empty);
						// IndexOf is a substring test: main target "urn:a" rejects an external
						// target "urn:a:ext". The empty-string check is needed because IndexOf of
						// an empty string returns 0 and would reject every file.
						int pos = extNS.IndexOf(ns);
						if (pos != -1 && ns != string.Empty)
						{	//Imported namespace should not contain targetNamespace..
							Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
							string message = "Imported namespace should not contain targetNamespace..";
							if (app_setting != null)
							{
								message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
									app_setting.LanguageCaptionDataTable,
									app_setting.LanguageCode,
									app_setting.ApplicationName,
									"E-2544"),message);
								message = message + "\r\n\r\n" + extNS;
							}
							MessageBoxComponent.MsgBox.Show(message,
								MessageBoxComponent.DialogType.Warning,
								"Validation", false,
								MessageBoxButtons.OK);


							e.Cancel = true;
							return;
						}
					}

					string mainNS = 
						Common.DetermineValueHelper.NullVal.IfNullStringVal(m_schema_ori.TargetNamespace, string.Empty);
					// The same substring test applied to the namespaces typed for the imports, one
					// per distinct file name, in case a file's own target namespace passed.
					foreach (string item in h_filename.Values)
					{
						if (item == null)
							continue;
						int pos = item.IndexOf(mainNS);
						if (pos >= 0 && !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mainNS))
						{	//Imported namespace should not contain targetNamespace..
							Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();
							string message = "Imported namespace should not contain targetNamespace..";
							if (app_setting != null)
							{
								message = Common.DetermineValueHelper.NullVal.IfNullStringVal(LanguageCaptionHelper.LanguageCaptionTool.GetLangTextMSG(
									app_setting.LanguageCaptionDataTable,
									app_setting.LanguageCode,
									app_setting.ApplicationName,
									"E-2544"),message);
								message = message + "\r\n\r\n" + item;
							}
							MessageBoxComponent.MsgBox.Show(message,
								MessageBoxComponent.DialogType.Warning,
								"Validation", false,
								MessageBoxButtons.OK);

							e.Cancel = true;
							return;
						}
					}

					/////////////////////////////////////
					// main code goes here
					/////////////////////////////////////
					Hashtable ns_hash = new Hashtable();
					// ns_hash maps namespace to prefix and q_hash maps prefix to namespace, both
					// seeded from the copy's declarations so new prefixes do not reuse an existing
					// one.
					Hashtable q_hash = new Hashtable();

					// With no imports left there are no declarations to add, so the copy's
					// namespaces are not read.
					if (treeView1.Nodes.Count > 0)
					{
						XmlQualifiedName[] namespacelist = 
							((XmlSchemaObject)m_schema).Namespaces.ToArray();
						for (i = 0; i < namespacelist.Length; i++)
						{
							if (!ns_hash.Contains(namespacelist[i].Namespace))
								ns_hash.Add(namespacelist[i].Namespace, namespacelist[i].Name);
							q_hash.Add(namespacelist[i].Name, namespacelist[i].Namespace);
						}
					}

					// update original SchemaImportCollection
					// not only the import lines but also including namespaces
					m_original_collection.Clear();
					for (i = 0; i < treeView1.Nodes.Count; i++)
					{
						// update original collection
						TreeNode node = treeView1.Nodes[i];
						m_original_collection.Add((ISchemaImport)node.Tag);

						// update namespaces that all imports can be refertable by xsi:schemaLocation
						Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl = 
							(Evnevia.Composer.Schema.Impl.SchemaImport_Impl)node.Tag;
						
						// Imports whose namespace has no declaration get one under a prefix
						// derived from "q", recorded in both tables so later nodes in this loop
						// reuse it.
						if (!ns_hash.Contains(impl.Namespace))
						{
							string seq_name = ComposerHelper.GetSequenceName(q_hash, "q");
							((XmlSchemaObject)m_schema_ori).Namespaces.Add(seq_name, impl.Namespace);
							q_hash.Add(seq_name, impl.Namespace);
							ns_hash.Add(impl.Namespace, seq_name);
						}
					}

					try
					{
						// If this or the newImports update throws, the catch runs and the dialog
						// still closes, with the caller's collection already rebuilt.
						m_original_collection.FinishCollectionUpdate();

						// put in external files
						for (i = 0; i < treeView1.Nodes.Count; i++)
						{
							TreeNode node = treeView1.Nodes[i];
							Evnevia.Composer.Schema.Impl.SchemaImport_Impl impl = 
								(Evnevia.Composer.Schema.Impl.SchemaImport_Impl)node.Tag;

							// Relative "./" full locations and empty ones are not recorded in the
							// shared map.
							if (Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(impl.SchemaFullLocation) 
								|| impl.SchemaFullLocation.StartsWith("./"))
								continue;

							// Remove-then-add replaces an existing entry, because Hashtable.Add
							// throws on an existing key.
							if (ComposerConstant.newImports.Contains(impl.SchemaLocation))
								ComposerConstant.newImports.Remove(impl.SchemaLocation);

							ComposerConstant.newImports.Add(
								impl.SchemaLocation, impl.SchemaFullLocation);
						}
						
						// Keys are copied to an array first because removing from a Hashtable
						// while enumerating its Keys invalidates the enumerator.
						string[] keys = new string[ComposerConstant.newImports.Count];
						ComposerConstant.newImports.Keys.CopyTo(keys, 0);

						// remove entries in newImports that are no longer imported
						foreach (string key in keys)
						{
							// An entry survives only if its file name matches the file name of
							// some current import.
							if (!h_filename.Contains(ComposerHelper.GetFileName(key)))
								ComposerConstant.newImports.Remove(key);
						}
					}
					catch (Exception ex)
					{

						// m_imports is rebuilt from the caller's collection so the two hold the
						// same objects after the failure is shown.
						m_imports.Clear();
						for (i = 0; i < m_original_collection.Count; i++)
							m_imports.Add(m_original_collection[i]);
						m_imports.FinishCollectionUpdate();

						// show error message here
						MessageBoxComponent.MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
							MessageBoxComponent.DialogType.Error,
							"Error", false,
							MessageBoxButtons.OK);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Captions are applied on Load, after the constructor has filled the tree.
		/// </summary>
		private void SchemaImportForm_Load(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.AppStarting;

			LoadControlsCaption();

			this.Cursor = Cursors.Default;
		}

		#region LoadControlsCaption
		/// <summary>
		/// Function : LoadControlsCaption
		/// Description: 將控制項的Caption對應到相應的語系上
		/// </summary>
		private void LoadControlsCaption()
		{
			try
			{
				// If GetInstance returns null, the dereference below throws and is logged like any
				// other failure, leaving the designer captions in place.
				Evnevia.AppSettingConfiguration.AppConfigSetting app_setting = Evnevia.AppSettingConfiguration.AppConfigSetting.GetInstance();

				LoadControlLanguageCaption.LoadLanguageCaption load_CLC
					= new LoadControlLanguageCaption.LoadLanguageCaption();

				//根據Form ID,置換Form及其Control的Caption為相應的語系文字
				load_CLC.LoadControlResourceText(
					   app_setting.LanguageCaptionDataTable,
					   app_setting.LanguageCode,
					   this,
					   tpCtl,
					   app_setting.LanguageCaptionFile);
										
				// A failure anywhere in caption loading is only logged; the form still opens with
				// its default texts.
				load_CLC = null;
			}
			catch (Exception ex)
			{
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ex, MethodBase.GetCurrentMethod().Name);
			}
		}
		#endregion
	}
}
