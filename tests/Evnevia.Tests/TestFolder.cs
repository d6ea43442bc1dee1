using System;
using System.IO;

namespace Evnevia.Tests
{
	/// <summary>Fresh folders under the temporary folder for one test each.</summary>
	internal static class TestFolder
	{
		public static string Create()
		{
			string dir = Path.Combine(Path.GetTempPath(), "evnevia-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		/// <summary>The folder the test data was copied to, beside the test assembly.</summary>
		public static string Data(params string[] parts)
		{
			string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
			foreach (string part in parts)
				dir = Path.Combine(dir, part);
			return dir;
		}
	}
}
