/*
 * Creates uniquely named folders and deletes folders with retries. Names are built from a prefix
 * plus either a hyphen-free GUID or a timestamp. They go under a given parent, the system temp
 * folder or the current directory. Every create and delete takes the same static lock through
 * TimedLock, so these calls run one at a time within the process. DeleteFolder first removes files
 * in a few passes, skipping files still in use. It then deletes the whole tree and reports success
 * as a bool.
 */
using System.IO;
using Common.FileHelper ;
using Common.StringHelper;
using Common.LoggerHelper;
using Common.ExceptionHelper;
using System.Collections;
using Common.ObjectHelper;
using System.Collections.Generic;
using log4net;
using System.Reflection;
using System;


namespace Common.DirectoryHelper
{
	/// <summary>
	/// Summary description for DirectoryTool.
	/// </summary>
	public sealed class DirectoryTool
	{
		/// <summary>
		/// The one lock shared by every create and delete in this class.
		/// </summary>
		private static object lockObj = new object ();
		private DirectoryTool()
		{			
		}

		#region static function / procedure
		/// <summary>
		/// Create a temporary directory on the default temp dir.
		/// </summary>
		public static DirectoryInfo CreateTempDirectory()
		{
			return CreateTempDirectory(null,string.Empty);
		}
		
		/// <summary>
		/// Create a temporary directory in the default Temp dir.
		/// </summary>
		/// <param name="prefix">Prefix to prepend to the temporary directory we create.</param>
		public static DirectoryInfo CreateTempDirectory(string prefix)
		{
			return CreateTempDirectory(null,prefix);
		}

		/// <summary>
		/// Create a temporary directory.
		/// </summary>
		/// <param name="parentDir">Parent of this folder.  If it is null the default temp dir is used.</param>
		/// <param name="prefix">Prefix to prepend to the temporary directory we create.</param>
		public static DirectoryInfo CreateTempDirectory(DirectoryInfo parentDir, string prefix)
		{
			// A null parent falls back to the system temp path; CreateUniqueFolder on its own
			// would use the current directory instead.
			if (parentDir == null)
				parentDir = new DirectoryInfo(System.IO.Path.GetTempPath());

			return CreateUniqueFolder(parentDir,prefix);
		}

		/// <summary>
		/// Create a temporary directory.
		/// </summary>
		/// <param name="parentFolderName">Parent Folder Name</param>
		/// <param name="prefix">Prefix to prepend to the temporary directory we create.</param>
		public static DirectoryInfo CreateTempDiretory(string parentFolderName, string prefix)
		{
			DirectoryInfo theDirectory = null;

			// Returns null for a null or empty parent name; otherwise the parent is created when
			// missing, so the new folder can be made under it.
			if (CheckNullEmptyString.IsNullEmptyString(parentFolderName) == false)
			{
				DirectoryInfo parentDir = new DirectoryInfo(parentFolderName);
				if (parentDir.Exists == false)
					parentDir.Create();

				theDirectory = CreateTempDirectory(parentDir,prefix);

				parentDir = null;
			}

			return theDirectory;
		}

		public static DirectoryInfo CreateUniqueSubfolder(DirectoryInfo parentDir)
		{
			return CreateUniqueSubfolder(parentDir,string.Empty);
		}

		public static DirectoryInfo CreateUniqueSubfolder(DirectoryInfo parentDir,string prefix)
		{
			return CreateUniqueFolder(parentDir,prefix);
		}

		public static DirectoryInfo CreateUniqueSubfolder(string parentFolderName, string prefix)
		{
			DirectoryInfo theDirectory = null;

			// Same parent handling as CreateTempDiretory, but the folder is made directly under
			// the named parent rather than the temp path.
			if (CheckNullEmptyString.IsNullEmptyString(parentFolderName) == false)
			{
				DirectoryInfo parentDir = new DirectoryInfo(parentFolderName);
				if (parentDir.Exists == false)
					parentDir.Create();

				theDirectory = CreateUniqueFolder(parentDir,prefix);

				parentDir = null;
			}

			return theDirectory;
		}


		public static DirectoryInfo CreateUniqueDateTimeFolder(DirectoryInfo parentDir)
		{
			// The name comes from the clock rather than a GUID; see CreateDateTimeFolder.
			return CreateDateTimeFolder(parentDir,string.Empty);
		}

		public static DirectoryInfo CreateUniqueDateTimeFolder(DirectoryInfo parentDir, string prefix)
		{
			return CreateDateTimeFolder(parentDir,prefix);
		}

		public static DirectoryInfo CreateUniqueDateTimeFolder(string parentFolderName, string prefix)
		{
			DirectoryInfo theDirectory = null;

			if (CheckNullEmptyString.IsNullEmptyString(parentFolderName) == false)
			{
				DirectoryInfo parentDir = new DirectoryInfo(parentFolderName);
				if (parentDir.Exists == false)
					parentDir.Create();

				theDirectory = CreateDateTimeFolder(parentDir,prefix);

				parentDir = null;
			}

			return theDirectory;
		}

		#endregion
		#region private directory function / procedure

		private static DirectoryInfo CreateUniqueFolder(DirectoryInfo parentDir,string prefix)
		{
			// A null parent means the process's current directory.
			if (parentDir == null)
				parentDir = new DirectoryInfo(System.IO.Directory.GetCurrentDirectory());

			Guid  theID;
			string strGuidValue;

			string strPath;
			DirectoryInfo theDirectory;

			// Held across the existence check and the Create so two callers in this process cannot
			// choose and create the same path between those steps; released in finally.
			TimedLock timedLock = TimedLock.Lock(lockObj);

			try
			{
				theID = Guid.NewGuid();
				// A GUID without hyphens is 32 hex digits, so prefix "tmp" gives "tmp" followed by
				// those digits.
				strGuidValue= theID.ToString().Replace("-",string.Empty) ;
				
				strPath = FileTool.FilePath (parentDir.FullName,prefix  + strGuidValue);

				try
				{
					theDirectory = new DirectoryInfo (strPath);

					// if it's already exists, then repeat create new Guid ID
					while (theDirectory.Exists)
					{
						// A clash with an existing folder leads to a one-second wait and a new
						// GUID; the lock stays held, so other callers wait as well.
						System.Threading.Thread.Sleep (TimeSpan.FromSeconds(1));

						// assign new GUID id , replace "-" character with nothing,
						// prepare prefix is used in strPath string variable
						theID = System.Guid.NewGuid();
						strGuidValue= theID.ToString().Replace("-",string.Empty) ;
				
						strPath = FileTool.FilePath (parentDir.FullName,prefix  + strGuidValue);

						theDirectory = new DirectoryInfo(strPath);
					}

					// create unique directory values here
					theDirectory.Create();

					return theDirectory;
				}
				catch
				{
					throw;
				}
			}
			finally 
			{
				timedLock.Dispose();
			}
		}

		private static DirectoryInfo CreateDateTimeFolder(DirectoryInfo parentDir,string prefix)
		{
			if (parentDir == null)
				parentDir = new DirectoryInfo(System.IO.Directory.GetCurrentDirectory());

			string strPath;
			DirectoryInfo theDirectory;

			TimedLock timedLock = TimedLock.Lock(lockObj);

			try
			{
				// The timestamp runs from year to ten-thousandths of a second, 18 digits, so
				// prefix "run_" gives "run_" plus those digits.
				strPath = FileTool.FilePath (parentDir.FullName,prefix + System.DateTime.Now.ToString("yyyyMMddHHmmssffff") );

				try
				{
					theDirectory = new DirectoryInfo (strPath);

					// if it's already exists, then repeat create new Date Time
					while (theDirectory.Exists)
					{
						// The pause moves the clock on, so the next timestamp differs from the one
						// that clashed.
						System.Threading.Thread.Sleep (TimeSpan.FromSeconds(1));
						strPath = FileTool.FilePath (parentDir.FullName,prefix + System.DateTime.Now.ToString("yyyyMMddHHmmssffff") );
						theDirectory = new DirectoryInfo(strPath);
					}

					// create unique directory values here
					theDirectory.Create();

					return theDirectory;
				}
				catch
				{
					throw;
				}
			}
			finally 
			{
				timedLock.Dispose();
			}
		}

		private static ILog iLog = LogManager.GetLogger (MethodBase.GetCurrentMethod().DeclaringType);
		/// <summary>
		/// Function to Create Directory Recursive
		/// </summary>
		/// <param name="destDirPath">Directory path to be created</param>
		public static void CreateDirectory(string destDirPath)
		{
			try
			{
				// unique lock 
				TimedLock timedLock = TimedLock.Lock(lockObj);

				try
				{
                    DirectoryInfo theDirInfo;

                    // Creates the folder, with any missing parents, when it does not exist, then
                    // sets its attributes to Normal; an existing folder only gets its attributes
                    // set.
                    if (CheckNullEmptyString.IsNullEmptyString(destDirPath) == false && !Directory.Exists(destDirPath))
                    {
                        theDirInfo = new DirectoryInfo(destDirPath);
                        theDirInfo.Create();
                        File.SetAttributes(destDirPath, System.IO.FileAttributes.Normal);

                        theDirInfo = null;
                    }
                    else
                    {
                        File.SetAttributes(destDirPath, System.IO.FileAttributes.Normal);
                    }
                }
				finally 
				{
					timedLock.Dispose();
				}

			}
			catch
			{
				throw;
			}
		}

		public static bool DeleteFolder(string srcDirectoryLocation)
		{
			bool blnResult=false;

			// Runs outside any try, so a missing or invalid path throws to the caller instead of
			// returning false.
			File.SetAttributes(srcDirectoryLocation,( System.IO.File.GetAttributes (srcDirectoryLocation) | System.IO.FileAttributes.Normal ));
            DirectoryInfo directory;
		    directory = new DirectoryInfo(srcDirectoryLocation);

		    // The counter starts at 1 and the loop runs while it is below 5, so there are at most
		    // four file-deletion passes.
		    int RetryCount = 1;
			bool blnDeleteAllFiles=false;
			while( RetryCount<5 && blnDeleteAllFiles==false)
			{
				try
				{
					TimedLock theTimedLock = TimedLock.Lock(lockObj);

					try
					{
						Stack theFilesList=null;
						// Each pass searches again, so files released since the last pass are
						// found; the filled stack is read as file paths.
						FileTool.SearchDirectoryForFiles(ref theFilesList,FileTool.FilePath (srcDirectoryLocation,"*.*"),true);	
	
						// if there are no more files then break from loop
						if (theFilesList == null || theFilesList.Count <= 0)
						{
							// With no files left the retries end early; the folder itself is still
							// deleted below.
							break;
						}

						blnDeleteAllFiles=true;

						foreach(String theFilePath in theFilesList)
						{
							try
							{
                                // Files in use are skipped and mark the pass incomplete instead of
                                // raising an error.
                                if (!FileTool.IsFileInUse(theFilePath))
                                {
                                    System.IO.File.SetAttributes(theFilePath, System.IO.FileAttributes.Normal);
                                    System.IO.File.Delete(theFilePath);
                                }
                                else
                                {
                                    blnDeleteAllFiles = false;
                                }
							}
							catch(Exception ex)
							{
								// Log it and keep going
								Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(ex), MethodBase.GetCurrentMethod().Name);
                                
                                // A file that fails to delete is logged and leaves the pass
                                // incomplete, and the loop moves on to the next file.
                                blnDeleteAllFiles =false;
							}
						}

						if (blnDeleteAllFiles == false)
						{
							RetryCount++;
							// Waits three seconds before the next pass; the lock is still held
							// during the wait.
							System.Threading.Thread.Sleep(TimeSpan.FromSeconds(3));
						}
					}
					finally
					{
						theTimedLock.Dispose();
					}
				}
				catch
				{
					// Any failure of the search or of taking the lock stops the retries and goes
					// straight to the final delete.
					break;
				}
			}

			try
			{
				// A recursive delete removes subfolders and any files still left; a failure is
				// logged and reported as false.
				directory.Delete(true);	
				blnResult = true;

			}
			catch(Exception objViewPortException)
			{
				Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(objViewPortException), MethodBase.GetCurrentMethod().Name);
				blnResult = false;
			}

			return blnResult;
		}
		#endregion
	}
}
