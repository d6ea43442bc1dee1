using System.Diagnostics;
using Common.SystemHelper;
using Xunit;

namespace Evnevia.Tests.Common
{
	public class ProcessTerminateToolTests
	{
		[Fact]
		public void ChildProcessesOfThisProcessAreFoundAndKilled()
		{
			// The sleep program must be on the path; started this way it is a direct child of this
			// process.
			using (Process child = Process.Start(new ProcessStartInfo("sleep", "30") { UseShellExecute = false }))
			{
				Assert.Contains(child.Id, ProcessTerminateTool.GetChildProcessIds(Process.GetCurrentProcess().Id));

				ProcessTerminateTool.KillProcessTree(child.Id);
				// Gives the killed child up to five seconds to exit.
				Assert.True(child.WaitForExit(5000));
			}
		}
	}
}
