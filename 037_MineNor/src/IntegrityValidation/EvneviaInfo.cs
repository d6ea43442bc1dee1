/*
 * Holds the namespace, version and schema-path state for one XML document or XSD and maps schema
 * locations onto local folders under a root directory, using Wdd for namespaces that match the
 * integrity list and Udd or the data folder otherwise. Setting RootDirectory searches the root
 * recursively for .icf files, loads each through Integrity and gathers their namespace prefixes
 * into mXsdTargetNamespaceList. That list decides the IsGovernment flag and which prefix
 * GetIntegrityCheckTargetNamespace returns, so RootDirectory must be set before any namespace is
 * read. A typical sequence sets RootDirectory and XmlDataFolder, then SetDataVersionAndNamespace
 * or SetSchemaVersionAndNamespace, then GetMapFile, SetRemainFile and GetSchemaLocation.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections;
using log4net;
using System.Reflection;

using Common.FileHelper;
using Common.ExceptionHelper;


namespace MineNor.IntegrityValidation
{
	public class EvneviaInfo
	{
		#region Declaration

		/// <summary>
		/// One logger per type, named after EvneviaInfo.
		/// </summary>
		private ILog iLog = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Despite the name this is the platform separator: '\' on Windows and '/' on Unix, where
		/// every slash replacement below changes nothing.
		/// </summary>
		private static readonly string BackSlashChar = Path.DirectorySeparatorChar.ToString();
		private const string SlashChar = "/";
		private string mNamespace = string.Empty;
		private string mVersion = string.Empty;
		private string mRemainFile = string.Empty;
		private string mRootDirectory = string.Empty;
		private bool mHasNamespace = false;
		private bool mIsGovMaterials = false;
		private string mCurrentDataFolder = string.Empty;
		
		/// <summary>
		/// Distinct namespace prefixes read from the .icf files under the root; 255 is only the
		/// starting capacity, not a limit.
		/// </summary>
		private ArrayList mXsdTargetNamespaceList = new ArrayList(255);

		#endregion

		#region Custructor

		public EvneviaInfo()
		{}

		/// <summary>
		/// Goes through the RootDirectory property, so the .icf scan runs here and can throw.
		/// </summary>
		public EvneviaInfo(string rootDir) : this()
		{
			RootDirectory = rootDir;
		}

		#endregion

		#region Properties

		public string Namespace
		{
			get { return mNamespace; }
			set { mNamespace = value; } 
		}
		
		public string Version
		{
			get { return mVersion; }
			set	{ mVersion = value; }
		}

		public string RemainFile
		{
			get { return mRemainFile; }
			// Stored with separators turned into '/'; SetRemainFile writes the field directly and
			// bypasses this conversion.
			set { mRemainFile = value.Replace(BackSlashChar, SlashChar); }
		}

		public string RootDirectory
		{
			get { return mRootDirectory; }
			set 
			{ 
				mRootDirectory = value;

				// Clears and refills the namespace list; it throws when the folder is empty,
				// missing or yields no namespace, so assigning such a folder fails.
				GetXsdCheckIntegrityTargetNamespaceList();
			}
		}

		public string XmlDataFolder
		{
			get { return mCurrentDataFolder; }
			set	{ mCurrentDataFolder = value; }
		}

		public bool IsGovernment
		{
			get { return mIsGovMaterials; }
			set	{ mIsGovMaterials = value; }
		}

		public bool HasNamespace
		{
			get { return mHasNamespace; }
			set	{ mHasNamespace = value; }
		}
		#endregion

		#region Public Method

		/// <summary>
		/// Runs the same recursive .icf scan as the RootDirectory setter but fills a new list and
		/// touches no instance state; when nothing is found it returns an empty list instead of
		/// throwing.
		/// </summary>
		public static ArrayList GetAvailableXsdTargetNamespaceList(string targetFolder)
		{
			ArrayList availXsdTargetNamespace = new ArrayList(255);

			try
			{
				if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(targetFolder) && ( Directory.Exists(targetFolder) ) )
				{
					string filter = string.Concat("*", ".icf");

					//look into all integrity xxx.icf files
					System.Collections.Stack icheckFileCollection = null;

					//fetch out all icheck integrity file
					FileTool.SearchDirectoryForFiles(ref icheckFileCollection, FileTool.FilePath(targetFolder, filter), true);

					if ( ( icheckFileCollection != null) && ( icheckFileCollection.Count > 0 ) )
					{   
						foreach( string icheckFileName in icheckFileCollection )
						{
							if ( ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(icheckFileName) ) && 
								( File.Exists(icheckFileName) ) )
							{
								Integrity inte = null;

								try
								{
									// A file that Integrity cannot load is skipped silently and
									// the scan goes on with the next one.
									inte = new Integrity(icheckFileName);
								}
								catch
								{}

								if ( ( inte != null ) && 
									( inte.XsdIntegrityCheckNamespaceList != null ) && 
									( inte.XsdIntegrityCheckNamespaceList.Count > 0 ) )
								{
									foreach(string namespaceValue in inte.XsdIntegrityCheckNamespaceList)
									{
										// ArrayList.Contains compares strings with Equals, so
										// prefixes differing only in case are both kept.
										if ( !availXsdTargetNamespace.Contains(namespaceValue) )
											availXsdTargetNamespace.Add(namespaceValue);
									}
								}
							}
						}
					}
				}

				return availXsdTargetNamespace;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// With a namespace: Root\Wdd when IsGovernment is set, with the version folder added only
		/// if includeVerFlag is true and a version exists, otherwise the root itself; with no
		/// namespace the XML data folder is returned.
		/// </summary>
		public string GetLocalSchemaFolder(bool includeVerFlag)
		{
			string localSchema = string.Empty;

			if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mNamespace.Trim()) )
			{
				if ( mIsGovMaterials )
				{
					if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mVersion) )
						localSchema = FileTool.FilePath(mRootDirectory, "Wdd");
					else
					{
						if ( includeVerFlag )
							localSchema = FileTool.FilePath(mRootDirectory, FileTool.FilePath("Wdd", mVersion));
						else
							localSchema = FileTool.FilePath(mRootDirectory, "Wdd");
					}

				}
				else
				{
					localSchema = mRootDirectory;
				}
			}
			else
				localSchema = mCurrentDataFolder;

			return localSchema;
		}

		/// <summary>
		/// Needs a location ending in ".xsd" in any case, otherwise throws E-1016. Without a
		/// namespace the location is resolved under the data folder. With one, the file name after
		/// the last '/' is taken, e.g. "ns/v2/a.xsd" gives pos 5 and "a.xsd"; a location with no
		/// '/' gives pos -1 and keeps the whole string.
		/// </summary>
		public string GetMapFile(string schemaLocation)
		{
			string retValue = string.Empty;

			if ( schemaLocation.ToLower().EndsWith(".xsd") )
			{
				if (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mNamespace.Trim()) )
				{
					//document with namespace
					int pos = schemaLocation.LastIndexOf(SlashChar);

					//schema file name
					string schemaFile = schemaLocation.Substring(pos + 1, schemaLocation.Length - 1 - pos);

					//is gov doc
					if (  mIsGovMaterials )
					{
						// With no version the matched namespace prefix is replaced by Root\Wdd and
						// the remaining path kept, slashes turned into folder separators.
						if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mVersion) ) 
						{
							// old namespace with domain name
							string targetNamess = GetIntegrityCheckTargetNamespace(mNamespace);

							//transfer into local domain work folder
							retValue = schemaLocation.Replace(targetNamess, FileTool.FilePath(mRootDirectory, "Wdd")).Replace(SlashChar, BackSlashChar);
						}
						else
							retValue = FileTool.FilePath(FileTool.FilePath(mRootDirectory, FileTool.FilePath("Wdd", mVersion)), schemaFile);
					}
					else
					{
						//udd 
						retValue = FileTool.FilePath(mCurrentDataFolder, schemaFile);
						
						//check file exist or not
						if ( !File.Exists(retValue) )
						{
							// Reached only when the schema is not beside the XML data; without a
							// version the namespace part of the location is swapped for Root\Udd,
							// otherwise Root\Udd\version\file is built.
							if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mVersion) )
								retValue = schemaLocation.Replace(mNamespace, FileTool.FilePath(mRootDirectory, "Udd")).Replace(SlashChar, BackSlashChar);
							else
								retValue = FileTool.FilePath(FileTool.FilePath(mRootDirectory, FileTool.FilePath("Udd", mVersion)), schemaFile);
						}
					}
				}
				else
					retValue = FileTool.FilePath(mCurrentDataFolder, schemaLocation.Replace(SlashChar, BackSlashChar));
			}
			else
				throw new Exception(ResourcesHelper.GetMessage("E-1016"));
			
			return retValue;
		}

		/// <summary>
		/// Stores the schema path relative to Root\Wdd, Root\Udd or the root (matched lower-cased),
		/// without a leading folder separator; with fullRemainPath only the root is removed.
		/// </summary>
		public void SetRemainFile(string fullFile, bool fullRemainPath)
		{
			// A null or empty path leaves mRemainFile unchanged.
			if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(fullFile) )
			{
				fullFile = fullFile.Replace(SlashChar, BackSlashChar);

				FileInfo info = new FileInfo(fullFile);

				// Lower-cased so the root, Wdd and Udd prefixes can be removed whatever their
				// case; if no prefix matches, Replace removes nothing and the whole directory is
				// kept.
				string tmpDataFolder = info.DirectoryName.ToLower();

				//strip base path
				if ( ( IsGovernment ) && ( !fullRemainPath ) )
				{
					// Example: root "C:\R" and file "C:\R\Wdd\v1\a.xsd" leave "\v1" here, three
					// characters that the later Substring takes from the original directory name.
					tmpDataFolder = tmpDataFolder.Replace(FileTool.FilePath(mRootDirectory, "Wdd").ToLower(), string.Empty);
				}
				else if ( ( !fullRemainPath ) && 
						  ( tmpDataFolder.ToUpper().IndexOf("Udd".ToUpper()) >= 0 ) )
				{
					tmpDataFolder = tmpDataFolder.Replace(FileTool.FilePath(mRootDirectory, "Udd").ToLower(), string.Empty);
				}
				else
					tmpDataFolder = tmpDataFolder.Replace(mRootDirectory.ToLower(), string.Empty);
			
				// The base path is matched lower-cased; the rest keeps its own case, which a
				// case-sensitive file system needs to find the schema again.
				tmpDataFolder = info.DirectoryName.Substring(info.DirectoryName.Length - tmpDataFolder.Length);

				mRemainFile = FileTool.FilePath(tmpDataFolder, info.Name);

				// Drops one leading separator so the result is relative, e.g. "\v1\a.xsd" becomes
				// "v1\a.xsd".
				if ( mRemainFile.IndexOf(BackSlashChar) == 0 )
					mRemainFile = mRemainFile.Substring(1);
			}
		}

		/// <summary>
		/// Same as the two-argument form with fullRemainPath false, so Wdd or Udd is stripped as
		/// well.
		/// </summary>
		public void SetRemainFile(string fullFile)
		{
			SetRemainFile(fullFile, false);
		}

		/// <summary>
		/// Rebuilds a schemaLocation value from the namespace and mRemainFile. For IsGovernment the
		/// namespace is cut to the length of its matched integrity prefix and the full remaining
		/// path is appended; otherwise only the file name is appended. Example: namespace "ns/v1",
		/// not IsGovernment, remain "v1\a.xsd" gives "ns/v1/a.xsd".
		/// </summary>
		public string GetSchemaLocation()
		{
			string schemaLocation = string.Empty;

			schemaLocation += mNamespace;

			if ( HasNamespace )
			{
				//government doc
				if ( IsGovernment )
				{
					string targetNamess = GetIntegrityCheckTargetNamespace(mNamespace);
					
					int pos = targetNamess.Length;

					// Keeps only the first targetNamess.Length characters; when no prefix matches,
					// the length is 0 and the namespace part becomes empty.
					schemaLocation = schemaLocation.Remove(pos, schemaLocation.Length - pos);
				}

				if ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mNamespace) )
					schemaLocation += SlashChar;
			}

			//file path
			if ( IsGovernment )
				schemaLocation += mRemainFile;
			else
			{
				schemaLocation = schemaLocation.Replace(BackSlashChar, SlashChar);
				schemaLocation += FileTool.ExtractFileNameFromPathFile(mRemainFile);
			}

			// Every separator in the final value is a forward slash.
			schemaLocation = schemaLocation.Replace(BackSlashChar, SlashChar);
			return schemaLocation;
		}

		/// <summary>
		/// Takes the first attribute whose local name contains "schemalocation" in any case, so
		/// both schemaLocation and noNamespaceSchemaLocation qualify; its value is returned
		/// verbatim. No such attribute, or an empty value, throws E-1015.
		/// </summary>
		public string GetSchemaLocationFromXmlElement(XmlElement doc_root)
		{
			string retVal = string.Empty;

			for(int ind = 0; ind < doc_root.Attributes.Count; ind ++ )
			{
				XmlAttribute curAtt = doc_root.Attributes[ind];

				if ( curAtt.LocalName.ToUpper().IndexOf("SchemaLocation".ToUpper()) > -1 )
				{
					//get schema location value
					retVal = curAtt.Value;
					break;
				}
			}

			if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(retVal) )
				throw new Exception(ResourcesHelper.GetMessage("E-1015"));

			return retVal;
		}

		/// <summary>
		/// A null root leaves all state unchanged. The version is the text after the last '/':
		/// "ns/v1" gives "v1", and a namespace without '/' gives pos -1 and becomes its own
		/// version.
		/// </summary>
		public void SetDataVersionAndNamespace(XmlElement doc_root)
		{
			if ( doc_root != null )
			{
				if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(doc_root.NamespaceURI))
				{
					//no namespace
					mHasNamespace = false;

					mNamespace = string.Empty;
					mVersion = string.Empty;
				}
				else
				{
					mHasNamespace = true;
					mNamespace = doc_root.NamespaceURI.Trim();

					// The flag is only ever set to true here, so a later namespace that matches no
					// prefix leaves an earlier true value in place.
					if ( IsGovernmentMaterials(mNamespace) )
						mIsGovMaterials = true;

					int pos = mNamespace.LastIndexOf(SlashChar);

					mVersion = mNamespace.Substring(pos + 1, mNamespace.Length - 1 - pos);
				}
			}
		}

		/// <summary>
		/// Same rules as SetDataVersionAndNamespace but reads the schema's TargetNamespace; the
		/// schema must not be null.
		/// </summary>
		public void SetSchemaVersionAndNamespace(System.Xml.Schema.XmlSchema schema)
		{
			if ( Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(schema.TargetNamespace) )
			{
				mHasNamespace = false;

				mNamespace = string.Empty;
				mVersion = string.Empty;
			}
			else
			{
				mHasNamespace = true;
				mNamespace = schema.TargetNamespace.Trim();

				if ( IsGovernmentMaterials(mNamespace) )
					mIsGovMaterials = true;

				int pos = mNamespace.LastIndexOf(SlashChar) + 1;

				mVersion = mNamespace.Substring(pos, mNamespace.Length - pos);;
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the folder combined with the "integrity-{0}.icf" template, the placeholder left
		/// in place, or empty when the folder does not exist.
		/// </summary>
		private string BuildupIntegrityControlFileName(string folderName)
		{
			string filename = string.Empty;

			if ( (!Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(folderName)) && (Directory.Exists(folderName)) )
				filename = FileTool.FilePath(folderName, "integrity-{0}.icf");
			
			return filename;
		}

		private void GetXsdCheckIntegrityTargetNamespaceList()
		{
			try
			{
				// Clearing first keeps repeated RootDirectory assignments from mixing prefixes of
				// different roots.
				ClearXsdTargetNamespaceList();

				if ( ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(mRootDirectory) ) && 
					( Directory.Exists(mRootDirectory) ) )
				{
					string filter = string.Concat("*", ".icf");

					//look into all integrity xxx.icf files
					System.Collections.Stack icheckFileCollection = null;

					//fetch out all icheck integrity file
					FileTool.SearchDirectoryForFiles(ref icheckFileCollection, FileTool.FilePath(mRootDirectory, filter), true);

					if ( ( icheckFileCollection != null) && ( icheckFileCollection.Count > 0 ) )
					{   
						foreach( string icheckFileName in icheckFileCollection )
						{
							if ( ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(icheckFileName) ) && 
								( File.Exists(icheckFileName) ) )
							{
								Integrity inte = null;

								try
								{
									inte = new Integrity(icheckFileName);
								}
								catch
								{}

								if ( ( inte != null ) && 
									( inte.XsdIntegrityCheckNamespaceList != null ) && 
									( inte.XsdIntegrityCheckNamespaceList.Count > 0 ) )
								{
									foreach(string namespaceValue in inte.XsdIntegrityCheckNamespaceList)
									{
										if ( !mXsdTargetNamespaceList.Contains(namespaceValue) )
											mXsdTargetNamespaceList.Add(namespaceValue);
									}
								}
							}
						}
					}
				}

				// An empty list is treated as a failure even when the root exists; the exception
				// is logged and rethrown to the RootDirectory setter.
				if ( mXsdTargetNamespaceList.Count <= 0 )
					throw new System.ArgumentNullException("There is no target namespace for integrity checking !"); 
			}
			catch(Exception e)
			{
				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}

		/// <summary>
		/// Returns the first list entry contained anywhere in targetNS, ignoring case, in list
		/// order; e.g. list ["ns/a"] and "NS/A/v1" give "ns/a". No match or an empty list gives an
		/// empty string.
		/// </summary>
		protected string GetIntegrityCheckTargetNamespace(string targetNS)
		{
			string retVal = string.Empty;

			try
			{
				if ( ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(targetNS) ) && 
					( mXsdTargetNamespaceList != null) && 
					( mXsdTargetNamespaceList.Count > 0 ) )
				{
					foreach(string nameSpaceValue in mXsdTargetNamespaceList)
					{
						if ( targetNS.ToUpper().IndexOf(nameSpaceValue.ToUpper()) >= 0 )
						{
							retVal = nameSpaceValue;
							break;
						}
					}
				}

				return retVal;
			}
			catch( Exception e )
			{
				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}

		/// <summary>
		/// Uses the same case-insensitive substring match as GetIntegrityCheckTargetNamespace,
		/// returning only whether any prefix matched.
		/// </summary>
		protected bool IsGovernmentMaterials(string targetNS)
		{
			bool retVal = false;

			try
			{
				if ( ( !Common.StringHelper.CheckNullEmptyString.IsNullEmptyString(targetNS) ) && 
					( mXsdTargetNamespaceList != null) && 
					( mXsdTargetNamespaceList.Count > 0 ) )
				{
					foreach(string nameSpaceValue in mXsdTargetNamespaceList)
					{
						if ( targetNS.ToUpper().IndexOf(nameSpaceValue.ToUpper()) >= 0 )
						{
							retVal = true;
							break;
						}
					}
				}

				return retVal;
			}
			catch( Exception e )
			{
				//log4net
				Common.LoggerHelper.Log4NetHelper.WriteExceptionLog(iLog, ExceptionMessageHelper.PrepareTracingExceptionMessage(e), System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw;
			}
		}

		/// <summary>
		/// Keeps the list non-null so later Count and Contains calls need no null check.
		/// </summary>
		private void ClearXsdTargetNamespaceList()
		{
			if ( mXsdTargetNamespaceList != null )
				mXsdTargetNamespaceList.Clear();
			else
				mXsdTargetNamespaceList = new ArrayList(255);
		}
		#endregion

	}
}
