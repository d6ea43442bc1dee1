using System;
using System.Collections.Generic;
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
		private readonly string root = Sample.CopySchemas();
		private readonly List<string> messages = new List<string>();
		private readonly Timer answer = new Timer();
		private readonly Form host = new Form();

		public SchemaEditorTests()
		{
			RegistryKey key = Registry.LocalMachine.OpenSubKey(ComposerUtil.ConfigRegistry);
			if (key != null)
			{
				key.Close();
				saved = ComposerConfigHelper.GetAppConfiguration();
			}
			Registry.LocalMachine.CreateSubKey(ComposerUtil.ConfigRegistry).Close();
			CAppConfiguration config = ComposerConfigHelper.GetAppConfiguration();
			config.CSchemaRootFolder = root;
			config.CAgentCode = "TEST";
			ComposerConfigHelper.SetAppConfiguration(config);
			ComposerConstant.newImports.Clear();
			ComposerConstant.newIncludes.Clear();

			answer.Interval = 200;
			answer.Tick += delegate
			{
				foreach (MessageBoxForm box in Application.OpenForms.OfType<MessageBoxForm>().ToArray())
				{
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
			return control.Text + " " + string.Join(" ", control.Controls.Cast<Control>().Select(Texts));
		}

		private Editor NewEditor()
		{
			Editor editor = new Editor();
			editor.Dock = DockStyle.Fill;
			host.Controls.Clear();
			host.Controls.Add(editor);
			return editor;
		}

		private static SchemaTreeView Tree(Editor editor)
		{
			return editor.Controls.OfType<SchemaTreeView>().Single();
		}

		private static string Outline(TreeNodeCollection nodes)
		{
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
			fill((T)((PropertyGrid)wizard.Controls["propertyGrid1"]).SelectedObject);
			((FlatButton)wizard.Controls["button_OK"]).PerformClick();
			Assert.True(wizard.IsDisposed, "the wizard refused its entries");
		}

		[Fact]
		public void NewSchemaWithElementChildAndAttributeValidatesSavesAndOpensAgain()
		{
			Editor editor = NewEditor();
			editor.NewSchema();
			SchemaTreeView tree = Tree(editor);
			XmlQualifiedName xsString = new XmlQualifiedName("string", XmlSchema.Namespace);

			RootMenu(tree, "Add &ComplexType");
			SchemaComplexType_Impl type = (SchemaComplexType_Impl)tree.SelectedNode.Tag;
			ISchemaDefaultComplexContent content = (ISchemaDefaultComplexContent)type.Content;
			AddThroughWizard<SchemaElement_Impl>(new SchemaElementForm(content.SchemaObject, content.Parent, content.Elements, content.ComplexTypeName),
				child => { child.Name = "Child"; child.Type = xsString; });
			AddThroughWizard<SchemaAttribute_Impl>(new SchemaAttributeForm(type.Attributes, type.SchemaObject, type.IsCct, type.Name),
				attribute => { attribute.Name = "Code"; attribute.Type = xsString; });

			RootMenu(tree, "Add &Element");
			((ISchemaElement)tree.SelectedNode.Tag).Type = new XmlQualifiedName(type.Name, tree.XmlSchema.TargetNamespace);

			editor.ValidateSchema();
			string file = Path.Combine(TestFolder.Create(), "New.xsd");
			editor.SaveSchema(file, true);

			Assert.StartsWith("Infomation", messages.Last());
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(file), "cct.xsd")));
			XmlSchema saved;
			using (XmlReader reader = XmlReader.Create(file))
				saved = XmlSchema.Read(reader, null);
			XmlSchemaComplexType written = saved.Items.OfType<XmlSchemaComplexType>().Single();
			Assert.Equal("Child", ((XmlSchemaElement)((XmlSchemaSequence)written.Particle).Items[0]).Name);
			Assert.Equal("Code", ((XmlSchemaAttribute)written.Attributes[0]).Name);
			Assert.Equal(type.Name, saved.Items.OfType<XmlSchemaElement>().Single().SchemaTypeName.Name);

			string outline = Outline(tree.Nodes);
			Editor reopened = NewEditor();
			reopened.OpenSchema(file);
			Assert.Contains("Element1", outline);
			Assert.Equal(outline, Outline(Tree(reopened).Nodes));
		}

		[Fact]
		public void ValidationRefusesAnElementWithoutAType()
		{
			Editor editor = NewEditor();
			editor.NewSchema();
			RootMenu(Tree(editor), "Add &Element");

			Exception refused = Assert.ThrowsAny<Exception>(() => editor.ValidateSchema());
			Assert.Equal(Evnevia.Resources.ResourceHelper.GetMessage("E-2515"), refused.Message);
		}

		[Fact]
		public void GenerateDocumentWritesTheSchemaAsHtml()
		{
			string output = Path.Combine(TestFolder.Create(), "Shipment.html");
			frmGenXsdDoc dialog = new frmGenXsdDoc();
			dialog.OpenedSchemaFile = TestFolder.Data("SchemaEditor", "Shipment.xsd");
			dialog.Show();
			((ComboBox)dialog.Controls["cboOutput"]).SelectedItem = XsdDocOutputFileTypeEnumHelper.GetDescription(XsdOutputTypeEnum.XsdOutputFileType.Html);
			((TextEditBoxControl.TextEditBox)dialog.Controls["txtOutputFile"]).StringValue = output;
			((FlatButton)dialog.Controls["btnOk"]).PerformClick();

			Assert.StartsWith("Notification", messages.Single());
			string html = File.ReadAllText(output);
			Assert.Contains("<html", html, StringComparison.OrdinalIgnoreCase);
			Assert.Contains(">Shipment<", html);
			Assert.Contains("ShipmentType", html);
			Assert.Contains("Carrier", html);
		}
	}
}
