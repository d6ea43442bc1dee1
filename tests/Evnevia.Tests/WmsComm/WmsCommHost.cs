using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using DataAccessLayer11;

namespace Evnevia.Tests.WmsComm
{
	/// <summary>
	/// The Evnevia.WMSCOMM service as built (033's output folder, copied) run under mono-service, its
	/// host.exe.config moved to a free port; a client TCP channel on loopback as the monitor's.
	/// </summary>
	public sealed class WmsCommHost : IDisposable
	{
		private static readonly object channelLock = new object();
		private static bool channelRegistered;
		private readonly Process process;

		public readonly string Folder;
		public readonly int Port;

		public WmsCommHost(string baseDir)
		{
			Folder = Path.Combine(baseDir, "wmscomm");
			string built = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(WmsCommHost).Assembly.Location), "../../../../033_EvneviaWmsComm/bin/Debug"));
			Directory.CreateDirectory(Folder);
			foreach (string file in Directory.GetFiles(built))
				File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));

			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string hostConfig = Path.Combine(Folder, "host.exe.config");
			File.WriteAllText(hostConfig, File.ReadAllText(hostConfig).Replace("port=\"5354\"", "port=\"" + Port + "\""));

			ProcessStartInfo start = new ProcessStartInfo("mono-service", "--no-daemon -l:" + Path.Combine(baseDir, "wmscomm.lock") + " -d:" + Folder + " Evnevia.WmsComm.exe");
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.EnvironmentVariables["MONO_IOMAP"] = "all";
			process = Process.Start(start);
			process.OutputDataReceived += delegate { };
			process.ErrorDataReceived += delegate { };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();

			RegisterClientChannel();
			WaitForListener();
		}

		/// <summary>A proxy of the object the host publishes at the given URI.</summary>
		public T Get<T>(string objectUri)
		{
			return (T)Activator.GetObject(typeof(T), string.Format("tcp://127.0.0.1:{0}/{1}", Port, objectUri));
		}

		public void Dispose()
		{
			try
			{
				if (!process.HasExited)
					process.Kill();
				process.WaitForExit(10000);
			}
			catch (InvalidOperationException)
			{ }
		}

		/// <summary>
		/// A WMSSVC folder as the service's: the sample config (base folder moved under baseDir) and
		/// Log/LoggerDB.db made from the schema that 021 ships. Returns the folder.
		/// </summary>
		public static string WmsSvcFolder(string baseDir)
		{
			string folder = Path.Combine(baseDir, "wmssvc");
			Directory.CreateDirectory(Path.Combine(folder, "Log"));
			Directory.CreateDirectory(Path.Combine(baseDir, "Incoming"));
			File.WriteAllText(Path.Combine(folder, "Evnevia.WMSSVC.config"),
				File.ReadAllText(TestFolder.Data("ValueObjects", "Evnevia.WMSSVC.config")).Replace("/tmp/evnevia-wms", baseDir));
			string db = Path.Combine(folder, "Log", "LoggerDB.db");
			File.WriteAllBytes(db, new byte[0]);
			Logger(db).ExecuteQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LoggerDb.sql")), CommandType.Text);
			return folder;
		}

		public static DataAccessLayerBaseClass Logger(string db)
		{
			return DataAccessLayerFactory.GetDataAccessLayer("DataAccessLayer11.OleDbDataAccessLayer", "Data Source=" + db);
		}

		private static void RegisterClientChannel()
		{
			lock (channelLock)
			{
				if (channelRegistered)
					return;
				// Port 0 and a Full formatter, as the monitor's client template: the host calls back
				// the client's MarshalByRef objects.
				Hashtable props = new Hashtable();
				props["name"] = "WmsCommTestClient";
				props["port"] = 0;
				props["bindTo"] = "127.0.0.1";
				BinaryServerFormatterSinkProvider server = new BinaryServerFormatterSinkProvider();
				server.TypeFilterLevel = TypeFilterLevel.Full;
				ChannelServices.RegisterChannel(new TcpChannel(props, new BinaryClientFormatterSinkProvider(), server), false);
				channelRegistered = true;
			}
		}

		private void WaitForListener()
		{
			for (int i = 0; i < 100; i++)
			{
				if (process.HasExited)
					throw new InvalidOperationException("mono-service ended with " + process.ExitCode);
				try
				{
					using (TcpClient client = new TcpClient())
					{
						client.Connect(IPAddress.Loopback, Port);
						return;
					}
				}
				catch (SocketException)
				{
					Thread.Sleep(200);
				}
			}
			throw new TimeoutException("Evnevia.WMSCOMM does not listen on port " + Port);
		}
	}
}
