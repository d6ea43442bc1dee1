/*
 * Reads the application's XML configuration file into the shared AppConfigSetting singleton, then
 * sets up log4net and loads a language caption table from files that configuration names.
 * GetAppConfigSettingContent is the single entry point: it resolves the config file name if none
 * is set, loads the first row of the "appconfig" table into the singleton, and only after that
 * success configures logging and loads captions. ApplicationPath and ApplicationName must already
 * be set on the singleton, because every file lookup is built from them. A static helper also
 * formats a Version as X.XX.XX for display.
 */
using System;
using System.Data;
using System.Reflection;
using System.IO;
using System.Text;
using log4net;
using log4net.Config;
using Common;
using Common.StringHelper;
using Common.ExceptionHelper;
using Common.FileHelper;
using Common.DetermineValueHelper;
using DBHelper.DataSetHelper;

namespace Evnevia.AppSettingConfiguration
{
	#region ******************** AppConfigSettingHelper class ********************
	public class AppConfigSettingHelper
	{
		#region class level constant values
		/// <summary>
		/// Each *DCName constant must match a column name in the "appconfig" table, because the
		/// DataRow indexer throws for a missing column and that aborts the whole load.
		/// </summary>
		private const string AppConfigFileNameExt = "config";
		private const string AppConfigDTName = "appconfig";
		private const string LangCodeDCName = "LangCode";
		private const string Log4NetConfigDCName = "Log4NetConfig";
		private const string LangCaptionFileDCName = "LangCaptionFile";
		private const string LangCaptionDataTableNameDCName = "LangCaptionDataTableName";
		private const string AttachmentDigitalSignatureFolderDCName = "AttachmentDigitalSignatureFolder";

		/// <summary>
		/// The "W3CNS" column feeds the W3CXmlNS property and "W3CNamespaceVariable" feeds
		/// W3CXmlNSVariable, so column and property names do not line up one to one.
		/// </summary>
		private const string W3CNSDCName = "W3CNS";
		private const string W3CNamespaceDCName = "W3CNamespace";
		private const string W3CNamespaceVariableDCName = "W3CNamespaceVariable";
		private const string EvneviaTargetNamespaceDCName = "EvneviaTargetNamespace";
		private const string XslTagPrefixDCName = "XslTagPrefix";
		private const string W3CXslNamespaceUriDCName = "W3CXslNamespaceUri";
		private const string W3CXsdNamespaceUriDCName = "W3CXsdNamespaceUri";

		/// <summary>
		/// These values are used in place of a null column value. Log4NetConfig, LangCaptionFile
		/// and EvneviaTargetNamespace have no default and fall back to an empty string.
		/// </summary>
		private const string DefaultLangCode = "en-us";
		private const string DefaultLangCaptionDTName = "langcaption";
		private const string DefaultAttachmentDigitalSignatureFolder = @"C:\EVNEVIA\DS";
		private const string DefaultW3CXmlNS = "xmlns";
		private const string DefaultW3CNS = "http://www.w3.org/2001/XMLSchema-instance";
		private const string DefaultW3CNSVariable = "xsi";
		private const string DefaultXslTagPrefix = "xsl";
		private const string DefaultW3CXslNamespaceUri = "http://www.w3.org/1999/XSL/Transform";
		private const string DefaultW3CXsdNamespaceUri = "http://www.w3.org/2001/XMLSchema";
		#endregion

		#region class level private variables
		private const string AppConfigSettingNullReferenceException = "Application configuration setting is null reference !";
		private const string AppConfigFileNullReferenceException = "Application configuration file is null reference !";
		/// <summary>
		/// Starts the message of the ArgumentException thrown when a row value cannot be read.
		/// </summary>
		private const string ReadingAppConfigFileException = "Error in reading application configuration file !";
		#endregion

		#region class level variables
		/// <summary>
		/// This field is assigned only by PrepareLog4NetLogger when a log4net file is found, so
		/// otherwise it stays null.
		/// </summary>
		private ILog iLog = null;
		#endregion

		public AppConfigSettingHelper()
		{
		}

		/// <summary>
		/// ConstructAppVersionNumber() : Construct applications version number
		/// </summary>
		/// <param name="ver">display application version</param>
		/// <remarks>
		/// zero padding upto 2 digits
		/// format as X.XX.XX
		/// </remarks>
		public static string ConstructAppVersionNumber(Version ver)
		{
			// A null ver skips the append, so the method returns an empty string rather than
			// throwing.
			StringBuilder sb = new StringBuilder(255);
			if(ver != null)
				sb.AppendFormat("{0}.{1}.{2}",
					StringPadHelper.PadStringValue(ver.Major.ToString(), "0", 1, StringPadHelper.StringPadDirection.PadLeft),
					StringPadHelper.PadStringValue(ver.Minor.ToString(), "0", 2, StringPadHelper.StringPadDirection.PadLeft),
					StringPadHelper.PadStringValue(ver.Build.ToString(), "0", 2, StringPadHelper.StringPadDirection.PadLeft));
			return sb.ToString();
		}

		#region public methods
		/// <summary>
		/// GetAppConfigSettingContent() : Get application configuration setting content
		/// </summary>
		public virtual bool GetAppConfigSettingContent()
		{
			// This becomes false when no config file can be found or the appconfig table has no
			// rows. In that case logging and captions are left untouched.
			bool ret = true;
			AppConfigSetting obj = AppConfigSetting.GetInstance();
			if(obj == null)
				throw new NullReferenceException("AppConfigSettingNullReferenceException");
			//formulate app config file name if not provided
			if(CheckNullEmptyString.IsNullEmptyString(obj.ApplicationConfigurationFile))
				ret = this.SetupAppConfigFileName(obj);
			//get contents of application configuration file
			if(ret)
			{
				// This load must come before the two steps below, because it is what fills
				// Log4NetConfigurationFile and LanguageCaptionFile.
				ret = this.GetAppConfigFileContent(obj);
				if(ret)
				{
					//prepare log4net logger
					if(!CheckNullEmptyString.IsNullEmptyString(obj.Log4NetConfigurationFile))
						this.PrepareLog4NetLogger(obj.Log4NetConfigurationFile);
					//get language caption data table
					if(!CheckNullEmptyString.IsNullEmptyString(obj.LanguageCaptionFile))
						this.GetLanguageCaptionDataTable(obj);
				}
				
			}
			return ret;
		}
		#endregion

		#region private methods
		/// <summary>
		/// The caption table is set only when the file exists, a table name is configured, and the
		/// loaded DataSet contains that table. In every other case LanguageCaptionDataTable keeps
		/// its previous value and no error is raised.
		/// </summary>
		private void GetLanguageCaptionDataTable(AppConfigSetting aObj)
		{
			if(aObj == null)
				throw new NullReferenceException("AppConfigSettingNullReferenceException");
			//formulate language caption file with full path
			string langFileName = FileTool.FilePath(aObj.ApplicationPath, aObj.LanguageCaptionFile);
			if(!CheckNullEmptyString.IsNullEmptyString(langFileName))
				if(System.IO.File.Exists(langFileName))
					if(!CheckNullEmptyString.IsNullEmptyString(aObj.LanguageCaptionDataTableName))
					{
						DataSet langDS = DBHelper.DataSetHelper.DataSetFromToXML.GetDataSetFromXML(langFileName);
						if(langDS != null)
							if(langDS.Tables.Count > 0)
								if(langDS.Tables.Contains(aObj.LanguageCaptionDataTableName))
									aObj.LanguageCaptionDataTable = DataTableFromDS.GetClonedDataTable(langDS, aObj.LanguageCaptionDataTableName);
					}
		}

		/// <summary>
		/// The file is first tried as given, which resolves relative to the current directory. If
		/// it is not there, only its file name is kept and it is looked for under ApplicationPath.
		/// If neither exists, log4net is not configured.
		/// </summary>
		private void PrepareLog4NetLogger(string logConfigFile)
		{
			string tmpFileName = string.Empty;
			//check passed in log4net config file
			if(!CheckNullEmptyString.IsNullEmptyString(logConfigFile))
				//first, search config file from current dir
				if(System.IO.File.Exists(logConfigFile))
				{
					XmlConfigurator.Configure(new System.IO.FileInfo(logConfigFile));
					iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
				}
				else
				{
					//second, search config file from app directory
					AppConfigSetting obj = AppConfigSetting.GetInstance();
					tmpFileName = FileTool.FilePath(obj.ApplicationPath, FileTool.ExtractFileNameFromPathFile(logConfigFile));
					if(!CheckNullEmptyString.IsNullEmptyString(tmpFileName))
						if(System.IO.File.Exists(tmpFileName))
						{
							XmlConfigurator.Configure(new System.IO.FileInfo(tmpFileName));
							iLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
						}
				}
		}

		/// <summary>
		/// SetupAppConfigFileName()
		/// </summary>
		private bool SetupAppConfigFileName(AppConfigSetting aObj)
		{
			bool ret = false;
			if(aObj == null)
				throw new NullReferenceException("AppConfigSettingNullReferenceException");
			//config file must have same name, except file extension is of .config 
			string appConfigFile = FileTool.FilePath(aObj.ApplicationPath, aObj.ApplicationName + "." + AppConfigFileNameExt);
			if(System.IO.File.Exists(appConfigFile))
			{
				aObj.ApplicationConfigurationFile = appConfigFile;
				ret = true;
			}
			return ret;
		}

		/// <summary>
		/// GetAppConfigFileContent()
		/// </summary>
		private bool GetAppConfigFileContent(AppConfigSetting aObj)
		{
			bool ret = false;
			DataSet ds = null;
			if(aObj == null)
				throw new NullReferenceException("AppConfigSettingNullReferenceException");
			//load app config file into dataset
			ds = DataSetFromToXML.GetDataSetFromXML(aObj.ApplicationConfigurationFile);
			// A missing or unreadable file, or one without an "appconfig" table, is treated as
			// fatal and throws. A table with zero rows only makes the method return false.
			if(ds != null && ds.Tables.Count > 0 && ds.Tables.Contains(AppConfigDTName))
			{
				DataTable dt = ds.Tables[AppConfigDTName];
				if(dt != null)
					if(dt.Rows.Count > 0)
					{
						//retrieve config data from 1st row in data table
						try
						{
							//only obtain config data from 1st row in data table
							DataRow r = dt.Rows[0];
							//load config values into app setting private variables
							aObj.LanguageCode = NullVal.IfNullStringVal(r[LangCodeDCName], DefaultLangCode);
							// An empty Log4NetConfig or LangCaptionFile value makes
							// GetAppConfigSettingContent skip logging setup or caption loading.
							aObj.Log4NetConfigurationFile = NullVal.IfNullStringVal(r[Log4NetConfigDCName], string.Empty);
							aObj.LanguageCaptionFile = NullVal.IfNullStringVal(r[LangCaptionFileDCName], string.Empty);
							aObj.LanguageCaptionDataTableName = NullVal.IfNullStringVal(r[LangCaptionDataTableNameDCName], DefaultLangCaptionDTName);
							aObj.AttachmentDigitalSignatureFolder = NullVal.IfNullStringVal(r[AttachmentDigitalSignatureFolderDCName], DefaultAttachmentDigitalSignatureFolder);
							aObj.W3CXmlNS = NullVal.IfNullStringVal(r[W3CNSDCName], DefaultW3CXmlNS);
							aObj.W3CNamespace = NullVal.IfNullStringVal(r[W3CNamespaceDCName], DefaultW3CNS);
							aObj.W3CXmlNSVariable = NullVal.IfNullStringVal(r[W3CNamespaceVariableDCName], DefaultW3CNSVariable);
							aObj.EvneviaTargetNamespace = NullVal.IfNullStringVal(r[EvneviaTargetNamespaceDCName], string.Empty);
							aObj.XslTagPrefix = NullVal.IfNullStringVal(r[XslTagPrefixDCName], DefaultXslTagPrefix);
							aObj.W3CXslNamespaceUri = NullVal.IfNullStringVal(r[W3CXslNamespaceUriDCName], DefaultW3CXslNamespaceUri);
							aObj.W3CXsdNamespaceUri = NullVal.IfNullStringVal(r[W3CXsdNamespaceUriDCName], DefaultW3CXsdNamespaceUri);
							ret = true;
						}
						catch(Exception e)
						{
							// This wraps any read failure, such as a missing column, together with
							// the traced original message.
							throw new ArgumentException(string.Format("{0} \n\r {1}", ReadingAppConfigFileException, ExceptionMessageHelper.PrepareTracingExceptionMessage(e)));
						}
					}
			}
			else
				throw new ArgumentNullException(AppConfigFileNullReferenceException);
			//reset and dispose app config data set
			if(ds != null)
			{
				// This releases the DataSet once its values are copied into plain properties.
				// Errors during cleanup are ignored so they cannot hide the result.
				try
				{
					ds.EnforceConstraints = false;
					ds.Tables.Clear();
					ds.Dispose();
				}
				catch
				{}
				ds = null;
			}
			return ret;
		}
		#endregion
	}
	#endregion
}
