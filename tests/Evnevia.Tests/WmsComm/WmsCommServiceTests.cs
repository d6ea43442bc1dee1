/*
 * Runs the WmsComm remote service end to end and checks its answers against the files and logger
 * database it reads. xUnit builds a new instance for each test, so each test gets its own baseDir
 * and its own host process on a free loopback port, disposed by its using block. StartWithWmsSvc
 * must run before the host is built: it writes the service table, sets SERVICE_TABLE for the child
 * process to inherit, and keeps the WMSSVC folder in wmsSvc for tests that seed the logger
 * database. Each test then takes a fresh remote object from the published factory.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Threading;
using Evnevia.DbDataService;
using Evnevia.Remote.WmsComm;
using Evnevia.ValueObjects.WmsConfigurationVO;
using Evnevia.ValueObjects.WmsStatisticValueObjects;
using LargeObjectTransfer;
using Xunit;

namespace Evnevia.Tests.WmsComm
{
	public class WmsCommServiceTests
	{
		/// <summary>
		/// Credentials the host's copied login config is expected to accept; they are sent plain,
		/// with the hash flag false.
		/// </summary>
		private const string SampleUser = "wmsadmin";
		private const string SamplePassword = "wmscomm-secret";

		private readonly string baseDir = TestFolder.Create();

		/// <summary>
		/// Set only by StartWithWmsSvc; it stays null in the upload test, which builds the host
		/// directly.
		/// </summary>
		private string wmsSvc;

		/// <summary>
		/// The host with a WMSSVC folder beside it, which 025 finds through the service manager stand-in's
		/// table (SERVICE_TABLE, inherited by the host process).
		/// </summary>
		private WmsCommHost StartWithWmsSvc()
		{
			wmsSvc = WmsCommHost.WmsSvcFolder(baseDir);
			// The table and the variable must exist before the host starts, because the child
			// process takes its environment when it starts.
			string table = Path.Combine(baseDir, "services");
			File.WriteAllText(table, string.Join("\t", "Evnevia.WMSSVC", Path.Combine(wmsSvc, "Evnevia.WMSSVC.exe"), Path.Combine(baseDir, "wmssvc.lock")) + "\n");
			Environment.SetEnvironmentVariable("SERVICE_TABLE", table);
			return new WmsCommHost(baseDir);
		}

		/// <summary>A new remote object, as the monitor gets it.</summary>
		private static IRemoteWmsComm NewRemoteWmsComm(WmsCommHost host)
		{
			// Each call goes through the factory proxy, so each test works on its own remote
			// object, as the monitor does.
			return host.Get<IRemoteWmsCommFactory>("RemoteWmsCommFactory.rem").GetNewInstance();
		}

		[Fact]
		public void LoginAcceptsSampleUserAndRefusesWrongPassword()
		{
			using (WmsCommHost host = StartWithWmsSvc())
			{
				IRemoteWmsComm comm = NewRemoteWmsComm(host);
				Assert.True(comm.IsValidLoginUser(SampleUser, SamplePassword, false));
				// With the flag true, the second argument is taken as the hash, computed here by
				// the service itself, so the plain and hashed forms of one password both pass.
				Assert.True(comm.IsValidLoginUser(SampleUser, comm.GetMD5HashValue(SamplePassword), true));
				Assert.False(comm.IsValidLoginUser(SampleUser, "wrong", false));

				// The monitor's keep-alive members through the interface.
				comm.KeepAliveSpan = 7;
				// Only the flag is checked after each call, and the span set to 7 must read back
				// unchanged after both.
				comm.KeepAlive(false, 2);
				Assert.False(comm.KeepAliveFlag);
				comm.KeepAlive(true);
				Assert.True(comm.KeepAliveFlag);
				Assert.Equal(7, comm.KeepAliveSpan);
			}
		}

		[Fact]
		public void MonitorFolderListNamesTheWmsSvcFolders()
		{
			using (WmsCommHost host = StartWithWmsSvc())
			{
				IRemoteWmsComm comm = NewRemoteWmsComm(host);
				// The sample config lists one folder, whose base path WmsSvcFolder rewrote under
				// baseDir, so the single entry must be baseDir/Incoming.
				WmsFolderSettingVO folder = (WmsFolderSettingVO)Assert.Single(comm.GetWmsMonitorFolderList());
				Assert.Equal(Path.Combine(baseDir, "Incoming"), folder.FolderName);
			}
		}

		[Fact]
		public void StatisticFigureReturnsTheLoggerRowsOfTheRange()
		{
			using (WmsCommHost host = StartWithWmsSvc())
			{
				IRemoteWmsComm comm = NewRemoteWmsComm(host);
				OleDbParameter id = new OleDbParameter("@MessageID", System.Data.OleDb.OleDbType.VarChar, 255) { Value = "MSG-1" };
				OleDbParameter received = new OleDbParameter("@ReceiveDateTime", System.Data.OleDb.OleDbType.DBTimeStamp) { Value = DateTime.Now.AddDays(-2) };
				OleDbParameter status = new OleDbParameter("@Status", System.Data.OleDb.OleDbType.VarChar, 50) { Value = "Success" };
				WmsCommHost.Logger(Path.Combine(wmsSvc, "Log", "LoggerDB.db")).ExecuteQuery(
					"INSERT INTO IncomingEVNEVIAMessage (MessageID, ReceiveDateTime, Status) VALUES (@MessageID, @ReceiveDateTime, @Status)",
					CommandType.Text, new[] { id, received, status });

				// The row is two days old, so the range from three days back to today includes it
				// and the range from one day back excludes it.
				WmsStatisticVO stat = (WmsStatisticVO)Assert.Single(comm.GetWmsStatisticFigure(DateTime.Today.AddDays(-3), DateTime.Today));
				Assert.Equal("MSG-1", stat.EvneviaMessageDO.MessageID);
				Assert.Empty(comm.GetWmsStatisticFigure(DateTime.Today.AddDays(-1), DateTime.Today));
			}
		}

		[Fact]
		public void PasswordUpdateIsStoredAndTakesOverTheLogin()
		{
			using (WmsCommHost host = StartWithWmsSvc())
			{
				IRemoteWmsComm comm = NewRemoteWmsComm(host);
				// A known user's update returns true; afterwards only the new password logs in,
				// and its hash is written into the host's copied config.
				Assert.True(comm.UpdateLoginUserPassword(SampleUser, "new-secret", false));

				Assert.True(comm.IsValidLoginUser(SampleUser, "new-secret", false));
				Assert.False(comm.IsValidLoginUser(SampleUser, SamplePassword, false));
				Assert.Contains(comm.GetMD5HashValue("new-secret"), File.ReadAllText(Path.Combine(host.Folder, "Evnevia.Remote.WmsComm.config")));
			}
		}

		[Fact]
		public void PasswordUpdateOfAnUnknownUserIsRefused()
		{
			using (WmsCommHost host = StartWithWmsSvc())
			{
				IRemoteWmsComm comm = NewRemoteWmsComm(host);
				// An unknown user gets false and the existing password keeps working.
				Assert.False(comm.UpdateLoginUserPassword("wmsadmin2", "new-secret", false));

				Assert.True(comm.IsValidLoginUser(SampleUser, SamplePassword, false));
			}
		}

		[Fact]
		public void UploadWritesTheFileIntoTheHostFolder()
		{
			// 150000 bytes cycling through 0..255, so any shifted or lost range fails the
			// byte-for-byte comparison.
			byte[] content = Enumerable.Range(0, 150000).Select(i => (byte)i).ToArray();
			string dest = Path.Combine(baseDir, "Incoming");

			using (WmsCommHost host = new WmsCommHost(baseDir))
			using (ProviderBasedOnStream provider = new ProviderBasedOnStream(new MemoryStream(content)))
			{
				Confirmation confirmation = new Confirmation();
				IContentDownloader downloader = host.Get<IContentDownloaderFactory>("ContentDownloaderFactory.rem").GetNewInstance();
				// Completion comes back through the confirmation's callback, so the test waits up
				// to 30 seconds on Done before reading the file.
				downloader.DownloadContent(provider, content.Length, confirmation, dest, "Order.xml");

				Assert.True(confirmation.Done.WaitOne(TimeSpan.FromSeconds(30)));
				Assert.Equal(content, File.ReadAllBytes(Path.Combine(dest, "Order.xml")));
				downloader.Dispose();
			}
		}

		/// <summary>The monitor's side of an upload: the host calls it back.</summary>
		private sealed class Confirmation : MarshalByRefObject, IDownloadConfirmation
		{
			/// <summary>
			/// Set when the host calls Downloaded over the client channel, which is registered with
			/// a Full type filter so such callbacks reach this object.
			/// </summary>
			public readonly ManualResetEvent Done = new ManualResetEvent(false);

			/// <summary>
			/// Progress reports are ignored; only completion matters to this test.
			/// </summary>
			public void Progress(int percent) { }

			// Mono's TCP channel takes one-way from the called class's method: without the attribute
			// here it answers the call, and that answer is read as the next portion's.
			[OneWay]
			public void OneWayProgress(int percent) { }

			public void Downloaded() { Done.Set(); }
		}
	}
}
