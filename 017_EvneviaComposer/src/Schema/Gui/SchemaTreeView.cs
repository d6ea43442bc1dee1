/*
 * Shows an XML schema as an editable tree and loads, creates, checks and saves it. A schema is
 * read from a file, stream or text reader, or a new one is created that imports cct.xsd. It is
 * compiled through SchemaCommon and the nodes are rebuilt in the categorized or sequential layout.
 * Selection, key presses and drops of simple or complex type nodes onto element nodes are passed
 * to the node objects, which can ask for a rebuild through OnFinishSchemaUpdate. The file also
 * holds a serializable tree node that carries a qualified name and a rich text box that colors XML
 * tags.
 */
using System;
using log4net;
using System.IO;
using System.Xml;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Collections;
using System.Runtime.Serialization;
using Common.DetermineValueHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.ObjectHelper;
using Evnevia.Composer.Schema.Impl;
using Evnevia.Composer.Schema.Gui.Wizard;
using Evnevia.Composer.Configuration;
using Evnevia.Resources;
using Evnevia.AppSettingConfiguration;
using EvneviaDisclaimer;
using Evnevia.Conversion;
using LanguageCaptionHelper;
using MessageBoxComponent;
using Evnevia.Data;
using System.Data;
using LoadControlLanguageCaption;

namespace Evnevia.Composer.Schema.Gui
{
	public class SchemaTreeView : TreeView
	{
		//Constants
		private const string TempFolderEnv = "TEMP";


		/// <summary>
		/// Path used by the parameterless Save; null means the schema has no file yet, so Save()
		/// returns false.
		/// </summary>
		private string				m_opened_file			= null;
		private XmlSchema			m_schema				= null;

		/// <summary>
		/// Roots exposed through ElementRoot, ComplexTypeRoot and SimpleTypeRoot; each rebuild
		/// replaces them. In the sequential layout all three point to the single schema root, and
		/// in the categorized layout the simple-types root stays null.
		/// </summary>
		private TreeNode			m_elements_root			= null;
		private TreeNode			m_complex_types_root	= null;
		private TreeNode			m_simple_types_root		= null;

		private int					m_default_icon_index	= 0;
		private int					m_element_icon_index	= 0;
		private int					m_complex_type_icon_index = 0;
		private int					m_simple_type_icon_index = 0;
		/// <summary>
		/// Set only by New and passed to BuildSchemaRoot on every rebuild afterwards.
		/// </summary>
		private bool				m_is_new				= false;

		private SchemaTreeViewStyle	m_view_style			= SchemaTreeViewStyle.Categorized;


		/// <summary>
		/// Effect chosen in item_drag: Copy for simple or complex type nodes and None for any other
		/// node; drag_enter and drag_over read it.
		/// </summary>
		private DragDropEffects		m_current_effect		= 0;
		/// <summary>
		/// Node being dragged, read by drag_drop to decide which type to attach to the target
		/// element.
		/// </summary>
		private TreeNode			m_drag_node				= null;
		private Timer				m_drag_timer			= new Timer();


		public SchemaTreeView()
		{
			AllowDrop = true;
			// This is the 200 ms scroll interval used by drag_timer_tick while a drag is in
			// progress. The timer is switched on in item_drag and drag_enter and switched off in
			// drag_drop and when DoDragDrop returns in item_drag.
			m_drag_timer.Interval = 200;
			configurate_events();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				m_drag_timer.Dispose();
			base.Dispose(disposing);
		}

		private void configurate_events()
		{

			MouseUp += new MouseEventHandler(mouse_click);

			AfterSelect += new TreeViewEventHandler(item_selected);
			KeyDown += new KeyEventHandler(key_down);
			ItemDrag += new ItemDragEventHandler(item_drag);
			DragEnter += new DragEventHandler(drag_enter);
			DragDrop += new DragEventHandler(drag_drop);
			DragOver += new DragEventHandler(drag_over);
			BeforeSelect += new TreeViewCancelEventHandler(item_before_selected);
			Leave += new EventHandler(leave);

			m_drag_timer.Tick += new EventHandler(drag_timer_tick);
		}

		//Re-Validate After any change

		public bool ValidateUpdatedSchema()
		{
			// Compiles the shared schema through SchemaCommon, then rebuilds every node in the
			// current layout. Selecting the first root afterwards raises AfterSelect, so
			// item_selected runs on the new root.
			bool boolReturn = SchemaCommon.SchemaCompileAndCollection(ref m_schema, false);
			
			ChangeViewStyle(ViewStyle);
			SelectedNode = Nodes[0];
			
			return boolReturn;
		}


		private void FinishSchemaUpdate()
		{
			ValidateUpdatedSchema();
		}


		/// <summary>
		/// Build the schema view from a schema file
		/// </summary>
		public void Build(string schema_file)
		{
			
			FileStream reader = null;
			try
			{
				// Opened read-only with shared read, so other readers of the same file are not
				// blocked while it is parsed.
				reader = new FileStream(schema_file, FileMode.Open, FileAccess.Read, FileShare.Read);
				m_schema = XmlSchema.Read(reader, null);
				reader.Close();

				//Get a list of included XSD/SCH
				ComposerHelper.GetAllIncludedXsdInfo(schema_file, ref ComposerConstant.newImports, ref ComposerConstant.newIncludes);

				// The import and include tables are static and shared, and they are filled before
				// validation. A later save with validation copies every file listed there next to
				// the saved schema.
				if (!ValidateUpdatedSchema())
				{
                    AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
					string Message								= "Validate failed.";

                    if (appConfigSetting != null)
                        Message = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, "W-2548").IfNullStringVal(Message);

                    MsgBox.Show(Message, DialogType.Information, "Validation", false);
				}

				// Reached even when validation fails, so an invalid schema still keeps its path.
				// If an exception is thrown, the previous path is kept.
				m_opened_file = schema_file;
			}
			catch(Exception ex)
			{
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex),
					DialogType.Error, "Error");
			}
			finally
			{
				if( reader != null )
					reader.Close();
			}
		}

		
		//Build schema view in Windows.Forms manner with build-in schema xml parser

		/// <summary>
		/// Create a empty schema xml
		/// </summary>
		public void New()
		{
			m_schema							= new XmlSchema();
			m_is_new							= true;
            CAppConfiguration appConfig = ComposerConfigHelper.GetAppConfiguration();
			m_schema.TargetNamespace			= "http://www." + appConfig.CAgentCode.Trim() + ".com";
			m_schema.AttributeFormDefault		= XmlSchemaForm.Unqualified;
			m_schema.ElementFormDefault			= XmlSchemaForm.Qualified;


			string cctXsdFileName				= string.Empty;
            // Searches the configured schema root's WDD folder for cct.xsd and writes the path
            // found into cctXsdFileName.
            ComposerHelper.SearchFirstFile(ref cctXsdFileName, appConfig.CSchemaRootFolder + "\\" + "WDD", "cct.xsd", true);
			FileStream reader					= null;
			try
			{
				reader							= new FileStream(cctXsdFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				XmlSchema cctSchema				= new XmlSchema();
				cctSchema						= XmlSchema.Read(reader, null);
				string cctNamespaceUri			= string.Empty;
				XmlQualifiedName[] qname_ary	= ((XmlSchemaObject)cctSchema).Namespaces.ToArray();
				
				// Takes the namespace bound to the prefix "cct", compared without case. If no such
				// prefix is declared, the import gets an empty namespace.
				foreach(XmlQualifiedName tmpName in qname_ary)
					if (tmpName.Name.ToLower().Equals("cct")) cctNamespaceUri = tmpName.Namespace;			//get cct Namespace Name


				// Registered under the relative key "./cct.xsd", which is also the SchemaLocation
				// written into the import, so the save path can copy the real file beside the
				// saved schema.
				if (!ComposerConstant.newImports.Contains("./cct.xsd")) ComposerConstant.newImports.Add("./cct.xsd", cctXsdFileName);
				//Add import information
				XmlSchemaImport import				= new XmlSchemaImport();
				import.Namespace					= cctNamespaceUri;
				import.SchemaLocation				= "./cct.xsd";
				import.Schema						= cctSchema;

				// Declares the prefix "cct" and makes the target namespace the default, so names
				// written later resolve against both.
				m_schema.Includes.Add(import);
				((XmlSchemaObject)m_schema).Namespaces.Add("cct", cctNamespaceUri);
				((XmlSchemaObject)m_schema).Namespaces.Add(string.Empty, m_schema.TargetNamespace);

				// Compiled with a handler from SchemaCommon, which is then cleared and given one
				// entry with a null key and empty strings.
				m_schema.Compile(SchemaCommon.getValidationEventHandlerDoNothing());			//Validate And Collection any exception


				SchemaCommon.ValidationExceptionCollection.Clear();
				SchemaCommon.ValidationExceptionCollection.Add(null, string.Empty, string.Empty);
			}
			catch(Exception ex)
			{
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), DialogType.Error, "Error");
			}
			finally
			{
				if( reader != null )
					reader.Close();
			}
			// Runs even if reading cct.xsd failed, so the tree always shows the new schema,
			// possibly without the import.
			Build_Categorized();
            m_opened_file = null;
		}


		/// <summary>
		/// Build treeview from a input stream
		/// </summary>
		public void Build(Stream reader)
		{
			try
			{
				// The stream is closed in the finally block whether reading succeeds or fails, so
				// the caller must not use it afterwards.
				m_schema = XmlSchema.Read(reader, null);
				ValidateUpdatedSchema();
				// ValidateUpdatedSchema has already rebuilt the tree in the current style; this
				// call builds the categorized layout again whatever ViewStyle says. No file path
				// is recorded, so Save() still depends on any earlier path.
				Build_Categorized();
			} 
			catch(Exception e)
			{
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(e), 
					DialogType.Error, "Error");
			}
			finally
			{
 				if( reader != null )
					reader.Close();
			}
		}

		/// <summary>
		/// Build the treeview from a textreader
		/// </summary>
		public void Build(TextReader reader)
		{
			try
			{
				// The reader is always closed in the finally block, the same as the Stream
				// overload.
				m_schema		= XmlSchema.Read(reader, null);

				ValidateUpdatedSchema();
				Build_Categorized();
			} 
			catch(Exception e)
			{
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(e),
					DialogType.Error, "Error");
			}
			finally
			{
 				if( reader != null )
					reader.Close();
			}
		}
		
		
		//save xml schema on the opened xml schema file
		
		public bool Save()
		{
			bool boolReturn					= false;

			if (m_opened_file != null)
			{
				Save(m_opened_file);
				boolReturn					= true;
			}

			return boolReturn;
		}

		/// <summary>
		/// save xml schema on the saving file
		/// </summary>
		public void Save(string file)
		{
			// The path is stored before writing, so a failed write still leaves it as the current
			// file even though the file is deleted below.
			m_opened_file					= file;
			StreamWriter writer				= new StreamWriter(file, false, new System.Text.UTF8Encoding());

			try
			{
				Save(writer);
			}
			catch(Exception e)
			{
				// Closed first so that the partly written file can be deleted; the exception is
				// then thrown on to the caller.
				writer.Close();
				
				//delete with error
				File.Delete(file);
				
				throw e;
			}


			writer.Close();

		}

		public void Save(string fileName, bool isValidate)
		{
			try
			{
				if (m_schema != null)
				{
					if (isValidate)
					{
						// When validation fails, the message is shown and nothing is written,
						// including the included files.
						if (!Validate())
						{
                            AppConfigSetting appConfigSetting = AppConfigSetting.GetInstance();
                            string Message = "Validate failed.";

                            if (appConfigSetting != null)
                                Message = LanguageCaptionTool.GetLangTextMSG(appConfigSetting.LanguageCaptionDataTable, appConfigSetting.LanguageCode, appConfigSetting.ApplicationName, "W-2548").IfNullStringVal(Message);

                            MsgBox.Show(Message, DialogType.Question, "Validation");
							return;
						}
					}


                    //Regular save xml schema assembly
					StreamWriter writer			= new StreamWriter(fileName, false, new System.Text.UTF8Encoding());
					// The file is always overwritten and written as UTF-8.
					m_schema.Write(writer);
					writer.Close();

					// Collects the source paths of every import and include in the shared tables,
					// e.g. the cct.xsd path registered by New. Each one is copied into the folder
					// of the saved schema.
					ArrayList Containor			= new ArrayList();
					foreach(string tmpImport in ComposerConstant.newImports.Values)
						Containor.Add(tmpImport);
					foreach(string tmpInclude in ComposerConstant.newIncludes.Values)
						Containor.Add(tmpInclude);

					if (Containor.Count > 0)
					{
						string foldPath				= Path.GetDirectoryName(fileName);
						string fileNameTitle			= Path.GetFileName(fileName);

						foreach(string tmpFile in Containor)
							ComposerHelper.SaveIncludedXsd(tmpFile, foldPath);

						// Runs only when at least one file was copied, and recompiles and rebuilds
						// the tree.
						FinishSchemaUpdate();
					}



				}


			}
			catch(Exception ex)
			{
				// Any failure ends here with the message text only, and the success message below
				// is skipped.
				MsgBox.Show(ex.Message, DialogType.Question, "Validation");
				return;
			}


            // Reached whenever no exception occurred, including when no schema is loaded and
            // nothing was written.
            AppConfigSetting setting = AppConfigSetting.GetInstance();
            string Msg = "file saves cuccessfully!";

            if (setting != null)
                Msg = LanguageCaptionTool.GetLangTextMSG(setting.LanguageCaptionDataTable, setting.LanguageCode, setting.ApplicationName, "I-2549").IfNullStringVal(Msg);

			MsgBox.Show(Msg, DialogType.Information, "Infomation");
		}

		/// <summary>
		/// Save schema to the writer
		/// </summary>
		/// <param name="writer">The writer to save this schema to</param>
		/// <param name="validate">If true, then validate schema.</param>
		public void Save(TextWriter writer, bool validate)
		{
			// With no schema, nothing is written and the writer stays open. Otherwise the writer
			// is closed here, so the caller must not reuse it. The result of Validate is ignored:
			// the schema is written even when invalid.
			if (m_schema != null)
			{
				if (validate)
					Validate();
				m_schema.Write(writer);
				writer.Close();
			}
		}
		/// <summary>
		/// Returns the schema's XML text, or an empty string when no schema is loaded. Validation,
		/// if asked for, also rebuilds the tree.
		/// </summary>
		public string GetXslt(bool bValidate)
		{
			string sValueRev = string.Empty;
			if (m_schema != null)
			{
				if (bValidate)
					Validate();

				StringWriter writer = new StringWriter();
				m_schema.Write(writer);
				sValueRev	= writer.GetStringBuilder().ToString();
				writer.Close();
			} 
			
			return sValueRev;
		}

		/// <summary>
		/// Save to a writer, and always validate
		/// </summary>
		public void Save(TextWriter writer)
		{
			Save(writer, true);
		}

		
		//Validating part

		/// <summary>
		/// Valiadate the xml shcema with built-up function in XmlSchema.
		/// </summary>
		public bool Validate()
		{
			return ValidateUpdatedSchema();
		}

		/// <summary>
		/// Walks the nodes depth first and calls Validate on each element, complex type or simple
		/// type node's ISchemaType tag. On success the node gets an ImageIndex for its kind (3, 1
		/// or 2). On the first failure it gets the failure index (8, 6 or 7), is selected, and the
		/// exception is thrown on; nodes after it keep their old icons.
		/// </summary>
		internal void Validate(TreeNodeCollection nodes)
		{
			for(int i = 0 ; i < nodes.Count ; i++)
			{
				TreeNode node = nodes[i];
				if (node is SchemaElementTreeNode
					||node is SchemaComplexTypeTreeNode
					||node is SchemaSimpleTypeTreeNode)
				{
					try
					{
						((ISchemaType)node.Tag).Validate();
						
						if (node is SchemaElementTreeNode)
							node.ImageIndex = 3;
						else if (node is SchemaComplexTypeTreeNode)
							node.ImageIndex = 1;
						else if (node is SchemaSimpleTypeTreeNode)
							node.ImageIndex = 2;
					}
					catch(Exception e)
					{
						if (node is SchemaElementTreeNode)
							node.ImageIndex = 8;
						else if (node is SchemaComplexTypeTreeNode)
							node.ImageIndex = 6;
						else if (node is SchemaSimpleTypeTreeNode)
							node.ImageIndex = 7;

						SelectedNode = node;
						throw e;
					}
				}
				Validate(node.Nodes);
			}
		}

		
		//Generate a help file of the schema

		public void GenerateDocument(string output_file)
		{
			// Passes the current schema as it is, without compiling or validating it first.
			SchemaDocumentGenerator generator = new SchemaDocumentGenerator(m_schema);
			generator.Generate(output_file);
		}

		
		//Change the view fashion
		/// <summary>
		/// changes the view to divide the elements and types items into categories.
		/// </summary>
		public void ChangeViewStyle(SchemaTreeViewStyle style)
		{
			// Any style other than the two handled here leaves the tree unchanged.
			if(style == SchemaTreeViewStyle.Categorized)
				Build_Categorized();
			else if(style == SchemaTreeViewStyle.Sequential)
				Build_Sequential();

		}
		private void Build_Categorized()
		{
			// Each rebuild creates a new root object, and FinishSchemaUpdate is subscribed on it.
			// An edit that raises OnFinishSchemaUpdate therefore recompiles and rebuilds the whole
			// tree, including a new root.
			TreeNode schemaRootNode				= SchemaTypeHelper.BuildSchemaRoot(m_schema, 0, m_is_new);
			Schema_Impl newSchema				= (Schema_Impl)schemaRootNode.Tag;
			newSchema.OnFinishSchemaUpdate		+= new OnFinishSchemaUpdateEventHandler(FinishSchemaUpdate);


			TreeNode elementsRoot				= SchemaTypeHelper.BuildElementNames(m_schema, 3, true);
			TreeNode complexTypesRoot			= SchemaTypeHelper.BuildComplexTypeNames(m_schema, 1);
			// There is no simple-types category. The null root is stored and passed on, and only
			// the element and complex type roots are added under the schema root.
			TreeNode simpleTypesRoot			= null;

			m_elements_root						= elementsRoot;
			m_complex_types_root				= complexTypesRoot;
			m_simple_types_root					= simpleTypesRoot;

			Nodes.Clear();

			schemaRootNode.Nodes.Add(elementsRoot);
			schemaRootNode.Nodes.Add(complexTypesRoot);
			schemaRootNode.Expand();

			Nodes.Add(schemaRootNode);

			SchemaTypeHelper.SetCategorizedNode(elementsRoot, complexTypesRoot, simpleTypesRoot);
		}

		private void Build_Sequential()
		{
			// With no schema the existing nodes and roots are left untouched.
			if (this.XmlSchema != null)
			{
				Nodes.Clear();

				TreeNode schemaRootNode			= SchemaTypeHelper.BuildSchemaRoot(this.XmlSchema, 0, m_is_new);
				
				Schema_Impl newSchema			= (Schema_Impl)schemaRootNode.Tag;
				newSchema.OnFinishSchemaUpdate	+= new OnFinishSchemaUpdateEventHandler(FinishSchemaUpdate);

				// Maps each kind name to the icon index currently set through the properties, so
				// changing those properties affects only later rebuilds.
				Hashtable nameSpaceCollection	= new Hashtable();
				nameSpaceCollection.Add("Element", ElementIconIndex);
				nameSpaceCollection.Add("ComplexType", ComplexTypeIconIndex);
				nameSpaceCollection.Add("SimpleType", SimpleTypeIconIndex);

				SchemaTypeHelper.BuildSchemaNames(this.XmlSchema, schemaRootNode, nameSpaceCollection);
				schemaRootNode.Expand();

				Nodes.Add(schemaRootNode);

				m_elements_root					= schemaRootNode;
				m_complex_types_root			= schemaRootNode;
				m_simple_types_root				= schemaRootNode;

				SchemaTypeHelper.SetSequentialNode(schemaRootNode);
			}
		}


		/// <summary>
		/// Recompiles and rebuilds, then applies the helper's node setup to the roots of the layout
		/// in use. Errors are shown in a message box and not thrown on.
		/// </summary>
		public void SetTypeNode()
		{
			try
			{
				ValidateUpdatedSchema();
				
				if (ViewStyle == SchemaTreeViewStyle.Categorized)
					SchemaTypeHelper.SetCategorizedNode(this.ElementRoot, this.ComplexTypeRoot, this.SimpleTypeRoot);
				else
					SchemaTypeHelper.SetSequentialNode(Nodes[0]);
			}
			catch(Exception ex)
			{
				MsgBox.Show(ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), DialogType.Error, "Error");
				return;
			}
		}
        
		public TreeNode ElementRoot
		{
			get
			{
				return m_elements_root;
			}
		}

		public TreeNode ComplexTypeRoot
		{
			get
			{
				return m_complex_types_root;
			}
		}


		public TreeNode SimpleTypeRoot
		{
			get
			{
				return m_simple_types_root;
			}
		}


		//Properties

		public int DefaultIconIndex
		{
			get
			{
				return m_default_icon_index;
			}
			set
			{
				m_default_icon_index = value;
			}
		}

		public int ElementIconIndex
		{
			get
			{
				return m_element_icon_index;
			}
			set
			{
				m_element_icon_index = value;
			}
		}

		public int ComplexTypeIconIndex
		{
			get
			{
				return m_complex_type_icon_index;
			}
			set
			{
				m_complex_type_icon_index = value;
			}
		}
		
		public int SimpleTypeIconIndex
		{
			get
			{
				return m_simple_type_icon_index;
			}
			set
			{
				m_simple_type_icon_index = value;
			}
		}

		/// <summary>
		/// The setter rebuilds before storing, passing the new style directly. Assigning the
		/// current style again does nothing.
		/// </summary>
		public SchemaTreeViewStyle ViewStyle
		{
			get
			{
				return m_view_style;
			}

			set 
			{
				if (m_view_style != value)
					ChangeViewStyle(value);

				m_view_style		= value;
			}
		}

		public string CurrentFilePath
		{
			get
			{
				return m_opened_file;
			}
		}

		/// <summary>
		/// Setting this replaces the schema without rebuilding the tree; a later validate or style
		/// change shows it.
		/// </summary>
		public XmlSchema XmlSchema
		{
			get
			{
				return m_schema;
			}
			set
			{
				m_schema = value;
			}
		}



		//event handlers
		private void mouse_click(object sender, MouseEventArgs e)
		{
		}



		/// <summary>
		/// When a node is selected, display its property in property grid.
		/// </summary>
		private void item_selected(object sender, TreeViewEventArgs e)
		{
			// Only schema nodes are handled; plain tree nodes leave the grid and context menu as
			// they were.
			if(e.Node is SchemaTreeNodeBase)
			{
				SchemaTreeNodeBase node			= (SchemaTreeNodeBase)this.SelectedNode;
				// The PropertyGrid must be stored in this.Tag beforehand. Any other object there
				// makes this cast throw. The node gets it before OnSelect, which shows the node's
				// object in it. Each selection also replaces the tree's ContextMenu with the node's
				// own menu.
				node.Grid						= (PropertyGrid)this.Tag;
				node.OnSelect(sender, e);
				this.ContextMenu				= node.ContextMenu;
			}
		}

		private void leave(object sender, EventArgs e)
		{
		}


		private void item_before_selected(object sender, TreeViewCancelEventArgs e)
		{
		}

		private void key_down(object sender, KeyEventArgs e)
		{
			// Keys are passed to the selected schema node; with no selection, or a plain node,
			// they are ignored.
			if(this.SelectedNode != null && this.SelectedNode is SchemaTreeNodeBase)
			{
				SchemaTreeNodeBase node			= (SchemaTreeNodeBase)this.SelectedNode;


				node.OnKeyDown(sender, e);
			}
		}

		private void item_drag(object sender, ItemDragEventArgs e)
		{
			TreeNode dragged_node			= (TreeNode)e.Item;

			m_current_effect				= DragDropEffects.None;
			// Only simple or complex type nodes can be dropped; every other node gets None, so
			// drag_enter lets nothing drop.
			if (dragged_node is SchemaSimpleTypeTreeNode || dragged_node is SchemaComplexTypeTreeNode)
				m_current_effect			= DragDropEffects.Copy;

			SelectedNode					= dragged_node;
			m_drag_node						= dragged_node;
			m_drag_timer.Enabled			= true;

			// DoDragDrop does not return until the drag ends, so the timer keeps scrolling for the
			// whole drag.
			DoDragDrop(dragged_node, m_current_effect);
			m_drag_timer.Enabled			= false;
		}

		private void drag_over(object sender, DragEventArgs e)
		{
			Point position					= new Point(e.X, e.Y);
			position						= PointToClient(position);

			TreeNode target_node			= this.GetNodeAt(position);
			// Over empty space no drop is allowed. During a copy drag the node under the cursor is
			// selected, which raises item_selected for it.
			if (target_node == null)
				e.Effect					= DragDropEffects.None;
			else if (m_current_effect == DragDropEffects.Copy)
				SelectedNode				= target_node;
		}


		private void drag_enter(object sender, DragEventArgs e)
		{
			// Reuses the effect from the last item_drag, so a drag entering from outside the tree
			// gets that same effect.
			e.Effect						= m_current_effect;
			m_drag_timer.Enabled			= true;
		}


		private void drag_drop(object sender, DragEventArgs e)
		{
			Point position = new Point();

			position.X						= e.X;
			position.Y						= e.Y;
			position						= PointToClient(position);

			// Drop point converted from screen to client coordinates; only element nodes react to
			// a drop.
			TreeNode target_node			= GetNodeAt(position);
			if (target_node != null)
			{
				if (target_node is SchemaElementTreeNode)
				{
					SelectedNode			= target_node;
					SchemaElementTreeNode element_node = (SchemaElementTreeNode)target_node;
					SchemaElement_Impl element = (SchemaElement_Impl)element_node.Tag;

					if (m_drag_node is SchemaSimpleTypeTreeNode)
					{
						SchemaSimpleType_Impl simple_type = (SchemaSimpleType_Impl)m_drag_node.Tag;

						// The target element must already have complex-type content; otherwise
						// error E-2511 is shown and nothing changes.
						if (element.ElementContent is SchemaComplexType_Impl)
						{
							// The name box starts with the dragged type's name. The dragged node
							// is removed from the tree's top-level nodes only if the user confirms
							// and the element accepts the type.
							SchemaNameInputForm form = new SchemaNameInputForm();
							form.ElementName		= simple_type.Name;
							if(form.ShowDialog() == DialogResult.OK)
							{
								if (element.AddSimpleType(simple_type, form.ElementName))
									Nodes.Remove(m_drag_node);
							}
						}
						else
						{
							MsgBox.Show(ResourceHelper.GetMessage("E-2511"),
								DialogType.Error, "Error");
						}
					}
					else if (m_drag_node is SchemaComplexTypeTreeNode)
					{
						SchemaComplexType_Impl complex_type = (SchemaComplexType_Impl)m_drag_node.Tag;
						if (element.ElementContent is SchemaComplexType_Impl)
						{
							SchemaNameInputForm form = new SchemaNameInputForm();
							form.ElementName		= complex_type.Name;
							if(form.ShowDialog() == DialogResult.OK)
							{
								if (element.AddComplexType(complex_type, form.ElementName))
									Nodes.Remove(m_drag_node);
							}
						}
						else
						{
							MsgBox.Show(ResourceHelper.GetMessage("E-2511"),
								DialogType.Error, "Error");
						}
					}
				}
			}
			m_drag_timer.Enabled			= false;
		}


		private void drag_timer_tick(object sender, EventArgs e)
		{
			// Fires every 200 ms during a drag. A cursor within 30 pixels of the top edge brings
			// the node above into view, and one within 30 pixels of the bottom brings the node
			// below, so a held cursor scrolls one node per tick.
			Point position					= PointToClient(MousePosition);

			TreeNode node					= this.GetNodeAt(position);
			if (node == null)
				return;

			if (position.Y < 30)
			{
				if (node.PrevVisibleNode != null)
				{
					node					= node.PrevVisibleNode;
					node.EnsureVisible();
					this.Refresh();

				}
			}
			else if (position.Y > Size.Height - 30)
			{
				if (node.NextVisibleNode != null)
				{
					node					= node.NextVisibleNode;
					node.EnsureVisible();
					this.Refresh();
				}
			}
				
		}
	}

	/// <summary>
	/// Serializes each field as its own compressed binary blob, and the child nodes as one
	/// compressed ArrayList, under fixed keys that the deserializing constructor reads back.
	/// </summary>
	[Serializable]
	public class SelectTypeTreeNode : TreeNode, ISerializable
	{
		private XmlQualifiedName	m_qname							= new XmlQualifiedName();
		private bool				bBold							= false;
		public SelectTypeTreeNode()
		{}
		public SelectTypeTreeNode(string s) : base(s)
		{}
		public SelectTypeTreeNode(string s, TreeNode[] nodes) : base(s, nodes)
		{}
		
		protected SelectTypeTreeNode(SerializationInfo info, StreamingContext context)
		{
			bBold							= Convert.ToBoolean(StreamSerializeObject.BinaryDeserializeCompressedObject(info.GetValue("bBold", typeof(Stream)) as Stream));
			m_qname							= new XmlQualifiedName(StreamSerializeObject.BinaryDeserializeCompressedObject(info.GetValue("m_qname.Name", typeof(Stream)) as Stream) as string
																  ,StreamSerializeObject.BinaryDeserializeCompressedObject(info.GetValue("m_qname.Namespace", typeof(Stream)) as Stream) as string);
			// Every child is cast to SelectTypeTreeNode while restoring, so a child of any other
			// node type makes deserialization throw; GetObjectData makes the same cast when
			// saving.
			ArrayList			ChildNodes	= StreamSerializeObject.BinaryDeserializeCompressedObject(info.GetValue("TreeNodes", typeof(Stream)) as Stream) as ArrayList;
			if(ChildNodes != null && ChildNodes.Count > 0)
			{
				foreach(SelectTypeTreeNode tmpSelectNode in ChildNodes)
					Nodes.Add(tmpSelectNode);
			}
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("bBold"           , StreamSerializeObject.BinaryCompressedSerializeObject(bBold));
			info.AddValue("m_qname.Name"    , StreamSerializeObject.BinaryCompressedSerializeObject(m_qname.Name));
			info.AddValue("m_qname.Namespace", StreamSerializeObject.BinaryCompressedSerializeObject(m_qname.Namespace));

			ArrayList	ChildNodes		= new ArrayList(255);
			foreach(SelectTypeTreeNode tmpChildNode in Nodes)
				ChildNodes.Add(tmpChildNode);
			info.AddValue("TreeNodes", StreamSerializeObject.BinaryCompressedSerializeObject(ChildNodes));
		}

		
		public XmlQualifiedName QName
		{
			get
			{
				return m_qname;
			}
			set
			{
				m_qname = value;
			}
		}

		public bool BoldFont
		{
			get
			{
				return bBold;
			}
			set
			{
				bBold = value;
				if(value)
				{
					// True gives an 8.25 pt italic, underlined font and false gives a regular one;
					// the flag is stored whatever font results.
					NodeFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic| FontStyle.Underline);
				}
				else
				{
					NodeFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular);
				}
			}
		}
	}
	#region XML Tag Colorful TextBox
	/// <summary>
	/// XmlRichTextBox custom control.
	/// This text box color XML tags as they appear in the text.
	/// </summary>
	public class XmlRichTextBox : RichTextBox
	{
		// Custom text box's fields.
		private Color m_color_bracket = Color.Blue;
		private Color m_color_tag_name = Color.Brown;
		private Color m_color_attribute_name = Color.Red;
		private Color m_color_attribute_value = Color.Magenta;
		private Color m_color_text = Color.Black;

		// Regular expressions that recognize XML tags and attributes.
		// Regular expression that matches XML tags.
		private Regex m_regex_tag = new Regex("<([^<>]+)>");
		// Regular expression that splits tags into parts.
		private Regex m_regex_split = new Regex(@"\s+");
		// Regular expression that splits attributes into parts.
		private Regex m_regex_attribute = new Regex("=");
		/// <summary>
		/// False while tags are being colored and true once the loop ends.
		/// </summary>
		public bool m_paint = false;

		public XmlRichTextBox()
		{
		}

		public void Highlight(bool highlight)
		{
			// Each match of "<([^<>]+)>" is colored: both brackets in the bracket color and the
			// inside by process_inside_tag. Text outside tags keeps its current color. An empty
			// "<>" or a bracket inside a tag does not match.
			if( highlight )
			{
				m_paint = false;
				// Find matches.
				Match match = m_regex_tag.Match(Text);
				while( match.Success )
				{
					Group group = match.Groups[0];
					// Hilight left bracket.
					SelectionStart = group.Index;
					SelectionLength = 1;
					SelectionColor = m_color_bracket;

					// See what's inside the tag.
					process_inside_tag(Text,
						match.Index + 1, match.Length - 2);

					// Hilight right bracket.
					SelectionStart = group.Index + group.Length - 1;
					SelectionLength = 1;
					SelectionColor = m_color_bracket;

					// Find the next match.
					match = match.NextMatch();
				}
				m_paint = true;
			}
			else
			{
				// Select all
				SelectionStart = 0;
				// Highlight(false) resets every character to the plain text color.
				SelectionLength = TextLength;
				SelectionColor = m_color_text;
			}
		}

		// See what's inside the tag.
		private void process_inside_tag(string text,
			int start_pos, int len)
		{
			// The inside is split on whitespace: the run before the first gap is the tag name and
			// each later run is an attribute. For "<a x=\"1\">" the inside starts at 1 with length
			// 7; the gap at 2 gives the name length 1 ("a"), and "x=\"1\"" at 3 with length 5 goes
			// to process_attribute.
			string tag = text.Substring(start_pos, len);
			Match match = m_regex_split.Match(text, start_pos, len);
			int last_pos = start_pos;
			int name_length = 0;
			int num_matches = 0;
			while( match.Success )
			{
				// The first group is the tag's name.
				if( num_matches == 0 )
				{
					last_pos = start_pos;
					name_length = match.Index - start_pos;
					SelectionStart = last_pos;
					SelectionLength = name_length;
					SelectionColor = m_color_tag_name;
				}
				else
				{
					// This is an attribute.
					process_attribute(text, last_pos,
						match.Index - last_pos);
				}

				last_pos = match.Index + match.Length;
				match = match.NextMatch();
				num_matches++;
			}

			// The last group is the tag's trailing text.
			if( num_matches == 0 )
			{
				SelectionStart = last_pos;
				SelectionLength = start_pos + len - last_pos;
				SelectionColor = m_color_tag_name;
			}
			else
			{
				process_attribute(text, last_pos,
					start_pos + len - last_pos);
			}
		}

		// See what's inside the attribute.
		private void process_attribute(string text,
			int start_pos, int len)
		{
			string att = text.Substring(start_pos, len);
			// Splits at the first "=": for "x=\"1\"" at 3 with length 5, the name is 3..3 and the
			// value starts at 5 with length 3+5-5=3. A run without "=", such as "/", gets the
			// attribute name color.
			Match match = m_regex_attribute.Match(text, start_pos, len);
			if( match.Success )
			{
				// The first group is the tag's name.
				SelectionStart = start_pos;
				SelectionLength = match.Index - start_pos;
				SelectionColor = m_color_attribute_name;

				int text_start = match.Index + match.Length;
				SelectionStart = text_start;
				SelectionLength = start_pos + len - text_start;
				SelectionColor = m_color_attribute_value;
			}
			else
			{
				// This is an XML tag's trailing text.
				SelectionStart = start_pos;
				SelectionLength = len;
				SelectionColor = m_color_attribute_name;
			}
		}
	}
	#endregion
}
