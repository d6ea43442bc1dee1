/*
 * Creates empty files with unique names and makes sure working folders exist, adding a version
 * subfolder for government data.
 */
using System;
using System.IO;

using MineNor.IntegrityValidation;

namespace Evnevia.ComposerCommon
{
	/// <summary>
	/// Summary description for FileHelper.
	/// </summary>
	public class FileHelper
	{
		private static int counter = -1;		
		/// <summary>
		/// Inside a lock on the type, the shared counter is seeded once with a random value from 0
		/// to 65535, then incremented until prefix, counter and extension name no existing file.
		/// With the counter at 1234, prefix val and extension .xml, the first try is val1235.xml,
		/// so the extension must carry its own dot. The file is created empty and closed to reserve
		/// the name, and a null parent_dir means the system temp folder.
		/// </summary>
		public static FileInfo CreateTempFileName ( DirectoryInfo parent_dir, string prefix, string extension )
		{
			lock ( typeof ( FileHelper ) ) 
			{
				if ( counter == -1 ) counter = new Random().Next ( ) & 0xffff;
		
				if ( parent_dir == null )
				{
					parent_dir= new DirectoryInfo ( Path.GetTempPath ( ) ) ;
				}    
				if ( prefix == null ) prefix = string.Empty ;
				counter++ ;
				string fileName = parent_dir.FullName + Path.DirectorySeparatorChar + prefix + counter + extension ;
				FileInfo file_info = new FileInfo ( fileName ) ;
				while ( file_info.Exists) 
				{
					counter ++ ;
					fileName=   parent_dir.FullName + Path.DirectorySeparatorChar + prefix + counter + extension ;
					file_info = new FileInfo ( fileName ) ;
				}
				FileStream stream = file_info.Create ( ) ;
				stream.Close ( ) ;
				return file_info ;
			}
		}
		public static string GetInitialFilePath ( string strPath )
		{
			if ( !Directory.Exists ( strPath ) ) Directory.CreateDirectory ( strPath );
			return strPath;
		}
		/// <summary>
		/// The info type here comes from MineNor.IntegrityValidation, not from this namespace. For
		/// government data the path gains a version folder, for example work\schemas\2.1, and each
		/// level is created if it is missing.
		/// </summary>
		public static string GetInitialFilePath ( string strWorkDir, string strFolder, MineNor.IntegrityValidation.EvneviaInfo info )
		{
			string strReturn = GetInitialFilePath ( strWorkDir + Path.DirectorySeparatorChar + strFolder );
			if ( info.IsGovernment ) strReturn = GetInitialFilePath ( strReturn + Path.DirectorySeparatorChar + info.Version );
			return strReturn;
		}
	}
}
