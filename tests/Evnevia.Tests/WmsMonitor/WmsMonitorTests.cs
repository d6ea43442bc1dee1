/*
 * Drives the WmsMonitor client against a running WmsComm host. MonitorSession builds a WMSSVC
 * folder, starts the host with SERVICE_TABLE pointing at it, copies the monitor's settings with
 * the port rewritten, and runs the start-up steps that load settings and configure remoting.
 * WmsMonitorTests shares that one session through xUnit's class fixture, so every test uses the
 * same host process and logger database. Answering's timer reads and closes the message boxes the
 * code under test opens, and their texts become the test's evidence. Private members of Container,
 * RemoteSetting and EvneviaMonitor are reached by reflection.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evnevia.AppSettingConfiguration;
using Evnevia.DbDataService;
using Evnevia.Remote.WmsComm;
using Evnevia.Tests.WmsComm;
using Evnevia.ValueObjects.ValueObjectHelper;
using Evnevia.ValueObjects.WmsAdminConfigurationVO;
using Evnevia.WmsMonitor;
using Evnevia.WmsMonitor.ExcelUtility;
using LanguageCaptionHelper;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Evnevia.Tests.WmsMonitor
{
	/// <summary>
	/// The monitor as it starts: its shipped settings (the login profile moved to the port of a WmsComm
	/// host on loopback) loaded into the settings objects, and remoting configured by Container from
	/// the shipped template. Remoting is configured once a process, so the tests share one host.
	/// </summary>
	public sealed class MonitorSession : IDisposable
	{
		public readonly string BaseDir = TestFolder.Create();
		public readonly string WmsSvc;
		public readonly WmsCommHost Host;

		public MonitorSession()
		{
			// Builds the WMSSVC folder and its logger database, which the host and the statistics
			// test read.
			WmsSvc = WmsCommHost.WmsSvcFolder(BaseDir);
			// The service manager's table (stubs/WinServiceManager), read by the host: where WMSSVC is installed.
			string table = Path.Combine(BaseDir, "services");
			File.WriteAllText(table, string.Format("Evnevia.WMSSVC\t{0}\t{1}\n", Path.Combine(WmsSvc, "Evnevia.WMSSVC.exe"), Path.Combine(BaseDir, "wmssvc.lock")));
			// The old value is saved and restored afterwards, so only the started host sees this
			// table.
			string before = Environment.GetEnvironmentVariable("SERVICE_TABLE");
			Environment.SetEnvironmentVariable("SERVICE_TABLE", table);
			try
			{
				Host = new WmsCommHost(BaseDir);
			}
			finally
			{
				Environment.SetEnvironmentVariable("SERVICE_TABLE", before);
			}

			string monitor = Path.Combine(BaseDir, "monitor");
			Directory.CreateDirectory(monitor);
			// Each shipped file is copied with its login port replaced, so the monitor connects to
			// this host rather than to port 5354.
			foreach (string file in Directory.GetFiles(TestFolder.Data("WmsMonitor")))
				File.WriteAllText(Path.Combine(monitor, Path.GetFileName(file)),
					File.ReadAllText(file).Replace("<PortNumber>5354</PortNumber>", "<PortNumber>" + Host.Port + "</PortNumber>"));

			// Container.PrepareAppConfigSetting with the program's folder and name.
			AppConfigSetting config = AppConfigSetting.GetInstance();
			config.ApplicationPath = monitor;
			config.ApplicationName = "Evnevia.WmsMonitor";
			config.ApplicationConfigurationFile = Path.Combine(monitor, "Evnevia.WmsMonitor.config");
			// The order matters: first the application settings, then the admin settings from the
			// same file, and remoting last.
			Assert.True(new AppConfigSettingHelper().GetAppConfigSettingContent());
			Assert.True(WmsAdminAppConfigSettingVOHelper.GetWmsAdminAppConfigSetting(config.ApplicationConfigurationFile));
			Assert.True((bool)Call("ConstructRemoteConnectionConfiguration"));
		}

		/// <summary>A private step of the program's start-up (Container).</summary>
		public static object Call(string method)
		{
			// Invoke passes no arguments, so only parameterless static non-public methods can be
			// called this way.
			return typeof(Container).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
		}

		/// <summary>
		/// Runs the action, answering the message boxes it shows (every form but the given ones) while
		/// their loop runs; returns their texts.
		/// </summary>
		public static string[] Answering(Action action, params Form[] keep)
		{
			ArrayList texts = new ArrayList();
			// A Windows Forms timer ticks on the UI thread even while a modal box's loop runs, so
			// it can close a box the action is blocked on.
			Timer answer = new Timer { Interval = 200 };
			answer.Tick += delegate
			{
				// Every open form except those in keep is treated as a box. ToArray takes a copy
				// first, because Close changes OpenForms during the loop.
				foreach (Form box in Application.OpenForms.Cast<Form>().Except(keep).ToArray())
				{
					// Mono's message box draws its text itself.
					FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
					// Each entry is the box caption, a colon, then the message, taken from
					// msgbox_text or else joined from the child controls' texts.
					texts.Add(box.Text + ": " + (text != null ? text.GetValue(box) : string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text))));
					box.Close();
				}
			};
			answer.Start();
			try
			{
				action();
			}
			finally
			{
				answer.Stop();
			}
			return texts.Cast<string>().ToArray();
		}

		public void Dispose()
		{
			Host.Dispose();
		}
	}

	public class WmsMonitorTests : IClassFixture<MonitorSession>
	{
		private readonly MonitorSession session;

		public WmsMonitorTests(MonitorSession session)
		{
			this.session = session;
		}

		[Fact]
		public void LoginAcceptsTheProfilePasswordAndRefusesAWrongOne()
		{
			WmsAdminUserLoginProfileVO profile = WmsAdminAppConfigSettingVOHelper.GetLastUsedLoginProfileInfo();
			string stored = profile.WmsServerPwd;
			bool valid = false;
			// The profile's stored hash logs in without showing any box.
			Assert.Empty(MonitorSession.Answering(() => valid = (bool)MonitorSession.Call("IsValidUserLogin")));
			Assert.True(valid);
			try
			{
				// Setting the cached profile to a wrong password's hash makes the same call return
				// false, still without a box. The finally block restores the stored hash so that
				// later tests in the shared session can log in.
				profile.WmsServerPwd = EvneviaMonitorUtility.MD5("wrong");
				Assert.Empty(MonitorSession.Answering(() => valid = (bool)MonitorSession.Call("IsValidUserLogin")));
				Assert.False(valid);
			}
			finally
			{
				profile.WmsServerPwd = stored;
			}

			// The refusal's message from the shipped caption file.
			AppConfigSetting config = AppConfigSetting.GetInstance();
			// The test only checks that the refusal text exists in the caption table.
			Assert.NotEmpty(LanguageCaptionTool.GetLangTextMSG(config.LanguageCaptionDataTable, config.LanguageCode, config.ApplicationName, "InvalidUserLogin"));
		}

		[Fact]
		public void LoginFormWithAnEmptyProfileNameStaysOpenWithItsMarkersAndCancels()
		{
			// The login form as Container shows it; Ok with the profile name cleared, as a click does.
			RemoteSetting form = new RemoteSetting();
			// The same Closing handler Container attaches, so the close attempt goes through the
			// program's own check.
			form.Closing += new System.ComponentModel.CancelEventHandler(Container.rs_Closing);
			ArrayList errors = new ArrayList();
			// Exceptions thrown in event handlers go to Application.ThreadException rather than to
			// the test, so they are collected here and asserted empty.
			System.Threading.ThreadExceptionEventHandler record = delegate(object sender, System.Threading.ThreadExceptionEventArgs e) { errors.Add(e.Exception); };
			Application.ThreadException += record;
			try
			{
				form.Show();
				TextEditBoxControl.TextEditBox profile = (TextEditBoxControl.TextEditBox)typeof(RemoteSetting).GetField("txtProfileName", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				FlatButtonControl.FlatButton ok = (FlatButtonControl.FlatButton)typeof(RemoteSetting).GetField("btnOk", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
				profile.Focus();
				profile.StringValue = string.Empty;
				ok.Focus();
				ok.PerformClick();
				// Pumps queued messages so that the click and any close attempt finish before the
				// asserts.
				for (int i = 0; i < 20; i++)
					Application.DoEvents();

				Assert.Empty(errors);
				// The empty name keeps the form open and puts an error marker on the field.
				Assert.True(form.Visible);
				Assert.NotEmpty(profile.ErrorIndicatorMessage);

				((FlatButtonControl.FlatButton)typeof(RemoteSetting).GetField("btnCancel", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
				Application.DoEvents();
				// Cancel marks the form as cancelled and hides it.
				Assert.True(form.IsCancelled);
				Assert.False(form.Visible);
			}
			finally
			{
				Application.ThreadException -= record;
				form.Dispose();
			}
		}

		[Fact]
		public void UploadPutsTheListedFilesIntoANewSubfolderOfTheMonitoredFolder()
		{
			string source = Path.Combine(session.BaseDir, "upload");
			Directory.CreateDirectory(source);
			string[] files = { Path.Combine(source, "Order.xml"), Path.Combine(source, "Order.xsd") };
			File.WriteAllBytes(files[0], Enumerable.Range(0, 150000).Select(i => (byte)i).ToArray());
			File.WriteAllText(files[1], "<schema/>");
			string incoming = Path.Combine(session.BaseDir, "Incoming");

			// The monitor window as the program shows it: its load fills the monitored folder list.
			EvneviaMonitor monitor = new EvneviaMonitor();
			// A close that is not the user's leaves the test process running.
			monitor.NormalFormCloseFlag = false;
			string[] messages;
			try
			{
				// The window is shown inside Answering so that any box raised during load or
				// upload is answered. The monitor itself is passed as kept so it is not closed.
				messages = MonitorSession.Answering(delegate
				{
					monitor.Show();
					TreeView list = (TreeView)typeof(EvneviaMonitor).GetField("tvwEvneviaMessageFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(monitor);
					// A header node first, then one node per full file path.
					list.Nodes.Add("EVNEVIA Message Components:");
					foreach (string file in files)
						list.Nodes.Add(file);
					// The click handler is called directly, with a null sender.
					typeof(EvneviaMonitor).GetMethod("btnUpload_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(monitor, new object[] { null, EventArgs.Empty });
				}, monitor);
			}
			finally
			{
				monitor.Close();
			}

			// The upload must create exactly one new subfolder, and the success message must name
			// it.
			string subfolder = Assert.Single(Directory.GetDirectories(incoming));
			Assert.Contains(messages, m => m.Contains("uploaded successful to subfolder " + Path.GetFileName(subfolder)));
			foreach (string file in files)
				Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(subfolder, Path.GetFileName(file))));
		}

		[Fact]
		public void StatisticsExportWritesTheLoggerRowsAndTotalsToAnXls()
		{
			// Four rows a minute apart from 09:00 yesterday, all inside the two-day range queried
			// below; row i has sender "Sender i".
			DateTime received = DateTime.Today.AddDays(-1).AddHours(9);
			string[] statuses = { "nil", "Warning", "error", "queued" };
			for (int i = 0; i < statuses.Length; i++)
				WmsCommHost.Logger(Path.Combine(session.WmsSvc, "Log", "LoggerDB.db")).ExecuteQuery(
					"INSERT INTO IncomingEVNEVIAMessage (MessageID, ReceiveDateTime, SenderName, Status) VALUES (@MessageID, @ReceiveDateTime, @SenderName, @Status)",
					CommandType.Text, new[] {
						new OleDbParameter("@MessageID", System.Data.OleDb.OleDbType.VarChar, 255) { Value = "STAT-" + i },
						new OleDbParameter("@ReceiveDateTime", System.Data.OleDb.OleDbType.DBTimeStamp) { Value = received.AddMinutes(i) },
						new OleDbParameter("@SenderName", System.Data.OleDb.OleDbType.VarChar, 255) { Value = "Sender " + i },
						new OleDbParameter("@Status", System.Data.OleDb.OleDbType.VarChar, 50) { Value = statuses[i] } });

			// As btnStatGen_Click: the figures through the monitor's remote object, then the export.
			IRemoteWmsComm comm = new RemoteWmsCommFactory().GetNewInstance();
			ArrayList figures = comm.GetWmsStatisticFigure(DateTime.Today.AddDays(-2), DateTime.Today);
			string file = Path.Combine(session.BaseDir, "WmsStatistics.xls");
			using (ExportExcelManager export = new ExportExcelManager())
				Assert.Equal(file, export.GenerateExcelExport(DateTime.Today.AddDays(-2), DateTime.Today, figures, file));

			ISheet sheet;
			using (FileStream stream = File.OpenRead(file))
				sheet = new HSSFWorkbook(stream).GetSheetAt(0);
			// Each sheet row becomes its cells' text, and missing rows become empty arrays, so
			// indexes stay aligned with row numbers.
			string[][] rows = Enumerable.Range(0, sheet.LastRowNum + 1)
				.Select(r => sheet.GetRow(r) == null ? new string[0] : sheet.GetRow(r).Cells.Select(c => c.ToString()).ToArray())
				.ToArray();

			Assert.StartsWith("Printing criteria: ", rows[0][0]);
			Assert.Equal(1, sheet.NumMergedRegions);
			Assert.True(sheet.GetRow(1).GetCell(0).CellStyle.GetFont(sheet.Workbook).IsBold);
			// Column 6 holds the shown status: nil becomes Passed, Warning stays, error becomes
			// Error, and queued is left blank.
			Assert.Equal(new[] { "Passed", "Warning", "Error", "" },
				statuses.Select((s, i) => rows.Single(r => r.Contains("Sender " + i))[6]).ToArray());
			// Queued adds only to the total, so the sheet shows one each of successful, error and
			// warning, and a total of 4.
			Assert.Contains(rows, r => r.SequenceEqual(new[] { "Successful count:", "1" }));
			Assert.Contains(rows, r => r.SequenceEqual(new[] { "Error count:", "1" }));
			Assert.Contains(rows, r => r.SequenceEqual(new[] { "Warning count:", "1" }));
			Assert.Contains(rows, r => r.SequenceEqual(new[] { "Total count:", "4" }));
		}
	}
}
