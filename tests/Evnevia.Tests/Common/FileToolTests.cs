using System.Collections;
using System.IO;
using Common.FileHelper;
using Xunit;

namespace Evnevia.Tests.Common
{
	public class FileToolTests
	{
		[Fact]
		public void FilePathJoinsWithThisHostsSeparator()
		{
			// The expected value uses Path.Combine, so the test holds whichever separator the host
			// uses.
			Assert.Equal(Path.Combine("base", "file.xml"), FileTool.FilePath("base", "file.xml"));
		}

		[Fact]
		public void SearchDirectoryForFilesFindsFilesInFolderAndSubFolders()
		{
			string dir = TestFolder.Create();
			Directory.CreateDirectory(Path.Combine(dir, "sub"));
			File.WriteAllText(Path.Combine(dir, "a.xml"), "a");
			File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
			File.WriteAllText(Path.Combine(dir, "sub", "c.xml"), "c");

			Stack found = null;
			// found starts null, so the call must create the stack. The pattern matches a.xml and
			// sub/c.xml but not b.txt.
			FileTool.SearchDirectoryForFiles(ref found, Path.Combine(dir, "*.xml"), true);

			Assert.Equal(2, found.Count);
			Assert.Contains(Path.Combine(dir, "sub", "c.xml"), found.ToArray());
		}

		[Fact]
		public void GetDiskFreeSpaceReadsTheFoldersVolume()
		{
			long free, totalFree, total;
			FileTool.GetDiskFreeSpace(TestFolder.Create(), out free, out totalFree, out total);

			Assert.True(free > 0);
			// The caller's free space cannot exceed the volume's total free space, which cannot
			// exceed its size.
			Assert.True(total >= totalFree && totalFree >= free);
		}
	}
}
