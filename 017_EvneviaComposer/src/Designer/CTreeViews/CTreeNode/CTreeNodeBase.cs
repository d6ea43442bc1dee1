/*
 * Defines the designer's tree nodes: a base node bound to a ValueInstance, subclasses for the
 * root, complex elements, schema headers and simple values, and a menu adapter for each. Each
 * subclass constructor loads its bitmap from embedded resources, ignores load failures, and sets
 * default text and an adapter. Once ValueInstance is set, ConfigNode builds the label from the
 * instance, and SetPlugInControl on simple nodes picks an editor control from the schema
 * restriction, its choices or its base type. Double-click shows that editor with the current
 * value. Hiding the editor writes the value back, rebuilds the label and raises the tree view's
 * label-edit event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Common.StringHelper;
using System.Data;
using Evnevia.ComposerCommon.Assembly;
using Evnevia.Data.Xml.SchemaInstances;
using Evnevia.Data.Xml.ValueInstances;
using Evnevia.Resources;
using Evnevia.UI.Controls.EMenus;
using Evnevia.UI.Controls.ETreeViews;
using Evnevia.UI.Controls.ETreeViews.PlugInControls;
using Evnevia.Composer.Designer.CTreeViews.CTreeNode.PlugInControls;
using System.Collections.Generic;
using System.Reflection;

namespace Evnevia.Composer.Designer.CTreeViews.CTreeNode
{
	/// <summary>
	/// Summary description for CTreeNodeBase.
	/// </summary>
	public class CTreeNodeBase : ETreeNode
	{
		/// <summary>
		/// Data item this node displays. While it is null, ConfigNode leaves the text unchanged.
		/// </summary>
		private ValueInstance valueInstance = null;
		private bool bIsSignuature = false;
		
		/// <summary>
		/// Points the inherited image lookup at this namespace and assembly. Both selection and
		/// click are wired to refresh the menu item state.
		/// </summary>
		public CTreeNodeBase()
		{
			strImageAssembly = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.";
			assembly = Assembly.GetExecutingAssembly( );
			this.Selected += new OnSelectedEventHandler(CTreeNodeBase_Selected);
			this.Click += new OnClickEventHandler(CTreeNodeBase_Click);
		}

		/// <summary>
		/// Refreshes enabled menu items only when the adapter is a CMenuItemsAdapter. Nodes with a
		/// plain EMenuItemsAdapter, such as SchemaHeaderTreeNode, are left as they are.
		/// </summary>
		private void CTreeNodeBase_Selected(object sender)
		{
			if (this.MenuItemsAdapter is CMenuItemsAdapter)
				((CMenuItemsAdapter)this.MenuItemsAdapter).EnableMenuItems();
		}
		private void CTreeNodeBase_Click(object sender, EventArgs e)
		{
			if (this.MenuItemsAdapter is CMenuItemsAdapter)
				((CMenuItemsAdapter)this.MenuItemsAdapter).EnableMenuItems();
		}
		
		public ValueInstance ValueInstance
		{
			get{return valueInstance;}
			set{valueInstance = value;}
		}

		/// <summary>
		/// Sets BaseText and Text to the instance name. SimpleContentTreeNode then adds a value
		/// suffix to Text.
		/// </summary>
		public virtual void ConfigNode()
		{
			if(valueInstance != null)
			{
				this.BaseText = valueInstance.Name;
				this.Text = this.BaseText;
			}
		}

		/// <summary>
		/// Reconfigures this node and then every descendant, depth first. The foreach casts each
		/// child to CTreeNodeBase.
		/// </summary>
		public void ConfigAllNodes()
		{
			ConfigNode();
			foreach(CTreeNodeBase node in this.Nodes)
				node.ConfigAllNodes();
		}
		
		/// <summary>
		/// Does nothing by default. ComplexTreeNode and ElementRootTreeNode override it to swap in
		/// an alternate image.
		/// </summary>
		public virtual void ChangeImage()
		{
		}
		
		/// <summary>
		/// Does nothing by default. SimpleContentTreeNode overrides it to choose an editor control.
		/// </summary>
		public virtual void SetPlugInControl()
		{
		}

		/// <summary>
		/// Marks nodes inside a signature subtree. The mapper copies this flag from parent to child
		/// and skips editor setup when it is true.
		/// </summary>
		public bool IsSignature
		{
			get{return bIsSignuature;}
			set{bIsSignuature = value;}
		}
	}

	// child class ComplexTreeNode
	public class ComplexTreeNode : CTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.ComplexTreeNodeImage.bmp";
		private const string ResourceStreamOptionImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.ComplexTreeNodeOptImage.bmp";

		public ComplexTreeNode() 
		{
			assembly = Assembly.GetExecutingAssembly( );

			ImageId = "ComplexTreeNode";
			// A missing or unreadable resource is swallowed, so the node is still created, just
			// without an image.
			try
			{
				Image = this.GetImage(assembly, ResourceStreamImageName);
			}
			catch{}
			MenuItemsAdapter = new ComplexTreeNodeMenuItemsAdapter(this);
			Text = "Complex Node";
		}

		/// <summary>
		/// Loads the alternate image and applies it under id ComplexTreeNodeOpt. If loading fails,
		/// the current image stays.
		/// </summary>
		public override void ChangeImage()
		{
			Image optImage = null;
			try
			{
				optImage = this.GetImage(assembly, ResourceStreamOptionImageName);
			}
			catch{}

			if(optImage != null)
				this.ChangeImage(optImage, "ComplexTreeNodeOpt");
		}
	}

	public class ComplexTreeNodeMenuItemsAdapter : CMenuItemsAdapter
	{
		public ComplexTreeNodeMenuItemsAdapter(ETreeNode treeNode) : base(treeNode) {}
	}

	// child class ElementRootTreeNode
	public class ElementRootTreeNode : CTreeNodeBase
	{
		/// <summary>
		/// The first constant names the alternate (Opt) image used by ChangeImage; the second names
		/// the default image set in the constructor.
		/// </summary>
		private const string ResourceStreamImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.ElementRootTreeNodeOptImage.bmp";
		private const string ResourceStreamElementRootTreeNodeImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.ElementRootTreeNodeImage.bmp";

		public ElementRootTreeNode()
		{
			assembly = Assembly.GetExecutingAssembly( );

			ImageId = "ElementRootTreeNode";
			try
			{
				Image = this.GetImage(assembly, ResourceStreamElementRootTreeNodeImageName);
			}
			catch{}
			MenuItemsAdapter = new ElementRootTreeNodeMenuItemsAdapter(this);
			Text = "Schemas";
		}

		public override void ChangeImage()
		{
			Image optImage = null;
			try
			{
				optImage = this.GetImage(assembly, ResourceStreamImageName);
			}
			catch{}

			if(optImage != null)
				this.ChangeImage(optImage, "ElementRootTreeNodeOpt");
		}
	}

	public class ElementRootTreeNodeMenuItemsAdapter : CMenuItemsAdapter
	{
#region menuitems
		EMenuItem menuItemLoadXml;
#endregion

		/// <summary>
		/// Creates a Load Xml item with an empty id and index -1, and appends it to MenuItemList.
		/// </summary>
		private void InitializeComponent()
		{ 
			this.menuItemLoadXml = new EMenuItem();
			// 
			// menuItemLoadXml
			// 
			this.menuItemLoadXml.Id = String.Empty;
			this.menuItemLoadXml.Index = -1;
			this.menuItemLoadXml.Text = "Load Xml";

			// 
			// Add all menu items.
			// 
			this.MenuItemList.AddRange(new EMenuItem[] {this.menuItemLoadXml});

		}

		public ElementRootTreeNodeMenuItemsAdapter(ETreeNode treeNode) : base(treeNode)	{}

		/// <summary>
		/// Builds the standard item list, then drops the Remove item and its separator, so the root
		/// node's menu offers no removal.
		/// </summary>
		public override void BuildMenuItems()
		{
			base.BuildMenuItems();
			MenuItemList.Remove(MenuItemList.GetItem("Remove"));
			MenuItemList.Remove(MenuItemList.GetItem("RemoveSep"));
		}
	}

	// child class SchemaHeaderTreeNode
	public class SchemaHeaderTreeNode : CTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.SchemaHeaderTreeNodeImage.bmp";

		public SchemaHeaderTreeNode()
		{
			assembly = Assembly.GetExecutingAssembly( );
			ImageId = "SchemaHeaderTreeNode";
			try
			{
				Image = this.GetImage(assembly, ResourceStreamImageName);
			}
			catch{}
			MenuItemsAdapter = new SchemaHeaderTreeNodeMenuItemsAdapter(this);
			Text = "Schema";
		}
	}

	/// <summary>
	/// Derives from EMenuItemsAdapter rather than CMenuItemsAdapter, so the base node's select and
	/// click handlers do not refresh its items.
	/// </summary>
	public class SchemaHeaderTreeNodeMenuItemsAdapter : EMenuItemsAdapter
	{
		public SchemaHeaderTreeNodeMenuItemsAdapter(ETreeNode treeNode) : base(treeNode) {}
	}

	// child class SimpleContentTreeNode
	public class SimpleContentTreeNode : CTreeNodeBase
	{
		private const string ResourceStreamImageName = "Evnevia.Composer.Designer.CTreeViews.CTreeNode.SimpleContentTreeNodeImage.bmp";

		public SimpleContentTreeNode()
		{
			assembly = Assembly.GetExecutingAssembly( );
			ImageId = "SimpleContentTreeNode";
			try
			{
				Image = this.GetImage(assembly, ResourceStreamImageName);
			}
			catch{}
			MenuItemsAdapter = new SimpleContentTreeNodeMenuItemsAdapter(this);
			Text = "Simple Node";
		}

		/// <summary>
		/// Appends the value in braces after the name; an empty value shows the bare name. With a
		/// combo editor bound to a DataTable, the stored code is shown by its description. For
		/// example, BaseText Country, value US and a row with CodeType US and CodeDescription
		/// United States give Country {United States}. The last matching row wins, and no match
		/// leaves empty braces.
		/// </summary>
		public override void  ConfigNode()
		{
			base.ConfigNode();
			if(CheckNullEmptyString.IsNullEmptyString(ValueInstance.Value))
				Text = BaseText;
			else if(PlugInControl is TreeViewComboBox && ((TreeViewComboBox)PlugInControl).DataSource != null)
			{
				string strDispValue = string.Empty;
				DataTable tableDataSource = (DataTable)((TreeViewComboBox)PlugInControl).DataSource;
				foreach(DataRow row in tableDataSource.Rows)
					if((string)row["CodeType"] == ValueInstance.Value)
						strDispValue = (string)row["CodeDescription"];
				Text = BaseText + " {" + strDispValue + "}";
			}
			else
				Text = BaseText + " {" + ValueInstance.Value + "}";
		}

		/// <summary>
		/// Opens the editor before the base double-click handling runs.
		/// </summary>
		public override void OnDblClick(EventArgs e)
		{
			ShowPlugInControl();
			base.OnDblClick(e);
		}

		/// <summary>
		/// Drops the value suffix from the label while editing, and loads the current value into
		/// the editor.
		/// </summary>
		public override void ShowPlugInControl()
		{
			if(PlugInControl != null)
			{
				Text = BaseText;
				((ITreeViewPlugInControl)PlugInControl).Value = ValueInstance.Value;
			}
			base.ShowPlugInControl();
		}

		/// <summary>
		/// Copies the edited value back into the ValueInstance and rebuilds the label. It then
		/// calls the tree view's protected OnAfterLabelEdit through AssemblyHelper with the new
		/// text, so label-edit listeners see the change. All of this happens before the base hides
		/// the control.
		/// </summary>
		public override void HidePlugInControl()
		{
			ValueInstance.Value = ((ITreeViewPlugInControl)PlugInControl).Value;
			ConfigNode();
			AssemblyHelper.RaiseProtectedMethod(TreeView, "OnAfterLabelEdit", new object[] {new NodeLabelEditEventArgs(this, Text)});
			base.HidePlugInControl();
		}

		public override void OnClick(EventArgs e)
		{
			base.OnClick(e);
		}

		/// <summary>
		/// Chooses the editor in priority order. Fixed restrictions such as Date.CT or
		/// BinaryObject.CT come first, then a choice list, then a few restriction and schema-name
		/// cases, then the base data type, with a text box as the fallback. When the schema is not
		/// a SimpleInstance, type stays null and strRestriction stays empty, so only the later
		/// checks can match.
		/// </summary>
		public override void SetPlugInControl()
		{
			Control plugInControl = null;
			Type type = null;
			string strRestriction = string.Empty;
			if(ValueInstance.SchemaInstance is SimpleInstance)
			{
				type = ((SimpleInstance)ValueInstance.SchemaInstance).BaseDataType;
				strRestriction = ((SimpleInstance)ValueInstance.SchemaInstance).Restriction;
			}
			if(strRestriction == "BinaryObject.CT")
				plugInControl = new CTreeViewCCTBinaryFileBox();
			else if(strRestriction == "Date.CT")
			{
				CTreeViewDateTimePicker ctDatePicker = new CTreeViewDateTimePicker();
				ctDatePicker.CustFormat = "yyyy-MM-dd";
				plugInControl = ctDatePicker;
			}
			else if(strRestriction == "Time.CT")
			{
				CTreeViewDateTimePicker ctDatePicker = new CTreeViewDateTimePicker();
				ctDatePicker.CustFormat = "HH:mm:ss";
				ctDatePicker.ShowUpDown = true;
				plugInControl = ctDatePicker;
			}
			else if(strRestriction == "DateTime.CT")
			{
				CTreeViewDateTimePicker ctDatePicker = new CTreeViewDateTimePicker();
				ctDatePicker.CustFormat = "yyyy-MM-ddTHH:mm:ss";
				plugInControl = ctDatePicker;
			}
			else if(strRestriction == "Graphics.CT")
				plugInControl = new CTreeViewCCTBinaryFileBox();
			else if(strRestriction == "Picture.CT")
				plugInControl = new CTreeViewCCTBinaryFileBox();
			else if(strRestriction == "Sound.CT")
				plugInControl = new CTreeViewCCTBinaryFileBox();
			else
			{
				// A schema with choices gets a combo box. If the schema structure's CodeList holds
				// a table under the element's full path, with slashes turned into backslashes, the
				// combo binds to that table, storing CodeType and showing CodeDescription.
				// Otherwise it lists the raw choices.
				if(ValueInstance.SchemaInstance is SimpleContentInstance && ((SimpleContentInstance)ValueInstance.SchemaInstance).Choices.Count > 0)
				{
					CTreeViewComboBox combo = new CTreeViewComboBox();
					plugInControl = combo;
					Hashtable codeList = ValueInstance.SchemaInstance.SchemaStructure.CodeList;
					if(codeList.Contains(ValueInstance.SchemaInstance.GetFullPath().Replace("/", "\\")))
					{
						DataTable tableDataSource = (DataTable)codeList[ValueInstance.SchemaInstance.GetFullPath().Replace("/", "\\")];
						combo.DataSource = tableDataSource;
						combo.ValueMember = "CodeType";
						combo.DisplayMember = "CodeDescription";
					}
					else
					{
						// Optional elements (MinOccur 0) get a leading empty entry, so the value
						// can be cleared.
						if(ValueInstance.SchemaInstance.MinOccur == 0)
							combo.Items.Add("");
						foreach(string strValue in ((SimpleContentInstance)ValueInstance.SchemaInstance).Choices)
							combo.Items.Add(strValue);
					}
				}
				else if(ValueInstance.SchemaInstance is SimpleTypeInstance && ((SimpleTypeInstance)ValueInstance.SchemaInstance).Choices.Count > 0)
				{
					CTreeViewComboBox combo = new CTreeViewComboBox();
					plugInControl = combo;
					Hashtable codeList = ValueInstance.SchemaInstance.SchemaStructure.CodeList;
					if(codeList.Contains(ValueInstance.SchemaInstance.GetFullPath().Replace("/", "\\")))
					{
						DataTable tableDataSource = (DataTable)codeList[ValueInstance.SchemaInstance.GetFullPath().Replace("/", "\\")];
						combo.DataSource = tableDataSource;
						combo.ValueMember = "CodeType";
						combo.DisplayMember = "CodeDescription";
					}
					else
					{
						if(ValueInstance.SchemaInstance.MinOccur == 0)
							combo.Items.Add("");
						foreach(string strValue in ((SimpleTypeInstance)ValueInstance.SchemaInstance).Choices)
							combo.Items.Add(strValue);
					}
				}
				else if(strRestriction == "ElectronicAddress.CT"){
					CTreeViewEmailTextBox emailTextBox = new CTreeViewEmailTextBox();
					// The address book path is the application path plus EmailAddressBook.xml.
					emailTextBox.ListFile = AssemblyHelper.GetAppicationPath() + "\\EmailAddressBook.xml";
					plugInControl = emailTextBox;		
				}
				else if(ValueInstance.SchemaInstance.Name== "AttachmentFileName")
					plugInControl = new CTreeViewFileBox();
				else if(ValueInstance.SchemaInstance.Name == "AttachmentImage")
					plugInControl = new CTreeViewFileBox();
				else if(strRestriction == "DisseminationEmailText"){
					CTreeViewEmailTextBox emailTextBox = new CTreeViewEmailTextBox();
					emailTextBox.ListFile = AssemblyHelper.GetAppicationPath() + "\\EmailAddressBook.xml";
					plugInControl = emailTextBox;		
				}
				else if(strRestriction == "DisseminationFileNameText")
					plugInControl = new CTreeViewDisseminationFileBox();
				else if(type == typeof(DateTime))
				{
					CTreeViewDateTimePicker datePicker = new CTreeViewDateTimePicker();
					// TypeName picks the format and is compared case-insensitively. TIME gives
					// HH:mm:ss with up-down, DATETIME gives a combined date and time, and anything
					// else a plain date.
					string strDateTimeFormat = ((BaseTypeInstance)ValueInstance.SchemaInstance).TypeName;
					if(strDateTimeFormat.ToUpper() == "TIME")
					{
						datePicker.CustFormat = "HH:mm:ss";
						datePicker.ShowUpDown = true;
					}
					else if(strDateTimeFormat.ToUpper() == "DATETIME")
						datePicker.CustFormat = "yyyy-MM-ddTHH:mm:ss";
					else
						datePicker.CustFormat = "yyyy-MM-dd";
					plugInControl = datePicker;
				}
				else if(type == typeof(bool))
				{
					CTreeViewCheckBox checkBox = new CTreeViewCheckBox();
					// Optional booleans allow a third, indeterminate state; required ones are
					// limited to checked or unchecked.
					if(ValueInstance.SchemaInstance.MinOccur == 0)
						checkBox.ThreeState = true;
					else
						checkBox.ThreeState = false;
					plugInControl = checkBox;
				}
				else if(type == typeof(byte[]))
					plugInControl = new CTreeViewBinaryFileBox();	
				else
				{	
					plugInControl = new CTreeViewTextBox();			
					// Count.CT and the integral types accept digits only. The listed measure-like
					// restrictions and decimal allow numeric input. Everything else is
					// alphanumeric.
					if(String.Compare(strRestriction, "Count.CT") == 0 || 
						type == typeof(int) || type == typeof(short) ||type== typeof(long))
					{
						((CTreeViewTextBox)plugInControl).EditTextStyle = TextEditBoxControl.enumTextStyle.Digit;
					}
					else if(String.Compare(strRestriction, "Measure.CT") == 0 || 
						String.Compare(strRestriction, "Amount.CT") == 0 ||
						String.Compare(strRestriction, "Numeric.CT") == 0 ||
						String.Compare(strRestriction, "Percent.CT") == 0 ||
						String.Compare(strRestriction, "Rate.CT") == 0 ||
						String.Compare(strRestriction, "Quantity.CT") == 0 ||
						type == typeof(decimal))
					{
						((CTreeViewTextBox)plugInControl).EditTextStyle = TextEditBoxControl.enumTextStyle.Numeric;
					}
					else
						((CTreeViewTextBox)plugInControl).EditTextStyle = TextEditBoxControl.enumTextStyle.AlphaNumeric;
				}
			}
			// Every branch above assigns a control, so a node that reaches this point always gets
			// an editor.
			PlugInControl = plugInControl;
		}
	}

	public class SimpleContentTreeNodeMenuItemsAdapter : CMenuItemsAdapter
	{
		public SimpleContentTreeNodeMenuItemsAdapter(ETreeNode treeNode) : base(treeNode) {}
	}
}
