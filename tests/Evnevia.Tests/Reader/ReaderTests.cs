using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using Evnevia.AppSettingConfiguration;
using Evnevia.Reader;
using Evnevia.Reader.Configuration;
using Evnevia.Tests.Integrity;
using Evnevia.UI.Controls.MapControls;
using Microsoft.Win32;
using Xunit;

namespace Evnevia.Tests.Reader
{
	public class ReaderTests
	{
		/// <summary>A mapper from Order to Order with one line, Number to Number, as the Reader saves one.</summary>
		private const string Template = "<Conversion><Input /><Mapping /><Output /><MapperInfo>"
			+ "<Source Type=\"XML\" Root=\"Order\"><SourceInfo>wdd\\1.0\\Order.xsd</SourceInfo></Source>"
			+ "<Target Type=\"XML\" Root=\"Order\"><TargetInfo>wdd\\1.0\\Order.xsd</TargetInfo></Target>"
			+ "<FunctionBoxes /><Lines><Line Id=\"5f0c1d2e-0000-4000-8000-000000000001\">"
			+ "<LineSourceType>TREENODE</LineSourceType><LineSourceInfo>Schemas\\Order\\Number</LineSourceInfo>"
			+ "<LineTargetType>TREENODE</LineTargetType><LineTargetInfo>Schemas\\Order\\Number</LineTargetInfo>"
			+ "</Line></Lines></MapperInfo></Conversion>";

		/// <summary>
		/// Presses Open in the next file dialog, as the user does once the dialog shows the file name.
		/// </summary>
		private static void AcceptNextFileDialog()
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form.Modal && form.AcceptButton != null)
					{
						timer.Dispose();
						form.AcceptButton.PerformClick();
						return;
					}
			};
			timer.Start();
		}

		/// <summary>A shown mapper document opened from the file through File › Open.</summary>
		private static MapperPanel Open(Form form, RMapperEditorPanel panel, string file)
		{
			form.Controls.Add(panel);
			form.Show();
			panel.OpenFileDialog.FileName = file;
			AcceptNextFileDialog();
			Assert.Equal(DialogResult.OK, panel.DoOpenCommand("Conversion Protocol Data files (*.cnv)|*.cnv", ".cnv", ""));
			Control[] found = panel.Controls.Find("mapperPanel", true);
			return (MapperPanel)found[0];
		}

		[Fact]
		public void MapperFileIsOpenedSavedWithItsConversionAndOpenedAgain()
		{
			AppConfigSetting setting = AppConfigSetting.GetInstance();
			setting.XslTagPrefix = "xsl";
			setting.W3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
			// The schema folder, as Configuration › Schema Folder keeps it; mapper files
			// name their schemas in lower case.
			string root = TestFolder.Create();
			Directory.CreateDirectory(Path.Combine(root, "wdd", "1.0"));
			foreach (string file in Directory.GetFiles(Sample.Path("schemas", "Wdd", "1.0")))
				File.Copy(file, Path.Combine(root, "wdd", "1.0", Path.GetFileName(file)));
			RegistryKey key = Registry.LocalMachine.CreateSubKey(ReaderUtil.ConfigRegistry);
			object oldRoot = key.GetValue(ReaderUtil.SchemaRootFolderRegistryName);
			key.SetValue(ReaderUtil.SchemaRootFolderRegistryName, root);
			try
			{
				string dir = TestFolder.Create();
				string template = Path.Combine(dir, "Order2Order.cnv");
				File.WriteAllText(template, Template);
				string saved = Path.Combine(dir, "Saved.cnv");
				using (Form form = new Form())
				{
					RMapperEditorPanel panel = new RMapperEditorPanel();
					MapperPanel mapper = Open(form, panel, template);
					Assert.Equal("Order", mapper.TreeViewSource.Nodes[0].Nodes[0].Text);
					Assert.Equal(1, mapper.LineControlsAdapter.Lines.Count);
					Assert.False(panel.IsDirty);

					// Saved under the name Save As gave it.
					panel.AppInfo.Save = saved;
					panel.DoSaveCommand();
				}

				// The saved file carries the conversion of the mapping, which copies the order number.
				XmlDocument doc = new XmlDocument();
				doc.Load(saved);
				XslCompiledTransform transform = new XslCompiledTransform();
				transform.Load(XmlReader.Create(new StringReader(doc.DocumentElement["Mapping"].InnerText)));
				StringWriter output = new StringWriter();
				transform.Transform(Sample.Path("data", "Order-valid.xml"), null, output);
				Assert.Contains(">A-1001</Number>", output.ToString());

				using (Form form = new Form())
				{
					RMapperEditorPanel panel = new RMapperEditorPanel();
					MapperPanel mapper = Open(form, panel, saved);
					Assert.Equal(1, mapper.LineControlsAdapter.Lines.Count);
				}
			}
			finally
			{
				if (oldRoot == null)
					key.DeleteValue(ReaderUtil.SchemaRootFolderRegistryName, false);
				else
					key.SetValue(ReaderUtil.SchemaRootFolderRegistryName, oldRoot);
				key.Close();
			}
		}

		[Fact]
		public void InformationDialogReportsAMissingCountryFile()
		{
			// The program's folder without its CountryCode.xml; the error box is answered as a user would.
			string oldDirectory = ReaderUtil.AppicationDirectory;
			ReaderUtil.AppicationDirectory = TestFolder.Create();
			string shown = null;
			Timer answer = new Timer();
			answer.Interval = 200;
			answer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is MessageBoxComponent.MessageBoxForm)
					{
						shown = form.Controls.Find("txtMsg", true)[0].Text;
						((FlatButtonControl.FlatButton)form.Controls.Find("btnOne", true)[0]).PerformClick();
						return;
					}
			};
			answer.Start();
			try
			{
				using (RInfoConfig dialog = new RInfoConfig())
					dialog.Show();
			}
			finally
			{
				answer.Dispose();
				ReaderUtil.AppicationDirectory = oldDirectory;
			}

			Assert.Contains(ReaderUtil.CountryCodeFile, shown);
		}
	}
}
