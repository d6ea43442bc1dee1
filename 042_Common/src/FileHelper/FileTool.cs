namespace Common.FileHelper
{
    #region NameSpace

    using System;
    using System.Collections;
    using System.IO;
    using System.Management;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Threading;

    using Common.DirectoryHelper;
    using Common.ExceptionHelper;
    using Common.LoggerHelper;
    using Common.NetworkHelper;
    using Common.ObjectHelper;
    using Common.StringHelper;

    using log4net;
    #endregion

    /// <summary>
    /// Class to do all file related checking and operation.
    /// </summary>
    [Serializable]
    public sealed class FileTool
    {
        #region Member Attribute

        /// <summary>
        /// Interface for logger.
        /// </summary>
        static private ILog iLog = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        private static readonly string PCPathSign = Path.DirectorySeparatorChar.ToString();

        private const string SlashSign = "/";

        private const string WildCardAll = "*.*";

        private static object lockObj = new object();

        #endregion

        #region Win32 API

        /// <summary>
        /// Defining interoperate method which return free disk space.
        /// </summary>
        /// <param name="lpRootPathName">Pass root path name which you need to get hard disk free space.</param>
        /// <param name="lpSectorsPerCluster">Returns total sectors per cluster.</param>
        /// <param name="lpBytesPerSector">Returns total of byte contained in each sector.</param>
        /// <param name="lpNumberOfFreeClusters">Returns total number of free cluster(s).</param>
        /// <param name="lpTotalNumberOfClusters">Returns total number of cluster size.</param>
        /// <returns>Returns free disk space size.</returns>
        [DllImport("kernel32", EntryPoint="GetDiskFreeSpace")]
        public static extern int GetDiskFreeSpace(string lpRootPathName, out int lpSectorsPerCluster,
            out int lpBytesPerSector, out int lpNumberOfFreeClusters, out int lpTotalNumberOfClusters);

        /// <summary>
        /// Defining interoperate method which return free disk space.
        /// </summary>
        /// <param name="lpDirectoryName">The UNC path to manage.</param>
        /// <param name="lpFreeBytesAvailable">Pass byte length to pass parameter. 
        /// If this parameter is NULL, the param is ignored.</param>
        /// <param name="lpTotalNumberOfBytes">Pass byte length to pass parameter.
        /// If this parameter is NULL, the param is ignored.</param>
        /// <param name="lpTotalNumberOfFreeBytes">Pass byte length to pass parameter.
        /// If this parameter is NULL, the param is ignored.</param>
        /// <returns>Returns free disk space size.</returns>
        [DllImport("kernel32", EntryPoint="GetDiskFreeSpaceEx")]
        public static extern int GetDiskFreeSpaceEx(string lpDirectoryName, 
            ref long lpFreeBytesAvailable, ref long lpTotalNumberOfBytes, 
            ref long lpTotalNumberOfFreeBytes);
        #endregion

        #region Constructors

        /// <summary>
        /// The private constructor prevents instances, because all members are static.
        /// </summary>
        private FileTool()
        {
        }

        #endregion

        #region PrepareFilePath method

        /// <summary>
        /// To prepare file path.
        /// </summary>
        /// <param name="strPath">Pass a path.</param>
        /// <param name="strFile">Pass a file which you need to combine with the given path.</param>
        /// <returns>Returns the full path and file.</returns>
        public static string FilePath(string strPath, string strFile)
        {
            return FilePath(strPath, strFile, FileTool.PCPathSign);
        }

        /// <summary>
        /// To prepare file path.
        /// </summary>
        /// <param name="strPath">Pass a path.</param>
        /// <param name="strFile">Pass a file which you need to combine with the given path.</param>
        /// <param name="pathSign">Specify the sign of the folder.</param>
        /// <returns>Returns the full path and file.</returns>
        public static string FilePath(string strPath, string strFile, string pathSign)
        {
            string strReturn = string.Empty;
            StringBuilder sbFilePath = new StringBuilder(255);

            try
            {
                //Judgment of parameters.
                if (!CheckNullEmptyString.IsNullEmptyString(strPath) && !CheckNullEmptyString.IsNullEmptyString(strFile))
                {
                    strPath = strPath.Trim();
                    strFile = strFile.Trim();

                    //Compare with PCSign.
                    if ((string.Compare(strPath.Substring(strPath.Length - 1, 1), pathSign) != 0)
                        && (string.Compare(strFile.Substring(0, 1), pathSign) != 0))
                    {
                        sbFilePath.Append(strPath);
                        sbFilePath.Append(pathSign);
                        sbFilePath.Append(strFile);
                    }
                    else
                    {
                        sbFilePath.Append(strPath);
                        sbFilePath.Append(strFile);
                    }

                    strReturn = sbFilePath.ToString();
                }

                //return value.
                return strReturn;
            }
            catch
            {
                return string.Empty;
            }
            finally
            {
                try
                {
                    if (sbFilePath != null)
                    {
                        sbFilePath.Length = 0;
                        sbFilePath = null;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Methods to build directory path list
        /// <summary>
        /// Get complete file list(include file path) in a given path.
        /// </summary>
        /// <param name="dirlist">Refrence to list variable.</param>
        /// <param name="searchPath">Specified path or file(example: c:\*.txt). Contains path and/or file name, 
        /// which may contain wildcard characters (* and ?).</param>
        /// <param name="RecurseDirs">Does need to recurse files in sub folders.</param>
        public static void SearchDirectoryForFiles(ref Stack dirlist, string searchPath, bool RecurseDirs)
        {
            try
            {
                string strPath = string.Empty;

                if (Directory.Exists(searchPath))
                {
                    strPath = searchPath;
                    // When an existing directory is passed, the search covers every file in it.
                    // Otherwise the last segment of searchPath is used as the wildcard pattern.
                    searchPath = FilePath(searchPath, FileTool.WildCardAll);
                }
                else
                {
                    strPath = Path.GetDirectoryName(searchPath);
                }

                string strFile = Path.GetFileName(searchPath);
                DirectoryInfo dirInfo = new DirectoryInfo(strPath);

                // The DirectoryInfo above is created before this check. With an empty strPath, its
                // constructor can throw before the return is reached, and the outer catch
                // rethrows.
                if (CheckNullEmptyString.IsNullEmptyString(strPath)
                    || CheckNullEmptyString.IsNullEmptyString(strFile))
                {
                    return;
                }

                try
                {
                    if (dirlist == null)
                    {
                        dirlist = new Stack();
                    }

                    // Results go onto a Stack, so popping returns them in reverse order of
                    // discovery.
                    foreach (FileInfo fileInfo in dirInfo.GetFiles(strFile))
                    {
                        dirlist.Push(fileInfo.FullName);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    return;
                }
                catch (DirectoryNotFoundException)
                {
                    return;
                }


                if (RecurseDirs)
                {
                    // Unlike the file listing above, errors from listing subfolders are not caught
                    // here and propagate to the caller.
                    string[] directorys = Directory.GetDirectories(strPath);

                    foreach (string directory in directorys)
                    {
                        // The same file pattern is reapplied in each subfolder by rebuilding a
                        // path of the form subdir\pattern. Each recursive call then splits it
                        // again.
                        SearchDirectoryForFiles(ref dirlist, Path.Combine(directory, strFile).ToString(), true);
                    }
                }

                try
                {
                    if (dirInfo != null)
                    {
                        dirInfo = null;
                    }
                }
                catch
                {
                }
            }
            catch
            {
                throw;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Get complete directory list(include file path) in a given path.
        /// </summary>
        /// <param name="dirList">Refrence to list variable.</param>
        /// <param name="searchPath">Specified path.</param>
        /// <param name="searchRecursiveDir">Does need to recurse directories in sub folders.</param>
        public static void SearchDirectoryForDirectories(ref Stack dirList, string searchPath, bool searchRecursiveDir)
        {
            try
            {
                string strPath = string.Empty;

                if (Directory.Exists(searchPath))
                {
                    strPath = searchPath;
                }
                else
                {
                    strPath = Path.GetDirectoryName(searchPath);
                }

                // The list of direct subfolders is fetched before dirList is created, so an
                // invalid path throws without allocating the stack.
                string[] directorys = Directory.GetDirectories(strPath);

                if (dirList == null)
                {
                    dirList = new Stack();
                }

                foreach (string strDir in directorys)
                {
                    // Each folder is pushed before its children are visited, so the stack holds a
                    // depth-first pre-order.
                    dirList.Push(strDir);

                    if (searchRecursiveDir)
                    {
                        SearchDirectoryForDirectories(ref dirList, strDir, searchRecursiveDir);
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Methods to file operating

        /// <summary>
        /// To read file content to byte array.
        /// </summary>
        /// <param name="filename">Pass file name.</param>
        /// <returns>Returns byte data.</returns>
        public static Byte[] ReadFileContentToByteArray(string filename)
        {
            Byte[] bData = null;
            FileStream fs = null;
            FileInfo fInfo = null;

            try
            {
                //Judgment of parameters.
                if (!CheckNullEmptyString.IsNullEmptyString(filename) && File.Exists(filename))
                {
                    fInfo = new FileInfo(filename);
                    fs = fInfo.OpenRead();
                    // The whole file is loaded into memory in one buffer. Convert.ToInt32 throws
                    // an OverflowException for files over 2 GB, and that is caught below and
                    // returned as null.
                    bData = new Byte[Convert.ToInt32(fs.Length)];
                    fs.Read(bData, 0, Convert.ToInt32(fs.Length));
                }

                //Return value.
                return bData;             
            }
            catch (Exception)
            {
                return null;                
            }
            finally
            {
                try
                {
                    if (fs != null)
                    {
                        fs.Close();
                        fs = null;
                    }

                    if (fInfo != null)
                    {
                        fInfo = null;
                    }                    
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Get file content data as byte array.
        /// </summary>
        /// <param name="loc">File name or url address or base64 string content.</param>
        /// <returns>Read file content as byte array.</returns>
        public static Byte[] GetFileContent(string loc)
        {
            Byte[] bData = null;

            try
            {
                // The sources are tried in order: local file, then URI, then base64 text. A string
                // that qualifies as more than one source is handled by the first match. If none
                // match, the result is null.
                if (File.Exists(loc))
                {
                    //By local file path
                    bData = ReadFileContentToByteArray(loc);
                }
                else if (ValidateUri.IsValidUri(loc))
                {
                    //By url address
                    bData = URIUploadDownload.URIDownloadDataInByteArray(loc);
                }
                else if (CheckBase64.IsBase64String(loc))
                {
                    //By base64 string content
                    bData = Convert.FromBase64String(loc);
                }

                return bData;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }     

        /// <summary>
        /// To write data to file.
        /// </summary>
        /// <param name="fileName">File will be writed.</param>
        /// <param name="bData">Byte data will be writed.</param>
        public static void WriteBinaryDataToFile(string fileName, Byte[] bData)
        {
            try
            {
                //Judgment of the parameters.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName) && bData != null)
                {
                    // FileMode.Create truncates an existing file. A null array or empty name is
                    // skipped silently.
                    FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                    fs.Write(bData, 0, bData.Length);
                    fs.Flush();
                    fs.Close();
                    fs = null;
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To write string content to text file.
        /// </summary>
        /// <param name="fileName">File will be writed.</param>
        /// <param name="textContent">Text content will be write.</param>
        /// <param name="appendFlag">Append flag: true is appending text string to end of file;
        /// Otherwise override the file content.</param>
        public static void WriteTextToFile(string fileName, string textContent, bool appendFlag)
        {
            // Encoding.Default is the system ANSI code page, so the output bytes depend on the
            // machine.
            WriteTextToFile(fileName, textContent, appendFlag, Encoding.Default);
        }

        /// <summary>
        /// To write string content to text file.
        /// </summary>
        /// <param name="fileName">File will be writed.</param>
        /// <param name="textContent">Text content will be write.</param>
        /// <param name="appendFlag">Append flag: true is appending text string to end of file;
        /// Otherwise override the file content.</param>
        /// <param name="encoding">Specify file encoding.</param>
        public static void WriteTextToFile(string fileName, string textContent, bool appendFlag, Encoding encoding)
        {
            try
            {
                //Judgment of the parameters.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName)
                    && !CheckNullEmptyString.IsNullString(textContent))
                {
                    // WriteLine appends a line terminator after the text. A null text skips the
                    // write, but an empty string still writes the terminator.
                    StreamWriter sw = new StreamWriter(fileName, appendFlag, encoding);
                    sw.WriteLine(textContent);
                    sw.Flush();
                    sw.Close();
                    sw = null;
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(exc), MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// Read file content to memory stream.
        /// </summary>
        /// <param name="fileName">Specify file name.</param>
        /// <returns>Returns file content in memory stream.</returns>
        public static Stream ReadFileToStream(string fileName)
        {
            MemoryStream memStream = null;

            try
            {
                // GetFileContent accepts a URI or base64 text as well as a file name, so this
                // stream may not come from disk.
                Byte[] bData = GetFileContent(fileName);

                // Null or zero-length content returns null rather than an empty stream.
                if (bData != null && bData.Length > 0)
                {
                    memStream = new MemoryStream();
                    memStream.Write(bData, 0, bData.Length);
                    memStream.Flush();
                    // The position is rewound so the caller reads from the start.
                    memStream.Position = 0;
                }

                return memStream;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To Read text file content.
        /// </summary>
        /// <param name="fileName">Specify file name.</param>
        /// <param name="encoding">Specify file encoding.</param>
        /// <returns>Returns text content of file.</returns>
        public static string ReadTextFileContent(string fileName, Encoding encoding)
        {
            try
            {
                return FileTool.ReadTextFileContent(fileName, encoding, true);
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To Read text file content.
        /// </summary>
        /// <param name="fileName">Specify file name.</param>
        /// <param name="encoding">Specify file encoding.</param>
        /// <param name="hasBOM">File content has bom flag.</param>
        /// <returns>Returns text content of file.</returns>
        public static string ReadTextFileContent(string fileName, Encoding encoding, bool hasBOM)
        {
            try
            {
                string strFileContent = string.Empty;

                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    //Get file information
                    Byte[] bData = GetFileContent(fileName);

                    if (bData != null && bData.Length > 0)
                    {
                        if (hasBOM)
                        {
                            Byte[] bPreamble = encoding.GetPreamble();

                            // The preamble is stripped only when the data begins with it byte for
                            // byte. Otherwise the bytes are decoded as they are. Some encodings
                            // return an empty preamble, and in that case nothing is stripped.
                            if (bPreamble != null && bPreamble.Length > 0 && bData.Length >= bPreamble.Length)
                            {
                                bool flag = true;

                                for (int i = 0; i < bPreamble.Length; i++)
                                {
                                    if (bPreamble[i] != bData[i])
                                    {
                                        flag = false;
                                        break;
                                    }
                                }

                                if (flag)
                                {
                                    // For example, UTF-8 data of EF BB BF 41 gives a 3-byte
                                    // preamble, so only the final byte is decoded, yielding "A".
                                    strFileContent = encoding.GetString(bData, bPreamble.Length, bData.Length - bPreamble.Length);
                                }
                                else
                                {
                                    strFileContent = encoding.GetString(bData);
                                }
                            }
                            else
                            {
                                strFileContent = encoding.GetString(bData);
                            }
                        }
                        else
                        {
                            strFileContent = encoding.GetString(bData);
                        }
                    }
                }

                //Return value.
                return strFileContent;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get file directory path.
        /// </summary>
        /// <param name="fileName">Specify file name.</param>
        /// <returns>Returns file directory path.</returns>
        public static string ExtractDirNameFromPathFile(string fileName)
        {
            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);
                    // For a root path, DirectoryName is null.
                    return fi.DirectoryName;
                }

                // An empty or null input is returned unchanged rather than converted to an empty
                // string.
                return fileName;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get file name from path file.
        /// </summary>
        /// <param name="fileName">Full file name.</param>
        /// <returns>File name contains extension.</returns>
        public static string ExtractFileNameFromPathFile(string fileName)
        {
            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);
                    return fi.Name;
                }

                return fileName;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get file extension.
        /// </summary>
        /// <param name="fileName">Full file name.</param>
        /// <returns>Return file extension with ".".</returns>
        public static string ExtractFileNameExtension(string fileName)
        {
            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);
                    return fi.Extension;
                }

                return fileName;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get file type(File extension).
        /// </summary>
        /// <param name="fileName">Full file name.</param>
        /// <returns>Return file extension.</returns>
        public static string ExtractFileExtensionName(string fileName)
        {
            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    string fileExtName = FileTool.ExtractFileNameExtension(fileName);

                    if (!CheckNullEmptyString.IsNullEmptyString(fileExtName))
                    {
                        // Only a single leading dot is removed. For example, ".txt" becomes "txt".
                        if (fileExtName.Substring(0, 1).Equals("."))
                        {
                            fileExtName = fileExtName.Substring(1);
                        }

                        return fileExtName;
                    }

                    return string.Empty;
                }

                return fileName;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        #endregion

        #region Method to get some of folder name in specified path

        /// <summary>
        /// To split folder name in array according to folder name string.
        /// </summary>
        /// <param name="folderName">Specified folder name.</param>
        /// <returns>Returns every level folder name.</returns>
        public static string[] SplitFolderNameInArray(string folderName)
        {
            try
            {
                // Both backslash and slash are treated as separators.
                char[] delimiter = new char[] { '\\', '/' };
                string[] strReturn = null;

                if (CheckNullEmptyString.IsNullEmptyString(folderName) == false)
                {
                    // Leading, trailing, or doubled separators yield empty elements, which the
                    // callers skip.
                    strReturn = folderName.Split(delimiter);
                }

                return strReturn;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get especial directory name.
        /// </summary>
        /// <param name="folderName">Full folder name.</param>
        /// <returns>Returns folder name.</returns>
        public static string GetFirstLevelFolderName(string folderName)
        {
            string strReturn = string.Empty;

            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(folderName))
                {
                    //Judgment if given folderName is a file or not
                    if (File.Exists(folderName))
                    {
                        folderName = FileTool.ExtractDirNameFromPathFile(folderName);
                    }

                    string[] strFolders = FileTool.SplitFolderNameInArray(folderName);

                    if (strFolders != null && strFolders.Length > 0)
                    {
                        // Leading segments that are drive IDs are concatenated. The first segment
                        // that is not a drive is appended, and the loop stops there. For example,
                        // C:\data\x gives C:\data.
                        for (int i = 0; i < strFolders.Length; i++)
                        {
                            // Each segment can trigger up to four WMI queries, so this path is
                            // slow.
                            if (!CheckNullEmptyString.IsNullEmptyString(strFolders[i])
                                && (FileTool.IsLocalDrive(strFolders[i]) || FileTool.IsCDRomDrive(strFolders[i])
                                || FileTool.IsNetworkDrive(strFolders[i]) || FileTool.IsRemovableDrive(strFolders[i])))
                            {
                                strReturn += strFolders[i];
                            }
                            else if (!CheckNullEmptyString.IsNullEmptyString(strFolders[i]) && !FileTool.IsLocalDrive(strFolders[i])
                                && !FileTool.IsCDRomDrive(strFolders[i]) && !FileTool.IsNetworkDrive(strFolders[i])
                                && !FileTool.IsRemovableDrive(strFolders[i]))
                            {
                                if (!CheckNullEmptyString.IsNullEmptyString(strReturn))
                                {
                                    strReturn = FileTool.FilePath(strReturn, strFolders[i]);
                                }
                                else
                                {
                                    strReturn += strFolders[i];
                                }

                                break;
                            }
                        }
                    }
                }

                return strReturn;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }

        /// <summary>
        /// To get especial directory name.
        /// </summary>
        /// <param name="folderName">Full folder name.</param>
        /// <returns>Returns folder name.</returns>
        public static string GetLastLevelSubFolderName(string folderName)
        {
            string strReturn = string.Empty;

            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(folderName))
                {
                    //Judgment if given folderName is a file or not
                    if (File.Exists(folderName))
                    {
                        folderName = FileTool.ExtractDirNameFromPathFile(folderName);
                    }

                    string[] strFolders = FileTool.SplitFolderNameInArray(folderName);

                    if (strFolders != null && strFolders.Length > 0)
                    {
                        // The loop scans backwards so that a trailing separator, which yields an
                        // empty last element, is skipped.
                        for (int i = strFolders.Length - 1; i > -1; i--)
                        {
                            if (!CheckNullEmptyString.IsNullEmptyString(strFolders[i]))
                            {
                                strReturn = strFolders[i];
                                break;
                            }
                        }
                    }
                }

                return strReturn;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        #region Methods to get file information as special way

        /// <summary>
        /// To extract file name without extension from path file.
        /// </summary>
        /// <param name="fileName">Specify file name.</param>
        /// <returns>Returns a file name without extension.</returns>
        public static string ExtractFileNameWithoutExt(string fileName)
        {
            try
            {
                string strReturn = string.Empty;

                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(fileName))
                {
                    FileInfo fi = new FileInfo(fileName);

                    string strFileName = fi.Name;
                    string strFileExt = fi.Extension;

                    if (!CheckNullEmptyString.IsNullEmptyString(strFileExt))
                    {
                        // IndexOf finds the first occurrence of the extension text, not the last
                        // one. An index of 0, as for a name like ".txt", keeps the full name.
                        int index = strFileName.IndexOf(strFileExt);

                        if (index > 0)
                        {
                            strReturn = strFileName.Substring(0, index);
                        }
                        else
                        {
                            strReturn = strFileName;
                        }
                    }
                    else
                    {
                        strReturn = strFileName;
                    }

                    return strReturn;
                }

                return strReturn;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        #region Methods for file saving/renaming

        /// <summary>
        /// To save a backup file base on the extension name.
        /// </summary>
        /// <param name="sourceFile">Source file will be saved as backup file.</param>
        /// <param name="backupFileExtension">Backup file extension name.</param>
        /// <returns>Returns backup file name.</returns>
        public static string SaveBackupFile(string sourceFile, string backupFileExtension)
        {
            string strReturn = string.Empty;

            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(sourceFile) && File.Exists(sourceFile))
                {
                    // An empty extension falls back to keeping the source's own extension.
                    if (CheckNullEmptyString.IsNullEmptyString(backupFileExtension))
                    {
                        strReturn = FileTool.SaveBackupFile(sourceFile);
                    }
                    else
                    {
                        string dirName = FileTool.ExtractDirNameFromPathFile(sourceFile);
                        string fileNameWithoutExt = FileTool.ExtractFileNameWithoutExt(sourceFile);
                        string distinctFileName = FileTool.GetDistinctFileName(dirName, fileNameWithoutExt, backupFileExtension);
                        // The source is renamed rather than copied, so after the backup the
                        // original path no longer exists.
                        FileTool.RenameFile(sourceFile, distinctFileName);
                        strReturn = distinctFileName;
                    }
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }

            return strReturn;
        }

        /// <summary>
        /// To save a backup file and with original file extension.
        /// </summary>
        /// <param name="sourceFile">Source file will be saved as backup file.</param>
        /// <returns>Returns backup file name.</returns>
        public static string SaveBackupFile(string sourceFile)
        {
            string strReturn = string.Empty;

            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(sourceFile) && File.Exists(sourceFile))
                {
                    string dirName = FileTool.ExtractDirNameFromPathFile(sourceFile);
                    string fileName = FileTool.ExtractFileNameFromPathFile(sourceFile);
                    string distinctFileName = FileTool.GetDistinctFileName(dirName, fileName);
                    FileTool.RenameFile(sourceFile, distinctFileName);
                    strReturn = distinctFileName;
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }

            return strReturn;
        }
        #endregion

        #region Methods to get disk free space

        /// <summary>
        /// To get disk free space and total space size.
        /// </summary>
        /// <param name="unc">The name of a variable representing the Universal Naming Convention (UNC) 
        /// of a directory on the disk. This parameter can be NULL. </param>
        /// <param name="freeBytes">Size of free space.</param>
        /// <param name="totalFreeBytes">Size of total free space.</param>
        /// <param name="totalBytes">Size of total space.</param>
        public static void GetDiskFreeSpace(string unc, out long freeBytes, out long totalFreeBytes, out long totalBytes)
        {
            try
            {
                // The outputs are zeroed first so an empty input returns all zeros.
                freeBytes = 0;
                totalFreeBytes = 0;
                totalBytes = 0;

                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(unc))
                {
                    // The drive is the one whose root is the longest prefix of the full path, so a
                    // folder on a mounted volume reads that volume's space.
                    string fullPath = Path.GetFullPath(unc);
                    DriveInfo drive = null;

                    foreach (DriveInfo info in DriveInfo.GetDrives())
                    {
                        string root = info.RootDirectory.FullName;

                        if (fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                            && (drive == null || root.Length > drive.RootDirectory.FullName.Length))
                        {
                            drive = info;
                        }
                    }

                    if (drive != null && drive.IsReady)
                    {
                        freeBytes = drive.AvailableFreeSpace;
                        totalFreeBytes = drive.TotalFreeSpace;
                        totalBytes = drive.TotalSize;
                    }
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        #region Methods for getting file size unit is byte

        /// <summary>
        /// To get file size as byte amount.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Returns file size.</returns>
        public static long GetFileByteSize(string fileName)
        {
            long fileLength = 0;
            Stream stream = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(fileName) && File.Exists(fileName))
                {
                    // The size is measured by loading the whole file into memory. The result
                    // equals the byte count, and an empty file gives 0.
                    stream = FileTool.ReadFileToStream(fileName);

                    if (stream != null)
                    {
                        fileLength = stream.Length;
                        stream.Close();
                        stream = null;
                    }
                }

                return fileLength;
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
            finally
            {
                try
                {
                    if (stream != null)
                    {
                        stream.Close();
                        stream = null;
                    }
                }
                catch
                {
                }
            }
        }
        #endregion

        #region Methods to rename file name

        /// <summary>
        /// To rename file name.
        /// </summary>
        /// <param name="sourceFile">Source file will be renamed.</param>
        /// <param name="renameFileName">Renamed file name. It is a full path, directory name and file name.</param>
        public static void RenameFile(string sourceFile, string renameFileName)
        {
            try
            {
                //Judgment of the parameter.
                if (!CheckNullEmptyString.IsNullEmptyString(sourceFile) && !CheckNullEmptyString.IsNullEmptyString(renameFileName))
                {
                    string dirName = FileTool.ExtractDirNameFromPathFile(sourceFile);
                    FileInfo sourFile = new FileInfo(sourceFile);
                    FileInfo renFile = new FileInfo(renameFileName);
                    string destFile = string.Empty;

                    // The comparison ignores case. When the target names a different directory,
                    // only its file name is kept and it is placed in the source file's own
                    // directory. A rename therefore never moves a file to another folder.
                    if (string.Compare(sourFile.DirectoryName, renFile.DirectoryName, true) != 0)
                    {
                        destFile = FileTool.FilePath(dirName, renFile.Name);
                    }
                    else
                    {
                        destFile = renameFileName;
                    }

                    // The rename is done as copy-then-delete, and the copy overwrites an existing
                    // target. Failures here are logged and passed on, so a failed rename reaches
                    // the caller. If the copy succeeds but the delete fails, both files
                    // remain.
                    try
                    {
                        File.Copy(sourceFile, destFile, true);
                        File.Delete(sourceFile);
                    }
                    catch (Exception exc)
                    {
                        Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                        throw;
                    }
                }
            }
            catch (Exception exc)
            {
                Log4NetHelper.WriteExceptionLog(FileTool.iLog, exc.Message, MethodInfo.GetCurrentMethod().Name);
                throw;
            }
        }
        #endregion

        /// <summary> 
        /// Judgment of file if using.
        /// </summary>
        /// <param name="fileName">File name.</param>
        /// <returns>Return result.</returns>
        public static bool IsFileInUse(string fileName)
        {
            try
            {
                bool flag = true;
                FileStream fs = null;

                try
                {
                    // Opening with FileShare.None fails if any other handle is open. That failure
                    // is treated as the file being in use.
                    fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                    fs.Close();
                    flag = false;
                }
                catch (ArgumentNullException)
                {
                    flag = false;
                }
                catch (ArgumentOutOfRangeException)
                {
                    flag = false;
                }
                catch (ArgumentException)
                {
                    flag = false;
                }
                catch (NotSupportedException)
                {
                    flag = false;
                }
                catch (FileNotFoundException)
                {
                    flag = false;
                }
                catch (PathTooLongException)
                {
                    flag = false;
                }
                catch (DirectoryNotFoundException)
                {
                    flag = false;
                }
                catch (IOException)
                {
                    flag = true;
                }
                catch (System.Security.SecurityException)
                {
                    flag = true;
                }
                catch (UnauthorizedAccessException)
                {
                    flag = true;
                }
                finally
                {
                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                            fs = null;
                        }
                    }
                    catch
                    {
                    }
                }

                //Check result and reset file attribute if it is false.
                if (!flag)
                {
                    try
                    {
                        File.SetAttributes(fileName, FileAttributes.Normal);
                    }
                    catch
                    {
                    }
                }

                //return value.
                return flag;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To get distinct file name. 
        /// It will try to find a file name which is unique at the specified relative path.
        /// </summary>
        /// <param name="path">File path (not include file name)</param>
        /// <param name="fileName">File name.</param>
        /// <returns>Distinct full file name.</returns>
        public static string GetDistinctFileName(string path, string fileName)
        {
            // The extension is passed without its dot. A name without an extension gets a trailing
            // dot in the result.
            return FileTool.GetDistinctFileName(path, FileTool.ExtractFileNameWithoutExt(fileName), FileTool.ExtractFileExtensionName(fileName));
        }

        /// <summary>
        /// To get distinct file name. It will try to find a file name which is unique at the specified relative path. 
        /// It will begin with the specified file name, and if the file name exists, it will try to add a sequence number (xxx(1)) to the end of file name.
        /// </summary>
        /// <param name="path">File path (not include file name) or if this param is null or empty, the method will set current path.</param>
        /// <param name="fileName">File name.</param>
        /// <param name="fileExt">File extension name.</param>
        /// <returns>Distinct full file name.</returns>
        public static string GetDistinctFileName(string path, string fileName, string fileExt)
        {
            string strReturn = string.Empty;
            string tmpFileName = string.Empty;

            // An empty path falls back to the process current directory, and the folder is created
            // if it does not exist.
            if (CheckNullEmptyString.IsNullEmptyString(path))
            {
                path = Directory.GetCurrentDirectory();
            }

            DirectoryTool.CreateDirectory(path);

            //Lock
            using (TimedLock lckObj = TimedLock.Lock(FileTool.lockObj))
            {
                //Get temp file name
                tmpFileName = FilePath(path, string.Format("{0}.{1}", fileName, fileExt));

                if (File.Exists(tmpFileName))
                {
                    int seq = 1;
                    bool conFlag = true;

                    // The numbering starts at 1 and stops at the first free slot. For example,
                    // with a.txt and a(1).txt present, the result is a(2).txt.
                    while (conFlag)
                    {
                        tmpFileName = FilePath(path, string.Format("{0}({1}).{2}", fileName, seq.ToString(), fileExt));
                        conFlag = File.Exists(tmpFileName);

                        if (!conFlag)                        
                        {
                            strReturn = tmpFileName;
                        }
                        else
                        {                                          
                            seq++;
                        }
                    }
                }
                else
                {
                    strReturn = tmpFileName;
                }
            }
            
            //Return value.
            return strReturn;
        }

        /// <summary>
        /// Get unique file name built from a new GUID.
        /// </summary>
        /// <param name="path">File path (not include file name) or if this param is null or empty, the method will set current path.</param>
        /// <param name="prefix">File prefix name.</param>
        /// <param name="fileExt">File extension name.</param>
        /// <returns>Returns a unique file name.</returns>
        public static string GetUniqueFileName(string path, string prefix, string fileExt)
        {
            string strReturn = string.Empty;

            if (CheckNullEmptyString.IsNullEmptyString(path))
            {
                path = Directory.GetCurrentDirectory();
            }

            DirectoryTool.CreateDirectory(path);

            //Lock
            using (TimedLock lckObj = TimedLock.Lock(FileTool.lockObj))
            {
                string strGuid = Guid.NewGuid().ToString();
                // The GUID is used as 32 hex digits with no hyphens.
                strGuid = strGuid.Replace("-", string.Empty);
                string tmpFileName = FileTool.FilePath(path, string.Format("{0}{1}.{2}", prefix, strGuid, fileExt));

                if (File.Exists(tmpFileName))
                {
                    //Try new GUIDs until the file name is not used.
                    bool conFlag = true;

                    // A new GUID is drawn on each pass until an unused name is found.
                    while (conFlag)
                    {
                        strGuid = Guid.NewGuid().ToString();
                        strGuid = strGuid.Replace("-", string.Empty);
                        tmpFileName = FileTool.FilePath(path, string.Format("{0}{1}.{2}", prefix, strGuid, fileExt));
                        conFlag = File.Exists(tmpFileName);

                        if (!conFlag)
                        {
                            strReturn = tmpFileName;
                        }
                    }
                }
                else
                {
                    strReturn = tmpFileName;
                }
            }

            //Return value.
            return strReturn;
        }

        /// <summary>
        /// Get unique file name according to current date time.
        /// </summary>
        /// <param name="path">File path (not include file name) or if this param is null or empty, the method will set current path.</param>
        /// <param name="prefix">File prefix name.</param>
        /// <param name="fileExt">File extension name.</param>
        /// <returns>Returns a unique file name.</returns>
        public static string GetUniqueDatetimeFileName(string path, string prefix, string fileExt)
        {
            string strReturn = string.Empty;

            if (CheckNullEmptyString.IsNullEmptyString(path))
            {
                path = Directory.GetCurrentDirectory();
            }

            DirectoryTool.CreateDirectory(path);

            //Lock
            using (TimedLock lckObj = TimedLock.Lock(FileTool.lockObj))
            {
                // For example, prefix "log", ext "txt" at 2024-01-02 03:04:05.1234 gives
                // log202401020304051234.txt.
                string tmpFileName = FileTool.FilePath(path, string.Format("{0}{1}.{2}", prefix, DateTime.Now.ToString("yyyyMMddHHmmssffff"), fileExt));

                if (File.Exists(tmpFileName))
                {
                    //Wait and build a new date time name until the file name is not used.
                    bool conFlag = true;

                    while (conFlag)
                    {
                        // The time stamp is down to ten-thousandths of a second, yet each retry
                        // waits a full second. Each new attempt is therefore certain to produce a
                        // different name.
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                        tmpFileName = FileTool.FilePath(path, string.Format("{0}{1}.{2}", prefix, DateTime.Now.ToString("yyyyMMddHHmmssffff"), fileExt));
                        conFlag = File.Exists(tmpFileName);

                        if (!conFlag)
                        {
                            strReturn = tmpFileName;
                        }
                    }
                }
                else
                {
                    strReturn = tmpFileName;
                }
            }

            //Return value.
            return strReturn;
        }
        #region method for judgment of drive type

        /// <summary>
        /// To get system management object collection.
        /// </summary>
        /// <param name="query">Specify SQL String.</param>
        /// <returns>Returns system management object collection.</returns>
        public static ManagementObjectCollection GetSystemManagementObjectCollection(string query)
        {            
            ManagementObjectCollection objCollection = null;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(query))
                {
                    // The searcher runs against the default WMI scope. An empty query returns
                    // null.
                    ManagementObjectSearcher objSearchers = new ManagementObjectSearcher(query);
                    objCollection = objSearchers.Get();
                }

                //Return value.
                return objCollection;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To get specified drive type value.
        /// </summary>
        /// <param name="driveID">Specify a driver ID.</param>
        /// <param name="driveType">Specify drive type.</param>
        /// <returns>If return true, it is found like that specified drive type; 
        /// Otherwise, return false.</returns>
        public static bool IsSpecifiedDriveType(string driveID, string driveType)
        {
            bool blnReturn = false;

            try
            {
                if (!CheckNullEmptyString.IsNullEmptyString(driveID) && !CheckNullEmptyString.IsNullEmptyString(driveType))
                {
                    //Prepare sql string.
                    string strSql = string.Format("SELECT * FROM Win32_LogicalDisk WHERE DeviceID='{0}'",
                        driveID.Replace("\\", "\\\\").Replace("'", "\\'"));
                    ManagementObjectCollection moCollection = FileTool.GetSystemManagementObjectCollection(strSql);

                    if (moCollection != null && moCollection.Count > 0)
                    {
                        //Currently only a loop, not a cycle.
                        foreach (ManagementObject moObject in moCollection)
                        {
                            // Only the first returned object is checked, because the loop always
                            // breaks after one pass. DriveType is compared as text, so the callers
                            // pass the type as a string, not a number.
                            if (string.Equals(moObject["DriveType"].ToString(), driveType))
                            {
                                blnReturn = true;
                            }

                            break;
                        }
                    }
                }

                //return value.
                return blnReturn;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To check if a drive is LocalDisk.
        /// </summary>
        /// <param name="driveID">Drive ID.</param>
        /// <returns>If is LocalDisk return true; otherwise return false.</returns>
        public static bool IsLocalDrive(string driveID)
        {
            bool blnReturn = false;

            if (!CheckNullEmptyString.IsNullEmptyString(driveID))
            {
                // This asks IsSpecifiedDriveType whether the WMI DriveType for this ID is "3".
                blnReturn = FileTool.IsSpecifiedDriveType(driveID, "3");
            }

            return blnReturn;
        }

        /// <summary>
        /// To check if a drive is removable driver.
        /// </summary>
        /// <param name="driveID">Drive ID.</param>
        /// <returns>If is removable driver return true; otherwise return false.</returns>
        public static bool IsRemovableDrive(string driveID)
        {
            bool blnReturn = false;

            if (!CheckNullEmptyString.IsNullEmptyString(driveID))
            {
                // This asks IsSpecifiedDriveType whether the WMI DriveType for this ID is "2".
                blnReturn = FileTool.IsSpecifiedDriveType(driveID, "2");
            }

            return blnReturn;
        }

        /// <summary>
        /// To check if a drive is CD drive.
        /// </summary>
        /// <param name="driveID">Drive ID.</param>
        /// <returns>If is CD driver return true; otherwise return false.</returns>
        public static bool IsCDRomDrive(string driveID)
        {
            bool blnReturn = false;

            if (!CheckNullEmptyString.IsNullEmptyString(driveID))
            {
                // This asks IsSpecifiedDriveType whether the WMI DriveType for this ID is "5".
                blnReturn = FileTool.IsSpecifiedDriveType(driveID, "5");
            }

            return blnReturn;
        }

        /// <summary>
        /// To check if a drive is network driver.
        /// </summary>
        /// <param name="driveID">Drive ID.</param>
        /// <returns>If is network driver return true; otherwise return false.</returns>
        public static bool IsNetworkDrive(string driveID)
        {
            bool blnReturn = false;

            if (!CheckNullEmptyString.IsNullEmptyString(driveID))
            {
                // This asks IsSpecifiedDriveType whether the WMI DriveType for this ID is "4".
                blnReturn = FileTool.IsSpecifiedDriveType(driveID, "4");
            }

            return blnReturn;
        }
        #endregion
    }
}
