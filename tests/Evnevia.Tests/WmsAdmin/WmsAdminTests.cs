using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DataAccessLayer11;
using Evnevia.WmsAdmin;
using FlatButtonControl;
using Xunit;

namespace Evnevia.Tests.WmsAdmin
{
	using TextEditBox = TextEditBoxControl.TextEditBox;

	/// <summary>
	/// The admin window on a WMSSVC set up in a temporary folder, reached as the program reaches it: the service
	/// manager names the service's folder, Container.UpdateSingleton loads its config, the form is shown and used.
	/// </summary>
	public class WmsAdminTests : IDisposable
	{
		private readonly string baseDir = TestFolder.Create();
		private readonly string svcDir;
		private readonly string configFile;
		private readonly List<string> messages = new List<string>();
		private EvneviaAdmin form;
		private Timer closer;
		private readonly string serviceTable = Environment.GetEnvironmentVariable("SERVICE_TABLE");

		public WmsAdminTests()
		{
			svcDir = Path.Combine(baseDir, "svc");
			configFile = Path.Combine(svcDir, "Evnevia.WMSSVC.config");
			Directory.CreateDirectory(Path.Combine(svcDir, "Log"));
			foreach (string dir in new[] { "schemas", "Backup", "Error", "IncomingEmailBackup", "RawMessageBackup", "Incoming" })
				Directory.CreateDirectory(Path.Combine(baseDir, dir));

			// The sample service config with its base folder moved here, its addresses in a domain the admin's
			// e-mail rule takes (a 2-4 letter top level) and the grid tables in the column order the admin reads
			// them by (ID first, then the grid's columns).
			XDocument config = XDocument.Parse(File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config"))
				.Replace("/tmp/evnevia-wms", baseDir).Replace("@localhost", "@evnevia.test"));
			Reorder(config, "WmsFolderSetting", "ID", "FolderDesc", "FolderName");
			Reorder(config, "WmsDestinationFolderMapper", "ID", "ProjectID", "DomainID", "DomainVersion", "FileExtension", "HasBackendSystem", "DestinationFolder");
			Reorder(config, "WmsPredefinedSubjectOfficerEmail", "ID", "EmailAddress", "ProjectID", "DomainID");
			config.Save(configFile);
		}

		private static void Reorder(XDocument config, string table, params string[] order)
		{
			foreach (XElement row in config.Root.Elements(table))
				row.ReplaceNodes(row.Elements().OrderBy(e => Array.IndexOf(order, e.Name.LocalName) < 0 ? order.Length : Array.IndexOf(order, e.Name.LocalName)).ToArray());
		}

		/// <summary>Installs the service here, not running, in the service manager stand-in's table.</summary>
		private void RegisterWmsSvc()
		{
			string table = Path.Combine(baseDir, "services");
			File.WriteAllText(table, string.Join("\t", "Evnevia.WMSSVC", Path.Combine(svcDir, "Evnevia.WMSSVC.exe"), Path.Combine(baseDir, "wmssvc.lock")) + "\n");
			Environment.SetEnvironmentVariable("SERVICE_TABLE", table);
		}

		/// <summary>Shows the admin window on the service's config; message boxes it opens are read and closed.</summary>
		private void Open()
		{
			RegisterWmsSvc();
			Assert.True(Container.UpdateSingleton());
			form = new EvneviaAdmin();
			form.Show();
			closer = new Timer();
			closer.Interval = 200;
			closer.Tick += delegate
			{
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance) != null).ToArray())
				{
					messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
					open.Close();
				}
			};
			closer.Start();
		}

		private T Find<T>(string name) where T : class
		{
			return (T)(object)form.Controls.Find(name, true).Single();
		}

		private void Submit()
		{
			Find<FlatButton>("btnSubmit").PerformClick();
		}

		private DataSet SavedConfig()
		{
			DataSet ds = new DataSet();
			ds.ReadXml(configFile);
			return ds;
		}

		public void Dispose()
		{
			// Disposed, not closed: closing the window ends the process tree as the menu's Exit does.
			if (closer != null)
				closer.Dispose();
			if (form != null)
				form.Dispose();
			Environment.SetEnvironmentVariable("SERVICE_TABLE", serviceTable);
		}

		[Fact]
		public void SubmitRefusesABadSenderEmailAndSavesNothing()
		{
			Open();
			string before = File.ReadAllText(configFile);
			TextEditBox email = Find<TextEditBox>("tbNotifySenderEmail");
			email.StringValue = "not-an-address";
			Find<TextEditBox>("tbWaitingTime").IntegerValue = 7;

			Submit();

			Assert.Equal(new[] { "Updated Failed, Error exist!" }, messages);
			ErrorProvider provider = (ErrorProvider)typeof(TextEditBox).GetField("errPTextEditBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(email);
			Assert.Equal("Invalid Sender Email", provider.GetError(email.Controls.OfType<TextBox>().Single()));
			Assert.Equal(before, File.ReadAllText(configFile));
		}

		/// <summary>A predefined officer row without its e-mail is refused, the focus on that row's e-mail cell.</summary>
		[Fact]
		public void SubmitRefusesAnOfficerRowWithoutEmailOnItsCell()
		{
			Open();
			Find<TabControl>("tpEvneviaAdmin").SelectedTab = Find<TabPage>("tpOtherSetting");
			ShowErrorDataGrid grid = Find<ShowErrorDataGrid>("dgPreSubjOfficerEmail");
			((DataTable)grid.DataSource).Rows[0]["EmailAddress"] = "";

			Submit();

			Assert.Equal(new[] { "Updated Failed, Error exist!" }, messages);
			Assert.Equal(new DataGridCell(0, 0), grid.CurrentCell);
			Assert.Equal("subject.officer@evnevia.test", SavedConfig().Tables["WmsPredefinedSubjectOfficerEmail"].Rows[0]["EmailAddress"]);
		}

		[Fact]
		public void SubmitWritesTheChangedSettingsIntoTheServiceConfig()
		{
			Open();
			Find<TextEditBox>("tbWaitingTime").IntegerValue = 7;
			Find<TextEditBox>("tbNotifySMTPServer").StringValue = "mail.localhost";
			((DataTable)Find<ShowErrorDataGrid>("dgFolderSetting").DataSource).Rows[0]["FolderDesc"] = "Inbox";

			Submit();

			Assert.Equal("Updated Successful", messages.First());
			DataSet saved = SavedConfig();
			Assert.Equal("7", saved.Tables["WmsConfig"].Rows[0]["IterationThreadWaitMinute"]);
			Assert.Equal("mail.localhost", saved.Tables["WmsConfig"].Rows[0]["NotificationSMTPServer"]);
			Assert.Equal("Inbox", saved.Tables["WmsFolderSetting"].Rows[0]["FolderDesc"]);
			// POP3 passwords are stored encrypted again; the grid keeps them readable.
			Assert.NotEqual("wms-pop3-secret", saved.Tables["WmsPop3Setting"].Rows[0]["Pop3Password"]);
			Assert.Equal("wms-pop3-secret", ((DataTable)Find<ShowErrorDataGrid>("dgPop3Setting").DataSource).Rows[0]["Pop3Password"]);
		}

		[Fact]
		public void ArchiveRemovesBackupFoldersAndLoggerRowsOlderThanTheSetDays()
		{
			string db = Path.Combine(svcDir, "Log", "LoggerDB.db");
			File.WriteAllBytes(db, new byte[0]);
			DataAccessLayerBaseClass logger = DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db);
			logger.ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);
			logger.ExecuteQuery(string.Format("insert into IncomingEVNEVIAMessage (MessageID, ReceiveDateTime) values ('old', '{0:yyyy-MM-dd HH:mm:ss}'), ('new', '{1:yyyy-MM-dd HH:mm:ss}')",
				DateTime.Now.AddDays(-121), DateTime.Now.AddDays(-119)), CommandType.Text);
			foreach (string backup in new[] { "Backup", "IncomingEmailBackup", "RawMessageBackup" })
				foreach (string sub in new[] { "old", "new" })
				{
					string dir = Path.Combine(baseDir, backup, sub);
					Directory.CreateDirectory(dir);
					Directory.SetLastWriteTime(dir, DateTime.Now.AddDays(sub == "old" ? -121 : -119));
				}
			Open();

			((MenuItem)typeof(EvneviaAdmin).GetField("miArchive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();

			Assert.Equal(new[] { "Remove Backups Successful" }, messages);
			foreach (string backup in new[] { "Backup", "IncomingEmailBackup", "RawMessageBackup" })
				Assert.Equal(new[] { "new" }, Directory.GetDirectories(Path.Combine(baseDir, backup)).Select(Path.GetFileName));
			Assert.Equal("new", logger.ExecuteScalar("select group_concat(MessageID) from IncomingEVNEVIAMessage", CommandType.Text));
		}
	}
}
