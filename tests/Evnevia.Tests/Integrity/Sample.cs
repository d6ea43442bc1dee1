using System;
using System.IO;

namespace Evnevia.Tests.Integrity
{
	/// <summary>The shipped sample/ folder of the checkout, found above the test assembly.</summary>
	internal static class Sample
	{
		public static string Path(params string[] parts)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(System.IO.Path.Combine(dir, "sample", "schemas")))
				dir = Directory.GetParent(dir).FullName;
			dir = System.IO.Path.Combine(dir, "sample");
			foreach (string part in parts)
				dir = System.IO.Path.Combine(dir, part);
			return dir;
		}

		/// <summary>A copy of sample/schemas in a fresh folder.</summary>
		public static string CopySchemas()
		{
			string root = TestFolder.Create();
			foreach (string file in Directory.GetFiles(Path("schemas"), "*", SearchOption.AllDirectories))
			{
				string target = root + file.Substring(Path("schemas").Length);
				Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			return root;
		}
	}
}
