/*
 * Drives the schema editor as a user would: it builds schemas through the tree menus, wizard forms
 * and property grid, then validates, saves, reopens and generates HTML documentation. Saved files
 * are read back with XmlSchema.Read. The constructor points the Composer registry settings at a
 * fresh copy of the sample schemas and starts a timer that records and answers every message box,
 * so modal boxes never block a test. Dispose puts the settings back. Helpers find controls by name
 * and press FlatButtons directly, and tests compare tree outlines before and after reopening.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using Evnevia.Composer;
using Evnevia.Composer.Configuration;
using Evnevia.Composer.Schema;
using Evnevia.Composer.Schema.Gui;
using Evnevia.Composer.Schema.Gui.Wizard;
using Evnevia.Composer.Schema.Impl;
using Evnevia.Composer.Schema.XsdDocGenerator;
using Evnevia.Tests.Integrity;
using FlatButtonControl;
using MessageBoxComponent;
using Microsoft.Win32;
using Xunit;
using Editor = Evnevia.Composer.Schema.SchemaEditor;

namespace Evnevia.Tests.SchemaEditor
{
	/// <summary>
	/// The Composer's schema editor (File › New › Schema Editor) with a schema root holding the
	/// sample WDD/cct.xsd; every message box is answered with its first button (OK / Yes).
	/// </summary>
	public class SchemaEditorTests : IDisposable
	{
		/// <summary>The settings found before the test, put back after it; none means the key is removed.</summary>
		private readonly CAppConfiguration saved;
		/// <summary>
		/// Each test gets its own copy of the sample schemas as the schema root.
		/// </summary>
		private readonly string root = Sample.CopySchemas();
		/// <summary>
		/// The texts of every message box seen, in order; tests check the first word, such as
		/// "Infomation" or "Notification".
		/// </summary>
		private readonly List<string> messages = new List<string>();
		private readonly Timer answer = new Timer();
		/// <summary>
		/// Editors are placed on this shown form, so their controls are live and can open menus and
		/// dialogs.
		/// </summary>
		private readonly Form host = new Form();

		public SchemaEditorTests()
		{
			// The settings are read only if the key exists. Otherwise saved stays null, and
			// Dispose deletes the key.
			RegistryKey key = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistry);
			if (key != null)
			{
				key.Close();
				saved = ComposerConfigHelper.GetAppConfiguration();
			}
			// CreateSubKey opens the key or creates it, so the read below works either way.
			Registry.LocalMachine.CreateSubKey(ComposerUtil.ConfigRegistry).Close();
			CAppConfiguration config = ComposerConfigHelper.GetAppConfiguration();
			config.CSchemaRootFolder = root;
			config.CAgentCode = "TEST";
			ComposerConfigHelper.SetAppConfiguration(config);
			// These lists are static and outlive a test, so they are cleared to keep names
			// gathered by an earlier test out of this one.
			ComposerConstant.newImports.Clear();
			ComposerConstant.newIncludes.Clear();

			answer.Interval = 200;
			answer.Tick += delegate
			{
				// ToArray takes a snapshot, since pressing the button closes the box and changes
				// OpenForms.
				foreach (MessageBoxForm box in Application.OpenForms.OfType<MessageBoxForm>().ToArray())
				{
					// Recorded before the button closes the box.
					messages.Add(Texts(box));
					((FlatButton)box.Controls.Find("btnOne", true)[0]).PerformClick();
				}
			};
			answer.Start();
			host.Size = new System.Drawing.Size(800, 500);
			host.Show();
		}

		public void Dispose()
		{
			answer.Dispose();
			host.Dispose();
			if (saved != null)
				ComposerConfigHelper.SetAppConfiguration(saved);
			else
				Registry.LocalMachine.DeleteSubKeyTree(ComposerUtil.ConfigRegistry);
		}

		private static string Texts(Control control)
		{
			// Depth-first: the control's text, then its children's texts, separated by spaces. For
			// example, a box captioned "Infomation" with one label "Saved" gives "Infomation Saved
			// ".
			return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
		}

		private Editor NewEditor()
		{
			Editor editor = new Editor();
			editor.Dock = DockStyle.Fill;
			// Replaces any earlier editor on the host.
			host.Controls.Clear();
			host.Controls.Add(editor);
			return editor;
		}

		private static SchemaTreeView Tree(Editor editor)
		{
			// Single throws unless the editor holds exactly one tree view as a direct child.
			return editor.Controls.OfType<SchemaTreeView>().Single();
		}

		private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
		{
			// Pre-order: each node comes before its descendants.
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));
		}

		private static string Outline(TreeNodeCollection nodes)
		{
			// Each node becomes Text(children), joined by commas. For example, nodes A with
			// children B and C, followed by D, give "A(B(),C()),D()".
			return string.Join(",", nodes.Cast<TreeNode>().Select(n => n.Text + "(" + Outline(n.Nodes) + ")"));
		}

		/// <summary>Runs the root node's context menu item of that caption.</summary>
		private static void RootMenu(SchemaTreeView tree, string caption)
		{
			((SchemaRootTreeNode)tree.Nodes[0]).ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == caption).PerformClick();
		}

		/// <summary>Adds one entry through a wizard form (Add, fill in the grid's object, OK).</summary>
		private static void AddThroughWizard<T>(Form wizard, Action<T> fill)
		{
			wizard.Show();
			((FlatButton)wizard.Controls["button_Add"]).PerformClick();
			// button_Add puts a new entry into propertyGrid1; fill edits that object, cast to T,
			// before OK.
			fill((T)((PropertyGrid)wizard.Controls["propertyGrid1"]).SelectedObject);
			((FlatButton)wizard.Controls["button_OK"]).PerformClick();
			// A wizard still open after OK means its entries were refused.
			Assert.True(wizard.IsDisposed, "the wizard refused its entries");
		}

		private static IEnumerable<Control> AllControls(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
		}

		private static GridItem Item(GridItem item, string label)
		{
			// Searches depth-first by label, returning null when neither the item nor any item
			// below it has that label.
			return item.Label == label ? item : item.GridItems.Cast<GridItem>().Select(c => Item(c, label)).FirstOrDefault(c => c != null);
		}

		/// <summary>
		/// Clicks the "..." button of the grid's item of that label, as the user opens its editor; the
		/// editor's modal form is worked by <paramref name="work"/> once it shows.
		/// </summary>
		private static void EditInGrid<T>(PropertyGrid grid, string label, Action<T> work) where T : Form
		{
			// The timer ticks inside the modal loop of the editor's form, which is where work has
			// to run. It is stopped first, so work runs once.
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate { foreach (T form in Application.OpenForms.OfType<T>().ToArray()) { timer.Stop(); work(form); } };
				timer.Start();
				// Climbs from the selected item to the grid's root, so the whole grid is searched.
				GridItem root = grid.SelectedGridItem;
				while (root.Parent != null)
					root = root.Parent;
				grid.SelectedGridItem = Item(root, label);
				// Selecting the item brings up its "..." button; Single fails unless exactly one
				// visible Button is found among the grid's descendants.
				AllControls(grid).OfType<Button>().Single(b => b.Visible).PerformClick();
			}
		}

		[Fact]
		public void NewSchemaWithElementChildAndAttributeValidatesSavesAndOpensAgain()
		{
			Editor editor = NewEditor();
			editor.NewSchema();
			SchemaTreeView tree = Tree(editor);
			XmlQualifiedName xsString = new XmlQualifiedName("string", XmlSchema.Namespace);

			// The new complex type becomes the selected node, whose Tag is the type object.
			RootMenu(tree, "Add &ComplexType");
			SchemaComplexType_Impl type = (SchemaComplexType_Impl)tree.SelectedNode.Tag;
			ISchemaDefaultComplexContent content = (ISchemaDefaultComplexContent)type.Content;
			// The element wizard works on the type's default content and adds "Child" of
			// xs:string.
			AddThroughWizard<SchemaElement_Impl>(new SchemaElementForm(content.SchemaObject, content.Parent, content.Elements, content.ComplexTypeName),
				child => { child.Name = "Child"; child.Type = xsString; });
			AddThroughWizard<SchemaAttribute_Impl>(new SchemaAttributeForm(type.Attributes, type.SchemaObject, type.IsCct, type.Name),
				attribute => { attribute.Name = "Code"; attribute.Type = xsString; });

			// The added element is typed by the new complex type, named in the schema's target
			// namespace.
			RootMenu(tree, "Add &Element");
			((ISchemaElement)tree.SelectedNode.Tag).Type = new XmlQualifiedName(type.Name, tree.XmlSchema.TargetNamespace);

			editor.ValidateSchema();
			string file = Path.Combine(TestFolder.Create(), "New.xsd");
			// Saving shows an information box, which the timer answers, and writes the imported
			// cct.xsd beside the file.
			editor.SaveSchema(file, true);

			Assert.StartsWith("Infomation", messages.Last());
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "cct.xsd")));
			XmlSchema saved;
			using (XmlReader reader = XmlReader.Create(file))
				saved = XmlSchema.Read(reader, null);
			XmlSchemaComplexType written = saved.Items.OfType<XmlSchemaComplexType>().Single();
			// The type's particle is a sequence whose first item is the added child.
			Assert.Equal("Child", ((XmlSchemaElement)((XmlSchemaSequence)written.Particle).Items[0]).Name);
			Assert.Equal("Code", ((XmlSchemaAttribute)written.Attributes[0]).Name);
			Assert.Equal(type.Name, saved.Items.OfType<XmlSchemaElement>().Single().SchemaTypeName.Name);

			// The outline is taken from the first editor before a new one replaces it.
			string outline = Outline(tree.Nodes);
			Editor reopened = NewEditor();
			reopened.OpenSchema(file);
			// "Element1" is the name the tree gave the added element.
			Assert.Contains("Element1", outline);
			Assert.Equal(outline, Outline(Tree(reopened).Nodes));
		}

		[Fact]
		public void GlobalTypeNamedInGridElementsOwnTypeAndTypeSetThroughFormsSaveReopenAndAreDocumented()
		{
			Editor editor = NewEditor();
			editor.NewSchema();
			SchemaTreeView tree = Tree(editor);
			PropertyGrid grid = editor.Controls.OfType<PropertyGrid>().Single();

			RootMenu(tree, "Add &ComplexType");
			// The grid shows the object behind the selected tree node.
			Assert.Same(tree.SelectedNode.Tag, grid.SelectedObject);
			// The name is set through the property descriptor, the same way the grid sets it.
			TypeDescriptor.GetProperties(grid.SelectedObject)["Name"].SetValue(grid.SelectedObject, "PartyType");
			XmlQualifiedName party = new XmlQualifiedName("PartyType", tree.XmlSchema.TargetNamespace);

			RootMenu(tree, "Add &Element");
			SchemaElement_Impl owner = (SchemaElement_Impl)grid.SelectedObject;
			PropertyDescriptor content = TypeDescriptor.GetProperties(owner)["ElementContent"];
			// The property's own converter turns "<xs:complexType>" into an anonymous complex
			// type, with the selected grid item as its context.
			content.SetValue(owner, content.Converter.ConvertFrom((ITypeDescriptorContext)grid.SelectedGridItem, null, "<xs:complexType>"));
			// Refresh makes the grid show the new content's Elements item, which EditInGrid looks
			// for.
			grid.Refresh();
			EditInGrid<SchemaElementForm>(grid, "Elements", form =>
			{
				((FlatButton)form.Controls["button_Add"]).PerformClick();
				SchemaElement_Impl child = (SchemaElement_Impl)((PropertyGrid)form.Controls["propertyGrid1"]).SelectedObject;
				child.Name = "Line";
				child.Type = new XmlQualifiedName("string", XmlSchema.Namespace);
				((FlatButton)form.Controls["button_OK"]).PerformClick();
			});
			Assert.Single(((ISchemaDefaultComplexContent)((ISchemaComplexType)owner.ElementContent).Content).Elements);

			RootMenu(tree, "Add &Element");
			ISchemaElement typed = (ISchemaElement)grid.SelectedObject;
			EditInGrid<SchemaTypeForm>(grid, "Type", form =>
			{
				TreeView types = (TreeView)form.Controls["treeView1"];
				types.ExpandAll();
				// ExpandAll first, so every type node is found; the node whose QName equals
				// PartyType's name is then selected.
				types.SelectedNode = AllNodes(types.Nodes).OfType<SelectTypeTreeNode>().Single(n => n.QName == party);
				((FlatButton)form.Controls["button_Select"]).PerformClick();
			});
			Assert.Equal(party, typed.Type);

			editor.ValidateSchema();
			string file = Path.Combine(TestFolder.Create(), "New.xsd");
			editor.SaveSchema(file, true);
			string outline = Outline(tree.Nodes);
			Editor reopened = NewEditor();
			reopened.OpenSchema(file);
			Assert.Equal(outline, Outline(Tree(reopened).Nodes));
			XmlSchema saved;
			using (XmlReader reader = XmlReader.Create(file))
				saved = XmlSchema.Read(reader, null);
			Assert.Equal("PartyType", saved.Items.OfType<XmlSchemaComplexType>().Single().Name);
			XmlSchemaElement[] elements = saved.Items.OfType<XmlSchemaElement>().ToArray();
			// elements[0] is the owner, whose anonymous type's sequence holds Line; elements[1] is
			// the element typed by PartyType.
			Assert.Equal("Line", ((XmlSchemaElement)((XmlSchemaSequence)((XmlSchemaComplexType)elements[0].SchemaType).Particle).Items[0]).Name);
			Assert.Equal(party, elements[1].SchemaTypeName);

			string html = GenerateHtml(file);
			// The document names the anonymous type after its element, with "Type" appended.
			Assert.Contains(" " + elements[0].Name + "Type</span>", html);
			Assert.Contains(">Line<", html);
		}

		[Fact]
		public void AttributeAddedToATypeWithAnAttributeGroupKeepsTheGroup()
		{
			string file = Path.Combine(TestFolder.Create(), "Party.xsd");
			// PartyType refers to the attribute group Audit, next to which the new attribute is
			// added.
			File.WriteAllText(file, "<xs:schema targetNamespace='http://www.TEST.com' xmlns='http://www.TEST.com' xmlns:xs='http://www.w3.org/2001/XMLSchema' elementFormDefault='qualified'>"
				+ "<xs:attributeGroup name='Audit'><xs:attribute name='Stamp' type='xs:string'/></xs:attributeGroup>"
				+ "<xs:complexType name='PartyType'><xs:sequence><xs:element name='Name' type='xs:string'/></xs:sequence><xs:attributeGroup ref='Audit'/></xs:complexType>"
				+ "<xs:element name='Party' type='PartyType'/></xs:schema>");
			Editor editor = NewEditor();
			editor.OpenSchema(file);
			SchemaComplexType_Impl type = AllNodes(Tree(editor).Nodes).Select(n => n.Tag).OfType<SchemaComplexType_Impl>().Single();

			AddThroughWizard<SchemaAttribute_Impl>(new SchemaAttributeForm(type.Attributes, type.SchemaObject, type.IsCct, type.Name),
				attribute => { attribute.Name = "Code"; attribute.Type = new XmlQualifiedName("string", XmlSchema.Namespace); });
			editor.SaveSchema(file, true);

			XmlSchema saved;
			using (XmlReader reader = XmlReader.Create(file))
				saved = XmlSchema.Read(reader, null);
			XmlSchemaComplexType written = saved.Items.OfType<XmlSchemaComplexType>().Single();
			// After the save, both the group reference and the new attribute are in the type.
			Assert.Equal("Audit", written.Attributes.OfType<XmlSchemaAttributeGroupRef>().Single().RefName.Name);
			Assert.Equal("Code", written.Attributes.OfType<XmlSchemaAttribute>().Single().Name);
		}

		[Fact]
		public void ValidationRefusesAnElementWithoutAType()
		{
			Editor editor = NewEditor();
			editor.NewSchema();
			RootMenu(Tree(editor), "Add &Element");

			// ThrowsAny accepts any exception type; only its message is compared with resource
			// E-2515.
			Exception refused = Assert.ThrowsAny<Exception>(() => editor.ValidateSchema());
			Assert.Equal(Evnevia.Resources.ResourceHelper.GetMessage("E-2515"), refused.Message);
		}

		[Fact]
		public void SchemaWhoseImportsImportEachOtherOpensAndSavesWithThem()
		{
			string source = TestFolder.Create();
			File.WriteAllText(Path.Combine(source, "Order.xsd"),
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:p='urn:party' targetNamespace='urn:order'>" +
				"<xs:import namespace='urn:party' schemaLocation='Party.xsd'/><xs:element name='Order' type='p:PartyType'/></xs:schema>");
			// Party imports Code and Code imports Party, so opening Order has to follow an import
			// cycle.
			File.WriteAllText(Path.Combine(source, "Party.xsd"),
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:c='urn:code' targetNamespace='urn:party'>" +
				"<xs:import namespace='urn:code' schemaLocation='Code.xsd'/><xs:simpleType name='NameType'><xs:restriction base='xs:string'/></xs:simpleType>" +
				"<xs:complexType name='PartyType'><xs:attribute name='code' type='c:CodeType'/></xs:complexType></xs:schema>");
			File.WriteAllText(Path.Combine(source, "Code.xsd"),
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:p='urn:party' targetNamespace='urn:code'>" +
				"<xs:import namespace='urn:party' schemaLocation='Party.xsd'/><xs:simpleType name='CodeType'><xs:restriction base='p:NameType'/></xs:simpleType></xs:schema>");

			Editor editor = NewEditor();
			editor.OpenSchema(Path.Combine(source, "Order.xsd"));
			string file = Path.Combine(TestFolder.Create(), "Order.xsd");
			editor.SaveSchema(file, true);

			// The only box shown is the information box of the save, so the cycle raised no error.
			Assert.Equal(new[] { "Infomation" }, messages.Select(m => m.Split(' ')[0]));
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "Party.xsd")));
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "Code.xsd")));
		}

		[Fact]
		public void ElementRenamedToASiblingsNameInAChoiceIsRefusedAndCancelKeepsTheChoice()
		{
			XmlSchema schema = XmlSchema.Read(new StringReader(
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'><xs:complexType name='PaymentType'><xs:choice>" +
				"<xs:element name='Card' type='xs:string'/><xs:element name='Cash' type='xs:string'/></xs:choice></xs:complexType></xs:schema>"), null);
			XmlSchemaComplexType type = (XmlSchemaComplexType)schema.Items[0];
			SchemaChoiceComplexContent_Impl content = new SchemaChoiceComplexContent_Impl(schema, type, (XmlSchemaChoice)type.Particle);
			// The element form works on the choice's two elements.
			SchemaElementForm form = new SchemaElementForm(schema, content.Parent, content.Elements, content.ComplexTypeName);
			form.Show();
			((SchemaElement_Impl)((TreeView)form.Controls["treeView1"]).Nodes[0].Tag).Name = "Cash";

			((FlatButton)form.Controls["button_OK"]).PerformClick();
			// A name that clashes with a sibling keeps the form open after OK.
			Assert.False(form.IsDisposed, "the duplicate name was taken");
			((FlatButton)form.Controls["button_Cancel"]).PerformClick();

			// The schema's choice still reads Card, Cash, so the rename made in the form did not
			// reach it.
			Assert.Equal(new[] { "Card", "Cash" }, ((XmlSchemaChoice)type.Particle).Items.Cast<XmlSchemaElement>().Select(e => e.Name));
		}

		/// <summary>Generate Document: the schema's HTML document, as frmGenXsdDoc writes it.</summary>
		private string GenerateHtml(string xsd)
		{
			string output = Path.Combine(TestFolder.Create(), "Document.html");
			frmGenXsdDoc dialog = new frmGenXsdDoc();
			dialog.OpenedSchemaFile = xsd;
			dialog.Show();
			((ComboBox)dialog.Controls["cboOutput"]).SelectedItem = XsdDocOutputFileTypeEnumHelper.GetDescription(XsdOutputTypeEnum.XsdOutputFileType.Html);
			((TextEditBoxControl.TextEditBox)dialog.Controls["txtOutputFile"]).StringValue = output;
			((FlatButton)dialog.Controls["btnOk"]).PerformClick();
			// The notification box of a finished generation is the last one recorded.
			Assert.StartsWith("Notification", messages.Last());
			return File.ReadAllText(output);
		}

		[Fact]
		public void GenerateDocumentOfTwoSchemasThatIncludeEachOther()
		{
			string source = TestFolder.Create();
			File.WriteAllText(Path.Combine(source, "A.xsd"),
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns='urn:a' targetNamespace='urn:a'>" +
				"<xs:include schemaLocation='B.xsd'/><xs:element name='Order' type='BType'/><xs:simpleType name='AType'><xs:restriction base='xs:string'/></xs:simpleType></xs:schema>");
			// B includes A back, and its BType restricts A's AType, so each file needs the other.
			File.WriteAllText(Path.Combine(source, "B.xsd"),
				"<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns='urn:a' targetNamespace='urn:a'>" +
				"<xs:include schemaLocation='A.xsd'/><xs:simpleType name='BType'><xs:restriction base='AType'/></xs:simpleType></xs:schema>");
			string html = GenerateHtml(Path.Combine(source, "A.xsd"));
			Assert.Contains("BType", html);
		}

		[Fact]
		public void GenerateDocumentWritesTheSchemaAsHtml()
		{
			string html = GenerateHtml(TestFolder.Data("SchemaEditor", "Shipment.xsd"));
			// Only the generation's notification box was shown.
			Assert.Single(messages);
			Assert.Contains("<html", html, StringComparison.OrdinalIgnoreCase);
			Assert.Contains(">Shipment<", html);
			Assert.Contains("ShipmentType", html);
			Assert.Contains("Carrier", html);
		}
	}
}
