/*
 * Drives the Composer's data editor, conversion panel, signing menu and information dialog on a
 * real WinForms host, against a fresh copy of the sample schemas. The constructor loads the
 * program settings and points the stored Composer configuration at that copy. Dispose writes back
 * the configuration that was read before any change. A 200 ms timer scans the open forms and
 * answers each dialog: the schema picker chooses Order.xsd, the save confirmation presses OK or
 * Cancel according to cancelSave, message boxes press their first button, and Save As presses its
 * accept button. Any test that opens a dialog depends on that timer, and the information-dialog
 * test swaps in its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml;
using Evnevia.Composer;
using Evnevia.Composer.Configuration;
using Evnevia.Composer.Designer.CTreeViews;
using Evnevia.Composer.Designer.CTreeViews.CTreeNode;
using Evnevia.AppSettingConfiguration;
using Evnevia.ComposerCommon;
using Evnevia.Tests.Integrity;
using Evnevia.UI.Controls.SignatureControl;
using Evnevia.UI.Conversion.UI.ConversionPanels;
using FlatButtonControl;
using MessageBoxComponent;
using Microsoft.Win32;
using MineNor.IntegrityValidation;
using TextEditBoxControl;
using Xunit;

namespace Evnevia.Tests.Composer
{
	/// <summary>
	/// The Composer's documents on a copy of sample/schemas (HKLM\SOFTWARE\EVNEVIAComposer points at it);
	/// dialogs are answered by a timer as a user would.
	/// </summary>
	public class ComposerTests : IDisposable
	{
		/// <summary>
		/// The configuration as found before Configure changes it; Dispose puts it back.
		/// </summary>
		private readonly CAppConfiguration saved;
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own schema copy to
		/// write data beside.
		/// </summary>
		private readonly string root = Sample.CopySchemas();
		private readonly string output = TestFolder.Create();
		/// <summary>
		/// A Windows Forms timer ticks only while the UI thread pumps messages, which happens
		/// inside a modal dialog's loop or in Application.DoEvents, exactly when a dialog is
		/// waiting.
		/// </summary>
		private readonly Timer answer = new Timer();
		/// <summary>
		/// Holds panels that are not placed in a ComposerFORM.
		/// </summary>
		private readonly Form host = new Evnevia.Designer.DWinForm();
		/// <summary>
		/// Read by the timer on each tick, so a test can switch the answer between two saves.
		/// </summary>
		private bool cancelSave;

		public ComposerTests()
		{
			// As ComposerFORM_Load: the program's settings file beside it, then its registry key.
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			// The folder of the Composer assembly, where the settings file is looked for.
			setting.ApplicationPath = Path.GetDirectoryName(typeof(DataEditorPanel).Assembly.Location);
			setting.ApplicationName = "Evnevia.Composer";
			// Left empty so GetAppConfigSettingContent derives the file from the path and name, as
			// AppConfigSettingTests shows for Sample.config.
			setting.ApplicationConfigurationFile = string.Empty;
			Assert.True(new AppConfigSettingHelper().GetAppConfigSettingContent());
			// Makes sure the key exists before the configuration is read; Close releases the
			// handle at once.
			Registry.LocalMachine.CreateSubKey(ComposerUtil.ConfigRegistry).Close();
			saved = ComposerConfigHelper.GetAppConfiguration();
			// Messages are off by default; the save test turns them on to get the confirmation
			// box.
			Configure("TEST", false);

			answer.Interval = 200;
			answer.Tick += delegate
			{
				// ToArray copies OpenForms, because clicking a button closes a form and would
				// change the collection while it is being enumerated.
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				{
					// The schema picker is recognised by its tree control's name rather than by
					// its type.
					if (form.Controls.Find("eFileTreeView1", true).Length > 0)
						PickSchema(form, "Order.xsd");
					else if (form is CSaveMessageBox)
						((FlatButton)form.Controls[cancelSave ? "btnCancel" : "btnOK"]).PerformClick();
					else if (form is MessageBoxForm)
						((FlatButton)form.Controls.Find("btnOne", true)[0]).PerformClick();
					else if (form.Text == "Save As")
						((Button)form.AcceptButton).PerformClick();
				}
			};
			answer.Start();
			host.Size = new System.Drawing.Size(900, 500);
			host.Show();
		}

		public void Dispose()
		{
			// The timer is stopped first, then the host is closed, then the saved configuration
			// undoes Configure.
			answer.Dispose();
			host.Dispose();
			ComposerConfigHelper.SetAppConfiguration(saved);
		}

		private void Configure(string agentCode, bool showMessage)
		{
			// Read, change four fields, write back, so the other settings keep their stored
			// values.
			CAppConfiguration config = ComposerConfigHelper.GetAppConfiguration();
			config.CSchemaRootFolder = root;
			config.CAgentCode = agentCode;
			config.CCountryCode = "HK";
			config.CShowMessage = showMessage;
			ComposerConfigHelper.SetAppConfiguration(config);
		}

		/// <summary>Opens the schema tree down to the file and presses OK.</summary>
		private static void PickSchema(Form dialog, string file)
		{
			TreeView tree = (TreeView)dialog.Controls.Find("eFileTreeView1", true)[0];
			// Find expands every node it passes, so the path down to the file is open in the
			// dialog's tree.
			TreeNode node = Find(tree.Nodes, file);
			// If the file is not found yet, OK is not pressed; the dialog stays open and the next
			// tick tries again.
			if (node == null)
				return;
			tree.SelectedNode = node;
			((FlatButton)dialog.Controls.Find("btnOK", true)[0]).PerformClick();
		}

		private static TreeNode Find(TreeNodeCollection nodes, string text)
		{
			// A depth-first search in tree order: a node's own text is tested before its children
			// are searched, and the first match wins.
			foreach (TreeNode node in nodes.Cast<TreeNode>().ToArray())
			{
				if (node.Text == text)
					return node;
				// The node is expanded before its children are searched.
				node.Expand();
				TreeNode found = Find(node.Nodes, text);
				if (found != null)
					return found;
			}
			return null;
		}

		private DataEditorPanel NewDataFile()
		{
			DataEditorPanel panel = new DataEditorPanel();
			panel.Dock = DockStyle.Fill;
			host.Controls.Add(panel);
			// DoNewCommand opens the schema picker modally, and the timer answers it with
			// Order.xsd from the root folder.
			Assert.Equal(DialogResult.OK, panel.DoNewCommand(string.Empty, "*.xsd", root));
			return panel;
		}

		private static CTreeNodeBase Node(TreeNodeCollection nodes, string name)
		{
			// Select is lazy, so FirstOrDefault stops at the first match, searching depth-first by
			// BaseText. The result is null when no node has that name.
			return nodes.Cast<CTreeNodeBase>().Select(n => n.BaseText == name ? n : Node(n.Nodes, name)).FirstOrDefault(n => n != null);
		}

		[Fact]
		public void CompliantDataFileFromTheSampleSchemaKeepsItsValuesAndReportsTheEmptyRequiredOnes()
		{
			DataEditorPanel panel = NewDataFile();
			CTreeView tree = (CTreeView)panel.Controls.Find("treeView", true)[0];
			// Quantity is left empty on purpose: the asserts below expect the validation report to
			// name it.
			Node(tree.Nodes, "Number").ValueInstance.Value = "PO-1001";
			Node(tree.Nodes, "Code").ValueInstance.Value = "C-01";
			string file = Path.Combine(output, "Order.xml");

			panel.BuildXml(file, false);

			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("o", "http://schemas.example.org/evnevia/wdd/1.0");
			// Both set values must appear in the written file under the sample's target namespace.
			Assert.Equal("PO-1001", doc.SelectSingleNode("/o:Order/o:Number", ns).InnerText);
			Assert.Equal("C-01", doc.SelectSingleNode("/o:Order/o:Line/o:Code", ns).InnerText);
			IntegrityValidator validator = new IntegrityValidator();
			validator.WorkFolder = root;
			validator.ValidateXmlDocument(file);
			// The schemas are unchanged copies, so the integrity check passes, but XML validation
			// fails on the empty required Quantity.
			Assert.True(validator.IsIntegrityValid);
			Assert.False(validator.IsXmlValid);
			Assert.Contains(validator.ValidationItems.Cast<ValidationItem>(), item => item.Message.Contains("Quantity"));
		}

		[Fact]
		public void SaveCancelledAtTheConfirmationKeepsTheDocumentUnsaved()
		{
			// With messages on, DoSaveCommand shows the confirmation box that the timer answers
			// using cancelSave.
			Configure("TEST", true);
			DataEditorPanel panel = NewDataFile();
			string file = Path.Combine(output, "Order.xml");
			panel.AppInfo.Save = file;
			cancelSave = true;

			// A cancelled confirmation returns Cancel and writes nothing.
			Assert.Equal(DialogResult.Cancel, panel.DoSaveCommand());
			Assert.False(File.Exists(file));

			cancelSave = false;
			// The confirmed save returns None, not OK, and writes the file.
			Assert.Equal(DialogResult.None, panel.DoSaveCommand());
			Assert.True(File.Exists(file));
		}

		[Fact]
		public void ConversionTurnsTheSampleOrderThroughItsProtocolIntoTheOutputFolder()
		{
			string input = Sample.Path("conversion");
			// Disposing the form when the block ends still leaves the output file behind for the
			// reads below.
			using (ComposerFORM composer = new ComposerFORM())
			{
				composer.Show();
				CConversionPanel panel = new CConversionPanel();
				composer.AddFormPanel(panel);
				((TextEditBoxControl.TextEditBox)panel.Controls.Find("tbInput", true)[0]).StringValue = input;
				((TextEditBoxControl.TextEditBox)panel.Controls.Find("tbOutput", true)[0]).StringValue = output;
				// What leaving the input folder box does (SetupConversionList): one box a data file.
				ConversionPanel files = (ConversionPanel)panel.Controls.Find("convertionPanel", true)[0];
				files.BindFolder(input);
				// Single throws unless exactly one box shows Order.xml.
				ConversionBox order = files.ConversionBoxes.Cast<ConversionBox>().Single(box => box.InputFile.Text == "Order.xml");
				order.Checked = true;
				// The protocol is chosen explicitly: Order-Lines.cnv is the CSV mapping used in
				// ConversionToolTests.
				order.ConversionFile.Text = Path.Combine(input, "Order-Lines.cnv");

				ToolBarButton convert = new ToolBarButton();
				convert.ImageIndex = 5;
				// The conversion completes within this call, because the output is read right
				// after the form is closed.
				panel.HandleAdditionToolBarButtonClick(new ToolBarButtonClickEventArgs(convert));
			}

			// The output takes the input file's name with the .csv extension.
			string csv = File.ReadAllText(Path.Combine(output, "Order.csv"));
			Assert.Contains("Code", csv);
			Assert.Contains("A-1001", csv);
		}

		[Fact]
		public void DataFileSignedFromItsSignatureNodeChecksValidUntilAValueIsEdited()
		{
			X509Certificate2 certificate;
			// Puts a signing certificate into a user store; the finally block removes it whatever
			// happens.
			X509Store store = XmlSignatureTests.AddSignerToUserStore(out certificate);
			string file = Path.Combine(output, "Order.xml");
			try
			{
				using (ComposerFORM composer = new ComposerFORM())
				{
					composer.Show();
					DataEditorPanel panel = new DataEditorPanel();
					composer.AddFormPanel(panel);
					Assert.Equal(DialogResult.OK, panel.DoNewCommand(string.Empty, "*.xsd", root));
					CTreeView tree = (CTreeView)panel.Controls.Find("treeView", true)[0];
					// Every field is filled, including Quantity, so the signed file passes XML
					// validation, unlike the first test.
					foreach (string[] value in new[] { new[] { "Number", "PO-1001" }, new[] { "Name", "Ann" }, new[] { "Phone", "123" }, new[] { "Code", "C-01" }, new[] { "Quantity", "2" } })
						Node(tree.Nodes, value[0]).ValueInstance.Value = value[1];
					// The root node's menu adds the Signature node that is clicked next.
					Click(Node(tree.Nodes, "Order"), "Add Signature");
					// Signing writes to this path, and the file is loaded back from it below.
					panel.AppInfo.SaveAs = file;
					Click(Node(tree.Nodes, "Signature"), "Sign document");

					XmlDocument saved = new XmlDocument();
					saved.Load(file);
					// Rebinding from the saved file means Check verifies what was written, not the
					// editor's state before the save.
					panel.BindXml(saved);
					Assert.Equal(DigitalSignatureVerificationEnum.ValidDigitalSignature, Check(panel));
					IntegrityValidator validator = new IntegrityValidator();
					validator.WorkFolder = root;
					validator.ValidateXmlDocument(file);
					Assert.True(validator.IsXmlValid, validator.Message());

					// One value is changed in the file's text and rebound without signing again,
					// so the signature must no longer match.
					saved.LoadXml(File.ReadAllText(file).Replace("PO-1001", "PO-1002"));
					panel.BindXml(saved);
					Assert.Equal(DigitalSignatureVerificationEnum.InvalidDigitalSignature, Check(panel));
				}
			}
			finally
			{
				X509CertificateContext context = XmlSignatureHelper.GetX509CertificateFromStore();
				// With PersistKeyInCsp false, Clear deletes the key container as well as releasing
				// the key.
				context.RSA.PersistKeyInCsp = false;
				context.RSA.Clear();
				store.Remove(certificate);
				store.Close();
			}
		}

		private static void Click(CTreeNodeBase node, string text)
		{
			// Single throws unless exactly one menu item has that text.
			node.MenuItemsAdapter.MenuItemList.Cast<MenuItem>().Single(item => item.Text == text).PerformClick();
		}

		private static DigitalSignatureVerificationEnum Check(DataEditorPanel panel)
		{
			XmlDocument doc = new XmlDocument();
			// This overload returns the XML as a string instead of writing a file, so the panel's
			// current content is what gets checked.
			doc.LoadXml(panel.BuildXml(true, true));
			return SignatureEngine.CheckSignature(doc);
		}

		[Fact]
		public void LeavingAFieldEditorSelectsTheNextEditableField()
		{
			DataEditorPanel panel = NewDataFile();
			CTreeView tree = (CTreeView)panel.Controls.Find("treeView", true)[0];
			CTreeNodeBase number = Node(tree.Nodes, "Number");
			tree.SelectedNode = number;
			// The double click opens the in-place editor, which PlugInControl then exposes.
			number.OnDblClick(EventArgs.Empty);
			((TextEditBoxControl.TextEditBox)number.PlugInControl).StringValue = "PO-1001";
			// Lets the editor's queued events run before focus moves.
			Application.DoEvents();

			// Moving focus back to the tree makes the editor lose focus, which commits its value
			// and moves the selection.
			tree.Focus();
			Application.DoEvents();

			Assert.Equal("PO-1001", number.ValueInstance.Value);
			// Name is expected to be the next editable field after Number in the Order schema.
			Assert.Same(Node(tree.Nodes, "Name"), tree.SelectedNode);
		}

		[Fact]
		public void InformationDialogReportsAMissingCountryFile()
		{
			// The program's folder without its CountryCode.xml; the error box is answered here, so its text is kept.
			string oldDirectory = ComposerUtil.AppicationDirectory;
			// An empty folder, so the country file cannot be found.
			ComposerUtil.AppicationDirectory = TestFolder.Create();
			string shown = null;
			Timer record = new Timer();
			record.Interval = 200;
			record.Tick += delegate
			{
				foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
					if (form is MessageBoxForm)
					{
						shown = form.Controls.Find("txtMsg", true)[0].Text;
						((FlatButton)form.Controls.Find("btnOne", true)[0]).PerformClick();
					}
			};
			// Both timers answer MessageBoxForm, so answer is paused to let record read the text
			// before the box is closed.
			answer.Stop();
			record.Start();
			try
			{
				using (CInfoConfig dialog = new CInfoConfig())
					dialog.Show();
			}
			finally
			{
				// Restored in finally so a failure here does not leave the other tests without
				// their dialog answers or with the empty folder.
				record.Dispose();
				answer.Start();
				ComposerUtil.AppicationDirectory = oldDirectory;
			}

			// The error message must name the missing country file.
			Assert.Contains(ComposerUtil.CountryCodeFile, shown);
		}
	}
}
